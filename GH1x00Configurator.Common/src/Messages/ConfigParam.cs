/*
 * Models one configuration parameter and an ordered collection of them. ConfigParam keeps its text
 * in escaped form, with a tilde token standing for an empty value. Value unescapes on read and
 * escapes on write through ParamUtils, while the numeric and boolean getters parse the stored text
 * as it is. ConfigParams holds the parameters in an ArrayList and joins their stored forms with
 * commas in ToString. ConfigParamsConverter turns the collection into a string array of unescaped
 * values.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;


namespace GH1x00Configurator.Common.Messages
{
    public class ConfigParam:ICloneable
    {
        /// <summary>
        /// Stands for an empty value in stored form, because the setter never writes an empty
        /// string to _value.
        /// </summary>
        public const string EmptyValueToken = "~";
        
        /// <summary>
        /// Escaped stored form; null until a non-null value is set.
        /// </summary>
        string _value;        

        [XmlElement("value")]
        public string Value
        {
            get
            {
                if (_value == null)
                {
                    return string.Empty;
                }
                
                return _value == EmptyValueToken ? String.Empty : ParamUtils.UnescapeParam(_value);
                
            }
            set
            {
                if (value == null) _value = null;
                else
                {
                    // Setting either an empty string or the token stores the token, so a literal
                    // tilde cannot be kept and reads back as an empty string; setting null clears
                    // the value.
                    _value = (value == string.Empty || value == EmptyValueToken) ?
                              EmptyValueToken : ParamUtils.EscapeParam(value);
                }           
            }
        }

        /// <summary>
        /// Returns the stored escaped form, not the unescaped Value; an unset parameter gives null.
        /// </summary>
        public override string ToString()
        {
            return _value == String.Empty? EmptyValueToken:_value;
        }

        public bool ToBool
        {
            get {
                bool value;
                // Only the exact texts 0 and 1 are mapped directly; otherwise bool.TryParse
                // accepts true or false in any letter case, and anything else, including the empty
                // token, gives false.
                if (_value == "0" || _value == "1") 
                {
                    value = (_value == "1");
                }
                else
                {
                    bool.TryParse(_value, out value);
                }

                return value;
            }
        }
        
        public byte ToByte
        {
            get
            {
                byte value;
                // Like the other numeric getters, this parses the raw stored text with the
                // invariant culture, and a failed parse sets the result to 0, e.g. the empty
                // token, or 300 for a byte.
                byte.TryParse(_value, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
                return value;
            }
        }

        public decimal ToDecimal
        {
            get
            {
                decimal value = 0;
                // Allows a sign, surrounding whitespace and a decimal point but no thousands
                // separators: 12.5 gives 12.5, and 1,250 gives 0.
                decimal.TryParse(_value, NumberStyles.Integer | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out value);
                return value;
            }
        }

        public double ToDouble
        {
            get
            {
                double value = double.NaN;
                // Unlike the integer getters, no surrounding whitespace or exponent is accepted:
                // -3.75 parses, while " 3.75" and 1e3 give 0.
                double.TryParse(_value,
                                NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint,
                                CultureInfo.InvariantCulture.NumberFormat, out value);
                return value;
            }
        }

        public short ToInt16
        {
            get
            {
                short value;
                Int16.TryParse(_value, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
                return value;
            }
        }

        public ushort ToUInt16
        {
            get
            {
                ushort value;
                UInt16.TryParse(_value, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
                return value;
            }
        }

        public int ToInt32
        {
            get
            {
                int value;
                Int32.TryParse(_value, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
                return value;
            }
        }

        public Object Clone()
        {
            // Copies through Value, so the text is unescaped and escaped again, and an unset
            // parameter comes out holding the empty token instead of null.
            return new ConfigParam { Value = Value };
        }
    }

    /// <summary>
    /// Members are held by reference, so a change to a ConfigParam shows in every collection that
    /// contains it.
    /// </summary>
    [TypeConverter(typeof(ConfigParamsConverter))]
    public sealed class ConfigParams: ICollection
    {
        public const char ParamsSeparatorSymbol = ',';

        IList _list;

        public ConfigParams()
        {
            _list = new ArrayList();
        }

        public ConfigParams(params ConfigParam[] paramsArray)
        {
            _list = new ArrayList();
            for (int i = 0; i < paramsArray.Length; i++)
            {
                _list.Add(paramsArray[i]);
            }
        }

        public void Add(ConfigParam[] paramsArray)
        {
            _list = new ArrayList();
            for (int i = 0; i < paramsArray.Length; i++)
            {
                _list.Add(paramsArray[i]);
            }
        }

        /// <summary>
        /// Compares each member's stored escaped form ordinally, not its Value, and returns the
        /// first matching index or -1.
        /// </summary>
        public int IndexOf(string parameter)
        {
            for(int i = 0; i < _list.Count; i++)
            {
                if ( _list[i].ToString().Equals(parameter) )
                    return i;
            }
            return -1;

        }

        public void Add(ConfigParam param)
        {
            _list.Add(param);
        }

        public void Remove(ConfigParam param)
        {
            _list.Remove(param);
        }

        public void Clear()
        {
            _list.Clear();
        }

        /// <summary>
        /// Reading outside 0 to Count-1 returns a new unset ConfigParam, which reads as an empty
        /// value, instead of throwing; writing outside that range throws from the ArrayList.
        /// </summary>
        public ConfigParam this[int index]
        {
            get
            {
                if (index < 0 || index >= _list.Count)
                {
                    return new ConfigParam();
                }

                return (ConfigParam)_list[index];
            }
            set 
            {
                _list[index] = value;
            }
        }

        public IEnumerable<string> ConfigParamValues
        {
            get
            {
                // Built with ToList, so the result is a snapshot of the unescaped values and later
                // changes to the collection do not appear in it.
                var l = _list.Cast<ConfigParam>().Select(param => param.Value).ToList<string>();

                
                return l.AsEnumerable<string>();
            }
        }

        #region ICollection Members

        public void CopyTo(Array array, int index)
        {
            _list.CopyTo(array, index);
        }

        public int Count
        {
            get 
            {
                return _list.Count;
            }
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        /// <summary>
        /// The collection itself is the lock object and IsSynchronized is false, so callers sharing
        /// it across threads must lock SyncRoot themselves.
        /// </summary>
        public object SyncRoot
        {
            get { return this; }
        }

        #endregion
        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Returns the internal list itself, not a copy, so changes made through it change this
        /// collection; the cast holds because both constructors and Add assign an ArrayList.
        /// </summary>
        public ArrayList GetParamListArray()
        {
            return (ArrayList)_list;
        }

        /// <summary>
        /// Joins stored forms with the separator and puts none after the last: stored forms 5, ~
        /// and abc give 5,~,abc; an empty collection gives an empty string.
        /// </summary>
        public override string ToString()
        {
            string result = String.Empty;

            for (int i = 0; i < _list.Count; i++ )
            {
                result += this[i].ToString() + (i == (_list.Count - 1) ? String.Empty : ParamsSeparatorSymbol.ToString());
            }

            return result;
        }
    }

    public class ConfigParamsConverter : TypeConverter
    {
        public override bool CanConvertTo(
                           ITypeDescriptorContext context,
                           Type destinationType)
        {
          if (destinationType == typeof(string[])) 
          {
             return true;
          }
          return base.CanConvertTo(context, destinationType);
        }

        public override Object ConvertTo(
                               ITypeDescriptorContext context,
                               CultureInfo culture,
                               Object value,
                               Type destinationType)
        {
          // Only string[] is handled here, filled in order with each member's unescaped Value;
          // other targets go to the base converter. value must be a ConfigParams, or the cast
          // throws.
          if (destinationType == typeof(string[])) 
          {
             ConfigParams cParams = (ConfigParams)value;

             Object[] objArr = new string[cParams.Count];
             for (int i = 0; i < cParams.Count; i++)
             {
                 objArr[i] = cParams[i].Value;
             }
            
             return objArr;
          }
          return base.ConvertTo(context, culture, value, destinationType);
        }
     }
}
