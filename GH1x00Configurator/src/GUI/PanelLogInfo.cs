using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using GH1x00Configurator.GPS;
using GH1x00Configurator.Properties;
using Jalterex.Mapping;
using Jalterex.Windows.Forms;


namespace GH1x00Configurator.GUI
{
    /// <summary>
    /// Panel listing the saved track logs
    /// </summary>
    public partial class PanelLogInfo : UserControl
    {

        private DataTable logsTable = new DataTable("LogsTable");
        /// <summary>
        /// Grid row indices already visited for the search text held in tmpSearchStr. They stay
        /// valid only while the rows keep their order.
        /// </summary>
        private List<int> tmprow = new List<int>();
        private string tmpSearchStr = "";
        private static PanelLogInfo _instance;
        
        #region Events

        /// <summary>
        /// Event that notifies about selection change
        /// </summary>
        public event EventHandler LogsSelectChanged;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="PanelLogInfo"/> class.
        /// </summary>
        public PanelLogInfo()
        {
 
            InitializeComponent();

            // Prepare data
            logsTable.Columns.Add("Name");
            logsTable.Columns.Add("Date");
            logsTable.Columns.Add("Locations");
            logsTable.Columns.Add("Path");

            // The designer columns bind to the table through DataPropertyName "Name", "Date" and
            // "Locations", so these names must match. "Path" has no designer column, so it is
            // generated here and hidden. Code looks up the full file path by that column name.
            logsDataGridView.DataSource = logsTable;
            logsDataGridView.Columns["Path"].Visible = false;
            
            // Both pickers start unchecked, so the first fill lists every file.
            FillLogsTable();
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public PanelLogInfo Instance
        {
            get
            {
                // Building a new panel runs the constructor, which reads the log folder.
                if (_instance == null)
                {
                    _instance = new PanelLogInfo();
                    return _instance;
                }
                else
                {
                    return _instance;
                }
                

            }
        }

        /// <summary>
        /// Sets the ID label.
        /// </summary>
        /// <value>The ID label.</value>
        public string IDLabel
        {
            set
            {
                idLabel.Text = value;
                // Setting the label also reloads the list from disk.
                FillLogsTable();
            }
        }

        /// <summary>
        /// Handles the LinkClicked event of the linkLabel1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelestDate();
        }

        /// <summary>
        /// Selests the date.
        /// </summary>
        /// <returns></returns>
        private DateTime SelestDate()
        {
            DateTimePicker dt = new DateTimePicker();

            dt.Show();

            return dt.Value;
        }

        /// <summary>
        /// Fills the logs table.
        /// </summary>
        public void FillLogsTable()
        {
            // Every file in this folder is read as a log, whatever its extension.
            string logsFolderPath = System.IO.Path.Combine(GpsSerialPort.GetAppMyDocumentsRoot(), @"TrackLogs");
            
            if (Directory.Exists(logsFolderPath))
            {
                string[] files = Directory.GetFiles(logsFolderPath);
                // The table is cleared only when the folder holds files. A missing or empty folder
                // leaves the earlier rows in place.
                if (files.Length > 0)
                {
                    logsTable.Clear();
                    foreach (string par in files)
                    {
                        XmlTextReader reader = new XmlTextReader(par);
                        // With no resolver, the reader does not load external DTDs or entities
                        // while reading.
                        reader.XmlResolver = null;
                        string coords = "";
                        try
                        {
                            while (reader.Read())
                            {
                                if (reader.Name == "logHeader")
                                {
                                    string aa = reader.GetAttribute(0);
                                }
                                if (reader.Name == "logs")
                                {
                                    // Takes the first attribute of the first "logs" element,
                                    // whatever its name. A parse error or a missing attribute is
                                    // swallowed, and the file is still listed with empty
                                    // Locations.
                                    coords = reader.GetAttribute(0);
                                    break;
                                }
                            }
                        }
                        catch
                        {

                        }
                        reader.Close(); 
                   
                        DataRow row = logsTable.NewRow();
                        // The Date column and the filter use the file's creation time on disk, not
                        // anything read from the log.
                        DateTime CDate = System.IO.File.GetCreationTime(par);
                        if (checkDate(CDate))
                        {
                            // The date is stored as culture-specific short-date text, because the
                            // table column holds strings.
                            string[] date = CDate.Date.GetDateTimeFormats('d');
                            // This drops the folder part and the last four characters.
                            // "...\TrackLogs\trip1.xml" becomes "trip1".
                            string name = Path.GetFileName(par);
                            name = name.Substring(0, name.Length - 4);
                            row["Name"] = name;
                            row["Date"] = date[0];
                            row["Locations"] = coords;
                            row["Path"] = par;
                            logsTable.Rows.Add(row);
                        }
                        
                    }
              
                }
            }


        }

