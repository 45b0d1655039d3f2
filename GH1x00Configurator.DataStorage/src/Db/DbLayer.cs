using System;
using System.IO;
using System.Data.SqlServerCe;
using Jalterex.Persistance.Interfaces;
using Jalterex.Logging;

namespace GH1x00Configurator.DataStorage.Db
{
//
// Database access layer. Creates database. Opens connection.
//
 internal class DbLayer : IDbaLayer
 {
  // Private constructor to disable instance creation.
  private DbLayer()
  {
   // Do nothing.
  }

  //--------------------------------------------------------------------
  // Private Static variables and Properties.
  //--------------------------------------------------------------------
  // Connection string. |DataDirectory| is resolved from the application domain data,
  // which is set in Initialize().
  private const string CONN_STR = "Data Source=|DataDirectory|\\Db.sdf; Password=YOUR_DB_PASSWORD";

  // Flag which indicates that the connection pool has been initialized.
  static bool _initialized = false;

  // Path to the Db.sdf file (including the file name) in the application's Data folder
  private const string JalterexAppDirName = "ExampleVendor";
  private const string LocalApplicationDirName = "Track Assistant Configurator Files";
  private const string AplicationDirName = "Track Assistant 2.5"; //application folder name in Document and settings folder
  static string DATA_DIRECTORY;
  static string DB_FILE_PATH;

  // Logger used for debug messages.
  static ILog _logger = null;

  // Last database related exception.
  static Exception _lastError;

  // Initializes the DB environment.
  public static void Initialize()
  {
   // Initialization runs once per process; later calls return without rechecking the folder or the
   // database file.
   if (_initialized)
   {
       return;
   }

   // Get application domain instance
   AppDomain app = AppDomain.CurrentDomain;

   //copy updated db.sdf to Document and settingsfolder
   DATA_DIRECTORY = Path.Combine(GetAppMyDocumentsRoot(), "Data");
   if (!Directory.Exists(DATA_DIRECTORY))
   {
    Logger.Info("Data directory not exist. Creating...");
    Directory.CreateDirectory(DATA_DIRECTORY);
   }

   //for data base storage path
   DB_FILE_PATH = Path.Combine(DATA_DIRECTORY, "Db.sdf");
   // This must be set before any connection string is used, because |DataDirectory| in CONN_STR
   // resolves from this application domain value.
   app.SetData("DataDirectory", DATA_DIRECTORY);

   // check if AGPS table exist
   // It has been added to the database later, therefore the old Db.sdf could be without that table.
   bool agpsExist = false;
   // Only a database that opens without the AGPS table counts as old. A file that cannot be
   // opened (a missing file, a wrong password, a corrupt or locked file) is kept and checked below.
   using (SqlCeConnection connection = new SqlCeConnection(DbLayer.CONN_STR))
   {
    try
    {
     connection.Open();
     System.Data.DataTable dt = new System.Data.DataTable("AGPS");
     using (System.Data.SqlServerCe.SqlCeDataAdapter adapter = new System.Data.SqlServerCe.SqlCeDataAdapter("SELECT * FROM AGPS", connection))
     {
      adapter.Fill(dt);
     }
     agpsExist = true;
    }
    catch
    {
     agpsExist = connection.State != System.Data.ConnectionState.Open;
    }
   }

   // Check if DB file exist. If not create DB file and all tables.
   // Check if AGPS table exist. If not - db.sdf is a old version, delete it and create new one
   if (File.Exists(DB_FILE_PATH) == false || !agpsExist)
   {
       // A database without the AGPS table is thrown away rather than migrated, so profiles,
       // contacts and logs stored in it are lost.
       if (!agpsExist)
       {
           Logger.Info("AGPS table not found. Deleting database ...");
           DeleteDataBase();
       }

       Logger.Info("Data base not found. Creating ...");
       // A create failure is turned into a DbException, so Initialize never returns with
       // _initialized set and no database.
       if (DbLayer.CreateDataBase() == false)
       {
           throw new DbException(DbErrorReason.CreateDbError);
       }
  }
  else 
  {
    // Open engine and verify Db.sdf file;
    using (SqlCeEngine engine = new SqlCeEngine(DbLayer.CONN_STR))
    {
     Logger.Info("Verifying database ...");
     // Verify, repair and verify are tried up to three times; only if the third Verify still fails
     // is DbCorrupted thrown.
     bool verified = engine.Verify();
     if (!verified)
     {
      Logger.Info("The database is corrupt. Trying to repair and recover corrupted rows ...");
      // First try to repair and recover corrupted rows.
      engine.Repair(null, RepairOption.RecoverCorruptedRows);
     }
        
     // This block runs only when the first repair attempt did not help.
     if (!verified)
     {
      if (!(verified = engine.Verify()))
      {
       Logger.Info("The database is corrupt. Trying to repair and remove corrupted rows ...");
       // There were some errors but still not verified. Let try to repair once more.
       engine.Repair(DbLayer.CONN_STR, RepairOption.RecoverCorruptedRows);
      }
     }

     // Throw an exception if database file is corrupt.
     if (!verified)
     {
      // The result of this final Verify decides whether initialization succeeds.
      if (!(verified = engine.Verify()))
      {
       // Database file is corrupt. Make all manepulations for repairing it.
       throw new DbException(DbErrorReason.DbCorrupted);
      }
     }
     Logger.Info("Database verification completed");

     // Shrink database, some rows were deleted
     Logger.Info("Shrink ...");
     // Shrink runs on every start that finds an existing file, to reclaim space after a repair or
     // earlier deletes.
     engine.Shrink();
    }
   }

   // This is set only after the database exists and has been verified; any exception above leaves
   // it false, so the next call tries again.
   _initialized = true;
  }

