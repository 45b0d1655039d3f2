namespace GH1x00Configurator.DataStorage
{
    using System;
    using GH1x00Configurator.DataStorage.Db;
    using GH1x00Configurator.DataStorage.Db.Dbo;

	/// <summary>
	/// Provides access to the data storage.
	/// </summary>
	public static class StorageAccess
	{
		/// <summary>
		/// Initializes the <see cref="StorageAccess"/> class.
		/// </summary>
        static StorageAccess()
		{
		}

        /// <summary>
		/// Initializes the data storage.
		/// </summary>
        public static void Initialize()
		{
			// Callers see only DataStorageException from initialization, and the original
			// exception is kept as the inner exception.
			try 
			{
                DbLayer.Initialize();
			} 
			catch (Exception ex) 
			{    
                DbException dbException = ex as DbException;
                if (dbException != null)
                {
                    // Only DbCorrupted becomes StorageCorrupted. Unknown, CreateDbError and any
                    // other reason all map to StorageInitializeError.
                    if (dbException.Reason == DbErrorReason.DbCorrupted)
                    {
                        throw new DataStorageException(ErrorType.StorageCorrupted, "Data base corrupted", ex);
                    } 
                    else 
                    {
                        throw new DataStorageException(ErrorType.StorageInitializeError, "Data base initialization error", ex);
                    }
                }
                else 
                {                    
                    // Failures that are not DbException map to GeneralError, which is a different
                    // value from StorageGeneralError.
                    throw new DataStorageException(ErrorType.GeneralError, "Initialization error", ex);
                }
			}
		}
		
		/// <summary>
		/// Creates the storage.
		/// </summary>
		public static void CreateStorage() 
		{
            // CreateDataBase signals failure by returning false rather than throwing, so the cause
            // is taken from LastError.
            if (!DbLayer.CreateDataBase())
			{
				throw new DataStorageException(ErrorType.StorageGeneralError, 
				                               "Create storage", 
                                               DbLayer.LastError);
			}
		}
		
		/// <summary>
		/// Deletes the storage.
		/// </summary>
		public static void DeleteStorage()
		{
            // Same contract as creation: a false return is turned into an exception carrying
            // LastError.
            if (!DbLayer.DeleteDataBase())
			{
				throw new DataStorageException(ErrorType.StorageGeneralError, 
				                               "Delete storage", 
                                               DbLayer.LastError);
			}
		}

		/// <summary>
		/// Gets the contacts storage.
		/// </summary>
		/// <returns>
		/// The contacts storage.
		/// </returns>
		public static IContactsStorage GetContactsStorage() 
		{
			// Each call returns a new storage object, and nothing is cached here.
			return new DboContactsStorage();
		}

		/// <summary>
		/// Gets the profile storage.
		/// </summary>
		/// <returns>
		/// The profile storage.
		/// </returns>
		public static IProfileStorage GetProfileStorage()
		{
			return new DboProfileStorage();
		}

		/// <summary>
		/// Gets the log storage.
		/// </summary>
		/// <returns>
		/// The log storage.
		/// </returns>
        public static ILogStorage GetLogStorage() 
		{
			return new DboLogStorage();
		}

		/// <summary>
		/// Gets the sms storage.
		/// </summary>
		/// <returns>
		/// The sms storage.
		/// </returns>
        public static ISmsStorage GetSmsStorage() 
		{
			return new DboSmsStorage();
		}

		/// <summary>
		/// Gets the template storage.
		/// </summary>
		/// <returns>
		/// The template storage.
		/// </returns>
        public static ITemplateStorage GetTemplateStorage() 
		{
			return new DboTemplateStorage();
		}

		/// <summary>
		/// Gets the AGPS storage.
		/// </summary>
		/// <returns>
		/// The AGPS storage.
		/// </returns>
		public static IAGPSStorage GetAGPSStorage()
		{
			return new DboAGPSStorage();
		}
    }
}
