using System;
using Jalterex.Gps;
using System.ComponentModel;

namespace Jalterex.Mapping
{
    /// <summary>
    /// Represents a pushpin shown on map.
    /// </summary>
    public sealed class Pushpin
    {
        /// <summary>
        /// Initializes a new instance of the Pushpin class.
        /// </summary>
        public Pushpin()
        {
            // Strings start empty rather than null. The longer constructors chain here and then
            // overwrite Title and Details with whatever is passed, null included.
            Geocoding = String.Empty;
            Details = String.Empty;
            Title = String.Empty;
             
        }

        /// <summary>
        /// Initializes a new instance of the Pushpin class.
        /// </summary>
        public Pushpin(IGpsLocation location, string title, string details)
            : this()
        {
            Title = title;
            Location = location;
            Details = details;
        }

        /// <summary>
        /// Initializes a new instance of the Pushpin class.
        /// </summary>
        public Pushpin(IGpsLocation location, string title, string details,
            Symbol symbol)
            : this()
        {
            Title = title;
            Location = location;
            Details = details;
            this.Symbol = symbol;
        }

        /// <summary>
        /// Initializes a new instance of the Pushpin class.
        /// </summary>
        public Pushpin(IGpsLocation location, string title,
            string details, Symbol symbol,
            BalloonState baloonState,
            SymbolSize symbolSize,
            SymbolState symbolState)
            : this(location, title, details, symbol)
        {
            // Chaining has already set location, title, details and symbol before these.
            BalloonState = baloonState;
            Size = symbolSize;
            SymbolState = symbolState;
        }

        /// <summary>
        /// Initializes a new instance of the Pushpin class.
        /// </summary>
        public Pushpin(IGpsLocation location, string title,
            string details, Symbol symbol,
            BalloonState baloonState,
            SymbolSize symbolSize,
            SymbolState symbolState,
            SymbolCustom symbolCustom)
            : this(location, title, details, symbol, baloonState, symbolSize, symbolState)
        {
            SymbolCustom = symbolCustom;
        }

        /// <summary>
        /// Gets or sets pushpin title value.
        /// </summary>
        public string Title
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets pushpin details value.
        /// </summary>
        public string Details
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets pushpin tag value.
        /// </summary>
        public object Tag
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets pushpin location value.
        /// </summary>
        public IGpsLocation Location
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets pushpin symbol value.
        /// </summary>
        public Symbol Symbol
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets pushpin balloon state value.
        /// </summary>
        public BalloonState BalloonState
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets pushpin symbol size value.
        /// </summary>
        public SymbolSize Size
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets pushpin symbol state value.
        /// </summary>
        public SymbolState SymbolState
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets pushpin custom symbol URI value.
        /// </summary>
        public Uri CustomSymbolUri
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets pushpin blinking symbol URI value.
        /// </summary>
        public Uri BlinkingSymbolUri
        {
            get;
            set;
        }

        /// <summary>
        /// Starts empty like the other strings, so it is never null unless a caller sets it so.
        /// </summary>
        public string Geocoding
        {
            get;
            set;
        }

        public SymbolSet SymbolSet
        {
            get
            {
                // State picks the set, and Size picks the small variant only when it is exactly
                // Small. Any other size gets the full one. For example, Active with Small gives
                // ActiveSmall, and Pasive with Large-like sizes gives Pasive. A state other than
                // None, Active or Pasive falls back to Default.
                if (SymbolState == SymbolState.None)
                {
                    if (Size != SymbolSize.Small)
                        return SymbolSet.Default;
                    else
                        return SymbolSet.DefaultSmall;
                }
                else
                    if (SymbolState == SymbolState.Active)
                            if (Size != SymbolSize.Small)
                                return SymbolSet.Active;
                            else
                                return SymbolSet.ActiveSmall;
                    else
                        if (SymbolState == SymbolState.Pasive)
                            if (Size != SymbolSize.Small)
                                return SymbolSet.Pasive;
                            else
                                return SymbolSet.PasiveSmall;
                    else
                        return SymbolSet.Default;
            }
        }
        public SymbolCustom SymbolCustom
        {
            get;
            set;
        }

        /// <summary>
        /// DefaultValue only informs designers and serializers. It does not assign the property,
        /// which starts at the enum's zero value.
        /// </summary>
        [DefaultValue(PushpinType.Unit)]
        public PushpinType PushpinType
        {
            get;
            set;
        }
    }
}
