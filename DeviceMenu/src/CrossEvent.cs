using GH1x00Configurator.Common;
namespace Device
{
    /// <summary>
    /// Cross event class
    /// </summary>
    public class CrossEvent
    {
        /// <summary>
        /// Initializes a new instance of the CrossEvent class.
        /// </summary>
        /// <param name="index">event index</param>
        /// <param name="eventName">event name</param>
        /// <param name="enabled">is enabled</param>
        /// <param name="action">event action</param>
        public CrossEvent(int index, string eventName, bool enabled, bool action)
        {
            // Index and EventName are fixed once the object is built. Enabled and Action can be
            // changed later through their public setters.
            Index = index;
            EventName = eventName;
            Enabled = enabled;
            Action = action;
        }

        /// <summary>
        /// Gets index
        /// </summary>
        public int Index
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets event name
        /// </summary>
        public string EventName
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether enabled
        /// </summary>
        public bool Enabled
        {
            // Public setter, so dialogs can toggle this without building a new instance.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether action
        /// </summary>
        public bool Action
        {
            get;
            set;
        }
    }
}
