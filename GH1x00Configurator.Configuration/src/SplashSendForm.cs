/*
 * Sends a main message set and up to three numbered configuration sets to the device over the GPS
 * serial port, shows progress on a splash, then restarts the device. Construction first reads the
 * device's PIN state and prompts for a PIN or PUK if the device is waiting for one. OnLoad builds
 * the send routine, OnShown starts it on a background thread, and its completion callback closes
 * the form on the UI thread. The worker writes counters, error maps, the device status and any
 * caught exception into fields, which the caller reads through the public properties after the
 * form closes. Worker-side UI updates go through SetProgress.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;
using log4net;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.Common.GUI;
using GH1x00Configurator.GPS;
using GH1x00Configurator.Configuration.Properties;
using GH1x00Configurator.Common;
using System.Globalization;
using GH1x00Configurator.Common.DB;

namespace GH1x00Configurator.Configuration
{
    public partial class SplashSendForm : AsyncOpSplashForm
    {
        /// <summary>
        /// Matches SetProgress so the call can be posted to the UI thread again with both of its
        /// arguments.
        /// </summary>
        private delegate void SetProgressDelegate(string label, int progress);
        /// <summary>
        /// Built in OnLoad and started in OnShown, so it must be assigned before OnShown runs.
        /// </summary>
        private WaitCallback _waitCallback;
        /// <summary>
        /// Message sets to send; the worker skips any set that is null or empty.
        /// </summary>
        private ConfigMessages _main = null;
        private ConfigMessages _config1 = null;
        private ConfigMessages _config2 = null;
        private ConfigMessages _config3 = null;
        /// <summary>
        /// Exception caught on the worker thread and exposed through Error; null when the send
        /// finished without throwing.
        /// </summary>
        private Exception _error;
        /// <summary>
        /// Read in the constructor to decide whether to prompt for a PIN or PUK; ghStatus is read
        /// again on the worker after any entry, and only that later value is exposed.
        /// </summary>
        private GHStatus _initialGHStatus;
        private GHStatus ghStatus;
        private bool _result;

        /// <summary>
        /// Filled through the out argument of each SendConfiguration call; a map stays null when
        /// its set is skipped, and DetailedErrorSummary treats that as no errors.
        /// </summary>
        private Dictionary<string, List<int>> _mainErrors;
        private Dictionary<string, List<int>> _config1Errors;
        private Dictionary<string, List<int>> _config2Errors;
        private Dictionary<string, List<int>> _config3Errors;

        /// <summary>
        /// Running totals summed over all sent sets by the worker and read through the public
        /// properties after the form closes.
        /// </summary>
        private int sentWithOk = 0;
        private int sentWithError = 0;
        private int totalMessageCount = 0;

        /// <summary>
        /// Private so that every public constructor chains here, and the PIN or PUK prompt runs
        /// before the controls are created.
        /// </summary>
        private SplashSendForm()
        {
            _initialGHStatus = GpsSerialPort.Instance.GetGHStatus();
            switch (_initialGHStatus.GHPinStatus)
            {
                case GHPinStatus.WaitingForPin:
                    {
                        string pin = String.Empty;
                        using (EnterGHPinForm enterPinForm = new EnterGHPinForm(_initialGHStatus.LeftRetryCount))
                        {
                            if (enterPinForm.ShowDialog(Parent) == DialogResult.OK)
                            {
                                pin = enterPinForm.Pin;
                            }
                        }
                        // A cancelled dialog leaves the value empty, so nothing is sent and the
                        // device stays waiting, which the worker's status check then reports.
                        if (!string.IsNullOrEmpty(pin))
                        {
                            bool resultOk = GpsSerialPort.Instance.SetPin(pin);
                        }
                    }
                    break;
                case GHPinStatus.WaitingForPuk:
                    {
                        string puk = String.Empty;
                        using (EnterGHPukForm enterPukForm = new EnterGHPukForm())
                        {
                            if (enterPukForm.ShowDialog(Parent) == DialogResult.OK)
                            {
                                puk = enterPukForm.Puk;
                            }
                        }
                        if (!string.IsNullOrEmpty(puk))
                        {
                            bool resultOk = GpsSerialPort.Instance.SetPuk(puk);
                        }
                    }
                    break;
            }
            InitializeComponent();
        }

        public SplashSendForm(ConfigMessages main, ConfigMessages config1, ConfigMessages config2, ConfigMessages config3)
            : this()
        {
            _main = main;
            _config1 = config1;
            _config2 = config2;
            _config3 = config3;
        }

        public SplashSendForm(ConfigMessages main, ConfigMessages activeConfigMessages)
            : this()
        {
            _main = main;
            _config1 = _config2 = _config3 = null;
            // Puts the single active set into the slot that matches the active configuration
            // number, so only that numbered set is sent; any number other than 1, 2 or 3 leaves
            // all three slots null and only main is sent.
            switch (ConfigManager.Instance.ActiveConfigurationNum)
            {
                case 1:
                    _config1 = activeConfigMessages;
                    break;
                case 2:
                    _config2 = activeConfigMessages;
                    break;
                case 3:
                    _config3 = activeConfigMessages;
                    break;
            }
        }

        /// <summary>
        /// The worker is only built here; OnShown starts it once the form and its first progress
        /// text are on screen.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SetProgress(Resources.SendingConfigMsg, 0);
            _waitCallback = new WaitCallback(delegate(object state)
            {
                // The UI culture arrives as the worker's state, so resource strings used off the
                // UI thread match the form's language.
                Thread.CurrentThread.CurrentUICulture = state as CultureInfo;
                try
                {
                    bool resultOk = false; int okCount = 0, errorCount = 0;
                    ghStatus = GpsSerialPort.Instance.GetGHStatus();
                    resultOk |= ghStatus.GHPinStatus == GHPinStatus.Ready;
                    // If the device is still waiting for a PIN or PUK, the worker shows an error
                    // at full progress and returns, leaving _result false and the counters at
                    // zero; the caller can check GHStatus.
                    if (ghStatus.GHPinStatus != GHPinStatus.Ready)
                    {
                        SetProgress(Resources.ErrorTitle.ToUpper(), 100);
                        return;
                    }
                    // Send main
                    if (_main != null && _main.Count > 0)
                    {
                        // okCount and errorCount are reused and overwritten by each send, so each
                        // set's values are added to the running totals straight after its call.
                        resultOk |= GpsSerialPort.Instance.SendConfiguration(_main, out okCount, out errorCount, out _mainErrors);
                        if (resultOk){
                            totalMessageCount += _main.Count; 
                            sentWithOk += okCount;
                            sentWithError += errorCount;
                        }
                    }

			        // Update status
                    SetProgress(Resources.SendingConfigMsg, 25);

                    // Send config1
                    if (_config1 != null && _config1.Count > 0)
                    {
                        // Numbered sets pass their slot number, 1 to 3, as the first argument.
                        // Progress moves through 25, 50 and 75 after main and after each numbered
                        // set, whether or not that set was sent.
                        resultOk |= GpsSerialPort.Instance.SendConfiguration(1, _config1, out okCount, out errorCount, out _config1Errors);
                        if (resultOk) { 
                            totalMessageCount += _config1.Count;
                            sentWithOk += okCount;
                            sentWithError += errorCount;
                        }
                    }

			        // Update status
                    SetProgress(Resources.SendingConfigMsg, 50);

                    // Send config2
                    if (_config2 != null && _config2.Count > 0)
                    {
                        resultOk |= GpsSerialPort.Instance.SendConfiguration(2, _config2, out okCount, out errorCount, out _config2Errors);
                        if (resultOk) { 
                            totalMessageCount += _config2.Count;
                            sentWithOk += okCount;
                            sentWithError += errorCount;
                        }
                    }

			        // Update status
                    SetProgress(Resources.SendingConfigMsg, 75);

                    // Send config3
                    if (_config3 != null && _config3.Count > 0)
                    {
                        resultOk |= GpsSerialPort.Instance.SendConfiguration(3, _config3, out okCount, out errorCount, out _config3Errors);
                        if (resultOk) { 
                            sentWithOk += okCount;
                            sentWithError += errorCount;
                            totalMessageCount += _config3.Count;
                        }
                    }

                    // The device is restarted only after this three-second pause, while the
                    // restarting message stays on screen.
                    if (resultOk)
                    {
			            // Update status
			            SetProgress(Resources.RestartingMsg, 100);
                        // Make sure all changes in the UI get displayed right away
                        Application.DoEvents();

			            // Delay
			            Thread.Sleep(3000);

			            // Restart device
			            GpsSerialPort.Instance.Restart();
                    }

                    _result = resultOk;
                }
                catch (Exception ex)
                {
                    // The exception is kept instead of being rethrown; the completion callback
                    // still closes the form, so the caller checks Error after the dialog returns.
                    _error = ex;
                }
            });
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // BeginInvoke runs the worker on a thread pool thread, passing the current UI culture
            // as state. It calls Callback when the worker finishes, whether the worker returned
            // early or caught an exception.
            IAsyncResult asyncResult = _waitCallback.BeginInvoke(CultureInfo.CurrentUICulture, new AsyncCallback(Callback), null);
        }

        public Exception Error
        {
            get
            {
                return _error;
            }
        }

        public GHStatus GHStatus
        {
            get
            {
                return ghStatus;
            }
        }

        public int SentWithOk
        {
            get
            {
                return sentWithOk;
            }
        }
        public int SentWithError
        {
            get
            {
                return sentWithError;
            }
        }
        public int TotalCount
        {
            get
            {
                return totalMessageCount;
            }
        }

        /// <summary>
        /// True when the number of acknowledged messages equals the total and none failed; for
        /// example, 12 total, 12 ok and 0 errors gives true, while 12, 11 and 1 gives false. When
        /// nothing was counted, 0 equals 0 and the result is true.
        /// </summary>
        public bool SendWasSuccessfull
        {
            get
            {
                return ((totalMessageCount == sentWithOk) && (sentWithError == 0));
            }
        }

        /// <summary>
        /// Builds one block for each set that has errors: a heading (the main text, or the numbered
        /// format with 1 to 3), then one line per key. A key with indexes gets the Parameters text
        /// and its list, e.g. key K with [2, 5] gives "K " + Parameters + "2, 5, ", and an empty
        /// list leaves only the key and a space. The result is empty when no set recorded errors.
        /// </summary>
        public string DetailedErrorSummary
        {
            get
            {
                string resultMessage = string.Empty;
                if (_mainErrors != null && _mainErrors.Count > 0)
                {
                    resultMessage += Resources.ErrorsMain + Environment.NewLine;
                    foreach (var item in _mainErrors)
                        resultMessage += item.Key + " " + ((item.Value.Count > 0) ? (Resources.Parameters + ListToString(item.Value)) : String.Empty) + Environment.NewLine;
                }
                if (_config1Errors != null && _config1Errors.Count > 0)
                {
                    resultMessage += string.Format(Resources.ErrorsFormat, 1) + Environment.NewLine;
                    foreach (var item in _config1Errors)
                        resultMessage += item.Key + " " + ((item.Value.Count > 0) ? (Resources.Parameters + ListToString(item.Value)) : String.Empty) + Environment.NewLine;
                }
                if (_config2Errors != null && _config2Errors.Count > 0)
                {
                    resultMessage += string.Format(Resources.ErrorsFormat, 2) + Environment.NewLine;
                    foreach (var item in _config2Errors)
                        resultMessage += item.Key + " " + ((item.Value.Count > 0) ? (Resources.Parameters + ListToString(item.Value)) : String.Empty) + Environment.NewLine;
                }
                if (_config3Errors != null && _config3Errors.Count > 0)
                {
                    resultMessage += string.Format(Resources.ErrorsFormat, 3) + Environment.NewLine;
                    foreach (var item in _config3Errors)
                        resultMessage += item.Key + " " + ((item.Value.Count > 0) ? (Resources.Parameters + ListToString(item.Value)) : String.Empty) + Environment.NewLine;
                }
                return resultMessage;
            }
        }

        /// <summary>
        /// Appends each value followed by a comma and a space, so [2, 5] becomes "2, 5, " and an
        /// empty list gives an empty string.
        /// </summary>
        private string ListToString(List<int> list)
        {
            string result = String.Empty;
            foreach (int i in list)
                result = result + i + ", ";
            return result;
        }

        /// <summary>
        /// When called from the worker, it posts itself to the UI thread with BeginInvoke and
        /// returns without waiting. On the UI thread it sets the label and the bar directly.
        /// Callers pass progress values from 0 to 100.
        /// </summary>
        private void SetProgress(string label, int progress)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new SetProgressDelegate(SetProgress), label, progress);
            }
            else
            {
                Label.Text = label;
                ProgressBar.Value = progress;
            }
        }

        /// <summary>
        /// Runs on the worker's thread when the send finishes and posts Close to the UI thread,
        /// because a form can only be closed from the thread that created it.
        /// </summary>
        private void Callback(IAsyncResult asyncResult)
        {
            MethodInvoker method = this.Close;
            if (InvokeRequired)
            {
                BeginInvoke(method);
            }
            else
            {
                method();
            }
        }
    }
}
