/*
 * Shows and edits the GSM group of a device configuration, converting between a positional
 * ConfigMessage and a set of WinForms controls. Initialize copies message parameters into two
 * check boxes, two number boxes and ten call-in text boxes, and GetMessage packs the same controls
 * back in the same slot order into a new GSM message. A private dirty flag is set by the edit
 * handlers, cleared by ClearChanges and sent along as the message's Changed value. Enabling works
 * in two layers: EnableControls ties the number boxes and the authorisation check box to the GSM
 * check box, while CheckNumbersEnabled ties the call-in labels and boxes to the main panel and the
 * authorisation check box. Callers can share one instance through Instance.
 */
namespace GH1x00Configurator.Configuration
{
    #region Using Directives

    using System;
    using System.Windows.Forms;

    using GH1x00Configurator.Common;
    using GH1x00Configurator.Common.Messages;
    using GH1x00Configurator.Common.GUI;

    #endregion

    /// <summary>
    ///  GH1x00 GSM configuration group user control.
    /// </summary>
    public class GsmGroupUserControl : UserControl, IConfigControl
    {
        #region Static Fields

        /// <summary>
        /// Initial start value
        /// </summary>
        private static readonly DateTime InitStartDateTime = new DateTime(2007, 1, 1, 0, 0, 0);
        /// <summary>
        /// The lower and upper bounds of the ring count before auto-answer, applied in the
        /// constructor. The designer also sets the maximum to 255, so the two values must be kept
        /// in step.
        /// </summary>
        private static readonly int[] AutoAnswer = new[] { 0, 255 };

        #endregion

        #region Fields

        /// <summary>
        /// Dirty flag for the page. GetMessage is the only reader, and it copies the flag onto the
        /// outgoing message.
        /// </summary>
        private bool _changed;
        /// <summary>
        /// Holds Params[4] from the last accepted message. It starts at 0, so a message built
        /// before any Initialize sends 0 in that slot.
        /// </summary>
        private decimal timeout;

        /// <summary>
        /// Designer component container. Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GsmGroupUserControl"/> class.
        /// </summary>
        public GsmGroupUserControl()
        {
         
            // This must run first because it creates every child control and subscribes the event
            // handlers. Any control touched before it would still be null.
            InitializeComponent();

            // Minimum is set before Maximum. With 0 and 255 the order does not matter, but a new
            // minimum above the current maximum would throw.
            autoAnswerNumericUpDown.Minimum = AutoAnswer[0];
            autoAnswerNumericUpDown.Maximum = AutoAnswer[1];

            // This brings the dependent controls in line with the check box's design-time state.
            // No CheckedChanged event has fired yet.
            EnableControls(enableGSMCheckBox.Checked);
        }

        #endregion

        #region Public Methods

        #region IConfigControl

        /// <summary>
        /// A lazily created, single shared instance. Creation is not thread-safe, so the UI thread
        /// should be the only one to touch it.
        /// </summary>
        private static GsmGroupUserControl _instance;
        /// <summary>
        /// Gets an instance of the <see cref="GsmGroupUserControl"/> class.
        /// </summary>
        /// <value><see cref="GsmGroupUserControl"/>.</value>
        public static GsmGroupUserControl Instance
        {
            // The null-coalescing assignment creates the control on the first read and returns
            // that same object on every later read, so all callers share one set of controls, one
            // timeout value and one dirty flag.
            get { return _instance ?? (_instance = new GsmGroupUserControl()); }
        }


