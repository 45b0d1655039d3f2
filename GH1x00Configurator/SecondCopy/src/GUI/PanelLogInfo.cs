/*
 * Lists the track-log files found in a TrackLogs folder under the application's documents root, in
 * a read-only grid. A date range can narrow the list, and the user can search it, open, rename and
 * delete logs, and show or hide columns. FillLogsTable reads the opening elements of each XML file
 * into logsTable, which the grid is bound to. The list is reloaded when the panel is built, when
 * IDLabel is set and when either date picker changes. Opening a log does not load it here: the
 * panel raises LogsSelectChanged with the file path, and subscribers do the loading. Search state
 * lives in tmprow and tmpSearchStr, so repeated searches move through the matches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using GH1x00Configurator.Common;
using GH1x00Configurator.Common.GUI;
using System.Xml;

using GH1x00Configurator.GSM;

using GH1x00Configurator.GPS;
using Jalterex.Windows.Forms;

namespace GH1x00Configurator.GUI
{
    /// <summary>
    /// The designer supplies the grid columns, and the rows come from logsTable through data
    /// binding.
    /// </summary>
    public class PanelLogInfo : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        private Label label2;
        private DataGridView logsDataGridView;
        private Label label3;
        private DateTimePicker fromDateDateTimePicker;
        private DateTimePicker toDateDateTimePicker;
        private TableLayoutPanel tableLayoutPanel1;
        private Label idLabel;
        private TextBox textBox1;
        private Button button1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem nameToolStripMenuItem;
        private ToolStripMenuItem createdToolStripMenuItem;
        private ToolStripMenuItem locationsToolStripMenuItem;
        private ToolStripMenuItem IMEIToolStripMenuItem;
        private DataGridViewTextBoxColumn NameLog;
        private DataGridViewTextBoxColumn Date;
        private DataGridViewTextBoxColumn Locations;
        private DataGridViewTextBoxColumn IMEI;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem toolStripMenuItemShowTrackPoints;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem renameToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;

        /// <summary>
        /// The grid shows what this table holds. FillLogsTable clears it and adds one row for each
        /// file that passes the date filter.
        /// </summary>
        DataTable logsTable = new DataTable("LogsTable");
        /// <summary>
        /// Holds the single panel that Instance hands out, created on first use.
        /// </summary>
        private static PanelLogInfo _instance;

        public PanelLogInfo()
        {
            InitializeComponent();
            // Columns.Add with only a name creates string columns. Name, Date and Locations match
            // the designer columns' DataPropertyName, so they bind to those columns rather than
            // adding new ones.
            logsTable.Columns.Add("Name");
            logsTable.Columns.Add("Date");
            logsTable.Columns.Add("Locations");
            logsTable.Columns.Add("Path");
            logsDataGridView.DataSource = logsTable;
            // Path stays hidden but holds the full file path that opening, renaming and deleting
            // rely on.
            logsDataGridView.Columns["Path"].Visible = false;

            
            // Logs are read from disk as soon as the panel is built.
            FillLogsTable();
        }

        /// <summary>
        /// The first get creates the shared panel, and every later get returns that same object.
        /// </summary>
        public PanelLogInfo Instance
        {
            get 
            {
                if (_instance == null)
                {
                    _instance = new PanelLogInfo();
                    return _instance;
                }
                else
                    return _instance;
            }
        }

        /// <summary>
        /// Write-only. It sets the label shown to the left of the search box.
        /// </summary>
        public string IDLabel
        {
            set
            {
                idLabel.Text = value;             
                // Setting the label also reloads the log list from disk.
                FillLogsTable();
            }
        }


        /// <summary>
        /// The designer container owns both context menus, so disposing it also releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Texts, sizes and positions come from the resource file through ApplyResources, so layout
        /// changes belong there. Event wiring is also done here: both pickers share one handler,
        /// and all four column menu items share one toggle handler.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelLogInfo));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            label2 = new Label();
            logsDataGridView = new DataGridView();
            NameLog = new DataGridViewTextBoxColumn();
            Date = new DataGridViewTextBoxColumn();
            Locations = new DataGridViewTextBoxColumn();
            IMEI = new DataGridViewTextBoxColumn();
            label3 = new Label();
            fromDateDateTimePicker = new DateTimePicker();
            toDateDateTimePicker = new DateTimePicker();
            tableLayoutPanel1 = new TableLayoutPanel();
            idLabel = new Label();
            button1 = new Button();
            textBox1 = new TextBox();
            contextMenuStrip1 = new ContextMenuStrip(components);
            nameToolStripMenuItem = new ToolStripMenuItem();
            createdToolStripMenuItem = new ToolStripMenuItem();
            locationsToolStripMenuItem = new ToolStripMenuItem();
            IMEIToolStripMenuItem = new ToolStripMenuItem();
            contextMenuStrip2 = new ContextMenuStrip(components);
            toolStripMenuItemShowTrackPoints = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            renameToolStripMenuItem = new ToolStripMenuItem();
            deleteToolStripMenuItem = new ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)logsDataGridView).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            contextMenuStrip1.SuspendLayout();
            contextMenuStrip2.SuspendLayout();
            SuspendLayout();
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // logsDataGridView
            // 
            logsDataGridView.AllowUserToAddRows = false;
            logsDataGridView.AllowUserToDeleteRows = false;
            logsDataGridView.AllowUserToResizeRows = false;
            logsDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            logsDataGridView.BackgroundColor = SystemColors.Window;
            logsDataGridView.BorderStyle = BorderStyle.None;
            logsDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            logsDataGridView.Columns.AddRange(new DataGridViewColumn[] { NameLog, Date, Locations, IMEI });
            resources.ApplyResources(logsDataGridView, "logsDataGridView");
            logsDataGridView.EditMode = DataGridViewEditMode.EditProgrammatically;
            logsDataGridView.GridColor = SystemColors.ControlLight;
            logsDataGridView.MultiSelect = false;
            logsDataGridView.Name = "logsDataGridView";
            logsDataGridView.ReadOnly = true;
            logsDataGridView.RowHeadersVisible = false;
            logsDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            logsDataGridView.MouseUp += new MouseEventHandler(logsDataGridView_MouseUp);
            logsDataGridView.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(logsDataGridView_CellMouseDoubleClick);
            logsDataGridView.KeyDown += new KeyEventHandler(logsDataGridView_KeyDown);
            logsDataGridView.SelectionChanged += new EventHandler(LogsDataGridView_SelectionChanged);
            // 
            // NameLog
            // 
            NameLog.DataPropertyName = "Name";
            resources.ApplyResources(NameLog, "NameLog");
            NameLog.Name = "NameLog";
            NameLog.ReadOnly = true;
            // 
            // Date
            // 
            Date.DataPropertyName = "Date";
            dataGridViewCellStyle1.Format = "d";
            dataGridViewCellStyle1.NullValue = null;
            Date.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(Date, "Date");
            Date.Name = "Date";
            Date.ReadOnly = true;
            // 
            // Locations
            // 
            Locations.DataPropertyName = "Locations";
            resources.ApplyResources(Locations, "Locations");
            Locations.Name = "Locations";
            Locations.ReadOnly = true;
            // 
            // IMEI
            // 
            resources.ApplyResources(IMEI, "IMEI");
            IMEI.Name = "IMEI";
            IMEI.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // fromDateDateTimePicker
            // 
            fromDateDateTimePicker.Checked = false;
            tableLayoutPanel1.SetColumnSpan(fromDateDateTimePicker, 2);
            fromDateDateTimePicker.Format = DateTimePickerFormat.Short;
            resources.ApplyResources(fromDateDateTimePicker, "fromDateDateTimePicker");
            fromDateDateTimePicker.Name = "fromDateDateTimePicker";
            fromDateDateTimePicker.ShowCheckBox = true;
            fromDateDateTimePicker.ValueChanged += new EventHandler(fromDateDateTimePicker_ValueChanged);
            // 
            // toDateDateTimePicker
            // 
            toDateDateTimePicker.Checked = false;
            tableLayoutPanel1.SetColumnSpan(toDateDateTimePicker, 2);
            toDateDateTimePicker.Format = DateTimePickerFormat.Short;
            resources.ApplyResources(toDateDateTimePicker, "toDateDateTimePicker");
            toDateDateTimePicker.Name = "toDateDateTimePicker";
            toDateDateTimePicker.ShowCheckBox = true;
            toDateDateTimePicker.ValueChanged += new EventHandler(fromDateDateTimePicker_ValueChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(label2, 0, 3);
            tableLayoutPanel1.Controls.Add(fromDateDateTimePicker, 1, 3);
            tableLayoutPanel1.Controls.Add(idLabel, 0, 0);
            tableLayoutPanel1.Controls.Add(button1, 4, 0);
            tableLayoutPanel1.Controls.Add(textBox1, 1, 0);
            tableLayoutPanel1.Controls.Add(label3, 0, 4);
            tableLayoutPanel1.Controls.Add(toDateDateTimePicker, 1, 4);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // idLabel
            // 
            resources.ApplyResources(idLabel, "idLabel");
            idLabel.Name = "idLabel";
            // 
            // button1
            // 
            resources.ApplyResources(button1, "button1");
            button1.Image = Properties.Resources.search;
            button1.Name = "button1";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new EventHandler(button1_Click);
            // 
            // textBox1
            // 
            tableLayoutPanel1.SetColumnSpan(textBox1, 3);
            resources.ApplyResources(textBox1, "textBox1");
            textBox1.Name = "textBox1";
            textBox1.KeyDown += new KeyEventHandler(textBox1_KeyDown);
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                nameToolStripMenuItem,
                createdToolStripMenuItem,
                locationsToolStripMenuItem,
                IMEIToolStripMenuItem});
            contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(contextMenuStrip1, "contextMenuStrip1");
            // 
            // nameToolStripMenuItem
            // 
            nameToolStripMenuItem.Checked = true;
            nameToolStripMenuItem.CheckState = CheckState.Checked;
            nameToolStripMenuItem.Name = "nameToolStripMenuItem";
            resources.ApplyResources(nameToolStripMenuItem, "nameToolStripMenuItem");
            nameToolStripMenuItem.Click += new EventHandler(toolStripMenuItem1_Click);
            // 
            // createdToolStripMenuItem
            // 
            createdToolStripMenuItem.Checked = true;
            createdToolStripMenuItem.CheckState = CheckState.Checked;
            createdToolStripMenuItem.Name = "createdToolStripMenuItem";
            resources.ApplyResources(createdToolStripMenuItem, "createdToolStripMenuItem");
            createdToolStripMenuItem.Click += new EventHandler(toolStripMenuItem1_Click);
            // 
            // locationsToolStripMenuItem
            // 
            locationsToolStripMenuItem.Checked = true;
            locationsToolStripMenuItem.CheckState = CheckState.Checked;
            locationsToolStripMenuItem.Name = "locationsToolStripMenuItem";
            resources.ApplyResources(locationsToolStripMenuItem, "locationsToolStripMenuItem");
            locationsToolStripMenuItem.Click += new EventHandler(toolStripMenuItem1_Click);
            // 
            // IMEIToolStripMenuItem
            // 
            IMEIToolStripMenuItem.Checked = true;
            IMEIToolStripMenuItem.CheckState = CheckState.Checked;
            IMEIToolStripMenuItem.Name = "IMEIToolStripMenuItem";
            resources.ApplyResources(IMEIToolStripMenuItem, "IMEIToolStripMenuItem");
            IMEIToolStripMenuItem.Click += new EventHandler(toolStripMenuItem1_Click);
            // 
            // contextMenuStrip2
            // 
            contextMenuStrip2.Items.AddRange(new ToolStripItem[] {
                toolStripMenuItemShowTrackPoints,
                toolStripSeparator1,
                renameToolStripMenuItem,
                deleteToolStripMenuItem});
            contextMenuStrip2.Name = "contextMenuStrip2";
            resources.ApplyResources(contextMenuStrip2, "contextMenuStrip2");
            // 
            // toolStripMenuItemShowTrackPoints
            // 
            toolStripMenuItemShowTrackPoints.Name = "toolStripMenuItemShowTrackPoints";
            resources.ApplyResources(toolStripMenuItemShowTrackPoints, "toolStripMenuItemShowTrackPoints");
            toolStripMenuItemShowTrackPoints.Click += new EventHandler(toolStripMenuItemShowTrackPoints_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
            // 
            // renameToolStripMenuItem
            // 
            renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            resources.ApplyResources(renameToolStripMenuItem, "renameToolStripMenuItem");
            renameToolStripMenuItem.Click += new EventHandler(renameToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            resources.ApplyResources(deleteToolStripMenuItem, "deleteToolStripMenuItem");
            deleteToolStripMenuItem.Click += new EventHandler(deleteToolStripMenuItem_Click);
            // 
            // PanelLogInfo
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(logsDataGridView);
            Controls.Add(tableLayoutPanel1);
            Name = "PanelLogInfo";
            ((System.ComponentModel.ISupportInitialize)logsDataGridView).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            contextMenuStrip1.ResumeLayout(false);
            contextMenuStrip2.ResumeLayout(false);
            ResumeLayout(false);
        }
       

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DateTime logDate = SelestDate();               
        }

        private DateTime SelestDate()
        {
            DateTimePicker dtp = new DateTimePicker();
            dtp.Show();
            return dtp.Value;
        }

        
        public void FillLogsTable()
        {
            // The folder is found by combining the shared documents root from GpsSerialPort with
            // the fixed subfolder name TrackLogs.
            string dir = Path.Combine(GpsSerialPort.GetAppMyDocumentsRoot(), "TrackLogs");
            if (Directory.Exists(dir))
            {
                // Every file in the folder is read as a log, whatever its extension.
                string[] logs = Directory.GetFiles(dir);
                if (logs.Length > 0)
                {

                // The table is cleared only when the folder holds files. A missing or empty folder
                // leaves the current rows as they are.
                logsTable.Clear();
                // Each file is read and closed in turn. A file that fails to parse still yields a
                // row, as long as it passes the date check.
                foreach (string log in logs)
                {
                    // get head and locations
                    XmlTextReader reader = new XmlTextReader(log);
                    // With no resolver, external resources referenced by the XML are not fetched
                    // while reading.
                    reader.XmlResolver = null;
                    // Both start empty, so a file without the expected elements still gets a row
                    // with a blank Locations cell.
                    string head = "";
                    string location = "";
                    try
                    {
                    while (reader.Read())
                    {
                        if (reader.Name == "logHeader")
                        {
                            // Takes the first attribute of the element, whatever its name.
                            head = reader.GetAttribute(0);
                        }
                        
                        if (reader.Name == "logs")
                        {
                            location = reader.GetAttribute(0);
                            // Reading stops at the first logs element, so only the header part of
                            // each file is parsed.
                            break;
                        }
                    }
                    }
                    catch { };
                    // Parse errors are swallowed. The row still gets whatever head and location
                    // were read before the error.
                    reader.Close();

                    // The row is created for every file but added to the table only when the date
                    // check passes.
                    DataRow newRow = logsTable.NewRow();
                    DateTime creationTime = File.GetCreationTime(log);
                    // Filtering uses the file's creation time on disk, not any date stored inside
                    // the log.
                    if (checkDate(creationTime))
                    {
                        // GetDateTimeFormats('d') gives the short-date patterns of the current
                        // culture, and the first one is used as the displayed date.
                        string[] creations = creationTime.Date.GetDateTimeFormats('d');
                        // The file name is taken as the text after the last backslash in the full
                        // path.
                        int p = log.LastIndexOf('\\');
                        string str = log.Substring(p + 1);
                        // Drops the last four characters, the extension, so "trip.xml" becomes
                        // "trip".
                        str = str.Substring(0, str.Length - 4);
                        newRow["Name"] = str;
                        // The date is stored as short-date text, not as a DateTime.
                        newRow["Date"] = creations[0];
                        newRow["Locations"] = location;
                        newRow["Path"] = log;
                        logsTable.Rows.Add(newRow);
                    }
                }
                }
            }
        }

        /// <summary>
        /// An unchecked picker leaves that end of the range open. Bounds compare dates only and are
        /// inclusive. With From set to 3 March and To unchecked, a file created at 23:59 on 3 March
        /// passes.
        /// </summary>
        public bool checkDate(DateTime currDate)
        {
            // Both values are read even when a picker is unchecked. The Checked flags alone decide
            // which bounds apply.
            DateTime fromDate =  fromDateDateTimePicker.Value;
            DateTime toDate = toDateDateTimePicker.Value;     
          
            // Each branch covers one combination of checked pickers, and any combination not met
            // falls through to false.
            if (!toDateDateTimePicker.Checked && !fromDateDateTimePicker.Checked) return true;
            else if (currDate.Date >= fromDate.Date && currDate.Date <= toDate.Date
                && toDateDateTimePicker.Checked && fromDateDateTimePicker.Checked) return true;
            else if (currDate.Date >= fromDate.Date && !toDateDateTimePicker.Checked
                && fromDateDateTimePicker.Checked) return true;
            else if (currDate.Date <= toDate.Date && toDateDateTimePicker.Checked &&
                !fromDateDateTimePicker.Checked) return true;   
            else return false;
        }



        private void LogsDataGridView_SelectionChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Raised when the user opens a log from the grid. OnLogsSelectChanged describes the sender
        /// format.
        /// </summary>
        public event EventHandler LogsSelectChanged;

        /// <summary>
        /// Only the first selected row is reported. MultiSelect is off, so at most one row is ever
        /// selected.
        /// </summary>
        private void OnLogsSelectChanged(bool showPoints)
        {
            // Nothing is raised when no row is selected.
            if (logsDataGridView.SelectedRows.Count > 0)
            {
                // Subscribers receive a string as the sender, not this panel, shaped
                // "path;showPoints". For example "…\TrackLogs\trip.xml;True" means show the track
                // points of trip.xml. The flag is formatted as True or False.
                if (LogsSelectChanged != null) LogsSelectChanged(String.Format("{0};{1}", logsDataGridView.SelectedRows[0].Cells["Path"].Value, showPoints), new EventArgs());
            }
        }

        

        /// <summary>
        /// A search needs at least one row. After FindCells selects a match, scrollGrid brings that
        /// row into view.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (logsDataGridView.Rows.Count > 0)
            {
                FindCells();
                scrollGrid();
            }
        }

        List<int> tmprow = new List<int>();
        string tmpSearchStr = "";
        /// <summary>
        /// Repeated searches for the same text step through the matching rows. tmprow remembers
        /// rows already selected for that text, and changing the text resets it. Only visible cells
        /// are searched, by their displayed text, ignoring case.
        /// </summary>
        private void FindCells()
        {
            // Matching cells are collected row by row, left to right. The first row not yet
            // visited among them becomes the next match.
            List<DataGridViewCell> lstCell = new List<DataGridViewCell>();
            // An empty search box does nothing, and the current selection is kept.
            if (textBox1.Text.Length > 0)
            {
                if (!tmpSearchStr.Equals(textBox1.Text))
                {
                    tmpSearchStr = textBox1.Text;
                    tmprow.Clear();
                }
                // For example, if "trip" appears in rows 2 and 5, the first search selects row 2
                // and the second search selects row 5.
                int matches = 0;
                foreach (DataGridViewRow row in logsDataGridView.Rows)
                {
                    int _tmpMatches = 0;
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        if ((cell.Visible == true) && (cell.FormattedValue.ToString().ToLowerInvariant().Contains(textBox1.Text.ToLowerInvariant())))
                        {
                            lstCell.Add(cell);
                            _tmpMatches++;
                        }
                    }
                    // Counts matching rows rather than matching cells, so it can be compared with
                    // tmprow.Count.
                    if (_tmpMatches > 0) matches++;
                }

                // The current selection is cleared first, so a search with no match leaves no row
                // selected.
                DataGridViewSelectedRowCollection drcoll = logsDataGridView.SelectedRows;
                foreach (DataGridViewRow r in drcoll)
                {
                    r.Selected = false;
                }

                foreach (DataGridViewCell c in lstCell)
                {
                    if (!tmprow.Contains(c.RowIndex))
                    {
                        logsDataGridView.Rows[c.RowIndex].Selected = true;
                        tmprow.Add(c.RowIndex);
                        break;
                    }
                    else if (matches == tmprow.Count)
                    {
                        // Once every matching row has been visited, the history is dropped so the
                        // cycle starts again.
                        tmprow.Clear();
                    }
                }
            }

        }

        private void scrollGrid()
        {
            if (logsDataGridView.SelectedRows.Count > 0)
            {
                // Scrolls only when the selected row lies outside the middle band of the view,
                // then puts it near the middle. With 10 rows shown, middle is 5, so selecting row
                // 42 makes row 37 the first displayed.
                int middle = logsDataGridView.DisplayedRowCount(false) / 2;
                if (logsDataGridView.FirstDisplayedScrollingRowIndex + middle > logsDataGridView.SelectedRows[0].Index ||
                    logsDataGridView.FirstDisplayedScrollingRowIndex + logsDataGridView.DisplayedRowCount(false) - middle <= logsDataGridView.SelectedRows[0].Index)
                {
                    int first = logsDataGridView.SelectedRows[0].Index;
                    // Math.Max keeps the index at zero or above. With middle 5, selecting row 3
                    // makes row 0 the first displayed row.
                    first = Math.Max(first - middle, 0);
                    logsDataGridView.FirstDisplayedScrollingRowIndex = first;
                }
            }
        }

        private void logsDataGridView_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Point p = new Point(e.X, e.Y);
                // This stays 0 when the grid has no rows, so only the header menu can open.
                int rowHeaderOffset = 0;

                DataGridView.HitTestInfo info = logsDataGridView.HitTest(e.X, e.Y);
                if (info.Type == DataGridViewHitTestType.Cell)
                {                    
                        // Right-clicking an unselected row selects it first, so the row menu acts
                        // on that row.
                        if (!logsDataGridView.Rows[info.RowIndex].Selected)
                        {
                            logsDataGridView.ClearSelection();
                            logsDataGridView.Rows[info.RowIndex].Selected = true;
                        }
                }
                // The bottom of the last row is taken as row count times the first row's height,
                // plus the header height. Right-clicks at or below it open no menu.
                if (logsDataGridView.Rows.Count > 0) rowHeaderOffset = logsDataGridView.Rows.Count * logsDataGridView.Rows[0].Height + logsDataGridView.ColumnHeadersHeight;
                // A click on the header strip opens the column menu, and a click over the rows
                // opens the row menu.
                if (e.Y < logsDataGridView.ColumnHeadersHeight)
                {
                    contextMenuStrip1.Show(logsDataGridView, p);
                }
                else if (rowHeaderOffset > e.Y)
                {
                    contextMenuStrip2.Show(logsDataGridView, p);
                }
            }
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem selectedItem = sender as ToolStripMenuItem;
            // The result is a grid column index. Columns are addressed by position here, not by
            // name.
            int columnNumber = 0;

            // Maps by the menu item's Name string, so renaming an item changes which column it
            // toggles. The IMEI item falls to the default, 0.
            switch (selectedItem.Name)
            {
                case "nameToolStripMenuItem":
                    columnNumber = 1;
                    break;
                case "createdToolStripMenuItem":
                    columnNumber = 2;
                    break;
                case "locationsToolStripMenuItem":
                    columnNumber = 3;
                    break;
                default:
                    columnNumber = 0;
                    break;

            }
            // Only visible columns are counted, so the hidden Path column does not count toward
            // the minimum.
            int counter = 0;
            foreach (DataGridViewColumn c in logsDataGridView.Columns)
            {
                if (c.Visible) counter++;
            }

            // At least one column stays visible. A hide request with only one visible column
            // re-checks the item instead.
            if (selectedItem.Checked && counter > 1)
            {
                logsDataGridView.Columns[columnNumber].Visible = false;
                selectedItem.Checked = false;
            }
            else
            {
                logsDataGridView.Columns[columnNumber].Visible = true;
                selectedItem.Checked = true;
            }
        }

        private void logsDataGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A left double-click opens the log without its track points.
            if (e.Button == MouseButtons.Left) OnLogsSelectChanged(false);
        }

        private void textBox1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter runs the same search as the button, so pressing it again moves to the next
                // match.
                button1_Click(this, new EventArgs());
            }
        }

        /// <summary>
        /// Both pickers share this handler, so any change to either bound reloads the list from
        /// disk.
        /// </summary>
        private void fromDateDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            FillLogsTable();
        }

        /// <summary>
        /// Enter and Delete act on the selected log. Other keys fall through to the grid's normal
        /// handling.
        /// </summary>
        private void logsDataGridView_KeyDown(object sender, KeyEventArgs e)
        {           
            switch (e.KeyCode)
            {
                // Suppressing the key keeps the grid from moving to the next row, so the opened
                // log stays selected.
                case Keys.Return: if (logsDataGridView.SelectedRows.Count>0)
                {OnLogsSelectChanged(false);
                e.SuppressKeyPress = true;}                                   break;
                // Delete asks for the same confirmation as the row menu's delete item before any
                // file is removed.
                case Keys.Delete: if (RtlAwareMessageBox.Show(this,Properties.Resources.DeleteTrackLog,
                                    Properties.Resources.ConfirmMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    deleteLogs();
                }; break;                
            }
        }
       
        /// <summary>
        /// This removes the files of the selected rows and then their grid rows. The folder is not
        /// read again afterwards.
        /// </summary>
        private void deleteLogs()
        {
            foreach (DataGridViewRow row in logsDataGridView.SelectedRows)
            {
                try
                {
                    // The file is deleted before its row is removed. If deletion throws, the row
                    // stays and the error is shown.
                    File.Delete(row.Cells["Path"].Value.ToString());
                    logsDataGridView.Rows.Remove(row);
                }
                catch (Exception exc)
                {
                    MessageBox.Show(this, exc.Message, "ERROR!", MessageBoxButtons.OK,MessageBoxIcon.Error);
                }
            }
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (RtlAwareMessageBox.Show(this, Properties.Resources.DeleteTrackLog,
                                     Properties.Resources.ConfirmMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                deleteLogs();
            };
        }

        /// <summary>
        /// A rename dialog opens for each selected row, and choosing anything other than OK leaves
        /// that row as it is.
        /// </summary>
        private void renameLog()
        {
            foreach (DataGridViewRow row in logsDataGridView.SelectedRows)
            {
                try
                {
                    RenameForm rnForm = new RenameForm();
                    if (rnForm.ShowDialog() == DialogResult.OK)
                    {
                        string file = row.Cells["Path"].Value.ToString();
                        // Path.GetFileName returns the name with its extension, and that is the
                        // part that gets replaced.
                        string tmp = Path.GetFileName(file);
                        // The file name in the path is replaced and ".xml" appended. Renaming
                        // "…\TrackLogs\trip.xml" to day1 gives "…\TrackLogs\day1.xml".
                        string newfile = file.Replace(tmp, rnForm.NameFile) + ".xml";
                        // An existing target is refused so no other log is overwritten.
                        if (File.Exists(newfile))
                        {
                            MessageBox.Show(this, Properties.Resources.EnterDifferentName, Properties.Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            // The grid is updated only after the move succeeds.
                            File.Move(file, newfile);
                            // The new name is shown without ".xml", the same way FillLogsTable
                            // shows names without their extension.
                            row.Cells[1].Value = rnForm.NameFile;
                            row.Cells["Path"].Value = newfile;
                        }
                    }
                }
                catch (Exception exc)
                {
                    MessageBox.Show(this, exc.Message, Properties.Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

        }

        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            renameLog();
        }

        

        /// <summary>
        /// Unlike a double-click or Enter, this menu item opens the selected log with its track
        /// points shown.
        /// </summary>
        private void toolStripMenuItemShowTrackPoints_Click(object sender, EventArgs e)
        {
            OnLogsSelectChanged(true);
        }

    }

}
