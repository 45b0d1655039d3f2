/*
 * Keeps a process-wide in-memory list of Contact objects and mirrors adds, removals and changes
 * into the contacts storage from StorageAccess. Instance builds the list on first use from
 * Contact.ReadContactList without writing anything back, and falls back to an empty list when
 * storage throws DataStorageException. The public Add saves the contact and stores the returned
 * Id. Remove deletes by that Id, and ChangeContact writes storage before updating the object.
 * Created, removed and changed notifications fire after the storage call, and lookups by IMEI or
 * Id scan the list in order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using Jalterex.Logging;
using System.Reflection;
using System.Security.Cryptography;
using GH1x00Configurator.DataStorage;

namespace GH1x00Configurator.Common.DB
{
    /// <summary>
    /// Container class for Contact objects.
    /// </summary>
    public class Contacts : ICollection
    {
        public static string RootDir;
        /// <summary>
        /// Backing delegates for the Profile* events below. Each is raised with the
        /// null-conditional operator, so raising it with no subscribers does nothing.
        /// </summary>
        private event EventHandler<Contact.ContactChangedEventArgs> _contactCreated;
        private event EventHandler<Contact.ContactChangedEventArgs> _contactRemoved;
        private event EventHandler<Contact.ContactChangedEventArgs> _contactRenamed;
        private event EventHandler<Contact.ContactChangedEventArgs> _contactChanged;

        /// <summary>
        /// Will raised when profile is created
        /// </summary>
        public event EventHandler<Contact.ContactChangedEventArgs> ProfileCreated {
            add { _contactCreated += value; }
            remove { _contactCreated -= value; }
        }

        /// <summary>
        /// Will raised when profile is removed
        /// </summary>
        public event EventHandler<Contact.ContactChangedEventArgs> ProfileRemoved {
            add { _contactRemoved += value; }
            remove { _contactRemoved -= value; }
        }

        /// <summary>
        /// Will raised when profile is renamed
        /// </summary>
        public event EventHandler<Contact.ContactChangedEventArgs> ProfileRenamed {
            add { _contactRenamed += value; }
            remove { _contactRenamed -= value; }
        }

        /// <summary>
        /// Will raised when profile is updated
        /// </summary>
        public event EventHandler<Contact.ContactChangedEventArgs> ProfileChanged {
            add { _contactChanged += value; }
            remove { _contactChanged -= value; }
        }

        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static Contacts _instance;
        /// <summary>
        /// Built with empty fields the first time Instance runs, and never added to the list.
        /// </summary>
        private static Contact _dummyContact;
        /// <summary>
        /// Untyped list, so Contains, Remove and IndexOf go through Contact.Equals.
        /// </summary>
        private IList _list;

        /// <summary>
        /// ContactsProvider singalton
        /// </summary>
        public static Contacts Instance {
            get {
                if (_instance == null) {
                    _instance = new Contacts();

                    // create system profiles
                    _dummyContact = Contact.CreateNew (string.Empty, string.Empty,
                                            string.Empty, string.Empty, string.Empty, string.Empty);

                    // Stored contacts are added with addToDBStorage false, so loading does not
                    // save them again. On DataStorageException the partly filled instance is
                    // replaced with an empty one.
                    try {

                        IList<Contact> profiles = Contact.ReadContactList ();
                        foreach (Contact profile in profiles)
                            _instance.Add(profile, false);

                    } catch (DataStorageException) {
                        _instance = new Contacts();
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Contacts constructor
        /// </summary>
        public Contacts()
        {
            _list = new ArrayList();
        }

        /// <summary>
        /// Create new Contact during Contact download
        /// </summary>
        /// <param name="imei"></param>
        /// <param name="deviceName"></param>
        /// <param name="phone"></param>
        /// <param name="emergencyBriefs"></param>
        /// <param name="name"></param>
        /// <param name="lastName"></param>
        /// <returns></returns>
        public Contact CreateContact(string imei, string deviceName, string phone , string emergencyBriefs, string name, string lastName)
        {
            // Returns null when a contact with this IMEI is already listed. A null or empty IMEI
            // never matches, so such contacts are always created. The add goes through Instance,
            // which saves to storage and sets Id, and then ProfileCreated fires.
            if (FindByImei(imei) == null)
            {
                Contact contact = Contact.CreateNew(imei, deviceName, phone, emergencyBriefs, name, lastName);
                Instance.Add(contact);

                _contactCreated?.Invoke(this, new Contact.ContactChangedEventArgs (contact));
                return contact;
            }

            return null;
        }

        /// <summary>
        /// Get dummy Contact
        /// </summary>
        public static Contact DummyContact{
            get {
                return _dummyContact;
            }
        }

        /// <summary>
        /// Add profile to the list
        /// </summary>
        /// <param name="profile"></param>
        public void Add(Contact contact) {
            Add(contact, true);
        }

        /// <summary>
        /// A contact already in the list is ignored and not saved. Otherwise it is appended first,
        /// and when addToDBStorage is true, the Id that SaveProfile returns is assigned to it.
        /// </summary>
        private void Add(Contact contact, bool addToDBStorage) {

            if (this.Contains(contact))
                return;
            _list.Add(contact);

            if (addToDBStorage)
                contact.Id = Contact.SaveProfile(contact.Imei, contact.DeviceName, contact.Phone, contact.AlarmEventHandlingInfo.EmergencyBriefs, contact.Name, contact.LastName);
        }

        /// <summary>
        /// Remove Contact from the list
        /// </summary>
        /// <param name="profile"></param>
        public void Remove(Contact contact)
        {
            // Runs in this order: list removal, storage deletion by Id, then ProfileRemoved. A
            // contact not in the list leaves storage untouched and raises nothing.
            if (this.Contains(contact))
            {
                _list.Remove(contact);
                StorageAccess.GetContactsStorage().DeleteContact(contact.Id);
                _contactRemoved?.Invoke(this, new Contact.ContactChangedEventArgs (contact));
            }
        }

        /// <summary>
        /// Check whether contact exist
        /// </summary>
        /// <param name="profile"></param>
        /// <returns></returns>
        public bool Contains(Contact profile)
        {
            return (_list.Contains(profile));
        }

        /// <summary>
        /// Find contact by device's IMEI number
        /// </summary>
        /// <param name="imei"></param>
        /// <returns></returns>
        public Contact FindByImei (string imei)
        {
            Contact contact = null;

            // A null or empty IMEI returns null without scanning. Otherwise the first matching
            // contact in list order wins.
            if (!string.IsNullOrEmpty(imei))
            {
                foreach (Contact p in _list)
                {
                    if (p.Imei == imei)
                    {
                        contact = p;
                        break;
                    }
                }
            }

            return contact;
        }

        /// <summary>
        /// Find contact by id number
        /// </summary>
        /// <param name="profileId"></param>
        /// <returns></returns>
        public Contact FindByProfileId(string profileId)
        {
            Contact contact = null;

            int id;
            // The text must parse as an int, so "42" matches the contact whose Id is 42, while
            // "abc" returns null.
            if (int.TryParse(profileId, out id))
            {
                foreach (Contact p in _list)
                {
                    if (p.Id == id)
                    {
                        contact = p;
                        break;
                    }
                }
            }

            return contact;
        }

        /// <summary>
        /// Indexed access to to Contacts class
        /// </summary>
        public Contact this[int index] {
            get {
                return (Contact)_list [index];
            }

            // The storage row is found by the IMEI of the contact being replaced and then
            // overwritten with the new contact's fields. Replacing a contact with IMEI A by one
            // with IMEI B updates the row found for A. No event is raised.
            set {
                Contact contact = (Contact)_list [index];
                _list [index] = value;
                StorageAccess.GetContactsStorage ().ChangeContact (
                    StorageAccess.GetContactsStorage ().FindContactIdByImei (contact.Imei),
                    value.Imei,
                    value.DeviceName,
                    value.Phone,
                    value.AlarmEventHandlingInfo.EmergencyBriefs,
                    value.Name,
                    value.LastName
                );
            }
        }

        /// <summary>
        /// Change contact info
        /// </summary>
        /// <param name="contact"></param>
        /// <param name="newImei"></param>
        /// <param name="newDeviceName"></param>
        /// <param name="newPhone"></param>
        /// <param name="newEmergencyBriefs"></param>
        /// <returns></returns>
        public Contact ChangeContact (Contact contact, string newImei, string newDeviceName, string newPhone, string newEmergencyBriefs, string newName, string newLastName)
        {
            // The instance held in the list is fetched at the matching index, so that instance is
            // changed. Storage is written before Change runs, so an exception from storage leaves
            // the object unchanged and raises no event. A contact not in the list is returned as
            // passed, with nothing written.
            if (this.Contains (contact)) {
                contact = this [_list.IndexOf (contact)];
                StorageAccess.GetContactsStorage ().ChangeContact (
                    contact.Id,
                    newImei,
                    newDeviceName,
                    newPhone,
                    newEmergencyBriefs,
                    newName,
                    newLastName);
                contact.Change (newImei, newDeviceName, newPhone, newEmergencyBriefs, newName, newLastName);
                _contactChanged?.Invoke(this, new Contact.ContactChangedEventArgs (contact));
            }
            return contact;
        }

        /// <summary>
        /// Get IEnumerator
        /// </summary>
        /// <returns></returns>
        public IEnumerator GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        /// <summary>
        /// Get count
        /// </summary>
        public int Count
        {
            get { return _list.Count; }
        }

        /// <summary>
        /// Determine if instance is synchronized
        /// </summary>
        public bool IsSynchronized
        {
            // The list takes no locks of its own. SyncRoot returns the collection itself for
            // callers that lock around it.
            get { return false; }
        }

        /// <summary>
        /// Gets SyncRoot
        /// </summary>
        public object SyncRoot
        {
            get { return this; }
        }

        /// <summary>
        /// Copy item
        /// </summary>
        /// <param name="array"></param>
        /// <param name="index"></param>
        public void CopyTo(Array array, int index)
        {
            // Copies the Contact references in list order into the array, starting at index.
            _list.CopyTo(array, index);
        }
    }
}