        /// <summary>
        /// Initializes the <see cref="GsmGroupUserControl"/> with specified <see cref="ConfigMessage"/>.
        /// </summary>
        /// <param name="configMessage"><see cref="ConfigMessage"/> to initialize with.</param>
        public void Initialize(ConfigMessage configMessage)
        {
            // A message with fewer than 16 parameters is ignored completely, so the page keeps its
            // previous values. The indexes below go up to Params[15], so any smaller count would
            // throw.
            if (configMessage!=null && configMessage.Parameters.Count>=16)
            {
                // Setting Checked to a different value fires CheckedChanged, which sets the dirty
                // flag and calls EnableControls. For example, if the box is unchecked and
                // Params[0] converts to true, the handler runs. Assigning the same value fires
                // nothing.
                enableGSMCheckBox.Checked = configMessage.Parameters[0].ToBool;
                callAuthorizationCheckBox.Checked = configMessage.Parameters[1].ToBool;

                // This runs after both check boxes are set, so the number boxes follow the loaded
                // authorisation flag. It also depends on tableLayoutPanel.Enabled, so calling it
                // before ReadOnly has been applied can give a stale result.
                CheckNumbersEnabled();
                // Params[2] is the ring count shown in the auto-answer box. For example, 300 fails
                // the range check against 0..255 and is dropped, while 3 is accepted.
                decimal autovalue = configMessage.Parameters[2].ToDecimal;
                // Out-of-range values are skipped rather than clamped, because setting
                // NumericUpDown.Value outside Minimum and Maximum throws. A skipped value leaves
                // the previous one in place, and GetMessage will then send that previous value.
                if (autovalue >= autoAnswerNumericUpDown.Minimum && autovalue <= autoAnswerNumericUpDown.Maximum)
                {
                    autoAnswerNumericUpDown.Value = autovalue;
                }
                // Params[3] is never read here, and GetMessage always writes 0 in that slot. The
                // timeout is kept only so it can be written back unchanged at Params[4], since no
                // control on this page shows or edits it.
                timeout = configMessage.Parameters[4].ToDecimal;
                // The beep box ranges from 0 (the NumericUpDown default minimum) to the designer
                // maximum of 60. A value of 90 is therefore dropped and the box keeps its old
                // value, while 30 is accepted.
                decimal beepValue = configMessage.Parameters[5].ToDecimal;
                if (beepValue >= beepNumericUpDown.Minimum && beepValue <= beepNumericUpDown.Maximum)
                {
                    beepNumericUpDown.Value = beepValue;
                }

                // The ten call-in numbers sit in Params[6] to Params[15], in box order. GetMessage
                // writes them back to the same slots after trimming. Each assignment that changes
                // the text fires that box's TextChanged handler.
                callInNumber1TextBox.Text = configMessage.Parameters[6].Value;
                callInNumber2TextBox.Text = configMessage.Parameters[7].Value;
                callInNumber3TextBox.Text = configMessage.Parameters[8].Value;
                callInNumber4TextBox.Text = configMessage.Parameters[9].Value;
                callInNumber5TextBox.Text = configMessage.Parameters[10].Value;
                callInNumber6TextBox.Text = configMessage.Parameters[11].Value;
                callInNumber7TextBox.Text = configMessage.Parameters[12].Value;
                callInNumber8TextBox.Text = configMessage.Parameters[13].Value;
                callInNumber9TextBox.Text = configMessage.Parameters[14].Value;
                callInNumber10TextBox.Text = configMessage.Parameters[15].Value;

                // The dirty flag is taken from the message only when it is not the active config
                // copy. When it is, the flag keeps whatever the CheckedChanged and TextChanged
                // handlers fired above just set it to.
                if (!configMessage.ActiveConfigCopy) 
                    _changed = configMessage.Changed;

                // This call is explicit because CheckedChanged fires only when the value actually
                // changes. It brings the dependent controls in line with the loaded flag in either
                // case.
                EnableControls(enableGSMCheckBox.Checked);
            }
        }

        /// <summary>
        /// Gets the current configuration message.
        /// </summary>
        /// <returns>Current config message.</returns>
        public ConfigMessage GetMessage()
        {
            // The array order is the wire order, so it must mirror the indexes read in Initialize.
            // The check boxes become 1 or 0. Numbers are trimmed, so a box holding only spaces is
            // sent as an empty string.
            object[] parameters =
            {
               enableGSMCheckBox.Checked?1:0,
               callAuthorizationCheckBox.Checked?1:0,
               autoAnswerNumericUpDown.Value,
               0,
               timeout,
               beepNumericUpDown.Value,
               callInNumber1TextBox.Text.Trim(),
               callInNumber2TextBox.Text.Trim(),
               callInNumber3TextBox.Text.Trim(),
               callInNumber4TextBox.Text.Trim(),
               callInNumber5TextBox.Text.Trim(),
               callInNumber6TextBox.Text.Trim(),
               callInNumber7TextBox.Text.Trim(),
               callInNumber8TextBox.Text.Trim(),
               callInNumber9TextBox.Text.Trim(),
               callInNumber10TextBox.Text.Trim()
            };

            // The parameter array mixes types: ints for the two flags and the fixed slot, decimals
            // from the number boxes and the timeout, and strings for the numbers. The group is
            // identified by its type and the name "GSM".
            var config = ConfigMessageBuilder.Create(ConfigMessageType.GSM, "GSM", parameters);
            // The message carries the page's dirty state so that the caller can tell whether this
            // group was edited.
            config.Changed = _changed;
            return config;
        }

        /// <summary>
        /// Clears the changes.
        /// </summary>
        public void ClearChanges()
        {
            // This resets only the dirty flag. The values shown on the page stay as they are.
            _changed = false;
        }

