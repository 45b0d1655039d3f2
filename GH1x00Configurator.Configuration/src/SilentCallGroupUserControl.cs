/*
 * A Windows Forms panel with one check box that edits the silent call setting and records whether
 * that setting was changed. Initialize loads the check box from the first parameter of a
 * ConfigMessage. GetMessage turns the check box back into a one-parameter SilentCall message with
 * the "SCLL" command, carrying the change flag. _changed is shared by Initialize, GetMessage,
 * ClearChanges and the check box event, so the order in which they run decides what flag
 * GetMessage reports.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using GH1x00Configurator.Common.Messages;
using System.Resources;

namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// Silent call configuration dialog.
    /// </summary>
    public class SilentCallGroupUserControl : UserControl, IConfigControl
    {
        #region designer controls
        private Panel contentPanel;
        private Label separatorLabel;
        private Label configGroupLabel;
        private TableLayoutPanel tableLayoutPanel;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label9;
        private Label label8;
        private CheckBox enableCheckBox;
        #endregion

        #region volatile data
        /// <summary>
        /// Indicates that setting has been changed from default
        /// </summary>
        private Boolean _changed = false;

        private static readonly int[] Volume = new int[] { 0, 100 };

        /// <summary>
        /// Backing field for the lazily created Instance; the public constructor can still create
        /// further, separate controls.
        /// </summary>
        private static SilentCallGroupUserControl _instance = null;
        #endregion

        #region constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SilentCallGroupUserControl"/> class.
        /// </summary>
        public SilentCallGroupUserControl()
        {
            InitializeComponent();
        }
        #endregion
        #region public properties

        /// <summary>
        /// gets instance
        /// </summary>
        public static SilentCallGroupUserControl Instance
        {
            get
            {
                // The first access creates the control and later accesses reuse it.
                if (_instance == null)
                {
                    _instance = new SilentCallGroupUserControl();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Gets SilentCallEnabled state
        /// </summary>
        public Boolean SilentCallEnabled { get { return enableCheckBox.Checked; } }

        #region IConfigControl members
        /// <summary>
        /// Initialize ConfigMessage data
        /// </summary>
        /// <param name="configMessage">configuration</param>
        public void Initialize(ConfigMessage configMessage)
        {
            // A null message or an empty parameter list leaves both the check box and the change
            // flag as they were.
            if (configMessage != null && configMessage.Parameters.Count >= 1)
            {
                // Assigning a different value here raises CheckedChanged, which sets _changed to
                // true before the next line runs.
                enableCheckBox.Checked = configMessage.Parameters[0].ToBool;
                // For a message that is not the active copy, the message's own flag replaces
                // whatever the event set. For the active copy, the event-set value stays.
                if (!configMessage.ActiveConfigCopy) _changed = configMessage.Changed;
            }
        }

        /// <summary>
        /// Gets configuration command.
        /// </summary>
        /// <returns>configuration command</returns>
        public ConfigMessage GetMessage()
        {
            // The boolean is sent as a number: checked gives { 1 }, unchecked gives { 0 }.
            object[] param = new object[] { enableCheckBox.Checked ? 1 : 0 };
            ConfigMessage msg = ConfigMessageBuilder.Create(ConfigMessageType.SilentCall, "SCLL", param);
            // The message reports the current change flag, which ClearChanges resets to false.
            msg.Changed = _changed;
            return msg;
        }

        /// <summary>
        /// Clears commands changes.
        /// </summary>
        public void ClearChanges()
        {
            _changed = false;
        }

        /// <summary>
        /// Set ReadOnly mode.
        /// </summary>
        public Boolean ReadOnly
        {
            // Read-only is not stored separately; it is read back from the table panel's Enabled
            // state, which covers the check box and the labels in the table.
            get { return !tableLayoutPanel.Enabled; }
            set
            {
                tableLayoutPanel.Enabled = (!value);
            }
        }

        /// <summary>
        /// Builds controls
        /// </summary>
        public void BuildControls()
        {

        }

        /// <summary>
        /// HelpKeyword for group box
        /// </summary>
        public String HelpKeyword
        {
            get
            {
                return "Silent Call";
            }
        }

        #endregion

        #region event handling

        /// <summary>
        /// user input indicator
        /// </summary>
        private void enableCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Fires for programmatic changes as well as clicks, including those made by
            // Initialize.
            _changed = true;
        }

        #endregion

        #endregion


        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SilentCallGroupUserControl));
            this.contentPanel = new System.Windows.Forms.Panel();
            this.separatorLabel = new System.Windows.Forms.Label();
            this.configGroupLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.enableCheckBox = new System.Windows.Forms.CheckBox();
            this.contentPanel.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.separatorLabel);
            this.contentPanel.Controls.Add(this.configGroupLabel);
            this.contentPanel.Controls.Add(this.tableLayoutPanel);
            resources.ApplyResources(this.contentPanel, "contentPanel");
            this.contentPanel.Name = "contentPanel";
            // 
            // separatorLabel
            // 
            this.separatorLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.separatorLabel, "separatorLabel");
            this.separatorLabel.Name = "separatorLabel";
            // 
            // configGroupLabel
            // 
            resources.ApplyResources(this.configGroupLabel, "configGroupLabel");
            this.configGroupLabel.Name = "configGroupLabel";
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.label1, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.label2, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.label3, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.label9, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.label8, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.enableCheckBox, 2, 1);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // enableCheckBox
            // 
            resources.ApplyResources(this.enableCheckBox, "enableCheckBox");
            this.enableCheckBox.Name = "enableCheckBox";
            this.enableCheckBox.UseVisualStyleBackColor = true;
            this.enableCheckBox.CheckedChanged += new System.EventHandler(this.enableCheckBox_CheckedChanged);
            // 
            // SilentCallGroupUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.contentPanel);
            this.Name = "SilentCallGroupUserControl";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
