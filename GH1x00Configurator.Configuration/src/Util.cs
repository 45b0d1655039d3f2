/*
 * Builds the lookup lists that the configurator's Windows Forms controls bind to, such as on/off
 * choices, key functions, call functions, alarm send methods, APN authentication types, SMS
 * functions and servers. Each list is a static DataTable built once, on the first read of its
 * property, with an integer Id primary key and display names read from the localized resources.
 * Most properties then hand out a new BindingSource over a Copy of the cached table, so each
 * control edits its own rows. The filtered key-function lists are made by copying a base list and
 * removing rows, so reading them first also builds the base list. The SMS-function and server
 * lists bind the cached table itself, so every binding source shares those rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.Configuration.Properties;
using System.Windows.Forms;

namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// Holds only static members; the private constructor stops callers from creating instances.
    /// </summary>
    public sealed class Util
    {
        /// <summary>
        /// Sets how many rows ServersBindingSource adds; with 1 the list holds one entry whose Id
        /// is 0.
        /// </summary>
        private const int SERVERS_COUNT = 1;
        /// <summary>
        /// Assigned to each table's Locale so that string comparison, sorting and filtering inside
        /// the tables do not depend on the user's regional settings.
        /// </summary>
        private static readonly CultureInfo _invariantLocale = CultureInfo.InvariantCulture;
        /// <summary>
        /// Static initializers run in textual order, so this field must stay above AlarmSendMethods
        /// and AlarmSendMethodsNoCall, whose initializers already read it.
        /// </summary>
        private static readonly IFormatProvider _formatProvider = CultureInfo.InvariantCulture;
        /// <summary>
        /// Each of these cache fields stays null until its property is first read, then keeps the
        /// built table for the life of the process.
        /// </summary>
        private static DataTable _onOffTable = null;
        private static DataTable _revOnOffTable = null;
        private static DataTable _keyFunctionsTable = null;
        private static DataTable _alarmKeyFunctionsTable = null;
        private static DataTable _keyFunctionsWithoutIdentTable = null;
        private static DataTable _keyFunctionsWithoutIdentAndCallSmsTable = null;
        private static DataTable _keyFunctionsForKeyboardPageTable = null;
        private static DataTable _callFunctionsTable = null;
        private static DataTable _keyFunctions2Table = null;
        private static DataTable _keyFunctions2RingTable = null;
        private static DataTable _keyFunctions2HookUpDownHandsFreeTable = null;

        private static DataTable _alarmSendMethodsTable = null;
        /// <summary>
        /// Names are looked up once, at type initialization, from keys AlarmSendMethod_1 to
        /// AlarmSendMethod_3 built from literal numbers, whereas AlarmSendMethodsBindingSource
        /// builds the same keys from the enum's numeric values.
        /// </summary>
        public static KeyValuePair<AlarmSendMethod, string>[] AlarmSendMethods = new[]
                                                                       {
                                                                           new KeyValuePair<AlarmSendMethod, string>(AlarmSendMethod.OnlyGprs, Resources.ResourceManager.GetString(String.Format(_formatProvider, "AlarmSendMethod_{0}", 1))),
                                                                           new KeyValuePair<AlarmSendMethod, string>(AlarmSendMethod.SMS, Resources.ResourceManager.GetString(String.Format(_formatProvider, "AlarmSendMethod_{0}", 2))),
                                                                           new KeyValuePair<AlarmSendMethod, string>(AlarmSendMethod.GprsSms, Resources.ResourceManager.GetString(String.Format(_formatProvider, "AlarmSendMethod_{0}", 3)))
                                                                       };

        /// <summary>
        /// Same pairs as AlarmSendMethods without the SMS entry, so only OnlyGprs and GprsSms can
        /// be offered.
        /// </summary>
        public static KeyValuePair<AlarmSendMethod, string>[] AlarmSendMethodsNoCall = new[]
                                                                       {
                                                                           new KeyValuePair<AlarmSendMethod, string>(AlarmSendMethod.OnlyGprs, Resources.ResourceManager.GetString(String.Format(_formatProvider, "AlarmSendMethod_{0}", 1))),
                                                                           new KeyValuePair<AlarmSendMethod, string>(AlarmSendMethod.GprsSms, Resources.ResourceManager.GetString(String.Format(_formatProvider, "AlarmSendMethod_{0}", 3)))
                                                                       };
        
        /// <summary>
        /// Cache fields for the APN authentication, SMS function and server lists; the last two are
        /// bound directly rather than copied.
        /// </summary>
        private static DataTable _apnAuthTable = null;
        private static DataTable _smsFuncDataTable = null;
        private static DataTable _serversDataTable = null;

        /// <summary>
        /// Maps On to Id 1 and Off to Id 0, with On listed first, so a control bound to Id stores 1
        /// for on.
        /// </summary>
        public static BindingSource OnOffBindingSource
        {
            get
            {
                // Lazy build: the table is created only on the first read, and its display names
                // are taken in the UI culture current at that moment, so a later language change
                // does not rename the rows.
                if (_onOffTable == null)
                {
                    _onOffTable = new DataTable("OnOffBindingSource");
                    _onOffTable.Locale = _invariantLocale;
                    _onOffTable.Columns.Add("Id", typeof (int));
                    _onOffTable.Columns.Add("Name", typeof (string));

                    // The primary key lets Rows.Find look rows up by Id and makes adding a second
                    // row with the same Id throw a ConstraintException.
                    _onOffTable.PrimaryKey = new[] { _onOffTable.Columns["Id"] };

                    DataRow row;
                    row = _onOffTable.NewRow();
                    row["Id"] = 1;
                    row["Name"] = Resources.On;
                    _onOffTable.Rows.Add(row);

                    row = _onOffTable.NewRow();
                    row["Id"] = 0;
                    row["Name"] = Resources.Off;
                    _onOffTable.Rows.Add(row);

                    // Marks the rows as Unchanged, so copies handed to controls start with no
                    // pending changes.
                    _onOffTable.AcceptChanges();
                }

                // Copy duplicates the structure and the rows, so edits made through one returned
                // BindingSource never reach the cache or other controls.
                return new BindingSource(_onOffTable.Copy(), "");
            }
        }

        /// <summary>
        /// Same shape as OnOffBindingSource with the values swapped: On is Id 0 and Off is Id 1,
        /// for settings stored in inverted form. The table also carries the name
        /// OnOffBindingSource.
        /// </summary>
        public static BindingSource RevOnOffBindingSource
        {
            get
            {
                if (_revOnOffTable == null)
                {
                    _revOnOffTable = new DataTable("OnOffBindingSource");
                    _revOnOffTable.Locale = _invariantLocale;
                    _revOnOffTable.Columns.Add("Id", typeof(int));
                    _revOnOffTable.Columns.Add("Name", typeof(string));

                    _revOnOffTable.PrimaryKey = new[] { _revOnOffTable.Columns["Id"] };

                    DataRow row;
                    row = _revOnOffTable.NewRow();
                    row["Id"] = 0;
                    row["Name"] = Resources.On;
                    _revOnOffTable.Rows.Add(row);

                    row = _revOnOffTable.NewRow();
                    row["Id"] = 1;
                    row["Name"] = Resources.Off;

                    _revOnOffTable.Rows.Add(row);

                    _revOnOffTable.AcceptChanges();
                }

                return new BindingSource(_revOnOffTable.Copy(), "");
            }
        }

        /// <summary>
        /// Lists every KeyFunction value, with a NeedData flag telling the form whether the
        /// function takes a parameter, and an empty Data column that callers fill in.
        /// </summary>
        public static BindingSource KeyFunctionsBindingSource
        {
            get
            {
                if (_keyFunctionsTable == null)
                {
                    _keyFunctionsTable = new DataTable("KeyFunctions");
                    _keyFunctionsTable.Locale = _invariantLocale;
                    _keyFunctionsTable.Columns.Add("Id", typeof (int));
                    _keyFunctionsTable.Columns.Add("Name", typeof (string));
                    _keyFunctionsTable.Columns.Add("NeedData", typeof (bool));
                    _keyFunctionsTable.Columns.Add("Data", typeof (string));

                    _keyFunctionsTable.PrimaryKey = new[] { _keyFunctionsTable.Columns["Id"] };

                    // Enum.GetValues returns the values ordered by their numeric value, so the
                    // rows follow that order and not the order of declaration.
                    foreach (int id in Enum.GetValues(typeof (KeyFunction)))
                    {
                        DataRow row = _keyFunctionsTable.NewRow();
                        row["Id"] = id;
                        // Column index 1 is the Name column; the name comes from the resource key
                        // KeyFunc_ followed by the Id, and a missing key makes GetString return
                        // null instead of throwing.
                        row[1] = GetKeyFunctionName(id);
                        // NeedData is the inverse of IsKeyFunctionParameterless, so only
                        // Assistance, Authorisation, GoToCallMode and CallGprsContact get true
                        // here.
                        row["NeedData"] = !IsKeyFunctionParameterless(id);
                        _keyFunctionsTable.Rows.Add(row);
                    }

                    _keyFunctionsTable.AcceptChanges();
                }

                return new BindingSource(_keyFunctionsTable.Copy(), "");
            }
        }

        /// <summary>
        /// Builds a fixed two-row list of key functions instead of filtering the full enum.
        /// </summary>
        public static BindingSource AlarmKeyFunctionsBindingSource
        {
            get
            {
                if (_alarmKeyFunctionsTable == null)
                {
                    _alarmKeyFunctionsTable = new DataTable("KeyFunctions");
                    _alarmKeyFunctionsTable.Locale = _invariantLocale;
                    _alarmKeyFunctionsTable.Columns.Add("Id", typeof(int));
                    _alarmKeyFunctionsTable.Columns.Add("Name", typeof(string));
                    _alarmKeyFunctionsTable.Columns.Add("NeedData", typeof(bool));
                    _alarmKeyFunctionsTable.Columns.Add("Data", typeof(string));

                    _alarmKeyFunctionsTable.PrimaryKey = new[] { _alarmKeyFunctionsTable.Columns["Id"] };

                    // Rows.Add with values fills the columns in order: Id, Name, NeedData, leaving
                    // Data empty. The Id and the name come from the literal number, while NeedData
                    // comes from the enum member passed separately, so changing one does not
                    // change the other.
                    int id = 2;
                    _alarmKeyFunctionsTable.Rows.Add(id, GetKeyFunctionName(id), !IsKeyFunctionParameterless(KeyFunction.Assistance));

                    id = 6;
                    // The second alarm entry follows the same pattern; GoToCommandMode is not in
                    // the parameterless exceptions, so NeedData is false here.
                    _alarmKeyFunctionsTable.Rows.Add(id, GetKeyFunctionName(id), !IsKeyFunctionParameterless(KeyFunction.GoToCommandMode));
                    
                    _alarmKeyFunctionsTable.AcceptChanges();
                }

                return new BindingSource(_alarmKeyFunctionsTable.Copy(), "");
            }
        }

        /// <summary>
        /// Starts from the full key-function list and removes Ident and ActivateGprs; reading this
        /// property first also builds the full list.
        /// </summary>
        public static BindingSource KeyFunctionsWithoutIdentBindingSource
        {
            get
            {
                if (_keyFunctionsWithoutIdentTable == null)
                {
                    // The base getter already returns a copy; copying it again here keeps the
                    // cached derived table apart from the BindingSource the getter created.
                    _keyFunctionsWithoutIdentTable = ((DataTable)KeyFunctionsBindingSource.DataSource).Copy();
                    // Find returns null for an Id that is not in the table, so each removed
                    // function must exist in the KeyFunction enum.
                    DataRow row = _keyFunctionsWithoutIdentTable.Rows.Find(KeyFunction.Ident);
                    _keyFunctionsWithoutIdentTable.Rows.Remove(row);
                    row = _keyFunctionsWithoutIdentTable.Rows.Find(KeyFunction.ActivateGprs);
                    _keyFunctionsWithoutIdentTable.Rows.Remove(row);

                    _keyFunctionsWithoutIdentTable.AcceptChanges();
                }

                return new BindingSource(_keyFunctionsWithoutIdentTable.Copy(), "");
            }
        }

        /// <summary>
        /// Derived from KeyFunctionsWithoutIdentBindingSource, so it lacks Ident and ActivateGprs
        /// and also drops CallGprsContact.
        /// </summary>
        public static BindingSource KeyFunctionsWithoutIdentAndCallSmsBindingSource
        {
            get
            {
                if (_keyFunctionsWithoutIdentAndCallSmsTable == null)
                {
                    // Reading the intermediate property builds both the full and the without-Ident
                    // tables if they do not exist yet.
                    _keyFunctionsWithoutIdentAndCallSmsTable = ((DataTable)KeyFunctionsWithoutIdentBindingSource.DataSource).Copy();
                    DataRow row = _keyFunctionsWithoutIdentAndCallSmsTable.Rows.Find(KeyFunction.CallGprsContact);
                    _keyFunctionsWithoutIdentAndCallSmsTable.Rows.Remove(row);

                    _keyFunctionsWithoutIdentAndCallSmsTable.AcceptChanges();
                }

                return new BindingSource(_keyFunctionsWithoutIdentAndCallSmsTable.Copy(), "");
            }
        }

        /// <summary>
        /// Starts from the full key-function list and removes eight entries: Ident,
        /// CallGprsContact, ActivateGprs, GoToCallMode, GoToCommandMode, Reset, AlarmOn and
        /// AlarmOff. Among the parameterized functions, Assistance and Authorisation are the only
        /// ones left, so they are the only rows whose NeedData is true.
        /// </summary>
        public static BindingSource KeyFunctionsForKeyboardPageBindingSource
        {
            get
            {
                if (_keyFunctionsForKeyboardPageTable == null)
                {
                    // Works on a further copy so the removals never touch the cached full table.
                    _keyFunctionsForKeyboardPageTable = ((DataTable)KeyFunctionsBindingSource.DataSource).Copy();
                    DataRow row = null;
                    row = _keyFunctionsForKeyboardPageTable.Rows.Find(KeyFunction.Ident);
                    _keyFunctionsForKeyboardPageTable.Rows.Remove(row);

                    row = _keyFunctionsForKeyboardPageTable.Rows.Find(KeyFunction.CallGprsContact);
                    _keyFunctionsForKeyboardPageTable.Rows.Remove(row);

                    row = _keyFunctionsForKeyboardPageTable.Rows.Find(KeyFunction.ActivateGprs);
                    _keyFunctionsForKeyboardPageTable.Rows.Remove(row);

                    row = _keyFunctionsForKeyboardPageTable.Rows.Find(KeyFunction.GoToCallMode);
                    _keyFunctionsForKeyboardPageTable.Rows.Remove(row);

                    row = _keyFunctionsForKeyboardPageTable.Rows.Find(KeyFunction.GoToCommandMode);
                    _keyFunctionsForKeyboardPageTable.Rows.Remove(row);

                    row = _keyFunctionsForKeyboardPageTable.Rows.Find(KeyFunction.Reset);
                    _keyFunctionsForKeyboardPageTable.Rows.Remove(row);

                    row = _keyFunctionsForKeyboardPageTable.Rows.Find(KeyFunction.AlarmOn);
                    _keyFunctionsForKeyboardPageTable.Rows.Remove(row);

                    row = _keyFunctionsForKeyboardPageTable.Rows.Find(KeyFunction.AlarmOff);
                    _keyFunctionsForKeyboardPageTable.Rows.Remove(row);

                    _keyFunctionsForKeyboardPageTable.AcceptChanges();
                }

                return new BindingSource(_keyFunctionsForKeyboardPageTable.Copy(), "");
            }
        }

        /// <summary>
        /// Builds the resource key from the integer value with the invariant culture, so Id 3
        /// always gives KeyFunc_3 whatever the regional settings.
        /// </summary>
        private static string GetKeyFunctionName(int val)
        {
            string resxKey = string.Format(CultureInfo.InvariantCulture, "KeyFunc_{0}", val);
            // GetString resolves the text in the current UI culture and returns null if the key is
            // absent.
            string name = Resources.ResourceManager.GetString(resxKey);
            return name;
        }

        /// <summary>
        /// Same lookup as GetKeyFunctionName but with the prefix KeyFunc2_, so KeyFunction2 names
        /// come from a separate set of resource keys.
        /// </summary>
        private static string GetKeyFunction2Name(int val)
        {
            string resxKey = string.Format(CultureInfo.InvariantCulture, "KeyFunc2_{0}", val);
            string name = Resources.ResourceManager.GetString(resxKey);
            return name;
        }

        /// <summary>
        /// Casts without checking, so an integer that is not a defined KeyFunction falls through to
        /// true.
        /// </summary>
        public static bool IsKeyFunctionParameterless(int val)
        {
            return IsKeyFunctionParameterless((KeyFunction)val);
        }

        /// <summary>
        /// Only the four functions listed return false, meaning they need a parameter; all other
        /// values, including new enum members, are treated as parameterless unless added here.
        /// </summary>
        public static bool IsKeyFunctionParameterless(KeyFunction func)
        {
            if ((func == KeyFunction.Assistance)
                || (func == KeyFunction.Authorisation)
                || (func == KeyFunction.GoToCallMode)
                || (func == KeyFunction.CallGprsContact))
                return false;
            return true;
        }

        /// <summary>
        /// CallNumber is the only KeyFunction2 value reported as needing a parameter.
        /// </summary>
        public static bool IsKeyFunction2Parameterless(KeyFunction2 func)
        {
            if (func == KeyFunction2.CallNumber)
                return false;
            return true;
        }

        /// <summary>
        /// Lists every CallFunction value, but takes the names from the KeyFunc_ resource keys, so
        /// a call function shares its label with the key function of the same number. The table has
        /// no NeedData column.
        /// </summary>
        public static BindingSource CallFunctionsBindingSource
        {
            get
            {
                if (_callFunctionsTable == null)
                {
                    _callFunctionsTable = new DataTable("CallFunctions");
                    _callFunctionsTable.Locale = _invariantLocale;
                    _callFunctionsTable.Columns.Add("Id", typeof (int));
                    _callFunctionsTable.Columns.Add("Name", typeof (string));
                    _callFunctionsTable.Columns.Add("Data", typeof(string));

                    _callFunctionsTable.PrimaryKey = new[] { _callFunctionsTable.Columns["Id"] };

                    foreach (int id in Enum.GetValues(typeof(CallFunction)))
                    {
                        DataRow row = _callFunctionsTable.NewRow();
                        row["Id"] = id;
                        // Uses GetKeyFunctionName, not a separate call-function lookup, so a
                        // CallFunction value with no matching KeyFunc_ key gets a null name.
                        row["Name"] = GetKeyFunctionName(id);
                        _callFunctionsTable.Rows.Add(row);
                    }

                    _callFunctionsTable.AcceptChanges();
                }

                return new BindingSource(_callFunctionsTable.Copy(), "");
            }
        }

        /// <summary>
        /// Lists every KeyFunction2 value with names from KeyFunc2_ keys; NeedData is true only for
        /// CallNumber.
        /// </summary>
        public static BindingSource KeyFunctions2BindingSource
        {
            get
            {
                if (_keyFunctions2Table == null)
                {
                    _keyFunctions2Table = new DataTable("CallFunctions");
                    _keyFunctions2Table.Locale = _invariantLocale;
                    _keyFunctions2Table.Columns.Add("Id", typeof(int));
                    _keyFunctions2Table.Columns.Add("Name", typeof(string));
                    _keyFunctions2Table.Columns.Add("NeedData", typeof(bool));
                    _keyFunctions2Table.Columns.Add("Data", typeof(string));

                    _keyFunctions2Table.PrimaryKey = new[] { _keyFunctions2Table.Columns["Id"] };

                    // Values come in numeric order; the cast back to KeyFunction2 is needed
                    // because the overload taking that enum is the only one for this type.
                    foreach (int id in Enum.GetValues(typeof(KeyFunction2)))
                    {
                        DataRow row = _keyFunctions2Table.NewRow();
                        row["Id"] = id;
                        row["Name"] = GetKeyFunction2Name(id);
                        row["NeedData"] = !IsKeyFunction2Parameterless((KeyFunction2)id);
                        _keyFunctions2Table.Rows.Add(row);
                    }

                    _keyFunctions2Table.AcceptChanges();
                }

                return new BindingSource(_keyFunctions2Table.Copy(), "");
            }
        }

        /// <summary>
        /// Copies the full KeyFunction2 list and removes CallNumber, which leaves no row with
        /// NeedData set to true.
        /// </summary>
        public static BindingSource KeyFunctions2RingBindingSource
        {
            get
            {
                if (_keyFunctions2RingTable == null)
                {
                    _keyFunctions2RingTable = ((DataTable)KeyFunctions2BindingSource.DataSource).Copy();
                    // Find returns null if CallNumber is ever absent from the enum.
                    DataRow row = _keyFunctions2RingTable.Rows.Find(KeyFunction2.CallNumber);
                    _keyFunctions2RingTable.Rows.Remove(row);

                    _keyFunctions2RingTable.AcceptChanges();
                }

                return new BindingSource(_keyFunctions2RingTable.Copy(), "");
            }
        }

        /// <summary>
        /// Builds a fixed list of six KeyFunction2 values in the order given by the array below,
        /// rather than in enum order.
        /// </summary>
        public static BindingSource KeyFunctions2HookUpDownHandsFreeBindingSource
        {
            get
            {
                if (_keyFunctions2HookUpDownHandsFreeTable == null)
                {
                    _keyFunctions2HookUpDownHandsFreeTable = new DataTable("CallFunctions");
                    _keyFunctions2HookUpDownHandsFreeTable.Locale = _invariantLocale;
                    _keyFunctions2HookUpDownHandsFreeTable.Columns.Add("Id", typeof(int));
                    _keyFunctions2HookUpDownHandsFreeTable.Columns.Add("Name", typeof(string));
                    _keyFunctions2HookUpDownHandsFreeTable.Columns.Add("NeedData", typeof(bool));
                    _keyFunctions2HookUpDownHandsFreeTable.Columns.Add("Data", typeof(string));

                    _keyFunctions2HookUpDownHandsFreeTable.PrimaryKey = new[] { _keyFunctions2HookUpDownHandsFreeTable.Columns["Id"] };

                    // None of these six is CallNumber, so every row gets NeedData false; a
                    // duplicate entry here would break the primary key when its row is added.
                    int[] ids = { (int) KeyFunction2.None, (int) KeyFunction2.HangUp, (int) KeyFunction2.GoToCallMode, (int) KeyFunction2.GoToCommandMode, (int) KeyFunction2.ResetMode,(int) KeyFunction2.Beep };
                    foreach (int id in ids)
                    {
                        DataRow row = _keyFunctions2HookUpDownHandsFreeTable.NewRow();
                        row["Id"] = id;
                        row["Name"] = GetKeyFunction2Name(id);
                        row["NeedData"] = !IsKeyFunction2Parameterless((KeyFunction2)id);
                        _keyFunctions2HookUpDownHandsFreeTable.Rows.Add(row);
                    }

                    _keyFunctions2HookUpDownHandsFreeTable.AcceptChanges();
                }

                return new BindingSource(_keyFunctions2HookUpDownHandsFreeTable.Copy(), "");
            }
        }

        /// <summary>
        /// Builds three rows whose Id is the numeric AlarmSendMethod value and whose name comes
        /// from the key AlarmSendMethod_ followed by that number.
        /// </summary>
        public static BindingSource AlarmSendMethodsBindingSource
        {
            get
            {
                if (_alarmSendMethodsTable == null)
                {
                    const string alarmSendMethodResxKeyFormat = "AlarmSendMethod_{0}";
                    _alarmSendMethodsTable = new DataTable("SendMethods");
                    _alarmSendMethodsTable.Locale = _invariantLocale;
                    _alarmSendMethodsTable.Columns.Add("Id", typeof (int));
                    _alarmSendMethodsTable.Columns.Add("Name", typeof (string));

                    _alarmSendMethodsTable.PrimaryKey = new[] {_alarmSendMethodsTable.Columns["Id"]};

                    var row = _alarmSendMethodsTable.NewRow();
                    // The enum value goes into the integer Id column, while the resource key uses
                    // the explicit integer cast, so if OnlyGprs is 1 the key is AlarmSendMethod_1.
                    row["Id"] = AlarmSendMethod.OnlyGprs;
                    row["Name"] = Resources.ResourceManager.GetString(string.Format(_formatProvider,
                                                                           alarmSendMethodResxKeyFormat, (int)AlarmSendMethod.OnlyGprs));
                    _alarmSendMethodsTable.Rows.Add(row);

                    row = _alarmSendMethodsTable.NewRow();
                    row["Id"] = AlarmSendMethod.SMS;
                    row["Name"] = Resources.ResourceManager.GetString(string.Format(_formatProvider,
                                                                           alarmSendMethodResxKeyFormat, (int)AlarmSendMethod.SMS));
                    _alarmSendMethodsTable.Rows.Add(row);

                    row = _alarmSendMethodsTable.NewRow();
                    row["Id"] = AlarmSendMethod.GprsSms;
                    row["Name"] = Resources.ResourceManager.GetString(string.Format(_formatProvider,
                                                                           alarmSendMethodResxKeyFormat, (int)AlarmSendMethod.GprsSms));
                    _alarmSendMethodsTable.Rows.Add(row);

                    _alarmSendMethodsTable.AcceptChanges();
                    
                }
                
                return new BindingSource(_alarmSendMethodsTable.Copy(), "");
            }
        }

        /// <summary>
        /// Lists every ApnAuthenticationType value, with names from ApnAuthType_ keys; the table
        /// name SendMethods matches the alarm table.
        /// </summary>
        public static BindingSource ApnAuthenticationProtocolsBindingSource
        {
            get
            {
                if (_apnAuthTable == null)
                {
                    _apnAuthTable = new DataTable("SendMethods");
                    _apnAuthTable.Locale = _invariantLocale;
                    _apnAuthTable.Columns.Add("Id", typeof (int));
                    _apnAuthTable.Columns.Add("Name", typeof (string));

                    _apnAuthTable.PrimaryKey = new[] { _apnAuthTable.Columns["Id"] };

                    // Rows follow the enum's numeric order, and each defined value gets one row.
                    foreach (int id in Enum.GetValues(typeof(ApnAuthenticationType)))
                    {
                        DataRow row = _apnAuthTable.NewRow();
                        row["Id"] = id;
                        row["Name"] = GetApnAuthenticationProtocolName(id);
                        _apnAuthTable.Rows.Add(row);
                    }

                    _apnAuthTable.AcceptChanges();

                }

                return new BindingSource(_apnAuthTable.Copy(), "");
            }
        }

        /// <summary>
        /// Builds the key with the invariant culture, so value 2 gives ApnAuthType_2, and the text
        /// comes from the current UI culture.
        /// </summary>
        private static string GetApnAuthenticationProtocolName(int v)
        {
            string resxKey = string.Format(CultureInfo.InvariantCulture, "ApnAuthType_{0}", v);
            string name = Resources.ResourceManager.GetString(resxKey);
            return name;
        }

        /// <summary>
        /// Fixed five rows, Ids 0 to 4, each taking its text straight from a resource property; the
        /// display column here is Value, not Name.
        /// </summary>
        public static BindingSource SmsFuncBindingSource
        {
            get
            {
                if (_smsFuncDataTable == null)
                {
                    _smsFuncDataTable = new DataTable("SmsFunc");
                    _smsFuncDataTable.Locale = _invariantLocale;
                    _smsFuncDataTable.Columns.Add("Id", typeof (int));
                    // Controls bound to this list must use Value as their display member, unlike
                    // the Name column of the other lists.
                    _smsFuncDataTable.Columns.Add("Value", typeof (string));

                    _smsFuncDataTable.PrimaryKey = new[] { _smsFuncDataTable.Columns["Id"] };

                    _smsFuncDataTable.Rows.Add(0, Resources.SMSFunction_0);
                    _smsFuncDataTable.Rows.Add(1, Resources.SMSFunction_1);
                    _smsFuncDataTable.Rows.Add(2, Resources.SMSFunction_2);
                    _smsFuncDataTable.Rows.Add(3, Resources.SMSFunction_3);
                    _smsFuncDataTable.Rows.Add(4, Resources.SMSFunction_4);
                    
                    _smsFuncDataTable.AcceptChanges();

                }
                
                // Returns the cached table itself, not a copy, so every BindingSource from this
                // property shares the same rows and any edit through one shows in all.
                return new BindingSource(_smsFuncDataTable, "");
            }
        }

        /// <summary>
        /// Builds SERVERS_COUNT rows with zero-based Ids and a Value column, and like
        /// SmsFuncBindingSource hands out the shared table rather than a copy.
        /// </summary>
        public static BindingSource ServersBindingSource
        {
            get
            {
                if (_serversDataTable == null)
                {
                    _serversDataTable = new DataTable("Servers");
                    _serversDataTable.Locale = _invariantLocale;
                    _serversDataTable.Columns.Add("Id", typeof(int));
                    _serversDataTable.Columns.Add("Value", typeof(string));

                    _serversDataTable.PrimaryKey = new[] { _serversDataTable.Columns["Id"] };

                    // For i = 1 the row gets Id 0 and Value made from Resources.Server, a space
                    // and an empty string, which leaves a trailing space.
                    for (int i = 1; i <= SERVERS_COUNT; i++)
                        _serversDataTable.Rows.Add(i - 1, String.Format("{0} {1}", Resources.Server, ""));
                }

                return new BindingSource(_serversDataTable, "");
            }
        }
        
        /// <summary>
        /// Blocks instantiation; all members are reached through the type name.
        /// </summary>
        private Util(){}

        /// <summary>
        /// An explicit static constructor, even an empty one, makes the static field initializers
        /// run when the class is first used, not at an earlier point of the runtime's choosing.
        /// </summary>
        static Util()
        {
        }
    }
}
