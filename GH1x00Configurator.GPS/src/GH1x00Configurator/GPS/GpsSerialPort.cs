using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using GH1x00Configurator.Common.DB;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.Common.TrackLog;
using GH1x00Configurator.Common.TrackLog.Data;
using GH1x00Configurator.GPS.Protocol;
using GH1x00Configurator.GPS.Protocol.Messages;
using GH1x00Configurator.GPS.Protocol.TrackLog;
using GH1x00Configurator.GPS.Protocol.YModem;
using Constants = GH1x00Configurator.GPS.Protocol.Constants;

namespace GH1x00Configurator.GPS
{
    /// <summary>
    /// Talks to the tracker over its serial port: writes a request ("#CMD\r" or a section line) and
    /// reads the answer line by line until the device ends it with "OK\r" or "ERROR\r". The port is
    /// read synchronously (ReadTo with the port timeout); one request at a time.
    /// </summary>
    public class GpsSerialPort
    {
        private static readonly GpsSerialPort _instance = new GpsSerialPort();

        private static readonly Regex ImeiRegex = new Regex(@"IMEI:(?<imei>\d+)", RegexOptions.CultureInvariant);
        private static readonly Regex ErrorParametersRegex = new Regex(@"ERR:(?<params>\d+(,\d+)*)", RegexOptions.CultureInvariant);

        /// <summary>
        /// The device holds profiles 0 to 3 (Config0..Config3).
        /// </summary>
        private const int MaxProfiles = 4;

        private readonly System.IO.Ports.SerialPort _port = new System.IO.Ports.SerialPort();
        private readonly Dictionary<Guid, AsyncOperation> _trackLogTasks = new Dictionary<Guid, AsyncOperation>();
        private bool _connected;
        private int _timeout = 3000;

        public event ConfigurationReceivedEventHandler ConfigurationReceived;
        public event ProgressChangedEventHandler ConfigurationProgressChanged;
        public event TrackLogCompletedEventHandler TrackLogReceived;
        public event TrackLogProgressChangedEventHandler TrackLogProgressChanged;
        public event TrackLogProgressUpdateEventHandler TrackLogProgressUpdate;
        public event EventHandler<GpsErrorEventArgs> Error;

        private GpsSerialPort()
        {
            _port.ReadTimeout = _port.WriteTimeout = _timeout;
        }

        public static GpsSerialPort Instance
        {
            get { return _instance; }
        }

        public static string GetAppMyDocumentsRoot()
        {
            return ConfigManager.GetAppMyDocumentsRoot();
        }

        #region Port settings

        public System.IO.Ports.SerialPort SerialPort
        {
            get { return _port; }
        }

        public string PortName
        {
            get { return _port.PortName; }
            set { _port.PortName = value; }
        }

        public int BaudRate
        {
            get { return _port.BaudRate; }
            set { _port.BaudRate = value; }
        }

        public int DataBits
        {
            get { return _port.DataBits; }
            set { _port.DataBits = value; }
        }

        public Parity Parity
        {
            get { return _port.Parity; }
            set { _port.Parity = value; }
        }

        public StopBits StopBits
        {
            get { return _port.StopBits; }
            set { _port.StopBits = value; }
        }

        /// <summary>
        /// Read and write timeout of the port, in milliseconds.
        /// </summary>
        public int Timeout
        {
            get { return _timeout; }
            set { _timeout = _port.ReadTimeout = _port.WriteTimeout = value; }
        }

        #endregion

        #region Entered codes (kept for the dialogs that ask for them)

        public string SimPin { get; set; }

        public string SimPuk { get; set; }

        public string GhNewPsw { get; set; }

        public string GhOldPsw { get; set; }

        /// <summary>
        /// When set, the next SendConfiguration of the main sections also changes the device password
        /// to GhNewPsw.
        /// </summary>
        public bool Enable_writeGhPsw { get; set; }

        public bool Enable_writePin { get; set; }

        public bool Write_pkpn { get; set; }

        public GHStatus ghStatus { get; set; }

        #endregion

        #region Connection

        public bool IsConnected
        {
            get { return _connected && _port.IsOpen; }
        }

        /// <summary>
        /// Set while a YModem transfer owns the port.
        /// </summary>
        public bool WaitingForData { get; set; }

        /// <summary>
        /// Set to stop the YModem transfer of a track log.
        /// </summary>
        public bool YModemCanceled { get; set; }

