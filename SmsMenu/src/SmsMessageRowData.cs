/*
 * Holds one stored SMS as its PDU text, time stamp and storage Id; the constructors chain so PDU
 * and time are set first, and only the three-argument form sets Id, which otherwise stays 0 until
 * SmsMessageStorage.write assigns it.
 */
using System;

namespace SMSMenu
{
	public class SmsMessageRowData
	{
		private long id;
		private string pdu;
		private DateTime timeStamp;

		public SmsMessageRowData()
		{
		}

		public SmsMessageRowData(string pdu, DateTime timeStamp): this()
		{
			this.pdu = pdu;
			this.timeStamp = timeStamp;
		}

		public SmsMessageRowData(long id, string pdu, DateTime timeStamp) : this(pdu, timeStamp)
		{
			this.id = id;
		}

		public long Id
		{
			get { return id; }
			set { id = value; }
		}

		public DateTime TimeStamp
		{
			get { return timeStamp; }
			set { timeStamp = value; }
		}

		public string PDU
		{
			get { return pdu; }
			set { pdu = value; }
		}
	}
}
