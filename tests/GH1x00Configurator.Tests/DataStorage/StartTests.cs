using System;
using System.IO;
using GH1x00Configurator.DataStorage;
using Microsoft.Win32;
using Xunit;

namespace GH1x00Configurator.Tests.DataStorage
{
    /// <summary>
    /// StorageAccess.Initialize as the program's start calls it. The storage initializes once per process,
    /// so each start runs in a fresh AppDomain against the common documents folder given.
    /// </summary>
    [Collection(TestEnvironment.Name)]
    public class StartTests
    {
        /// <summary>
        /// Two starts on one folder: the first must create the database file and the second must
        /// open it, not recreate it.
        /// </summary>
        [Fact]
        public void FirstStartCreatesTheDatabaseAndASecondStartOpensIt()
        {
            string documents = NewFolder();

            // The first contact saved into a freshly created database gets id 1.
            Assert.Equal(1, Start(documents, SaveContactAfterStart));
            Assert.True(File.Exists(Path.Combine(documents, "Track Assistant 2.5", "Data", "Db.sdf")));
            // This runs in a new AppDomain, so the name can only come from the file the first
            // start wrote.
            Assert.Equal("First", Start(documents, ReadContactAfterStart));
        }

        [Fact]
        public void StartWithoutCommonDocumentsIsAGeneralError()
        {
            // A null folder deletes the Common Documents value instead of setting it.
            Assert.Equal("GeneralError", Start(null, InitializeResult));
        }

        [Fact]
        public void StartThatCannotCreateTheDatabaseIsAnInitializeError()
        {
            string documents = NewFolder();
            // A directory already sitting at the database path keeps the file from being created.
            Directory.CreateDirectory(Path.Combine(documents, "Track Assistant 2.5", "Data", "Db.sdf"));

            Assert.Equal("StorageInitializeError", Start(documents, InitializeResult));
        }

        [Fact]
        public void StartKeepsADatabaseFileThatCannotBeOpened()
        {
            string documents = NewFolder();
            string db = Path.Combine(documents, "Track Assistant 2.5", "Data", "Db.sdf");
            Directory.CreateDirectory(Path.GetDirectoryName(db));
            File.WriteAllText(db, "not a database");

            // The reported result is ignored here. The test checks only that the unreadable file
            // is left untouched.
            Start(documents, InitializeResult);

            Assert.Equal("not a database", File.ReadAllText(db));
        }

        /// <summary>
        /// The callbacks are static, so DoCallBack does not have to marshal a StartTests instance
        /// into the new domain.
        /// </summary>
        static void SaveContactAfterStart()
        {
            StorageAccess.Initialize();
            Report(StorageAccess.GetContactsStorage().SaveContact(null, "GH1000", "+100", null, "First", "Start"));
        }

        static void ReadContactAfterStart()
        {
            StorageAccess.Initialize();
            Report(StorageAccess.GetContactsStorage().ReadContactList().Rows[0]["Name"]);
        }

        static void InitializeResult()
        {
            try
            {
                StorageAccess.Initialize();
                Report("Started");
            }
            catch (DataStorageException ex)
            {
                Report(ex.ErrorType.ToString());
            }
        }

        static void Report(object result)
        {
            // Values cross back to the calling domain through GetData, so only serializable
            // results such as ints and strings are reported.
            AppDomain.CurrentDomain.SetData("result", result);
        }

        static string NewFolder()
        {
            // A GUID-named folder gives each start a path with no database in it yet.
            string folder = Path.Combine(TestEnvironment.CommonDocuments, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>Runs a start with Common Documents set to the folder (or missing) and returns what it reported.</summary>
        static object Start(string commonDocuments, CrossAppDomainDelegate start)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders"))
            {
                if (commonDocuments == null)
                    key.DeleteValue("Common Documents");
                else
                    key.SetValue("Common Documents", commonDocuments);
                // The value is flushed before the start domain is created, because that domain
                // reads Common Documents.
                key.Flush();
            }
            // Each start gets its own domain because the storage initializes only once per
            // process.
            AppDomain domain = AppDomain.CreateDomain("start", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.DoCallBack(start);
                // The result is read before the domain is unloaded, since its data goes with it.
                return domain.GetData("result");
            }
            finally
            {
                AppDomain.Unload(domain);
                // This sits in finally, so Seed runs whether or not the start threw.
                TestEnvironment.Seed();
            }
        }
    }
}