        /// <summary>
        /// Check log file date
        /// </summary>
        /// <param name="currDate">The curr date.</param>
        /// <returns></returns>
        public bool checkDate(DateTime currDate)
        {
            DateTime fromDate = fromDateDateTimePicker.Value;
            DateTime ToDate = toDateDateTimePicker.Value;
            // An unchecked picker leaves its bound open. Only the date part is compared, and both
            // bounds are inclusive. With from 3 Mar and to 5 Mar, a file created 5 Mar 23:59
            // passes. If both are checked and from is later than to, nothing passes.
            if (!toDateDateTimePicker.Checked && !fromDateDateTimePicker.Checked)
                return true;
            if (    currDate.Date >= fromDate.Date &&
                    currDate.Date <= ToDate.Date &&
                    toDateDateTimePicker.Checked &&
                    fromDateDateTimePicker.Checked)
                return true;
            if (    currDate.Date >= fromDate.Date && 
                    !toDateDateTimePicker.Checked && 
                    fromDateDateTimePicker.Checked)
                return true;
            if (    currDate.Date <= ToDate.Date &&
                    toDateDateTimePicker.Checked &&
                    !fromDateDateTimePicker.Checked)
                return true;
            return false;
         }
        
        #region "Events"
        /// <summary>
        /// Handles the SelectionChanged event of the LogsDataGridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void LogsDataGridView_SelectionChanged(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// Calls LogsSelectChanged event
        /// </summary>
        /// <param name="showPoints">Whether the track points are to be shown.</param>
        private void OnLogsSelectChanged(bool showPoints)
        {
            // With no selection or no subscribers, nothing is raised.
            if (logsDataGridView.SelectedRows.Count <= 0 || LogsSelectChanged == null) return;

            // Subscribers get the file path and the flag joined by ';' in the sender argument, not
            // in the EventArgs, e.g. "...\TrackLogs\trip1.xml;True". Anything that splits this
            // text must keep to that layout.
            LogsSelectChanged(string.Format("{0};{1}", logsDataGridView.SelectedRows[0].Cells["Path"].Value, showPoints), new EventArgs());
        }

        /// <summary>
        /// Handles the Click event of the button1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void button1_Click(object sender, EventArgs e)
        {
            if (logsDataGridView.Rows.Count > 0)
            {
                FindCells();
                scrollGrid();
            }

        }

