/*
 * Binds the device's notification settings to this wizard page's controls and lets the user
 * preview a ringtone on the connected device. SetConfigMessages ties the checkboxes, sliders and
 * melody list to parameters of the NTFY and MainSnd messages, converting bit masks and "0"/"1"
 * strings along the way. The play button alternates between playing and stopping the selected
 * melody through GpsSerialPort. While a melody plays, a background thread waits for that melody's
 * length and then resets the button on the UI thread; stopMode and whileThread carry state between
 * the click handler and that thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.Configuration.Properties;
using GH1x00Configurator.GPS;
using Jalterex.Windows.Forms;

namespace GH1x00Configurator.Configuration.Wizard
{
    public partial class NotificationPage : WizardPage
    {
        private PictureBox pictureBox;
        private Label labelWarning;
        /// <summary>
        /// Last byte read from NTFY Parameters[0], shared by the vibration and low-battery
        /// bindings; each Parse changes only its own bit and writes back the whole byte, so the
        /// other setting is preserved.
        /// </summary>
        private byte _outMask;
        /// <summary>
        /// Melody item captured on click so the background thread can look up its duration without
        /// touching the combo box.
        /// </summary>
        private object currValueMelodyComboBox = null;
        /// <summary>
        /// Playback length in seconds, keyed by the combo box item objects themselves.
        /// </summary>
        private Dictionary<object, int> timeMelodys = new Dictionary<object, int>();
        private Button playRingtoneButton;
        /// <summary>
        /// 0 while the button offers Play, 1 while it offers Stop.
        /// </summary>
        private int stopMode = 0;
        /// <summary>
        /// Keeps the background wait running; clearing it ends the wait early.
        /// </summary>
        private bool whileThread;

        public NotificationPage()
        {
        }

        public NotificationPage(Form owner)
            : base(owner)
        {
        }

        protected override void InitializePage()
        {
            base.InitializePage();
            // The duration table reads combo box items, so it must be filled after
            // InitializeComponent creates them; Dictionary.Add throws if two localized item texts
            // are equal.
            InitializeComponent();
            // Passes a newline as the format argument so the resource text can break across lines.
            labelWarning.Text = String.Format(Resources.WarningSMSSound2, Environment.NewLine);
            timeMelodys.Add(melodyComboBox.Items[0], 45);
            timeMelodys.Add(melodyComboBox.Items[1], 20);
            timeMelodys.Add(melodyComboBox.Items[2], 15);
            timeMelodys.Add(melodyComboBox.Items[3], 25);
            timeMelodys.Add(melodyComboBox.Items[4], 30);
            timeMelodys.Add(melodyComboBox.Items[5], 5);
            timeMelodys.Add(melodyComboBox.Items[6], 20);
            timeMelodys.Add(melodyComboBox.Items[7], 15); 
            timeMelodys.Add(melodyComboBox.Items[8],  6);
        }
        public override void SetConfigMessages(ConfigMessages configMessages)
        {
            base.SetConfigMessages(configMessages);
            var mo2Notify = configMessages.FindFirstByType(ConfigMessageType.NTFY);
            // If the message is absent or has another parameter count, the checkboxes keep
            // whatever bindings they already had.
            if (mo2Notify != null)
            {
                if (mo2Notify.Parameters.Count == 2)
                {
                    var bindingVibr = new Binding("Checked", mo2Notify.Parameters[0], "Value");

                    bindingVibr.Format += delegate(object sender, ConvertEventArgs e)
                    {
                        _outMask = Convert.ToByte(e.Value);
                        // Bit 64 is vibration; for a stored value of 65 both vibration (64) and
                        // low battery (1) show checked.
                        e.Value = ((_outMask & 64) == 64) ? true : false;
                    };
                    bindingVibr.Parse += delegate(object sender, ConvertEventArgs e)
                    {
                        if ((bool)e.Value)
                        {
                            // Sets bit 64, e.g. mask 1 becomes 65.
                            e.Value = _outMask |= 64;
                        }
                        else
                        {
                            // 191 clears only bit 64, so 65 becomes 1.
                            e.Value = _outMask &= 191;
                        }
                    };
                    vibrationCheckBox.DataBindings.Clear();
                    vibrationCheckBox.DataBindings.Add(bindingVibr);
                    // Writes to the parameter on every toggle instead of waiting for validation.
                    vibrationCheckBox.DataBindings[0].DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;

                    var bindingLowBatt = new Binding("Checked", mo2Notify.Parameters[0], "Value");

                    bindingLowBatt.Format += delegate(object sender, ConvertEventArgs e)
                    {
                        _outMask = Convert.ToByte(e.Value);
                        e.Value = ((_outMask & 1) == 1) ? true : false;
                    };
                    bindingLowBatt.Parse += delegate(object sender, ConvertEventArgs e)
                    {
                        if ((bool)e.Value)
                        {
                            e.Value = _outMask |= 1;
                        }
                        else
                        {
                            // 254 clears only bit 0, so 65 becomes 64.
                            e.Value = _outMask &= 254;
                        }
                    };
                    lowBattCheckBox.DataBindings.Clear();
                    lowBattCheckBox.DataBindings.Add(bindingLowBatt);
                    lowBattCheckBox.DataBindings[0].DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
                }
            }

            var ringNotify = configMessages.FindFirstByType(ConfigMessageType.MainSnd);
            if (ringNotify != null)
            {
                // Only parameters 0, 1, 3, 4 and 5 are used, but all eight must be present.
                if (ringNotify.Parameters.Count == 8)
                {
                    ringLevelTrackBar.DataBindings.Clear();
                    ringLevelTrackBar.DataBindings.Add("Value", ringNotify.Parameters[0], "Value");
                    speakerLevelTrackBar.DataBindings.Clear();
                    speakerLevelTrackBar.DataBindings.Add("Value", ringNotify.Parameters[1], "Value");
                    melodyComboBox.DataBindings.Clear();
                    // The stored value is the melody's position in the nine-item list, also passed
                    // to PlayRingtone.
                    melodyComboBox.DataBindings.Add("SelectedIndex", ringNotify.Parameters[3], "Value");

                    // These parameters hold "0"/"1" strings; NotifyBinding_Format and
                    // NotifyBinding_Parse convert them to and from bool.
                    var bindingSmsIn = new Binding("Checked", ringNotify.Parameters[4], "Value");
                    smsInNotificationCheckBox.DataBindings.Clear();
                    bindingSmsIn.Format += NotifyBinding_Format;
                    bindingSmsIn.Parse += NotifyBinding_Parse;
                    smsInNotificationCheckBox.DataBindings.Add(bindingSmsIn);
                    smsInNotificationCheckBox.DataBindings[0].DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;

                    var bindingSmsOut = new Binding("Checked", ringNotify.Parameters[5], "Value");
                    smsOutNotificationCheckBox.DataBindings.Clear();
                    bindingSmsOut.Format += NotifyBinding_Format;
                    bindingSmsOut.Parse += NotifyBinding_Parse;
                    smsOutNotificationCheckBox.DataBindings.Add(bindingSmsOut);
                    smsOutNotificationCheckBox.DataBindings[0].DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;

                }
            }
            // ValueChanged only fires when binding changes the value, so the labels are refreshed
            // directly here.
            ringLevelLabel.Text = ringLevelTrackBar.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            speakerLevelLabel.Text = speakerLevelTrackBar.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
        private void ringLevelTrackBar_ValueChanged(object sender, EventArgs e)
        {
            ringLevelLabel.Text = ringLevelTrackBar.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
        private void speakerLevelTrackBar_ValueChanged(object sender, EventArgs e)
        {
            speakerLevelLabel.Text = speakerLevelTrackBar.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        void NotifyBinding_Format(object sender, ConvertEventArgs e)
        {
            // Leaves the value untouched unless a string is bound to a bool property.
            if (e.DesiredType != typeof(bool) ||
                e.Value.GetType() != typeof(String)) return;

            // Any nonzero number reads as checked, e.g. "2" gives true; a non-numeric string makes
            // int.Parse throw.
            e.Value = int.Parse(e.Value.ToString()) == 0 ? false : true;
        }
        void NotifyBinding_Parse(object sender, ConvertEventArgs e)
        {
            if (e.DesiredType != typeof(String) ||
                e.Value.GetType() != typeof(bool)) return;

            // Writes back only "1" or "0", whatever number was read.
            e.Value = ((bool)e.Value) ? "1" : "0";
        }

        /// <summary>
        /// Runs on a background thread started by playRingtoneButton_Click.
        /// </summary>
        private void TimeoutStopMelody()
        {
            int interval = 10;

            // A missing key makes TryGetValue set interval to 0, so the wait ends at once.
            timeMelodys.TryGetValue(currValueMelodyComboBox, out interval);

            DateTime start = DateTime.Now;

            TimeSpan elapsed = new TimeSpan();

            // Busy-waits on the clock; e.g. the sixth melody (5 seconds) ends after 5 s unless
            // whileThread is cleared first.
            do
            {
                elapsed = DateTime.Now.Subtract(start);
            } while (whileThread && elapsed.TotalSeconds < interval);
            // Skips the reset if the user already pressed Stop, which set stopMode back to 0.
            if (stopMode == 1)
            {
                MethodInvoker _delegate = delegate()
                {
                    SetButtonPlay();
                };
                try
                {
                    // Invoke runs the reset on the UI thread; errors from a disposed page or a
                    // missing handle are ignored.
                    this.Invoke(_delegate);
                }
                catch (ObjectDisposedException)
                {
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        private void SetButtonPlay()
        {
            stopMode = 0;
            playRingtoneButton.Text = Resources.PlayMelody;
            // Lets a waiting TimeoutStopMelody leave its loop.
            whileThread = false;
        }

        private void SetButtonStop()
        {
            playRingtoneButton.Text = Resources.StopMelody;
            stopMode = 1;
        }

        private void playRingtoneButton_Click(object sender, EventArgs e)
        {
            bool result = false;
            whileThread = true;

            // Captured before the thread starts so TimeoutStopMelody sees the item being played.
            currValueMelodyComboBox = melodyComboBox.Items[melodyComboBox.SelectedIndex];

            Thread thr = new Thread(new ThreadStart(TimeoutStopMelody));

            // When no device is connected, the click does nothing and the button keeps its state.
            if (GpsSerialPort.Instance.IsConnected)
            {
                if (stopMode == 0)
                {
                    // The button switches to Stop before PlayRingtone returns, and the timeout
                    // thread starts even if playback failed, so the button later resets itself.
                    SetButtonStop();

                    result = GpsSerialPort.Instance.PlayRingtone(melodyComboBox.SelectedIndex);

                    thr.Start();
                }
                else
                {
                    // Stopping resets the button and ends any running wait before the device is
                    // told to stop.
                    SetButtonPlay();

                    result = GpsSerialPort.Instance.StopRingtone();
                }

                // A failed play or stop shows the same error message.
                if (!result)
                {
                    RtlAwareMessageBox.Show(this, Resources.RingtonePlayingError, Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
