namespace GH1x00Configurator.DataStorage.Db.Dbo
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Data.SqlServerCe;

	/// <summary>
	/// Used for CRUD operations related with SMS messages.
	/// </summary>
	internal sealed class DboSmsStorage : ISmsStorage
	{

		/// <summary>
		/// Occurs when single SMS message is saved to the database.
		/// </summary>
		public event ProgressChangedEventHandler SmsMessageSaved;


		/// <summary>
		/// Initializes a new instance of the <see cref="DboSmsStorage"/> class.
		/// </summary>
		public DboSmsStorage()
		{
		}

		/// <summary>
		/// Saves SMS table to the database.
		/// </summary>
		public void SaveSms(DataTable data)
		{
			// A null table throws here, before the try, so that exception is not wrapped in
			// DataStorageException.
			if (DbLayer.Logger.IsDebugEnabled)
			{
				DbLayer.Logger.DebugFormat("DboSmsStorage.SaveSms(). Count = {0}"
					, data.Rows.Count);
			}

			try
			{
				// The event's current handler list is passed, so handlers added during the save
				// get no reports. The reports' sender is the DboSmsMessage, not this storage.
				new DboSmsMessage().Insert(data, SmsMessageSaved);
			}
			catch (Exception ex)
			{
				// The Dbo layer has already logged a SqlCeException. Here it only becomes a
				// StorageGeneralError, and any other exception becomes a GeneralError.
				if (ex is SqlCeException)
				{
					throw new DataStorageException(ErrorType.StorageGeneralError, "Save SMS table", ex);
				}
				throw new DataStorageException(ErrorType.GeneralError, "Save SMS table", ex);
			}
		}

		/// <summary>
		/// Saves SMS message to the database.
		/// </summary>
		public long SaveSms(byte messageType, DateTime timeStamp, string pdu)
		{

			if (DbLayer.Logger.IsDebugEnabled)
			{
				// The whole PDU text is written to the debug log.
				DbLayer.Logger.DebugFormat("DboSmsStorage.SaveSms(). Parameters: " +
											"messageType={0}, timeStamp={1}, pdu={2}"
											, messageType, timeStamp, pdu);
			}

			try
			{
				return new DboSmsMessage().Insert(messageType, timeStamp, pdu);
			}
			catch (Exception ex)
			{
				if (ex is SqlCeException)
				{
					throw new DataStorageException(ErrorType.StorageGeneralError, "Save SMS message", ex);
				}
				throw new DataStorageException(ErrorType.GeneralError, "Save SMS message", ex);
			}
		}

		/// <summary>
		/// Reads SMS from the database.
		/// </summary>
		public DataTable ReadSms(byte messageType)
		{
			if (DbLayer.Logger.IsDebugEnabled)
			{
				DbLayer.Logger.DebugFormat("DboSmsStorage.ReadSms(). Parameters: " +
											"messageType={0}"
											, messageType);
			}

			try
			{
				return new DboSmsMessage().ReadList(messageType);
			}
			catch (Exception ex)
			{
				if (ex is SqlCeException)
				{
					throw new DataStorageException(ErrorType.StorageGeneralError, "Read SMS", ex);
				}
				throw new DataStorageException(ErrorType.GeneralError, "Read SMS", ex);
			}
		}

		/// <summary>
		/// Reads all SMS from the database.
		/// </summary>
		public DataTable ReadAllSms()
		{
			if (DbLayer.Logger.IsDebugEnabled)
			{
				DbLayer.Logger.Debug("DboSmsStorage.ReadAllSms()");
			}
	
			try
			{
				return new DboSmsMessage().ReadAll();
			}
			catch (Exception ex)
			{
				if (ex is SqlCeException)
				{
					throw new DataStorageException(ErrorType.StorageGeneralError, "Read all SMS", ex);
				}
				throw new DataStorageException(ErrorType.GeneralError, "Read all SMS", ex);
			}
		}

		/// <summary>
		/// Changes SMS type in database.
		/// </summary>
		public bool ChangeSmsType(long smsMessageId, byte messageType)
		{
			if (DbLayer.Logger.IsDebugEnabled)
			{
				DbLayer.Logger.DebugFormat("DboSmsStorage.ChangeSmsType(). " +
											"Parameters: smsMessageId={0}, messageType={1}"
											, smsMessageId, messageType);
			}
	
			try
			{
				return new DboSmsMessage().Update(smsMessageId, messageType);
			}
			catch (Exception ex)
			{
				if (ex is SqlCeException)
				{
					throw new DataStorageException(ErrorType.StorageGeneralError, "Change SMS type", ex);
				}
				throw new DataStorageException(ErrorType.GeneralError, "Change SMS type", ex);
			}
		}

		/// <summary>
		/// Deletes SMS from the database.
		/// </summary>
		public bool DeleteSms(long smsMessageId)
		{
			if (DbLayer.Logger.IsDebugEnabled)
			{
				DbLayer.Logger.DebugFormat("DboSmsStorage.DeleteSms(). Parameters: " +
											"smsMessageId={0}"
											, smsMessageId);
			}

			try
			{
				return new DboSmsMessage().Delete(smsMessageId);
			}
			catch (Exception ex)
			{
				if (ex is SqlCeException)
				{
					throw new DataStorageException(ErrorType.StorageGeneralError, "Delete SMS", ex);
				}
				throw new DataStorageException(ErrorType.GeneralError, "Delete SMS", ex);
			}
		}

		/// <summary>
		/// Gets table schema (can be used for creating SMS columns).
		/// </summary>
		public DataTable NewDataTable
		{
			// Each read builds a new DboSmsMessage, so every caller gets its own table instance.
			get { return new DboSmsMessage().NewDataTable; }
		}
	}

}
