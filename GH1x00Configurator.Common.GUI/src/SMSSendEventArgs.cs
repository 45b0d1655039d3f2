/*
 * Carries an optional password with a cancelable SMS send event; password protection counts as on
 * whenever the password is non-empty.
 */
using System.ComponentModel;

namespace GH1x00Configurator.Common.GUI
{
	public class SMSSendEventArgs : CancelEventArgs
	{
		private string password = string.Empty;

		private SMSSendEventArgs()
		{
		}

		public SMSSendEventArgs(bool cancel)
			:base(cancel)
		{
		}

        public string Password
        {
        	get { return password; }
        	set { password = value; }
        }

        public bool UsePasswordProtection
        {
        	get { return !string.IsNullOrEmpty(password); }
        }
	}
}
