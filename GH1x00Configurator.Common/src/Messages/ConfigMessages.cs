using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Text;
using GH1x00Configurator.GSM;
using System.Security.Cryptography;

namespace GH1x00Configurator.Common.Messages
{
    /// <summary>
    /// Provides a strongly-typed collection of <see cref="ConfigMessage"/> objects.
    /// </summary>
    [XmlRoot("Configuration")]
    public class ConfigMessages : ICollection, ICloneable, IXmlSerializable
    {
        /// <summary>
        /// Represents a Platform reset message.
        /// </summary>
        private const string RESET_MESSAGE = "RST;";

        /// <summary>
        /// Represents a count of APN messages.
        /// </summary>
        private const int APN_COUNT = 4;

        /// <summary>
        /// Represents a vector of initialization.
        /// </summary>
        private const string IV_STRING = "GH-1201";

        /// <summary>
        /// Represents a key of symmetric algorithm.
        /// </summary>
        private const string KEY_STRING = "CONFIG_KEY_PLACEHOLDER";
        
        /// <summary>
        /// _paramsSeparatorSymbol is separator symbol ',' only
        /// </summary>
        private const char _paramsSeparatorSymbol = ',';


        /// <summary>
        /// Represents a collection of <see cref="ConfigMessage"/> objects.
        /// </summary>
        private IList _list;

        private System.Version _version;

        private int _profileNumber = 1;

        /// <summary>
        /// Initializes a new instance of <see cref="ConfigMessages"/> class.
        /// </summary>
        public ConfigMessages()
        {
            _list = new ArrayList();
        }

        /// <summary>
        /// Adds a <see cref="ConfigMessage"/> object in this collection.
        /// </summary>
        /// <param name="configMessage"></param>
        public void Add(ConfigMessage configMessage)
        {
            _list.Add(configMessage);
        }

        /// <summary>
        /// Merge INumberConfigMessages into ConfigMessageMore.
        /// </summary>
        public void Merge(List<ConfigMessageType> nonMergeTypes)
        {
            Array values = typeof (ConfigMessageType).GetEnumValues();

            foreach (ConfigMessageType type in values)
            {
                if(nonMergeTypes.Contains(type))
                    continue;

                ConfigMessages tmpList = FindByType(type);

                if (tmpList.Count <= 1)
                    continue;

                // If SimpleConfigMessage
                if (tmpList[0].Number == -1)
                {
                    CreateMessage(type, tmpList);
                    continue;
                }

                // If INumberConfigMessage
                for (var i = 0; i < tmpList.Count; i++)
                {
                    ConfigMessages numberList = FindByTypeAndNumber(type, i);

                    if (numberList.Count > 1)
                    {
                        CreateMessage(type, numberList);
                    }
                }
            }
        }

        /// <summary>
        /// Creates ConfigMessageMore using ConfigMessages.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="configMessages"></param>
        private void CreateMessage(ConfigMessageType type, ConfigMessages configMessages)
        {
            bool changed = false;
            var parameters = new object[configMessages.Cast<ConfigMessage>().Max(message => message.Parameters.Count)];
            string code = configMessages[0].MessageCode;

            foreach (ConfigMessage oldMessage in configMessages)
            {
                for (var index = 0; index < oldMessage.Parameters.Count; index++)
                {
                    if (parameters[index] == null)
                    {
                        // Adding a new parameter to the array
                        parameters[index] = oldMessage.Parameters[index].ToString();
                    }
                }
                if (oldMessage.Changed)
                    changed = true;

                Remove(oldMessage);
            }

            ConfigMessage cMessage = ConfigMessageBuilder.Create(type, code, parameters);
            cMessage.Changed = changed;
            
            Add(cMessage);
        }

        /// <summary>
        /// Adds a range of <see cref="ConfigMessage"/> objects in this collection.
        /// </summary>
        /// <param name="configMessages"></param>
        public void Add(ConfigMessages configMessages)
        {
            foreach (ConfigMessage configMessage in configMessages)
            {
                Add(configMessage);
            }
        }

        /// <summary>
        /// Removes a <see cref="ConfigMessage"/> object from this collection.
        /// </summary>
        /// <param name="configMessage"></param>
        public void Remove(ConfigMessage configMessage)
        {
            _list.Remove(configMessage);
        }