  // Creates database connection.
  public static SqlCeConnection NewConnection()
  {
   SqlCeConnection conn = new SqlCeConnection(DbLayer.CONN_STR);
   // Every connection made here routes engine info messages to the logger.
   conn.InfoMessage += new SqlCeInfoMessageEventHandler(Connection_InfoMessageHandler);
   return conn;
  }

  // Starts new database transaction. A new connection is created with every call to this method.
  public static SqlCeTransaction StartTransaction()
  {
   // The caller owns both the transaction and its connection; the connection is reachable only
   // through the transaction's Connection property.
   SqlCeConnection conn = NewConnection();
   conn.Open();
   return conn.BeginTransaction();
  }

  // Get shared connection to database.
  // You can use it in DBO implementation to execute a number of database operations withou opening
  // and closing connection for every operation. This way you will achive better performance and
  // and less total connection open count.
  public static DbSharedConnection GetSharedConnection()
  {
   // The shared connection takes ownership of the new, still closed connection.
   return new DbSharedConnection(NewConnection());
  }

  // Return instance of the ILog for performing logging.
  public static ILog Logger
  {
   get
   {
    // The logger is created lazily; it is not locked, so two threads may both call GetLogger,
    // which only costs a duplicate lookup.
    if (_logger == null)
    {
     _logger = LogManager.GetLogger("GH.DataStorage");
    }
    return _logger;
   }
  }

  // Returns last database ralted exception that have been caatched or null if there were no exceptions.
  public static Exception LastError
  {
   get
   {
    // This holds only the most recent error recorded by CreateDataBase or DeleteDataBase; it is
    // never cleared on success.
    return DbLayer._lastError;
   }
  }

  // Does exactly the same as DbLayer.StartTransaction().
  IDbTran IDbaLayer.BeginTransaction()
  {
   return new DbTran(DbLayer.StartTransaction());
  }

  // Does exactly the same as DbLayer.StartTransaction().
  public static IDbTran BeginTransaction()
  {
   return new DbTran(DbLayer.StartTransaction());
  }

