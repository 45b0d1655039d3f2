using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using Jalterex.Persistance.Interfaces;

namespace GH1x00Configurator.DataStorage.Db.Dbo
{
//
// Provides methods for accessing log's data in data base.
// Internal not neccessary, however I would like to protect this class from public access.
//
 internal sealed class DboLogStorage : ILogStorage
 {
  // Method that saves log to local storage (in this case it's in data base).
  // Returns log id if log was saved or -1 otherwise.
  public int SaveLog(string logName, int profileId, DataTable entries, DateTime created)
  {
   if(DbLayer.Logger.IsDebugEnabled)
    DbLayer.Logger.DebugFormat("DboLogStorage.SaveLog(). " +
     "Parameters: name={0}, profileId={1}, entries count={2}, created={3}",
     logName, profileId, entries.Rows.Count, created);

   // Calculate progress in a convinient way
   int totalEntries = entries.Rows.Count;

   // Return value.
   int retVal = -1;

   // Start transaction
   IDbTran tran = DbLayer.BeginTransaction();
   try
   {
    DboLog log = new DboLog();
    DboTrackLog trakLog = new DboTrackLog();

    // Place Dbo objects under single transaction context.
    tran.Add(log);
    // Both objects join the one transaction, so if a track point fails the Log row is rolled back
    // as well.
    tran.Add(trakLog);

    // Insert log
    retVal = log.Insert(logName, profileId, entries.Rows.Count, created);
    if (retVal != -1)
    {
     // Log has been inserted, now insert log entries with LogId field set to return value of the log.Insert() method
     foreach (DataRow entry in entries.Rows)
      entry["LogId"] = retVal;
     int count = 0;
     // The handler captures count, so progress counts only the entries of this call.
     trakLog.LogEntryInserted += delegate(object sender, EventArgs e)
     {
      OnProgressChanged(totalEntries, ++count);
     };
     trakLog.Insert(entries);
    }

    // Commit before exit
    tran.Commit();
   }
   catch (Exception ex)
   {
    // Any failure rolls back the whole save, and the error is rethrown wrapped, so callers never
    // see -1 for a failed insert that threw.
    tran.Rollback();

    // Throw new conv. exception
    if (ex is SqlCeException)
     throw new DataStorageException(ErrorType.StorageGeneralError, "Saving log", ex);
    else
     throw new DataStorageException(ErrorType.GeneralError, "Saving log", ex);
   }
   finally
   {
    // The transaction is disposed on every path, after the commit or the rollback.
    tran.Dispose();
   }

   return retVal;
  }

  // Rename log.
  // Parameters:
  //  logId of log to rename.
  // Returns:
  //  True if renaming succeeded.
  public bool RenameLog(int logId, string newName)
  {
   if (DbLayer.Logger.IsDebugEnabled)
    DbLayer.Logger.DebugFormat("DboLogStorage.RenameLog(). " +
     "Parameters: logId={0}, newName={1}",
     logId, newName);

   // Return value.
   bool retVal = false;

   try
   {
    DboLog dbo = new DboLog();
    retVal = dbo.Rename(logId, newName);
   }
   catch (Exception ex)
   {
    // Throw new conv. exception
    if (ex is SqlCeException)
     throw new DataStorageException(ErrorType.StorageGeneralError, "Rename log", ex);
    else
     throw new DataStorageException(ErrorType.GeneralError, "Rename log", ex);
   }
   
   return retVal;
  }

  // Method returns all logs log names from local storage.
  // Parameters:
  //  - none.
  // Returns:
  //  - list of log names.
  public DataTable ReadLogList()
  {
   if (DbLayer.Logger.IsDebugEnabled)
    DbLayer.Logger.Debug("DboLogStorage.ReadLogList()");

   // Return value.
   DataTable retVal = null;
   try
   {
    DboLog dbo = new DboLog();
    retVal = dbo.ReadList(-1);
   }
   catch (Exception ex)
   {
    // Throw new conv. exception
    if (ex is SqlCeException)
     throw new DataStorageException(ErrorType.StorageGeneralError, "Read log list", ex);
    else
     throw new DataStorageException(ErrorType.GeneralError, "Read log list", ex);
   }

   return retVal;
  }

  // Method returns all logs log names with profiles from local storage.
  // Parameters:
  //  - none.
  // Returns:
  //  - list of profile names.
  public DataSet ReadLogListAll()
  {
   if (DbLayer.Logger.IsDebugEnabled)
    DbLayer.Logger.Debug("DboLogStorage.ReadLogListAll()");

   // Return value.
   DataSet retVal = new DataSet();
   try
   {
    // Both reads share one open connection rather than opening one per Dbo.
    using (DbSharedConnection conn = DbLayer.GetSharedConnection())
    {
     DboProfile dboProfile = new DboProfile();
     DboLog dboLog = new DboLog();

     conn.Add(dboProfile);
     conn.Add(dboLog); 

     DataTable dt = dboProfile.ReadList();
     DataTable dt2 = dboLog.ReadList(-1);

     retVal.Tables.Add(dt);
     retVal.Tables.Add(dt2);
    }
   }
   catch (Exception ex)
   {
    // Throw new conv. exception
    if (ex is SqlCeException)
     throw new DataStorageException(ErrorType.StorageGeneralError, "Reading log list all", ex);
    else
     throw new DataStorageException(ErrorType.GeneralError, "Reading log list all", ex);
   }

   return retVal;
  }

