/*
 * Keeps the sent and received SMS rows both in memory and in the storage behind ISmsStorage,
 * reached through the shared Default instance. Each list is read from storage the first time its
 * property is used and cached after that. Adding appends rows to the cached list, saves each row
 * so it gets an Id, then raises that list's changed event. Removing takes rows out of the cached
 * list, deletes the ones found by Id, then raises the event. SmsMessage lists are turned into rows
 * without an Id before they are added.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using System.Globalization;
using GH1x00Configurator.GSM;
using GH1x00Configurator.DataStorage;

namespace SMSMenu
{
	public class SmsMessageStorage
	{
		private static SmsMessageStorage instance = new SmsMessageStorage();
		/// <summary>
		/// One storage object, shared by read and write for the whole process.
		/// </summary>
		private static ISmsStorage smsStorage = StorageAccess.GetSmsStorage();
		private SmsMessageList receivedSmsMessageList;
		private SmsMessageList sentSmsMessageList;

		public SmsMessageStorage()
		{
		}

		public static SmsMessageStorage Default
		{
			get
			{
				return instance;
			}
		}

		/// <summary>
		/// The returned list is the cached one itself, so rows added to or removed from it directly
		/// are neither saved nor announced.
		/// </summary>
		public List<SmsMessageRowData> ReceivedSmsMessages
		{
			get 
			{
				if (receivedSmsMessageList == null)
				{
					// A null list means not yet loaded; once loaded, storage is not read again for
					// this type.
					receivedSmsMessageList = read(SmsMessageType.Received);
				}
				return receivedSmsMessageList.SmsMessages;
			}
		}

		public List<SmsMessageRowData> SentSmsMessages
		{
			get 
			{
				if (sentSmsMessageList == null)
				{
					sentSmsMessageList = read(SmsMessageType.Sent);
				}
				return sentSmsMessageList.SmsMessages;
			}
		}

		public event EventHandler ReceivedSmsMessageListChanged;
		public event EventHandler SentSmsMessageListChanged;

		public void AddReceivedSmsMessages(List<SmsMessage> smsMessageList)
		{
			AddReceivedSmsMessages(RowDataFromSmsMessageList(smsMessageList));
		}

		public void AddReceivedSmsMessages(List<SmsMessageRowData> smsMessageRowDataList)
		{
			// Order matters: reading ReceivedSmsMessages first loads the list from storage if
			// needed, before write saves the new rows; saving first would let the lazy read return
			// them and AddRange add them a second time.
			ReceivedSmsMessages.AddRange(smsMessageRowDataList);
			// write sets Id on the same row objects just added to the list, so the cached rows
			// hold their storage Ids too.
			write(SmsMessageType.Received, smsMessageRowDataList);
			OnReceivedSmsMessageListChanged();
		}

		public void AddSentSmsMessages(List<SmsMessage> smsMessageList)
		{
			AddSentSmsMessages(RowDataFromSmsMessageList(smsMessageList));
		}

		public void AddSentSmsMessages(List<SmsMessageRowData> smsMessageRowDataList)
		{
			// Same order as for received rows: load, save, then notify.
			SentSmsMessages.AddRange(smsMessageRowDataList);
			write(SmsMessageType.Sent, smsMessageRowDataList);
			OnSentSmsMessageListChanged();
		}

		public bool RemoveReceivedSmsMessages(List<SmsMessageRowData> smsMessageRowDataList)
		{
            // removed stays true only while every row is found; changed becomes true once any row
            // is found. With 3 rows of which 2 are found, removed is false and changed true, so
            // the event fires and false is returned. An empty input leaves removed true, so the
            // event fires and true is returned although nothing changed.
            bool changed = false;
            bool removed = true;
            foreach (SmsMessageRowData smsMessage in smsMessageRowDataList)
            {
				// List.Remove matches through Equals, which SmsMessageRowData does not override,
				// so only the very instance held in the list is found, not a row with equal
				// values.
				bool found = ReceivedSmsMessages.Remove(smsMessage);
				removed &= found;
				changed |= found;
				if (found)
				{
					// Storage is touched only for rows that were found in memory.
					remove(smsMessage);
				}
            }
            if (removed || changed)
            {
				OnReceivedSmsMessageListChanged();
            }
            return removed;
		}
		
		public bool RemoveSentSmsMessages(List<SmsMessageRowData> smsMessageRowDataList)
		{
            // Mirrors RemoveReceivedSmsMessages for the sent list, including raising the event on
            // empty input.
            bool changed = false;
            bool removed = true;            
            foreach (SmsMessageRowData smsMessage in smsMessageRowDataList)
            {
				bool found = SentSmsMessages.Remove(smsMessage);
				removed &= found;
				changed |= found;
				if (found)
				{
					remove(smsMessage);
				}
            }
            if (removed || changed)
            {
				OnSentSmsMessageListChanged();
            }
            return removed;
		}

		protected virtual void OnReceivedSmsMessageListChanged()
		{
			// Without subscribers the event field is null, so nothing is raised.
			if (ReceivedSmsMessageListChanged != null)
			{
				ReceivedSmsMessageListChanged(this, EventArgs.Empty);
			}
		}

		protected virtual void OnSentSmsMessageListChanged()
		{
			if (SentSmsMessageListChanged != null)
			{
				SentSmsMessageListChanged(this, EventArgs.Empty);
			}
		}
        
        public static List<SmsMessageRowData> RowDataFromSmsMessageList(List<SmsMessage> smsMessageList)
        {
            // The rows carry no Id; read() and write() fill it from storage.
            List<SmsMessageRowData> smsMessageRowDataList = new List<SmsMessageRowData>(smsMessageList.Count);
            SmsMessageRowData smsMessageRowData;
            foreach (SmsMessage smsMessage in smsMessageList)
            {
                smsMessageRowData = new SmsMessageRowData(smsMessage.PduString, smsMessage.TimeStamp);
                smsMessageRowDataList.Add(smsMessageRowData);
            }
            return smsMessageRowDataList;
        }

        /// <summary>
        /// Unlike the list form, keeps the link from each SmsMessage to its row; a message that
        /// appears twice overwrites its earlier entry through the indexer instead of throwing, so
        /// the dictionary can hold fewer entries than the input list.
        /// </summary>
        public static Dictionary<SmsMessage, SmsMessageRowData> RowDataDictionaryFromSmsMessageList(List<SmsMessage> smsMessageList)
        {
            Dictionary<SmsMessage, SmsMessageRowData> smsMessageRowDataList = new Dictionary<SmsMessage, SmsMessageRowData>(smsMessageList.Count);
            SmsMessageRowData smsMessageRowData;
            foreach (SmsMessage smsMessage in smsMessageList)
            {
                smsMessageRowData = new SmsMessageRowData(smsMessage.PduString, smsMessage.TimeStamp);
                smsMessageRowDataList[smsMessage] = smsMessageRowData;
            }
            return smsMessageRowDataList;
        }

        private static SmsMessageList read(SmsMessageType smsMessageType)
        {
            SmsMessageList storedSmsMessageList = new SmsMessageList();
            storedSmsMessageList.SmsMessages = new List<SmsMessageRowData>();
            storedSmsMessageList.Type = smsMessageType;
            SmsMessageRowData storedSmsMessageData;
            // Storage sees the message type only as its byte value, used both here and in write.
            foreach (DataRow smsRow in smsStorage.ReadSms((byte)smsMessageType).Rows)
            {
                // The SmsMessageId, PDU and TimeStamp columns are converted with invariant
                // culture, so the result does not depend on the machine's regional settings.
                storedSmsMessageData = new SmsMessageRowData(Convert.ToInt64(smsRow["SmsMessageId"], NumberFormatInfo.InvariantInfo),
                    Convert.ToString(smsRow["PDU"], CultureInfo.InvariantCulture),
                    Convert.ToDateTime(smsRow["TimeStamp"], DateTimeFormatInfo.InvariantInfo));
                storedSmsMessageList.SmsMessages.Add(storedSmsMessageData);
            }
            return storedSmsMessageList;
        }

        private static void write(SmsMessageType smsMessageType, IEnumerable<SmsMessageRowData> smsMessageList)
        {
            // Each row is saved on its own and takes the Id storage gives it, so a row added in
            // this session can be removed again.
            foreach (SmsMessageRowData smsMessage in smsMessageList)
            {
                smsMessage.Id = smsStorage.SaveSms((byte)smsMessageType, smsMessage.TimeStamp, smsMessage.PDU);
            }
        }

        private static void remove(SmsMessageRowData smsMessage)
        {
			// The delete goes by Id alone, so a row that was never read from or written to storage
			// still has Id 0.
			GH1x00Configurator.DataStorage.ISmsStorage smsStorage = GH1x00Configurator.DataStorage.StorageAccess.GetSmsStorage();
			smsStorage.DeleteSms(smsMessage.Id);
        }
	}
}
