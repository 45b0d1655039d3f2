/*
 * Adapts a ConfigMessages store to a collection of configuration response messages. Add, Contains
 * and Remove unwrap each item to its ConfigurationMessage. CopyTo and the generic enumerator wrap
 * each stored entry in a new DefaultConfigResponseMessage. Items read back are therefore fresh
 * wrappers, not the instances that were added.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.GPS.Protocol.Messages {
    class DefaultConfigResponseMessageCollection : ICollection<IConfigResponseMessage>, IConfigResposeMessageCollection, IResponseMessage {
        private ConfigMessages _configuration;

        public DefaultConfigResponseMessageCollection() {
            _configuration = new ConfigMessages();
        }

        public ConfigMessages ConfigurationMessages {
            get { return _configuration; }
        }
        #region ICollection<IConfigResponseMessage> Members

        public void Add(IConfigResponseMessage item) {
            _configuration.Add(item.ConfigurationMessage);
        }

        public void Clear() {
            _configuration.Clear();
        }

        public bool Contains(IConfigResponseMessage item) {
            return _configuration.Contains(item.ConfigurationMessage);
        }

        public void CopyTo(IConfigResponseMessage[] array, int arrayIndex) {
            foreach(ConfigMessage configuration in _configuration) {
                array[arrayIndex++] = new DefaultConfigResponseMessage(configuration);
            }
        }

        public int Count {
            get { return _configuration.Count; }
        }

        public bool IsReadOnly {
            get { return false; }
        }

        public bool Remove(IConfigResponseMessage item) {
            // Membership is checked first because the result of the underlying Remove is
            // discarded, so the method reports whether the item was present beforehand.
            bool exists = Contains(item);
            _configuration.Remove(item.ConfigurationMessage);

            return exists;
        }

        #endregion

        #region IEnumerable<IConfigResponseMessage> Members
        public IEnumerator<IConfigResponseMessage> GetEnumerator() {
            // The wrapper list is filled completely before the enumerator is returned, so
            // iteration runs over this list rather than over the live store.
            List<IConfigResponseMessage> messageList = new List<IConfigResponseMessage>();
            foreach(ConfigMessage configuration in _configuration) {
               messageList.Add(new DefaultConfigResponseMessage(configuration));
            }

            return messageList.GetEnumerator();
        }

        #endregion
        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator() {
            // Returns the underlying ConfigMessages enumerator as is, without the wrapping done by
            // the generic GetEnumerator.
            return _configuration.GetEnumerator();
        }

        #endregion
    }
}
