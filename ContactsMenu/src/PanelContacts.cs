/*
 * Shows the contact database in a read-only grid with a detail pane, and lets the user create,
 * edit, delete, search, hide columns of, import and export contacts. The full constructor binds
 * the grid to a trimmed copy of the contact table and subscribes to the database's change events;
 * each event rebinds the grid to the live binding source, restores a selection and refills the
 * detail text boxes. Create, edit and delete go through ContactsEdit dialogs or the database
 * singleton and never set the grid's DataSource themselves; only the setup and the event path do
 * that. Import reads a semicolon-separated file into a DataTable and creates contacts row by row,
 * and export writes the grid's columns in that same format, so an exported file can be read back
 * in.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Data;
using GH1x00Configurator.Common;
using GH1x00Configurator.Common.Plugins;
using GH1x00Configurator.Common.GUI;
using GH1x00Configurator.Common.DB;
using ContactsMenu.Properties;
using Jalterex.Windows.Forms;


namespace ContactsMenu
{
    public partial class PanelContacts : PluginsUserControl
    {
        /// <summary>
        /// Binding source over the contact list; its DataSource is read as a DataTable when the
        /// grid is set up, and the grid is rebound to this source itself on every database event.
        /// </summary>
        ContactsBindingSource Contacts = new ContactsBindingSource();
        List<DataGridViewCell> foundCells = new List<DataGridViewCell>();

        /// <summary>
        /// Builds only the designer controls: the grid is neither set up nor subscribed to database
        /// events here, so a panel made this way shows no contacts.
        /// </summary>
        public PanelContacts()
        {
            InitializeComponent();
        }

        public override void InitializeParameters() { }

        /// <summary>
        /// InitializeComponent must run first because InitializeDataGridContacts adds columns to
        /// the designer-created grid; the three subscriptions then make every create, change or
        /// remove in the contacts database refresh this panel.
        /// </summary>
        public PanelContacts(string id, string name, IPlugin pl)
            : base(id, name, pl)
        {
            InitializeComponent();

            InitializeDataGridContacts();
            // Attach to DB events
            GH1x00Configurator.Common.DB.Contacts c = GH1x00Configurator.Common.DB.Contacts.Instance;
            c.ProfileChanged += new EventHandler<GH1x00Configurator.Common.Contact.ContactChangedEventArgs>(Contacts_ProfileChanged);
            c.ProfileCreated += new EventHandler<GH1x00Configurator.Common.Contact.ContactChangedEventArgs>(Contacts_ProfileCreated);
            c.ProfileRemoved += new EventHandler<GH1x00Configurator.Common.Contact.ContactChangedEventArgs>(Contacts_ProfileRemoved);
        }

        void Contacts_ProfileRenamed(object sender, GH1x00Configurator.Common.Contact.ContactChangedEventArgs e)
        {
            RefreshContactDataGrid("renamed");
        }
        void Contacts_ProfileRemoved(object sender, GH1x00Configurator.Common.Contact.ContactChangedEventArgs e)
        {
            RefreshContactDataGrid("removed");
        }
        void Contacts_ProfileCreated(object sender, GH1x00Configurator.Common.Contact.ContactChangedEventArgs e)
        {
            RefreshContactDataGrid("created");
        }
        void Contacts_ProfileChanged(object sender, GH1x00Configurator.Common.Contact.ContactChangedEventArgs e)
        {
            RefreshContactDataGrid("changed");
        }

        /// <summary>
        /// The action string picks which row is selected after the rebind; the same selected index
        /// is kept for changed and created, while removed always moves to the first row.
        /// </summary>
        private void RefreshContactDataGrid(string action)
        {
            // Falls back to row 0 when nothing is selected, so an event that arrives with an empty
            // selection selects the top row.
            int rowIndex = 0;
            if (dataGridContacts.Rows.Count > 0 && dataGridContacts.SelectedRows.Count > 0)
            {
                rowIndex = dataGridContacts.SelectedRows[0].Index;
            }
            // The list is reloaded and ResetBindings(true) tells the grid that the schema may have
            // changed before it is rebound, so new, changed or removed contacts show up.
            Contacts.RefreshList();
            Contacts.ResetBindings(true);
            dataGridContacts.DataSource = Contacts;

            // Clearing every row first means exactly one row is selected after the switch below,
            // even if the rebind kept an earlier multi-row selection.
            foreach (DataGridViewRow r in dataGridContacts.Rows)
            {
                r.Selected = false;
            }

            switch (action)
            {
                // Example: with row 4 selected and another contact edited, row 4 is selected
                // again; it shows whatever contact now sits at that position.
                case "renamed":
                    this.dataGridContacts.Rows[rowIndex].Selected = true;
                    break;
                case "removed":
                    // Guards the case where the last contact was removed and the grid is empty,
                    // leaving nothing selected.
                    if (dataGridContacts.Rows.Count > 0)
                    {
                        this.dataGridContacts.Rows[0].Selected = true;
                    }
                    break;
                case "created":
                    this.dataGridContacts.Rows[rowIndex].Selected = true;
                    break;
                case "changed":
                    this.dataGridContacts.Rows[rowIndex].Selected = true;
                    break;
            }

            // Scrolls the chosen row into the middle of the view and copies its cells into the
            // detail boxes; EmergencyBriefs comes from the hidden column added in
            // InitializeDataGridContacts.
            if (dataGridContacts.RowCount > 0 && dataGridContacts.SelectedRows[0] != null)
            {
                scrollGrid();
                textBoxName.Text = dataGridContacts["ColumnName", dataGridContacts.SelectedRows[0].Index].Value.ToString();
                textBoxLastName.Text = dataGridContacts["ColumnLastName", dataGridContacts.SelectedRows[0].Index].Value.ToString();
                textBoxNumber.Text = dataGridContacts["ColumnNumber", dataGridContacts.SelectedRows[0].Index].Value.ToString();
                textBoxIMEI.Text = dataGridContacts["ColumnIMEI", dataGridContacts.SelectedRows[0].Index].Value.ToString();
                emergencyBriefsTextBox.Text = dataGridContacts["EmergencyBriefs", dataGridContacts.SelectedRows[0].Index].Value.ToString();
            }
        }

        /// <summary>
        /// Centres the selected row in the visible area, or clears the detail boxes when no row is
        /// selected.
        /// </summary>
        private void scrollGrid()
        {
            if (dataGridContacts.SelectedRows.Count > 0)
            {
                // Half of the fully visible rows, rounded down; it sets both the "close enough to
                // centre" band and how far above the selection the new top row goes.
                int halfvisiblerows = dataGridContacts.DisplayedRowCount(false) / 2;

                // The grid is left alone only when the selected row lies in the middle band, from
                // first+half up to first+displayed-half. Example: 11 visible rows give half 5 and
                // a one-row band; with 10 visible rows the band is empty, so it always scrolls.
                if ((dataGridContacts.FirstDisplayedScrollingRowIndex + (halfvisiblerows)) > dataGridContacts.SelectedRows[0].Index || (dataGridContacts.FirstDisplayedScrollingRowIndex + (dataGridContacts.DisplayedRowCount(false)) - halfvisiblerows) <= dataGridContacts.SelectedRows[0].Index)
                {
                    int middle = dataGridContacts.SelectedRows[0].Index;
                    // Example: 10 visible rows, selected index 12 gives top row 7; selected index
                    // 2 gives -3, clamped to 0 so the index stays valid.
                    middle = Math.Max(middle - (halfvisiblerows), 0);
                    dataGridContacts.FirstDisplayedScrollingRowIndex = middle;
                }
            }
            else
            {
                textBoxName.Text = "";
                textBoxLastName.Text = "";
                textBoxNumber.Text = "";
                textBoxIMEI.Text = "";
                emergencyBriefsTextBox.Text = "";
            }
        }

        /// <summary>
        /// Binds the grid once to a copy of the contact table with the columns the panel does not
        /// show removed, and adds the two hidden columns the handlers read by name.
        /// </summary>
        private void InitializeDataGridContacts()
        {
            DataTable src = new DataTable();
            src.Columns.Add("ContactId"); src.Columns.Add("Number");

            // Works on a copy so that dropping columns and the primary key does not change the
            // table behind the Contacts binding source.
            src = ((DataTable)Contacts.DataSource).Copy();
            src.PrimaryKey = null;
            src.Columns.Remove("DeviceName");
            src.Columns.Remove("Created");
            src.Columns.Remove("NamePhone");
            // Reorders the copy's columns; the designer columns bind by DataPropertyName (Phone,
            // Name, LastName, IMEI), so these ordinals do not decide where they show in the grid.
            src.Columns["Phone"].SetOrdinal(1);
            src.Columns["Name"].SetOrdinal(2);
            src.Columns["LastName"].SetOrdinal(3);
            src.Columns["IMEI"].SetOrdinal(5);
            // The ContactId (first, read by Delete) and EmergencyBriefs columns that no designer
            // column binds are added here, not auto-generated: auto-generated columns are dropped
            // again each time the grid is bound anew (new DataSource or BindingContext).
            dataGridContacts.Columns.Insert(0, new DataGridViewTextBoxColumn { Name = "ContactId", DataPropertyName = "ContactId" });
            // The grid's column order becomes ContactId, ColumnNumber, ColumnName, ColumnLastName,
            // ColumnIMEI, EmergencyBriefs; delete reads the id by index 0 and export writes the
            // columns in this order.
            dataGridContacts.Columns.Add(new DataGridViewTextBoxColumn { Name = "EmergencyBriefs", DataPropertyName = "EmergencyBriefs" });
            dataGridContacts.DataSource = src;

            // Turned off so that later bindings to the full contact table add no columns.
            dataGridContacts.AutoGenerateColumns = false;
            // Both added columns stay hidden but keep their values, which edit, delete and export
            // still read.
            dataGridContacts.Columns["ContactId"].Visible = false;
            dataGridContacts.Columns["EmergencyBriefs"].Visible = false;
        }

        public override void SetEnableControls()
        { }

        #region EventHandlers
        /// <summary>
        /// The dialog is modal; this handler does not refresh the grid, which changes only if the
        /// database raises one of the events subscribed in the constructor.
        /// </summary>
        private void toolStripButtonNew_Click(object sender, EventArgs e)
        {
            ContactsEdit con = new ContactsEdit();
            con.ShowDialog(this);
        }

        /// <summary>
        /// CurrentRow, not the selection, feeds the detail boxes; those boxes are the values that
        /// edit and double-click later pass to ContactsEdit.
        /// </summary>
        private void dataGridContacts_SelectionChanged(object sender, EventArgs e)
        {
            if (dataGridContacts.CurrentRow != null)
            {
                textBoxName.Text = dataGridContacts["ColumnName", dataGridContacts.CurrentRow.Index].Value.ToString();
                textBoxLastName.Text = dataGridContacts["ColumnLastName", dataGridContacts.CurrentRow.Index].Value.ToString();
                textBoxNumber.Text = dataGridContacts["ColumnNumber", dataGridContacts.CurrentRow.Index].Value.ToString();
                textBoxIMEI.Text = dataGridContacts["ColumnIMEI", dataGridContacts.CurrentRow.Index].Value.ToString();
                emergencyBriefsTextBox.Text = dataGridContacts["EmergencyBriefs", dataGridContacts.CurrentRow.Index].Value.ToString();
            }
        }
        /// <summary>
        /// The presence of a selection is checked, but the contact id comes from CurrentRow and the
        /// other fields from the detail boxes; the device name is always passed empty.
        /// </summary>
        private void toolStripButtonEdit_Click(object sender, EventArgs e)
        {
            if (dataGridContacts.SelectedRows.Count > 0)
            {
                string contactId = dataGridContacts["ContactId", dataGridContacts.CurrentRow.Index].Value.ToString();
                string imei = this.textBoxIMEI.Text.Trim();
                string name = this.textBoxName.Text.Trim();
                string lastName = this.textBoxLastName.Text.Trim();
                string number = this.textBoxNumber.Text.Trim();
                string deviceName = "";
                string emergencyBriefs = this.emergencyBriefsTextBox.Text.Trim();
                ContactsEdit cEdit = new ContactsEdit(contactId, imei, name, lastName, deviceName, number, emergencyBriefs);
                cEdit.ShowDialog(this);
            }
        }
        /// <summary>
        /// Asks for confirmation, then removes every selected contact through the database
        /// singleton while a progress window counts them.
        /// </summary>
        private void toolStripButtonDelete_Click(object sender, EventArgs e)
        {
            GH1x00Configurator.Common.DB.Contacts db = GH1x00Configurator.Common.DB.Contacts.Instance;
            if (dataGridContacts.SelectedRows.Count > 0)
            {
                if (RtlAwareMessageBox.Show(this, Resources.ConfirmDeleteProfile, Resources.ConfirmMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Ids are copied out first so the loop below no longer depends on the grid's
                    // selection, which the ProfileRemoved handler resets whenever it runs.
                    string[] profileIds = new string[dataGridContacts.SelectedRows.Count];

                    int j = 0;
                    foreach (DataGridViewRow row in dataGridContacts.SelectedRows)
                    {
                        // Cells[0] is the hidden ContactId column inserted at position 0 in
                        // InitializeDataGridContacts; moving that column would make this read
                        // another field.
                        profileIds[j] = row.Cells[0].Value.ToString();
                        j++;
                    }
                    Showprogress sp = new Showprogress();
                    {
                        {
                            sp.setMaximum = profileIds.Length;
                            sp.SetProgressName = Resources.DelContacts;
                            sp.Show();

                            for (int i = 0; i < profileIds.Length; i++)
                            {
                                // An id the database no longer knows gives null and is skipped,
                                // but the progress still steps, so the bar always reaches its
                                // maximum.
                                Contact c = db.FindByProfileId(profileIds[i]);

                                if (c != null)
                                {
                                    db.Remove(c);
                                }

                                sp.Step();
                            }
                        }
                    }
                }
            }
            // Runs whether or not anything was deleted; when the grid is empty the detail boxes
            // are cleared so no removed contact stays on show.
            if (dataGridContacts.Rows.Count < 1)
            {
                this.textBoxName.Text = "";
                this.textBoxLastName.Text = "";
                this.textBoxNumber.Text = "";
                this.textBoxIMEI.Text = "";
                this.emergencyBriefsTextBox.Text = "";
            }
        }

        /// <summary>
        /// The button both searches and scrolls to the selection; pressing Enter in the search box
        /// only searches.
        /// </summary>
        private void toolStripButtonSearch_Click(object sender, EventArgs e)
        {
            FindCells();
            scrollGrid();
        }

        /// <summary>
        /// The clicked item's Tag holds the grid column name set in the designer (for example
        /// ColumnIMEI), and the column's Visible is set to the opposite of the Checked value the
        /// item has when this event runs.
        /// </summary>
        private void toolStripButtonCustomize_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ToolStripMenuItem tsi = (ToolStripMenuItem)e.ClickedItem;
            bool isChecked = tsi.Checked;

            dataGridContacts.Columns[tsi.Tag.ToString()].Visible = !isChecked;
        }

        /// <summary>
        /// Character 13 is the Enter key's carriage return; other keys just type into the box.
        /// </summary>
        private void toolStripTextBoxSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                FindCells();
            }
        }

        #endregion



        #region Internals
        /// <summary>
        /// Selects every row that has a visible cell containing the search text, ignoring case, and
        /// shows the last selected row in the detail boxes.
        /// </summary>
        private void FindCells()
        {
            List<DataGridViewCell> foundCells = new List<DataGridViewCell>();
            // Blank or all-space text does nothing, leaving the selection as it was.
            if (toolStripTextBoxSearch.Text.Trim().Length > 0)
            {
                foreach (DataGridViewRow row in dataGridContacts.Rows)
                { // only for visible cells
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        // Only visible cells count, so the hidden ContactId and EmergencyBriefs
                        // columns and any column hidden through the customize menu are never
                        // matched. Example: "ann" matches "Anna" and "Joanne".
                        if (cell.Visible && cell.FormattedValue.ToString().ToLowerInvariant().Contains(toolStripTextBoxSearch.Text.ToLowerInvariant()))
                        {
                            foundCells.Add(cell);
                        }
                    }
                }

                // The old selection is cleared before marking matches; with no match, nothing
                // stays selected and the detail boxes keep their previous text.
                DataGridViewSelectedRowCollection rows = dataGridContacts.SelectedRows;
                foreach (DataGridViewRow row in rows)
                {
                    row.Selected = false;
                }
                int foundRows = 0;

                foreach (DataGridViewCell cell in foundCells)
                {
                    // A row with several matching cells is just selected again, so each row counts
                    // once in SelectedRows.
                    dataGridContacts.Rows[cell.RowIndex].Selected = true;
                }
                if (dataGridContacts.SelectedRows.Count > 0)
                {
                    int row = dataGridContacts.SelectedRows.Count - 1;
                    textBoxName.Text = dataGridContacts["ColumnName", dataGridContacts.SelectedRows[row].Index].Value.ToString();
                    textBoxLastName.Text = dataGridContacts["ColumnLastName", dataGridContacts.SelectedRows[row].Index].Value.ToString();
                    textBoxNumber.Text = dataGridContacts["ColumnNumber", dataGridContacts.SelectedRows[row].Index].Value.ToString();
                    textBoxIMEI.Text = dataGridContacts["ColumnIMEI", dataGridContacts.SelectedRows[row].Index].Value.ToString();
                    emergencyBriefsTextBox.Text = dataGridContacts["EmergencyBriefs", dataGridContacts.SelectedRows[row].Index].Value.ToString();
                    foundRows++;
                }
            }
        }

        /// <summary>
        /// Imports contacts from a semicolon-separated file whose header must name the columns
        /// ColumnNumber, ColumnName, ColumnLastName, ColumnImei and EmergencyBriefs, as the export
        /// writes them.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable CsvData = new DataTable();
                OpenFileDialog ofd = new OpenFileDialog();

                ofd.Filter = "Comma Separated Values (*.csv)|*.csv";
                ofd.Title = "Import from:";
                ofd.FileOk += new CancelEventHandler(ofd_FileOk);
                ofd.ShowDialog(this);

                DateTime start;
                DateTime stop;
                TimeSpan time;
                string importedImei = "";
                string importedName = "";
                string importedLastName = "";
                string importedPhone = "";
                string importedDeviceName = "";
                string importedEmergencyBrief = "";

                // An empty file name means the dialog was cancelled, and nothing is imported.
                if (ofd.FileName != "")
                {
                    Stream strm = ofd.OpenFile();

                    CsvData = PopulateDataTableFromUploadedFile(strm);
                    this.Refresh();
                    // Every data line counts here, so skipped lines are later reported as failed
                    // imports.
                    int rowCount = CsvData.Rows.Count;
                    int importedContacts = 0;
                    if (CsvData != null)
                    {
                        start = DateTime.Now;
                        ImportExportContacts Progress = new ImportExportContacts();
                        Thread.Sleep(500);
                        Progress.setMaximum = rowCount;
                        Progress.Show();
                        foreach (DataRow row in CsvData.Rows)
                        {
                            // DataTable column lookup falls back to a case-insensitive match, so
                            // ColumnImei finds an exported ColumnIMEI header; a header missing one
                            // of these names throws and lands in the catch below. A missing field
                            // is DBNull, which turns into an empty string.
                            importedPhone = row["ColumnNumber"].ToString();
                            importedName = row["ColumnName"].ToString();
                            importedLastName = row["ColumnLastName"].ToString();
                            importedDeviceName = "";
                            importedImei = row["ColumnImei"].ToString();
                            importedEmergencyBrief = row["EmergencyBriefs"].ToString();
                            // A row needs a valid or empty phone and a non-empty first name;
                            // rejected rows still step the progress bar.
                            if (checkPhone(importedPhone) && importedName != "")
                            {
                                // Emergency briefs are cut to their first 512 characters before
                                // the contact is created.
                                if (importedEmergencyBrief.Length > 512)
                                {
                                    importedEmergencyBrief = importedEmergencyBrief.Substring(0, 512);
                                }
                                // A row whose IMEI already belongs to a contact is skipped rather
                                // than updated, so importing the same file twice adds nothing the
                                // second time.
                                if (GH1x00Configurator.Common.DB.Contacts.Instance.FindByImei(importedImei) == null)
                                {
                                    GH1x00Configurator.Common.DB.Contacts.Instance.CreateContact(importedImei, importedDeviceName, importedPhone, importedEmergencyBrief, importedName, importedLastName);
                                    importedContacts++;
                                    Progress.renewStatus(String.Format("Inserted {0} of {1} contacts.", importedContacts, rowCount));
                                }
                            }
                            Progress.Step();
                        }
                        stop = DateTime.Now;
                        time = stop - start;
                        Progress.Dispose();

                        ofd.Dispose();
                        // Failed is rows read minus contacts created, so it includes rows rejected
                        // by validation and IMEIs already present.
                        MessageBox.Show(this, String.Format("Contacts imported: {0}\n\rContacts failed to import: {1}\n\rEstimated time to complete: {2} sec.", importedContacts, rowCount - importedContacts, time.Seconds), "Importing finished", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception)
            {
                // Any exception in opening, parsing or creating ends up here, and contacts created
                // before it stay in the database.
                MessageBox.Show(this, "Erorr occured when importing contacts. Contacts files format not supported.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Accepts an empty phone, a plus sign followed by 1 to 14 digits, or 1 to 15 digits with
        /// no sign. Example: "+3861234" and "0401234" pass, "040-1234" and "+" fail.
        /// </summary>
        private bool checkPhone(string phone)
        {
            Regex digitCheck;
            bool verified = true;
            if (phone != "")
            {

                if (phone[0] == '+')
                {
                    digitCheck = new Regex(@"^[+][0-9]\d{0,13}?$");
                }
                else
                {
                    digitCheck = new Regex(@"^[0-9]\d{0,14}?$");
                }
                verified = digitCheck.IsMatch(phone);

            }
            else
            {
                return true;
            }
            return verified;
        }
        private void ofd_FileOk(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Exports every grid row, hidden columns included, to the chosen file; an empty grid only
        /// shows a message.
        /// </summary>
        private void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridContacts.RowCount > 0)
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Title = "Export contacts to:";
                sfd.Filter = "Comma Separated Values (*.csv)|*.csv";
                sfd.OverwritePrompt = true;
                sfd.ShowDialog(this);
                if (sfd.FileName != "")
                {
                    try
                    {
                        exportContacts(sfd.OpenFile(), 0);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                MessageBox.Show("Empty contact list. Before exporting enter some contacts!");
            }
        }

        /// <summary>
        /// Same as the full export but passes flag 1, so only the selected rows are written.
        /// </summary>
        private void exportOnlySelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridContacts.SelectedRows.Count > 0)
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Title = "Export contacts to:";
                sfd.Filter = "Comma Separated Values|*.csv";
                sfd.OverwritePrompt = true;
                sfd.ShowDialog(this);
                if (sfd.FileName != "")
                {
                    try
                    {
                        exportContacts(sfd.OpenFile(), 1);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

            }
            else
            {
                MessageBox.Show("No contacts selected!");
            }
        }

        /// <summary>
        /// Writes a header of grid column names and then one line per row, all separated by
        /// semicolons; flag 0 writes all rows and any other value only the selected rows.
        /// </summary>
        public void exportContacts(Stream file, int flag)
        {
            try
            {
                DateTime start = DateTime.Now;
                StreamWriter stw = new StreamWriter(file);

                // All columns are written whatever their visibility, so ContactId and
                // EmergencyBriefs are exported even when hidden, and columns hidden from the
                // customize menu are still written.
                int columnCount = dataGridContacts.Columns.Count;
                for (int i = 0; i < columnCount; i++)
                {
                    // The header holds the grid column names rather than the table's field names,
                    // which are the names the import looks up.
                    stw.Write(dataGridContacts.Columns[i].Name);
                    if (i < columnCount - 1)
                        stw.Write(";");
                }
                stw.Write(stw.NewLine);
                int totalRows = 0;
                int currentRow = 0;
                if (flag == 0)
                {
                    totalRows = dataGridContacts.Rows.Count;
                    currentRow = 0;
                    ImportExportContacts Progress = new ImportExportContacts();
                    Thread.Sleep(500);
                    Progress.setMaximum = totalRows;
                    Progress.Show();
                    foreach (DataGridViewRow dr in dataGridContacts.Rows)
                    {
                        for (int j = 0; j < columnCount; j++)
                        {
                            // DBNull cells become empty fields, but the separator is still
                            // written, so every line has the same number of fields as the header.
                            if (!Convert.IsDBNull(dr.Cells[j].Value))
                                stw.Write(dr.Cells[j].Value.ToString());
                            if (j < columnCount - 1)
                                stw.Write(";");
                        }

                        stw.Write(stw.NewLine);
                        currentRow++;
                        Progress.renewStatus(String.Format("Exported {0} from {1} contacts", currentRow, totalRows));
                        Progress.Step();
                    }
                }
                else
                {
                    totalRows = dataGridContacts.SelectedRows.Count;
                    currentRow = 0;
                    ImportExportContacts Progress = new ImportExportContacts();
                    Thread.Sleep(500);
                    Progress.setMaximum = totalRows;
                    Progress.Show();
                    foreach (DataGridViewRow dr in dataGridContacts.SelectedRows)
                    {
                        for (int j = 0; j < columnCount; j++)
                        {
                            if (!Convert.IsDBNull(dr.Cells[j].Value))
                                stw.Write(dr.Cells[j].Value.ToString());
                            if (j < columnCount - 1)
                                stw.Write(";");
                        }

                        stw.Write(stw.NewLine);
                        currentRow++;
                        Progress.renewStatus(String.Format("Exported {0} from {1} contacts", currentRow, totalRows));
                        Progress.Step();
                    }
                }
                DateTime stop = DateTime.Now;
                TimeSpan time = stop - start;
                // Failed is total minus written rows, and the loops write every row unless an
                // exception stops them, which instead jumps to the catch.
                MessageBox.Show(this, String.Format("Contacts exported: {0}\n\rContacts failed to export: {1}\n\rEstimated time to complete: {2} sec.", currentRow, totalRows - currentRow, time.Seconds), "Exporting finished", MessageBoxButtons.OK, MessageBoxIcon.Information);
                stw.Close();
            }
            catch (Exception)
            {
                MessageBox.Show(this, "Failed to export contacts", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// The first line of the stream becomes the table's columns and each later line becomes a
        /// row; an empty stream gives a table with no columns and no rows.
        /// </summary>
        private DataTable PopulateDataTableFromUploadedFile(Stream strm)
        {
            StreamReader csvreader = new StreamReader(strm);
            DataTable csvData = new DataTable();
            string inputLine = string.Empty;
            int lineCount = 0;
            while ((inputLine = csvreader.ReadLine()) != null)
            {
                if (lineCount++ == 0)
                    csvData = CreateDataTableForCSVData(inputLine);
                else
                    AddDataRowToTable(inputLine, csvData);

            }
            return csvData;
        }

        /// <summary>
        /// Uses the semicolon-separated header fields as column names, all typed as strings; a
        /// repeated name makes DataTable throw, which the import reports as an unsupported format.
        /// </summary>
        private DataTable CreateDataTableForCSVData(string strLine)
        {
            DataTable datatable = new DataTable("CSVTable");
            var csvRowDataArray = strLine.Split(new Char[] { ';' });
            int columnCount = 0;
            foreach (string csvRow in csvRowDataArray)
            {
                string.Format("Column-{0}", columnCount++);
                datatable.Columns.Add(csvRow, System.Type.GetType("System.String"));
            }
            return datatable;
        }

        /// <summary>
        /// Splits on every semicolon with no quoting, so a field holding a semicolon becomes two
        /// fields.
        /// </summary>
        private DataRow AddDataRowToTable(string strCSVLine, DataTable dt)
        {
            var rData = strCSVLine.Split(new Char[] { ';' }); //put the strings in an Array
            int rCount = rData.Length;
            int colcount = dt.Columns.Count;
            // Extra fields get new string columns named Column-N. Example: a 6-column header and a
            // 7-field line add Column-6, and the later lines then have that column too.
            if (rCount > colcount)
            {
                int extraColumnCount = rCount - colcount;
                for (int ctr = 0; ctr < extraColumnCount; ctr++)
                {
                    string colname = string.Format("Column-{0}", colcount + ctr);
                    dt.Columns.Add(colname, System.Type.GetType("System.String"));
                }
                colcount = rCount;
            }
            int j = 0;

            // Fields are trimmed and stored by position; a line with fewer fields than columns
            // leaves the rest DBNull.
            DataRow drow = dt.NewRow();
            foreach (string rD in rData)
            {
                drow[j++] = rD.Trim();
            }
            dt.Rows.Add(drow);
            return drow;
        }



        #endregion

        /// <summary>
        /// Opens the editor for the current row as the edit button does; the event arguments are
        /// not read, so a double-click that lands on a header also opens the current row.
        /// </summary>
        private void dataGridContacts_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (dataGridContacts.Rows.Count > 0)
            {
                string contactId = dataGridContacts["ContactId", dataGridContacts.CurrentRow.Index].Value.ToString();
                string imei = this.textBoxIMEI.Text.Trim();
                string name = this.textBoxName.Text.Trim();
                string lastName = this.textBoxLastName.Text.Trim();
                string number = this.textBoxNumber.Text.Trim();
                string deviceName = "";
                string emergencyBriefs = this.emergencyBriefsTextBox.Text.Trim();
                ContactsEdit cEdit = new ContactsEdit(contactId, imei, name, lastName, deviceName, number, emergencyBriefs);
                cEdit.ShowDialog(this);
            }
        }

        /// <summary>
        /// Reads the key code without acting on it, so key presses on the panel itself have no
        /// effect.
        /// </summary>
        private void PanelContacts_KeyDown(object sender, KeyEventArgs e)
        {
            Keys keyCode = e.KeyCode;
        }
    }
}
