using System;

namespace TracksLogsMenu
{
    /// <summary>
    /// EvenArgs for saving which maps was modified
    /// </summary>
    public class TrackLogMapChangedEventArgs : EventArgs
    {
        private string Id;
        
        /// <summary>
        /// Id is stored as given, null included, and is exposed read-only through ID.
        /// </summary>
        public TrackLogMapChangedEventArgs(string Id)
        {
            this.Id = Id;
        }
        
        public string ID
        {
            get { return this.Id; }
        }
    }
}
