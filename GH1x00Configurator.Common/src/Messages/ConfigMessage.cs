/*
 * Represents one device configuration message: a code, an optional number, a type and an ordered
 * list of parameters. It is serialized to XML as a Message element and rendered as a text command
 * by ToConfigurationString. FormatedCode joins the code and the number, and that text starts the
 * command string after PrefixToken. Clone and CopyParams give the copy its own parameter list
 * filled with cloned parameters. Equals identifies messages by Type and Number alone.
 */
namespace GH1x00Configurator.Common.Messages
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [XmlRoot("Message")]
    public sealed class ConfigMessage : ICloneable
    {
        public const string CONFIRM_MSG = "OK\r";
        public const string ERROR_MSG = "ERROR\r";
        public const string READY_MSG = "READY\r";

        public const string PrefixToken = "";
        public const string DelimiterToken = ":";
        public const string EndToken = "\r";

        public const string EndTokenWithNewLine = "\r\n";

        private bool _activeConfigCopy;

        public IList<ConfigParameter> Parameters { get; set; }

        /// <summary>
        /// A value of -1 marks a message without a number, and FormatedCode then leaves the number
        /// out.
        /// </summary>
        private int _number = -1; // default value as passed from cstr.
        private ConfigMessageType _type;

        public ConfigMessage()
        {
            this.Parameters = new List<ConfigParameter>();
        }

        public ConfigMessage(ConfigMessageType type, string code)
            : this()
        {
            _type = type;
            MessageCode = code;
        }

        public ConfigMessage(ConfigMessageType type, int number, string code)
            : this(type, code)
        {
            _number = number;
        }

        [XmlIgnore]
        public string FormatedCode
        {
            get
            {
                // For example, MessageCode "AB" with number 2 gives "AB2", while number -1 gives
                // just "AB".
                if (_number != -1)
                {
                    return this.MessageCode + _number.ToString();
                }

                return this.MessageCode;
            }

            set
            {
                // Only MessageCode is replaced and the number is kept, so reading the property
                // back may append the number again.
                MessageCode = value;
            }
        }

        [XmlIgnore]
        public bool ActiveConfigCopy
        {
            get { return _activeConfigCopy; }
            set { _activeConfigCopy = value; }
        }

        [XmlAttribute("code")]
        public string MessageCode { get; set; }

        [XmlAttribute("changed")]
        public bool Changed { get; set; }

        [XmlAttribute("number")]
        public int Number
        {
            get { return _number; }
            set { _number = value; }
        }

        [XmlIgnore]
        public ConfigMessageType Type
        {
            get { return _type; }
        }

        [XmlAttribute("type")]
        public string ConfigMessageType
        {
            get
            {
                // The type is written as the enum's numeric value rather than its name. Enum.Parse
                // in the setter accepts either form and throws on text that matches neither.
                return ((int)_type).ToString();
            }

            set
            {
                _type = (ConfigMessageType)Enum.Parse(typeof(ConfigMessageType), value);
            }
        }

        public void CopyParams(ref ConfigMessage targetConfigMessage)
        {
            if (targetConfigMessage.Parameters == null)
            {
                targetConfigMessage.Parameters = new List<ConfigParameter>();
            }

            // Clearing first makes the target hold exactly the source's parameters, instead of
            // appending to what it already had.
            targetConfigMessage.Parameters.Clear();

            foreach (var parameter in Parameters)
            {
                targetConfigMessage.Parameters.Add((ConfigParameter)parameter.Clone());
            }
        }

        public override string ToString()
        {
            // call the convert to configuration function
            return ToConfigurationString();
        }

        public string ToConfigurationString()
        {
            string configMsgString = string.Empty;

            if (Parameters != null && Parameters.Count > 0)
            {
                // Each parameter's text is followed by a comma and the last comma is removed, so
                // parameters "1" and "0" become "1,0". The Count > 0 check guarantees there is a
                // comma to remove.
                string token = Parameters.Aggregate(
                    new StringBuilder(),
                    (builder, x) => builder.AppendFormat("{0},", x.ToString()),
                    builder => builder.Remove(builder.Length - 1, 1).ToString());

                // For example, code "AB", number 2 and those parameters give PrefixToken, then
                // AB2:1,0, then the carriage return EndToken.
                configMsgString = PrefixToken + this.FormatedCode + DelimiterToken + token + EndToken;
            }
            else
            {
                // A message with neither parameters nor a code produces an empty string.
                if (!string.IsNullOrEmpty(this.FormatedCode))
                {
                    configMsgString = PrefixToken + this.FormatedCode + EndToken;
                }
            }

            return configMsgString;
        }

        public override bool Equals(object obj)
        {
            ConfigMessage item = obj as ConfigMessage;

            if (item != null)
            {
                // MessageCode, Changed and the parameters play no part in equality.
                return Type == item.Type && Number == item.Number;
            }

            return false;
        }

        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }

        public object Clone()
        {
            // ActiveConfigCopy is not carried over, so the clone starts with false.
            ConfigMessage clonedConfigMessage = new ConfigMessage(this.Type, this.Number, this.MessageCode);
            clonedConfigMessage.Changed = this.Changed;
            this.CopyParams(ref clonedConfigMessage);

            return clonedConfigMessage;
        }
    }
}
