/*
 * Event data carrying one name, set at construction and read-only afterwards.
 */
using System;

namespace GH1x00Configurator.Common.DB
{
    public class TrackLogChangeEventArgs:EventArgs
    {
        private string _name;

        public TrackLogChangeEventArgs(string name)
        {
            _name = name;
        }

        public string Name
        {
            get
            {
                return _name;
            }
        }
    }
}
