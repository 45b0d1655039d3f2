/*
 * Holds one config-message parameter in its escaped wire form and converts it back to plain text
 * or to numbers. The Value setter escapes through ParamUtils and stores an empty input as the "~"
 * token, and the getter undoes both. ToString hands out the stored escaped text for building
 * messages. The To* properties parse the stored text with invariant culture and give false or zero
 * when parsing fails.
 */
using System;
using System.Globalization;

namespace GH1x00Configurator.Common.Messages
{
    /// <summary>
    /// Represents a parameter of <see cref="ConfigMessage"/>.
    /// </summary>
    public class ConfigParameter : ICloneable
    {
        /// <summary>
        /// Represents an empty value token.
        /// </summary>
        public const string EmptyValueToken = "~";

        /// <summary>
        /// Value of <see cref="ConfigMessage"/>.
        /// </summary>
        private string _value;


        [System.Xml.Serialization.XmlElement("value")]
        public string Value
        {
            get
            {
                if (_value == null)
                {
                    return string.Empty;
                }
                // A stored "a\,b" reads back as "a,b", and a stored "~" reads back as an empty
                // string.
                return _value == EmptyValueToken ? string.Empty : ParamUtils.UnescapeParam(_value);
            }
            set
            {
                if (value == null)
                {
                    _value = null;
                    return; 
                }
                // Both empty and "~" are stored as "~", so setting "~" reads back as empty; other
                // text is escaped, e.g. "a,b" is stored as "a\,b".
                _value = value == string.Empty || value == EmptyValueToken ? EmptyValueToken : ParamUtils.EscapeParam(value);
            }
        }


        public override string ToString()
        {
            // Returns the escaped form, so commas inside a value are not taken as separators when
            // parameters are joined; the setter never stores an empty string, so an empty value
            // appears as "~".
            return _value == string.Empty ? EmptyValueToken : _value;
        }



        public bool ToBool
        {
            get
            {
                bool output;

                // "1" and "0" map directly; otherwise only "true" or "false" in any case parse,
                // and anything else, including "~", gives false.
                if (_value == "0"|| _value == "1")
                {
                    // could be 0/1
                    output = _value == "1";
                }
                else
                {
                    // or true/false
                    Boolean.TryParse(_value, out output);
                }

                return output;
            }
        }


        public byte ToByte
        {
            // These parsers read the stored escaped text, not Value; non-numeric or out-of-range
            // text such as "300" for a byte, or "~", gives 0.
            get { byte result; Byte.TryParse(_value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result); return result;  }
        }


        public decimal ToDecimal
        {
            get { decimal result = 0; Decimal.TryParse(_value, NumberStyles.Integer | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out result); return result; }
        }


        public double ToDouble
        {
            get { double result = Double.NaN; Double.TryParse(_value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture.NumberFormat, out result); return result; }
        }


        public Int16 ToInt16
        {
            get { Int16 result; Int16.TryParse(_value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result); return result; }
        }


        public UInt16 ToUInt16
        {
            get { UInt16 result; UInt16.TryParse(_value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result); return result; }
        }


        public int ToInt32
        {
            get  { Int32 result; Int32.TryParse(_value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result); return result;  }
        }


        public object Clone()
        {
            // Copying through Value unescapes and re-escapes, so the stored text is kept; a null
            // value is copied as "~".
            return new ConfigParameter { Value = Value };
        }
    }
}
