namespace GH1x00Configurator.DataStorage
{
	using System;
	using System.Data;
	using System.ComponentModel;

	/// <summary>
	/// Provides way for obtaining data from data storage.
	/// </summary>
	public interface ILogStorage
	{      
		/// <summary>
		/// Saves the log object to data storage.
		/// </summary>
		/// <returns>
		/// The new log identifier.
		/// </returns>
		/// <param name='logName'>
		/// Log name.
		/// </param>
		/// <param name="profileId">
		/// Imei identifier.
		/// </param>
		/// <param name="entries">
		/// Entries.  
		/// </param>
		/// <param name="created">
		/// Created.
		/// </param>
		int SaveLog(
            string logName, 
            int profileId,
			DataTable entries, 
			DateTime created);
		
		/// <summary> 
		/// Progress changed event.
		/// </summary>
		/// <remarks>
		/// Percentage is always set to 100..
		/// </remarks>
		event ProgressChangedEventHandler LogEntrySaved;
		
		/// <summary>
		// Renames the log.
		/// </summary>
		/// <returns>
		/// TRUE on success, otherwise FALSE.
		/// </returns>
		/// <param name='logId'>
		/// Log identifier. 
		/// </param>
		/// <param name='newLogName'>
		/// New log name.
		/// </param>
		bool RenameLog(
			int logId, 
			string newLogName);

		/// <summary>
		/// Reads the log list.
		/// </summary>
		/// <returns>
		/// The log list.
		/// </returns>
		DataTable ReadLogList();

		/// <summary>
		/// Reads the log list.
		/// </summary>
		/// <returns>
		/// The log list.
		/// </returns>
		DataSet ReadLogListAll();

		/// <summary>
		/// Reads the log entry list.
		/// </summary>
		/// <returns>
		/// The log entry list.
		/// </returns>
		/// <param name='logId'>
		/// Log identifier.
		/// </param>
		DataSet ReadLogEntryList(
			int logId);

        /// <summary>
        /// Reads the log entry list.
        /// </summary>
        /// <returns>
        /// The log entry list.
        /// </returns>
        /// <param name="profileId">
        /// Device IMEI identifier.
        /// </param>
        /// <param name="dateFrom">
        /// Date from.
        /// </param>
        /// <param name="dateTo">
        /// Date to.
        /// </param>
        DataSet ReadLogEntryList(int profileId, DateTime dateFrom, DateTime dateTo);

		/// <summary>
		/// Deletes the log.
		/// </summary>
		/// <returns>
		/// TRUE on success, otherwise FALSE.
		/// </returns>
		/// <param name='logId'>
		/// Log identifier.
		/// </param>
		bool DeleteLog(
			int logId);

		/// <summary>
		/// Gets the new data table.
		/// </summary>
		/// <value>
		/// The new data table.
		/// </value>
		DataTable NewDataTable { get; }
	}
}
