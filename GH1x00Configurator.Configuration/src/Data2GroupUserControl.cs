/*
 * Edits a two-part data configuration: a GPS submask byte shown in one checked list and an IO id
 * string shown in another. Initialize loads both values from a ConfigMessage into the lists.
 * GetMessage builds a DATA message from the lists' current contents. Any item check in either list
 * sets a shared changed flag, which GetMessage copies into the message and ClearChanges resets.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration
{
    public class Data2GroupUserControl : System.Windows.Forms.UserControl, IConfigControl
    {
        private GH1x00Configurator.Configuration.ControlsEx.GPSsubmaskCheckedListBox GPSsubmaskCheckedListBox;
        private GH1x00Configurator.Configuration.ControlsEx.IOIdCheckedListBox ioIdCheckedListBox;

        /// <summary>
        /// Set by either list's ItemCheck handler and cleared only by ClearChanges.
        /// </summary>
        private bool _changed = false;
        private int _internalNumber = 0;

        private byte gpsSubmask = 0x00;
        private string ioIDList = string.Empty;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.GPSsubmaskCheckedListBox = new GH1x00Configurator.Configuration.ControlsEx.GPSsubmaskCheckedListBox();
            this.ioIdCheckedListBox = new GH1x00Configurator.Configuration.ControlsEx.IOIdCheckedListBox();
            this.SuspendLayout();
            // 
            // GPSsubmaskCheckedListBox
            // 
            this.GPSsubmaskCheckedListBox.CheckOnClick = true;
            this.GPSsubmaskCheckedListBox.FormattingEnabled = true;
            this.GPSsubmaskCheckedListBox.Location = new System.Drawing.Point(4, 4);
            this.GPSsubmaskCheckedListBox.Name = "GPSsubmaskCheckedListBox";
            this.GPSsubmaskCheckedListBox.Size = new System.Drawing.Size(200, 124);
            this.GPSsubmaskCheckedListBox.SubmaskValue = ((byte)(0));
            this.GPSsubmaskCheckedListBox.TabIndex = 0;
            // 
            // ioIdCheckedListBox
            // 
            this.ioIdCheckedListBox.CheckOnClick = true;
            this.ioIdCheckedListBox.FormattingEnabled = true;
            this.ioIdCheckedListBox.Location = new System.Drawing.Point(248, 4);
            this.ioIdCheckedListBox.Name = "ioIdCheckedListBox";
            this.ioIdCheckedListBox.Size = new System.Drawing.Size(120, 94);
            this.ioIdCheckedListBox.TabIndex = 1;
            // 
            // Data2GroupUserControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ioIdCheckedListBox);
            this.Controls.Add(this.GPSsubmaskCheckedListBox);
            this.Name = "Data2GroupUserControl";
            this.Size = new System.Drawing.Size(400, 130);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        public Data2GroupUserControl()
        {

            this.InitializeComponent();

            this.GPSsubmaskCheckedListBox.ItemCheck += new ItemCheckEventHandler(GPSsubmaskCheckedListBox_ItemCheck);
            this.ioIdCheckedListBox.ItemCheck += new ItemCheckEventHandler(ioIdCheckedListBox_ItemCheck);

        }

        [Category("InternalNumber")]
        public int InternalNumber
        {
            get { return _internalNumber; }
            set { _internalNumber = value; }
        }

        public void Initialize(ConfigMessage configMessage)
        {
            // Messages without exactly two parameters are ignored, so the lists and the changed
            // flag keep their current state.
            if (configMessage != null && configMessage.Parameters != null && configMessage.Parameters.Count ==2)
            {
                this.gpsSubmask = (byte)configMessage.Parameters[0].ToByte;

                this.GPSsubmaskCheckedListBox.SubmaskValue = this.gpsSubmask;

                this.ioIDList = configMessage.Parameters[1].ToString();

                this.ioIdCheckedListBox.IOValues = this.ioIDList;


                // For the active config copy the changed flag is left as it was, so earlier edits
                // are still reported by GetMessage.
                if (!configMessage.ActiveConfigCopy) ClearChanges();
            }
        }

        public ConfigMessage GetMessage()
        {
            ConfigMessage msg;
            // Values are read back from the lists, not from gpsSubmask and ioIDList, so those
            // fields only hold what Initialize last loaded.
            msg = ConfigMessageBuilder.Create(this.InternalNumber, ConfigMessageType.DataConfig, "DATA",
                new object[]
				{
					this.GPSsubmaskCheckedListBox.SubmaskValue,
                    this.ioIdCheckedListBox.IOValues.Trim()					                  
				});

            msg.Changed = this._changed;
            return msg;
        }

        #region IConfigControl Members

        public void ClearChanges()
        {
            _changed = false;
        }

        public bool ReadOnly
        {
            get
            {
                // Reports read-only only when both lists are disabled, and the setter always
                // switches them together.
                return !this.GPSsubmaskCheckedListBox.Enabled && !this.ioIdCheckedListBox.Enabled;
            }
            set
            {
                this.GPSsubmaskCheckedListBox.Enabled = this.ioIdCheckedListBox.Enabled = !value;
            }
        }

        public void BuildControls()
        {

        }

        public string HelpKeyword
        {
            get
            {
                return "Data";
            }
        }

        #endregion

        /// <summary>
        /// Any check change marks the control changed, and checking an item back to its loaded
        /// state does not clear the flag.
        /// </summary>
        private void ioIdCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            this._changed = true;
        }

        private void GPSsubmaskCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            this._changed = true;
        }
    }
}