        /// <summary>
        /// Removes all objects from this collection.
        /// </summary>
        public void Clear()
        {
            _list.Clear();
        }

        /// <summary>
        /// Determines whether this collection contains a <see cref="ConfigMessage"/> object.
        /// </summary>
        /// <param name="configMessage"></param>
        /// <returns></returns>
        public bool Contains(ConfigMessage configMessage)
        {
            return _list.Contains(configMessage);
        }

        /// <summary>
        /// Represents an element of the collection at the specified index.
        /// </summary>
        /// <param name="index">The index of the element to return.</param>
        /// <returns>An element of the collection at the specified index.</returns>
        public ConfigMessage this[int index]
        {
            get
            {
                return (ConfigMessage)_list[index];
            }
        }

        public Version Version
        {
            get
            {
                if (_version == null)
                {
                    return Assembly.GetExecutingAssembly().GetName().Version;
                }

                return _version;
            }
        }

        private string DeviceId
        {
            get
            {
                ConfigMessage message = FindFirstByType(ConfigMessageType.Main);
                return message != null ? message.Parameters[5].Value : string.Empty;
            }
        }

        /// <summary>
        /// Retrieves a <see cref="ConfigMessages"/> object containing only objects of a given <see cref="ConfigMessageType"/>.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public ConfigMessages FindByType(ConfigMessageType type)
        {
            ConfigMessages configMessages = new ConfigMessages();

            foreach (ConfigMessage configMessage in _list)
            {
                if (configMessage.Type == type)
                {
                    configMessages.Add(configMessage);
                }
            }

            return configMessages;
        }

        private ConfigMessage FindByHashCode(int hashCode)
        {
            foreach (ConfigMessage configMessage in _list)
            {
                if (configMessage.GetHashCode() == hashCode)
                    return configMessage;
            }

            return null;
        }

        public ConfigMessage FindFirstByType(ConfigMessageType type)
        {
            foreach (ConfigMessage configMessage in _list)
            {
                if (configMessage.Type == type)
                {
                    return configMessage;
                }
            }

            return null;
        }

        public ConfigMessage FindFirstByTypeAndNumber(ConfigMessageType type, int num)
        {
            foreach (ConfigMessage configMessage in _list)
            {
                if (configMessage.Type == type && configMessage.Number == num)
                {
                    return configMessage;
                }
            }

            return null;
        }

        /// <summary>
        /// Retrieves a <see cref="ConfigMessages"/> object containing only objects of a given <see cref="ConfigMessageType"/> and number.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        public ConfigMessages FindByTypeAndNumber(ConfigMessageType type, int num)
        {
            ConfigMessages configMessages = new ConfigMessages();

            foreach (ConfigMessage configMessage in _list)
            {
                if (configMessage.Type == type && configMessage.Number == num)
                {
                    configMessages.Add(configMessage);
                }
            }

            return configMessages;
        }

        /// <summary>
        /// Copies the elements of the current <see cref="ConfigMessages"/> to a one-dimensional <see cref="Array"/>, starting at the specified index of the target array.
        /// </summary>
        /// <param name="array">A one-dimensional <see cref="Array"/> that is the destination of the elements copied from current <see cref="ConfigMessages"/>.</param>
        /// <param name="index">The zero-based relative index in array at which copying begins.</param>
        public void CopyTo(Array array, int index)
        {
            _list.CopyTo(array, index);
        }

        /// <summary>
        /// Represents a number of messages.
        /// </summary>
        public int Count
        {
            get
            {
                return _list.Count;
            }
        }

        /// <summary>
        /// Represents a value indicating whether the current <see cref="ConfigMessages"/> is synchronized.
        /// </summary>
        public bool IsSynchronized
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Represents a value for synchronization of the current <see cref="ConfigMessages"/>.
        /// </summary>
        public object SyncRoot
        {
            get
            {
                return this;
            }
        }

        public int ProfileNumber
        {
            get   
            {
                return _profileNumber;
            }
        }

        /// <summary>
        /// Returns an enumerator over the <see cref="ConfigMessage"/> objects of this collection.
        /// </summary>
        /// <returns></returns>
        public IEnumerator GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        public override string ToString()
        {
            StringBuilder result = new StringBuilder();

            foreach (ConfigMessage configMessage in _list)
            {
                result.Append(configMessage);
            }

            return result.ToString();
        }

