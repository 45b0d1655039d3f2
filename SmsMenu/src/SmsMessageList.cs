/*
 * Pairs a message type with its list of stored SMS rows; SmsMessageStorage builds one list per
 * type, and XML serialization names each row SMS.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SMSMenu
{
	public class SmsMessageList
	{
		private List<SmsMessageRowData> smsMessages;
		private SmsMessageType type;


		public SmsMessageType Type
		{
			get { return type; }
			set { type = value; }
		}

		[XmlArrayItem("SMS")]
		public List<SmsMessageRowData> SmsMessages
		{
			get { return smsMessages; }
			set { smsMessages = value; }
		}
	}
}
