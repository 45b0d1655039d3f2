using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using GH1x00Configurator.DataStorage;
using GH1x00Configurator.GSM;
using GH1x00Configurator.Common.GUI;
using GH1x00Configurator.Common.Messages;
using SMSMenu.Properties;
using Jalterex.Logging;
using System.Reflection;
using System.Text;
using GH1x00Configurator.Common;

namespace SMSMenu.GUI
{
    public partial class SmsCommands : BasePanel
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private const string GET_FIX = "FIX?";
        private const string ALARM_START = "ALARM ON";
        private const string ALARM_STOP = "ALARM OFF";
        private const string TRACK_ON = "SMSTRACK ON";
        private const string TRACK_OFF = "SMSTRACK OFF";
        private const string CF = "CF";
        private const string SPY = "SPY";
        private const string GET_INF = "INF?";
        private const string RST = "RST";
        private const string TRACK = "TRACK?";
        // Get geofence
        private const string GET_GEO = "GEO?";

        /// <summary>
        /// Balloon limits: text width in characters, and display time in milliseconds.
        /// </summary>
        private const int notifyIconBalloonTipTextWidth = 50;
        private const int notifyIconBalloonTipShowTime = 10000;
        /// <summary>
        /// The last response shown in each group box. clear nulls them, and
        /// SetDateFromDateTimePicker reads them.
        /// </summary>
        private ISmsResponse lastSmsFixture;
        private ISmsResponse lastSmsAlarm;
        private ISmsResponse lastSmsSystemInfo;
        private ISmsResponse lastSmsGeofence;
         

        public event EventHandler RequestButtonPressed;
        private event EventHandler<ShowPinOnMapEventArgs> _showPinOnMap;
        /// <summary>
        /// Subscribers get map-link clicks from all four response panels.
        /// </summary>
        public event EventHandler<ShowPinOnMapEventArgs> ShowPinOnMap
        {
            add { _showPinOnMap += value; }
            remove { _showPinOnMap -= value; }
        }
        private ISmsStorage smsStorage = StorageAccess.GetSmsStorage();
        private DateTime laterDateSms;
        /// <summary>
        /// Rebuilt on every findLastSmsResponses call, one entry per response type.
        /// </summary>
        private Dictionary<SmsResponseType, ISmsResponse> lastSmsResponses;
        private readonly int minGroupBoxHeight;
        private readonly int panel1ExtraHeight;

        public SmsCommands()
        {
            InitializeComponent();

            // Read right after InitializeComponent, before any resize, so this is the designer
            // height. getGroupBoxHeight uses it as the floor.
            minGroupBoxHeight = positionGroupBox.Height;
            // Height of panel1 from the top of flowLayoutPanel to its bottom. Example: panel1 300
            // px with the flow panel at Y=40 gives 260.
            panel1ExtraHeight = panel1.Height - flowLayoutPanel.Location.Y;

            // The default range is the last month.
            dateFromDateTimePicker.Value = DateTime.Now.AddMonths(-1);
            // Index 0 is selected right away so CFButton_Click never sees SelectedIndex -1.
            cfComboBox.Items.AddRange(new object[] { 1, 2, 3, 4, 5 });
            cfComboBox.SelectedIndex = 0;

            // All four panels share one handler, which forwards to ShowPinOnMap.
            locationSmsResponsePanel.MapLinckClicked += new EventHandler<ShowPinOnMapEventArgs>(locationSmsResponsePanel_MapLinckClicked);
            alarmSmsResponsePanel.MapLinckClicked += new EventHandler<ShowPinOnMapEventArgs>(locationSmsResponsePanel_MapLinckClicked);
            infoSmsResponsePanel.MapLinckClicked += new EventHandler<ShowPinOnMapEventArgs>(locationSmsResponsePanel_MapLinckClicked);
            geofenceSmsResponsePanel.MapLinckClicked += new EventHandler<ShowPinOnMapEventArgs>(locationSmsResponsePanel_MapLinckClicked);

            // interpreteReceivedSms marshals to the UI thread itself, so these handlers do not
            // need to.
            SMS.Default.NewMessageReceived += new EventHandler<MessageEventArgs>(SMS_NewMessageReceived);
            SMS.Default.MessageStateChanged += new EventHandler<MessageStateChangedEventArgs>(SMS_MessageStateChanged);
        }