        /// <summary>
        /// Opens the port named in PortName and asks for the firmware version; the port counts as a
        /// tracker only when the device answers OK.
        /// </summary>
        public bool Connect()
        {
            lock (this)
            {
                try
                {
                    if (!_port.IsOpen)
                        _port.Open();
                    _connected = IsOk(Request(new VersionRequestMessage()));
                }
                catch (Exception)
                {
                    // A port that cannot be opened or does not answer is not a tracker.
                    _connected = false;
                }

                if (!_connected && _port.IsOpen)
                    _port.Close();
                return _connected;
            }
        }

        public void Disconnect()
        {
            lock (this)
            {
                _connected = false;
                if (_port.IsOpen)
                    _port.Close();
            }
        }

        /// <summary>
        /// The device is gone: closing its port may fail, which is of no further interest.
        /// </summary>
        public void DisconnectAfterDeviceRemoval()
        {
            _connected = false;
            try
            {
                _port.Close();
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// Throws when the device does not answer.
        /// </summary>
        public void Ping()
        {
            Request(new VersionRequestMessage());
        }

        #endregion

        #region Device

        public Version GetVersion()
        {
            string answer = Request(new VersionRequestMessage());
            return IsOk(answer) ? new ProtocolVersionResponseMessage(answer).Version : null;
        }

        public Version GetProtocolVersion()
        {
            string answer = Request(new ProtocolVersionRequestMessage());
            return IsOk(answer) ? new ProtocolVersionResponseMessage(answer).Version : null;
        }

        /// <summary>
        /// "#GET:IMEI\r", answered "IMEI:&lt;digits&gt;"; null when the device gives none.
        /// </summary>
        public string GetImei()
        {
            string answer = Request(string.Format(CultureInfo.InvariantCulture, "{0}GET{1}IMEI{2}",
                                                  Constants.RequestStart, Constants.CommandSeperator, Constants.LineEndingChar));
            Match match = ImeiRegex.Match(answer);
            return IsOk(answer) && match.Success ? new ImeiResponseMessage(match.Groups["imei"].Value).Imei : null;
        }

        public GHStatus GetGHStatus()
        {
            var response = MessageParser<GHStatusParser>.ParseMessage(Request(new GHStatusRequestMessage())) as GHStatusResponseMessage;
            return response != null ? response.GHStatus : new GHStatus(GHPinStatus.Undefined, -1);
        }

        /// <summary>
        /// Sends the device password; true when the device accepts it.
        /// </summary>
        public bool SetPin(string pin)
        {
            return IsOk(Request(new SetGhPswRequest(pin)));
        }

        /// <summary>
        /// Sends the unlock code of a device locked after too many wrong passwords.
        /// </summary>
        public bool SetPuk(string puk)
        {
            return IsOk(Request(new SetGHUnlockRequest(puk)));
        }

        public bool PlayRingtone(int ringtoneId)
        {
            return IsOk(Request(new RingtonePlayRequestMessage(ringtoneId)));
        }

        public bool StopRingtone()
        {
            return IsOk(Request(new RingtonePlayRequestMessage()));
        }

        /// <summary>
        /// "SCAN_RF\r": the IDs of the RF zones the device receives now, one a line; null when refused.
        /// </summary>
        public string[] ScanRf()
        {
            string answer = Request(new ScanRfRequestMessage());
            return IsOk(answer)
                ? Array.FindAll(answer.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries), line => line != "OK")
                : null;
        }

        /// <summary>
        /// Restores the factory configuration.
        /// </summary>
        public bool Reset()
        {
            return IsOk(Request(new ResetRequestMessage()));
        }

        public void Restart()
        {
            Request(new RestartRequestMessage());
        }

        #endregion

        #region Configuration

        /// <summary>
        /// Reads the password state, the main sections (#GH+MAIN=0), the factory main sections
        /// (#GH+MAIN=1) and the profiles (#READ:CFGn) until the device refuses one, on a pool thread.
        /// ConfigurationProgressChanged and ConfigurationReceived are raised on the caller's context.
        /// Nothing more is read while the device waits for its password.
        /// </summary>
        public void ReadConfigurationAsync(Guid taskId)
        {
            AsyncOperation operation = AsyncOperationManager.CreateOperation(taskId);
            ThreadPool.QueueUserWorkItem(delegate
            {
                GHStatus status = null;
                ConfigMessages main = null, defaultMain = null;
                var profiles = new List<ConfigMessages>();
                Exception error = null;
                try
                {
                    status = GetGHStatus();
                    if (status.GHPinStatus == GHPinStatus.Ready)
                    {
                        main = ReadSections(new MainRequestMessage(0), new MainConfigurationParser());
                        if (main == null)
                            throw new IOException("The device refused to send its main configuration.");
                        operation.Post(ReportConfigurationProgress, new ProgressChangedEventArgs(10, taskId));
                        defaultMain = ReadSections(new MainRequestMessage(1), new MainConfigurationParser());
                        operation.Post(ReportConfigurationProgress, new ProgressChangedEventArgs(20, taskId));

                        for (int n = 0; n < MaxProfiles; n++)
                        {
                            ConfigMessages profile = ReadSections(new ReadRequestMessage(n), new ConfigurationParser());
                            if (profile == null)
                                break;
                            profiles.Add(profile);
                            operation.Post(ReportConfigurationProgress, new ProgressChangedEventArgs(20 + (n + 1) * 80 / MaxProfiles, taskId));
                        }
                    }
                }
                catch (Exception exception)
                {
                    error = exception;
                    operation.Post(ReportError, new GpsErrorEventArgs(exception));
                }

                operation.PostOperationCompleted(
                    state => { if (ConfigurationReceived != null) ConfigurationReceived(this, (ConfigurationReceivedEventArgs)state); },
                    new ConfigurationReceivedEventArgs(status, main, defaultMain, profiles.ToArray(), error, taskId));
            });
        }

        /// <summary>
        /// Writes the main sections; errors maps the code of each refused section to the parameter
        /// numbers the device named. True when the device accepted every section.
        /// </summary>
        public bool SendConfiguration(ConfigMessages main, out int okCount, out int errorCount, out Dictionary<string, List<int>> errors)
        {
            lock (this)
            {
                // Reading the main sections makes them the target of the writes that follow.
                Request(new MainRequestMessage(0));
                bool result = WriteSections(main, out okCount, out errorCount, out errors);
                if (Enable_writeGhPsw && IsOk(Request(new ChGhPswRequest(GhNewPsw))))
                    Enable_writeGhPsw = false;
                return result;
            }
        }

        /// <summary>
        /// Writes the sections of profile n: #GET:CFGn selects it, #SAVE:CFGn stores it.
        /// </summary>
        public bool SendConfiguration(int n, ConfigMessages messages, out int okCount, out int errorCount, out Dictionary<string, List<int>> errors)
        {
            lock (this)
            {
                if (!IsOk(Request(new GetCfgRequestMessage(n))))
                    throw new IOException(string.Format(CultureInfo.InvariantCulture, "The device has no profile {0}.", n));
                bool result = WriteSections(messages, out okCount, out errorCount, out errors);
                return IsOk(Request(new SaveConfigurationRequest(n))) && result;
            }
        }

        private bool WriteSections(ConfigMessages messages, out int okCount, out int errorCount, out Dictionary<string, List<int>> errors)
        {
            okCount = errorCount = 0;
            errors = new Dictionary<string, List<int>>();
            foreach (ConfigMessage message in messages)
            {
                string answer = Request(new SetConfigRequestMessage(message));
                if (IsOk(answer))
                {
                    okCount++;
                    continue;
                }

                errorCount++;
                var parameters = new List<int>();
                Match match = ErrorParametersRegex.Match(answer);
                if (match.Success)
                {
                    foreach (string number in match.Groups["params"].Value.Split(','))
                        parameters.Add(int.Parse(number, CultureInfo.InvariantCulture));
                }

                errors[message.FormatedCode] = parameters;
            }

            return errorCount == 0;
        }

        /// <summary>
        /// Null when the device answers ERROR.
        /// </summary>
        private ConfigMessages ReadSections(IRequestMessage request, IMessageParser parser)
        {
            var sections = parser.ParseMessage(Request(request)) as IConfigResposeMessageCollection;
            return sections != null ? sections.ConfigurationMessages : null;
        }

        private void ReportConfigurationProgress(object state)
        {
            if (ConfigurationProgressChanged != null)
                ConfigurationProgressChanged(this, (ProgressChangedEventArgs)state);
        }

        private void ReportError(object state)
        {
            if (Error != null)
                Error(this, (GpsErrorEventArgs)state);
        }

        #endregion

        #region Track logs

        /// <summary>
        /// Fetches track log file log.00N (N = logType) by YModem and turns its records into rows, on a
        /// pool thread; the events are raised on the caller's context.
        /// </summary>
        public void ReadTrackLogAsync(int logType, Guid taskId)
        {
            AsyncOperation operation = AsyncOperationManager.CreateOperation(taskId);
            lock (_trackLogTasks)
                _trackLogTasks[taskId] = operation;
            YModemCanceled = false;

            ThreadPool.QueueUserWorkItem(delegate
            {
                TrackLogHeader header = null;
                DataTable data = null;
                Exception error = null;
                string name = string.Format(CultureInfo.InvariantCulture, "log.{0:D3}", logType);
                try
                {
                    operation.Post(ReportTrackLogUpdate, new TrackLogProgressUpdateEventArgs(0, name));
                    string file = new FileReceiver().RecieveFileInternal(name);
                    data = TrackLogConverter.GetDataTable();
                    DateTime from = DateTime.MaxValue, to = DateTime.MinValue;
                    if (file != null)
                    {
                        string[] records = File.ReadAllLines(file, Encoding.ASCII);
                        File.Delete(file);
                        for (int i = 0; i < records.Length && !YModemCanceled; i++)
                        {
                            // A record holds at least its header "yyyy.MM.dd HH:mm:ss,M".
                            LogEntry entry = records[i].Length > 20 ? new LogData(records[i]).LogEntry : null;
                            if (entry != null)
                            {
                                data.Rows.Add(TrackLogConverter.LogEntryToDataRow(data, entry));
                                if (entry.Date < from) from = entry.Date;
                                if (entry.Date > to) to = entry.Date;
                                operation.Post(ReportTrackLogProgress, new TrackLogProgressChangedEventArgs(data.Rows.Count));
                            }

                            operation.Post(ReportTrackLogUpdate, new TrackLogProgressUpdateEventArgs((i + 1) * 100 / records.Length, name));
                        }
                    }
                    else if (!YModemCanceled)
                        throw new IOException(string.Format(CultureInfo.InvariantCulture, "The track log {0} could not be read.", name));

                    data.AcceptChanges();
                    header = new TrackLogHeader(GetImei(), DateTime.Now, from, to, data.Rows.Count);
                }
                catch (Exception exception)
                {
                    error = exception;
                    operation.Post(ReportError, new GpsErrorEventArgs(exception));
                }

                bool cancelled;
                lock (_trackLogTasks)
                    cancelled = !_trackLogTasks.Remove(taskId) || YModemCanceled;
                operation.PostOperationCompleted(
                    state => { if (TrackLogReceived != null) TrackLogReceived(this, (TrackLogCompletedEventArgs)state); },
                    new TrackLogCompletedEventArgs(header, data, error, cancelled, taskId));
            });
        }

        public void CancelTrackLogAsync(Guid taskId)
        {
            lock (_trackLogTasks)
            {
                if (_trackLogTasks.Remove(taskId))
                    YModemCanceled = true;
            }
        }

        /// <summary>
        /// Deletes track log file log.00N on the device; -1 deletes all three logs.
        /// </summary>
        public OpCompletionStatus DeleteTrackLog(int logType)
        {
            var logs = logType == -1
                           ? new[] { (int)LogType.EventPoints, (int)LogType.PeriodicalPoints, (int)LogType.AlarmPoints }
                           : new[] { logType };
            int deleted = 0;
            try
            {
                foreach (int log in logs)
                {
                    if (IsOk(Request(string.Format(CultureInfo.InvariantCulture, "{0}del{1}log.{2:D3}{3}",
                                                   Constants.RequestStart, Constants.CommandSeperator, log, Constants.LineEndingChar))))
                        deleted++;
                }
            }
            catch (TimeoutException)
            {
                return OpCompletionStatus.NORESPONSE;
            }

            return deleted == logs.Length ? OpCompletionStatus.OK
                   : deleted == 0 ? OpCompletionStatus.ERROR : OpCompletionStatus.OKWITHERRORS;
        }

        private void ReportTrackLogUpdate(object state)
        {
            if (TrackLogProgressUpdate != null)
                TrackLogProgressUpdate(this, (TrackLogProgressUpdateEventArgs)state);
        }

        private void ReportTrackLogProgress(object state)
        {
            if (TrackLogProgressChanged != null)
                TrackLogProgressChanged(this, (TrackLogProgressChangedEventArgs)state);
        }

        #endregion

        #region Request and answer

        private string Request(IRequestMessage request)
        {
            return Request(request.Request);
        }

        /// <summary>
        /// Writes the request and reads answer lines until the last one is "OK\r" or "ERROR\r".
        /// Throws TimeoutException when the device stops answering first.
        /// </summary>
        private string Request(string request)
        {
            lock (this)
            {
                _port.DiscardInBuffer();
                _port.Write(request);
                var answer = new StringBuilder();
                while (true)
                {
                    answer.Append(_port.ReadTo(Constants.LineEndingChar)).Append(Constants.LineEndingChar);
                    string text = answer.ToString();
                    string last = text.Substring(text.LastIndexOf('\n') + 1);
                    if (last == ConfigMessage.CONFIRM_MSG || last == ConfigMessage.ERROR_MSG)
                        return text;
                }
            }
        }

        private static bool IsOk(string answer)
        {
            return answer.EndsWith(ConfigMessage.CONFIRM_MSG, StringComparison.Ordinal);
        }

        #endregion
    }
}