        /// <summary>
        /// Represents a message prefix.
        /// </summary>
        /// <returns></returns>
        private string GetPrefix()
        {
            string prefix = string.Format(CultureInfo.InvariantCulture, "CFG{0};", ProfileNumber);
            return prefix;
        }

        /// <summary>
        /// Represents a message in the platform's format.
        /// </summary>
        /// <param name="configMessage"></param>
        /// <returns></returns>
        private string GetFormatedMessage(ConfigMessage configMessage)
        {
            string result = configMessage.ToString();
            result = result.Replace("\n", "");
            result = result.Replace("\r", "");
            result = result.TrimStart('#');
            result += ';';

            return result;
        }

        private string GetFormattedConfigMessage(string configMessagePrefix, string commaSeparatedParameters)
        {
            string result = configMessagePrefix + ":" + commaSeparatedParameters;
            result = result.Replace("\n", "");
            result = result.Replace("\r", "");
            result = result.TrimStart('#');
            result += ';';

            return result;
        }

        /// <summary>
        /// When current long command needs spliting, method splits it.
        /// </summary>
        /// <param name="configMessage">
        /// configMessage(look at "parameters" parameter)
        /// </param>
        /// <param name="password">
        /// configurator's password.
        /// </param>
        /// <param name="messagePrefix">
        /// config message prefix(command code)
        /// </param>
        /// <param name="currentMessageId">
        /// current sequance message ID
        /// </param>
        /// <returns></returns>
        private string[] SplitLongMessage(ConfigMessage configMessage, string password, string messagePrefix, int currentMessageId)
        {
            List<string> resultMessages = new List<string>();

            int maxPackageLength = SMS.MaxMessageLength;

            var temp = configMessage.Parameters.Select(p => p.ToString()).ToArray();
            
            StringBuilder tempBuilder;
            StringBuilder resultBuilder = new StringBuilder();
            int i;

            for (i = 0; i < temp.Length; i++)
            {
                string temp1 = resultBuilder.ToString();

                if (resultBuilder.Length > 0)
                    resultBuilder.Append(_paramsSeparatorSymbol);
                else
                    for (int j = 0; j < i; j++)
                        resultBuilder.Append(_paramsSeparatorSymbol);

                resultBuilder.Append(temp[i]);

                tempBuilder = new StringBuilder();
                tempBuilder.Append(string.Format(CultureInfo.InvariantCulture,"N{0:D2};", currentMessageId));   // N01;

                tempBuilder.Append(GetPrefix()); // CFG001;

                string formatedMessage = GetFormattedConfigMessage(configMessage.FormatedCode, resultBuilder.ToString());
                // A parameter too long for a message of its own is not split again: it goes whole.
                if (formatedMessage.Length + tempBuilder.ToString().Length > maxPackageLength && temp1.Length > 0)
                {
                    // Store the parameters collected so far as a separate message.
                    resultMessages.Add(GetFormattedConfigMessage(configMessage.FormatedCode, temp1));
                    currentMessageId++;
                    i--;
                    resultBuilder.Remove(0, resultBuilder.Length);
                }

            }
            if (resultBuilder.Length > 0)
            {
                tempBuilder = new StringBuilder();

                tempBuilder.Append(string.Format(CultureInfo.InvariantCulture, "N{0:D2};", currentMessageId));   // N01;

                tempBuilder.Append(GetPrefix());

                resultMessages.Add(GetFormattedConfigMessage(configMessage.FormatedCode, resultBuilder.ToString()));
            }

            return resultMessages.ToArray();
        }