        /// <summary>
        /// Marshals to the UI thread. The overloads below touch controls directly, so call them
        /// only from the UI thread.
        /// </summary>
        public void RefreshMessages()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate
                {
                    RefreshMessages(false, false);
                }));
            }
            else
            {
                RefreshMessages(false, false);
            }
        }

        public void RefreshMessages(bool refreshInboxIfNeaded, bool forseInboxRefresh)
        {
            RefreshMessages(null, refreshInboxIfNeaded, forseInboxRefresh);
        }

        /// <summary>
        /// The profile is only passed on to findLastSmsResponses; null is allowed.
        /// </summary>
        public void RefreshMessages(Profile profile, bool refreshInboxIfNeaded, bool forseInboxRefresh)
        {
            // Reset first so responses outside the new date range do not stay on screen.
            clear();

            // Get our received sms only
            List<SmsMessage> smsMessages = new List<SmsMessage>();

            List<SmsMessageRowData> receivedSmsMessages = SmsMessageStorage.Default.ReceivedSmsMessages;
            foreach (SmsMessageRowData storedMessage in receivedSmsMessages)
            {
                SmsMessage message = new SmsMessage(storedMessage.PDU);

                // Every stored PDU is decoded again on each refresh. A message stamped exactly at
                // the picker value is included.
                if (message.TimeStamp >= (this.dateFromDateTimePicker.Value))
                    smsMessages.Add(message);
            }

            findLastSmsResponses(smsMessages, profile);
        }

        private void DoSomething()
        {
        }

        private void newLocationMessageCallBack(object userState)
        {
        }
        
        private void alarmCallBack(object userState)
        {
        }

        private void systemInformationCallBack(object userState)
        {
        }

        private void geofenceCallBack(object userState)
        {
        }

        private void newSmsMessageCallBack(object userState)
        {
        }

        /// <summary>
        /// Moves the picker to the oldest of the four shown responses, so a later refresh still
        /// covers all of them. With no responses the picker becomes now. Example: fixture at 10:00
        /// and alarm at 09:30 give 09:30.
        /// </summary>
        public void SetDateFromDateTimePicker()
        {
            laterDateSms = DateTime.Now;
            if (lastSmsFixture != null && lastSmsFixture.Message.TimeStamp < laterDateSms)
            {
                laterDateSms = lastSmsFixture.Message.TimeStamp;
            }
            if (lastSmsAlarm != null && lastSmsAlarm.Message.TimeStamp < laterDateSms)
            {
                laterDateSms = lastSmsAlarm.Message.TimeStamp;
            }
            if (lastSmsSystemInfo != null && lastSmsSystemInfo.Message.TimeStamp < laterDateSms)
            {
                laterDateSms = lastSmsSystemInfo.Message.TimeStamp;
            }
            if (lastSmsGeofence != null && lastSmsGeofence.Message.TimeStamp < laterDateSms)
            {
                laterDateSms = lastSmsGeofence.Message.TimeStamp;
            }
            if (this.dateFromDateTimePicker.Value != laterDateSms)
            {
                // Detach the handler while setting the value so the picker change does not call
                // RefreshMessages. That call would clear the panels and null the last* fields this
                // method has just read.
                this.dateFromDateTimePicker.ValueChanged -= dateFromDateTimePicker_ValueChanged;
                this.dateFromDateTimePicker.Value = laterDateSms;
                this.dateFromDateTimePicker.ValueChanged += dateFromDateTimePicker_ValueChanged;
            }
        }
        private delegate void interpreteReceivedSmsHandler(SmsMessage message, Boolean showAlert);
        private void interpreteReceivedSms(SmsMessage message, Boolean showAlert)
        {
            // Messages can arrive off the UI thread. The call is re-posted with BeginInvoke and
            // runs later, so the caller returns before any panel changes. A null message is
            // dropped before it is queued.
            if (this.InvokeRequired)
            {
                if (message != null)
                {
                    this.BeginInvoke(new interpreteReceivedSmsHandler(interpreteReceivedSms), new object[] { message, showAlert });
                }
                return;
            }

            if (message == null)
            {
                return;
            }

            String address = message.Address;
            // A message the parser cannot match returns null and is ignored.
            ISmsResponse response = SmsResponseParser.ParseResponse(message);

            if (response != null)
            {
                if (response.SmsResponseType == SmsResponseType.Fixture)
                {
                    lastSmsFixture = response;
                    locationSmsResponsePanel.SmsResponse = response;
                    positionGroupBox.Height = getGroupBoxHeight(locationSmsResponsePanel.PreferredHeight);
                    // An unread message marks the group box with an icon and text; a read one
                    // clears the mark.
                    if (response.Message.Status == MessageStatus.REC_UNREAD)
                    {
                        errorProvider.SetError(positionGroupBox, Resources.NewLocationMessageReceived);
                        errorProvider.SetIconAlignment(positionGroupBox, ErrorIconAlignment.TopRight);
                        // ErrorProvider has one Icon for all controls, so this also changes the
                        // icon shown on the other group boxes.
                        errorProvider.Icon = Resources.Icon_Error;
                    }
                    else
                    {
                        errorProvider.SetError(positionGroupBox, "");
                    }
                    // Each branch returns, so one message updates at most one panel.
                    return;
                }
                if (response.SmsResponseType == SmsResponseType.Alarm)
                {
                    lastSmsAlarm = response;
                    alarmSmsResponsePanel.SmsResponse = response;
                    alarmGroupBox.Height = getGroupBoxHeight(alarmSmsResponsePanel.PreferredHeight);
                    if (response.Message.Status == MessageStatus.REC_UNREAD)
                    {
                        errorProvider.SetError(alarmGroupBox, Resources.AlarmReceived);
                        errorProvider.SetIconAlignment(alarmGroupBox, ErrorIconAlignment.TopRight);
                        errorProvider.Icon = Resources.Icon_Error;
                    }
                    else
                    {
                        errorProvider.SetError(alarmGroupBox, "");
                    }
                    return;
                }
                if (response.SmsResponseType == SmsResponseType.Information)
                {
                    lastSmsSystemInfo = response;
                    infoSmsResponsePanel.SmsResponse = response;
                    infoGroupBox.Height = getGroupBoxHeight(infoSmsResponsePanel.PreferredHeight);
                    if (response.Message.Status == MessageStatus.REC_UNREAD)
                    {
                        errorProvider.SetError(infoGroupBox, Resources.SystemInformationReceived);
                        errorProvider.SetIconAlignment(infoGroupBox, ErrorIconAlignment.TopRight);
                    }
                    else
                    {
                        errorProvider.SetError(infoGroupBox, "");
                    }
                    return;
                }
                if (response.SmsResponseType == SmsResponseType.Geofence)
                {
                    lastSmsGeofence = response;
                    geofenceSmsResponsePanel.SmsResponse = response;
                    geofenceGroupBox.Height = getGroupBoxHeight(geofenceSmsResponsePanel.PreferredHeight);
                    if (response.Message.Status == MessageStatus.REC_UNREAD)
                    {
                        errorProvider.SetError(geofenceGroupBox, Resources.GeofenceInformationReceived);
                        errorProvider.SetIconAlignment(geofenceGroupBox, ErrorIconAlignment.TopRight);
                    }
                    else
                    {
                        errorProvider.SetError(geofenceGroupBox, "");
                    }
                }
            }
        }

        private void findLastSmsResponses(List<SmsMessage> messages, Profile profile)
        {
            if (messages == null)
            {
                return;
            }

            // Each type starts with a null slot. Only non-null slots are replayed through
            // interpreteReceivedSms, with showAlert false. A Cross response has no branch there,
            // so replaying it changes nothing.
            lastSmsResponses = new Dictionary<SmsResponseType, ISmsResponse>();
            lastSmsResponses.Add(SmsResponseType.Fixture, null);
            lastSmsResponses.Add(SmsResponseType.Information, null);
            lastSmsResponses.Add(SmsResponseType.Geofence, null);
            lastSmsResponses.Add(SmsResponseType.Alarm, null);
            lastSmsResponses.Add(SmsResponseType.Cross, null);

            ISmsResponse response = null;
            foreach (SmsMessage message in messages)
            {
                if (message != null)
                {
                    response = SmsResponseParser.ParseResponse(message);
                    // The latest reply of each type is kept.
                    if (response != null && (lastSmsResponses[response.SmsResponseType] == null
                        || lastSmsResponses[response.SmsResponseType].Message.TimeStamp <= message.TimeStamp))
                    {
                        lastSmsResponses[response.SmsResponseType] = response;
                    }
                }
            }

            foreach (ISmsResponse res in lastSmsResponses.Values)
            {
                if (res != null)
                {
                    interpreteReceivedSms(res.Message, false);
                }
            }
        }

        private Image transformImage(Image source)
        {
            // Only a Bitmap can be made transparent; any other thumbnail is returned as is.
            Image thumbnail = source.GetThumbnailImage(14, 14, null, IntPtr.Zero);
            if (thumbnail is Bitmap)
            {
                // The thumbnail image is usually 14x14 pixels in size.
                ((Bitmap)thumbnail).MakeTransparent();
            }
            return thumbnail;
        }


        private bool showOnMap(ISmsResponse smsLocation)
        {
            // Needs the Location bit set in the data-type flags; a null response returns false.
            if (smsLocation != null && (smsLocation.SmsResponseDataType & SmsResponseDataType.Location) == SmsResponseDataType.Location)
            {
               
                smsLocation.ShowOnMap(); 
                return true;
            }
            return false;
        }

        private void clear()
        {
            lastSmsFixture = null;
            lastSmsAlarm = null;
            lastSmsSystemInfo = null;
            lastSmsGeofence = null;
            errorProvider.SetError(geofenceGroupBox, "");
            errorProvider.SetError(infoGroupBox, "");
            errorProvider.SetError(alarmGroupBox, "");
            errorProvider.SetError(positionGroupBox, "");
            locationSmsResponsePanel.SmsResponse = new SmsResponse();
            alarmSmsResponsePanel.SmsResponse = new SmsResponse();
            geofenceSmsResponsePanel.SmsResponse = new SmsResponse();
            infoSmsResponsePanel.SmsResponse = new SmsResponse();

            clearTextBoxes(Controls);
        }

        /// <summary>
        /// Clears TextBoxes at any depth. A TextBox's own child controls are not visited.
        /// </summary>
        private void clearTextBoxes(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                if (control is TextBox)
                {
                    TextBox textBox = control as TextBox;
                    textBox.Clear();
                }
                else if (control.Controls != null)
                {
                    clearTextBoxes(control.Controls);
                }
            }
        }

        private void setGroupBoxWidth(int width)
        {
            positionGroupBox.Width = width;
            alarmGroupBox.Width = width;
            infoGroupBox.Width = width;
            geofenceGroupBox.Width = width;
            miscGroupBox.Width = width;
        }
        private string PasswordPrefix
        {
            get { return string.Empty; }
        }

        private bool IsPasswordProtected(SMSRequestType smsRequest)
        {
            return false;
        }

        private void SmsInbox_MessageListChanged(object sender, EventArgs e)
        {
            RefreshMessages();
        }

        /// <summary>
        /// The command text is passed as the sender, not this panel, so subscribers must read
        /// sender as a string.
        /// </summary>
        private void OnRequestButtonPressed(String SmsText)
        {
            if (RequestButtonPressed != null)
            {
                // Raised with no handler check beyond null; with no subscriber, a button press
                // sends nothing.
                RequestButtonPressed(SmsText, new EventArgs());
            }
        }

        private void getPositionButton_Click(object sender, EventArgs e)
        {
            // IsPasswordProtected returns false for every type here, so the text is the bare
            // command, e.g. "FIX?".
            string smsText = (IsPasswordProtected(SMSRequestType.FIX) ? PasswordPrefix : string.Empty) + GET_FIX;
            OnRequestButtonPressed(smsText);
        }

        private void startAlarmButton_Click(object sender, EventArgs e)
        {
            string smsText = (IsPasswordProtected(SMSRequestType.AlarmOn) ? PasswordPrefix : string.Empty) + ALARM_START;
            OnRequestButtonPressed(smsText);
        }

        private void stopAlarmButton_Click(object sender, EventArgs e)
        {
            string smsText = (IsPasswordProtected(SMSRequestType.AlarmOff) ? PasswordPrefix : string.Empty) + ALARM_STOP;
            OnRequestButtonPressed(smsText);
        }

        private void silentCallButton_Click(object sender, EventArgs e)
        {
            string smsText = (IsPasswordProtected(SMSRequestType.SPY) ? PasswordPrefix : string.Empty) + SPY;
            OnRequestButtonPressed(smsText);
        }

        private void getSystemInfoButton_Click(object sender, EventArgs e)
        {
            string smsText = (IsPasswordProtected(SMSRequestType.INF) ? PasswordPrefix : string.Empty) + GET_INF;
            OnRequestButtonPressed(smsText);
        }

        private void restartDeviceButton_Click(object sender, EventArgs e)
        {
            string smsText = (IsPasswordProtected(SMSRequestType.Reset) ? PasswordPrefix : string.Empty) + RST;
            OnRequestButtonPressed(smsText);
        }

        private void sendTrackButton_Click(object sender, EventArgs e)
        {
            string smsText = (IsPasswordProtected(SMSRequestType.Track) ? PasswordPrefix : string.Empty) + TRACK;
            OnRequestButtonPressed(smsText);
        }

        private void trackOnButton_Click(object sender, EventArgs e)
        {
            string smsText = (IsPasswordProtected(SMSRequestType.TrackOn) ? PasswordPrefix : string.Empty) + TRACK_ON;
            OnRequestButtonPressed(smsText);
        }

        private void trackOffButton_Click(object sender, EventArgs e)
        {
            string smsText = (IsPasswordProtected(SMSRequestType.TrackOff) ? PasswordPrefix : string.Empty) + TRACK_OFF;
            OnRequestButtonPressed(smsText);
        }

        private void CFButton_Click(object sender, EventArgs e)
        {
            // The combo holds 1 to 5 and index 0 is preselected, so a number is always appended.
            // Index 2 sends "CF3".
            string smsText = (IsPasswordProtected(SMSRequestType.CFG) ? PasswordPrefix : string.Empty) + CF + (cfComboBox.SelectedIndex + 1);
            OnRequestButtonPressed(smsText);
        }

        private void geofenceButton_Click(object sender, EventArgs e)
        {
            string smsText = (IsPasswordProtected(SMSRequestType.GEO) ? PasswordPrefix : string.Empty) + GET_GEO;
            OnRequestButtonPressed(smsText);
        }

        private void SMS_NewMessageReceived(object sender, MessageEventArgs e)
        {
            interpreteReceivedSms(e.Message, true);
        }

        private void locationSmsResponsePanel_MapLinckClicked(object sender, ShowPinOnMapEventArgs e)
        {
            if (_showPinOnMap != null)
            {
                // The sender is the SmsResponsePanel whose link was clicked, passed on unchanged.
                _showPinOnMap(sender, e);
            }
        }

        private void flowLayoutPanel_Resize(object sender, EventArgs e)
        {
            // Keeps every group box 23 px narrower than the flow panel. Example: a 500 px panel
            // gives 477.
            setGroupBoxWidth(flowLayoutPanel.Width - 23);
        }

        /// <summary>
        /// Setting Height to the value it already has does not raise Resize again, so this settles
        /// after one pass.
        /// </summary>
        private void positionGroupBox_Resize(object sender, EventArgs e)
        {
            positionGroupBox.Height = getGroupBoxHeight(locationSmsResponsePanel.PreferredHeight);
        }

        private void alarmGroupBox_Resize(object sender, EventArgs e)
        {
            alarmGroupBox.Height = getGroupBoxHeight(alarmSmsResponsePanel.PreferredHeight);
        }

        private void infoGroupBox_Resize(object sender, EventArgs e)
        {
            infoGroupBox.Height = getGroupBoxHeight(infoSmsResponsePanel.PreferredHeight);
        }

        private void geofenceGroupBox_Resize(object sender, EventArgs e)
        {
            geofenceGroupBox.Height = getGroupBoxHeight(geofenceSmsResponsePanel.PreferredHeight);
        }

        /// <summary>
        /// Adds 25 px to the content height, but never goes below the designer height taken in the
        /// constructor. Example: content 40 gives 65; with a 100 px minimum it gives 100.
        /// </summary>
        private int getGroupBoxHeight(int preferredContentHeight)
        {
            int extraHeight = 25;
            int newHeight = preferredContentHeight + extraHeight;
            if (newHeight < minGroupBoxHeight)
            {
                return minGroupBoxHeight;
            }
            return newHeight;
        }

        private void sendSmsPanel_LocationChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Any date change reloads and reinterprets the whole received list.
        /// </summary>
        private void dateFromDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            RefreshMessages();
        }

        private void dateToDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            RefreshMessages();
        }

        private void notifyIcon_BalloonTipClicked(object sender, EventArgs e)
        {
            // The icon is hidden before the callback runs, so the callback may show it again.
            notifyIcon.Visible = false;
            invokeCallback(notifyIcon.Tag);
        }

        private void notifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            // A right click shows the balloon again for 10000 ms (10 s).
            if (e.Button == MouseButtons.Right)
            {
                notifyIcon.ShowBalloonTip(notifyIconBalloonTipShowTime);
            }
        }

        private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            notifyIcon.Visible = false;
            invokeCallback(notifyIcon.Tag);
        }

        void SMS_MessageStateChanged(object sender, MessageStateChangedEventArgs e)
        {
            // A server delivery report hides the icon; other states leave it as it is.
            if (e.MessageState == MessageState.Delivered)
            {
                notifyIcon.Visible = false;
            }
        }

        /// <summary>
        /// The tag must be an Object[] holding the invoker at [0] and its user state at [1]. A null
        /// tag does nothing. Any other type fails the cast, and fewer than two elements fails the
        /// index.
        /// </summary>
        private void invokeCallback(Object tag)
        {
            if (tag != null)
            {
                Object[] invokeArguments = (Object[])tag;
                if (invokeArguments != null)
                {
                    MethodWithUserStateInvoker invoker = invokeArguments[0] as MethodWithUserStateInvoker;
                    Object userState = invokeArguments[1];
                    if (invoker != null)
                    {
                        invoker(userState);
                    }
                }
            }
        }

        /// <summary>
        /// Cuts text into pieces of lineLength characters joined by new lines. Example: "ABCDEFG"
        /// with 3 gives "ABC", "DEF", "G". Empty input gives an empty string; lineLength must be
        /// positive.
        /// </summary>
        private String splitToLines(String longLine, int lineLength)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < longLine.Length; i += lineLength)
            {
                if (sb.Length > 0)
                {
                    sb.Append(Environment.NewLine);
                }
                sb.Append(longLine.Substring(i, (longLine.Length > (i + lineLength)) ? lineLength : longLine.Length - i));
            }
            return sb.ToString();
        }

        private bool showNotifyIcon
        {
            get
            {
                return false;
            }
        }
    }
}