  // Reads log entries for specified log name.
  // Parameters:
  //  - logName of log to fetch.
  // Returns:
  //  - all log entries.
  public DataSet ReadLogEntryList(int logId)
  {
   if (DbLayer.Logger.IsDebugEnabled)
    DbLayer.Logger.DebugFormat("DboLogStorage.ReadLogEntryList(). " +
     "Parameters: logId={0}", logId);

   try
   {
    DataSet retVal = new DataSet();

    using (DbSharedConnection conn = DbLayer.GetSharedConnection())
    {
     DboLog dboLog = new DboLog();
     DboTrackLog trakLog = new DboTrackLog();

     conn.Add(dboLog);
     conn.Add(trakLog);

     retVal.Tables.Add(dboLog.ReadItem(logId));
     retVal.Tables.Add(trakLog.ReadList(logId));
     // Marks the rows as unchanged so callers see no pending edits.
     retVal.AcceptChanges();
    }

    return retVal;
   }
   catch (Exception ex)
   {
    // Throw new conv. exception
    if (ex is SqlCeException)
     throw new DataStorageException(ErrorType.StorageGeneralError, "Reading log entries", ex);
    else
     throw new DataStorageException(ErrorType.GeneralError, "Reading log entries", ex);
   }
  }

  // Reads log entries for specified profile name from date from the date to the date.
  // Parameters:
  //  - profileId of profile used to display logs from...
  //  - dateFrom beginning of the date to read
  //  - dateTo end of the date to read  
  // Returns:
  //  - all log entries
  public DataSet ReadLogEntryList(int profileId, DateTime dateFrom, DateTime dateTo)
  {
   if (DbLayer.Logger.IsDebugEnabled)
    DbLayer.Logger.DebugFormat("DboLogStorage.ReadLogEntryList(). " +
     "Parameters: profileId={0}, dateFrom={1}, dateTo={2}",
     profileId, dateFrom, dateTo);

   try
   {
    DataSet retVal = new DataSet();

    using (DbSharedConnection conn = DbLayer.GetSharedConnection())
    {
     DboLog dboLog = new DboLog();
     DboTrackLog trakLog = new DboTrackLog();

     conn.Add(dboLog);
     conn.Add(trakLog);

     // Get a list of all logs for a given profile name. If a log does not have track log entries
     // between specified dates, then this log will be ommited from the result table.
     DataTable logList = dboLog.ReadList(profileId);
     retVal.Tables.Add(logList);
     // The index advances only when a row is kept, because removing row i moves the next row into
     // position i.
     for (int i = 0; i < logList.Rows.Count; )
     {
      int logId = Convert.ToInt32(logList.Rows[i]["LogId"], System.Globalization.NumberFormatInfo.InvariantInfo);
      DataTable logEntryList = trakLog.ReadList(logId, dateFrom, dateTo);
      if (logEntryList.Rows.Count == 0)
       logList.Rows.Remove(logList.Rows[i]);
      else
      {
       // The track log table name must be unique, othervise only one table will be added to the
       // list of tables in the data set.
       logEntryList.TableName += i.ToString();
       retVal.Tables.Add(logEntryList);
       i++;
      }
     }
    }

    retVal.AcceptChanges();
    return retVal;
   }
   catch (Exception ex)
   {
    // Throw new conv. exception
    if (ex is SqlCeException)
     throw new DataStorageException(ErrorType.StorageGeneralError, "Reading log entries", ex);
    else
     throw new DataStorageException(ErrorType.GeneralError, "Reading log entries", ex);
   }
  }

  // Deletes selected log.
  // Parameters:
  //  - logId deletes log with specified id.
  // Returns:
  // - true/false.
  public bool DeleteLog(int logId)
  {
   if (DbLayer.Logger.IsDebugEnabled)
    DbLayer.Logger.DebugFormat("DboLogStorage.DeleteLog(). " +
     "Parameters: logId={0}", logId);

   try
   {
    DboLog dboLog = new DboLog();
    // Returns false when no log has this id.
    return dboLog.Delete(logId);
   }
   catch (Exception ex)
   {
    // Throw new conv. exception
    if (ex is SqlCeException)
     throw new DataStorageException(ErrorType.StorageGeneralError, "Deleting log", ex);
    else
     throw new DataStorageException(ErrorType.GeneralError, "Deleting log", ex);
   }
  }

  // Returns copy of the DataTable object with correct data table name and columns.
  // Infrastructure element. Uncommon operation.
  public DataTable NewDataTable
  {
   get
   {
    // A new table is built on each read, so callers never share one instance.
    DboTrackLog trakLog = new DboTrackLog();
    return trakLog.NewDataTable;
   }
  }

  // Event that fires when one track point have been successfully stored to the data base.
  public event ProgressChangedEventHandler LogEntrySaved;
  private void OnProgressChanged(int totalEntries, int count)
  {
   if (LogEntrySaved != null)
   {
    // Example: 37 of 150 saved gives (int)(0.2467 * 100) = 24; the value is truncated, not
    // rounded.
    int progress = (int)((float)count / (float)totalEntries * 100.0f);
    LogEntrySaved(this, new ProgressChangedEventArgs(progress, count));
   }
  }


 }
}
