/*
 * Carries the on/off state sent with DonePanel's EnableOperationChanged event. Enabled is
 * settable, so a handler can alter the value that later handlers of the same raise read.
 */
namespace GH1x00Configurator.Mapping.GUI
{
    using System;

    public class EnabledChangedEventArgs : EventArgs
    {
        private bool enabled;

        public EnabledChangedEventArgs(bool enabled)
        {
            this.enabled = enabled;
        }

        public bool Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                this.enabled = value;
            }
        }
    }
}
