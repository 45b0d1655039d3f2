/*
 * Represents a device contact (IMEI, device name, phone, names and alarm handling info) and moves
 * contacts between the contacts storage and memory. ReadContactList turns each storage row into a
 * Contact, CreateNew builds one in memory, Change rewrites an existing one in place, and
 * SaveProfile hands the raw field values to storage. The emergency briefs string is kept only as
 * the AlarmEventHandlingInfo built from it. ContactChangedEventArgs carries a contact plus
 * optional extra values.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data;
using System.Globalization;
using Jalterex.Logging;
using GH1x00Configurator.DataStorage;
using GH1x00Configurator.Common.Events;

namespace GH1x00Configurator.Common
{
    public class Contact : ICloneable
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public int Id;
        public string Name;
        public string LastName;

        public string DeviceName;
        public string Imei;
        public string Phone;
        private AlarmEventHandlingInfo alarmEventHandlingInfo;
        public AlarmEventHandlingInfo AlarmEventHandlingInfo
        {
            get => alarmEventHandlingInfo; 
            set => alarmEventHandlingInfo = value; 
        }
        public class ContactChangedEventArgs : EventArgs
        {
            private Contact _contact;
            private object[] _params;

            /// <summary>
            /// Copies the extra values into its own array, so later edits to the caller's array
            /// don't show through. With no values, Params stays null rather than empty.
            /// </summary>
            public ContactChangedEventArgs(Contact contact, params object[] parameters)
            {
                _contact = contact;

                if (parameters != null && parameters.Length > 0)
                {
                    int length = parameters.Length;
                    _params = new object[length];

                    Array.Copy(parameters, _params, length);
                }
            }

            public Contact Contact
            {
                get
                {
                    return _contact;
                }
            }

            public object[] Params
            {
                get
                {
                    return _params;
                }
            }
        }

        public Contact()
        {

        }

        /// <summary>
        /// Builds an in-memory contact only and writes nothing to storage. Id is set to -1 because
        /// no storage row backs this contact yet.
        /// </summary>
        internal static Contact CreateNew(string imei, string deviceName, string phone, string emergencyBriefs, string name, string lastName)
        {
            return new Contact()
            {
                Id = -1,
                Imei = imei,
                Name = name,
                LastName = lastName,
                DeviceName = deviceName,
                Phone = phone,
                AlarmEventHandlingInfo = new AlarmEventHandlingInfo(emergencyBriefs)
            };
        }

        /// <summary>
        /// Passes the fields straight to contacts storage and returns its integer result unchanged;
        /// no Contact object is created or updated.
        /// </summary>
        internal static int SaveProfile(string imei, string deviceName, string phone, string emergencyBriefs, string name, string lastName)
        {
            return StorageAccess.GetContactsStorage().SaveContact(imei, deviceName, phone, emergencyBriefs, name, lastName);
        }

        internal static IList<Contact> ReadContactList()
        {
            IList<Contact> contactList = new List<Contact>();

            DataTable dataTable = StorageAccess.GetContactsStorage().ReadContactList();

            foreach (DataRow dataRow in dataTable.Rows)
            {
                Contact contact = new Contact();
                // ContactId goes through Convert with invariant formatting, so either a numeric
                // column or a digit string gives an int. The other columns use ToString, so a
                // DBNull becomes an empty string.
                contact.Id = Convert.ToInt32(dataRow["ContactId"], NumberFormatInfo.InvariantInfo);
                contact.Imei = dataRow["Imei"].ToString();
                contact.DeviceName = dataRow["DeviceName"].ToString();
                contact.Name = dataRow["Name"].ToString();
                contact.LastName = dataRow["LastName"].ToString();
                contact.Phone = dataRow["Phone"].ToString();
                contact.AlarmEventHandlingInfo = new AlarmEventHandlingInfo(dataRow["EmergencyBriefs"].ToString());

                contactList.Add(contact);

                if (Log.IsInfoEnabled)
                {
                    // The log line reads the first seven columns by position, so it assumes the
                    // table has at least seven columns in the order the message labels them.
                    Object[] dataRowItemArray = dataRow.ItemArray;
                    Log.InfoFormat("ReadProfileList(): contact Id={0}, Imei={1}, {2}, {3}, {4}, {5}, {6}",
                        dataRowItemArray[0], dataRowItemArray[1], dataRowItemArray[2], dataRowItemArray[3], dataRowItemArray[4], dataRowItemArray[5], dataRowItemArray[6]);
                }
            }

            return contactList;
        }

        /// <summary>
        /// Overwrites every field except Id on this same instance and returns it, so anyone holding
        /// the contact sees the change; the alarm info is rebuilt from the new briefs string.
        /// </summary>
        internal Contact Change(string newImei, string newDeviceName, string newPhone, string newEmergencyBriefs, string newName, string newLastName)
        {
            Imei = newImei;
            DeviceName = newDeviceName;
            Phone = newPhone;
            Name = newName;
            LastName = newLastName;
            AlarmEventHandlingInfo = new AlarmEventHandlingInfo(newEmergencyBriefs);

            return this;
        }

        /// <summary>
        /// Copies only Id, Imei, DeviceName and Phone, so Name, LastName and AlarmEventHandlingInfo
        /// are null in the clone. An empty or null Imei or Phone becomes an empty string, while an
        /// empty or null DeviceName becomes a single space.
        /// </summary>
        public object Clone()
        {
            return new Contact()
                {
                    Id = Id,
                    Imei = !String.IsNullOrEmpty(Imei) ? string.Copy(Imei) : String.Empty,
                    DeviceName = !String.IsNullOrEmpty(DeviceName) ? string.Copy(DeviceName) : " ",
                    Phone = !String.IsNullOrEmpty(Phone) ? string.Copy(Phone) : String.Empty,
                };
        }
    }
}