  // Creates Database. Returns True if all operations were executed successfully, otherwise False.
  public static bool CreateDataBase()
  {
   // Create database. If database is already created CreateDatabase() will throw an error
   try
   {
    // CreateDatabase fails if the file already exists, so callers delete or check for the file
    // first.
    using (SqlCeEngine engine = new SqlCeEngine(DbLayer.CONN_STR))
    {
     // Create Db.sdf file
     engine.CreateDatabase();
    }
   }
   catch (Exception ex)
   {
    Logger.Error("DbLayer.CreateDataBase() - creating database", ex);
    _lastError = ex;
    return false;
   }

   // (Re)create the tables. This is not optimal solution but will do for now
   try
   {
    // All tables and indexes are created in one transaction, so a failure leaves the file present
    // but with no tables.
    bool retVal = false;
    using (SqlCeConnection conn = DbLayer.NewConnection())
    {
     conn.Open();
     using (SqlCeTransaction tran = conn.BeginTransaction())
     {
      // Create Profile table
      SqlCeCommand createProfilesCmd = conn.CreateCommand();
      createProfilesCmd.Transaction = tran;
      createProfilesCmd.CommandText =
       "CREATE TABLE Profile (" +
       "ProfileId INT IDENTITY(1, 1) PRIMARY KEY NOT NULL," +
       "Version NVARCHAR(16)," +
       "DeviceName NVARCHAR(50) NOT NULL," +
       "Name NVARCHAR(50) NOT NULL," +
       "LastName NVARCHAR(50) NOT NULL," +
       "Phone NVARCHAR(16)," +
       "Imei NVARCHAR(16)," +
       "EmergencyBriefs NVARCHAR(512)," +
       "InternalName NVARCHAR(40) NOT NULL," +
       "Created DATETIME NOT NULL" +
       ")";

      SqlCeCommand createProfilesUXIndexCmd = conn.CreateCommand();
      createProfilesUXIndexCmd.Transaction = tran;
      createProfilesUXIndexCmd.CommandText = "CREATE UNIQUE INDEX UX_Profile_IName ON Profile(InternalName)";

      // Create Contacts table
      SqlCeCommand createContactsCmd = conn.CreateCommand();
      createContactsCmd.Transaction = tran;
      createContactsCmd.CommandText =
       "CREATE TABLE Contacts (" +
       "ContactId INT IDENTITY(1, 1) PRIMARY KEY NOT NULL," +
       "DeviceName NVARCHAR(50) NOT NULL," +
       "Name NVARCHAR(50) NOT NULL," +
       "LastName NVARCHAR(50) NOT NULL," +
       "Phone NVARCHAR(16)," +
       "Imei NVARCHAR(16)," +
       "EmergencyBriefs NVARCHAR(512)," +
       "Created DATETIME NOT NULL" +
       ")";

      // create AGPS table
      SqlCeCommand createAGPSCmd = conn.CreateCommand();
      createAGPSCmd.Transaction = tran;
      createAGPSCmd.CommandText =
       "CREATE TABLE AGPS(" +
       "AGPSId INT IDENTITY(1, 1) PRIMARY KEY NOT NULL," +
       "IMEI NVARCHAR(50) NOT NULL," +
       "LastUpdate DATETIME NOT NULL" +
       ")";

      // Create Log table
      SqlCeCommand createLogCmd = conn.CreateCommand();
      createLogCmd.Transaction = tran;
      createLogCmd.CommandText =
       "CREATE TABLE Log (" +
       "LogId INT IDENTITY(1, 1) PRIMARY KEY NOT NULL," +
       "ProfileId INT REFERENCES Profile(ProfileId) ON DELETE CASCADE," +
       "Name NVARCHAR(50) NOT NULL," +
       "Locations INT NOT NULL," +
       "Created DATETIME NOT NULL" +
       ")";

      SqlCeCommand createLogIdxCmd = conn.CreateCommand();
      createLogIdxCmd.Transaction = tran;
      createLogIdxCmd.CommandText = "CREATE INDEX FK_Log_Profile ON Log(ProfileId)";

      // Create TrackLog table
      SqlCeCommand createTrackLog = conn.CreateCommand();
      createTrackLog.Transaction = tran;
      createTrackLog.CommandText =
       "CREATE TABLE TrackLog (" +
       "TrackLogId BIGINT IDENTITY(1, 1) PRIMARY KEY NOT NULL," +
       "LogId INT REFERENCES Log(LogId) ON DELETE CASCADE," +
       "Type TINYINT NOT NULL, " +
       "Date DATETIME NOT NULL," +
       "Lat FLOAT NOT NULL," +
       "Long FLOAT NOT NULL," +
       "Alt INT NOT NULL," +
       "Speed INT NOT NULL," +
       "Satellites INT NOT NULL," +
       "CellId NVARCHAR(100) NULL," +
       "Angle INT NOT NULL," +
       "SignalQuality INT NOT NULL," +
       "OperatorCode NVARCHAR(20) NOT NULL," +
       "HDOP FLOAT,VDOP FLOAT,PDOP FLOAT," +
       "BATTERY INT,USB BIT,ADC0 INT,ADC1 INT,LIVE BIGINT,TimetoFix BIGINT,ExtraData NVARCHAR(1024)" +
       ")";

      SqlCeCommand createTrackLogIdxCmd = conn.CreateCommand();
      createTrackLogIdxCmd.Transaction = tran;
      createTrackLogIdxCmd.CommandText = "CREATE INDEX FK_TrackLog_Log ON TrackLog(LogId)";

      //sms message
      SqlCeCommand createSmsTable = conn.CreateCommand();
      createSmsTable.Transaction = tran;
      createSmsTable.CommandText =
       "CREATE TABLE SmsMessage (" +
       "SmsMessageId BIGINT IDENTITY(1, 1) PRIMARY KEY NOT NULL," +
       "MessageType TINYINT NOT NULL," +
       "TimeStamp DATETIME NOT NULL," +
       "PDU NVARCHAR(400) NOT NULL" +
       ")";

      try
      {
       createProfilesCmd.ExecuteNonQuery();
       createProfilesUXIndexCmd.ExecuteNonQuery();
       createContactsCmd.ExecuteNonQuery();
       createAGPSCmd.ExecuteNonQuery();
       // Order matters: Log references Profile and TrackLog references Log, so each parent table
       // must exist before the child that points to it.
       createLogCmd.ExecuteNonQuery();
       createLogIdxCmd.ExecuteNonQuery();
       createTrackLog.ExecuteNonQuery();
       createTrackLogIdxCmd.ExecuteNonQuery();
       createSmsTable.ExecuteNonQuery();

       tran.Commit();

       retVal = true;
      }
      catch (Exception ex)
      {
       Logger.Error("DbLayer.CreateDatabase() - creating tables", ex);
       tran.Rollback();
       retVal = false;
       _lastError = ex;
      }
      // The database file stays on disk even when table creation is rolled back.
      conn.Close();
     }
    }
    return retVal;
   }
   catch (SqlCeException ex)
   {
    Logger.Error("DbLayer.CreateDataBase()", ex);
    _lastError = ex;
    return false;
   }
  }

