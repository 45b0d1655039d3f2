/*
 * A configuration control that holds only a designer-visible Number. Its IConfigControl and
 * IConfigBase members carry no data: Initialize, ClearChanges and BuildControls do nothing, and
 * GetMessage builds a fresh, empty ConfigMessage on each call.
 */
using System.Windows.Forms;
using System.ComponentModel;

using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration
{
    public partial class OperatorsGroupUserControl : UserControl, IConfigControl, IConfigBase
    {
        public OperatorsGroupUserControl()
        {
            InitializeComponent();
        }

        private int _number;

        [Category("Number")]
        public int Number
        {
            get { return _number; }
            set { _number = value; }
        }

        #region IConfigControl Members

        public void Initialize(ConfigMessage configMessage)
        {
        }

        public ConfigMessage GetMessage()
        {
            // Each call makes a new instance, so callers never share one message object.
            return new ConfigMessage();
        }

        public void ClearChanges()
        {
        }

        public bool ReadOnly
        {
            get
            {
                return true;
            }
            // Assignments are discarded, so the getter keeps returning true whatever a caller
            // sets.
            set
            {
            }
        }

        public void BuildControls()
        {
        }

        #endregion

        #region IConfigBase Members

        public string HelpKeyword
        {
            get 
            { 
                return string.Empty; 
            }
        }

        #endregion

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