        /// <summary>
        /// Finds the cells.
        /// </summary>
        private void FindCells()
        {

            List<DataGridViewCell> foundCells = new List<DataGridViewCell>();

            // An empty search box leaves the selection as it is.
            if (textBox1.Text.Length > 0)
            {
                // New search text starts the cycle over from the first match.
                if (!tmpSearchStr.Equals(textBox1.Text))
                {
                    tmpSearchStr = textBox1.Text;
                    tmprow.Clear();
                }
                // Counts matching rows, not cells. A row with several matching cells counts once,
                // so it can be compared with the number of visited rows.
                int valueCount = 0;
                foreach (DataGridViewRow row in logsDataGridView.Rows)
                {
                    int valCount = 0;
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        // The match ignores case, checks only visible cells, and uses the
                        // displayed text.
                        if ((cell.Visible) && cell.FormattedValue.ToString().ToLowerInvariant().Contains(textBox1.Text.ToLowerInvariant()))
                        {
                            foundCells.Add(cell);
                            valCount++;
                        }
                    }
                    if (valCount > 0)
                    {
                        valueCount++;
                    }
                }

                // Unselect all rows in the dataGridView
                DataGridViewSelectedRowCollection selectedRows = logsDataGridView.SelectedRows;
                foreach (DataGridViewRow row in selectedRows)
                {
                    row.Selected = false;
                }

                // Select the next row that has a cell containing the text specified
                foreach (DataGridViewCell cell in foundCells)
                {
                    // A row is selected only if it has not been visited yet for this search text.
                    // Once every matching row has been visited, the list is cleared so the search
                    // wraps around to the start.
                    if (!tmprow.Contains(cell.RowIndex))
                    {
                        logsDataGridView.Rows[cell.RowIndex].Selected = true;
                        tmprow.Add(cell.RowIndex);
                        break;
                    }
                    else if (valueCount == tmprow.Count)
                    {
                        tmprow.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Scrolls the grid.
        /// </summary>
        private void scrollGrid()
        {
            if (logsDataGridView.SelectedRows.Count > 0)
            {
                // With 11 rows shown, half is 5. If the first shown row is 20, only row 25 leaves
                // the scroll as it is. Row 40 scrolls so that row 35 is first, which puts the
                // selection half a page from the top. The start is never below 0.
                int half = (logsDataGridView.DisplayedRowCount(false) / 2);
                // Check selected row is not in [currentPosition + half; currentPosition + half]
                if (logsDataGridView.FirstDisplayedScrollingRowIndex + half > logsDataGridView.SelectedRows[0].Index || logsDataGridView.FirstDisplayedScrollingRowIndex + logsDataGridView.DisplayedRowCount(false) - half <= logsDataGridView.SelectedRows[0].Index)
                {
                    int position = logsDataGridView.SelectedRows[0].Index;
                    position = Math.Max(position - half, 0);
                    logsDataGridView.FirstDisplayedScrollingRowIndex = position;
                }
            }
        }

        /// <summary>
        /// Handles the MouseUp event of the logsDataGridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        private void logsDataGridView_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Point position = new Point(e.X, e.Y);
                int HegtValue = 0;
                DataGridView.HitTestInfo hit = logsDataGridView.HitTest(e.X, e.Y);
                if (hit.Type == DataGridViewHitTestType.Cell)
                {
                    // A right-click on a row that is not selected moves the selection there first.
                    // The row menu then acts on the row that was clicked.
                    if (!logsDataGridView.Rows[hit.RowIndex].Selected)
                    {
                        logsDataGridView.ClearSelection();
                        logsDataGridView.Rows[hit.RowIndex].Selected = true;
                    }
                }

                if (logsDataGridView.Rows.Count > 0)
                {
                    // Assumes every row is as tall as the first and ignores scrolling. Example: 3
                    // rows of 22 px under a 23 px header give 89. A right-click below y=89 opens
                    // no menu.
                    HegtValue = logsDataGridView.Rows.Count * logsDataGridView.Rows[0].Height + logsDataGridView.ColumnHeadersHeight;
                }
                // A right-click in the header strip opens the column visibility menu. Below it,
                // the row menu opens.
                if (e.Y < logsDataGridView.ColumnHeadersHeight)
                {
                    contextMenuStrip1.Show(logsDataGridView, position);
                }
                else
                {
                    if (HegtValue > e.Y)
                    {
                        contextMenuStrip2.Show(logsDataGridView, position);
                    }
                }
            }

        }

        /// <summary>
        /// Handles the Click event of the toolStripMenuItem1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem contMenu = sender as ToolStripMenuItem;
            int colNumber = 0;
            // The indices must follow the grid's column order. An item whose name is not listed
            // falls back to column 0.
            switch (contMenu.Name)
            {
                case "nameToolStripMenuItem":
                    colNumber = 1;
                    break;
                case "createdToolStripMenuItem":
                    colNumber = 2;
                    break;
                case "locationsToolStripMenuItem":
                    colNumber = 3;
                    break;
                case "IMEIToolStripMenuItem":
                    colNumber = 0;
                    break;
                default:
                    break;
            }
            int visColCount = 0;
            foreach (DataGridViewColumn dgvCol in logsDataGridView.Columns)
            {
                if (dgvCol.Visible)
                {
                    visColCount++;
                }
            }
            // A column is hidden only while more than one column is visible, so the last visible
            // column stays. Otherwise the click shows the column and checks the item.
            if (contMenu.Checked && visColCount>1)
            {
                logsDataGridView.Columns[colNumber].Visible = false;
                contMenu.Checked = false;
            }
            else
            {
                logsDataGridView.Columns[colNumber].Visible = true;
                contMenu.Checked = true;
            }
         }

