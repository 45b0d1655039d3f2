/*
 * A WinForms control for editing a device's RF zones. Each zone has a hex ID and a name, shown in
 * the upper grid. For the selected zone, the two lower grids expand its cross-in and cross-out
 * event registers into one row per event, with Enabled and Action flags. InitializeParameters
 * loads zones from the first parameter of the RfZone config message. GetMessage writes the named
 * zones back as carriage-return-terminated text, and SendZonesFile writes them to a numbered file
 * and sends it when the port is connected. Changing the selected row rebuilds both event lists,
 * and any edit in an event grid re-encodes the register on the current zone.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Equin.ApplicationFramework;
using GH1x00Configurator.Common.DB;
using GH1x00Configurator.Common.Extensions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.Common.Plugins;
using GH1x00Configurator.GPS;
using GH1x00Configurator.GPS.Protocol.YModem;
using System.Collections.Generic;
using Device.Properties;
using System.IO;
using Jalterex.Logging;

namespace Device
{
    public class PanelRfZone : PluginsUserControl
    {
        private readonly ILog _logger;
        /// <summary>
        /// Backing store for all zones; every add and remove goes here, and the view and binding
        /// source only wrap it.
        /// </summary>
        private readonly BindingList<RfZone> _rfZoneList;
        private readonly BindingListView<RfZone> _zoneBindingListView;
        private readonly BindingSource _zoneBindingSource;
        /// <summary>
        /// Reassigned on each selection change, so the cell-changed handlers always encode the list
        /// currently bound to the grid.
        /// </summary>
        private IBindingList _crossInList;
        private IBindingList _crossOutList;
        /// <summary>
        /// Folder for the temporary zone file built by SendZonesFile.
        /// </summary>
        private readonly string _rfZoneDir = Path.Combine(GpsSerialPort.GetAppMyDocumentsRoot(), "RfZones");

        /// <summary>
        /// Maps the bool Action flag to the Off/On labels of the combo columns; the cross-out
        /// column is given its own copy of this array.
        /// </summary>
        private readonly KeyValuePair<bool, string>[] _action =
        {
            new KeyValuePair<bool, string>(false, "Off"),
            new KeyValuePair<bool, string>(true, "On")
        };

        /// <summary>
        /// Event index i owns two register bits: bit 2i holds Action and bit 2i+1 holds Enabled.
        /// </summary>
        private readonly Dictionary<int, string> _eventNames = new Dictionary<int, string>
        {
            { 0, "GSM" },
            { 1, "GNSS" },
            { 2, "Alarm" },
            { 3, "Man Down" }
        };

        private const int ZoneIdLength = 16;

        private IContainer components;
        private DataGridView zoneDataGridView;
        private SplitContainer splitContainer;
        private TableLayoutPanel tableLayoutPanel1;
        private DataGridView crossOutEventsDataGridView;
        private Label label2;
        private DataGridView crossInEventsDataGridView;
        private Label label1;
        private Button newZoneButton;
        private Button scanButton;
        private DataGridViewTextBoxColumn CrossOutEvent;
        private DataGridViewCheckBoxColumn CrossOutEnabled;
        private DataGridViewComboBoxColumn CrossOutAction;
        private DataGridViewTextBoxColumn CrossInEvent;
        private DataGridViewCheckBoxColumn CrossInEnabled;
        private DataGridViewComboBoxColumn CrossInAction;
        private DataGridViewTextBoxColumn Id;
        private DataGridViewTextBoxColumn ZoneName;
        private CheckBox showOnlyVisibleCheckBox;

        public PanelRfZone(string id, string name, IPlugin pl) : base(id, name, pl)
        {
            InitializeComponent();
            _logger = LogManager.GetLogger(GetType());

            // Turned off so that only the designer columns appear, not one column per bound
            // property.
            zoneDataGridView.AutoGenerateColumns = false;
            crossInEventsDataGridView.AutoGenerateColumns = false;
            crossOutEventsDataGridView.AutoGenerateColumns = false;

            CrossInAction.ValueMember = "Key";
            CrossInAction.DisplayMember = "Value";
            CrossInAction.DataSource = _action;

            CrossOutAction.ValueMember = "Key";
            CrossOutAction.DisplayMember = "Value";
            CrossOutAction.DataSource = _action.Clone();

            _rfZoneList = new BindingList<RfZone>();
            _zoneBindingListView = new BindingListView<RfZone>(_rfZoneList);
            // Items in this source's List are ObjectView<RfZone> wrappers and must be unwrapped
            // with .Object to reach the zone.
            _zoneBindingSource = new BindingSource(_zoneBindingListView, string.Empty);
            zoneDataGridView.DataSource = _zoneBindingSource;

            _crossInList = new BindingList<CrossEvent>();
            crossInEventsDataGridView.DataSource = _crossInList;

            _crossOutList = new BindingList<CrossEvent>();
            crossOutEventsDataGridView.DataSource = _crossOutList;

            // Moving to another zone row rebuilds both event grids from that zone's registers.
            _zoneBindingSource.PositionChanged += OnZoneBindingSourcePositionChanged;
            zoneDataGridView.EditingControlShowing += OnZoneDataGridViewEditingControlShowing;
            zoneDataGridView.CellValidating += OnZoneDataGridViewCellValidating;
            zoneDataGridView.CellValidated += OnZoneDataGridViewCellValidated;
            zoneDataGridView.DataError += zoneDataGridView_DataError;
        }

        public event EventHandler ScanRfZones;

        /// <summary>
        /// Shorter IDs pass and are zero-padded later in OnZoneDataGridViewCellValidated. An empty
        /// string also passes, because All over no characters returns true.
        /// </summary>
        private bool CheckValidId(string value)
        {
            if (value.Length > ZoneIdLength) return false;
            if (!value.All(c => c.IsHexChar())) return false;
            return true;
        }

        /// <summary>
        /// Splits on '\r' and drops empty pieces, so "A\rB\r" gives two entries; pieces for which
        /// RfZone.FromString returns null are dropped.
        /// </summary>
        private static List<RfZone> ParseRfZoneParameter(string stringValue)
        {
            var zoneStrings = stringValue.Split(new[] { '\r' }, StringSplitOptions.RemoveEmptyEntries);
            var result = zoneStrings.Select(RfZone.FromString).Where(zone => zone != null).ToList();
            return result;
        }

        /// <summary>
        /// Builds one CrossEvent per key in _eventNames. Register bits beyond those four events are
        /// not carried into the list.
        /// </summary>
        private IBindingList GenerateCrossEventList(long crossEventValue)
        {
            var result = new BindingList<CrossEvent>();
            foreach (var index in _eventNames.Keys)
            {
                var name = GetEventCrossName(index);
                // Example for index 2 (Alarm): enabled tests 2^5 = 32 and action tests 2^4 = 16,
                // so a register value of 48 gives Alarm enabled with action On.
                bool enabled = (crossEventValue & (long)Math.Pow(2, (2 * index + 1))) == (long)Math.Pow(2, (2 * index + 1));
                bool action = (crossEventValue & (long)Math.Pow(2, (2 * index))) == (long)Math.Pow(2, (2 * index));
                result.Add(new CrossEvent(index, name, enabled, action));
            }
            return result;
        }

        /// <summary>
        /// Inverse of GenerateCrossEventList. It uses list position i, not the event's own index,
        /// so the list must stay in key order. Bits outside the listed events come back as zero.
        /// Example: only GSM enabled gives 2.
        /// </summary>
        private long GetCrossEventValue(IBindingList crossEventList)
        {
            long value = 0;
            for (int i = 0; i < crossEventList.Count; i++)
            {
                var crossEvent = (CrossEvent)crossEventList[i];
                if (crossEvent.Enabled)
                {
                    value += (long)Math.Pow(2, (2 * i + 1));
                }
                if (crossEvent.Action)
                {
                    value += (long)Math.Pow(2, (2 * i));
                }
            }
            return value;
        }

        /// <summary>
        /// Falls back to "Unknown" for indexes not in _eventNames.
        /// </summary>
        private string GetEventCrossName(int index)
        {
            string name;
            if (!_eventNames.TryGetValue(index, out name))
            {
                name = "Unknown";
            }
            return name;
        }

        /// <summary>
        /// Runs the load on the UI thread through Invoke, since it modifies bound lists. If there
        /// is no RfZone message or it has no parameters, the grid ends up empty.
        /// </summary>
        public override void InitializeParameters()
        {
            MethodInvoker action = () =>
            {
                var progress = DeviceMenu.Instance.CurrentConfigurationNum;
                ConfigMessages messages = ConfigManager.Instance.ConfigMessages;
                ConfigMessage message = messages.FindFirstByType(ConfigMessageType.RfZone);
                List<RfZone> rfZones = new List<RfZone>();
                if (message != null && message.Parameters.Count > 0)
                {
                    _logger.Debug(string.Format("Input rfZone parameters: {0}", message.Parameters[0].Value));
                    rfZones = ParseRfZoneParameter(message.Parameters[0].Value);
                }
                // Clearing first makes AddZones add every parsed zone. A repeated ID within the
                // same input still collapses into the first entry.
                _rfZoneList.Clear();
                AddZones(rfZones.ToArray());
            };
            if (InvokeRequired)
            {
                Invoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// Configuration number 0 defers to the base class. Otherwise this builds a single RFZONE
        /// message marked Changed. Its one parameter is the string form of each zone with a
        /// non-empty name, each followed by '\r'. Zones hidden by the visibility filter are still
        /// included.
        /// </summary>
        public override ConfigMessages GetMessage()
        {
            if (DeviceMenu.Instance.CurrentConfigurationNum == 0)
            {
                return base.GetMessage();
            }
            var result = new ConfigMessages();
            StringBuilder b = new StringBuilder();
            foreach (var item in _rfZoneList.Where(x => !string.IsNullOrEmpty(x.Name)))
            {
                b.Append(item);
                b.Append('\r');
            }

            object[] parameters = { b.ToString() };
            ConfigMessage message = GH1x00Configurator.Common.Messages.ConfigMessageBuilder.Create(ConfigMessageType.RfZone, "RFZONE", parameters);
            message.Changed = true;
            result.Add(message);
            return result;
        }

        /// <summary>
        /// The file is named from num with three digits, so 7 gives "home.007". With no named zones
        /// it returns before touching the disk. After the send attempt the file is deleted, whether
        /// or not the port was connected.
        /// </summary>
        internal void SendZonesFile(int num)
        {
            var items = _rfZoneList.Where(x => !string.IsNullOrEmpty(x.Name)).ToList();
            _logger.DebugFormat("{0} RF Zones to send.", items.Count);
            if (items.Count == 0) return;
            if (!Directory.Exists(_rfZoneDir))
            {
                Directory.CreateDirectory(_rfZoneDir);
            }
            var path = Path.Combine(_rfZoneDir, string.Format("home.{0:D3}", num));
            _logger.DebugFormat("Path = {0}", path);
            var zoneManager = new RfZoneManager();
            zoneManager.SaveToFile(items, path);
            if (GpsSerialPort.Instance.IsConnected)
            {
                var success = FileSender.SendFileInternal(path);
                if (!success)
                {
                    MessageBox.Show(string.Format(Resources.RfZoneNotWritten, Path.GetFileName(path)));
                }
            }
            File.Delete(path);
        }

        /// <summary>
        /// If a zone with the same ID already exists (compared case-insensitively), it is only
        /// marked Visible and the incoming zone's name and registers are discarded. Otherwise the
        /// incoming zone is appended.
        /// </summary>
        public void AddZones(RfZone[] zones)
        {
            foreach (var zone in zones)
            {
                bool found = false;
                foreach (var match in _rfZoneList.Where(x1 => x1.Id.Equals(zone.Id, StringComparison.InvariantCultureIgnoreCase)))
                {
                    match.Visible = true;
                    found = true;
                    break;
                }
                if (!found)
                {
                    _rfZoneList.Add(zone);
                }
            }
        }

        private void OnScanButtonClick(object sender, EventArgs e)
        {
            OnScanRfZones();
        }

        private void OnNewZoneButtonClick(object sender, EventArgs e)
        {
            // Clearing the filter ensures the last row of the binding source is the zone just
            // added, so the index below selects it.
            showOnlyVisibleCheckBox.Checked = false;
            // A new zone starts with an all-zero ID of full length.
            _rfZoneList.Add(new RfZone(new string('0',ZoneIdLength)));
            zoneDataGridView.CurrentCell = zoneDataGridView.Rows[_zoneBindingSource.Count - 1].Cells["ZoneName"];
            zoneDataGridView.BeginEdit(true);
        }

        /// <summary>
        /// Pads a short ID on the right with zeros on the zone object itself, so "AB" becomes "AB"
        /// followed by fourteen zeros.
        /// </summary>
        private void OnZoneDataGridViewCellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != Id.Index) return;
            RfZone zone = ((ObjectView<RfZone>)_zoneBindingSource.List[e.RowIndex]).Object;
            string value = zone.Id;
            if (value.Length == ZoneIdLength) return;
            value += new string('0', ZoneIdLength - value.Length);
            zone.Id = value;
        }

        private void OnZoneDataGridViewCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex != Id.Index) return;
            // Cancelling keeps the user in the cell until the text is a valid ID.
            e.Cancel = !CheckValidId(e.FormattedValue.ToString());
        }

        /// <summary>
        /// The grid reuses one TextBox editing control across columns. Handlers are removed first
        /// so they never stack, then re-added only when the Id column is being edited.
        /// </summary>
        private void OnZoneDataGridViewEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            var cellTextBox = e.Control as TextBox;
            if (cellTextBox == null) return;
            cellTextBox.KeyPress -= OnCellTextBoxKeyPress;
            cellTextBox.Validating -= OnCellTextBoxValidating;

            if (zoneDataGridView.CurrentCell.ColumnIndex == Id.Index)
            {
                cellTextBox.KeyPress += OnCellTextBoxKeyPress;
                cellTextBox.Validating += OnCellTextBoxValidating;
            }
        }

        private void OnCellTextBoxValidating(object sender, CancelEventArgs e)
        {
            TextBox cellTextBox = (TextBox)sender;
            e.Cancel = !CheckValidId(cellTextBox.Text);
        }

        private void OnCellTextBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            // Rejects any keystroke that is not a hex digit or backspace (char 8).
            if (!e.KeyChar.IsHexChar() && (e.KeyChar != (char)8))
            {
                e.Handled = true;
            }
        }

        private void crossInEventsDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Re-encodes the whole cross-in list into the current zone's register; Invalidate
            // repaints the zone grid.
            if (_zoneBindingSource == null || _zoneBindingSource.Current == null) return;
            var zone = ((ObjectView<RfZone>)_zoneBindingSource.Current).Object;
            zone.CrossInEventRegister = GetCrossEventValue(_crossInList);
            zoneDataGridView.Invalidate();
        }

        private void crossOutEventsDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Same as the cross-in handler, applied to the cross-out register.
            if (_zoneBindingSource == null || _zoneBindingSource.Current == null) return;
            var zone = ((ObjectView<RfZone>)_zoneBindingSource.Current).Object;
            zone.CrossOutEventRegister = GetCrossEventValue(_crossOutList);
            zoneDataGridView.Invalidate();
        }

        private void zoneDataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Row indexes follow the filtered binding source, so the zone is found through its
            // List before being removed from the backing list.
            if (e.KeyCode != Keys.Delete || zoneDataGridView.CurrentRow == null) return;

            var index = zoneDataGridView.CurrentRow.Index;
            ObjectView<RfZone> view = (ObjectView<RfZone>)_zoneBindingSource.List[index];
            _rfZoneList.Remove(view.Object);
        }

        /// <summary>
        /// Swallows grid data errors, so no error dialog appears for values the grid cannot
        /// convert.
        /// </summary>
        private void zoneDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            //ignored
        }

        private void OnZoneBindingSourcePositionChanged(object sender, EventArgs e)
        {
            // Both event lists are replaced with new instances rather than edited in place; the
            // cell-changed handlers depend on reading the fields reassigned here.
            if (_zoneBindingSource.Current == null) return;
            RfZone zone = ((ObjectView<RfZone>)_zoneBindingSource.Current).Object;
            _crossInList = GenerateCrossEventList(zone.CrossInEventRegister);
            crossInEventsDataGridView.DataSource = _crossInList;
            _crossOutList = GenerateCrossEventList(zone.CrossOutEventRegister);
            crossOutEventsDataGridView.DataSource = _crossOutList;
        }

        /// <summary>
        /// Copies the delegate before testing it, so a subscriber removed between the test and the
        /// call cannot cause a null invocation.
        /// </summary>
        protected virtual void OnScanRfZones()
        {
            var handler = ScanRfZones;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// When checked, the view shows only zones whose Visible is true; null removes the filter.
        /// </summary>
        private void OnShowOnlyVisibleCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            var isChecked = ((CheckBox) sender).Checked;
            _zoneBindingListView.Filter = isChecked ? BindingListView<RfZone>.CreateItemFilter(x => x.Visible) : null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The top split panel holds the zone grid (Id limited to ZoneIdLength characters, Name to
        /// 32). The bottom table holds the two event grids, each spanning two rows, the two buttons
        /// and the filter checkbox. Event-name columns are read-only, and EditOnEnter lets a single
        /// click toggle or choose a value.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle idCellStyle = new DataGridViewCellStyle();
            zoneDataGridView = new DataGridView();
            Id = new DataGridViewTextBoxColumn();
            ZoneName = new DataGridViewTextBoxColumn();
            splitContainer = new SplitContainer();
            tableLayoutPanel1 = new TableLayoutPanel();
            crossOutEventsDataGridView = new DataGridView();
            CrossOutEvent = new DataGridViewTextBoxColumn();
            CrossOutEnabled = new DataGridViewCheckBoxColumn();
            CrossOutAction = new DataGridViewComboBoxColumn();
            label2 = new Label();
            crossInEventsDataGridView = new DataGridView();
            CrossInEvent = new DataGridViewTextBoxColumn();
            CrossInEnabled = new DataGridViewCheckBoxColumn();
            CrossInAction = new DataGridViewComboBoxColumn();
            label1 = new Label();
            newZoneButton = new Button();
            scanButton = new Button();
            showOnlyVisibleCheckBox = new CheckBox();
            ((ISupportInitialize)zoneDataGridView).BeginInit();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)crossOutEventsDataGridView).BeginInit();
            ((ISupportInitialize)crossInEventsDataGridView).BeginInit();
            SuspendLayout();
            // 
            // zoneDataGridView
            // 
            zoneDataGridView.AllowUserToAddRows = false;
            zoneDataGridView.AllowUserToDeleteRows = false;
            zoneDataGridView.AllowUserToResizeRows = false;
            zoneDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            zoneDataGridView.BackgroundColor = SystemColors.Window;
            zoneDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            zoneDataGridView.Columns.AddRange(new DataGridViewColumn[] { Id, ZoneName });
            zoneDataGridView.Dock = DockStyle.Fill;
            zoneDataGridView.Location = new Point(0, 0);
            zoneDataGridView.Name = "zoneDataGridView";
            zoneDataGridView.RowHeadersVisible = false;
            zoneDataGridView.Size = new Size(720, 215);
            zoneDataGridView.TabIndex = 0;
            zoneDataGridView.KeyDown += zoneDataGridView_KeyDown;
            // 
            // Id
            // 
            Id.DataPropertyName = "Id";
            idCellStyle.Format = "0000000000000000";
            idCellStyle.NullValue = null;
            Id.DefaultCellStyle = idCellStyle;
            Id.HeaderText = "Zone ID";
            Id.MaxInputLength = ZoneIdLength;
            Id.Name = "Id";
            // 
            // ZoneName
            // 
            ZoneName.DataPropertyName = "Name";
            ZoneName.HeaderText = "Name";
            ZoneName.MaxInputLength = 32;
            ZoneName.Name = "ZoneName";
            // 
            // splitContainer
            // 
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.Location = new Point(0, 0);
            splitContainer.Name = "splitContainer";
            splitContainer.Orientation = Orientation.Horizontal;
            splitContainer.Panel1.Controls.Add(zoneDataGridView);
            splitContainer.Panel2.Controls.Add(tableLayoutPanel1);
            splitContainer.Size = new Size(720, 433);
            splitContainer.SplitterDistance = 215;
            splitContainer.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 4;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            tableLayoutPanel1.Controls.Add(crossOutEventsDataGridView, 1, 1);
            tableLayoutPanel1.Controls.Add(label2, 1, 0);
            tableLayoutPanel1.Controls.Add(crossInEventsDataGridView, 0, 1);
            tableLayoutPanel1.Controls.Add(label1, 0, 0);
            tableLayoutPanel1.Controls.Add(newZoneButton, 2, 1);
            tableLayoutPanel1.Controls.Add(scanButton, 3, 1);
            tableLayoutPanel1.Controls.Add(showOnlyVisibleCheckBox, 2, 2);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 4;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.Size = new Size(720, 214);
            tableLayoutPanel1.TabIndex = 1;
            // 
            // crossOutEventsDataGridView
            // 
            crossOutEventsDataGridView.AllowUserToAddRows = false;
            crossOutEventsDataGridView.AllowUserToDeleteRows = false;
            crossOutEventsDataGridView.AllowUserToResizeRows = false;
            crossOutEventsDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            crossOutEventsDataGridView.BackgroundColor = SystemColors.Window;
            crossOutEventsDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            crossOutEventsDataGridView.Columns.AddRange(new DataGridViewColumn[] { CrossOutEvent, CrossOutEnabled, CrossOutAction });
            crossOutEventsDataGridView.Dock = DockStyle.Fill;
            crossOutEventsDataGridView.EditMode = DataGridViewEditMode.EditOnEnter;
            crossOutEventsDataGridView.Location = new Point(213, 16);
            crossOutEventsDataGridView.Name = "crossOutEventsDataGridView";
            crossOutEventsDataGridView.RowHeadersVisible = false;
            tableLayoutPanel1.SetRowSpan(crossOutEventsDataGridView, 2);
            crossOutEventsDataGridView.Size = new Size(204, 114);
            crossOutEventsDataGridView.TabIndex = 3;
            crossOutEventsDataGridView.CellValueChanged += crossOutEventsDataGridView_CellValueChanged;
            // 
            // CrossOutEvent
            // 
            CrossOutEvent.DataPropertyName = "EventName";
            CrossOutEvent.HeaderText = "Event";
            CrossOutEvent.Name = "CrossOutEvent";
            CrossOutEvent.ReadOnly = true;
            // 
            // CrossOutEnabled
            // 
            CrossOutEnabled.DataPropertyName = "Enabled";
            CrossOutEnabled.HeaderText = "Enabled";
            CrossOutEnabled.Name = "CrossOutEnabled";
            // 
            // CrossOutAction
            // 
            CrossOutAction.DataPropertyName = "Action";
            CrossOutAction.HeaderText = "Action";
            CrossOutAction.Name = "CrossOutAction";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(213, 0);
            label2.Name = "label2";
            label2.Size = new Size(142, 13);
            label2.TabIndex = 2;
            label2.Text = "Cross out events - expanded";
            // 
            // crossInEventsDataGridView
            // 
            crossInEventsDataGridView.AllowUserToAddRows = false;
            crossInEventsDataGridView.AllowUserToDeleteRows = false;
            crossInEventsDataGridView.AllowUserToResizeRows = false;
            crossInEventsDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            crossInEventsDataGridView.BackgroundColor = SystemColors.Window;
            crossInEventsDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            crossInEventsDataGridView.Columns.AddRange(new DataGridViewColumn[] { CrossInEvent, CrossInEnabled, CrossInAction });
            crossInEventsDataGridView.Dock = DockStyle.Fill;
            crossInEventsDataGridView.EditMode = DataGridViewEditMode.EditOnEnter;
            crossInEventsDataGridView.Location = new Point(3, 16);
            crossInEventsDataGridView.Name = "crossInEventsDataGridView";
            crossInEventsDataGridView.RowHeadersVisible = false;
            tableLayoutPanel1.SetRowSpan(crossInEventsDataGridView, 2);
            crossInEventsDataGridView.Size = new Size(204, 114);
            crossInEventsDataGridView.TabIndex = 0;
            crossInEventsDataGridView.CellValueChanged += crossInEventsDataGridView_CellValueChanged;
            // 
            // CrossInEvent
            // 
            CrossInEvent.DataPropertyName = "EventName";
            CrossInEvent.HeaderText = "Event";
            CrossInEvent.Name = "CrossInEvent";
            CrossInEvent.ReadOnly = true;
            // 
            // CrossInEnabled
            // 
            CrossInEnabled.DataPropertyName = "Enabled";
            CrossInEnabled.HeaderText = "Enabled";
            CrossInEnabled.Name = "CrossInEnabled";
            // 
            // CrossInAction
            // 
            CrossInAction.DataPropertyName = "Action";
            CrossInAction.HeaderText = "Action";
            CrossInAction.Name = "CrossInAction";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(3, 0);
            label1.Name = "label1";
            label1.Size = new Size(135, 13);
            label1.TabIndex = 1;
            label1.Text = "Cross in events - expanded";
            // 
            // newZoneButton
            // 
            newZoneButton.Location = new Point(423, 16);
            newZoneButton.Name = "newZoneButton";
            newZoneButton.Size = new Size(120, 42);
            newZoneButton.TabIndex = 4;
            newZoneButton.Text = "New Zone (Manual)";
            newZoneButton.UseVisualStyleBackColor = true;
            newZoneButton.Click += OnNewZoneButtonClick;
            // 
            // scanButton
            // 
            scanButton.Location = new Point(573, 16);
            scanButton.Name = "scanButton";
            scanButton.Size = new Size(120, 42);
            scanButton.TabIndex = 6;
            scanButton.Text = "SCAN for RF zones";
            scanButton.UseVisualStyleBackColor = true;
            scanButton.Click += OnScanButtonClick;
            // 
            // showOnlyVisibleCheckBox
            // 
            showOnlyVisibleCheckBox.AutoSize = true;
            showOnlyVisibleCheckBox.Location = new Point(423, 76);
            showOnlyVisibleCheckBox.Name = "showOnlyVisibleCheckBox";
            showOnlyVisibleCheckBox.Size = new Size(107, 17);
            showOnlyVisibleCheckBox.TabIndex = 7;
            showOnlyVisibleCheckBox.Text = "Show only visible";
            showOnlyVisibleCheckBox.UseVisualStyleBackColor = true;
            showOnlyVisibleCheckBox.CheckedChanged += OnShowOnlyVisibleCheckBoxCheckedChanged;
            // 
            // PanelRfZone
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(splitContainer);
            Name = "PanelRfZone";
            Size = new Size(720, 433);
            ((ISupportInitialize)zoneDataGridView).EndInit();
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel2.ResumeLayout(false);
            splitContainer.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)crossOutEventsDataGridView).EndInit();
            ((ISupportInitialize)crossInEventsDataGridView).EndInit();
            ResumeLayout(false);
        }
    }
}