        /// <summary>
        /// Returns a list of SMS messages built from the objects of this <see cref="ConfigMessages"/>.
        /// </summary>
        /// <returns></returns>
        public List<string> ToSmsList()
        {
            int maxMessageLength = SMS.MaxMessageLength;
            List<string> result = new List<string>();
                
            StringBuilder prefix = new StringBuilder();

            string message;
            int length;
            int messageId = 0;

            // Append a platform reset message.
            const string resetMessage = RESET_MESSAGE;

            prefix.Append(String.Format(CultureInfo.InvariantCulture, "N{0:D2};", messageId));

            prefix.Append(GetPrefix());

            foreach (ConfigMessage configMessage in this)
            {
                prefix = new StringBuilder();
                prefix.Append(String.Format(CultureInfo.InvariantCulture, "N{0:D2};", messageId));
                prefix.Append(GetPrefix());
                message = GetFormatedMessage(configMessage);

                // One message can only contain a limited number of characters.
                Converter.SeptetsFromString(prefix + message, out length);

                // If message is longer than the maximum SMS size, split the config message
                // using SplitLongMessage and add the messages to the result list.
                // For concatenated SMS, message code is now attached to each message and not only the first
                if (length > maxMessageLength)
                {
                    var splitedCommands = SplitLongMessage(configMessage, "", GetPrefix(), messageId);

                    foreach (string scommand in splitedCommands)
                    {
                        message = scommand;

                        prefix = new StringBuilder();
                        prefix.Append(String.Format(CultureInfo.InvariantCulture, "N{0:D2};", messageId));
                        prefix.Append(GetPrefix());
                        result.Add(prefix + message);
                        messageId++;
                    }
                }
                else
                {
                    result.Add(prefix + message);
                    messageId++;
                }
            }

            // Add reset message to last category message
            Converter.SeptetsFromString(result[result.Count - 1] + resetMessage, out length);
            if (length > maxMessageLength)
            {
                result.Add(String.Format(CultureInfo.InvariantCulture, "N{0:D2};", messageId) + GetPrefix() + resetMessage);
            }
            else
            {
                result[result.Count - 1] += resetMessage;
            }

            return result;
        }



        /// <summary>
        /// Subtracts two objects of <see cref="ConfigMessages"/> class. 
        /// </summary>
        /// <param name="messageList1">
        /// The first base minus.
        /// </param>
        /// <param name="messageList2">
        /// The second subtracting.
        /// </param>
        /// <returns>
        /// All which it is absent in the second list but exists in the first.
        /// If messageList1 is null, returns null.
        /// </returns>
        public static ConfigMessages operator -(ConfigMessages messageList1, ConfigMessages messageList2)
        {
            if (ReferenceEquals(messageList1, null))
                return null;

            if (ReferenceEquals(messageList2, null))
                return (ConfigMessages)messageList1.Clone();

            var newList = new ConfigMessages();
            IEnumerator enumerator = messageList1.GetEnumerator();

            while (enumerator.MoveNext())
            {
                if (messageList2.FindByHashCode(((ConfigMessage)enumerator.Current).GetHashCode()) == null)
                    newList.Add((ConfigMessage)((ConfigMessage)enumerator.Current).Clone());
            }

            return newList;
        }

        /// <summary>
        /// Sum of two objects of <see cref="ConfigMessages"/> class. 
        /// </summary>
        /// <param name="messageList1"></param>
        /// <param name="messageList2"></param>
        /// <returns>Union</returns>
        public static ConfigMessages operator +(ConfigMessages messageList1, ConfigMessages messageList2)
        {
            if (ReferenceEquals(messageList1, null)) 
                return (messageList2 != null) ? (ConfigMessages)messageList2.Clone() : null;
            
            if (ReferenceEquals(messageList2, null)) 
                return (messageList1 != null) ? (ConfigMessages)messageList1.Clone() : null;

            return new ConfigMessages { (ConfigMessages)messageList1.Clone(), (ConfigMessages)messageList2.Clone() };
        }

        /// <summary>
        /// The messages marked changed (the same objects, not copies).
        /// </summary>
        public ConfigMessages ChangedMessages
        {
            get
            {
                var changedMessages = new ConfigMessages();
                foreach (ConfigMessage message in _list)
                {
                    if (message.Changed) changedMessages.Add(message);
                }
                return changedMessages;
            }
        }

        public bool HasChanges
        {
            get { return ChangedMessages.Count > 0; }
        }

        public void MarkChanged(ConfigMessages original)
        {
            ConfigMessage cMessageOriginal;

            foreach (ConfigMessage cMessage in original)
            {
                cMessageOriginal = FindFirstByTypeAndNumber(cMessage.Type, cMessage.Number);
                if (cMessageOriginal != null && cMessageOriginal.GetHashCode() != cMessage.GetHashCode())
                {
                    cMessageOriginal.Changed = true;
                }
            }
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            var clone = new ConfigMessages();

            foreach (ConfigMessage message in this)
            {
                var clonedMessage = (ConfigMessage)message.Clone();
                clone.Add(clonedMessage);
            }

            return clone;
        }

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            Clear();
            var xmlDocument = new XmlDocument();

