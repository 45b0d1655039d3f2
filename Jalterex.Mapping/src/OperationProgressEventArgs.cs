/*
 * Carries a completion percentage and an optional message for progress events; both stay writable.
 */
using System;

namespace Jalterex.Mapping
{
	/// <summary>
	/// Summary description for OperationProgressEventArgs.
	/// </summary>
	public class OperationProgressEventArgs : EventArgs
	{
		private int		percentDone;
		private string	message;

		public OperationProgressEventArgs(int percentDone)
		{
			this.percentDone=percentDone;
			// Without a message, the message is an empty string rather than null.
			message="";
		}

		public OperationProgressEventArgs(int percentDone, string message)
		{
			this.percentDone=percentDone;
			this.message=message;
		}

		public string Message
		{
			set { message=value; }
			get { return message; }
		}

		public int PercentDone
		{
			set { percentDone=value; }
			get { return percentDone; }
		}
	}
}
