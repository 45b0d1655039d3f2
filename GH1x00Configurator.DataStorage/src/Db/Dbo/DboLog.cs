using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Globalization;


namespace GH1x00Configurator.DataStorage.Db.Dbo
{
//
// Data base operations classe for Log table.
//
 // Internal not neccessary, however I would like to protect this class from public access.
 internal sealed class DboLog : DboCrudObject
 {
  /// <summary>
  /// Class constructor, which specifies table name.
  /// </summary>
  public DboLog()
   : base("Log")
  {
  }

  /// <summary>
  /// Inserts new Log record (row).
  /// </summary>
  /// <param name="name">Log name.</param>
  /// <param name="profileId">Foreign key to a Profile</param>
  /// <returns>Returns last inserted row id or -1 otherwise.</returns>
  public int Insert(string name, int profileId, int locations, DateTime created)
  {
   // Only SqlCeException is logged here before being rethrown; other exceptions pass up unlogged.
   try
   {
    int retVal = -1;
    using (ConnectionProxy conn = GetConnectionProxy())
    {
     conn.Open();
     // Inside an outer transaction such as SaveLog's, this proxy is expected to join that
     // transaction, so the Commit and Rollback below act on it.
     using (TransactionProxy tran = GetTransactionProxy((SqlCeConnection)conn))
     {
      using (SqlCeCommand createCmd = ((SqlCeConnection)conn).CreateCommand())
      {
       createCmd.CommandText = "INSERT INTO Log(Name, ProfileId, Locations, Created) VALUES(@Name, @ProfileId, @Locations, @Created)";
       createCmd.Transaction = (SqlCeTransaction)tran;
       createCmd.Parameters.Add("@Name", SqlDbType.NVarChar, 50, "Name").Value = name;
       createCmd.Parameters.Add("@ProfileId", SqlDbType.Int, 4, "ProfileId").Value = profileId;
       createCmd.Parameters.Add("@Locations", SqlDbType.Int, 4, "Locations").Value = locations;
       createCmd.Parameters.Add("@Created", SqlDbType.DateTime, 0, "Created").Value = created;

       // @@IDENTITY must be read on the same connection and transaction, right after the insert,
       // to get this row's LogId.
       using (SqlCeCommand lastIdCmd = ((SqlCeConnection)conn).CreateCommand())
       {
        lastIdCmd.CommandText = "SELECT @@IDENTITY";
        lastIdCmd.Transaction = (SqlCeTransaction)tran;

        // Commit changes
        if (createCmd.ExecuteNonQuery() > 0)
        {
         retVal = Convert.ToInt32(lastIdCmd.ExecuteScalar(), CultureInfo.InvariantCulture);
         tran.Commit();
        }
        else
         tran.Rollback();
       }
      }
     }
     conn.Close();
    }
    // Stays -1 when no row was inserted; callers such as SaveLog test for -1.
    return retVal;
   }
   catch (SqlCeException ex)
   {
    DbLayer.Logger.Error("DboLog.Create()", ex);
    throw;
   }
  }

