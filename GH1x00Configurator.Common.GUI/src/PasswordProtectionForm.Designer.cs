using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using GH1x00Configurator.Common.GUI.Properties;
using GH1x00Configurator.GPS;
using Ascend.Windows.Forms;

namespace GH1x00Configurator.Common.GUI
{
    public class PasswordProtectionForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        public PasswordProtectionData data;

         public PasswordProtectionForm()
        {
            InitializeComponent();

            newPasswordTextBox.KeyPress += new KeyPressEventHandler(TextBox_KeyPress);
            confirmPasswordTextBox.KeyPress += new KeyPressEventHandler(TextBox_KeyPress);

            this.OKButton.Enabled = false;
        }

         private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
         {
             if (e.KeyChar == (char)Keys.Enter) this.OKButton.PerformClick();
         }

         public static DialogResult ShowForm(IWin32Window owner,
            PasswordProtectionData data, bool oldPasswordIsEmpty)
        {
            using (PasswordProtectionForm f = new PasswordProtectionForm())
            {
                f.data = data;
                DialogResult dr = f.ShowDialog(owner);
                f.Close();
                return dr;
            }
        }
        
        private void ok_enable()
        {
            this.OKButton.Enabled = newPasswordTextBox.Text == confirmPasswordTextBox.Text
                                    && newPasswordTextBox.Text.Length > 0;
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            GpsSerialPort.Instance.Enable_writeGhPsw = true;
            GpsSerialPort.Instance.GhNewPsw = this.newPasswordTextBox.Text;
            data.NewPassword = this.newPasswordTextBox.Text;
            data.ConfirmedPassword = this.confirmPasswordTextBox.Text;
        }

        private void newPasswordTextBox_TextChanged(object sender, EventArgs e)
        {
            ok_enable();
        }

        private void confirmPasswordTextBox_TextChanged(object sender, EventArgs e)
        {
            ok_enable();
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PasswordProtectionForm));
            this.OKButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.newPasswordLabel = new System.Windows.Forms.Label();
            this.newPasswordTextBox = new System.Windows.Forms.TextBox();
            this.confirmPasswordLabel = new System.Windows.Forms.Label();
            this.confirmPasswordTextBox = new System.Windows.Forms.TextBox();
            this.gradientPanel1 = new Ascend.Windows.Forms.GradientPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gradientPanel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Image = global::GH1x00Configurator.Common.GUI.Properties.Resources.ok1;
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.Name = "OKButton";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Image = global::GH1x00Configurator.Common.GUI.Properties.Resources.cancel1;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // newPasswordLabel
            // 
            resources.ApplyResources(this.newPasswordLabel, "newPasswordLabel");
            this.newPasswordLabel.Name = "newPasswordLabel";
            // 
            // newPasswordTextBox
            // 
            resources.ApplyResources(this.newPasswordTextBox, "newPasswordTextBox");
            this.newPasswordTextBox.Name = "newPasswordTextBox";
            this.newPasswordTextBox.UseSystemPasswordChar = true;
            this.newPasswordTextBox.TextChanged += new System.EventHandler(this.newPasswordTextBox_TextChanged);
            // 
            // confirmPasswordLabel
            // 
            resources.ApplyResources(this.confirmPasswordLabel, "confirmPasswordLabel");
            this.confirmPasswordLabel.Name = "confirmPasswordLabel";
            // 
            // confirmPasswordTextBox
            // 
            resources.ApplyResources(this.confirmPasswordTextBox, "confirmPasswordTextBox");
            this.confirmPasswordTextBox.Name = "confirmPasswordTextBox";
            this.confirmPasswordTextBox.UseSystemPasswordChar = true;
            this.confirmPasswordTextBox.TextChanged += new System.EventHandler(this.confirmPasswordTextBox_TextChanged);
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Controls.Add(this.tableLayoutPanel1);
            this.gradientPanel1.Controls.Add(this.OKButton);
            this.gradientPanel1.Controls.Add(this.cancelButton);
            resources.ApplyResources(this.gradientPanel1, "gradientPanel1");
            this.gradientPanel1.GradientLowColor = System.Drawing.SystemColors.ButtonFace;
            this.gradientPanel1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal;
            this.gradientPanel1.Name = "gradientPanel1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.newPasswordLabel, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.confirmPasswordTextBox, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.confirmPasswordLabel, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.newPasswordTextBox, 2, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // PasswordProtectionForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.gradientPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PasswordProtectionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.gradientPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region GUI Components

        #region Buttons

        private Button OKButton;

        private Button cancelButton;

        #endregion // Buttons

        #region Labels

        private Label newPasswordLabel;

        private TextBox newPasswordTextBox;

        private Label confirmPasswordLabel;

        private TextBox confirmPasswordTextBox;

        private GradientPanel gradientPanel1;

        private TableLayoutPanel tableLayoutPanel1;

        #endregion // Labels

        #endregion // GUI Components
    }
}
