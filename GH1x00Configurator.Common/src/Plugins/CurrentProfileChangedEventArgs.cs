/*
 * Event data carrying the name of the profile that became current, fixed at construction.
 */
using System;

namespace GH1x00Configurator.Common.Plugins
{
    public class CurrentProfileChangedEventArgs : EventArgs
    {
        private string name;

        public CurrentProfileChangedEventArgs(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }
    }
}
