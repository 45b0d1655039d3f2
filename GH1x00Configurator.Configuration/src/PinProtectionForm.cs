/*
 * Shows a modal dialog where the user types an old PIN, a new PIN and a confirmation, each limited
 * to digits. ShowForm builds the form, hands it the caller's PinProtectionData, disables the
 * old-PIN box when there is no old PIN, and returns the dialog result. On every text change,
 * CheckText strips non-digits and SetEnableOkButton then recomputes whether OK is enabled.
 * Pressing Enter in any box clicks OK. Only the OK click copies the texts into the data object, so
 * Cancel leaves it untouched.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// Represents form where user can set PIN code protection.
    /// </summary>
    public class PinProtectionForm : Form
    {
        #region Constants

        /// <summary>
        /// The maximum is set as every box's MaxLength. The minimum is the shortest length
        /// SetEnableOkButton accepts.
        /// </summary>
        private const int MaxPINCodeLength = 8, MinPINCodeLength = 4; 

        #endregion

        #region Variables 

        private PinProtectionData data;
        private Label oldPinLabel;
        private Label newPinLabel;
        private Label confirmNewPinLabel;
        private TextBox confirmNewPinTextBox;
        private TextBox newPinTextBox;
        private TextBox oldPinTextBox;
        private Button OKButton;
        private Button cancelButton;
        private System.ComponentModel.IContainer components = null;
        private Label labelIncorrect; 

        #endregion

        #region Public interface

        public PinProtectionForm()
        {
            InitializeComponent();
            // OK starts disabled because every box starts empty.
            this.OKButton.Enabled = false;
            this.labelIncorrect.Visible = false;
            
            this.newPinTextBox.MaxLength  = this.confirmNewPinTextBox.MaxLength =
                                     this.oldPinTextBox.MaxLength = MaxPINCodeLength;

            this.oldPinTextBox.KeyPress += new KeyPressEventHandler(TextBox_KeyPress);
            this.newPinTextBox.KeyPress += new KeyPressEventHandler(TextBox_KeyPress);
            this.confirmNewPinTextBox.KeyPress += new KeyPressEventHandler(TextBox_KeyPress);
        }

        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // PerformClick does nothing while OK is disabled, so Enter submits only once the
            // length rules pass.
            if (e.KeyChar == '\r')
                OKButton.PerformClick();
        }

        /// <summary>
        /// Shows form.
        /// </summary>
        /// <param name="owner">Owner of the dialog.</param>
        /// <param name="data">Object where the entered PIN codes will be saved.</param>
        /// <param name="oldPinIsEmpty">Whether the old PIN code is empty.</param>
        public static DialogResult ShowForm(IWin32Window owner, PinProtectionData data, bool oldPinIsEmpty)
        {
            using (PinProtectionForm form = new PinProtectionForm())
            {
                form.data = data;
                // When the box is disabled, SetEnableOkButton ignores its length.
                form.oldPinTextBox.Enabled = !oldPinIsEmpty;
                DialogResult dr = form.ShowDialog(owner);
                form.Close();
                return dr;
            }
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // Runs during the click, before ShowDialog returns the button's DialogResult.OK, so
            // the caller sees these texts.
            data.OldPin = this.oldPinTextBox.Text;
            data.NewPin = this.newPinTextBox.Text;
            data.ConfirmedPin = this.confirmNewPinTextBox.Text;
        }

        #endregion

        private void oldPinTextBox_TextChanged(object sender, EventArgs e)
        {
            CheckText(oldPinTextBox);
            SetEnableOkButton();    
        }

        private void newPinTextBox_TextChanged(object sender, EventArgs e)
        {
            CheckText(newPinTextBox);
            SetEnableOkButton();    
        }

        private void confirmNewPinTextBox_TextChanged(object sender, EventArgs e)
        {
            CheckText(confirmNewPinTextBox);
            SetEnableOkButton();   
        }

        private void CheckText(TextBox textBox)
        {
            int lengthText = textBox.Text.Length;
            // The warning is cleared on every edit, so it stays visible only until the next
            // change.
            labelIncorrect.Visible = false;
            if (lengthText > 0)
            {
                try
                {
                    // Every character is checked, so a pasted block with a non-digit anywhere
                    // lands in the catch.
                    if (!textBox.Text.All(c => c >= '0' && c <= '9'))
                        throw new FormatException();
                }
                catch 
                {
                    // Keeps only the digits. For example, pasting "12a4" leaves "124". Each Text
                    // assignment raises TextChanged again, which re-enters CheckText with digits
                    // only, before the label is set visible below.
                    string temp = new string(textBox.Text.Where(c => c >= '0' && c <= '9').ToArray());
                    textBox.Text = string.Empty;
                    textBox.Text = temp;
                    // The old length is never shorter than the stripped text, so this puts the
                    // caret at the end: 4 for "124" lands at 3.
                    textBox.Select(lengthText, 0);
                    labelIncorrect.Visible = true;
                }
            }
        }

        private void SetEnableOkButton()
        {
            // Each enabled box needs at least MinPINCodeLength digits. The old box counts only
            // when it is enabled.
            if ((oldPinTextBox.Text.Length < MinPINCodeLength && oldPinTextBox.Enabled) ||  //check length old pin
                (newPinTextBox.Text.Length < MinPINCodeLength) ||                           //check length new pin           
                (confirmNewPinTextBox.Text.Length < MinPINCodeLength))                      //check length confirm new pin
                OKButton.Enabled = false;
            else
                OKButton.Enabled = true;
            

            // OK is also allowed when both new boxes are empty and the old PIN has at least four
            // digits, for example old "1234" with the new and confirm boxes blank.
            if (newPinTextBox.Text.Length == 0 && confirmNewPinTextBox.Text.Length == 0 &&
                oldPinTextBox.Text.Length >= MinPINCodeLength)
                OKButton.Enabled = true;     
        }

        #region MS Generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls and wires the three TextChanged handlers and the OK
        /// Click handler. OK and Cancel carry DialogResult values, so clicking either one closes
        /// the modal dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.oldPinLabel = new System.Windows.Forms.Label();
            this.newPinLabel = new System.Windows.Forms.Label();
            this.confirmNewPinLabel = new System.Windows.Forms.Label();
            this.confirmNewPinTextBox = new System.Windows.Forms.TextBox();
            this.newPinTextBox = new System.Windows.Forms.TextBox();
            this.oldPinTextBox = new System.Windows.Forms.TextBox();
            this.OKButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.labelIncorrect = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // oldPinLabel
            // 
            this.oldPinLabel.AutoSize = true;
            this.oldPinLabel.Location = new System.Drawing.Point(13, 13);
            this.oldPinLabel.Name = "oldPinLabel";
            this.oldPinLabel.Size = new System.Drawing.Size(77, 13);
            this.oldPinLabel.TabIndex = 0;
            this.oldPinLabel.Text = "Old PIN code :";
            // 
            // newPinLabel
            // 
            this.newPinLabel.AutoSize = true;
            this.newPinLabel.Location = new System.Drawing.Point(13, 48);
            this.newPinLabel.Name = "newPinLabel";
            this.newPinLabel.Size = new System.Drawing.Size(109, 13);
            this.newPinLabel.TabIndex = 1;
            this.newPinLabel.Text = "Enter new PIN code :";
            // 
            // confirmNewPinLabel
            // 
            this.confirmNewPinLabel.AutoSize = true;
            this.confirmNewPinLabel.Location = new System.Drawing.Point(13, 83);
            this.confirmNewPinLabel.Name = "confirmNewPinLabel";
            this.confirmNewPinLabel.Size = new System.Drawing.Size(119, 13);
            this.confirmNewPinLabel.TabIndex = 2;
            this.confirmNewPinLabel.Text = "Confirm new PIN code :";
            // 
            // confirmNewPinTextBox
            // 
            this.confirmNewPinTextBox.Location = new System.Drawing.Point(139, 83);
            this.confirmNewPinTextBox.Name = "confirmNewPinTextBox";
            this.confirmNewPinTextBox.Size = new System.Drawing.Size(100, 20);
            this.confirmNewPinTextBox.TabIndex = 5;
            this.confirmNewPinTextBox.UseSystemPasswordChar = true;
            this.confirmNewPinTextBox.TextChanged += new System.EventHandler(this.confirmNewPinTextBox_TextChanged);
            // 
            // newPinTextBox
            // 
            this.newPinTextBox.Location = new System.Drawing.Point(139, 48);
            this.newPinTextBox.Name = "newPinTextBox";
            this.newPinTextBox.Size = new System.Drawing.Size(100, 20);
            this.newPinTextBox.TabIndex = 4;
            this.newPinTextBox.UseSystemPasswordChar = true;
            this.newPinTextBox.TextChanged += new System.EventHandler(this.newPinTextBox_TextChanged);
            // 
            // oldPinTextBox
            // 
            this.oldPinTextBox.Location = new System.Drawing.Point(139, 13);
            this.oldPinTextBox.Name = "oldPinTextBox";
            this.oldPinTextBox.Size = new System.Drawing.Size(100, 20);
            this.oldPinTextBox.TabIndex = 3;
            this.oldPinTextBox.UseSystemPasswordChar = true;
            this.oldPinTextBox.TextChanged += new System.EventHandler(this.oldPinTextBox_TextChanged);
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(63, 119);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 6;
            this.OKButton.Text = "&OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(145, 119);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // labelIncorrect
            // 
            this.labelIncorrect.AutoSize = true;
            this.labelIncorrect.ForeColor = System.Drawing.Color.Red;
            this.labelIncorrect.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelIncorrect.Location = new System.Drawing.Point(142, 0);
            this.labelIncorrect.Name = "labelIncorrect";
            this.labelIncorrect.Size = new System.Drawing.Size(93, 13);
            this.labelIncorrect.TabIndex = 8;
            this.labelIncorrect.Text = "Incorrect symbol!!!";
            // 
            // PinProtectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 153);
            this.ControlBox = false;
            this.Controls.Add(this.labelIncorrect);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.oldPinTextBox);
            this.Controls.Add(this.newPinTextBox);
            this.Controls.Add(this.confirmNewPinTextBox);
            this.Controls.Add(this.confirmNewPinLabel);
            this.Controls.Add(this.newPinLabel);
            this.Controls.Add(this.oldPinLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "PinProtectionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PIN code";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    
        #endregion
    }
}
