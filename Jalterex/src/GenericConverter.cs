using System;

namespace Jalterex
{
    /// <summary>
    /// Conversions of loosely typed values (data row cells and the like).
    /// </summary>
    public static class GenericConverter
    {
        /// <summary>
        /// The enum member for a value given as its name or as its number (any integral type).
        /// </summary>
        public static T ToEnum<T>(object value) where T : struct
        {
            string name = value as string;

            if (name != null)
                return (T)Enum.Parse(typeof(T), name);

            return (T)Enum.ToObject(typeof(T), value);
        }
    }
}
