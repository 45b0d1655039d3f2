/*
 * Stores device contacts in the Contacts table of a SQL Server CE database, taking connections and
 * transactions from the DboCrudObject base. A phone longer than 16 characters is split in two: the
 * first 16 characters go in the contact row and the rest go in a second clone row marked by a
 * special LastName. ReadList joins the two rows back together and hides the clones, ReadItem
 * filters ReadList's output, and Delete removes a contact and its clone. Insert always opens its
 * own transaction, while Delete, Update and the Find methods join an outer transaction only when
 * the base reports one. Methods that touch the database log a SqlCeException through
 * DbLayer.Logger and rethrow it.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlServerCe;
using System.Globalization;
using Jalterex.Persistance.Interfaces;

namespace GH1x00Configurator.DataStorage.Db.Dbo
{
    internal sealed class DboContacts : DboCrudObject
    {
        /// <summary>
        /// Marker stored in the LastName column of clone rows. ReadList and Delete treat any row
        /// whose LastName equals it as the tail of another contact's phone, so a contact saved with
        /// this exact last name is hidden as a clone.
        /// </summary>
        private readonly string _CLONE_TOKEN = "CLONE_F87DDWE2";

        public DboContacts()
            : base("Contacts")
        {

        }

        public int Insert(string imei, string deviceName, string phone, string emergencyBriefs, string name, string lastName)
        {
            try
            {
                // Stays -1 unless the main insert reports at least one affected row.
                int contactId = -1;
                using (ConnectionProxy connectionProxy = GetConnectionProxy())
                {
                    connectionProxy.Open();
                    using (TransactionProxy transactionProxy = GetTransactionProxy(connectionProxy))
                    {
                        // Record whether the main insert and the clone insert succeeded; together
                        // they decide commit or rollback at the end.
                        bool transaction = false;
                        bool transaction2 = false;
                        using (SqlCeCommand command = ((SqlCeConnection)connectionProxy).CreateCommand())
                        {
                            // Both inserts and the identity query share this transaction, so a
                            // rollback removes the main row and the clone together.
                            command.Transaction = transactionProxy;
                            command.CommandText =
                                    "INSERT INTO Contacts(DeviceName, Name, LastName, Imei, Phone, EmergencyBriefs, Created) " +
                                    "VALUES(@DeviceName, @Name, @LastName, @Imei, @Phone, @EmergencyBriefs, @Created)";
                            command.Parameters.Add("@DeviceName", SqlDbType.NVarChar, 50,
                                                                           "DeviceName")
                                                    .Value = deviceName;
                            command.Parameters.Add("@Name", SqlDbType.NVarChar, 50, "Name")
                                                    .Value = name;
                            command.Parameters.Add("@LastName", SqlDbType.NVarChar, 50,
                                                                           "LastName")
                                                    .Value = lastName;
                            // Null and empty IMEI are both stored as NULL.
                            command.Parameters.Add("@Imei", SqlDbType.NVarChar, 16, "Imei").
                                Value = !String.IsNullOrEmpty(imei) ? imei : (object)DBNull.Value;
                            // Only the first 16 characters go in this row. For a 20-character
                            // phone, characters 0–15 are stored here and characters 16–19 go into
                            // the clone. Inside this branch the phone is never empty, so the
                            // substring is always taken.
                            if (phone != null && phone.Length > 16)
                            {
                                command.Parameters.Add("@Phone", SqlDbType.NVarChar,
                                                                               16, "Phone").
                                        Value =
                                    !String.IsNullOrEmpty(phone) ? phone.Substring(0, 16) : (object)DBNull.Value;
                            }
                            else
                            {
                                // A phone of 16 characters or fewer is stored whole, and null or
                                // empty is stored as NULL.
                                command.Parameters.Add("@Phone", SqlDbType.NVarChar, 16,
                                                                               "Phone")
                                       .Value = !String.IsNullOrEmpty(phone) ? phone : (object)DBNull.Value;
                            }
                            SqlCeParameter briefsParam = command.Parameters.Add("@EmergencyBriefs", SqlDbType.NChar);
                            briefsParam.SourceColumn = "EmergencyBriefs";
                            briefsParam.Value = !String.IsNullOrEmpty(emergencyBriefs)
                                                 ? emergencyBriefs
                                                 : (object)DBNull.Value;
                            // Stored in local time.
                            command.Parameters.Add("@Created", SqlDbType.DateTime, 0, "Created")
                                   .Value = DateTime.Now;
                            // A separate command reads @@IDENTITY on the same connection and
                            // transaction. It runs only after the insert reports success, so the
                            // value it returns belongs to that insert.
                            using (SqlCeCommand command2 = ((SqlCeConnection)connectionProxy).CreateCommand())
                            {
                                command2.CommandText = "SELECT @@IDENTITY";
                                command2.Transaction = transactionProxy;
                                if (command.ExecuteNonQuery() > 0)
                                {
                                    // @@IDENTITY comes back as a numeric value, and the invariant
                                    // culture keeps the conversion independent of the machine's
                                    // settings.
                                    contactId = Convert.ToInt32(command2.ExecuteScalar(), CultureInfo.InvariantCulture);
                                    transaction = true;
                                }
                            }
                            // The clone copies DeviceName, Name and Imei from the main record and
                            // is inserted right after it, so it takes the next ContactId.
                            // ReadList and Delete pair the two records by these three fields and
                            // that id.
                            if (phone != null && phone.Length > 16)
                            {
                                using (SqlCeCommand command3 = ((SqlCeConnection)connectionProxy).CreateCommand())
                                {
                                    command3.Transaction = transactionProxy;
                                    command3.CommandText =
                                            "INSERT INTO Contacts(DeviceName, Name, LastName, Imei, Phone, EmergencyBriefs, Created) " +
                                            "VALUES(@DeviceName, @Name, @LastName, @Imei, @Phone, @EmergencyBriefs, @Created)";
                                    command3.Parameters.Add("@DeviceName", SqlDbType.NVarChar, 50,
                                                                                    "DeviceName")
                                            .Value = deviceName;
                                    command3.Parameters.Add("@Name", SqlDbType.NVarChar, 50,
                                                                                    "Name")
                                            .Value = name;
                                    // The clone keeps the contact's DeviceName, Name and Imei but
                                    // replaces LastName with the marker, so the real last name
                                    // exists only on the main row.
                                    command3.Parameters.Add("@LastName", SqlDbType.NVarChar, 50,
                                                                                    "LastName")
                                            .Value = _CLONE_TOKEN;
                                    command3.Parameters.Add("@Imei", SqlDbType.NVarChar, 16,
                                                                                    "Imei")
                                            .Value = !String.IsNullOrEmpty(imei) ? imei : (object)DBNull.Value;
                                    // The remainder after the first 16 characters. For a
                                    // 20-character phone this is the last 4 characters.
                                    command3.Parameters.Add("@Phone", SqlDbType.NVarChar,
                                                                                    16, "Phone")
                                            .Value = !String.IsNullOrEmpty(phone) ? phone.Substring(16)
                                                         : (object)DBNull.Value;
                                    SqlCeParameter briefsParam2 = command3.Parameters.Add("@EmergencyBriefs", SqlDbType.NChar);
                                    briefsParam2.SourceColumn = "EmergencyBriefs";
                                    briefsParam2.Value = !String.IsNullOrEmpty(emergencyBriefs)
                                                         ? emergencyBriefs
                                                         : (object)DBNull.Value;
                                    // DateTime.Now is read again, so the clone's Created value can
                                    // differ slightly from the main row's.
                                    command3.Parameters.Add("@Created", SqlDbType.DateTime, 0,
                                                                                    "Created").Value = DateTime.Now;
                                    if (command3.ExecuteNonQuery() > 0)
                                    {
                                        transaction2 = true;
                                    }
                                }
                            }
                            // With a split phone, the commit needs both inserts to succeed;
                            // otherwise both are rolled back.
                            if (phone != null && phone.Length > 16)
                            {
                                if (transaction && transaction2 != false)
                                {
                                    transactionProxy.Commit();
                                }
                                else
                                {
                                    transactionProxy.Rollback();
                                }
                            }
                            else
                            {
                                // With a short phone, only the main insert decides the outcome.
                                if (transaction)
                                {
                                    transactionProxy.Commit();
                                }
                                else
                                {
                                    transactionProxy.Rollback();
                                }
                            }
                        }
                    }
                    connectionProxy.Close();
                }
                // -1 means no row was inserted.
                return contactId;
            }
            catch (SqlCeException ex)
            {
                // Only SqlCeException is logged here. `throw;` keeps the original stack trace, and
                // other exception types pass through without being logged.
                DbLayer.Logger.Error("DboContacts.Insert()", ex);
                throw;
            }
        }

        /// <summary>
        /// Returns every non-clone contact, with the clone's phone text appended to its own. The
        /// table is built in memory from a full read of Contacts.
        /// </summary>
        public DataTable ReadList()
        {
            try
            {
                DataTable contactsTable = new DataTable("Contacts");
                // Invariant locale so that comparisons and formatting inside the DataTable do not
                // depend on the machine's culture.
                contactsTable.Locale = CultureInfo.InvariantCulture;
                using (ConnectionProxy connectionProxy = GetConnectionProxy())
                {
                    connectionProxy.Open();
                    // connectionProxy becomes a SqlCeConnection here through ConnectionProxy's
                    // implicit conversion operator.
                    using (SqlCeDataAdapter adapter = new SqlCeDataAdapter("SELECT * FROM Contacts", connectionProxy))
                    {
                        adapter.Fill(contactsTable);
                    }
                    connectionProxy.Close();
                }
                // Clone copies only the column schema, so the result starts empty with the same
                // columns as Contacts.
                DataTable tableNoCombinedPhonesWithoutClone = contactsTable.Clone();
                foreach (DataRow row in contactsTable.Rows)
                {
                    // Clone rows are never copied into the result; they only supply phone tails.
                    if (row["LastName"].ToString() != _CLONE_TOKEN)
                    {
                        // Stays empty when no clone matches, so the phone is left unchanged.
                        string phoneClone = "";
                        // A clone matches when Imei, DeviceName and Name are equal as strings, so
                        // DBNull and empty compare equal, and its ContactId follows the contact's.
                        // Every row is scanned for every contact.
                        foreach (DataRow row_ in contactsTable.Rows)
                        {
                            if (row_["LastName"].ToString() == _CLONE_TOKEN && row["Imei"].ToString() == row_["Imei"].ToString() && row["DeviceName"].ToString() == row_["DeviceName"].ToString() && row["Name"].ToString() == row_["Name"].ToString() && Convert.ToInt64(row_["ContactId"]) == Convert.ToInt64(row["ContactId"]) + 1)
                            {
                                // If several clone rows match, the last one scanned wins.
                                phoneClone = row_["Phone"].ToString();
                            }
                        }
                        // row1 refers to the same row as row, so the combined phone is written
                        // into contactsTable too, not only into the copy.
                        DataRow row1 = row;
                        // Object plus string is string concatenation. "0123456789012345" plus
                        // "6789" gives the 20-character phone again. A NULL phone becomes an empty
                        // string, because DBNull prints as empty.
                        row1["Phone"] = row1["Phone"] + phoneClone;
                        // ItemArray copies the values into a new row that belongs to the result
                        // table.
                        tableNoCombinedPhonesWithoutClone.Rows.Add(row.ItemArray);
                    }
                }
                return tableNoCombinedPhonesWithoutClone;
            }
            catch (SqlCeException ex)
            {
                DbLayer.Logger.Error("DboContacts.ReadList()", ex);
                throw;
            }
        }

        /// <summary>
        /// Runs a full ReadList and keeps the rows whose ContactId text equals the given id. The
        /// result has ReadList's schema and is empty when nothing matches. A clone's id never
        /// matches, because ReadList has already dropped clone rows.
        /// </summary>
        public DataTable ReadItem(int ContactId)
        {
            DataTable tableWithClone = ReadList();
            DataTable table = tableWithClone.Clone();
            foreach (DataRow row in tableWithClone.Rows)
            {
                if (row["ContactId"].ToString() == ContactId.ToString())
                {
                    table.Rows.Add(row.ItemArray);
                }
            }
            return table;
        }

        /// <summary>
        /// Deletes a contact together with its clone record, if one exists. The clone is found by
        /// the same Imei, DeviceName, Name and ContactId match that ReadList uses.
        /// </summary>
        public bool Delete(int ContactId)
        {
            try
            {
                // The whole table is loaded only to find the clone of the contact being deleted.
                DataTable contactsTable = new DataTable("Contacts");
                contactsTable.Locale = CultureInfo.InvariantCulture;
                using (ConnectionProxy connectionProxy = GetConnectionProxy())
                {
                    connectionProxy.Open();
                    using (SqlCeDataAdapter adapter = new SqlCeDataAdapter("SELECT * FROM Contacts", connectionProxy))
                    {
                        adapter.Fill(contactsTable);
                    }
                    connectionProxy.Close();
                }
                // -1 means no clone was found, and only the contact row is deleted.
                int cloneId = -1;
                foreach (DataRow row in contactsTable.Rows)
                {
                    // The clone search runs only for a non-clone row with the given id. Passing a
                    // clone's own id deletes just that row.
                    if (row["LastName"].ToString() != _CLONE_TOKEN && row["ContactId"].ToString() == ContactId.ToString())
                    {
                        foreach (DataRow row_ in contactsTable.Rows)
                        {
                            if (row_["LastName"].ToString() == _CLONE_TOKEN && row["Imei"].ToString() == row_["Imei"].ToString() && row["DeviceName"].ToString() == row_["DeviceName"].ToString() && row["Name"].ToString() == row_["Name"].ToString() && Convert.ToInt64(row_["ContactId"]) == Convert.ToInt64(row["ContactId"]) + 1)
                            {
                                // The unboxing cast assumes the ContactId column comes back as
                                // Int32; the match test above converts through Int64 instead.
                                cloneId = (int)row_["ContactId"];
                            }
                        }
                    }
                }
                bool result = false;
                // Each delete opens its own connection. They share a transaction only when an
                // outer transaction is active; otherwise each one commits by itself.
                using (ConnectionProxy connectionProxy = GetConnectionProxy())
                {
                    connectionProxy.Open();
                    using (SqlCeCommand command = ((SqlCeConnection)connectionProxy).CreateCommand())
                    {
                        // Выполнить операцию в транзакции, если контекст метода изменения был установлен в транзакции 
                        if (IsInOuterTransaction)
                        {
                            command.Transaction = GetDatabaseTransaction();
                        }

                        command.CommandText = "DELETE FROM Contacts WHERE ContactId = @ContactId";

                        command.Parameters.Add("@ContactId", SqlDbType.Int, 4, "ContactId").
                            Value = ContactId;


                        // true when the contact row existed and was removed.
                        if (command.ExecuteNonQuery() > 0)
                        {
                            result = true;
                        }
                    }
                    connectionProxy.Close();
                }
                // When a clone exists, the clone delete's outcome replaces result. If the contact
                // is deleted but the clone delete affects 0 rows, Delete returns false.
                if (cloneId != -1)
                {
                    using (ConnectionProxy connectionProxy = GetConnectionProxy())
                    {
                        connectionProxy.Open();
                        using (SqlCeCommand command = ((SqlCeConnection)connectionProxy).CreateCommand())
                        {
                            // Выполнить операцию в транзакции, если контекст метода изменения был установлен в транзакции 
                            if (IsInOuterTransaction)
                            {
                                command.Transaction = GetDatabaseTransaction();
                            }

                            command.CommandText = "DELETE FROM Contacts WHERE ContactId = @ContactId";

                            command.Parameters.Add("@ContactId", SqlDbType.Int, 4, "ContactId").
                                Value = cloneId;


                            if (command.ExecuteNonQuery() > 0)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        connectionProxy.Close();
                    }
                }
                return result;
            }
            catch (SqlCeException ex)
            {
                DbLayer.Logger.Error("DboContacts.Delete()", ex);
                throw;
            }
        }

        /// <summary>
        /// Updates only the columns whose argument is not null, on the single row with the given
        /// id. An empty string writes an empty value rather than NULL, unlike Insert. The phone is
        /// not split here, and any paired clone row keeps its old values.
        /// </summary>
        public bool Update(int ContactId, string imei, string deviceName, string phone, string emergencyBriefs, string name, string lastName)
        {
            try
            {
                bool result = false;
                using (ConnectionProxy connectionProxy = GetConnectionProxy())
                {
                    connectionProxy.Open();
                    using (SqlCeCommand command = ((SqlCeConnection)connectionProxy).CreateCommand())
                    {
                        // Выполнить операцию в транзакции, если контекст метода изменения был установлен в транзакции
                        if (IsInOuterTransaction)
                        {
                            command.Transaction = GetDatabaseTransaction();
                        }

                        // Builds the SET list from the non-null arguments only. With name "Ann"
                        // and phone "123" and everything else null, the text becomes "UPDATE
                        // Contacts SET Name = @Name, Phone = @Phone WHERE ContactId = @ContactId".
                        // With every argument null the SET list would be empty, which is why
                        // ChangeContact checks that case before calling.
                        StringBuilder mySql = new StringBuilder();
                        if (imei != null)
                        {
                            mySql.Append("Imei = @Imei");
                        }
                        if (deviceName != null)
                        {
                            if (mySql.Length > 0)
                                mySql.Append(", ");
                            mySql.Append("DeviceName = @DeviceName");
                        }
                        if (name != null)
                        {
                            if (mySql.Length > 0)
                                mySql.Append(", ");
                            mySql.Append("Name = @Name");
                        }
                        if (lastName != null)
                        {
                            if (mySql.Length > 0)
                                mySql.Append(", ");
                            mySql.Append("LastName = @LastName");
                        }
                        if (phone != null)
                        {
                            if (mySql.Length > 0)
                                mySql.Append(", ");
                            mySql.Append("Phone = @Phone");
                        }
                        if (emergencyBriefs != null)
                        {
                            if (mySql.Length > 0)
                                mySql.Append(", ");
                            mySql.Append("EmergencyBriefs = @EmergencyBriefs");
                        }
                        mySql.Insert(0, "UPDATE Contacts SET ");
                        mySql.Append(" WHERE ContactId = @ContactId");

                        command.CommandText = mySql.ToString();
                        // Parameters are added under the same null tests as the SET clauses, so
                        // every placeholder in the text gets a value.
                        if (imei != null)
                        {
                            command.Parameters.Add("@Imei", SqlDbType.NVarChar, 16, "Imei").Value = imei;
                        }
                        if (deviceName != null)
                        {
                            command.Parameters.Add("@DeviceName", SqlDbType.NVarChar, 50, "DeviceName").Value = deviceName;
                        }
                        if (name != null)
                        {
                            command.Parameters.Add("@Name", SqlDbType.NVarChar, 50, "Name").Value = name;
                        }
                        if (lastName != null)
                        {
                            command.Parameters.Add("@LastName", SqlDbType.NVarChar, 50, "LastName").Value = lastName;
                        }
                        if (phone != null)
                        {
                            command.Parameters.Add("@Phone", SqlDbType.NVarChar, 16, "Phone").Value = phone;
                        }
                        if (emergencyBriefs != null)
                        {
                            // EmergencyBriefs is typed NVarChar here, while Insert uses NChar.
                            SqlCeParameter param = command.Parameters.Add(
                                "@EmergencyBriefs", SqlDbType.NVarChar);
                            param.SourceColumn = "EmergencyBriefs";
                            param.Value = emergencyBriefs;
                        }                        
                        command.Parameters.Add("@ContactId", SqlDbType.Int, 4, "ContactId").Value = ContactId;
                        // true when at least one row has this ContactId.
                        if (command.ExecuteNonQuery() > 0)
                        {
                            result = true;
                        }
                    }
                    connectionProxy.Close();
                }
                return result;
            }
            catch (SqlCeException ex)
            {
                DbLayer.Logger.Error("DboContacts.Update()", ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the ContactId of the first row with this IMEI. Without ORDER BY, which row comes
        /// first is not fixed when several share the IMEI, as a contact and its clone do.
        /// </summary>
        public int FindContactIdByImei(string imei)
        {
            try
            {
                int ContactId = -1;
                using (ConnectionProxy connectionProxy = GetConnectionProxy())
                {
                    connectionProxy.Open();
                    using (SqlCeCommand command = ((SqlCeConnection)connectionProxy).CreateCommand())
                    {
                        // Выполнить операцию в транзакции, если контекст метода изменения был установлен в транзакции 
                        if (IsInOuterTransaction)
                        {
                            command.Transaction = GetDatabaseTransaction();
                        }

                        command.CommandText = "SELECT ContactId FROM Contacts WHERE Imei = @Imei";

                        command.Parameters.Add("@Imei", SqlDbType.NVarChar, 16, "Imei").Value = imei;
                        // ExecuteScalar returns null when no row matches, and
                        // Convert.ToInt32(null) gives 0. So a missing IMEI yields 0, and the
                        // initial -1 is not returned.
                        ContactId = Convert.ToInt32(command.ExecuteScalar());
                    }
                    connectionProxy.Close();
                }
                return ContactId;
            }
            catch (SqlCeException ex)
            {
                DbLayer.Logger.Error("DboContacts.FindContactIdByImei()", ex);
                throw;
            }
        }
        /// <summary>
        /// Looks up the row whose ContactId equals the number parsed from the text. It returns that
        /// id when the row exists and 0 when it does not.
        /// </summary>
        public int FindContactByContactId(string ContactId)
        {
            try
            {
                int contactId = -1;
                using (ConnectionProxy connectionProxy = GetConnectionProxy())
                {
                    connectionProxy.Open();
                    using (SqlCeCommand command = ((SqlCeConnection)connectionProxy).CreateCommand())
                    {
                        // Выполнить операцию в транзакции, если контекст метода изменения был установлен в транзакции 
                        if (IsInOuterTransaction)
                        {
                            command.Transaction = GetDatabaseTransaction();
                        }

                        command.CommandText = "SELECT ContactId FROM Contacts WHERE ContactId = @ContactId";

                        // A non-numeric string makes Convert.ToInt32 throw FormatException. That
                        // exception is not caught here, because only SqlCeException is handled.
                        command.Parameters.Add("@ContactId", SqlDbType.Int, 4, "ContactId").Value = Convert.ToInt32(ContactId);
                        contactId = Convert.ToInt32(command.ExecuteScalar());
                    }
                    connectionProxy.Close();
                }
                return contactId;
            }
            catch (SqlCeException ex)
            {
                DbLayer.Logger.Error("DboContacts.FindContactByContactId()", ex);
                throw;
            }
        }
    }
}