  /// <summary>
  /// Renames an existing Log record.
  /// </summary>
  /// <param name="newName">New Log name.</param>
  /// <returns>Returns True if renaming is successful, otherwise False.</returns>
  public bool Rename(int logId, string newName)
  {
   try
   {
    bool retVal = false;
    using (ConnectionProxy conn = GetConnectionProxy())
    {
     conn.Open();

     // Update db
     using (SqlCeCommand updateCmd = ((SqlCeConnection)conn).CreateCommand())
     {
      // Check if dbo have its own transaction. There could be a situation when many
      // dbo objects are involved in the single transaction.
      if (IsInOuterTransaction)
       updateCmd.Transaction = GetDatabaseTransaction();

      updateCmd.CommandText = "UPDATE Log SET Name = @Name WHERE LogId = @LogId";
      updateCmd.Parameters.Add("@Name", SqlDbType.NVarChar, 50, "Name").Value = newName;
      updateCmd.Parameters.Add("@LogId", SqlDbType.Int, 4, "LogId").Value = logId;

      // Returns false when no row has this LogId; a matching row whose name is unchanged still
      // returns true.
      if (updateCmd.ExecuteNonQuery() > 0)
       retVal = true;
     }
     conn.Close();
    }
    return retVal;
   }
   catch (SqlCeException ex)
   {
    DbLayer.Logger.Error("DboLog.Rename()", ex);
    throw;
   }
  }
     
     
  /// <summary>
  /// Reads all existing log's data from the Log table.
  /// </summary>
  /// <param name="profileId">Foreign key to profile, or -1 for all logs</param>
  /// <returns>Returns logs list data table.</returns>
  public DataTable ReadList(int profileId)
  {
   try
   {
    DataTable retVal = null;
    using (ConnectionProxy conn = GetConnectionProxy())
    {
     conn.Open();

     // -1 is the sentinel for "all logs"; any other value is treated as a ProfileId.
     if (profileId != -1)
     {
      using (SqlCeCommand readCmd = ((SqlCeConnection)conn).CreateCommand())
      {
       readCmd.CommandText = "Log";
       // TableDirect with IndexName reads through the FK_Log_Profile index, and SetRange with
       // Match limits rows to this ProfileId.
       readCmd.CommandType = CommandType.TableDirect;
       readCmd.IndexName = "FK_Log_Profile";
       readCmd.SetRange(DbRangeOptions.Match, new object[] { profileId }, null);

       using (SqlCeDataReader reader = (SqlCeDataReader)readCmd.ExecuteReader())
       {
        // Seek places the reader on the first matching index entry, so the rows are read starting
        // from there.
        reader.Seek(DbSeekOptions.FirstEqual, new object[] { profileId });
        retVal = ReadToDataTable(reader);
        reader.Close();
       }
      }
     }
     else
     {
      using (SqlCeCommand readCmd = ((SqlCeConnection)conn).CreateCommand())
      {
       readCmd.CommandText = "SELECT * FROM Log";

       using (SqlCeDataReader reader = (SqlCeDataReader)readCmd.ExecuteReader())
       {
        retVal = ReadToDataTable(reader);
        reader.Close();
       }
      }
     }
     conn.Close();
    }
    return retVal;
   }
   catch (SqlCeException ex)
   {
    DbLayer.Logger.Error("DboLog.ReadList()", ex);
    throw;
   }
  }

  /// <summary>
  /// Reads the Log record (row) from the Log table that matches specified unique key criteria.
  /// </summary>
  /// <param name="logId">Id of the Log record</param> 
  /// <returns>Returns Log data in data table.</returns>
  public DataTable ReadItem(int logId)
  {
   try
   {
    DataTable retVal = null;
    using (ConnectionProxy conn = GetConnectionProxy())
    {
     conn.Open();
     using (SqlCeCommand readCmd = ((SqlCeConnection)conn).CreateCommand())
     {
      readCmd.CommandText = "SELECT * FROM Log WHERE LogId = @LogId";
      readCmd.Parameters.Add("@LogId", SqlDbType.Int, 4, "LogId").Value = logId;

      using (SqlCeDataReader reader = (SqlCeDataReader)readCmd.ExecuteReader())
      {
       retVal = ReadToDataTable(reader);
       reader.Close();
      }
     }
     conn.Close();
    }
    return retVal;
   }
   catch (SqlCeException ex)
   {
    DbLayer.Logger.Error("DboLog.ReadItem()", ex);
    throw;
   }
  }

  public bool Delete(int logId)
  {
   try
   {
    bool retVal = false;
    using (ConnectionProxy conn = GetConnectionProxy())
    {
     conn.Open();
     using (SqlCeCommand deleteCmd = ((SqlCeConnection)conn).CreateCommand())
     {
      // Check if dbo have its own transaction. There could be a situation when many
      // dbo objects are involved in the single transaction.
      if (IsInOuterTransaction)
       deleteCmd.Transaction = GetDatabaseTransaction();

      deleteCmd.CommandText = "DELETE FROM Log WHERE LogId = @LogId";
      deleteCmd.Parameters.Add("@LogId", SqlDbType.Int, 4, "LogId").Value = logId;

      if (deleteCmd.ExecuteNonQuery() > 0)
       retVal = true;
     }
     conn.Close();
    }
    return retVal;
   }
   catch (SqlCeException ex)
   {
    DbLayer.Logger.Error("DboLog.Delete()", ex);
    throw;
   }
  }
 }
}