        /// <summary>
        /// Gets or sets a value indicating whether control is read only.
        /// </summary>
        /// <value><c>true</c> if read only; otherwise, <c>false</c>.</value>
        public bool ReadOnly
        {
            // The control counts as read only only when all three parts are disabled. If any one
            // of them was enabled separately, this reports false.
            get
            {
                return !tableLayoutPanel.Enabled && 
                       !tableLayoutPanel4.Enabled &&
                       !id68Label.Enabled;
            }
            set
            {
                tableLayoutPanel.Enabled = !value;
                tableLayoutPanel4.Enabled = !value;
                // id68Label lives in tableLayoutPanel3 beside the call-in grid, not inside either
                // panel above, so it needs its own switch. The call-in grid itself is left to
                // CheckNumbersEnabled.
                id68Label.Enabled = !value;

                // The number boxes follow both the read-only state and the authorisation check
                // box, so they are recomputed after the panels change.
                CheckNumbersEnabled();
            }
        }

        /// <summary>
        /// Part of IConfigControl. The body is empty, so calling it has no effect on this page.
        /// </summary>
        public void BuildControls()
        {
            
        }

        /// <summary>
        /// Gets help keyword for the control.
        /// </summary>
        /// <value><see cref="string"/> containing the keyword.</value>
        public string HelpKeyword
        {
          // The keyword is a constant that does not depend on any state. It matches the group name
          // passed to ConfigMessageBuilder in GetMessage.
          get { return "GSM"; }
        }
        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Managed resources are released only on an explicit Dispose call (disposing is true).
            // Finalizer calls skip them.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // The base call disposes the control and its child controls, so it runs whether or not
            // the container existed.
            base.Dispose(disposing);
        }
     
