using System;
using System.Windows.Forms;
using GH1x00Configurator.Common;

namespace SMSMenu
{
    /// <summary>
    /// Lists the contacts; OK returns the phone, name and last name of the selected one.
    /// </summary>
    public class SelectContactForm : Form
    {
        private readonly DataGridView contactsDataGridView;

        public SelectContactForm()
        {
            Text = Properties.Resources.Recipient;
            Width = 480;
            Height = 320;
            StartPosition = FormStartPosition.CenterParent;
            contactsDataGridView = new DataGridView();
            contactsDataGridView.Dock = DockStyle.Fill;
            contactsDataGridView.ReadOnly = true;
            contactsDataGridView.AllowUserToAddRows = false;
            contactsDataGridView.MultiSelect = false;
            contactsDataGridView.RowHeadersVisible = false;
            contactsDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Only the four columns below appear; any other property of the contacts list is not
            // shown.
            contactsDataGridView.AutoGenerateColumns = false;
            string[] headers = { "Name", "Last name", "Number", "Device name" };
            // Each header is taken by the current column count, so the two arrays must keep the
            // same order and length. For example, the third column, "Phone", gets headers[2],
            // "Number".
            foreach (string column in new string[] { "Name", "LastName", "Phone", "DeviceName" })
            {
                contactsDataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = column, HeaderText = headers[contactsDataGridView.Columns.Count], Name = column });
            }
            contactsDataGridView.DataSource = new ContactsBindingSource();
            // A double click goes through the same check as OK, so it closes the dialog only when
            // a row is current.
            contactsDataGridView.CellDoubleClick += delegate { okButton_Click(this, EventArgs.Empty); };
            Button okButton = new Button { Text = "OK", Dock = DockStyle.Right };
            okButton.Click += okButton_Click;
            Button cancelButton = new Button { Text = "Cancel", Dock = DockStyle.Right, DialogResult = DialogResult.Cancel };
            Panel buttonPanel = new Panel { Dock = DockStyle.Bottom, Height = 28 };
            buttonPanel.Controls.Add(okButton);
            buttonPanel.Controls.Add(cancelButton);
            Controls.Add(contactsDataGridView);
            Controls.Add(buttonPanel);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        public DataGridViewRow SelectedRow
        {
            // Null when the list is empty. The properties below then throw, so read them only
            // after OK.
            get { return contactsDataGridView.CurrentRow; }
        }

        public string PhoneNumber
        {
            // Convert.ToString gives an empty string for a null or DBNull cell.
            get { return Convert.ToString(SelectedRow.Cells["Phone"].Value); }
        }

        public string CName
        {
            get { return Convert.ToString(SelectedRow.Cells["Name"].Value); }
        }

        public string CLastName
        {
            get { return Convert.ToString(SelectedRow.Cells["LastName"].Value); }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // With no current row the dialog stays open.
            if (SelectedRow != null)
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
