/*
 * Dialog that creates a contact or edits an existing one in the DB.Contacts store. The longer
 * constructor fills the fields and keeps the contact id and the starting IMEI; an empty id marks a
 * new contact. Validating events and the OK click run the name, phone-number and IMEI checks,
 * which report through errorProvider1. Only when all of them pass is the trimmed input saved,
 * Contact set and the dialog closed with OK. CreateImportedContact adds a contact directly,
 * without these checks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace GH1x00Configurator.Common.GUI
{
    public class ContactsEdit : Form
    {
        #region Properties

        private Contact _contact;
        /// <summary>
        /// Assigned by SaveOrUpdateContact and CreateImportedContact, and also by
        /// ValidateTextBoxIMEI, which reloads it from the store; callers read it after the dialog
        /// returns OK.
        /// </summary>
        public Contact Contact
        {
            get
            {
                return _contact;
            }
            set
            {
                _contact = value;
            }
        }

        #endregion

        #region Variables

        /// <summary>
        /// Empty marks a new contact. imeiTmp keeps the IMEI shown when the form opened, so an edit
        /// checks for duplicates only if the IMEI was changed.
        /// </summary>
        private string contactId = "";
        private string imeiTmp = "";

        #endregion

        public ContactsEdit()
        {
            InitializeComponent();
        }
        public ContactsEdit(string _contactId, string imei, string name, string lastName, string deviceName, string phone, string emergencyBriefs)
            : this()
        {
            contactId = _contactId;
            textBoxIMEI.Text = imei;
            imeiTmp = imei;
            textBoxName.Text = name;
            textBoxLastName.Text = lastName;
            textBoxNumber.Text = phone;
            emergencyBriefsTextBox.Text = emergencyBriefs;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The Validating handlers never set Cancel, so the explicit calls are what keep
            // invalid input from being saved. They short-circuit: after a failed name check, the
            // number and IMEI checks are not rerun here.
            if (ValidateChildren() && ValidateTextBoxName() && ValidateTextBoxNumber() && ValidateTextBoxIMEI())
            {
                SaveOrUpdateContact();
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void SaveOrUpdateContact()
        {
            var imei = textBoxIMEI.Text.Trim();
            var name = textBoxName.Text.Trim();
            var lastName = textBoxLastName.Text.Trim();
            var number = textBoxNumber.Text.Trim();
            var emergencyBriefs = emergencyBriefsTextBox.Text.Trim();

            var contacts = DB.Contacts.Instance;
            // The contact is looked up again by id instead of relying on _contact. If it is not
            // found, a new contact is created; otherwise the found contact is changed with the
            // same values.
            _contact = contacts.FindByProfileId(contactId);
            if (Contact == null)
            {
                Contact = contacts.CreateContact(imei, "", number, emergencyBriefs, name, lastName);
            }
            else
            {
                contacts.ChangeContact(Contact, imei, "", number, emergencyBriefs, name, lastName);
            }
        }

        public void CreateImportedContact(string imei, string deviceName, string phone, string emergencyBriefs, string name, string lastName)
        {
            Contact = DB.Contacts.Instance.CreateContact(imei, "", phone, emergencyBriefs, name, lastName);
        }

        private void textBoxNumber_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBoxName_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBoxName_Validating(object sender, CancelEventArgs e)
        {
            ValidateTextBoxName();
        }

        /// <summary>
        /// Only the empty string is rejected. Setting an empty message clears the error icon.
        /// </summary>
        private bool ValidateTextBoxName()
        {
            bool ret = true;
            if (textBoxName.Text == "")
            {
                errorProvider1.SetError(textBoxName, Properties.Resources.EnterName);
                ret = false;
            }
            else errorProvider1.SetError(textBoxName, "");

            return ret;
        }

        private void textBoxNumber_Validating(object sender, CancelEventArgs e)
        {
            ValidateTextBoxNumber();
        }

        private bool ValidateTextBoxNumber()
        {
            bool ret = true;
            if (!checkPhone(textBoxNumber.Text))
            {
                errorProvider1.SetError(textBoxNumber, Properties.Resources.NumberFormatExample);
                ret = false;
            }    
            else errorProvider1.SetError(textBoxNumber, "");

            return ret;
        }

        private bool checkPhone(string phone)
        {
            Regex rx;
            bool result = true;
            // An empty number is allowed. Otherwise only digits are accepted, with an optional
            // leading plus: "+" followed by 1 to 30 digits, or 1 to 31 digits without it.
            // "+4930123" passes, while "030-123" and " 123" fail, because the text is checked
            // before it is trimmed.
            if (phone != "")
            {
                if (phone[0] == '+')
                {
                    rx = new Regex(@"^[+][0-9]\d{0,29}?$");
                }
                else
                {
                    rx = new Regex(@"^[0-9]\d{0,30}?$");
                }

                result = rx.IsMatch(phone);
            }
            else
            {
                return true;
            }
            return result;
        }

        private void textBoxIMEI_Validating(object sender, CancelEventArgs e)
        {
            ValidateTextBoxIMEI();
        }

        private bool ValidateTextBoxIMEI()
        {
            bool ret = true;
            
            // Reloads Contact as a side effect. For an existing contact, the duplicate check runs
            // only when the text differs from imeiTmp, so an unchanged IMEI never clashes with
            // itself. For a new contact (empty id), any existing match fails. A non-empty id with
            // no stored contact passes without a check.
            Contact = DB.Contacts.Instance.FindByProfileId(contactId);
            if (Contact != null)
            {
                if (imeiTmp != textBoxIMEI.Text)
                    if (DB.Contacts.Instance.FindByImei(textBoxIMEI.Text) == null)
                    {
                        errorProvider1.SetError(textBoxIMEI, "");
                    }
                    else
                    {
                        errorProvider1.SetError(textBoxIMEI, Properties.Resources.SameIMEI);
                        ret = false;
                    }
            }
            else
            {
                if (contactId == "")
                {
                    if (DB.Contacts.Instance.FindByImei(textBoxIMEI.Text) == null)
                    {
                        errorProvider1.SetError(textBoxIMEI, "");
                    }
                    else
                    {
                        errorProvider1.SetError(textBoxIMEI, Properties.Resources.SameIMEI);
                        ret = false;
                    }
                }
            }

            return ret;
        }

        private void ContactsEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview is on, so these keys reach the form before the focused control: 27
            // (Escape) closes without saving, and 13 (Enter) takes the same path as the OK button.
            if(e.KeyChar == 27) Close();
            if(e.KeyChar == 13) buttonOK_Click(sender, e);
        }

        #region Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the Validating handlers for name, number and IMEI, the OK click and the form's
        /// KeyPress. buttonClose is the CancelButton and returns DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContactsEdit));
            this.gradientPanelAddEditContact = new Ascend.Windows.Forms.GradientPanel();
            this.textBoxNumber = new System.Windows.Forms.TextBox();
            this.textBoxLastName = new System.Windows.Forms.TextBox();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.textBoxIMEI = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.emergencyBriefsTextBox = new System.Windows.Forms.TextBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelIMEI = new System.Windows.Forms.Label();
            this.labelNumber = new System.Windows.Forms.Label();
            this.labelLastName = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.gradientNavigationButton1 = new Ascend.Windows.Forms.GradientNavigationButton();
            this.gradientPanelAddEditContact.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // gradientPanelAddEditContact
            // 
            this.gradientPanelAddEditContact.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.gradientPanelAddEditContact.Controls.Add(this.textBoxNumber);
            this.gradientPanelAddEditContact.Controls.Add(this.textBoxLastName);
            this.gradientPanelAddEditContact.Controls.Add(this.textBoxName);
            this.gradientPanelAddEditContact.Controls.Add(this.textBoxIMEI);
            this.gradientPanelAddEditContact.Controls.Add(this.label2);
            this.gradientPanelAddEditContact.Controls.Add(this.label1);
            this.gradientPanelAddEditContact.Controls.Add(this.button1);
            this.gradientPanelAddEditContact.Controls.Add(this.emergencyBriefsTextBox);
            this.gradientPanelAddEditContact.Controls.Add(this.buttonClose);
            this.gradientPanelAddEditContact.Controls.Add(this.labelIMEI);
            this.gradientPanelAddEditContact.Controls.Add(this.labelNumber);
            this.gradientPanelAddEditContact.Controls.Add(this.labelLastName);
            this.gradientPanelAddEditContact.Controls.Add(this.labelName);
            resources.ApplyResources(this.gradientPanelAddEditContact, "gradientPanelAddEditContact");
            this.gradientPanelAddEditContact.GradientLowColor = System.Drawing.SystemColors.ButtonFace;
            this.gradientPanelAddEditContact.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal;
            this.gradientPanelAddEditContact.Name = "gradientPanelAddEditContact";
            // 
            // textBoxNumber
            // 
            resources.ApplyResources(this.textBoxNumber, "textBoxNumber");
            this.textBoxNumber.Name = "textBoxNumber";
            this.textBoxNumber.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxNumber_Validating);
            // 
            // textBoxLastName
            // 
            resources.ApplyResources(this.textBoxLastName, "textBoxLastName");
            this.textBoxLastName.Name = "textBoxLastName";
            // 
            // textBoxName
            // 
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxName_Validating);
            // 
            // textBoxIMEI
            // 
            resources.ApplyResources(this.textBoxIMEI, "textBoxIMEI");
            this.textBoxIMEI.Name = "textBoxIMEI";
            this.textBoxIMEI.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxIMEI_Validating);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Image = global::GH1x00Configurator.Common.GUI.Properties.Resources.ok1;
            this.button1.Name = "button1";
            this.button1.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // emergencyBriefsTextBox
            // 
            resources.ApplyResources(this.emergencyBriefsTextBox, "emergencyBriefsTextBox");
            this.emergencyBriefsTextBox.Name = "emergencyBriefsTextBox";
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Image = global::GH1x00Configurator.Common.GUI.Properties.Resources.cancel1;
            this.buttonClose.Name = "buttonClose";
            // 
            // labelIMEI
            // 
            resources.ApplyResources(this.labelIMEI, "labelIMEI");
            this.labelIMEI.Name = "labelIMEI";
            // 
            // labelNumber
            // 
            resources.ApplyResources(this.labelNumber, "labelNumber");
            this.labelNumber.Name = "labelNumber";
            // 
            // labelLastName
            // 
            resources.ApplyResources(this.labelLastName, "labelLastName");
            this.labelLastName.Name = "labelLastName";
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            // 
            // errorProvider1
            // 
            this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider1.ContainerControl = this;
            // 
            // gradientNavigationButton1
            // 
            this.gradientNavigationButton1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            resources.ApplyResources(this.gradientNavigationButton1, "gradientNavigationButton1");
            this.gradientNavigationButton1.Name = "gradientNavigationButton1";
            // 
            // ContactsEdit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.Controls.Add(this.gradientPanelAddEditContact);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "ContactsEdit";
            this.ShowInTaskbar = false;
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ContactsEdit_KeyPress);
            this.gradientPanelAddEditContact.ResumeLayout(false);
            this.gradientPanelAddEditContact.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Variables

        private Ascend.Windows.Forms.GradientPanel gradientPanelAddEditContact;
        private System.Windows.Forms.Label labelIMEI;
        private System.Windows.Forms.Label labelNumber;
        private System.Windows.Forms.Label labelLastName;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox emergencyBriefsTextBox;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        /// <summary>
        /// Public, unlike the other controls, so code outside the form can reach the IMEI box.
        /// </summary>
        public System.Windows.Forms.TextBox textBoxIMEI;
        private System.Windows.Forms.TextBox textBoxNumber;
        private System.Windows.Forms.TextBox textBoxLastName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button buttonClose;
        private Ascend.Windows.Forms.GradientNavigationButton gradientNavigationButton1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;

        private IContainer components = null;
        #endregion


    }
}