        /// <summary>
        /// Handles the CellMouseDoubleClick event of the logsDataGridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellMouseEventArgs"/> instance containing the event data.</param>
        private void logsDataGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                OnLogsSelectChanged(false);
            }
        }

        /// <summary>
        /// Handles the KeyDown event of the textBox1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter runs the same search as the button, so each press steps to the next
                // matching row.
                button1_Click(this, new EventArgs());
            }
        }
               
        /// <summary>
        /// Handles the ValueChanged event of the fromDateDateTimePicker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void fromDateDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            // Both pickers share this handler, so changing either bound rebuilds the list from
            // disk.
            FillLogsTable();
        }

        /// <summary>
        /// Handles the KeyDown event of the logsDataGridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
        private void logsDataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    if (logsDataGridView.SelectedRows.Count > 0)
                    {
                        OnLogsSelectChanged(false);
                        e.SuppressKeyPress = true; // suppress message 'DING' not to be played
                    }
                    break;
                case Keys.Delete:
                    // Asks before deleting. With nothing selected, a Yes deletes nothing.
                    if (RtlAwareMessageBox.Show(this,
                                                        Resources.DeleteTrackLog,
                                                        Resources.ConfirmMsg,
                                                        MessageBoxButtons.YesNo,
                                                        MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        deleteLogs();
                    }
                    break;
            }
        }

        /// <summary>
        /// Deletes the logs.
        /// </summary>
        private void deleteLogs()
        {
            foreach (DataGridViewRow Drow in logsDataGridView.SelectedRows)
            {
                try
                {
                    // The file is deleted before its row is removed. If the delete fails, the row
                    // stays and the error is shown.
                    System.IO.File.Delete(Drow.Cells["Path"].Value.ToString());
                    logsDataGridView.Rows.Remove(Drow);
                }
                catch (Exception ioex)
                {
                    MessageBox.Show(this, ioex.Message, "ERROR!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the deleteToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (RtlAwareMessageBox.Show(this,
                                        Resources.DeleteTrackLog,
                                        Resources.ConfirmMsg,
                                        MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question) == DialogResult.Yes)
            {
                deleteLogs();
            }
        }



        private void renameLog()
        {
            
            foreach (DataGridViewRow Drow in logsDataGridView.SelectedRows)
            {
                try
                {
                    RenameForm frm = new RenameForm();
                    // The name dialog opens once per selected row. The grid allows a single
                    // selection, so this is at most once.
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        string oldPath = Drow.Cells["Path"].Value.ToString();
                        string oldFile = Path.GetFileName(oldPath);
                        // The new name always gets ".xml", matching how the list strips four
                        // characters. "...\TrackLogs\trip1.xml" renamed "run" becomes
                        // "...\TrackLogs\run.xml".
                        string newPath = oldPath.Replace(oldFile, frm.NameFile) + ".xml";
                        // An existing target name is refused with a message, and the file and row
                        // stay unchanged.
                        if (File.Exists(newPath))
                        {
                            MessageBox.Show(this, Resources.EnterDifferentName, Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            File.Move(oldPath, newPath);
                            Drow.Cells["NameLog"].Value = frm.NameFile;
                            Drow.Cells["Path"].Value = newPath;
                        }
                    }
                }
                catch (Exception ioex)
                {
                    MessageBox.Show(this, ioex.Message, Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            renameLog();
        }

        private void toolStripMenuItemShowTrackPoints_Click(object sender, EventArgs e)
        {
            OnLogsSelectChanged(true);
        }
        #endregion
    }
}
