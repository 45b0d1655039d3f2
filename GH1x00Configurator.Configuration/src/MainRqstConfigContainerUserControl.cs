/*
 * Edits the RQST request messages: each request gets a DummyConfigControl holding its reply text,
 * timeout and password flag, and the page's combo box, lists and text boxes are bound to the
 * current one through _controlsBindingSource. Initialize must run first; it builds one control per
 * RQST message except numbers 15 and 16, and, for a set of exactly 19 messages, decodes each
 * stored text (whose %s slots pair with a space-separated id list) into text carrying each value's
 * placeholder. Adding, removing or moving values rebuilds a request's text from the value formats,
 * and GetMessages encodes every request back into ConfigMessages, turning placeholders into %s and
 * collecting their ids. The value kinds live in one static SmsParameter list shared by every
 * request, whose edited formats are written into CommonConfig settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GH1x00Configurator.Common.Config;
using GH1x00Configurator.Common.DB;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GSM;
using log4net;
using Jalterex.Windows.Forms;
using ConfigurationResources = GH1x00Configurator.Configuration.Properties.Resources;

namespace GH1x00Configurator.Configuration
{
    public class MainRqstConfigContainerUserControl : UserControl, IConfigContainer
    {
        #region Constants

        /// <summary>
        /// Length budget for one SMS: the characters left label shows this minus MaxMessageLength,
        /// and AddSmsParameter refuses a value that would push the estimate past it.
        /// </summary>
        private const int MAX_SMS_LEN = 160;

        /// <summary>
        /// Initialize decodes request values only from a set of exactly this many messages, and the
        /// reset buttons are enabled only when the default set has exactly this many.
        /// </summary>
        private const int REQUEST_PACKET_COUNT = 19;
        /// <summary>
        /// Cap on the running length of the space-joined internal formats of one request's values,
        /// tracked in DummyConfigControl.lengthInternalString.
        /// </summary>
        private const int MAX_PARAMETER_LEN = 100;

        private const int UNUSED_REQUEST_PACKET_COUNT = 2;

        #endregion

        #region Class variables

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Static, so every instance and both nested classes look values up here, by Id when
        /// decoding ids and by ValuePlaceholder when encoding text. The constructor appends the
        /// entries.
        /// </summary>
        private static readonly List<SmsParameter> SmsParameters = new List<SmsParameter>();

        /// <summary>
        /// Its current item is the request the page shows; the combo box, result list, timeout,
        /// password box and result text all bind through it, so changing it switches the whole
        /// page.
        /// </summary>
        private readonly BindingSource _controlsBindingSource;
        private readonly BindingSource _smsParametersBindingSource;
        /// <summary>
        /// Initialize fills this and _iConfigControls with the same DummyConfigControl objects;
        /// this typed list is the one searched by number and read by GetMessages.
        /// </summary>
        private readonly List<DummyConfigControl> _controls = new List<DummyConfigControl>();
        private readonly List<IConfigControl> _iConfigControls = new List<IConfigControl>();

        /// <summary>
        /// int.TryParse sets its out value to 0 on failure, so a token that does not parse becomes
        /// 0 rather than the initial -1; neither id is in SmsParameters, so its %s slot is dropped.
        /// </summary>
        private static Converter<string, int> StringToIntConverter =
            input =>
                {
                    int val = -1;
                    int.TryParse(input, NumberStyles.Integer, CultureInfo.InvariantCulture, out val);
                    return val;
                };

        /// <summary>
        /// Filters the messages Initialize takes, is the code of every message GetMessage builds,
        /// and prefixes the number shown in the change dialog, e.g. "RQST5".
        /// </summary>
        private const string RqstMessageCode = "RQST";

        /// <summary>
        /// Set from the default main configuration in Initialize; ResetRequest reads each request's
        /// original values from it.
        /// </summary>
        private ConfigMessages defaultRequestMessages = null;
        /// <summary>
        /// Messages 15 and 16 get no control; they are held here and appended unchanged by
        /// GetMessages, so they pass through the page untouched.
        /// </summary>
        private ConfigMessage fallRqstMessage = null;
        private ConfigMessage noMotionRqstMessage = null;
        #endregion

        #region Class Constructor

        /// <summary>
        /// Binding order matters: the list sources and the placeholder request must exist before
        /// the controls bind, and the final ResetBindings makes every bound control read the
        /// current item.
        /// </summary>
        public MainRqstConfigContainerUserControl()
        {
            InitializeComponent();
            
            // make images transparent
            ((Bitmap) moveUpButton.Image).MakeTransparent(Color.White);
            ((Bitmap) moveDownButton.Image).MakeTransparent(Color.White);
            resultTextBox.WordWrap = false;
            resultTextBox.ScrollBars = ScrollBars.Both;

            // Placeholder request with number 0 so the bindings have a current item before
            // Initialize runs; Initialize clears it.
            var dummyConfigControl = new DummyConfigControl(0, "INF?");
            _controls.Add(dummyConfigControl);
            _iConfigControls.Add(dummyConfigControl);

            _controlsBindingSource = new BindingSource(_controls, string.Empty);
            _controlsBindingSource.CurrentChanged += _controlsBindingSource_CurrentItemChanged;

            // The second argument is the value length of one slot; ValueMaxLength multiplies it by
            // the number of placeholders in the format. Format, default format and placeholder are
            // read from CommonConfig settings for the id.
            SmsParameters.Add(new SmsParameter(1, 16));
            SmsParameters.Add(new SmsParameter(2, 20));
            SmsParameters.Add(new SmsParameter(3, 16));
            SmsParameters.Add(new SmsParameter(4, 20));
            SmsParameters.Add(new SmsParameter(5, 10));
            SmsParameters.Add(new SmsParameter(6, 10));
            SmsParameters.Add(new SmsParameter(7, 5));
            SmsParameters.Add(new SmsParameter(9, 3));
            SmsParameters.Add(new SmsParameter(10, 5));
            SmsParameters.Add(new SmsParameter(11, 4));
            SmsParameters.Add(new SmsParameter(12, 4));
            SmsParameters.Add(new SmsParameter(13, 2));
            SmsParameters.Add(new SmsParameter(14, 0));
            SmsParameters.Add(new SmsParameter(15, 10));
            SmsParameters.Add(new SmsParameter(16, 10));
            SmsParameters.Add(new SmsParameter(17, 3));
            SmsParameters.Add(new SmsParameter(18, 25));
            SmsParameters.Add(new SmsParameter(19, 2));
            SmsParameters.Add(new SmsParameter(23, 10));
            SmsParameters.Add(new SmsParameter(25, 1));
            SmsParameters.Add(new SmsParameter(26, 50));
            SmsParameters.Add(new SmsParameter(28, 1));
            SmsParameters.Add(new SmsParameter(29, 2));
            _smsParametersBindingSource = new BindingSource(SmsParameters, "");
            // Some value kinds may be added only to some requests, so the add button is rechecked
            // whenever the chosen value changes.
            _smsParametersBindingSource.CurrentChanged += (sender, e) => { CheckAddButtonEnabled(); };

            smsCommandComboBox.DisplayMember = "Request";
            smsCommandComboBox.ValueMember = "Number";
            smsCommandComboBox.DataSource = _controlsBindingSource;

            smsResultListBox.DisplayMember = "Format";
            smsResultListBox.ValueMember = "Id";
            // Binds the list's DataSource to the current request's own SmsParametersBindingSource,
            // so switching requests swaps the list shown.
            smsResultListBox.DataBindings.Add("DataSource", _controlsBindingSource, "SmsParametersBindingSource");

            // Read-only binding to MaxMessageLength; the Format handler turns that estimate into
            // the characters left, e.g. 130 becomes "30".
            charsLeftLabel.DataBindings.Add("Text", _controlsBindingSource, "MaxMessageLength", true,
                                            DataSourceUpdateMode.Never);
            charsLeftLabel.DataBindings[0].Format += MainRqstConfigContainerUserControl_Format;

            // These bindings write back on every change, and the request raises PropertyChanged,
            // so edits and rebuilt text flow both ways.
            timeoutNumericUpDown.DataBindings.Add("Value", _controlsBindingSource, "Timeout", false,
                                                  DataSourceUpdateMode.OnPropertyChanged);
            passwordCheckBox.DataBindings.Add("Checked", _controlsBindingSource, "PasswordProtected", false,
                                                  DataSourceUpdateMode.OnPropertyChanged);
            resultTextBox.DataBindings.Add("Text", _controlsBindingSource, "Message", false,
                                           DataSourceUpdateMode.OnPropertyChanged);

            availableSmsParametersListBox.DisplayMember = "Format";
            availableSmsParametersListBox.ValueMember = "Id";
            availableSmsParametersListBox.DataSource = _smsParametersBindingSource;
            // Making the first value current gives CheckAddButtonEnabled an item to read.
            availableSmsParametersListBox.SelectedIndex = 0;

            // Edits to this box go into the chosen value's Format, which also stores them in the
            // shared settings for its id.
            smsParameterTextBox.DataBindings.Add("Text", _smsParametersBindingSource, "Format", true,
                                                 DataSourceUpdateMode.OnPropertyChanged);

            // causes refresh needed when something changes with controls data source for OnListChanged event to trigger
            _controlsBindingSource.ResetBindings(false);
        }

        private static MainRqstConfigContainerUserControl instance;

        /// <summary>
        /// Created on first access; AddSmsParameter and RemoveSmsParameter reach the result list
        /// box through this property.
        /// </summary>
        public static MainRqstConfigContainerUserControl Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MainRqstConfigContainerUserControl();
                }

                return instance;
            }
        }


        /// <summary>
        /// Rebuilds the request list from the given messages, then loads values only when the set
        /// is complete. Calling it again discards all earlier controls and edits.
        /// </summary>
        public void Initialize(ConfigMessages configMessages)
        {
            _controls.Clear();
            _iConfigControls.Clear();

            foreach (ConfigMessage message in configMessages)
            {
                if (message.MessageCode != RqstMessageCode) continue;
                if (message.Number == 15 || message.Number == 16) continue; /* skip fall and no motion RQSTs */

                var number = message.Number;
                // The first message parameter is the request's name, shown in the combo box and
                // sent back by GetMessage.
                var request = message.Parameters[0].ToString();

                var control = new DummyConfigControl(number, request);
                _controls.Add(control);
                _iConfigControls.Add(control);
            }

            // Lets the drop-down show every request without scrolling.
            smsCommandComboBox.MaxDropDownItems = _controlsBindingSource.Count;
          
            // load default request messages (to support rqst reset)
            var defaultControlSet = ConfigManager.Instance.DefaultMainConfiguration;
            // When no default configuration exists, defaultRequestMessages keeps what it held
            // before.
            if (defaultControlSet != null) 
                defaultRequestMessages = defaultControlSet.FindByType(ConfigMessageType.MainRqst);

            // ResetRequest expects every request number to be present in the default set, so both
            // reset buttons depend on a complete set.
            resetButton.Enabled = resetAllButton.Enabled
                = (defaultRequestMessages != null && defaultRequestMessages.Count == REQUEST_PACKET_COUNT);

            if (configMessages != null && configMessages.Count == REQUEST_PACKET_COUNT)
            {
                fallRqstMessage = configMessages.FindFirstByTypeAndNumber(ConfigMessageType.MainRqst, 15);
                noMotionRqstMessage = configMessages.FindFirstByTypeAndNumber(ConfigMessageType.MainRqst, 16);

                var valueRegex = new Regex("%s");
                var separator = new char[] { ' ' };
                // Walks the messages by position and pairs each with its control by number;
                // messages 15 and 16 have no control and are skipped by the null check.
                for (int packetIndex = 0; packetIndex < REQUEST_PACKET_COUNT; packetIndex++)
                {
                    var message = configMessages[packetIndex];
                    var dummyControl = _controls.Find(inDummyControl => inDummyControl.Number == message.Number);
                    if (dummyControl == null) continue;

                    // The value list is cleared and reset before decoding so no values from an
                    // earlier load remain.
                    dummyControl.ClearSmsParameters();
                    dummyControl.SmsParametersBindingSource.ResetBindings(true);

                    // The third parameter lists value ids separated by spaces, e.g. "3 7" gives
                    // [3, 7]; empty entries from repeated spaces are dropped.
                    int[] idArray = Array.ConvertAll(message.Parameters[2].Value.Split(separator, StringSplitOptions.RemoveEmptyEntries), StringToIntConverter);
                    int idIndex = 0;
                    // Each %s in the stored text takes the placeholder of the next id: "Pos %s spd
                    // %s" with [3, 7] becomes "Pos " + placeholder of 3 + " spd " + placeholder of
                    // 7. A %s with no id left becomes empty; an unknown id is not consumed, so
                    // every later %s retries it. The RawMessage setter then strips any % and turns
                    // \n into new lines.
                    dummyControl.RawMessage = valueRegex.Replace(message.Parameters[1].Value, (match) =>
                    {
                        if (idIndex < idArray.Length)
                        {
                            SmsParameter smsParameter = SmsParameters.Find(inSmsParameter => inSmsParameter.Id == idArray[idIndex]);
                            if (smsParameter != null)
                            {
                                ++idIndex;
                                return smsParameter.ValuePlaceholder;
                            }
                        }
                        return string.Empty;
                    });

                    // Parameters four and five hold the timeout and the password flag.
                    dummyControl.Timeout = message.Parameters[3].ToDecimal;
                    dummyControl.PasswordProtected = message.Parameters[4].ToBool;

                    // The setters above mark the request changed; this restores the stored
                    // message's own flag, so a plain load shows no changes.
                    dummyControl.HasChanges = message.Changed;
                }
            }

            // Reset once the requests are loaded (under Mono the binding does not follow the
            // loading); the page shows the first request with its values.
            _controlsBindingSource.ResetBindings(false);
            // Selecting index 0 in an empty combo box would throw, hence the count check.
            if (_controlsBindingSource.Count > 0) smsCommandComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// One message per request in list order, each built by DummyConfigControl.GetMessage,
        /// followed by the held requests 15 and 16.
        /// </summary>
        public ConfigMessages GetMessages()
        {
            var messages = new ConfigMessages();
            foreach (var control in _controls)
            {
                messages.Add(control.GetMessage());
            }
            // Only a complete request set brings these two (see Initialize).
            if (fallRqstMessage != null) messages.Add(fallRqstMessage);
            if (noMotionRqstMessage != null) messages.Add(noMotionRqstMessage);
            return messages;
        }

        /// <summary>
        /// Clears each request's flag; GetMessage copies that flag into the built message's
        /// Changed.
        /// </summary>
        public void ClearChanges()
        {
            foreach (var control in _controls)
            {
                control.ClearChanges();
            }
        }

        /// <summary>
        /// AddSmsParameter resets its running length when this count is zero, i.e. when the current
        /// request shows no values.
        /// </summary>
        public int countItemsSmsResultListBox
        {
            get { return smsResultListBox.Items.Count; }
        }

        #endregion

        #region Class Properties

        #region IConfigContainer and IConfigBase Members

        /// <summary>
        /// The page is always editable; assigned values are ignored.
        /// </summary>
        public bool ReadOnly
        {
            get { return false; }
            set { }
        }

        public void BuildControls()
        {
        }

        public event EventHandler<ConfigControlChangedEventArgs> ConfigControlChanged;

        /// <summary>
        /// The combo box's current request, cast from the binding source.
        /// </summary>
        public IConfigControl ActiveConfigControl
        {
            get { return _CurrentControl; }
        }

        public List<IConfigControl> ConfigControls
        {
            get { return _iConfigControls; }
        }

        public string HelpKeyword
        {
            get { return String.Empty; }
        }

        #endregion

        #endregion

        #region Class Methods

        #region Event Invokers

        /// <summary>
        /// Raised from _controlsBindingSource_CurrentItemChanged with the request just made
        /// current.
        /// </summary>
        protected virtual void OnActiveControlChanged(IConfigControl configControl)
        {
            if (ConfigControlChanged != null)
            {
                ConfigControlChanged(this, new ConfigControlChangedEventArgs(configControl));
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// After a Yes, the current request is reloaded from the default set and the bindings are
        /// reset so the page shows the restored values.
        /// </summary>
        private void resetButton_Click(object sender, EventArgs e)
        {
            if (RtlAwareMessageBox.Show(
                this,
                string.Format(ConfigurationResources.SMSProtocolRqstResetQ, _CurrentControl.Request),
                ConfigurationResources.SMSProtocolResetChanges,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ResetRequest(_CurrentControl.Number);
                _controlsBindingSource.ResetBindings(false);
            }
        }

        /// <summary>
        /// Resets each request in binding list order, then refreshes the page once.
        /// </summary>
        private void resetAllButton_Click(object sender, EventArgs e)
        {
            if (RtlAwareMessageBox.Show(
                this,
                ConfigurationResources.SMSProtocolResetQ,
                ConfigurationResources.SMSProtocolResetChanges,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.Yes)
            {
                for (int i = 0; i < _controlsBindingSource.Count; i++)
                {
                    ResetRequest(((DummyConfigControl)_controlsBindingSource[i]).Number);
                }
                
                _controlsBindingSource.ResetBindings(false);
            }
        }
        
        /// <summary>
        /// After a Yes, every value format goes back to its default.
        /// </summary>
        private void resetSmsParametersButton_Click(object sender, EventArgs e)
        {
            if (RtlAwareMessageBox.Show(
               this,
               ConfigurationResources.SMSParametersResetQ,
               ConfigurationResources.SMSParametersResetChanges,
               MessageBoxButtons.YesNo,
               MessageBoxIcon.Question) == DialogResult.Yes)
        {
            ResetSmsParameters();
        }   
        }

        /// <summary>
        /// Reset goes through the Format setter, so each default is also written back into the
        /// shared settings; the available list is then redrawn.
        /// </summary>
        private void ResetSmsParameters()
        {
            foreach (SmsParameter parameter in SmsParameters)
            {
                parameter.Reset();
            }

            _smsParametersBindingSource.ResetBindings(false);
        }

        /// <summary>
        /// Adds the chosen values in selection order; one rejected by the length checks is skipped
        /// and the rest still try. _params is a plain list, so the reset is what raises
        /// ListChanged, and the request's handler then rebuilds its text from the formats.
        /// </summary>
        private void addButton_Click(object sender, EventArgs e)
        {
            var currentControl = _CurrentControl;
            for (int index = 0; index < availableSmsParametersListBox.SelectedItems.Count; index++)
            {
                if (currentControl.AddSmsParameter((SmsParameter)availableSmsParametersListBox.SelectedItems[index]))
                {
                    currentControl.SmsParametersBindingSource.ResetBindings(true);
                }
            }
            InvalidateSmsBindings();
        }

        /// <summary>
        /// Removes every selected row of the result list; on success the reset rebuilds the text
        /// and the bindings reload it.
        /// </summary>
        private void removeButton_Click(object sender, EventArgs e)
        {
            var currentControl = _CurrentControl;
            if (currentControl.RemoveSmsParameter())
            {
            currentControl.SmsParametersBindingSource.ResetBindings(true);
            InvalidateSmsBindings();
            }
        }

        private void moveUpButton_Click(object sender, EventArgs e)
        {
            var currentControl = _CurrentControl;
            // The row moved is the request's current value, taken before the move (the list may show
            // no row selected, as after Remove); minus one follows the moved value.
            int index = currentControl.SmsParametersBindingSource.Position;
            if (currentControl.MoveParameterUp())
            {
                currentControl.SmsParametersBindingSource.ResetBindings(true);
                InvalidateSmsBindings();
                // Dropping to single selection and back leaves only the moved row selected, so a
                // further click moves the same value again.
                smsResultListBox.SelectionMode = SelectionMode.One;
                smsResultListBox.SelectedIndex = index - 1;
                smsResultListBox.SelectionMode = SelectionMode.MultiExtended;
            }
        }

        /// <summary>
        /// Mirrors moveUpButton_Click: the row taken is the current position before the move, and
        /// plus one follows the moved value.
        /// </summary>
        private void moveDownButton_Click(object sender, EventArgs e)
        {
            var currentControl = _CurrentControl;
            int index = currentControl.SmsParametersBindingSource.Position;
            if (currentControl.MoveParameterDown())
            {
                currentControl.SmsParametersBindingSource.ResetBindings(true);
                InvalidateSmsBindings();
                smsResultListBox.SelectionMode = SelectionMode.One;
                smsResultListBox.SelectedIndex = index + 1;
                smsResultListBox.SelectionMode = SelectionMode.MultiExtended;
            }
        }

        /// <summary>
        /// Copies the edited format into the selected value at once. Both lists are then redrawn so
        /// every request that uses the value shows the new text. Nothing is written while the
        /// current request has no values, nor when the binding reloads the box (under Mono the
        /// redraw would clear the value just chosen in the list).
        /// </summary>
        private void smsParameterTextBox_TextChanged(object sender, EventArgs e)
        {
            if (smsResultListBox.Items.Count > 0 && smsParameterTextBox.Focused)
            {
                smsParameterTextBox.DataBindings[0].WriteValue();
                _smsParametersBindingSource.ResetBindings(false);
                _CurrentControl.SmsParametersBindingSource.ResetBindings(false);
            }            
        }

        /// <summary>
        /// A value with id 27 may be added only while request 17 is current; for any other value
        /// the button is enabled. Both Current items are read without a null check.
        /// </summary>
        private void CheckAddButtonEnabled()
        {
            var smsParameter = _smsParametersBindingSource.Current as SmsParameter;
            if (smsParameter.Id == 27)
            {
                var control = _controlsBindingSource.Current as DummyConfigControl;
                if (control.Number == 17)
                {
                    addButton.Enabled = true;
                }
                else
                {
                    addButton.Enabled = false;
                }
            }
            else
            {
            if (!addButton.Enabled) addButton.Enabled = true;
        }
        }
        
        /// <summary>
        /// A new current request rechecks the add button and tells listeners through
        /// ConfigControlChanged.
        /// </summary>
        private void _controlsBindingSource_CurrentItemChanged(object sender, EventArgs e)
        {
            CheckAddButtonEnabled();
            OnActiveControlChanged(ActiveConfigControl);
        }

        /// <summary>
        /// A typed '%' becomes a space, since '%' would start a %s slot and RawMessage strips every
        /// '%'.
        /// </summary>
        private void smsParameterTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '%')
            {
                e.KeyChar = ' ';
            }
        }

        private void resultTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '%')
            {
                e.KeyChar = ' ';
            }
        }

        /// <summary>
        /// Double-clicking a value selects the same entry in the available list, so its format
        /// shows in the edit box.
        /// </summary>
        private void smsResultListBox_DoubleClick(object sender, EventArgs e)
        {
            var selectedItem = smsResultListBox.SelectedItem as SmsParameter;
            if (selectedItem != null)
            {
                availableSmsParametersListBox.SelectedItem = selectedItem;
            }
        }

        /// <summary>
        /// Turns the bound estimate into characters left: 160 - 130 gives "30"; 160 - 175 is
        /// negative, so the label shows "0" and an error icon warns that the text may not fit one
        /// SMS.
        /// </summary>
        private void MainRqstConfigContainerUserControl_Format(object sender, ConvertEventArgs e)
        {
            int value = MAX_SMS_LEN - Convert.ToInt32(e.Value);
            if (value >= 0)
            {
                e.Value = value.ToString(CultureInfo.InvariantCulture);
                smsErrorProvider.Clear();
            }
            else
            {
                e.Value = "0";
                smsErrorProvider.SetIconAlignment(charsLeftLabel, ErrorIconAlignment.MiddleRight);
                smsErrorProvider.SetError(charsLeftLabel,
                                          "Probably composed message is too long to pass within the single SMS.");
            }
        }
        
        /// <summary>
        /// Same decoding as Initialize, but from the default set for one request. The number must
        /// exist in both the default set and _controls, as neither lookup result is checked.
        /// </summary>
        private void ResetRequest(int number)
        {
            ConfigMessage message = defaultRequestMessages.FindFirstByTypeAndNumber(ConfigMessageType.MainRqst, number);

            var dummyControl = _controls.Find(inDummyControl => inDummyControl.Number == number);

            dummyControl.ClearSmsParameters();
            dummyControl.SmsParametersBindingSource.ResetBindings(true);

            Regex valueRegex = new Regex("%s");
            char[] separator = new char[] { ' ' };
            int[] idArray = Array.ConvertAll(message.Parameters[2].Value.Split(separator, StringSplitOptions.RemoveEmptyEntries), StringToIntConverter);
            int idIndex = 0;
            dummyControl.RawMessage = valueRegex.Replace(message.Parameters[1].Value, (match) =>
            {
                if (idIndex < idArray.Length)
                {
                    SmsParameter smsParameter = SmsParameters.Find(inSmsParameter => inSmsParameter.Id == idArray[idIndex]);
                    if (smsParameter != null)
                    {
                        ++idIndex;
                        return smsParameter.ValuePlaceholder;
                    }
                }
                return string.Empty;
            });

            dummyControl.Timeout = message.Parameters[3].ToDecimal;
            dummyControl.PasswordProtected = message.Parameters[4].ToBool;

            // Marked changed in any case, so a reset is always reported, even when values match.
            dummyControl.HasChanges = true;
        }

        #endregion

        #region Class methods

        /// <summary>
        /// Forces both lists to redraw and both text boxes and the characters left to reload from
        /// their sources.
        /// </summary>
        private void InvalidateSmsBindings()
        {
            _smsParametersBindingSource.ResetBindings(false);
            _CurrentControl.SmsParametersBindingSource.ResetBindings(false);
            resultTextBox.DataBindings[0].ReadValue();
            charsLeftLabel.DataBindings[0].ReadValue();
            smsParameterTextBox.DataBindings[0].ReadValue();
        }

        #endregion

        #region Class Properties

        /// <summary>
        /// Cast of the combo's current item; the handlers below read and change the request through
        /// it.
        /// </summary>
        private DummyConfigControl _CurrentControl
        {
            get { return (DummyConfigControl)_controlsBindingSource.Current; }
        }

        /// <summary>
        /// The available list's current value, cast.
        /// </summary>
        private SmsParameter _CurrentSmsParameter
        {
            get { return (SmsParameter)_smsParametersBindingSource.Current; }
        }
        #endregion

        /// <summary>
        /// Renames the current request through a dialog. On OK a new control with the same number
        /// and the new name takes the old one's place at the same index, marked changed.
        /// </summary>
        private void changeRQSTButton_Click(object sender, EventArgs e)
        {
            RqstChangeForm rqstCg = new RqstChangeForm();
            int numRqst = ((DummyConfigControl)smsCommandComboBox.SelectedItem).Number; 
            rqstCg.NumberRqst = string.Format("{0}{1}", RqstMessageCode, numRqst);
            rqstCg.NameRqst = smsCommandComboBox.Text;
            rqstCg.ShowDialog();
            if (rqstCg.DialogResult == DialogResult.OK)
            {
               var dummyConfigControl = new DummyConfigControl(numRqst, rqstCg.NameRqst);
               dummyConfigControl.HasChanges = true;

               // The combo box is bound to _controls through the binding source, so its item index
               // is the list index.
               int iRqst = smsCommandComboBox.Items.IndexOf(smsCommandComboBox.SelectedItem);
               // Only the text is carried over: timeout and password flag take the new control's
               // defaults (0 and true), and its value list starts empty.
               dummyConfigControl.Message = _controls[iRqst].Message;

               _controls[iRqst] = dummyConfigControl;
        }
            _controlsBindingSource.ResetBindings(false);
        }
        #endregion

        #region Component Designer

        private IContainer components = null;

        private Label configGroupLabel;
        private Label separatorLabel;
        private ComboBox smsCommandComboBox;
        private ListBox availableSmsParametersListBox;
        private Button removeButton;
        private Button addButton;
        private ListBox smsResultListBox;
        private TextBox smsParameterTextBox;
        private Button resetButton;
        private Button resetAllButton;
        private Label label1;
        private Label label2;
        private Label label4;
        private Label label3;
        private NewNumericUpDown timeoutNumericUpDown;
        private Label label6;
        private Button moveUpButton;
        private Button moveDownButton;
        private Label label5;
        private TextBox resultTextBox;
        private ErrorProvider smsErrorProvider;
        private Label charsLeftLabel;
        private Label label7;
        private CheckBox passwordCheckBox;
        private Button resetSmsParametersButton;
        private Button changeRQSTButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls, applies the localized layout resources and wires the event
        /// handlers; the constructor's bindings need these controls to exist first.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainRqstConfigContainerUserControl));
            configGroupLabel = new Label();
            separatorLabel = new Label();
            removeButton = new Button();
            addButton = new Button();
            smsResultListBox = new ListBox();
            availableSmsParametersListBox = new ListBox();
            smsCommandComboBox = new ComboBox();
            smsParameterTextBox = new TextBox();
            resetButton = new Button();
            resetAllButton = new Button();
            label1 = new Label();
            label2 = new Label();
            label4 = new Label();
            label3 = new Label();
            label6 = new Label();
            moveUpButton = new Button();
            moveDownButton = new Button();
            label5 = new Label();
            resultTextBox = new TextBox();
            smsErrorProvider = new ErrorProvider(components);
            label7 = new Label();
            charsLeftLabel = new Label();
            passwordCheckBox = new CheckBox();
            resetSmsParametersButton = new Button();
            changeRQSTButton = new Button();
            timeoutNumericUpDown = new NewNumericUpDown();
            ((ISupportInitialize)smsErrorProvider).BeginInit();
            ((ISupportInitialize)timeoutNumericUpDown).BeginInit();
            SuspendLayout();
            // 
            // configGroupLabel
            // 
            resources.ApplyResources(configGroupLabel, "configGroupLabel");
            configGroupLabel.Name = "configGroupLabel";
            // 
            // separatorLabel
            // 
            resources.ApplyResources(separatorLabel, "separatorLabel");
            separatorLabel.Name = "separatorLabel";
            // 
            // removeButton
            // 
            resources.ApplyResources(removeButton, "removeButton");
            removeButton.Name = "removeButton";
            removeButton.Click += removeButton_Click;
            // 
            // addButton
            // 
            resources.ApplyResources(addButton, "addButton");
            addButton.Name = "addButton";
            addButton.Click += addButton_Click;
            // 
            // smsResultListBox
            // 
            resources.ApplyResources(smsResultListBox, "smsResultListBox");
            smsResultListBox.Name = "smsResultListBox";
            smsResultListBox.SelectionMode = SelectionMode.MultiExtended;
            // 
            // availableSmsParametersListBox
            // 
            resources.ApplyResources(availableSmsParametersListBox, "availableSmsParametersListBox");
            availableSmsParametersListBox.Name = "availableSmsParametersListBox";
            availableSmsParametersListBox.SelectionMode = SelectionMode.MultiExtended;
            // 
            // smsCommandComboBox
            // 
            resources.ApplyResources(smsCommandComboBox, "smsCommandComboBox");
            smsCommandComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            smsCommandComboBox.Name = "smsCommandComboBox";
            // 
            // smsParameterTextBox
            // 
            resources.ApplyResources(smsParameterTextBox, "smsParameterTextBox");
            smsParameterTextBox.Name = "smsParameterTextBox";
            smsParameterTextBox.KeyPress += smsParameterTextBox_KeyPress;
            smsParameterTextBox.TextChanged += smsParameterTextBox_TextChanged;
            // 
            // resetButton
            // 
            resources.ApplyResources(resetButton, "resetButton");
            resetButton.Name = "resetButton";
            resetButton.Click += resetButton_Click;
            // 
            // resetAllButton
            // 
            resources.ApplyResources(resetAllButton, "resetAllButton");
            resetAllButton.Name = "resetAllButton";
            resetAllButton.Click += resetAllButton_Click;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            // 
            // moveUpButton
            // 
            moveUpButton.Image = ConfigurationResources.upArrow;
            resources.ApplyResources(moveUpButton, "moveUpButton");
            moveUpButton.Name = "moveUpButton";
            moveUpButton.Click += moveUpButton_Click;
            // 
            // moveDownButton
            // 
            moveDownButton.Image = ConfigurationResources.downArrow;
            resources.ApplyResources(moveDownButton, "moveDownButton");
            moveDownButton.Name = "moveDownButton";
            moveDownButton.Click += moveDownButton_Click;
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // resultTextBox
            // 
            resources.ApplyResources(resultTextBox, "resultTextBox");
            resultTextBox.Name = "resultTextBox";
            resultTextBox.KeyPress += resultTextBox_KeyPress;
            // 
            // smsErrorProvider
            // 
            smsErrorProvider.ContainerControl = this;
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            // 
            // charsLeftLabel
            // 
            resources.ApplyResources(charsLeftLabel, "charsLeftLabel");
            charsLeftLabel.Name = "charsLeftLabel";
            // 
            // passwordCheckBox
            // 
            resources.ApplyResources(passwordCheckBox, "passwordCheckBox");
            passwordCheckBox.Name = "passwordCheckBox";
            passwordCheckBox.UseVisualStyleBackColor = true;
            // 
            // resetSmsParametersButton
            // 
            resources.ApplyResources(resetSmsParametersButton, "resetSmsParametersButton");
            resetSmsParametersButton.Name = "resetSmsParametersButton";
            resetSmsParametersButton.UseVisualStyleBackColor = true;
            resetSmsParametersButton.Click += resetSmsParametersButton_Click;
            // 
            // changeRQSTButton
            // 
            resources.ApplyResources(changeRQSTButton, "changeRQSTButton");
            changeRQSTButton.Name = "changeRQSTButton";
            changeRQSTButton.UseVisualStyleBackColor = true;
            changeRQSTButton.Click += changeRQSTButton_Click;
            // 
            // timeoutNumericUpDown
            // 
            resources.ApplyResources(timeoutNumericUpDown, "timeoutNumericUpDown");
            timeoutNumericUpDown.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            timeoutNumericUpDown.Name = "timeoutNumericUpDown";
            // 
            // MainRqstConfigContainerUserControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(changeRQSTButton);
            Controls.Add(resetSmsParametersButton);
            Controls.Add(passwordCheckBox);
            Controls.Add(charsLeftLabel);
            Controls.Add(label7);
            Controls.Add(resultTextBox);
            Controls.Add(label5);
            Controls.Add(moveDownButton);
            Controls.Add(moveUpButton);
            Controls.Add(label6);
            Controls.Add(timeoutNumericUpDown);
            Controls.Add(label3);
            Controls.Add(label4);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(resetAllButton);
            Controls.Add(resetButton);
            Controls.Add(smsParameterTextBox);
            Controls.Add(removeButton);
            Controls.Add(addButton);
            Controls.Add(smsCommandComboBox);
            Controls.Add(smsResultListBox);
            Controls.Add(separatorLabel);
            Controls.Add(availableSmsParametersListBox);
            Controls.Add(configGroupLabel);
            Name = "MainRqstConfigContainerUserControl";
            ((ISupportInitialize)smsErrorProvider).EndInit();
            ((ISupportInitialize)timeoutNumericUpDown).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #region Dummy Config Control

        /// <summary>
        /// One request's editable state: its reply text, timeout, password flag and ordered value
        /// list. It raises PropertyChanged for the page bindings and builds the ConfigMessage that
        /// GetMessages collects.
        /// </summary>
        private class DummyConfigControl : IConfigControl, INotifyPropertyChanged
        {
            #region Constants

            private const int MAX_INTERNAL_MSG_LEN = 200;
            /// <summary>
            /// Matches a &lt;word&gt; token not preceded by a backslash; such tokens are compared
            /// with the values' placeholders when encoding and measuring.
            /// </summary>
            private const string INTERNAL_MSG_PARAM_PATTERN = @"(?<!\\)<(\w|_)+>";

            #endregion

            #region Class Variables

            private readonly int _number;
            private readonly string _request;

            private ConfigMessage _configMessage = null;
            private readonly bool _visible = true;
            private string _message = "";
            private decimal _timeout = 0;
            private bool _passwordProtected = true;
            private bool _changed = false;

            /// <summary>
            /// Built on first use by SmsParametersBindingSource over _params, with the ListChanged
            /// handler attached.
            /// </summary>
            private BindingSource _paramsBindingSource;
            private List<SmsParameter> _params = new List<SmsParameter>();
            /// <summary>
            /// Running length of this request's internal formats joined by spaces, raised in
            /// AddSmsParameter, lowered in RemoveSmsParameter and compared with MAX_PARAMETER_LEN.
            /// </summary>
            int lengthInternalString = 0;

                /// <summary>
                /// A token equal to a known placeholder becomes "%s"; any other &lt;word&gt; token
                /// stays as written.
                /// </summary>
                private static MatchEvaluator _internalTokenMatchEvaluator =
            (match) =>
            {
                SmsParameter param = SmsParameters.Find(inputSmsParam => inputSmsParam.ValuePlaceholder == match.Value);
                return param == null ? match.Value : "%s";
            };

            #endregion

            #region Class Constructor

            public DummyConfigControl(int number, string request)
            {
                _number = number;
                _request = request;
            }

            public DummyConfigControl(int number, string request, bool visible)
                : this(number, request)
            {
                _visible = visible;
            }

            #endregion

            #region Class Properties

            #region IConfigControl Members

            public int Number
            {
                get { return _number; }
            }

            public string Request
            {
                get { return _request; }
            }

            public bool Visible
            {
                get { return _visible; }
            }

            #endregion

            #region Class public properties

            /// <summary>
            /// Any reset of this source raises ListChanged, which replaces Message with the value
            /// formats joined by spaces, so text typed into the result box is overwritten on the
            /// next list change.
            /// </summary>
            public BindingSource SmsParametersBindingSource
            {
                get
                {
                    if (_paramsBindingSource == null)
                    {
                        _paramsBindingSource = new BindingSource(_params, "");
                        _paramsBindingSource.ListChanged += _paramsBindingSource_ListChanged;
                    }
                    return _paramsBindingSource;
                }
            }

            /// <summary>
            /// Only a different value marks the request changed; MaxMessageLength is also announced
            /// so the characters left follow every edit.
            /// </summary>
            public string Message
            {
                get { return _message; }
                set
                {
                    if (_message != value)
                    {
                        _message = value;
                        _changed = true;
                        OnPropertyChanged("Message");
                        OnPropertyChanged("MaxMessageLength");
                    }
                }
            }

            /// <summary>
            /// Gets or sets the raw message. Raw message replaces input tokens with new line character.
            /// The purpose of this property is for message serialization and de-serialization.
            /// </summary>
            /// <value>The raw message.</value>
            public string RawMessage
            {
                get
                {
                    string result = Message;
                    // Inverse of the setter: '%' is dropped and each new line becomes the two
                    // characters \n, e.g. "Lat" + new line + "Lon" gives "Lat\nLon".
                    result = result.Replace("%", "");
                    result = result.Replace(Environment.NewLine, "\\n");
                    return result;
                }
                set
                {
                    // Null or empty input clears the text.
                    if (string.IsNullOrEmpty(value))
                    {
                        Message = "";
                    }
                    else
                    {
                        string rawMessage = value;
                        // Stripping '%' keeps %s slots out of the edited text, and each
                        // two-character \n becomes a real new line for the text box.
                        rawMessage = rawMessage.Replace(@"%", "");
                        rawMessage = rawMessage.Replace(@"\n", Environment.NewLine);
                        Message = rawMessage;
                    }
                }
            }

            /// <summary>
            /// Bound two-way to the timeout box; only a different value marks the request changed.
            /// </summary>
            public decimal Timeout
            {
                get { return _timeout; }
                set
                {
                    if (_timeout != value)
                    {
                        _timeout = value;
                        _changed = true;
                        OnPropertyChanged("Timeout");
                    }
                }
            }

            /// <summary>
            /// Bound two-way to the password check box; only a different value marks the request
            /// changed.
            /// </summary>
            public bool PasswordProtected
            {
                get { return _passwordProtected; }
                set
                {
                    if (_passwordProtected != value)
                    {
                        _passwordProtected = value;
                        _changed = true;
                        OnPropertyChanged("PasswordProtected");
                    }
                }
            }

            #endregion
            #region Class methods

            /// <summary>
            /// Adds a value only if the current estimate is below 160, the estimate plus this value
            /// still fits, and the joined internal formats stay under 100. A value already in the
            /// list is added again when the checks pass.
            /// </summary>
            public bool AddSmsParameter(SmsParameter messageParameter)
            {
                // The shared page's result list shows this request's values; when it is empty the
                // running length starts over.
                if (MainRqstConfigContainerUserControl.Instance.countItemsSmsResultListBox == 0)
                   lengthInternalString = 0;

                int valueMaxLength = MaxMessageLength;
                int availableLength = MAX_SMS_LEN - valueMaxLength;
                string smsInternalFormat = messageParameter.InternalFormat.Replace("%s",string.Empty);
                // For an estimate of 100, a format with 4 characters besides %s and AvgLength 9,
                // this gives 160 - (100 + 4 + 9) = 47, which passes.
                int availableParamLength = MAX_SMS_LEN - (valueMaxLength + smsInternalFormat.Length + messageParameter.AvgLength);

                // The running-length test counts a separator and the new format, e.g. 1 + 80 + 20
                // + 1 = 102 is not below 100, so the value is refused.
                if (availableLength > 0 && availableParamLength >= 0 && " ".Length + lengthInternalString + messageParameter.InternalFormat.Length + 1 < MAX_PARAMETER_LEN)
                {
                   // The first value adds only its length; each later one adds its length plus one
                   // for the space.
                   lengthInternalString += messageParameter.InternalFormat.Length + (lengthInternalString == 0 ? 0 : 1);
                    _params.Add(messageParameter);
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Returns false when the list has no current row. Otherwise it removes every row
            /// selected in the result list, lowering the running length by each format length plus
            /// one (never below zero), and returns true only if every removal succeeded.
            /// </summary>
            public bool RemoveSmsParameter()
            {
                ListBox ListBoxSms = MainRqstConfigContainerUserControl.Instance.smsResultListBox;
                bool result = true;
                if(_paramsBindingSource.Position == -1 || _paramsBindingSource.Current == null) return false;
                for (int i = 0; i < ListBoxSms.SelectedItems.Count; i++)
                {
                    lengthInternalString -= ((SmsParameter) ListBoxSms.SelectedItems[i]).InternalFormat.Length+1;
                    if (lengthInternalString < 0)
                        lengthInternalString = 0;
                    result = result && _params.Remove((SmsParameter)ListBoxSms.SelectedItems[i]);
                }
                return result;
            }

            public void ClearSmsParameters()
            {
                _params.Clear();
            }

            /// <summary>
            /// Uses the binding source's position as the row; at -1 or 0 nothing moves. Events are
            /// off during the remove and insert, and the caller resets the bindings afterwards, so
            /// the text is rebuilt once.
            /// </summary>
            public bool MoveParameterUp()
            {
                int position = _paramsBindingSource.Position;
                var param = _paramsBindingSource.Current as SmsParameter;

                if (position == -1 || position == 0 || param == null) return false;

                _paramsBindingSource.RaiseListChangedEvents = false;
                _paramsBindingSource.List.RemoveAt(position);
                _paramsBindingSource.List.Insert(position - 1, param);
                _paramsBindingSource.RaiseListChangedEvents = true;
                return true;
            }

            /// <summary>
            /// Same as MoveParameterUp toward the end; the last row cannot move down.
            /// </summary>
            public bool MoveParameterDown()
            {
                int position = _paramsBindingSource.Position;
                var param = _paramsBindingSource.Current as SmsParameter;

                if (position == -1 || position + 1 == _paramsBindingSource.Count || param == null) return false;

                _paramsBindingSource.RaiseListChangedEvents = false;
                _paramsBindingSource.List.RemoveAt(position);
                _paramsBindingSource.List.Insert(position + 1, param);
                _paramsBindingSource.RaiseListChangedEvents = true;
                return true;
            }
            #endregion
            #region Class message length properties

            /// <summary>
            /// Estimate: the length that Converter.SeptetsFromString reports for the encoded text
            /// without its %s slots, plus, for each known placeholder in the text, ValueMaxLength /
            /// IdCount, which is the value's slot length. E.g. "Pos %s spd %s" leaves 9 characters,
            /// and slot lengths 16 and 5 give 9 + 16 + 5 = 30.
            /// </summary>
            public int MaxMessageLength
            {
                get
                {
                    int result = 0;
                    string smsInternalFormat = GetInternalMessageContent().Replace("%s",string.Empty);
                    int length;
                    Converter.SeptetsFromString(smsInternalFormat, out length);
                    result += length;
                    var regex = new Regex(INTERNAL_MSG_PARAM_PATTERN, RegexOptions.CultureInvariant);
                    foreach (Match match in regex.Matches(RawMessage))
                    {
                        SmsParameter param = SmsParameters.Find(inputSmsParam => inputSmsParam.ValuePlaceholder == match.Value);
                        // A value whose format has no unescaped placeholder has IdCount 0 and adds
                        // nothing, which also avoids dividing by zero.
                        if (param != null && param.IdCount > 0)
                        {
                            result += param.ValueMaxLength / param.IdCount;
                        }
                    }

                    return result;
                }
            }

            #endregion
            #endregion

            #region IConfigBase Members

            public void Initialize(ConfigMessage configMessage)
            {
            }

            /// <summary>
            /// Builds the message afresh from the current state: the name (empty when it starts
            /// with "["), the text with known placeholders turned into %s, their ids, the timeout
            /// and 1 or 0 for the password flag. E.g. "Pos &lt;A&gt; spd &lt;B&gt;", with &lt;A&gt;
            /// the placeholder of id 3 and &lt;B&gt; of id 7, gives "Pos %s spd %s" and "3 7", the
            /// inverse of Initialize.
            /// </summary>
            public ConfigMessage GetMessage()
            {
                if (_configMessage == null)
                {
                    object[] parameters = new object[]
                                              {
                                                  Request.StartsWith("[") ? string.Empty : Request,
                                                  GetInternalMessageContent(),
                                                  GetInternalMessageParameters(),
                                                  Timeout,
                                                  PasswordProtected ? 1 : 0
                                              };
                    ConfigMessage configMessage = ConfigMessageBuilder.Create(Number, ConfigMessageType.MainRqst,
                                                                              RqstMessageCode, parameters);
                    // Carries the request's flag, which ClearChanges and HasChanges control.
                    configMessage.Changed = _changed;
                    return configMessage;
                }
                return _configMessage;
            }

            public void ClearChanges()
            {
                _changed = false;
            }

            public bool HasChanges
            {
                get { return _changed; }
                set { _changed = value; }
            }

            public bool ReadOnly
            {
                get { return false; }
                set { }
            }

            public void BuildControls()
            {
            }

            public string HelpKeyword
            {
                get { return ""; }
            }

            #endregion

            #region Class Events

            public event PropertyChangedEventHandler PropertyChanged;

            protected virtual void OnPropertyChanged(string name)
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(name));
            }

            #endregion

            #region Class Methods

            /// <summary>
            /// Joins the formats of the listed values with single spaces; an empty list gives "".
            /// </summary>
            private string BuildMessage()
            {
                StringBuilder stringBuilder = new StringBuilder();

                for (int i = 0; i < _params.Count; i++)
                {
                    SmsParameter smsParameter = _params[i];
                    if (stringBuilder.Length > 0)
                    {
                        stringBuilder.Append(" ");
                    }
                    stringBuilder.Append(smsParameter.Format);
                }
                return stringBuilder.ToString();
            }

            private string GetInternalMessageContent()
            {
                var regex = new Regex(INTERNAL_MSG_PARAM_PATTERN, RegexOptions.CultureInvariant);
                var result = regex.Replace(RawMessage, _internalTokenMatchEvaluator);
                return result;
            }

            /// <summary>
            /// Ids in the order their placeholders appear in the text, separated by spaces; unknown
            /// tokens are skipped, and a placeholder used twice gives its id twice.
            /// </summary>
            private string GetInternalMessageParameters()
            {
                StringBuilder result = new StringBuilder();

                var regex = new Regex(INTERNAL_MSG_PARAM_PATTERN, RegexOptions.CultureInvariant);
                MatchCollection matches = regex.Matches(RawMessage);
                for (int matchIndex = 0; matchIndex < matches.Count; matchIndex++)
                {
                    SmsParameter param = SmsParameters.Find(inputSmsParam => inputSmsParam.ValuePlaceholder == matches[matchIndex].Value);
                    if (param != null)
                    {
                        if (result.Length > 0)
                        {
                            result.Append(" ");
                        }
                        result.Append(param.Id);
                    }
                }
                return result.ToString();
            }
            
            /// <summary>
            /// The Message setter marks changes only when the text differs; any list change is
            /// marked here even when the rebuilt text is the same.
            /// </summary>
            private void _paramsBindingSource_ListChanged(object sender, ListChangedEventArgs e)
            {
                Message = BuildMessage();
                _changed = true;
            }

            #endregion
        }

        #endregion

        #region Sms Parameter

        /// <summary>
        /// One kind of value a reply can carry: its id, the display format with placeholder marks,
        /// and the per-slot length used in the length estimates. Instances are shared by every
        /// request through the static SmsParameters list.
        /// </summary>
        private class SmsParameter
        {
            #region Constants

            /// <summary>
            /// The slot marker used in stored message text and internal formats.
            /// </summary>
            public const string INTERNAL_VALUE_PLACEHOLDER = "%s";
            /// <summary>
            /// {0} is the placeholder: it matches the placeholder when not preceded by a backslash,
            /// or a backslash followed by it. With "#", "a#b\#" matches "#" and then "\#".
            /// </summary>
            private const string INTERNAL_FORMAT_PATTERN = @"(?<!\\){0}|(\\{0})";

            #endregion

            #region Class Variables

            /// <summary>
            /// The settings' default format with one placeholder appended, e.g. "Spd:" and "#" give
            /// "Spd:#"; Reset restores it.
            /// </summary>
            private readonly string _defaultFormat;
            private int _id;
            private string _format;
            private int _valueLen = 0;
            private string _valuePlaceholder = "#";

            #endregion

            #region Class Constructor

            private SmsParameter(int id, string defaultFormat, int valueLen, string valuePlaceholder, string format)
            {
                _id = id;
                _defaultFormat = defaultFormat + valuePlaceholder;
                _valuePlaceholder = valuePlaceholder;
                _valueLen = valueLen;
                Format = format;
            }

            /// <summary>
            /// All three settings are read by id, so every id passed here must exist in
            /// CommonConfig's SmsParameterSettings.
            /// </summary>
            public SmsParameter(int id, int valueLen)
                : this(
                    id,
                    CommonConfig.Instance.SmsParameterSettings[id].DefaultFormat,
                    valueLen,
                    CommonConfig.Instance.SmsParameterSettings[id].ValuePlaceholder,
                    CommonConfig.Instance.SmsParameterSettings[id].Format)
            {
            }

            #endregion

            #region Class Properties

            public int Id
            {
                get { return _id; }
            }

            public string Format
            {
                get { return _format; }
                set
                {
                    // '%' would make a %s slot, so it is stored as '_'. A changed format is also
                    // written into the shared settings for this id.
                    value = value.Replace('%', '_');
                    if (_format != value)
                    {
                        _format = value;
                        // Writes through to the shared settings, so the edited format applies
                        // wherever this id is read.
                        CommonConfig.Instance.SmsParameterSettings[_id].Format = value;
                    }
                }
            }

            public string ValuePlaceholder
            {
                get { return _valuePlaceholder; }
            }

            /// <summary>
            /// Bare placeholders become %s and escaped ones become the bare placeholder: with "#",
            /// "Spd:#" gives "Spd:%s" and "\#5" gives "#5".
            /// </summary>
            public string InternalFormat
            {
                get
                {
                    return _ParameterRegex.Replace(Format, match =>
                        {
                            if (match.Length == ValuePlaceholder.Length)
                            {
                                return INTERNAL_VALUE_PLACEHOLDER;
                            }

                            return ValuePlaceholder;
                        });
                }
            }

            /// <summary>
            /// Counts only bare placeholders, by the match length being that of the placeholder;
            /// escaped ones are one character longer and are not counted.
            /// </summary>
            public int IdCount
            {
                get
                {
                    int count = 0;
                    var matches = _ParameterRegex.Matches(Format);
                    for (int i = 0; i < matches.Count; i++)
                    {
                        if (matches[i].Value.Length == ValuePlaceholder.Length)
                        {
                            count++;
                        }
                    }
                    return count;
                }
            }

            /// <summary>
            /// Length of the format text around its slots plus all its slot lengths, e.g. "Spd:%s"
            /// with one slot of 5 gives 4 + 5 = 9.
            /// </summary>
            public virtual int AvgLength
            {
                get
                {
                    int length = 0;
                    string smsInternalFormat = InternalFormat.Replace(INTERNAL_VALUE_PLACEHOLDER, string.Empty);
                    Converter.SeptetsFromString(smsInternalFormat, out length);
                    return length + ValueMaxLength;
                }
            }

            /// <summary>
            /// Slot count times slot length, e.g. two slots of 10 give 20.
            /// </summary>
            public int ValueMaxLength
            {
                get { return IdCount * _valueLen; }
            }

            #endregion

            #region Class Methods

            /// <summary>
            /// Goes through the Format setter, so the shared settings are reset too.
            /// </summary>
            public void Reset()
            {
                Format = _defaultFormat;
            }

            /// <summary>
            /// Equality by Id only; List.Remove and the list boxes' selection matching rely on it,
            /// and GetHashCode below agrees.
            /// </summary>
            public override bool Equals(Object obj)
            {
                var smsParam = obj as SmsParameter;
                return smsParam != null && Id == smsParam.Id;
            }

            /// <summary>
            /// Id and format, e.g. "3: " followed by the format.
            /// </summary>
            public override string ToString()
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}: {1}", Id, Format);
            }

            public override int GetHashCode()
            {
                return Id.GetHashCode();
            }

            /// <summary>
            /// A new Regex per call, built from the current placeholder inserted into
            /// INTERNAL_FORMAT_PATTERN.
            /// </summary>
            private Regex _ParameterRegex
            {
                get
                {
                    string format = string.Format(
                        CultureInfo.InvariantCulture, INTERNAL_FORMAT_PATTERN, ValuePlaceholder);
                    return new Regex(format, RegexOptions.CultureInvariant);
                }
            }

            #endregion
        }

        #endregion
    }
}