  // Deletes database Db.sdf file only, settings will not be deleted
  public static bool DeleteDataBase()
  {
   // Returns false both when there is no file and when deleting fails; only a failed delete sets
   // _lastError.
   if (File.Exists(DB_FILE_PATH))
   {
    // exist, delete it
      try
      {
         File.Delete(DB_FILE_PATH);
      }
      catch (Exception ex)
      {
         DbLayer.Logger.Error("DeleteDatabase()", ex);
         _lastError = ex;
         return false;
      }
      return true;
   }
   return false;
  }

  // Logs all insert messages.
  private static void Connection_InfoMessageHandler(object sender, SqlCeInfoMessageEventArgs e)
  {
   Logger.Info(e.Message);
   if (e.Errors != null && e.Errors.Count > 0)
   {
    foreach (SqlCeError err in e.Errors)
    {
     Logger.Info(err);
    }
   }
  }


    /// <summary>
    /// Vendor folder in the local application data folder
    /// </summary>
    public static string GetJalterexAppDir()
    {
        // Example: a local application data folder of C:\Users\X\AppData\Local gives
        // C:\Users\X\AppData\Local\ExampleVendor.
        string user = Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
        return Path.Combine(user, JalterexAppDirName);
    }


    /// <summary>
    /// Track Assistant Configurator Files folder inside the vendor folder
    /// </summary>
    public static string GetAppRootDir()
    {
        return Path.Combine(GetJalterexAppDir(), LocalApplicationDirName);
    }

    /// <summary>
    /// Application folder in the user's or the common documents folder
    /// </summary>
    public static string GetAppMyDocumentsRoot()
    {             
        // Defaults to the shared documents folder when the registry key or the UserDataFolder
        // value is missing.
        string user = "AllUsers";

        Microsoft.Win32.RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\" + AplicationDirName);
        if (localMachine != null)
        {
            try
            {
                // A missing value makes GetValue return null, so ToString throws, and the empty
                // catch keeps the "AllUsers" default.
                user = localMachine.GetValue("UserDataFolder").ToString() ;
            }
            catch
            {
                //do nothing
            }
        }

        string data = string.Empty;
        // Any value other than exactly "AllUsers", compared case-sensitively, selects the current
        // user's Documents folder.
        if (!user.Equals("AllUsers"))
        {
            data = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), AplicationDirName);
        
        }
        else
        {
            //use common documents
            localMachine = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders");
            // If the Shell Folders key or the Common Documents value is absent, this line throws
            // NullReferenceException.
            string documents = localMachine.GetValue("Common Documents").ToString();
            data = System.IO.Path.Combine(documents, AplicationDirName);
        }

        return data;  
    }
 }
}
