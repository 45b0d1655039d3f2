/*
 * Tests the contact, SMS and log storages through the interfaces StorageAccess hands out, saving
 * rows, reading them back, changing them and deleting them. The constructor runs
 * StorageAccess.Initialize before each test, and each test uses its own IMEI or a new profile. At
 * and Points build track rows on one fixed day, so the date-range reads in the log test reduce to
 * comparing hours.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GH1x00Configurator.DataStorage;
using Xunit;

namespace GH1x00Configurator.Tests.DataStorage
{
    /// <summary>
    /// The storages as the program calls them, on the database file StorageAccess.Initialize creates.
    /// </summary>
    [Collection(TestEnvironment.Name)]
    public class StorageTests
    {
        public StorageTests()
        {
            // xUnit builds a new instance for every test, so the storage is initialized again
            // before each one.
            StorageAccess.Initialize();
        }

        [Fact]
        public void ContactIsCreatedReadChangedAndDeleted()
        {
            IContactsStorage contacts = StorageAccess.GetContactsStorage();

            // SaveContact returns the new row's id, which is used by every later call in this
            // test.
            int id = contacts.SaveContact("350000000000001", "GH1000", "+4412345", "Call home", "Ann", "Lee");
            Assert.Equal(id, contacts.FindContactIdByImei("350000000000001"));
            Assert.Equal("+4412345", contacts.ReadContact(id).Rows[0]["Phone"]);

            // Null arguments leave their fields as they were: the check below expects LastName to
            // still be "Lee" while Name and Phone change.
            Assert.True(contacts.ChangeContact(id, null, null, "+4400000", null, "Bea", null));
            DataRow changed = contacts.ReadContact(id).Rows[0];
            Assert.Equal(new object[] { "Bea", "Lee", "+4400000" }, new[] { changed["Name"], changed["LastName"], changed["Phone"] });

            Assert.True(contacts.DeleteContact(id));
            // A deleted id reads back as an empty table rather than throwing.
            Assert.Empty(contacts.ReadContact(id).Rows);
        }

        [Fact]
        public void ContactWithoutPhoneIsSavedAndItsNameAloneChanged()
        {
            IContactsStorage contacts = StorageAccess.GetContactsStorage();

            // A null phone and a null fourth argument are accepted.
            int id = contacts.SaveContact("350000000000009", "GH1000", null, null, "Dee", "NoPhone");
            // ToString makes the check pass whether the missing phone reads back as DBNull or as
            // an empty string.
            Assert.Equal("", contacts.ReadContact(id).Rows[0]["Phone"].ToString());

            Assert.True(contacts.ChangeContact(id, null, null, null, null, "Eve", null));
            Assert.Equal("Eve", contacts.ReadContact(id).Rows[0]["Name"]);
        }

        [Fact]
        public void PhoneLongerThan16IsStoredAsASecondRecordReadBackWholeAndDeletedWithIt()
        {
            IContactsStorage contacts = StorageAccess.GetContactsStorage();
            const string imei = "350000000000002";

            // The phone has 21 characters, more than 16, so the test name expects it to be split
            // across a second record and joined again on read.
            int id = contacts.SaveContact(imei, "GH1000", "+12345678901234567890", null, "Cy", "Long");
            int other = contacts.SaveContact(imei, "GH1000", "+2", null, "Cy", "Other");
            Assert.Equal("+12345678901234567890", contacts.ReadContact(id).Rows[0]["Phone"]);
            // Another contact of the same device and name keeps its own phone, and deleting it leaves the second record.
            Assert.Equal("+2", contacts.ReadContact(other).Rows[0]["Phone"]);
            Assert.True(contacts.DeleteContact(other));
            // Deleting the neighbour does not remove the long phone's second record.
            Assert.Equal("+12345678901234567890", contacts.ReadContact(id).Rows[0]["Phone"]);

            Assert.True(contacts.DeleteContact(id));
            // A clone record left behind would be joined onto the next contact of the same device and name.
            int next = contacts.SaveContact(imei, "GH1000", "+1", null, "Cy", "Short");
            Assert.Equal("+1", contacts.ReadContact(next).Rows[0]["Phone"]);
        }

        [Fact]
        public void SmsBatchIsSavedReadByTypeAndDeleted()
        {
            ISmsStorage sms = StorageAccess.GetSmsStorage();
            DateTime stamp = new DateTime(2012, 3, 5, 14, 30, 7);
            // NewDataTable supplies the columns SaveSms expects.
            DataTable batch = sms.NewDataTable;
            foreach (var message in new[] { Tuple.Create((byte)201, "PDU-A"), Tuple.Create((byte)201, "PDU-B"), Tuple.Create((byte)202, "PDU-C") })
            {
                DataRow row = batch.NewRow();
                row["MessageType"] = message.Item1;
                row["TimeStamp"] = stamp;
                row["PDU"] = message.Item2;
                batch.Rows.Add(row);
            }
            var progress = new List<int>();
            sms.SmsMessageSaved += (sender, e) => progress.Add(e.ProgressPercentage);

            sms.SaveSms(batch);

            // The expected values are each row's share of three, truncated: 1 of 3 gives 33, 2 of
            // 3 gives 66, 3 of 3 gives 100.
            Assert.Equal(new[] { 33, 66, 100 }, progress);
            // Sorting by PDU makes the order independent of how the storage returns rows; the
            // type-202 row is excluded.
            DataRow[] inbox = sms.ReadSms(201).Select("", "PDU");
            Assert.Equal(new object[] { "PDU-A", "PDU-B" }, inbox.Select(r => r["PDU"]));
            Assert.Equal(stamp, inbox[0]["TimeStamp"]);
            // Convert.ToInt64 accepts whichever integer type the id column holds.
            long id = Convert.ToInt64(inbox[0]["SmsMessageId"]);
            Assert.True(sms.DeleteSms(id));
            // A second delete of the same id reports false instead of throwing.
            Assert.False(sms.DeleteSms(id));
            Assert.Equal("PDU-B", Assert.Single(sms.ReadSms(201).Rows.Cast<DataRow>())["PDU"]);
        }

        [Fact]
        public void LogWithTrackPointsIsSavedReadByProfileAndDatesRenamedAndDeletedWithItsPoints()
        {
            // A new Guid string on each run keeps this profile apart from those saved earlier.
            int profileId = StorageAccess.GetProfileStorage().SaveProfile("350000000000003", "1.0", "GH1000", "+1", null, Guid.NewGuid().ToString("N"), "Ann", "Lee");
            ILogStorage logs = StorageAccess.GetLogStorage();
            var progress = new List<int>();
            logs.LogEntrySaved += (sender, e) => progress.Add(e.ProgressPercentage);

            int logId = logs.SaveLog("Trip", profileId, Points(10, 11, 12), new DateTime(2012, 3, 5));

            Assert.Equal(new[] { 33, 66, 100 }, progress);
            DataSet saved = logs.ReadLogEntryList(logId);
            Assert.Equal("Trip", saved.Tables[0].Rows[0]["Name"]);
            // Each point's Lat equals its hour, so the rows read back identify the points in
            // order.
            Assert.Equal(new object[] { 10.0, 11.0, 12.0 }, saved.Tables[1].Rows.Cast<DataRow>().Select(r => r["Lat"]));

            // The range runs from 10:30 to 12:00, which excludes the 10:00 point and includes
            // 11:00 and 12:00, so the end is inclusive and two points are expected.
            DataSet inRange = logs.ReadLogEntryList(profileId, At(10, 30), At(12));
            Assert.Equal(logId, Assert.Single(inRange.Tables[0].Rows.Cast<DataRow>())["LogId"]);
            Assert.Equal(2, inRange.Tables[1].Rows.Count);
            // With no points between 13:00 and 14:00, no log is listed.
            Assert.Empty(logs.ReadLogEntryList(profileId, At(13), At(14)).Tables[0].Rows);

            Assert.True(logs.RenameLog(logId, "Trip 2"));
            Assert.Equal("Trip 2", logs.ReadLogList().Select("LogId = " + logId)[0]["Name"]);

            Assert.True(logs.DeleteLog(logId));
            // The points table being empty shows DeleteLog also removed the log's points.
            Assert.Empty(logs.ReadLogEntryList(logId).Tables[1].Rows);
        }

        [Fact]
        public void LogOfAMissingProfileIsAStorageErrorAndNothingIsSaved()
        {
            ILogStorage logs = StorageAccess.GetLogStorage();
            int before = logs.ReadLogList().Rows.Count;

            // No profile has the id int.MaxValue, so saving a log for it must fail.
            var error = Assert.Throws<DataStorageException>(() => logs.SaveLog("Orphan", int.MaxValue, Points(10), DateTime.Now));

            Assert.Equal(ErrorType.StorageGeneralError, error.ErrorType);
            // An unchanged count shows the failed save left no log row behind.
            Assert.Equal(before, logs.ReadLogList().Rows.Count);
        }

        [Fact]
        public void FailureOutsideTheDatabaseIsAGeneralError()
        {
            // An id that is not numeric fails outside the database, and the test expects this to
            // be reported as GeneralError rather than the StorageGeneralError above.
            var error = Assert.Throws<DataStorageException>(() => StorageAccess.GetContactsStorage().FindContactByContactId("not a number"));

            Assert.Equal(ErrorType.GeneralError, error.ErrorType);
        }

        static DateTime At(int hour, int minute = 0)
        {
            return new DateTime(2012, 3, 5, hour, minute, 0);
        }

        /// <summary>Track points as the program fills the log storage's table, one per hour given.</summary>
        static DataTable Points(params int[] hours)
        {
            // The log storage's NewDataTable gives the column layout that SaveLog reads.
            DataTable points = StorageAccess.GetLogStorage().NewDataTable;
            foreach (int hour in hours)
            {
                DataRow row = points.NewRow();
                row["Type"] = (byte)1;
                row["Date"] = At(hour);
                row["Lat"] = (double)hour;
                row["Long"] = 24.1;
                row["Alt"] = 10;
                row["Speed"] = 50;
                row["Satellites"] = 7;
                row["Angle"] = 90;
                row["SignalQuality"] = 20;
                row["OperatorCode"] = "24601";
                points.Rows.Add(row);
            }
            return points;
        }
    }
}
