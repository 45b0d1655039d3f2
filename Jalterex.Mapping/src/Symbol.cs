using System.Linq;

namespace Jalterex.Mapping
{
    /// <summary>
    /// Represents a symbol of pushpin.
    /// </summary>
    public enum Symbol : int
    {
        /// <summary>
        /// Without symbol.
        /// </summary>
        None,
        /// <summary>
        /// Standard symbol.
        /// </summary>
        Default,
        /// <summary>
        /// Red dot symbol.
        /// </summary>
        RedDot,
        /// <summary>
        /// Yellow dot symbol.
        /// </summary>
        YellowDot,
        /// <summary>
        /// Green dot symbol.
        /// </summary>
        GreenDot,
        /// <summary>
        /// Directional marker symbol pointing to the north.
        /// </summary>
        North,
        /// <summary>
        /// Directional marker symbol pointing to the north east.
        /// </summary>
        NorthEast,
        /// <summary>
        /// Directional marker symbol pointing to the east.
        /// </summary>
        East,
        /// <summary>
        /// Directional marker symbol pointing to the south east.
        /// </summary>
        SouthEast,
        /// <summary>
        /// Directional marker symbol pointing to the south.
        /// </summary>
        South,
        /// <summary>
        /// Directional marker symbol pointing to the south west.
        /// </summary>
        SouthWest,
        /// <summary>
        /// Directional marker symbol pointing to the west.
        /// </summary>
        West,
        /// <summary>
        /// Directional marker symbol pointing to the north west.
        /// </summary>
        NorthWest,
        /// <summary>
        /// Custom symbol.
        /// </summary>
        Custom,
        /// <summary>
        /// Custom icon symbol.
        /// </summary>
        CustomIcon,
        /// <summary>
        /// Not Working symbol.
        /// </summary>
        NotWorking,
        /// <summary>
        /// Blinking symbol.
        /// </summary>
        Blinking,
        /// <summary>
        /// Blue dot symbol.
        /// </summary>
        BlueDot,
        /// <summary>
        /// Purple dot symbol.
        /// </summary>
        PurpleDot,
        /// <summary>
        /// Stop symbol with index 000 from 1.000.000 to 1.000.999.
        /// </summary>
        Stop000 = 1000000,
        /// <summary>
        /// Named values run from zero at None up to PurpleDot, so the stop range starting at 1000000
        /// can't clash with them. Stop n is 1000000 + n; for example, stop 42 is 1000042. Only 000,
        /// 001 and 999 have names, so other stops cast from int print as numbers.
        /// </summary>
        Stop001 = 1000001,
        /// <summary>
        /// 1000000 + 999 is the top of the stop range.
        /// </summary>
        Stop999 = 1000999
    }
}
