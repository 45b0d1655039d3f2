using System.Windows.Forms;

namespace GH1x00Configurator.Configuration.Panels {
    public partial class ConfigControlsPanelUserControl {

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            //
            // makeActiveLinkLabel
            //
            this.makeActiveLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(makeActiveLinkLabel_LinkClicked);
            //
            // copyActiveLinkLabel
            //
            this.copyActiveLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(copyActiveLinkLabel_LinkClicked);
            //
            // ConfigControlsPanel
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ConfigControlsPanelUserControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