            try
            {
                xmlDocument.Load(reader);
            }
            catch (XmlException ex)
            {
                throw new ConfigMessageException("While loading configuration file.", ex);
            }

            if (xmlDocument.DocumentElement.Name != "Configuration")
            {
                throw new ConfigMessageException("Not configuration file.");
            }

            var configuratorVersionAttribute = xmlDocument.DocumentElement.Attributes["configuratorVersion"];
            if (configuratorVersionAttribute != null)
            {
                _version = new Version(configuratorVersionAttribute.Value);
            }

            // Loading config messages.
            ReadContent(xmlDocument.DocumentElement.ChildNodes);
        }

        internal void ReadContent(XmlNodeList xmlNodeList)
        {
            foreach (XmlNode node in xmlNodeList)
            {
                if (node.Name != "ConfigMessage")
                {
                    throw new ConfigMessageException("Not configuration file.");
                }

                try
                {
                    var configMessage = new ConfigMessage();
                    configMessage.MessageCode = node.Attributes["code"].Value;
                    configMessage.Changed = XmlConvert.ToBoolean(node.Attributes["changed"].Value);

                    configMessage.Number = XmlConvert.ToInt32(node.Attributes["number"].Value);

                    configMessage.ConfigMessageType = node.Attributes["type"].Value;

                    // Loading parameters.
                    XmlNode paramNode = node.FirstChild;
                    if (paramNode != null && paramNode.Name == "Params" && paramNode.ChildNodes.Count > 0)
                    {
                        foreach (XmlNode subNode in paramNode.ChildNodes)
                        {
                            var cparam = new ConfigParameter();
                            XmlNode paramValueNode = subNode.FirstChild;
                            cparam.Value = paramValueNode.FirstChild == null ? string.Empty : paramValueNode.FirstChild.Value;
                            configMessage.Parameters.Add(cparam);
                        }
                    }

                    Add(configMessage);
                }
                catch
                {
                    throw new ConfigMessageException("Not supported configuration file's version.");
                }
            }

            // Decrypt encrypted data
            ConfigMessage pofile = FindFirstByType(ConfigMessageType.Main);
            if (pofile != null)
            {
                int count = pofile.Parameters.Count;
                while (count <= 4)
                {
                    pofile.Parameters.Add(new ConfigParameter());
                    count++;
                }

                pofile.Parameters[3].Value = Decrypt(pofile.Parameters[3].Value);
                pofile.Parameters[4].Value = Decrypt(pofile.Parameters[4].Value);
            } // if

            for (int i = 0; i < APN_COUNT; i++)
            {
                ConfigMessage apn = FindFirstByTypeAndNumber(ConfigMessageType.APN, i);
                if (apn != null)
                {
                    for (int j = apn.Parameters.Count; j <= 3; j++)
                    {
                        apn.Parameters.Add(new ConfigParameter());
                    }

                    apn.Parameters[2].Value = Decrypt(apn.Parameters[2].Value);
                    apn.Parameters[3].Value = Decrypt(apn.Parameters[3].Value);
                }
            } // for
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("configuratorVersion", Assembly.GetExecutingAssembly().GetName().Version.ToString());
            writer.WriteAttributeString("DeviceId", DeviceId);

            // Writing config messages
            WriteContent(writer);
        }

