/*
 * Carries a selected map's name to SelectedMapChangedHandler subscribers; the name stays settable
 * after construction, so handlers can replace it.
 */
using System;

namespace Jalterex.Mapping.Dalrara
{
    public class SelectedMapChangedEventArgs : EventArgs
    {
        private string mapName;

        public SelectedMapChangedEventArgs(string mapName)
        {
            this.mapName = mapName;
        }

        public string MapName
        {
            get
            {
                return this.mapName;
            }
            set
            {
                this.mapName = value;
            }
        }
    }
}
