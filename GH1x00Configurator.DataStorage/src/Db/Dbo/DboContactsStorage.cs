/*
 * Implements IContactsStorage by creating a new DboContacts for each call and forwarding the call
 * to it, so no state is kept between calls. Each method wraps any failure in a
 * DataStorageException: a SqlCeException becomes StorageGeneralError, anything else becomes
 * GeneralError, and the original is kept as the inner exception. Every method except the two Find
 * lookups first logs its arguments at debug level.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;

namespace GH1x00Configurator.DataStorage.Db.Dbo
{
    /// <summary>
    /// Implement contract functionality of IContacts interface
    /// </summary>
    internal sealed class DboContactsStorage : IContactsStorage
    {
        #region Constructor

        public DboContactsStorage()
        {

        }

        #endregion Constructor

        /// <summary>
        /// Returns the new ContactId, or -1 when no row was inserted. A phone longer than 16
        /// characters is stored across a contact row and a clone row.
        /// </summary>
        public int SaveContact(string imei, string deviceName, string phone, string emergencyBriefs, string name, string lastName)
        {
            // The debug check avoids building the formatted message when debug logging is off.
            if (DbLayer.Logger.IsDebugEnabled)
            {
                DbLayer.Logger.DebugFormat("DboProfileStorage.SaveProfile(). Parameters: imei={0}, deviceName={1}, phone={2}, emergencyBriefs={3}, name={4}, lastName={5}",
                                            imei, deviceName, phone, emergencyBriefs, name, lastName);
            }
            try
            {
                DboContacts templateTable = new DboContacts();

                return templateTable.Insert(imei, deviceName, phone, emergencyBriefs, name, lastName);
            }
            catch (Exception ex)
            {
                // Sorts the cause into the error type: database errors become StorageGeneralError,
                // all others GeneralError.
                if (ex is SqlCeException)
                {
                    throw new DataStorageException(ErrorType.StorageGeneralError, "Save Contact", ex);
                }
                else
                {
                    throw new DataStorageException(ErrorType.GeneralError, "Save Contact", ex);
                }
            }
        }

        /// <summary>
        /// Returns contacts with split phones joined back together and clone rows left out.
        /// </summary>
        public DataTable ReadContactList()
        {
            if (DbLayer.Logger.IsDebugEnabled)
            {
                DbLayer.Logger.Debug("DboContactsStorage.ReadContactsList()");
            }
            try
            {
                DboContacts contactsTable = new DboContacts();
                return contactsTable.ReadList();
            }
            catch (Exception ex)
            {
                if (ex is SqlCeException)
                {
                    throw new DataStorageException(ErrorType.StorageGeneralError, "Read Contacts", ex);
                }
                else
                {
                    throw new DataStorageException(ErrorType.GeneralError, "Read Contacts", ex);
                }
            }
        }

        /// <summary>
        /// Returns an empty table with the contact columns when the id is missing or belongs to a
        /// clone row.
        /// </summary>
        public DataTable ReadContact(int ContactId)
        {
            if (DbLayer.Logger.IsDebugEnabled)
            {
                DbLayer.Logger.DebugFormat("DboContactsStorage.ReadContact(). Parameters: ContactId={0}", ContactId);
            }
            try
            {
                DboContacts contactsTable = new DboContacts();
                return contactsTable.ReadItem(ContactId);
            }
            catch (Exception ex)
            {
                if (ex is SqlCeException)
                {
                    throw new DataStorageException(ErrorType.StorageGeneralError, "Read Contact", ex);
                }
                else
                {
                    throw new DataStorageException(ErrorType.GeneralError, "Read Contact", ex);
                }
            }
        }

        /// <summary>
        /// When the contact has a clone, the returned value reflects whether the clone delete
        /// removed a row.
        /// </summary>
        public bool DeleteContact(int ContactId)
        {
            if (DbLayer.Logger.IsDebugEnabled)
            {
                DbLayer.Logger.DebugFormat("DboContactsStorage.DeleteContact(). Parameters: ContactId={0}", ContactId);
            }
            try
            {
                DboContacts contactsTable = new DboContacts();
                return contactsTable.Delete(ContactId);
            }
            catch (Exception ex)
            {
                if (ex is SqlCeException)
                {
                    throw new DataStorageException(ErrorType.StorageGeneralError, "Delete Contact", ex);
                }
                else
                {
                    throw new DataStorageException(ErrorType.GeneralError, "Delete Contact", ex);
                }
            }
        }

        /// <summary>
        /// Returns false without touching the database when imei, deviceName, phone,
        /// emergencyBriefs, name and lastName are all null.
        /// </summary>
        public bool ChangeContact(int ContactId, string imei, string deviceName, string phone, string emergencyBriefs, string name, string lastName)
        {
            if (DbLayer.Logger.IsDebugEnabled)
            {
                DbLayer.Logger.DebugFormat("DboContactsStorage.ChangeContact(). Parameters: ContactId={0}, imei={1}, deviceName={2}, phone={3}, emergencyBriefs={4}, name={5}, lastName={6}",
                                            ContactId, imei, deviceName, phone, emergencyBriefs, name, lastName);
            }
            // Without this check DboContacts.Update would build an UPDATE with an empty SET list.
            if ((imei == null) && (deviceName == null) && (phone == null) && (emergencyBriefs == null) &&
                (name == null) && (lastName == null))
            {
                return false;
            }
            try
            {
                DboContacts templateTable = new DboContacts();
                return templateTable.Update(ContactId, imei, deviceName, phone, emergencyBriefs, name, lastName);
            }
            catch (Exception ex)
            {
                if (ex is SqlCeException)
                {
                    throw new DataStorageException(ErrorType.StorageGeneralError, "Change Contact", ex);
                }
                else
                {
                    throw new DataStorageException(ErrorType.GeneralError, "Change Contact", ex);
                }
            }
        }

        /// <summary>
        /// Returns 0 when no contact has this IMEI.
        /// </summary>
        public int FindContactIdByImei(string imei)
        {
            try
            {
                DboContacts contactsTable = new DboContacts();
                return contactsTable.FindContactIdByImei(imei);
            }
            catch (Exception ex)
            {
                if (ex is SqlCeException)
                {
                    throw new DataStorageException(ErrorType.StorageGeneralError, "Find ContactId by IMEI", ex);
                }
                else
                {
                    throw new DataStorageException(ErrorType.GeneralError, "Find ContactId by IMEI", ex);
                }
            }
        }
        /// <summary>
        /// Returns 0 for an unknown id. A non-numeric string raises FormatException, which is
        /// wrapped as GeneralError.
        /// </summary>
        public int FindContactByContactId(string ContactId)
        {
            try
            {
                DboContacts contactsTable = new DboContacts();
                return contactsTable.FindContactByContactId(ContactId);
            }
            catch (Exception ex)
            {
                if (ex is SqlCeException)
                {
                    // The message text is the same as in the IMEI lookup, so only the error type
                    // and the inner exception tell the failures apart.
                    throw new DataStorageException(ErrorType.StorageGeneralError, "Find ContactId by IMEI", ex);
                }
                else
                {
                    throw new DataStorageException(ErrorType.GeneralError, "Find ContactId by IMEI", ex);
                }
            }
        }
    }
}
