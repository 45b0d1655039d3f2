/*
 * Holds one configuration profile: a ConfigMessages set plus two DataTables, requests and SMS
 * templates, derived from it. Profiles come only from CreateNew, which names them with a fresh
 * GUID, or from Clone, and both start on the default configuration. SetConfiguration swaps the
 * message set, and FillMainTables must then be called, because nothing refreshes the tables
 * automatically. Rows are matched by Id and then updated or appended, and rows whose Id no longer
 * appears stay in place.
 */
using System;
using System.Data;
using System.Linq;
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Common
{ 
    public class Profile : ICloneable
    {
        /// <summary>
        /// Each Profile instance holds its own configuration. Constructing or cloning a profile
        /// sets the new instance's configuration to the default.
        /// </summary>
        private ConfigMessages _configMessages;
        private string _internalName = string.Empty;
        private int _profileNumber = 1;
        /// <summary>
        /// Starts with no columns. The first fill replaces it with a new table from
        /// CreateRequestsTable, so a reference taken from Requests before that still points at the
        /// old, empty table.
        /// </summary>
        private DataTable _requests = new DataTable();
        /// <summary>
        /// The reference is read-only: columns are added in place and the SmsTemplates setter
        /// copies values into it, so anything bound to this object keeps seeing it.
        /// </summary>
        private readonly DataTable _smsTemplates = new DataTable();
        /// <summary>
        /// When set, replaces the configuration's SF messages as the source for the SMS templates
        /// table.
        /// </summary>
        public ConfigMessages SmsTemp;

        private Profile()
        {
            _configMessages = new ConfigMessages();
            ResetConfiguration();
        }

        /// <summary>
        /// Leaves the profile on the default configuration, with a GUID string as the name that
        /// ToString returns.
        /// </summary>
        internal static Profile CreateNew()
        {
            Profile profile = new Profile
                       {
                           _internalName = NewInternalName()
                       };
            profile.ResetConfiguration();
            return profile;
        }

        public int ProfileNumber
        {
            get
            {
                return _profileNumber;
            }
            set
            {
                _profileNumber = value;
            }
        }

        public ConfigMessages ConfigMessages
        {
            get
            {
                return _configMessages;
            }
            set
            {
                _configMessages = value; 
            }
        }

        public DataTable Requests
        {
            get { return _requests; }
        }

        private void FillRequestsTable()
        {
            ConfigMessages configMessages;
            if (_configMessages != null)
                configMessages = _configMessages;
            else
                return;

            if (_requests.Columns.Count == 0)
                _requests = CreateRequestsTable();

            DataRow row;
            ConfigMessages msgs = configMessages.FindByType(ConfigMessageType.MainRqst);
            // Each MainRqst message supplies one row: parameters 0 to 6 map in order to Id, Name,
            // SmsFormatId, TaskId, PasswordProtected, TimeOut and LifeTime.
            foreach (ConfigMessage msg in msgs)
            {
                int reqId = msg.Parameters[0].ToInt32;
                // Columns are created by name only and so hold strings, which is why the filter
                // compares Id as quoted text, e.g. Id='5'.
                DataRow[] rows = _requests.Select(string.Format("Id='{0}'", reqId));
                if (rows.Length > 0)
                    row = rows[0];
                else
                {
                    row = _requests.NewRow(); 
                    _requests.Rows.Add(row);
                }

                row["Id"] = reqId;
                row["Name"] = msg.Parameters[1].ToString();
                row["SmsFormatId"] = msg.Parameters[2].ToString();
                row["TaskId"] = msg.Parameters[3].ToString();
                row["PasswordProtected"] = msg.Parameters[4].ToString();
                row["TimeOut"] = msg.Parameters[5].ToString();
                row["LifeTime"] = msg.Parameters[6].ToString().Replace("\r", "");
                // Every row touched by this fill is flagged Changed; untouched rows keep whatever
                // flag they had.
                row["Changed"] = true;
            }
        }

        private DataTable CreateRequestsTable()
        {
            return new DataTable("Requests")
            {
                Columns =
                   {
                       "Id",
                       "Name",
                       "SmsFormatId",
                       "TaskId",
                       "PasswordProtected",
                       "TimeOut",
                       "LifeTime",
                       "Changed"
                   }
            };
        }

        public DataTable SmsTemplates
        {
            get { return _smsTemplates; }
            set
            {
                // Rows beyond the incoming row count are first removed from the end, then missing
                // rows are appended blank. With 5 current rows and 3 incoming, indexes 4 and 3 go
                // and rows 0 to 2 are overwritten. Cells are copied by column index, so value must
                // not have more columns than this table.
                for (int i = _smsTemplates.Rows.Count - 1; i >= value.Rows.Count; i--)
                    _smsTemplates.Rows.Remove(_smsTemplates.Rows[i]);

                for (int j = 0; j < value.Rows.Count; j++)
                {
                    if (_smsTemplates.Rows.Count <= j)
                        _smsTemplates.Rows.Add(new object[] { });

                    for (int i = 0; i < value.Columns.Count; i++)
                        _smsTemplates.Rows[j][i] = value.Rows[j][i];
                }
            }
        }

        private void FillSmsTemplatesTable()
        {
            ConfigMessages configMessages;
            if (_configMessages != null)
                configMessages = _configMessages;
            else
                return;

            //If we provide sms messages directly use it 
            ConfigMessages smsFormats = SmsTemp ?? configMessages.FindByType(ConfigMessageType.SF);

            if (_smsTemplates.Columns.Count == 0)
                InitializeTemplatesTable();

            DataRow row;
            foreach (ConfigMessage smsFormat in smsFormats)
            {
                // Id comes from parameter 0 and Text from parameter 1's Value.
                int smsId = smsFormat.Parameters[0].ToUInt16;
                DataRow[] rows = _smsTemplates.Select(string.Format("Id='{0}'", smsId));
                if (rows.Length > 0)
                    row = rows[0];
                else
                {
                    row = _smsTemplates.NewRow();
                    _smsTemplates.Rows.Add(row);
                }

                row["Id"] = smsId;
                row["Text"] = smsFormat.Parameters[1].Value;

                string parameters = string.Empty;
                // Parameters from index 2 on are joined with commas, e.g. a format with parameters
                // 7, Text, 1, 5 gives "1,5"; a format with only two parameters gives an empty
                // string.
                for (int i = 2; i < smsFormat.Parameters.Count; i++)
                {
                    if (i > 2)
                        parameters += ",";
                    parameters += smsFormat.Parameters[i];
                }
                row["Parameters"] = parameters.Replace("\r", "");
            }
        }

        private void InitializeTemplatesTable()
        {
            _smsTemplates.Columns.Add("Id");
            _smsTemplates.Columns.Add("Text");
            _smsTemplates.Columns.Add("Parameters");
        }

        public bool SetConfiguration(ConfigMessages configuration)
        {
            // A null configuration is refused with false and the current one is kept; the tables
            // are not refilled here in either case.
            if (configuration == null)
                return false;

            _configMessages = configuration;
            return true;
        }

        public void FillMainTables()
        {
            FillSmsTemplatesTable();
            FillRequestsTable();
        }

        public bool ResetConfiguration()
        {
            // Always reports success.
            _configMessages = DefaultConfiguration.DefaultConfigurationLocal;

            return true;
        }

        public override string ToString()
        {
            return _internalName;
        }

        private static string NewInternalName()
        {
            return Guid.NewGuid().ToString();
        }

        public object Clone()
        {
            Profile profile = new Profile
            {
                _internalName = !string.IsNullOrEmpty(_internalName) ? string.Copy(_internalName) : " "
            };
            profile.ResetConfiguration();
            return profile;
        }
    }
}
