namespace GH1x00Configurator.DataStorage
{
	using System;
	using System.Data;
    using System.ComponentModel;
	
  
    /// <summary>
	/// Provides way for obtaining data from data storage.
	/// </summary>
	public interface ISmsStorage
	{
		/// <summary>
		/// Saves the sms.
		/// </summary>
		/// <param name='data'>
		/// Data.
		/// </param>
		void SaveSms(
			DataTable data);
        
		/// <summary>
		/// Saves the sms message to storage.
		/// </summary>
		/// <returns>
		/// The sms message identifier.
		/// </returns>
		/// <param name='messageType'>
		/// Message type.
		/// </param>
		/// <param name='timeStamp'>
		/// Time stamp.
		/// </param>
		/// <param name='pdu'>
		/// Pdu.
		/// </param>
		long SaveSms(
			byte messageType, 
			DateTime timeStamp, 
			string pdu);
       
		/// <summary> 
		/// Progress changed event.
		/// </summary>
		/// <remarks>
		/// Percentage is always set to 100..
		/// </remarks>
		event ProgressChangedEventHandler SmsMessageSaved;

		/// <summary>
		/// Reads the sms.
		/// </summary>
		/// <returns>
		/// The sms.
		/// </returns>
		/// <param name='messageType'>
		/// Message type.
		/// </param>
		DataTable ReadSms(
			byte messageType);
		
        /// <summary>
		/// Reads all sms.
		/// </summary>
		/// <returns>
		/// All sms.
		/// </returns>
		DataTable ReadAllSms();

        /// <summary>
        /// Changes the type of the sms.
        /// </summary>
        /// <returns>
        /// TRUE on success, otherwise FALSE.
        /// </returns>
        /// <param name='smsMessageId'>
        /// Sms message identifier.
        /// </param>
        /// <param name='messageType'>
        /// Message type.
        /// </param>
        bool ChangeSmsType(
            long smsMessageId, 
            byte messageType);

		/// <summary>
		/// Deletes the sms.
		/// </summary>
		/// <returns>
		/// TRUE on success, otherwise FALSE.
		/// </returns>
		/// <param name='smsMessageId'>
		/// Sms message identifier.
		/// </param>
		bool DeleteSms(
			long smsMessageId);

		/// <summary>
		/// Gets the new data table.
		/// </summary>
		/// <value>
		/// The new data table.
		/// </value>
		DataTable NewDataTable { get; }
	}
}