        internal void WriteContent(XmlWriter writer)
        {
            IFormatProvider format = CultureInfo.InvariantCulture;
            // A copy is encrypted and written, so these messages keep their plain values.
            var messages = (ConfigMessages)Clone();

            // Encrypt encrypted data
            ConfigMessage mainMessage = messages.FindFirstByType(ConfigMessageType.Main);
            if (mainMessage != null)
            {
                int count = mainMessage.Parameters.Count;
                while (count <= 4)
                {
                    mainMessage.Parameters.Add(new ConfigParameter());
                    count++;
                }

                mainMessage.Parameters[3].Value = Encrypt(mainMessage.Parameters[3].Value);
                mainMessage.Parameters[4].Value = Encrypt(mainMessage.Parameters[4].Value);
            }

            for (int i = 0; i < APN_COUNT; i++)
            {
                ConfigMessage apn = messages.FindFirstByTypeAndNumber(ConfigMessageType.APN, i);
                if (apn != null)
                {
                    for (int j = apn.Parameters.Count; j <= 3; j++)
                    {
                        apn.Parameters.Add(new ConfigParameter());
                    }

                    apn.Parameters[2].Value = Encrypt(apn.Parameters[2].Value);
                    apn.Parameters[3].Value = Encrypt(apn.Parameters[3].Value);
                }
            }

            // Storing config messages.
            foreach (ConfigMessage message in messages)
            {
                writer.WriteStartElement("ConfigMessage");
                writer.WriteAttributeString("code", message.MessageCode);
                writer.WriteAttributeString("changed", XmlConvert.ToString(message.Changed));

                writer.WriteAttributeString("number", message.Number.ToString(format));

                writer.WriteAttributeString("type", message.ConfigMessageType);

                writer.WriteStartElement("Params");
                foreach (ConfigParameter param in message.Parameters)
                {
                    writer.WriteStartElement("ConfigParam");

                    // pro: profile
                    if (message.Type == ConfigMessageType.Pofile)
                        writer.WriteElementString("Value", ProfileNumber.ToString());
                    else
                        writer.WriteElementString("Value", param.Value);
                        
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }

        private string Encrypt(string input)
        {
            if (string.IsNullOrEmpty(input)) return string.Empty;

            // Create symmetric algorithm.
            SymmetricAlgorithm algorithm = new TripleDESCryptoServiceProvider();

            // Create initialization vector with ASCII string IV_STRING
            // and fill with zeros.
            byte[] initializationVector = new byte[algorithm.BlockSize / 8];
            Encoding.ASCII.GetBytes(IV_STRING).CopyTo(initializationVector, 0);

            // Create encryption key with ASCII string 
            // KEY_STRING and fill with zeros.
            byte[] key = new byte[algorithm.KeySize / 8];
            Encoding.ASCII.GetBytes(KEY_STRING).CopyTo(key, 0);

            // Set IV and key of algorithm.
            algorithm.IV = initializationVector;
            algorithm.Key = key;

            // Encrypt message.
            ICryptoTransform encryptor = algorithm.CreateEncryptor(key, initializationVector);
            byte[] messageBytes = Encoding.Unicode.GetBytes(input);
            byte[] encryptedMessageBytes = encryptor.TransformFinalBlock(messageBytes, 0, messageBytes.Length);

            return Convert.ToBase64String(encryptedMessageBytes);
        }

        /// <summary>
        /// Represents a string that should be decrypted using symmetric decryption algorithm.
        /// </summary>
        /// <returns>Decrypted string.</returns>
        private string Decrypt(string input)
        {
            if (string.IsNullOrEmpty(input)) return string.Empty;

            // Create symmetric algorithm.
            SymmetricAlgorithm algorithm = new TripleDESCryptoServiceProvider();

            // Create initialization vector with ASCII string IV_STRING
            // and fill with zeros.
            byte[] initializationVector = new byte[algorithm.BlockSize / 8];
            Encoding.ASCII.GetBytes(IV_STRING).CopyTo(initializationVector, 0);

            // Create encryption key with ASCII string 
            // KEY_STRING and fill with zeros.
            byte[] key = new byte[algorithm.KeySize / 8];
            Encoding.ASCII.GetBytes(KEY_STRING).CopyTo(key, 0);

            // Set IV and key of algorithm.
            algorithm.IV = initializationVector;
            algorithm.Key = key;

            // Decrypt message.
            ICryptoTransform decryptor = algorithm.CreateDecryptor(key, initializationVector);
            byte[] encryptedMessageBytes = Convert.FromBase64String(input);
            byte[] messageBytes = decryptor.TransformFinalBlock(encryptedMessageBytes, 0, encryptedMessageBytes.Length);

            return Encoding.Unicode.GetString(messageBytes);
        }

        public ConfigMessages Copy()
        {
            return (ConfigMessages) Clone();
        }
    }
}
