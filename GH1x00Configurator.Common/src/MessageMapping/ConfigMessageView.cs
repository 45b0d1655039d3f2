using System;
using System.Collections.Generic;
using System.Globalization;
using System.ComponentModel;

using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Common.MessageMapping
{
    /// <summary>
    /// Base class for mapping view classes encapsulate 
    /// config message objects and provide direct
    /// access to them
    /// </summary>
    public abstract class ConfigMessageView : INotifyPropertyChanged
    {
        #region protected
        protected ConfigMessage _configMessageWrappee;
        /// <summary>
        /// Sub classes should override this method to return 
        /// true if the config message type matches with the
        /// mapping view
        /// </summary>
        /// <param name="type">Config message type</param>
        protected abstract bool CheckConfigMessageType(ConfigMessageType type);
        /// <summary>
        /// Sub classes should override this method to return
        /// a mapping between property names and parameter indices.
        /// This mapping is mainly used to simplify the code in
        /// GetPropertyValue() and SetPropertyValue() functions
        /// </summary>
        /// <param name="mapping">Mapping dictionary</param>
        protected abstract void FillPropertyIndexMapping(IDictionary<string, int> mapping);
        #endregion

        /// <summary>
        /// Mapping between property name and parameter index.
        /// It is used to simplify direct config message property 
        /// access (see GetPropertyValue() and SetPropertyValue())
        /// </summary>
        private IDictionary<string, int> _propertyIndexMapping =
            new Dictionary<string, int>();

        /// <summary>
        /// Constructor. Wraps the config message
        /// </summary>
        /// <param name="configMessage">Config message object</param>
        /// <exception cref="ArgumentException">
        /// If the config message has different type
        /// than the mapping view
        /// </exception>
        protected ConfigMessageView(ConfigMessage configMessage)
        {
            // This runs in the base constructor, before any derived constructor body, so overrides
            // of CheckConfigMessageType and FillPropertyIndexMapping must not rely on fields that
            // a subclass sets in its own constructor. A null message throws here, not as an
            // ArgumentException.
            if (!CheckConfigMessageType(configMessage.Type))
                throw new ArgumentException("Config message type mismatch");

            _configMessageWrappee = configMessage;
            // The map is filled once per view, after the message is stored. Names missing from it
            // make the getters return null and the setter do nothing.
            FillPropertyIndexMapping(_propertyIndexMapping);
        }

        /// <summary>
        /// Returns the config message object which is wrapped by the view
        /// </summary>
        public ConfigMessage ConfigMessage
        {
            get { return _configMessageWrappee; }
        }

        #region PropertyChanged management
        /// <summary>
        /// The public event forwards to a private backing event so that only OnPropertyChanged
        /// raises it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        private event PropertyChangedEventHandler _propertyChanged;
        #endregion

        /// <summary>
        /// Returns the raw value of a config message parameter with the
        /// specified name
        /// </summary>
        /// <param name="propertyName">Parameter name</param>
        protected virtual object GetPropertyValue(string propertyName)
        {
            if (_propertyIndexMapping.ContainsKey(propertyName))
            {
                int propertyIndex = _propertyIndexMapping[propertyName];
                return _configMessageWrappee.Parameters[propertyIndex].Value;
            }
            else
                return null; // should never happen
        }

        /// <summary>
        /// Returns the value of a config message parameter with the
        /// specified name and converted to the requested type
        /// </summary>
        /// <param name="propertyName">Parameter name</param>
        /// <param name="convertType">Parameter type (bool, double, or string)</param>
        protected virtual object GetPropertyValue(string propertyName, Type convertType)
        {
            if (_propertyIndexMapping.ContainsKey(propertyName))
            {
                int propertyIndex = _propertyIndexMapping[propertyName];
                // Any type other than bool or double falls through to the raw string value.
                if (convertType == typeof(bool))
                {
                    return _configMessageWrappee.Parameters[propertyIndex].ToBool;
                }
                else if (convertType == typeof(double)) 
                {
                    return _configMessageWrappee.Parameters[propertyIndex].ToDouble;
                }
                else                                    // or string
                    return _configMessageWrappee.Parameters[propertyIndex].Value;
            }
            else
                return null; // should never happen
        }

        /// <summary>
        /// Sets the value of a config message parameter by name
        /// </summary>
        /// <param name="propertyName">Parameter name</param>
        /// <param name="value">New value of the parameter</param>
        protected virtual void SetPropertyValue(string propertyName, object value)
        {
            if (_propertyIndexMapping.ContainsKey(propertyName))
            {
                int propertyIndex = _propertyIndexMapping[propertyName];
                // A null value throws here. The type must match exactly, so an int or float skips
                // both branches and is written with ToString().
                Type type = value.GetType();
                if (type == typeof(bool))
                {
                    // A bool is stored as "1" or "0".
                    _configMessageWrappee.Parameters[propertyIndex].Value =
                        (bool)value ? "1" : "0";
                }
                else if (type == typeof(double))
                {
                    // Invariant culture keeps the decimal point fixed, e.g. 12.5 is written as
                    // "12.5" and never as "12,5" on a German system.
                    _configMessageWrappee.Parameters[propertyIndex].Value =
                        ((double)value).ToString(CultureInfo.InvariantCulture);
                }
                else
                    _configMessageWrappee.Parameters[propertyIndex].Value = value.ToString();
            }
            else
                return; // should never happen
        }

        /// <summary>
        /// Sends the PropertyChanged notification
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The message is marked as changed even when no handler is subscribed, and before
            // handlers run, so they already see Changed set.
            _configMessageWrappee.Changed = true;
            // The local copy keeps the handler from becoming null if it is unsubscribed between
            // the check and the call.
            PropertyChangedEventHandler h = _propertyChanged;
            if (h != null)
            {
                h(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Some config messages have a 3-digit number numeration
    /// e.g. Par_800, Par_801, etc. This class serves as the
    /// base class for mapping config message that have such
    /// a numeration
    /// </summary>
    public abstract class NumberedConfigMessageView : ConfigMessageView
    {
        private int _number;

        public NumberedConfigMessageView(ConfigMessage configMessage)
            : base(configMessage)
        {
            // The number is copied once, so Number keeps the value read at construction.
            _number = configMessage.Number;
        }

        /// <summary>
        /// Returns the number of the config message
        /// e.g. In case of Par_800, returns 800
        /// </summary>
        public int Number
        {
            get { return _number; }
        }
    }
}   // namespace GH1x00Configurator.Common.MessageMapping
