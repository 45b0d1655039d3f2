/*
 * Edits a period and a timeout, each with a designer maximum of 65535, as one tracking
 * configuration. Initialize loads them from the first two parameters of a ConfigMessage, and
 * GetMessage writes them back in the same order as a TrackConfig message tagged "TRACK". The
 * _changed flag is set by every edit handler, overwritten by Initialize from the incoming message
 * unless it is an active config copy, reset by ClearChanges and copied into each GetMessage
 * result. A check box pins the timeout at 0 and disables its spinner.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using GH1x00Configurator.Common;
using GH1x00Configurator.Common.Messages;
using log4net;

namespace GH1x00Configurator.Configuration
{
    public class TrackGroupUserControl : UserControl, IConfigControl, IConfigBase
    {
        private Label configGroupLabel;
        private Label separatorLabel;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label17;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label10;
        private Label timeoutLabel;
        private Label periodLabel;
        private System.Windows.Forms.NumericUpDown periodNumericUpDown;
        private Label label4;
        private System.Windows.Forms.NumericUpDown timeoutNumericUpDown;
        private Label label5;
        private TableLayoutPanel tableLayoutPanel2;
        private CheckBox timeoutAlwaysCheckBox;
        /// <summary>
        /// Dirty flag; true once any spinner value or the check box changes after the last clear or
        /// load.
        /// </summary>
        private bool _changed;
        /// <summary>
        /// Backing field for Instance; nothing shown ever resets it, so the first control created
        /// is reused for the process lifetime.
        /// </summary>
        private static TrackGroupUserControl _instance;

        /// <summary>
        /// Disposes the designer container when called from Dispose(), then lets the base class
        /// dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent
        /// <summary>
        /// Builds the layout: period in row 1 of tableLayoutPanel1, and timeout plus check box in a
        /// nested panel in row 2. It wires the handlers that Initialize later triggers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrackGroupUserControl));
            configGroupLabel = new System.Windows.Forms.Label();
            separatorLabel = new System.Windows.Forms.Label();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            timeoutLabel = new System.Windows.Forms.Label();
            periodLabel = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            label17 = new System.Windows.Forms.Label();
            periodNumericUpDown = new System.Windows.Forms.NumericUpDown();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            timeoutNumericUpDown = new System.Windows.Forms.NumericUpDown();
            timeoutAlwaysCheckBox = new System.Windows.Forms.CheckBox();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(periodNumericUpDown)).BeginInit();
            tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(timeoutNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // configGroupLabel
            // 
            resources.ApplyResources(configGroupLabel, "configGroupLabel");
            configGroupLabel.Name = "configGroupLabel";
            // 
            // separatorLabel
            // 
            separatorLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(separatorLabel, "separatorLabel");
            separatorLabel.Name = "separatorLabel";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(timeoutLabel, 1, 2);
            tableLayoutPanel1.Controls.Add(periodLabel, 1, 1);
            tableLayoutPanel1.Controls.Add(label3, 0, 2);
            tableLayoutPanel1.Controls.Add(label10, 0, 1);
            tableLayoutPanel1.Controls.Add(label2, 2, 0);
            tableLayoutPanel1.Controls.Add(label1, 1, 0);
            tableLayoutPanel1.Controls.Add(label17, 0, 0);
            tableLayoutPanel1.Controls.Add(periodNumericUpDown, 2, 1);
            tableLayoutPanel1.Controls.Add(label4, 3, 1);
            tableLayoutPanel1.Controls.Add(label5, 3, 2);
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 2, 2);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // timeoutLabel
            // 
            resources.ApplyResources(timeoutLabel, "timeoutLabel");
            timeoutLabel.Name = "timeoutLabel";
            // 
            // periodLabel
            // 
            resources.ApplyResources(periodLabel, "periodLabel");
            periodLabel.Name = "periodLabel";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // label10
            // 
            resources.ApplyResources(label10, "label10");
            label10.Name = "label10";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // label17
            // 
            resources.ApplyResources(label17, "label17");
            label17.Name = "label17";
            // 
            // periodNumericUpDown
            // 
            resources.ApplyResources(periodNumericUpDown, "periodNumericUpDown");
            periodNumericUpDown.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            periodNumericUpDown.Name = "periodNumericUpDown";
            periodNumericUpDown.ValueChanged += new System.EventHandler(periodNumericUpDown_ValueChanged);
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
            tableLayoutPanel2.Controls.Add(timeoutNumericUpDown, 0, 0);
            tableLayoutPanel2.Controls.Add(timeoutAlwaysCheckBox, 1, 0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // timeoutNumericUpDown
            // 
            resources.ApplyResources(timeoutNumericUpDown, "timeoutNumericUpDown");
            timeoutNumericUpDown.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            timeoutNumericUpDown.Name = "timeoutNumericUpDown";
            timeoutNumericUpDown.ValueChanged += new System.EventHandler(timeoutNumericUpDown_ValueChanged);
            // 
            // timeoutAlwaysCheckBox
            // 
            resources.ApplyResources(timeoutAlwaysCheckBox, "timeoutAlwaysCheckBox");
            timeoutAlwaysCheckBox.Name = "timeoutAlwaysCheckBox";
            timeoutAlwaysCheckBox.UseVisualStyleBackColor = true;
            timeoutAlwaysCheckBox.CheckedChanged += new System.EventHandler(timeoutAlwaysCheckBox_CheckedChanged);
            // 
            // TrackGroupUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(tableLayoutPanel1);
            this.Controls.Add(separatorLabel);
            this.Controls.Add(configGroupLabel);
            this.Name = "TrackGroupUserControl";
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(periodNumericUpDown)).EndInit();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(timeoutNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        public TrackGroupUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public static TrackGroupUserControl Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new TrackGroupUserControl();
                }
                return _instance;
            }
        }

        public void Initialize(ConfigMessage configMessage)
        {
            // With fewer than two parameters, nothing is read and nothing changes.
            if (configMessage != null && configMessage.Parameters.Count >= 2)
            {
                decimal param = configMessage.Parameters[0].ToDecimal;
                // An out-of-range period leaves the control at its current value.
                if (param >= periodNumericUpDown.Minimum && param <= periodNumericUpDown.Maximum)
                {
                    periodNumericUpDown.Value = param;    
                }

                // Worked cases: 0 checks the box, disables the spinner and shows 0; 70000 leaves
                // the box unchecked and the spinner enabled, but the out-of-range branch below
                // still shows 0.
                decimal param2 = configMessage.Parameters[1].ToDecimal;
                // A timeout of 0 means tracking without a time limit, so the check box mirrors it.
                timeoutAlwaysCheckBox.Checked = (param2 == 0);
                // Called directly because CheckedChanged fires only when the state actually flips.
                CheckTimeoutAlways();
                if (param2 >= timeoutNumericUpDown.Minimum && param2 <= timeoutNumericUpDown.Maximum)
                {
                    timeoutNumericUpDown.Value = param2;    
                }
                else
                {
                    // An out-of-range timeout is shown as 0.
                    timeoutNumericUpDown.Value = 0;
                }

                // Setting the controls above raises their change handlers, which set _changed to
                // true. This line must stay after them so the flag from the message takes effect.
                // With an active config copy, the flag those handlers set is kept.
                if (!configMessage.ActiveConfigCopy)
                    _changed = configMessage.Changed;
            }
        }

        public ConfigMessage GetMessage()
        {
            // Order matters: Initialize reads Parameters[0] as the period and Parameters[1] as the
            // timeout.
            object[] configParams = new object[]
                                        {
                                            periodNumericUpDown.Value,
                                            timeoutNumericUpDown.Value
                                        };

            ConfigMessage msg =
                ConfigMessageBuilder.Create(ConfigMessageType.TrackConfig, "TRACK", configParams);

            // Without this, callers could not tell an edited configuration from an untouched one.
            msg.Changed = _changed;

            return msg;
        }

        public void ClearChanges()
        {
            _changed = false;
        }

        /// <summary>
        /// Disabling the outer table also disables the nested timeout panel, so one flag locks
        /// every input; the getter reads back that same table.
        /// </summary>
        public bool ReadOnly
        {
            set
            {
                tableLayoutPanel1.Enabled = !value;
            }
            get
            {
                return !tableLayoutPanel1.Enabled;
            }
        }

        public void BuildControls()
        {
        }

        public string HelpKeyword
        {
            get { return "Track"; }
        }

        /// <summary>
        /// While the check box is checked, the timeout is held at 0 and locked, so GetMessage
        /// writes 0.
        /// </summary>
        private void CheckTimeoutAlways()
        {
            // Unchecking only re-enables the spinner; the timeout stays at 0 until the user edits
            // it.
            timeoutNumericUpDown.Enabled = !timeoutAlwaysCheckBox.Checked;

            if (timeoutAlwaysCheckBox.Checked)
            {
                if (timeoutNumericUpDown.Value != 0)
                {
                    timeoutNumericUpDown.Value = 0;
                }
            }
        }

        private void periodNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        private void timeoutNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        private void timeoutAlwaysCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CheckTimeoutAlways();
            // Set even when the timeout was already 0, so toggling the box alone marks the
            // configuration as changed.
            _changed = true;
        }
    }
}
