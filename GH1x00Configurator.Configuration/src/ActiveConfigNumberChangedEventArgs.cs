using System;

namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// Raised by a profile panel made the active profile; Number is that profile's number.
    /// </summary>
    public class ActiveConfigNumberChangedEventArgs : EventArgs
    {
        private readonly int _number;

        public ActiveConfigNumberChangedEventArgs(int number)
        {
            _number = number;
        }

        public int Number
        {
            get { return _number; }
        }
    }
}