        /// <summary>
        /// Loading a message also fires this handler, which marks the page as changed.
        /// </summary>
        private void enableGSMCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _changed = true;
            EnableControls(enableGSMCheckBox.Checked);
        }

        /// <summary>
        /// Sets the controls enabled state.
        /// </summary>
        /// <param name="enable"><c>true</c> to enable the controls, otherwise <c>false</c>.</param>
        private void EnableControls(bool enable)
        {
            // The authorisation check box is disabled here, but its number boxes are not. Those
            // follow CheckNumbersEnabled, so they can stay enabled while GSM is switched off.
            autoAnswerNumericUpDown.Enabled = enable;
            beepNumericUpDown.Enabled = enable;
            callAuthorizationCheckBox.Enabled = enable;
        }


        private void filterComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckNumbersEnabled();
            _changed = true;
        }

        /// <summary>
        /// This also fires when Initialize assigns an in-range value that differs from the current
        /// one.
        /// </summary>
        private void autoAnswerNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        private void startDayTimeUserControl_ValueChanged(object sender, EventArgs e)
        {
            _changed = true;
        }
      
        private void callOutNumber1MaskedTextBox_TextChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        private void callOutNumber2MaskedTextBox_TextChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        /// <summary>
        /// Each of the ten call-in handlers only marks the page dirty. The text is not checked
        /// here, and GetMessage reads it later.
        /// </summary>
        private void callInNumber1TextBox_TextChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        private void callInNumber2TextBox_TextChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        private void callInNumber3TextBox_TextChanged(object sender, EventArgs e)
        {
             _changed = true;
        }

        private void callInNumber4TextBox_TextChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        private void callInNumber5TextBox_TextChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        private void callInNumber6TextBox_TextChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        private void callInNumber7TextBox_TextChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        private void callInNumber8TextBox_TextChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        private void callInNumber9TextBox_TextChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        private void callInNumber10TextBox_TextChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        private void startDateTimeUserControl_ValueChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        private void timeoutNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        /// <summary>
        /// Like the auto-answer handler, this fires on Initialize assignments as well as user
        /// edits.
        /// </summary>
        private void beepNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        private void CheckNumbersEnabled()
        {
            // The number boxes are enabled only when the main panel is enabled and call
            // authorisation is ticked. A read-only page therefore keeps them disabled whatever the
            // check box says.
            bool enable = tableLayoutPanel.Enabled ? callAuthorizationCheckBox.Checked : false;

            // callInNumberLabel sits in tableLayoutPanel1, outside every panel that ReadOnly
            // toggles, so this method is what disables it.
            callInNumberLabel.Enabled = enable;
            callInLabel1.Enabled = enable;
            callInLabel2.Enabled = enable;
            callInLabel3.Enabled = enable;
            callInLabel4.Enabled = enable;
            callInLabel5.Enabled = enable;
            callInLabel6.Enabled = enable;
            callInLabel7.Enabled = enable;
            callInLabel8.Enabled = enable;
            callInLabel9.Enabled = enable;
            callInLabel10.Enabled = enable;

            // A disabled box keeps its text, and GetMessage still reads and sends it.
            callInNumber1TextBox.Enabled = enable;
            callInNumber2TextBox.Enabled = enable;
            callInNumber3TextBox.Enabled = enable;
            callInNumber4TextBox.Enabled = enable;
            callInNumber5TextBox.Enabled = enable;
            callInNumber6TextBox.Enabled = enable;
            callInNumber7TextBox.Enabled = enable;
            callInNumber8TextBox.Enabled = enable;
            callInNumber9TextBox.Enabled = enable;
            callInNumber10TextBox.Enabled = enable;
        }

        /// <summary>
        /// Every edit marks the page as changed. ClearChanges is the only method that resets the
        /// flag, and Initialize can overwrite it.
        /// </summary>
        private void callAuthorizationCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _changed = true;
            CheckNumbersEnabled();
        }

        #region Designer

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GsmGroupUserControl));
            this.contentPanel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.callAuthorizationCheckBox = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.callInLabel1 = new System.Windows.Forms.Label();
            this.callInLabel2 = new System.Windows.Forms.Label();
            this.callInLabel3 = new System.Windows.Forms.Label();
            this.callInLabel4 = new System.Windows.Forms.Label();
            this.callInLabel5 = new System.Windows.Forms.Label();
            this.callInNumber1TextBox = new System.Windows.Forms.TextBox();
            this.callInNumber2TextBox = new System.Windows.Forms.TextBox();
            this.callInNumber3TextBox = new System.Windows.Forms.TextBox();
            this.callInNumber4TextBox = new System.Windows.Forms.TextBox();
            this.callInNumber5TextBox = new System.Windows.Forms.TextBox();
            this.callInLabel10 = new System.Windows.Forms.Label();
            this.callInNumber10TextBox = new System.Windows.Forms.TextBox();
            this.callInLabel9 = new System.Windows.Forms.Label();
            this.callInNumber9TextBox = new System.Windows.Forms.TextBox();
            this.callInLabel6 = new System.Windows.Forms.Label();
            this.callInNumber6TextBox = new System.Windows.Forms.TextBox();
            this.callInLabel7 = new System.Windows.Forms.Label();
            this.callInNumber7TextBox = new System.Windows.Forms.TextBox();
            this.callInLabel8 = new System.Windows.Forms.Label();
            this.callInNumber8TextBox = new System.Windows.Forms.TextBox();
            this.id68Label = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.callInNumberLabel = new System.Windows.Forms.Label();
            this.separatorLabel = new System.Windows.Forms.Label();
            this.configGroupLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.autoAnswerNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.beepNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.enableGSMCheckBox = new System.Windows.Forms.CheckBox();
            this.contentPanel.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoAnswerNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beepNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.AccessibleDescription = null;
            this.contentPanel.AccessibleName = null;
            resources.ApplyResources(this.contentPanel, "contentPanel");
            this.contentPanel.BackgroundImage = null;
            this.contentPanel.Controls.Add(this.tableLayoutPanel4);
            this.contentPanel.Controls.Add(this.tableLayoutPanel3);
            this.contentPanel.Controls.Add(this.tableLayoutPanel1);
            this.contentPanel.Controls.Add(this.separatorLabel);
            this.contentPanel.Controls.Add(this.configGroupLabel);
            this.contentPanel.Controls.Add(this.tableLayoutPanel);
            this.contentPanel.Font = null;
            this.contentPanel.Name = "contentPanel";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AccessibleDescription = null;
            this.tableLayoutPanel4.AccessibleName = null;
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.BackgroundImage = null;
            this.tableLayoutPanel4.Controls.Add(this.label18, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.label19, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.callAuthorizationCheckBox, 2, 0);
            this.tableLayoutPanel4.Font = null;
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // label18
            // 
            this.label18.AccessibleDescription = null;
            this.label18.AccessibleName = null;
            resources.ApplyResources(this.label18, "label18");
            this.label18.Font = null;
            this.label18.Name = "label18";
            // 
            // label19
            // 
            this.label19.AccessibleDescription = null;
            this.label19.AccessibleName = null;
            resources.ApplyResources(this.label19, "label19");
            this.label19.Font = null;
            this.label19.Name = "label19";
            // 
            // callAuthorizationCheckBox
            // 
            this.callAuthorizationCheckBox.AccessibleDescription = null;
            this.callAuthorizationCheckBox.AccessibleName = null;
            resources.ApplyResources(this.callAuthorizationCheckBox, "callAuthorizationCheckBox");
            this.callAuthorizationCheckBox.BackgroundImage = null;
            this.callAuthorizationCheckBox.Font = null;
            this.callAuthorizationCheckBox.Name = "callAuthorizationCheckBox";
            this.callAuthorizationCheckBox.UseVisualStyleBackColor = true;
            this.callAuthorizationCheckBox.CheckedChanged += new System.EventHandler(this.callAuthorizationCheckBox_CheckedChanged);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AccessibleDescription = null;
            this.tableLayoutPanel3.AccessibleName = null;
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.BackgroundImage = null;
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel2, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.id68Label, 0, 0);
            this.tableLayoutPanel3.Font = null;
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AccessibleDescription = null;
            this.tableLayoutPanel2.AccessibleName = null;
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.BackgroundImage = null;
            this.tableLayoutPanel2.Controls.Add(this.callInLabel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.callInLabel2, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.callInLabel3, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.callInLabel4, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.callInLabel5, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.callInNumber1TextBox, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.callInNumber2TextBox, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.callInNumber3TextBox, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.callInNumber4TextBox, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.callInNumber5TextBox, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.callInLabel10, 2, 4);
            this.tableLayoutPanel2.Controls.Add(this.callInNumber10TextBox, 3, 4);
            this.tableLayoutPanel2.Controls.Add(this.callInLabel9, 2, 3);
            this.tableLayoutPanel2.Controls.Add(this.callInNumber9TextBox, 3, 3);
            this.tableLayoutPanel2.Controls.Add(this.callInLabel6, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.callInNumber6TextBox, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.callInLabel7, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.callInNumber7TextBox, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.callInLabel8, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.callInNumber8TextBox, 3, 2);
            this.tableLayoutPanel2.Font = null;
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // callInLabel1
            // 
            this.callInLabel1.AccessibleDescription = null;
            this.callInLabel1.AccessibleName = null;
            resources.ApplyResources(this.callInLabel1, "callInLabel1");
            this.callInLabel1.Font = null;
            this.callInLabel1.Name = "callInLabel1";
            // 
            // callInLabel2
            // 
            this.callInLabel2.AccessibleDescription = null;
            this.callInLabel2.AccessibleName = null;
            resources.ApplyResources(this.callInLabel2, "callInLabel2");
            this.callInLabel2.Font = null;
            this.callInLabel2.Name = "callInLabel2";
            // 
            // callInLabel3
            // 
            this.callInLabel3.AccessibleDescription = null;
            this.callInLabel3.AccessibleName = null;
            resources.ApplyResources(this.callInLabel3, "callInLabel3");
            this.callInLabel3.Font = null;
            this.callInLabel3.Name = "callInLabel3";
            // 
            // callInLabel4
            // 
            this.callInLabel4.AccessibleDescription = null;
            this.callInLabel4.AccessibleName = null;
            resources.ApplyResources(this.callInLabel4, "callInLabel4");
            this.callInLabel4.Font = null;
            this.callInLabel4.Name = "callInLabel4";
            // 
            // callInLabel5
            // 
            this.callInLabel5.AccessibleDescription = null;
            this.callInLabel5.AccessibleName = null;
            resources.ApplyResources(this.callInLabel5, "callInLabel5");
            this.callInLabel5.Font = null;
            this.callInLabel5.Name = "callInLabel5";
            // 
            // callInNumber1TextBox
            // 
            this.callInNumber1TextBox.AccessibleDescription = null;
            this.callInNumber1TextBox.AccessibleName = null;
            resources.ApplyResources(this.callInNumber1TextBox, "callInNumber1TextBox");
            this.callInNumber1TextBox.BackgroundImage = null;
            this.callInNumber1TextBox.Font = null;
            this.callInNumber1TextBox.Name = "callInNumber1TextBox";
            this.callInNumber1TextBox.TextChanged += new System.EventHandler(this.callInNumber1TextBox_TextChanged);
            // 
            // callInNumber2TextBox
            // 
            this.callInNumber2TextBox.AccessibleDescription = null;
            this.callInNumber2TextBox.AccessibleName = null;
            resources.ApplyResources(this.callInNumber2TextBox, "callInNumber2TextBox");
            this.callInNumber2TextBox.BackgroundImage = null;
            this.callInNumber2TextBox.Font = null;
            this.callInNumber2TextBox.Name = "callInNumber2TextBox";
            this.callInNumber2TextBox.TextChanged += new System.EventHandler(this.callInNumber2TextBox_TextChanged);
            // 
            // callInNumber3TextBox
            // 
            this.callInNumber3TextBox.AccessibleDescription = null;
            this.callInNumber3TextBox.AccessibleName = null;
            resources.ApplyResources(this.callInNumber3TextBox, "callInNumber3TextBox");
            this.callInNumber3TextBox.BackgroundImage = null;
            this.callInNumber3TextBox.Font = null;
            this.callInNumber3TextBox.Name = "callInNumber3TextBox";
            this.callInNumber3TextBox.TextChanged += new System.EventHandler(this.callInNumber3TextBox_TextChanged);
            // 
            // callInNumber4TextBox
            // 
            this.callInNumber4TextBox.AccessibleDescription = null;
            this.callInNumber4TextBox.AccessibleName = null;
            resources.ApplyResources(this.callInNumber4TextBox, "callInNumber4TextBox");
            this.callInNumber4TextBox.BackgroundImage = null;
            this.callInNumber4TextBox.Font = null;
            this.callInNumber4TextBox.Name = "callInNumber4TextBox";
            this.callInNumber4TextBox.TextChanged += new System.EventHandler(this.callInNumber4TextBox_TextChanged);
            // 
            // callInNumber5TextBox
            // 
            this.callInNumber5TextBox.AccessibleDescription = null;
            this.callInNumber5TextBox.AccessibleName = null;
            resources.ApplyResources(this.callInNumber5TextBox, "callInNumber5TextBox");
            this.callInNumber5TextBox.BackgroundImage = null;
            this.callInNumber5TextBox.Font = null;
            this.callInNumber5TextBox.Name = "callInNumber5TextBox";
            this.callInNumber5TextBox.TextChanged += new System.EventHandler(this.callInNumber5TextBox_TextChanged);
            // 
            // callInLabel10
            // 
            this.callInLabel10.AccessibleDescription = null;
            this.callInLabel10.AccessibleName = null;
            resources.ApplyResources(this.callInLabel10, "callInLabel10");
            this.callInLabel10.Font = null;
            this.callInLabel10.Name = "callInLabel10";
            // 
            // callInNumber10TextBox
            // 
            this.callInNumber10TextBox.AccessibleDescription = null;
            this.callInNumber10TextBox.AccessibleName = null;
            resources.ApplyResources(this.callInNumber10TextBox, "callInNumber10TextBox");
            this.callInNumber10TextBox.BackgroundImage = null;
            this.callInNumber10TextBox.Font = null;
            this.callInNumber10TextBox.Name = "callInNumber10TextBox";
            this.callInNumber10TextBox.TextChanged += new System.EventHandler(this.callInNumber10TextBox_TextChanged);
            // 
            // callInLabel9
            // 
            this.callInLabel9.AccessibleDescription = null;
            this.callInLabel9.AccessibleName = null;
            resources.ApplyResources(this.callInLabel9, "callInLabel9");
            this.callInLabel9.Font = null;
            this.callInLabel9.Name = "callInLabel9";
            // 
            // callInNumber9TextBox
            // 
            this.callInNumber9TextBox.AccessibleDescription = null;
            this.callInNumber9TextBox.AccessibleName = null;
            resources.ApplyResources(this.callInNumber9TextBox, "callInNumber9TextBox");
            this.callInNumber9TextBox.BackgroundImage = null;
            this.callInNumber9TextBox.Font = null;
            this.callInNumber9TextBox.Name = "callInNumber9TextBox";
            this.callInNumber9TextBox.TextChanged += new System.EventHandler(this.callInNumber9TextBox_TextChanged);
            // 
            // callInLabel6
            // 
            this.callInLabel6.AccessibleDescription = null;
            this.callInLabel6.AccessibleName = null;
            resources.ApplyResources(this.callInLabel6, "callInLabel6");
            this.callInLabel6.Font = null;
            this.callInLabel6.Name = "callInLabel6";
            // 
            // callInNumber6TextBox
            // 
            this.callInNumber6TextBox.AccessibleDescription = null;
            this.callInNumber6TextBox.AccessibleName = null;
            resources.ApplyResources(this.callInNumber6TextBox, "callInNumber6TextBox");
            this.callInNumber6TextBox.BackgroundImage = null;
            this.callInNumber6TextBox.Font = null;
            this.callInNumber6TextBox.Name = "callInNumber6TextBox";
            this.callInNumber6TextBox.TextChanged += new System.EventHandler(this.callInNumber6TextBox_TextChanged);
            // 
            // callInLabel7
            // 
            this.callInLabel7.AccessibleDescription = null;
            this.callInLabel7.AccessibleName = null;
            resources.ApplyResources(this.callInLabel7, "callInLabel7");
            this.callInLabel7.Font = null;
            this.callInLabel7.Name = "callInLabel7";
            // 
            // callInNumber7TextBox
            // 
            this.callInNumber7TextBox.AccessibleDescription = null;
            this.callInNumber7TextBox.AccessibleName = null;
            resources.ApplyResources(this.callInNumber7TextBox, "callInNumber7TextBox");
            this.callInNumber7TextBox.BackgroundImage = null;
            this.callInNumber7TextBox.Font = null;
            this.callInNumber7TextBox.Name = "callInNumber7TextBox";
            this.callInNumber7TextBox.TextChanged += new System.EventHandler(this.callInNumber7TextBox_TextChanged);
            // 
            // callInLabel8
            // 
            this.callInLabel8.AccessibleDescription = null;
            this.callInLabel8.AccessibleName = null;
            resources.ApplyResources(this.callInLabel8, "callInLabel8");
            this.callInLabel8.Font = null;
            this.callInLabel8.Name = "callInLabel8";
            // 
            // callInNumber8TextBox
            // 
            this.callInNumber8TextBox.AccessibleDescription = null;
            this.callInNumber8TextBox.AccessibleName = null;
            resources.ApplyResources(this.callInNumber8TextBox, "callInNumber8TextBox");
            this.callInNumber8TextBox.BackgroundImage = null;
            this.callInNumber8TextBox.Font = null;
            this.callInNumber8TextBox.Name = "callInNumber8TextBox";
            this.callInNumber8TextBox.TextChanged += new System.EventHandler(this.callInNumber8TextBox_TextChanged);
            // 
            // id68Label
            // 
            this.id68Label.AccessibleDescription = null;
            this.id68Label.AccessibleName = null;
            resources.ApplyResources(this.id68Label, "id68Label");
            this.id68Label.Font = null;
            this.id68Label.Name = "id68Label";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AccessibleDescription = null;
            this.tableLayoutPanel1.AccessibleName = null;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.BackgroundImage = null;
            this.tableLayoutPanel1.Controls.Add(this.callInNumberLabel, 0, 0);
            this.tableLayoutPanel1.Font = null;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // callInNumberLabel
            // 
            this.callInNumberLabel.AccessibleDescription = null;
            this.callInNumberLabel.AccessibleName = null;
            resources.ApplyResources(this.callInNumberLabel, "callInNumberLabel");
            this.callInNumberLabel.Name = "callInNumberLabel";
            // 
            // separatorLabel
            // 
            this.separatorLabel.AccessibleDescription = null;
            this.separatorLabel.AccessibleName = null;
            resources.ApplyResources(this.separatorLabel, "separatorLabel");
            this.separatorLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.separatorLabel.Font = null;
            this.separatorLabel.Name = "separatorLabel";
            // 
            // configGroupLabel
            // 
            this.configGroupLabel.AccessibleDescription = null;
            this.configGroupLabel.AccessibleName = null;
            resources.ApplyResources(this.configGroupLabel, "configGroupLabel");
            this.configGroupLabel.Name = "configGroupLabel";
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AccessibleDescription = null;
            this.tableLayoutPanel.AccessibleName = null;
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.BackgroundImage = null;
            this.tableLayoutPanel.CausesValidation = false;
            this.tableLayoutPanel.Controls.Add(this.label1, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.label2, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.label7, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.label3, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.label9, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.label6, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.label10, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.autoAnswerNumericUpDown, 2, 2);
            this.tableLayoutPanel.Controls.Add(this.label5, 3, 2);
            this.tableLayoutPanel.Controls.Add(this.label15, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.label20, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.beepNumericUpDown, 2, 3);
            this.tableLayoutPanel.Controls.Add(this.label14, 3, 3);
            this.tableLayoutPanel.Controls.Add(this.enableGSMCheckBox, 2, 1);
            this.tableLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableLayoutPanel.Font = null;
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // label9
            // 
            this.label9.AccessibleDescription = null;
            this.label9.AccessibleName = null;
            resources.ApplyResources(this.label9, "label9");
            this.label9.Font = null;
            this.label9.Name = "label9";
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Font = null;
            this.label6.Name = "label6";
            // 
            // label10
            // 
            this.label10.AccessibleDescription = null;
            this.label10.AccessibleName = null;
            resources.ApplyResources(this.label10, "label10");
            this.label10.Font = null;
            this.label10.Name = "label10";
            // 
            // autoAnswerNumericUpDown
            // 
            this.autoAnswerNumericUpDown.AccessibleDescription = null;
            this.autoAnswerNumericUpDown.AccessibleName = null;
            resources.ApplyResources(this.autoAnswerNumericUpDown, "autoAnswerNumericUpDown");
            this.autoAnswerNumericUpDown.Font = null;
            this.autoAnswerNumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.autoAnswerNumericUpDown.Name = "autoAnswerNumericUpDown";
            this.autoAnswerNumericUpDown.ValueChanged += new System.EventHandler(this.autoAnswerNumericUpDown_ValueChanged);
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Font = null;
            this.label5.Name = "label5";
            // 
            // label15
            // 
            this.label15.AccessibleDescription = null;
            this.label15.AccessibleName = null;
            resources.ApplyResources(this.label15, "label15");
            this.label15.Font = null;
            this.label15.Name = "label15";
            // 
            // label20
            // 
            this.label20.AccessibleDescription = null;
            this.label20.AccessibleName = null;
            resources.ApplyResources(this.label20, "label20");
            this.label20.Font = null;
            this.label20.Name = "label20";
            // 
            // beepNumericUpDown
            // 
            this.beepNumericUpDown.AccessibleDescription = null;
            this.beepNumericUpDown.AccessibleName = null;
            resources.ApplyResources(this.beepNumericUpDown, "beepNumericUpDown");
            this.beepNumericUpDown.Font = null;
            this.beepNumericUpDown.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.beepNumericUpDown.Name = "beepNumericUpDown";
            this.beepNumericUpDown.ValueChanged += new System.EventHandler(this.beepNumericUpDown_ValueChanged);
            // 
            // label14
            // 
            this.label14.AccessibleDescription = null;
            this.label14.AccessibleName = null;
            resources.ApplyResources(this.label14, "label14");
            this.label14.Font = null;
            this.label14.Name = "label14";
            // 
            // enableGSMCheckBox
            // 
            this.enableGSMCheckBox.AccessibleDescription = null;
            this.enableGSMCheckBox.AccessibleName = null;
            resources.ApplyResources(this.enableGSMCheckBox, "enableGSMCheckBox");
            this.enableGSMCheckBox.BackgroundImage = null;
            this.enableGSMCheckBox.Font = null;
            this.enableGSMCheckBox.Name = "enableGSMCheckBox";
            this.enableGSMCheckBox.UseVisualStyleBackColor = true;
            this.enableGSMCheckBox.CheckedChanged += new System.EventHandler(this.enableGSMCheckBox_CheckedChanged);
            // 
            // GsmGroupUserControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.contentPanel);
            this.Font = null;
            this.Name = "GsmGroupUserControl";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoAnswerNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beepNumericUpDown)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Outer container for the four table layout panels, the separator and the group heading.
        /// </summary>
        private System.Windows.Forms.Panel contentPanel;
        private System.Windows.Forms.Label separatorLabel;
        private System.Windows.Forms.Label configGroupLabel;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;

        #endregion

        /// <summary>
        /// Main grid holding the GSM check box and both number boxes. ReadOnly toggles its Enabled
        /// state, and CheckNumbersEnabled reads it back as the read-only test.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Four-column grid. Numbers 1 to 5 fill columns 0 and 1, and numbers 6 to 10 fill columns
        /// 2 and 3, on rows 0 to 4.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label callInNumberLabel;
        private System.Windows.Forms.Label callInLabel1;
        private System.Windows.Forms.Label callInLabel2;
        private System.Windows.Forms.Label callInLabel3;
        private System.Windows.Forms.Label callInLabel4;
        private System.Windows.Forms.Label callInLabel5;
        private System.Windows.Forms.Label callInLabel6;
        private System.Windows.Forms.Label callInLabel7;
        private System.Windows.Forms.Label callInLabel8;
        private System.Windows.Forms.Label callInLabel9;
        private System.Windows.Forms.Label callInLabel10;
        /// <summary>
        /// The designer sets Maximum to 255, and the constructor applies the range again from
        /// AutoAnswer.
        /// </summary>
        private System.Windows.Forms.NumericUpDown autoAnswerNumericUpDown;
        /// <summary>
        /// Holds id68Label and the call-in grid. This panel's own Enabled state is never changed
        /// here.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label id68Label;
        private System.Windows.Forms.TextBox callInNumber1TextBox;
        private System.Windows.Forms.TextBox callInNumber2TextBox;
        private System.Windows.Forms.TextBox callInNumber3TextBox;
        private System.Windows.Forms.TextBox callInNumber4TextBox;
        private System.Windows.Forms.TextBox callInNumber5TextBox;
        private System.Windows.Forms.TextBox callInNumber6TextBox;
        private System.Windows.Forms.TextBox callInNumber7TextBox;
        private System.Windows.Forms.TextBox callInNumber8TextBox;
        private System.Windows.Forms.TextBox callInNumber9TextBox;
        private System.Windows.Forms.TextBox callInNumber10TextBox;

        /// <summary>
        /// Holds the authorisation check box and two labels. ReadOnly toggles it as one of the
        /// three parts.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        /// <summary>
        /// Range is 0 to 60 from the designer. Initialize drops loaded values outside these bounds.
        /// </summary>
        private System.Windows.Forms.NumericUpDown beepNumericUpDown;
        /// <summary>
        /// Its state is sent as 1 or 0 in slot 0 and drives EnableControls.
        /// </summary>
        private System.Windows.Forms.CheckBox enableGSMCheckBox;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        /// <summary>
        /// Its Checked state, together with tableLayoutPanel.Enabled, decides whether the call-in
        /// labels and boxes are usable. It is sent as 1 or 0 in slot 1.
        /// </summary>
        private System.Windows.Forms.CheckBox callAuthorizationCheckBox;
    }
}
