using System;
using Jalterex.Mapping;

namespace SMSMenu
{
    /// <summary>
    /// Carries the pushpin a list or response panel asks to be shown on the map.
    /// </summary>
    public class ShowPinOnMapEventArgs : EventArgs
    {
        private readonly Pushpin pushpin;

        public ShowPinOnMapEventArgs(Pushpin pushpin)
        {
            this.pushpin = pushpin;
        }

        public Pushpin Pushpin
        {
            get { return pushpin; }
        }
    }
}
