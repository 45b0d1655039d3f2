/*
 * Shows a seven-value filter setting as a check box plus six bounded numeric boxes, loads those
 * values from a ConfigMessage and turns them back into one. Initialize reads parameters by
 * position and GetMessage writes them in the same order, so the two must stay in step. A single
 * _changed flag is set by the control event handlers, can be replaced by the incoming message's
 * flag, is copied into each outgoing message, and is reset by ClearChanges. When the check box is
 * unticked, CheckFilterEnabled disables the six numeric boxes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration
{
    public class FilterGroupUserControl : UserControl, IConfigControl
    {
        /// <summary>
        /// Each range array holds the lowest allowed value at index 0 and the highest at index 1;
        /// the constructor copies them into the matching NumericUpDown.
        /// </summary>
        private static readonly decimal[] StackSizeRanges = new decimal[]{ 0, 255 };
        private static readonly decimal[] AverageRanges = new decimal[] { 0, 255 };
        private static readonly decimal[] TimeFixRanges = new decimal[] { 0, 65535 };
        private static readonly decimal[] MaxSpeedRanges = new decimal[] { 0, 255 };
        private static readonly decimal[] MaxDistanceRanges = new decimal[] { 0, 65535 };
        private static readonly decimal[] MaxDOPRanges = new decimal[] { 0, 500 };
        /// <summary>
        /// Copied into every message from GetMessage; cleared only by ClearChanges or by a
        /// non-active-copy message in Initialize.
        /// </summary>
        private bool _changed = false;

        private static FilterGroupUserControl instance;

        /// <summary>
        /// The public static instance of <see cref="FilterGroupUserControl"/>.
        /// </summary>
        public static FilterGroupUserControl Instance
        {
            // The shared instance is made on the first read and reused afterwards; the constructor
            // is still public, so other callers can create separate instances.
            get
            {
                if (instance == null)
                    instance = new FilterGroupUserControl();

                return instance;
            }
        }

        public FilterGroupUserControl()
        {
            InitializeComponent();

            stackSizeNumericUpDown.Minimum = StackSizeRanges[0];
            stackSizeNumericUpDown.Maximum = StackSizeRanges[1];

            averageNumericUpDown.Minimum = AverageRanges[0];
            averageNumericUpDown.Maximum = AverageRanges[1];

            timeFixNumericUpDown.Minimum = TimeFixRanges[0];
            timeFixNumericUpDown.Maximum = TimeFixRanges[1];

            speedMaxNumericUpDown.Minimum = MaxSpeedRanges[0];
            speedMaxNumericUpDown.Maximum = MaxSpeedRanges[1];

            distanceMaxNumericUpDown.Minimum = MaxDistanceRanges[0];
            distanceMaxNumericUpDown.Maximum = MaxDistanceRanges[1];

            dopMaxNumericUpDown.Minimum = MaxDOPRanges[0];
            dopMaxNumericUpDown.Maximum = MaxDOPRanges[1];

            // The handlers are attached only after Minimum and Maximum are set, so any change to
            // Value caused by setting a range does not mark the control as changed.
            stackSizeNumericUpDown.ValueChanged += new EventHandler(NumericUpDown_ValueChanged);
            averageNumericUpDown.ValueChanged += new EventHandler(NumericUpDown_ValueChanged);
            timeFixNumericUpDown.ValueChanged += new EventHandler(NumericUpDown_ValueChanged);
            speedMaxNumericUpDown.ValueChanged += new EventHandler(NumericUpDown_ValueChanged);
            distanceMaxNumericUpDown.ValueChanged += new EventHandler(NumericUpDown_ValueChanged);
            dopMaxNumericUpDown.ValueChanged += new EventHandler(NumericUpDown_ValueChanged);

            // Syncs the numeric boxes with the initial check box state without touching _changed.
            CheckFilterEnabled();
        }

        #region IConfigControl Members

        /// <summary>
        /// Loads values only when the message has exactly seven parameters; any other count, or
        /// null, leaves the controls as they were, though the enable state is still re-synced.
        /// </summary>
        public void Initialize(ConfigMessage configMessage)
        {
            if (configMessage != null && configMessage.Parameters.Count == 7)
            {
                enableCheckBox.Checked = configMessage.Parameters[0].ToBool;
                decimal stackSize = configMessage.Parameters[1].ToDecimal;
                // NumericUpDown throws if Value is set outside Minimum..Maximum, so out-of-range
                // input is skipped: a stack size of 300 exceeds 255 and the box keeps its previous
                // value.
                if (this.stackSizeNumericUpDown.Minimum <= stackSize && stackSize <= this.stackSizeNumericUpDown.Maximum)
                    this.stackSizeNumericUpDown.Value = stackSize;
                decimal average = configMessage.Parameters[2].ToDecimal;
                if (this.averageNumericUpDown.Minimum <= average && average <= this.averageNumericUpDown.Maximum)
                    this.averageNumericUpDown.Value = average;
                decimal time = configMessage.Parameters[3].ToDecimal;
                if (this.timeFixNumericUpDown.Minimum <= time && time <= this.timeFixNumericUpDown.Maximum)
                    this.timeFixNumericUpDown.Value = time;
                decimal speed = configMessage.Parameters[4].ToDecimal;
                if (this.speedMaxNumericUpDown.Minimum <= speed && speed <= this.speedMaxNumericUpDown.Maximum)
                    this.speedMaxNumericUpDown.Value = speed;
                decimal distance = configMessage.Parameters[5].ToDecimal;
                if (this.distanceMaxNumericUpDown.Minimum <= distance && distance <= this.distanceMaxNumericUpDown.Maximum)
                    this.distanceMaxNumericUpDown.Value = distance;
                decimal dop = configMessage.Parameters[6].ToDecimal;
                if (this.dopMaxNumericUpDown.Minimum <= dop && dop <= this.dopMaxNumericUpDown.Maximum)
                    this.dopMaxNumericUpDown.Value = dop;

                // Setting Checked and Value above fires the change handlers when a value actually
                // differs, which sets _changed to true. For a non-active copy that result is
                // replaced by the message's own flag; for an active copy it is kept.
                if (!configMessage.ActiveConfigCopy)
                    _changed = configMessage.Changed;
            }

            CheckFilterEnabled();
        }

        public ConfigMessage GetMessage()
        {
            // The order here must match the indices Initialize reads: the enable flag as "1" or
            // "0" at 0, then stack size, average, time fix, speed, distance and DOP as decimals at
            // 1 to 6.
            object[] parameters = new object[]{
				enableCheckBox.Checked ? "1" : "0",
				stackSizeNumericUpDown.Value,
				averageNumericUpDown.Value,
				timeFixNumericUpDown.Value,
				speedMaxNumericUpDown.Value,
				distanceMaxNumericUpDown.Value,
				dopMaxNumericUpDown.Value
			};

            ConfigMessage message = ConfigMessageBuilder.Create(ConfigMessageType.Filter, "FLTR", parameters);
            // Carries the edit state to the caller, which can later call ClearChanges once it has
            // handled the message.
            message.Changed = _changed;
            return message;
        }

        public void ClearChanges()
        {
            _changed = false;
        }

        public bool ReadOnly
        {
            get
            {
                // True only when all seven controls are disabled. Unticking the check box disables
                // just the six numeric boxes, so on its own it leaves this false.
                return !enableCheckBox.Enabled && !stackSizeNumericUpDown.Enabled && !averageNumericUpDown.Enabled
                    && !timeFixNumericUpDown.Enabled && !speedMaxNumericUpDown.Enabled && !distanceMaxNumericUpDown.Enabled
                    && !dopMaxNumericUpDown.Enabled;
            }
            set
            {
                // Making the control editable enables all seven controls whatever the check box
                // state; the numeric boxes are disabled again only on the next CheckFilterEnabled
                // call.
                bool enable = !value;
                enableCheckBox.Enabled = enable;
                stackSizeNumericUpDown.Enabled = enable;
                averageNumericUpDown.Enabled = enable;
                timeFixNumericUpDown.Enabled = enable;
                speedMaxNumericUpDown.Enabled = enable;
                distanceMaxNumericUpDown.Enabled = enable;
                dopMaxNumericUpDown.Enabled = enable;
            }
        }

        public void BuildControls()
        {
        }

        /// <summary>
        /// Uses the same tag string that GetMessage passes to ConfigMessageBuilder.
        /// </summary>
        public string HelpKeyword
        {
            get
            {
                return "FLTR";
            }
        }

        #endregion IConfigControl Members

        #region Private Methods

        private void CheckFilterEnabled()
        {
            bool isEnabled = enableCheckBox.Checked;

            stackSizeNumericUpDown.Enabled = isEnabled;
            averageNumericUpDown.Enabled = isEnabled;
            timeFixNumericUpDown.Enabled = isEnabled;
            speedMaxNumericUpDown.Enabled = isEnabled;
            distanceMaxNumericUpDown.Enabled = isEnabled;
            dopMaxNumericUpDown.Enabled = isEnabled;
        }

        #endregion Private Methods

        #region Event Handling

        /// <summary>
        /// Shared by all six numeric boxes and attached in the constructor; any value change marks
        /// the group as edited.
        /// </summary>
        private void NumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        /// <summary>
        /// Attached in InitializeComponent. Besides marking the group as edited, it enables or
        /// disables the numeric boxes to follow the new check state.
        /// </summary>
        private void enableCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _changed = true;
            CheckFilterEnabled();
        }

        #endregion Event Handling

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FilterGroupUserControl));
            this.configGroupLabel = new System.Windows.Forms.Label();
            this.separatorLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.enableCheckBox = new System.Windows.Forms.CheckBox();
            this.stackSizeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.averageNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.timeFixNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.speedMaxNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.distanceMaxNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.dopMaxNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label151 = new System.Windows.Forms.Label();
            this.label152 = new System.Windows.Forms.Label();
            this.label153 = new System.Windows.Forms.Label();
            this.label154 = new System.Windows.Forms.Label();
            this.label155 = new System.Windows.Forms.Label();
            this.label156 = new System.Windows.Forms.Label();
            this.label157 = new System.Windows.Forms.Label();
            this.enableLabel = new System.Windows.Forms.Label();
            this.stackSizeLabel = new System.Windows.Forms.Label();
            this.averageLabel = new System.Windows.Forms.Label();
            this.timeFixLabel = new System.Windows.Forms.Label();
            this.speedMaxLabel = new System.Windows.Forms.Label();
            this.distanceMaxLabel = new System.Windows.Forms.Label();
            this.dopMaxLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stackSizeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.averageNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeFixNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speedMaxNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.distanceMaxNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dopMaxNumericUpDown)).BeginInit();
            this.SuspendLayout();
            //
            // configGroupLabel
            //
            resources.ApplyResources(this.configGroupLabel, "configGroupLabel");
            this.configGroupLabel.Name = "configGroupLabel";
            //
            // separatorLabel
            //
            this.separatorLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.separatorLabel, "separatorLabel");
            this.separatorLabel.Name = "separatorLabel";
            //
            // tableLayoutPanel
            //
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.enableCheckBox, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.stackSizeNumericUpDown, 2, 1);
            this.tableLayoutPanel.Controls.Add(this.averageNumericUpDown, 2, 2);
            this.tableLayoutPanel.Controls.Add(this.timeFixNumericUpDown, 2, 3);
            this.tableLayoutPanel.Controls.Add(this.speedMaxNumericUpDown, 2, 4);
            this.tableLayoutPanel.Controls.Add(this.distanceMaxNumericUpDown, 2, 5);
            this.tableLayoutPanel.Controls.Add(this.dopMaxNumericUpDown, 2, 6);
            this.tableLayoutPanel.Controls.Add(this.label151, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.label152, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.label153, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.label154, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.label155, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.label156, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.label157, 0, 6);
            this.tableLayoutPanel.Controls.Add(this.enableLabel, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.stackSizeLabel, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.averageLabel, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.timeFixLabel, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.speedMaxLabel, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.distanceMaxLabel, 1, 5);
            this.tableLayoutPanel.Controls.Add(this.dopMaxLabel, 1, 6);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            //
            // enableCheckBox
            //
            resources.ApplyResources(this.enableCheckBox, "enableCheckBox");
            this.enableCheckBox.Name = "enableCheckBox";
            this.enableCheckBox.UseVisualStyleBackColor = true;
            this.enableCheckBox.CheckedChanged += new System.EventHandler(this.enableCheckBox_CheckedChanged);
            //
            // stackSizeNumericUpDown
            //
            resources.ApplyResources(this.stackSizeNumericUpDown, "stackSizeNumericUpDown");
            this.stackSizeNumericUpDown.Name = "stackSizeNumericUpDown";
            //
            // averageNumericUpDown
            //
            resources.ApplyResources(this.averageNumericUpDown, "averageNumericUpDown");
            this.averageNumericUpDown.Name = "averageNumericUpDown";
            //
            // timeFixNumericUpDown
            //
            resources.ApplyResources(this.timeFixNumericUpDown, "timeFixNumericUpDown");
            this.timeFixNumericUpDown.Name = "timeFixNumericUpDown";
            //
            // speedMaxNumericUpDown
            //
            resources.ApplyResources(this.speedMaxNumericUpDown, "speedMaxNumericUpDown");
            this.speedMaxNumericUpDown.Name = "speedMaxNumericUpDown";
            //
            // distanceMaxNumericUpDown
            //
            resources.ApplyResources(this.distanceMaxNumericUpDown, "distanceMaxNumericUpDown");
            this.distanceMaxNumericUpDown.Name = "distanceMaxNumericUpDown";
            //
            // dopMaxNumericUpDown
            //
            resources.ApplyResources(this.dopMaxNumericUpDown, "dopMaxNumericUpDown");
            this.dopMaxNumericUpDown.Name = "dopMaxNumericUpDown";
            //
            // label151
            //
            resources.ApplyResources(this.label151, "label151");
            this.label151.Name = "label151";
            //
            // label152
            //
            resources.ApplyResources(this.label152, "label152");
            this.label152.Name = "label152";
            //
            // label153
            //
            resources.ApplyResources(this.label153, "label153");
            this.label153.Name = "label153";
            //
            // label154
            //
            resources.ApplyResources(this.label154, "label154");
            this.label154.Name = "label154";
            //
            // label155
            //
            resources.ApplyResources(this.label155, "label155");
            this.label155.Name = "label155";
            //
            // label156
            //
            resources.ApplyResources(this.label156, "label156");
            this.label156.Name = "label156";
            //
            // label157
            //
            resources.ApplyResources(this.label157, "label157");
            this.label157.Name = "label157";
            //
            // enableLabel
            //
            resources.ApplyResources(this.enableLabel, "enableLabel");
            this.enableLabel.Name = "enableLabel";
            //
            // stackSizeLabel
            //
            resources.ApplyResources(this.stackSizeLabel, "stackSizeLabel");
            this.stackSizeLabel.Name = "stackSizeLabel";
            //
            // averageLabel
            //
            resources.ApplyResources(this.averageLabel, "averageLabel");
            this.averageLabel.Name = "averageLabel";
            //
            // timeFixLabel
            //
            resources.ApplyResources(this.timeFixLabel, "timeFixLabel");
            this.timeFixLabel.Name = "timeFixLabel";
            //
            // speedMaxLabel
            //
            resources.ApplyResources(this.speedMaxLabel, "speedMaxLabel");
            this.speedMaxLabel.Name = "speedMaxLabel";
            //
            // distanceMaxLabel
            //
            resources.ApplyResources(this.distanceMaxLabel, "distanceMaxLabel");
            this.distanceMaxLabel.Name = "distanceMaxLabel";
            //
            // dopMaxLabel
            //
            resources.ApplyResources(this.dopMaxLabel, "dopMaxLabel");
            this.dopMaxLabel.Name = "dopMaxLabel";
            //
            // FilterGroupUserControl
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.separatorLabel);
            this.Controls.Add(this.configGroupLabel);
            this.Name = "FilterGroupUserControl";
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stackSizeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.averageNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeFixNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.speedMaxNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.distanceMaxNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dopMaxNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Component Designer generated code

        /// <summary>
        /// InitializeComponent never assigns this container, so the null check in Dispose skips it.
        /// </summary>
        private IContainer components = null;

        private Label configGroupLabel;
        private Label separatorLabel;
        private TableLayoutPanel tableLayoutPanel;
        private CheckBox enableCheckBox;
        private NumericUpDown stackSizeNumericUpDown;
        private NumericUpDown averageNumericUpDown;
        private NumericUpDown timeFixNumericUpDown;
        private NumericUpDown speedMaxNumericUpDown;
        private NumericUpDown distanceMaxNumericUpDown;
        private NumericUpDown dopMaxNumericUpDown;
        private Label label151;
        private Label label152;
        private Label label153;
        private Label label154;
        private Label label155;
        private Label label156;
        private Label label157;
        private Label enableLabel;
        private Label stackSizeLabel;
        private Label averageLabel;
        private Label timeFixLabel;
        private Label speedMaxLabel;
        private Label distanceMaxLabel;
        private Label dopMaxLabel;

    }
}
