/*
 * Loads, shows, filters, maps and exports GPS track logs in a dockable form. A log comes from a
 * track file, from the device's serial port or from stored track logs. Each successful load hands
 * a header and a DataTable to LogEntryListControler.CreateList, whose ListCreated event re-binds
 * the entry grid, and the form then rebuilds its IO-pair columns from the ExtraData text. The
 * controller owns the current table, the BindingSource over it, the distance and date filter and
 * the drawing on the map, while the form owns the toolbars, status strip and dialogs. Each
 * background reader or writer is tracked by a Guid task id set at start and reset to Empty on
 * completion or cancel, and the local time checkbox picks whether grid, filter, map and CSV or KML
 * exports use the Date column or the derived LocalDate column.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;

using WeifenLuo.WinFormsUI.Docking;

using Jalterex.Gps;
using Jalterex.Mapping;
using Jalterex.Windows.Forms;
using GH1x00Configurator.GPS;
using GH1x00Configurator.Common;
using GH1x00Configurator.Common.GUI;
using GH1x00Configurator.Common.Plugins;
using GH1x00Configurator.Common.Mapping;
using GH1x00Configurator.Common.Config;
using GH1x00Configurator.Common.TrackLog;
using GH1x00Configurator.Common.TrackLog.Data;
using GH1x00Configurator.Mapping.GUI;
using TracksLogsMenu;

namespace TracksLogsMenu
{
    /// <summary>
    /// The form docks only as a document. The constructor builds the filter toolbar and subscribes
    /// to every reader, writer and the serial port, but the entry list controller is created only
    /// on first visibility, so handlers that reach _listControler expect the form to have been
    /// shown at least once.
    /// </summary>
    public class LogsForm : DockContent
    {
        /// <summary>
        /// Adds a boolean "Selected" column to the base log table. At most one row carries true at
        /// a time.
        /// </summary>
        private sealed class InternalLogBindingSource : LogBindingSource
        {
            public InternalLogBindingSource(int profileId)
                : base(profileId)
            {
            }

            /// <summary>
            /// The Selected column records which stored log the entry grid currently shows.
            /// BuildTrackLogHeader reads this id back through Find to take that log's created time,
            /// and ClearSelection is called when a list comes from a file or the device, so no
            /// stored row stays marked for it.
            /// </summary>
            public int SelectedLogId
            {
                // Returns the LogId of the first row marked Selected, skipping DBNull; -1 when
                // none is marked.
                get
                {
                    foreach (DataRow row in _DataTable.Rows)
                    {
                        if (!(row["Selected"] is DBNull) && Convert.ToBoolean(row["Selected"], CultureInfo.InvariantCulture))
                        {
                            return Convert.ToInt32(row["LogId"], NumberFormatInfo.InvariantInfo);
                        }
                    }
                    return -1;
                }
                set
                {
                    // Rows.Find searches by primary key, so the table must have LogId as its key
                    // or Find throws MissingPrimaryKeyException. An unknown id leaves the current
                    // selection unchanged.
                    DataRow row = _DataTable.Rows.Find(value);
                    if (row != null)
                    {
                        // Clearing first keeps a single Selected row.
                        ClearSelection();
                        row["Selected"] = true;
                    }
                }
            }

            /// <summary>
            /// Writes false into every row rather than leaving DBNull, so the SelectedLogId getter
            /// returns -1 afterwards. SetLoadingState calls this when the entry list is cleared,
            /// and the file and serial completion handlers call it as well.
            /// </summary>
            public void ClearSelection()
            {
                foreach (DataRow row in _DataTable.Rows)
                {
                    row["Selected"] = false;
                }
            }

            /// <summary>
            /// The base call runs first, then Selected is appended as a boolean column to the same
            /// table.
            /// </summary>
            protected override void AddAdditionalColumns(ref DataTable data)
            {
                base.AddAdditionalColumns(ref data);
                // With DefaultValue false, new rows read as unselected instead of DBNull.
                DataColumn column = data.Columns.Add("Selected", typeof(bool));
                column.DefaultValue = false;
            }

            /// <summary>
            /// The created, renamed and deleted overrides share one pattern: the base handler runs
            /// first, then RefreshMainForm is called with the profile id carried by the event.
            /// </summary>
            protected override void OnLogCreated(LogBindingSourceChangedEventArgs e)
            {
                base.OnLogCreated(e);
                RefreshMainForm(e.ProfileId);
            }

            protected override void OnLogNameChanged(LogBindingSourceChangedEventArgs e)
            {
                base.OnLogNameChanged(e);
                RefreshMainForm(e.ProfileId);
            }

            protected override void OnLogDeleted(LogBindingSourceChangedEventArgs e)
            {
                base.OnLogDeleted(e);
                RefreshMainForm(e.ProfileId);
            }

            private void RefreshMainForm(int profileId)
            {
            }
        }
        /// <summary>
        /// Owns the entry table, the binding source over it, and drawing its points on the map.
        /// </summary>
        private sealed class LogEntryListControler
        {
            /// <summary>
            /// Name of the boolean column the DataTable setter adds. ApplyFilterInternal writes it
            /// during the distance pass, ResetFilterInternal sets it back to true, and both filter
            /// formats test it, so a row dropped by distance stays hidden whatever the date range.
            /// </summary>
            private const string INCLUDED_COLUMN_NAME = "Included";
            /// <summary>
            /// These are DataView RowFilter expressions, and #...# marks a date literal. Formatting
            /// with the invariant culture writes month/day/year, which is the form RowFilter date
            /// literals are read in. Each filter also requires Included = True, so the distance
            /// pass and the date range combine.
            /// </summary>
            private const string UTC_FILTER_FORMAT = DATE_PROPERTY + " >= #{0}# AND " + DATE_PROPERTY + " <= #{1}# AND " + INCLUDED_COLUMN_NAME + " = True";
            private const string LOCAL_FILTER_FORMAT = LOCALDATE_PROPERTY + " >= #{0}# AND " + LOCALDATE_PROPERTY + " <= #{1}# AND " + INCLUDED_COLUMN_NAME + " = True";

            /// <summary>
            /// A new BindingSource is built for every table and the old one disposed, so anything
            /// holding the previous reference, such as the grid, has to be re-bound; the
            /// ListCreated handler does this by reading ListBindingSource again.
            /// </summary>
            private BindingSource _listBindingSource;
            private DataTable _dataTable;
            private readonly MapPanel mapPanel;
            /// <summary>
            /// Read through IsMapBusy. While it is true, ShowTrackOnMap, ShowOnMap and ClearMap
            /// return at once without changing the map.
            /// </summary>
            private bool _mapBusy;
            /// <summary>
            /// One progress window shared by both drawing paths. Each drawing call sets it to null,
            /// so the first progress event after that call creates a new window instead of stepping
            /// an old one.
            /// </summary>
            private Showprogress showp;
            /// <summary>
            /// Number of points or pins in the most recent drawing call; the progress handlers use
            /// it as the progress window's maximum when they create the window.
            /// </summary>
            int rowCount;
            private double lastTimeOffset = 100d;

            public LogEntryListControler(MapPanel mapPanel)
            {
                this.mapPanel = mapPanel;
            }

            /// <summary>
            /// Raised by the DataTable setter once the new BindingSource exists. LogsForm
            /// subscribes in LogsForm_VisibleChanged, and its handler re-binds the entry grid and
            /// refreshes the pickers and labels.
            /// </summary>
            public event EventHandler ListCreated;

            public BindingSource ListBindingSource
            {
                get { return _listBindingSource; }
            }

            /// <summary>
            /// MinValue and MaxValue act as the no-list range. Converter.ToLocalDateTime returns
            /// them unchanged and SetDateTimeControlValues leaves the pickers alone for them, so
            /// nothing shifts or fails before a list is loaded.
            /// </summary>
            private DateTime _listMinDateTime = DateTime.MinValue;
            private DateTime _listMaxDateTime = DateTime.MaxValue;

            /// <summary>
            /// header must not be null, since its dates are read first. When data is null the new
            /// range is stored, but the old table, binding source and grid binding stay and
            /// ListCreated is not raised.
            /// </summary>
            public void CreateList(TrackLogHeader header, DataTable data)
            {
                // The header range must be stored before assigning DataTable. The setter raises
                // ListCreated, and its handler reads ListMinDateTime/ListMaxDateTime through
                // SetDateTimeControlValues.
                _listMinDateTime = header.DateFrom;
                _listMaxDateTime = header.DateTo;

                DataTable = data;
            }

            /// <summary>
            /// Setting a table hands it to the controller, which adds the Included and LocalDate
            /// columns and fills both for every row before the new binding source is built.
            /// </summary>
            public DataTable DataTable
            {
                get { return _dataTable; }
                private set
                {
                    // A null table leaves the previous table and binding source in place and
                    // raises no ListCreated.
                    if (value == null)
                    {
                        return;
                    }

                    _dataTable = value;
                    // Adding these columns throws DuplicateNameException if the same table is
                    // assigned twice. Each list must therefore come from a fresh table.
                    _dataTable.Columns.Add(INCLUDED_COLUMN_NAME, typeof(bool));
                    _dataTable.Columns.Add(LOCALDATE_PROPERTY, typeof(DateTime));
                    foreach (DataRow row in _dataTable.Rows)
                    {
                        // Date is read with the invariant date format. A DBNull in the Date column
                        // makes Convert.ToDateTime throw InvalidCastException, which ends the
                        // setter with the columns already added but no new binding source.
                        DateTime utc = Convert.ToDateTime(row[LogsForm.DATE_PROPERTY], DateTimeFormatInfo.InvariantInfo);
                        // The table value is rebuilt with Kind = Utc and the same clock fields
                        // before conversion. Ticks below one millisecond are dropped.
                        utc = new DateTime(utc.Year, utc.Month, utc.Day, utc.Hour, utc.Minute, utc.Second, utc.Millisecond, DateTimeKind.Utc);
                        // Example with CommonConfig TimeOffset 2 and no daylight time at that
                        // instant: a Date of 10:00 gives a LocalDate of 12:00. The grid, the local
                        // filter and the local exports read this column instead of converting
                        // again.
                        row[LOCALDATE_PROPERTY] = LogsForm.Converter.ToLocalDateTime(utc);
                        // Every row starts included so the unfiltered view shows everything.
                        row[INCLUDED_COLUMN_NAME] = true;
                    }

                    // The previous binding source is disposed before replacement. The grid is
                    // re-bound to the new one in the ListCreated handler.
                    if (_listBindingSource != null)
                    {
                        _listBindingSource.Dispose();
                        _listBindingSource = null;
                    }
                    // With an empty DataMember the source lists the table's default view, so its
                    // items are DataRowView objects; ShowOnMap, the converters and CellFormatting
                    // cast them that way.
                    _listBindingSource = new BindingSource(_dataTable, string.Empty);

                    // ListCreated is raised on whatever thread assigned the table. The handler
                    // marshals its control updates with Invoke.
                    OnListCreated();
                }
            }

            /// <summary>
            /// Included is recomputed before Filter is set, so the new filter sees the current
            /// distance marks. localDate picks the column the from/to values are compared with. It
            /// must match the time base the pickers were read in.
            /// </summary>
            public void ApplyFilter(DateTime fromDateTime, DateTime toDateTime, int distance, bool localDate)
            {
                // Before the first list this does nothing at all: neither Included nor Filter
                // changes, and IsFiltered stays false.
                if (_listBindingSource != null)
                {
                    ApplyFilterInternal(distance);

                    if (localDate)
                    {
                        // The invariant culture writes each DateTime as MM/dd/yyyy HH:mm:ss, so
                        // fractions of a second do not reach the filter. Example: the default end
                        // time 23:59:59.9999999 is written as 23:59:59.
                        _listBindingSource.Filter = string.Format(CultureInfo.InvariantCulture, LOCAL_FILTER_FORMAT, fromDateTime, toDateTime);
                    }
                    else
                    {
                        _listBindingSource.Filter = string.Format(CultureInfo.InvariantCulture, UTC_FILTER_FORMAT, fromDateTime, toDateTime);
                    }
                }
            }

            /// <summary>
            /// Included goes back to true for every row before the filter is removed, so the table
            /// no longer carries the marks of the last distance pass.
            /// </summary>
            public void ResetFilter()
            {
                ResetFilterInternal();

                if (_listBindingSource != null)
                {
                    _listBindingSource.RemoveFilter();
                }
            }

            /// <summary>
            /// BindingSource.Filter is null before any filter is set and again after RemoveFilter.
            /// A null Filter therefore means unfiltered.
            /// </summary>
            public bool IsFiltered
            {
                get { return _listBindingSource != null && _listBindingSource.Filter != null; }
            }

            public DateTime ListMinDateTime
            {
                get { return _listMinDateTime; }
            }

            public DateTime ListMaxDateTime
            {
                get { return _listMaxDateTime; }
            }

            public bool IsMapBusy
            {
                get { return _mapBusy; }
                set { _mapBusy = value; }
            }

            private Guid _mapDrawingTaskId = Guid.Empty;
            /// <summary>
            /// Points are drawn only when both coordinates are not NaN. showp is reset so the first
            /// progress event of this drawing opens a new progress window. The call returns
            /// silently while the map is busy or the list is missing or empty.
            /// </summary>
            public void ShowTrackOnMap(bool localDate)
            {
                showp = null;

                if (IsMapBusy || _listBindingSource == null || _listBindingSource.Count == 0)
                {
                    return;
                }

                // GetMap shows a message box when no map is active and returns null, and the call
                // then ends without clearing or drawing anything.
                IInterMap map = GetMap();
                if (map != null)
                {
                    // Only pushpins are cleared before drawing; polylines are removed by ClearMap,
                    // which clears both.
                    map.ClearPushpins();

                    ICollection<IGpsLocation> points = new List<IGpsLocation>();
                    // Enumerating the binding source walks only the rows the current filter lets
                    // through, in view order, so a filtered list draws only its included, in-range
                    // points.
                    foreach (DataRowView view in _listBindingSource)
                    {
                        // The date column passed in decides which time the pushpin carries, so it
                        // matches the time base the grid shows.
                        Pushpin pushpin = TrackLogConverter.DataRowToPushpin(view.Row, localDate ? LOCALDATE_PROPERTY : DATE_PROPERTY);
                        if (pushpin != null && !double.IsNaN(pushpin.Location.Long))
                        {
                            if (!double.IsNaN(pushpin.Location.Lat))
                            {
                                points.Add(new GpsLocation(pushpin.Location.Lat, pushpin.Location.Long));
                            }
                        }
                    }

                    map.OperationProgressEvent += map_OperationProgressEvent;

                    // rowCount is read by the progress handler as the window's maximum, so it is
                    // set before the drawing thread starts.
                    rowCount = points.Count;
                    // Drawing runs on a worker thread. Redrawing is suppressed and restored inside
                    // that thread, so the suppression spans only the polyline call.
                    Thread map_AddPushpins = new Thread(new ThreadStart(() => 
                    {
                        map.SuppressMapRedrawing = true;
                        map.DrawPolyline(new Polyline(points, Color.Green, 2), true);
                        map.SuppressMapRedrawing = false;
                    }));
                    // Start returns at once, so ShowTrackOnMap finishes before the polyline is
                    // drawn; nothing here waits for the thread, and the points list is not used
                    // again on this side.
                    map_AddPushpins.Start();
                }
            }
            /// <summary>
            /// The progress window is created on the first event only, with rowCount as its
            /// maximum.
            /// </summary>
            private void map_OperationProgressEvent(object sender, OperationProgressEventArgs e)
            {
                if (showp == null)
                {
                    showp = new Showprogress();
                    showp.setMaximum = rowCount;
                    showp.SetProgressName = "Track points are loading...";
                    showp.Show();
                    showp.Focus();
                }
                showp.StepP(e.PercentDone);
            }

            private Dictionary<Pushpin, int> _lastPins;
            /// <summary>
            /// rowIndexArray holds grid row indexes, which equal positions in the filtered binding
            /// source, not table rows. The first pin gets Name. Pins that were selected
            /// in the previous call are removed by id and re-added as None, so only the
            /// newest first pin shows as selected.
            /// </summary>
            public void ShowOnMap(int[] rowIndexArray, bool localDate)
            {
                showp = null;
                if (IsMapBusy || rowIndexArray.Length == 0 || _listBindingSource == null || _listBindingSource.Count == 0)
                {
                    return;
                }

                IInterMap map = GetMap();
                
                if (map != null)
                {
                    List<Pushpin> pushpinList = new List<Pushpin>();

                    bool first = false;
                    // The indexes arrive in the order of DataGridView.SelectedRows, which need not
                    // match grid order, so the pin given the Name balloon is the first entry of
                    // that collection.
                    foreach (int index in rowIndexArray)
                    {
                        Pushpin pushpin = TrackLogConverter.DataRowToPushpin(((DataRowView)_listBindingSource[index]).Row, localDate ? LOCALDATE_PROPERTY : DATE_PROPERTY);

                        if (rowIndexArray.Length == 1) pushpin.BalloonState = BalloonState.Name;
                        else
                            if (first == false)
                            {
                                first = true;
                                pushpin.BalloonState = BalloonState.Name;
                            }

                        if (pushpin != null && !double.IsNaN(pushpin.Location.Long))
                        {
                            if (!double.IsNaN(pushpin.Location.Lat))
                            {
                                pushpinList.Add(pushpin);
                            }
                        }
                    }
                    // Redrawing stays suppressed across both the removal of old pins and
                    // AddPushpins, and is turned back on only after the add.
                    map.SuppressMapRedrawing = true;

                    // _lastPins maps each pin to the id AddPushpins returned; ClearPushpin needs
                    // that id.
                    if (_lastPins != null && _lastPins.Count > 0)
                    {
                        foreach (KeyValuePair<Pushpin, int> pair in _lastPins)
                        {
                            if (pair.Key.BalloonState == BalloonState.Name)
                            {
                                Pushpin pushpin = pair.Key;
                                pushpin.BalloonState = BalloonState.None;
                                map.ClearPushpin(pair.Value);
                                // Re-added pins join the new list, so the dictionary AddPushpins
                                // returns holds fresh ids for them and the next call can still
                                // find and remove them.
                                pushpinList.Add(pushpin);
                            }
                        }
                    }

                    // Example: three new pins and one re-added pin give rowCount 4, which becomes
                    // the maximum of the progress window.
                    rowCount = pushpinList.Count;
                    // Removing before adding keeps exactly one subscription across repeated calls.
                    map.OperationProgressEvent -= map_OperationProgressEventSelected;
                    map.OperationProgressEvent += map_OperationProgressEventSelected;
                    // _lastPins is replaced, not merged, so only pins added by this call can be
                    // cleared by the next one.
                    _lastPins = map.AddPushpins(pushpinList, true);
                    map.SuppressMapRedrawing = false;
                    // This manual call makes sure the progress window is created and stepped even
                    // when the map raises no progress event.
                    map_OperationProgressEventSelected(null, new OperationProgressEventArgs(rowCount));
                }
            }

            /// <summary>
            /// Being a separate method, it can be removed with -= in ShowOnMap without detaching
            /// map_OperationProgressEvent, which ShowTrackOnMap adds.
            /// </summary>
            private void map_OperationProgressEventSelected(object sender, OperationProgressEventArgs e)
            {
                if (showp == null)
                {
                    showp = new Showprogress();
                    showp.setMaximum = rowCount;
                    showp.SetProgressName = "Track points are loading...";
                    showp.Show();
                    showp.Focus();
                }
                showp.StepP(e.PercentDone);
            }

            /// <summary>
            /// Clearing is skipped while the map is busy. It removes both polylines and pushpins
            /// from the log view map.
            /// </summary>
            public void ClearMap()
            {
                if (IsMapBusy)
                {
                    return;
                }
                // This goes through MapsManager for the Log map type rather than GetMap, so no
                // active-map check runs and no message box appears.
                MapsManager.Default.ClearPolylines(TypeMap.Log);
                MapsManager.Default.ClearPushpins(TypeMap.Log);
            }

            private void OnListCreated()
            {
                // Copying the delegate into a local means an unsubscribe between the null check
                // and the call cannot leave a null to invoke.
                EventHandler listCreated = this.ListCreated;
                if (listCreated != null)
                {
                    listCreated(this, EventArgs.Empty);
                }
            }

            /// <summary>
            /// Returns null after a message when no map is active, and null silently when the
            /// active id is not registered in MapsLog.
            /// </summary>
            private IInterMap GetMap()
            {
                if (mapPanel.ActiveMapId == null)
                {
                    MessageBox.Show(Properties.Resources.NoMapPluginFound);
                }
                else if (MapsManager.Default.MapsLog.ContainsKey(mapPanel.ActiveMapId))
                {
                    return MapsManager.Default.MapsLog[mapPanel.ActiveMapId];
                }
                return null;
            }

            /// <summary>
            /// Distance decimation works from the last kept point, not the previous row. The metre
            /// value from the toolbar becomes kilometres (250 → 0.25). Example at 250 m: A is kept
            /// as the first point. B, 100 m from A, is dropped. C, 300 m from A, is kept and
            /// becomes the new anchor. A distance of 0 or less skips decimation and marks every row
            /// included.
            /// </summary>
            private void ApplyFilterInternal(int distance)
            {
                if (_dataTable != null)
                {
                    if (distance > 0)
                    {
                        // Dividing by 1000 puts the threshold in the same unit as the
                        // GpsUtil.Distance result it is compared with below.
                        double dist = ((double)distance) / 1000F; // From meters
                        // prevLat and prevLong hold the last kept point; first stays true until a
                        // row with at least one non-NaN coordinate has become the anchor.
                        double prevLat = double.NaN, prevLong = double.NaN;
                        bool first = true;
                        // Rows are walked in table order, not in the filtered or sorted view
                        // order, so the spacing follows the order in which the log was loaded.
                        for (int rowIndex = 0; rowIndex < _dataTable.Rows.Count; rowIndex++)
                        {
                            // Rows with a DBNull latitude or longitude are not touched by this
                            // pass and keep whatever Included value they already had.
                            if (_dataTable.Rows[rowIndex]["Lat"] != DBNull.Value && _dataTable.Rows[rowIndex]["Long"] != DBNull.Value)
                            {
                                _dataTable.Rows[rowIndex][INCLUDED_COLUMN_NAME] = true;

                                double curLat = Convert.ToDouble(_dataTable.Rows[rowIndex]["Lat"], NumberFormatInfo.InvariantInfo);
                                double curLong = Convert.ToDouble(_dataTable.Rows[rowIndex]["Long"], NumberFormatInfo.InvariantInfo);

                                // A row is dropped here only when both coordinates are NaN. If
                                // just one is NaN, the distance below is NaN, "NaN >= dist" is
                                // false, and the row is dropped in the else branch instead.
                                if (double.IsNaN(curLat) && double.IsNaN(curLong))
                                {
                                    _dataTable.Rows[rowIndex][INCLUDED_COLUMN_NAME] = false;
                                }
                                else if (first)
                                {
                                    _dataTable.Rows[rowIndex][INCLUDED_COLUMN_NAME] = true;
                                    prevLat = Convert.ToDouble(_dataTable.Rows[rowIndex]["Lat"], NumberFormatInfo.InvariantInfo);
                                    prevLong = Convert.ToDouble(_dataTable.Rows[rowIndex]["Long"], NumberFormatInfo.InvariantInfo);
                                    first = false;
                                }
                                else
                                {
                                    // GpsUtil.Distance takes longitude before latitude for each
                                    // point.
                                    double diff = GpsUtil.Distance(prevLong, prevLat, curLong, curLat);
                                    // Equal distance counts as far enough. Example at 250 m: a
                                    // point exactly 0.25 from the anchor is kept and becomes the
                                    // new anchor.
                                    if (diff >= dist)
                                    {
                                        _dataTable.Rows[rowIndex][INCLUDED_COLUMN_NAME] = true;
                                        prevLat = curLat;
                                        prevLong = curLong;
                                    }
                                    else
                                    {
                                        _dataTable.Rows[rowIndex][INCLUDED_COLUMN_NAME] = false;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        ResetFilterInternal();
                    }
                }
            }

            /// <summary>
            /// Before the first table this does nothing. Otherwise every row, including those with
            /// empty coordinates, is marked included, so a following filter starts from a clean
            /// state.
            /// </summary>
            private void ResetFilterInternal()
            {
                if (_dataTable != null)
                {
                    foreach (DataRow row in _dataTable.Rows)
                    {
                        row[INCLUDED_COLUMN_NAME] = true;
                    }
                }
            }
        }

        /// <summary>
        /// Fetched from TracksLogsMenu.GetMainForm on first use by SetLoadingState or
        /// SetExportingState and kept afterwards; both call its SetEnableLogPanel.
        /// </summary>
        private GH1x00Configurator.Common.Plugins.IMainForm mainForm;
        /// <summary>
        /// The shared GpsSerialPort.Instance rather than an object of this form. The constructor
        /// subscribes to its error, received and progress events, and each serial read adds a
        /// progress update handler as well.
        /// </summary>
        private GpsSerialPort _serialPort;
        /// <summary>
        /// Loads a stored log by id for the display menu item. Its Completed handler builds the
        /// entry list and then marks the shown log as selected.
        /// </summary>
        private TrackStorageReaderContext _trackStorageReaderContext;
        /// <summary>
        /// Created by the first RefreshLogGrid in the constructor. It backs logsDataGridView and
        /// remembers which stored log the entry grid shows.
        /// </summary>
        InternalLogBindingSource _internalLogBindingSource;

        /// <summary>
        /// Null until the form first becomes visible, see LogsForm_VisibleChanged. The filter, map,
        /// export and completion handlers dereference it, so they rely on the form having been
        /// shown.
        /// </summary>
        LogEntryListControler _listControler;
        private MapPanel mapPanel;

        /// <summary>
        /// Applied per cell in dataGridView_CellFormatting: the selection turns gray while the
        /// entry grid is disabled and uses the system highlight otherwise.
        /// </summary>
        private readonly Color DISABLED_GRID_SELECTION_BGCOLOR = Color.Gray;
        private readonly Color ENABLED_GRID_SELECTION_BGCOLOR = SystemColors.Highlight;

        /// <summary>
        /// Keyed by IO id; rebuilt for every list.
        /// </summary>
        IDictionary<int, DataGridViewColumn> extraColumns = new Dictionary<int, DataGridViewColumn>();

        private readonly Color SELECTED_GRID_ROW_BGCOLOR = Color.LightSteelBlue;
        private readonly Color DEFAULT_GRID_ROW_BGCOLOR = SystemColors.Window;

        /// <summary>
        /// Background colours used only while colorizing: TrackLogConverter.SpeedSymbol maps a
        /// row's speed to a dot symbol, and green, blue and purple dots pick these three colours in
        /// turn.
        /// </summary>
        private readonly Color COLORIZE_GREEN = Color.LightGreen;
        private readonly Color COLORIZE_YELLOW = Color.LightYellow;
        private readonly Color COLORIZE_RED = Color.Red;
        /// <summary>
        /// A one-space label text placed between groups on the filter toolbar as a spacer.
        /// </summary>
        private readonly string _SPACE = new string(' ', 1);
        /// <summary>
        /// Holds whether the save button was disabled when the filter was last applied; Reset sets
        /// save to the opposite, restoring the state from before filtering.
        /// </summary>
        bool logSavedBeforeFiltering=false;

        private TrackLogReader _trackFileReader;
        /// <summary>
        /// Task ids are Guid.Empty while idle. Each start assigns a new Guid inside the same call
        /// that starts the task, and the completion handlers or Cancel methods reset it, which is
        /// what HasExecutingOperations reads.
        /// </summary>
        private Guid _trackFileReaderTaskId = Guid.Empty;
        private Guid _serialPortReaderTaskId = Guid.Empty;

        private TrackLogWriter _trackLogWriter;
        private Guid _trackLogWriterTaskId = Guid.Empty;
        private TrackLog2CSVWriter _trackLogCsvWriter;
        private Guid _trackLogCsvWriterTaskId = Guid.Empty;
        /// <summary>
        /// Column list handed to the CSV writer. SetVisibleColumn rebuilds it after each list from
        /// the visible grid columns.
        /// </summary>
        private List<String> headerCsvFile = new List<string>();

        /// <summary>
        /// Set by the two quick-view buttons. TrackLogKmlWriter_TrackLogWriten reads it to choose
        /// between opening the temporary file and showing the Done message, and clears it after a
        /// successful write.
        /// </summary>
        private bool _openKmlFile = false;
        private string _tempKmlFileName;
        /// <summary>
        /// Each temporary KML path is appended here when it is opened after a successful quick-view
        /// write.
        /// </summary>
        private List<String> _tempKmlFileNameList = new List<string>();
        private TrackLog2KMLWriter _trackLogKmlWriter;
        private Guid _trackLogKmlWriterTaskId = Guid.Empty;
        private bool mainFormTracksLogEnabled = true;
         
        /// <summary>
        /// The filter toolbar is built in code after InitializeComponent. _listControler is still
        /// null here, so a CheckedChanged from the checkbox only re-binds the date column.
        /// </summary>
        public LogsForm(MapPanel mapPanel)
        {
            // InitializeComponent must run first: every line below reaches grids, toolstrips or
            // status items that it creates.
            InitializeComponent();

            // The map drop-down is filled from MapsManager; it needs mapToolStripButton from
            // InitializeComponent but not the mapPanel stored next.
            InitializeMapToolStripButton();

            this.mapPanel = mapPanel;

            logsDataGridView.RowHeadersVisible = dataGridView.RowHeadersVisible = false;

            dataGridView.SelectionChanged += new EventHandler(dataGridView_SelectionChanged);
            // With auto generation off, only the designer columns and the IO-pair columns added
            // later appear; Included and any table column without a matching grid column stay out
            // of the grid.
            dataGridView.AutoGenerateColumns = false;

            // AllCells is set here for the designer columns; the IO-pair columns added later by
            // ReInitializeGridColumns set the same mode themselves.
            foreach (DataGridViewColumn column in dataGridView.Columns)
            {
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            }

            logsDataGridView.AutoGenerateColumns = false;
            infoStatusLabel.Alignment = ToolStripItemAlignment.Right;
            // The checkbox, distance box, pickers and filter buttons are created in code rather
            // than in InitializeComponent, so they exist only from these lines on.
            localTimeToolStripCheckBox = new ToolStripCheckBox();
            localTimeToolStripCheckBox.Text = Properties.Resources.TrackLog_LocalTime;
            localTimeToolStripCheckBox.CheckBoxControl.CheckAlign = ContentAlignment.MiddleRight;
            localTimeToolStripCheckBox.ToolTipText = Properties.Resources.TrackLog_DisplayLocalTime;
            localTimeToolStripCheckBox.CheckedChanged += new EventHandler(LocalTimeToolStripCheckBox_CheckedChanged);
            // The handler is attached before this line, so any change of state runs
            // CheckLocalTimeCheckbox.
            localTimeToolStripCheckBox.Checked = true;
            gridFilterToolStrip.Items.Add(localTimeToolStripCheckBox);
            
            {
                // The nested blocks only group the construction steps; items appear on the filter
                // toolbar in the order they are added.
                ToolStripLabel upScaleLabel = new ToolStripLabel(_SPACE);
                gridFilterToolStrip.Items.Add(upScaleLabel);
                {
                    ToolStripLabel toolStripLabel1 = new ToolStripLabel(Properties.Resources.TrackLog_MinDistFilter);
                    toolStripLabel1.ToolTipText = Properties.Resources.TrackLog_MinDistFilterToolTip;
                    gridFilterToolStrip.Items.Add(toolStripLabel1);
                    minDistNumericUpDown = new ToolStripNumericUpDown();
                    // The minimum distance ranges from 0 to 10000 metres.
                    minDistNumericUpDown.NumericUpDownControl.Maximum = 10000;
                    // The strip sizes the box by its preferred width: under Mono, the arrows only.
                    minDistNumericUpDown.NumericUpDownControl.MinimumSize = new Size(60, 0);
                    gridFilterToolStrip.Items.Add(minDistNumericUpDown);
                    {
                        ToolStripLabel toolStripLabel2 = new ToolStripLabel(_SPACE);

                        gridFilterToolStrip.Items.Add(toolStripLabel2);

                        {
                            ToolStripLabel fromLabel = new ToolStripLabel(Properties.Resources.TrackLog_From);
                            gridFilterToolStrip.Items.Add(fromLabel);
                            fromDateToolStripPicker = new ToolStripDateTimePicker();
                            fromDateToolStripPicker.DateTimePickerControl.Format = DateTimePickerFormat.Short;
                            fromDateToolStripPicker.DateTimePickerControl.Width = 90;
                            fromDateToolStripPicker.DateTimePickerControl.MinDate = DateTime.MinValue;
                            fromDateToolStripPicker.DateTimePickerControl.MaxDate = DateTime.MaxValue;
                            gridFilterToolStrip.Items.Add(fromDateToolStripPicker);

                            fromTimeToolStripPicker = new ToolStripDateTimePicker();
                            fromTimeToolStripPicker.DateTimePickerControl.Format = DateTimePickerFormat.Time;
                            fromTimeToolStripPicker.DateTimePickerControl.ShowUpDown = true;
                            fromTimeToolStripPicker.DateTimePickerControl.Width = 90;
                            fromTimeToolStripPicker.DateTimePickerControl.MinDate = DateTime.MinValue;
                            fromTimeToolStripPicker.DateTimePickerControl.MaxDate = DateTime.MaxValue;
                            {
                                // now is read from the machine clock, so the default range is the
                                // current day by that clock.
                                DateTime now = DateTime.Now;
                                // Subtracting TimeOfDay gives today's midnight, so the range
                                // starts at 00:00:00.
                                fromTimeToolStripPicker.Value = now.Subtract(now.TimeOfDay);
                                gridFilterToolStrip.Items.Add(fromTimeToolStripPicker);
                                
                                ToolStripLabel toLabel = new ToolStripLabel(Properties.Resources.TrackLog_To);
                                
                                gridFilterToolStrip.Items.Add(toLabel);
                                
                                toDateToolStripPicker = new ToolStripDateTimePicker();
                                toDateToolStripPicker.DateTimePickerControl.Format = DateTimePickerFormat.Short;
                                toDateToolStripPicker.DateTimePickerControl.Width = 90;
                                toDateToolStripPicker.DateTimePickerControl.MinDate = DateTime.MinValue;
                                toDateToolStripPicker.DateTimePickerControl.MaxDate = DateTime.MaxValue;
                                gridFilterToolStrip.Items.Add(toDateToolStripPicker);
                                
                                toTimeToolStripPicker = new ToolStripDateTimePicker();
                                toTimeToolStripPicker.DateTimePickerControl.Format = DateTimePickerFormat.Time;
                                toTimeToolStripPicker.DateTimePickerControl.ShowUpDown = true;
                                toTimeToolStripPicker.DateTimePickerControl.Width = 90;
                                toTimeToolStripPicker.DateTimePickerControl.MinDate = DateTime.MinValue;
                                toTimeToolStripPicker.DateTimePickerControl.MaxDate = DateTime.MaxValue;
                                now = DateTime.Now;
                                // Midnight plus one day minus one tick is the last instant of
                                // today, so the default range covers the whole day.
                                toTimeToolStripPicker.Value = now.Subtract(now.TimeOfDay).AddDays(1).AddTicks(-1);
                                gridFilterToolStrip.Items.Add(toTimeToolStripPicker);

                                applyFilterToolStripButton = new ToolStripButton(Properties.Resources.TrackLog_Apply);
                                applyFilterToolStripButton.Image = global::TracksLogsMenu.Properties.Resources.NewFilter2HS;
                                applyFilterToolStripButton.Click += new EventHandler(this.ApplyFilterToolStripButton_Click);
                                applyFilterToolStripButton.ToolTipText = Properties.Resources.TrackLog_ApplyFilter;
                                // Apply and Reset stay disabled until a list with rows is loaded
                                // or a filter is applied.
                                applyFilterToolStripButton.Enabled = false;
                                gridFilterToolStrip.Items.Add(applyFilterToolStripButton);

                                resetFilterToolStripButton = new ToolStripButton(Properties.Resources.TrackLog_Reset);
                                resetFilterToolStripButton.Image = global::TracksLogsMenu.Properties.Resources.ResetFilter;
                                resetFilterToolStripButton.ToolTipText = Properties.Resources.TrackLog_ResetFilter;
                                resetFilterToolStripButton.Click += new EventHandler(this.ResetFilterToolStripButton_Click);
                                resetFilterToolStripButton.Enabled = false;
                                gridFilterToolStrip.Items.Add(resetFilterToolStripButton); 

                                // Each reader and writer is created and subscribed once here;
                                // later operations reuse the same object and tell runs apart by a
                                // fresh task id.
                                _trackStorageReaderContext = new TrackStorageReaderContext();
                                _trackStorageReaderContext.Completed += new EventHandler<TrackStorageReadingCompletedEventArgs>(TrackStorageReaderContext_Completed);

                                _trackFileReader = new TrackLogReader();
                                _trackFileReader.Completed += new EventHandler<TrackLogReadingCompletedEventArgs>(TrackFileReader_Completed);
                                _trackFileReader.ProgressChanged += new EventHandler<ProgressChangedEventArgs>(TrackFileReader_ProgressChanged);

                                _serialPort = GpsSerialPort.Instance;
                                _serialPort.Error += new EventHandler<GpsErrorEventArgs>(SerialPort_Error);
                                _serialPort.TrackLogReceived += new TrackLogCompletedEventHandler(SerialPort_TrackLogReceived);
                                _serialPort.TrackLogProgressChanged += new TrackLogProgressChangedEventHandler(SerialPort_TrackLogProgressChanged);

                                _trackLogWriter = new TrackLogWriter();
                                _trackLogWriter.ProgressChanged += new TrackLogWriteProgressChangedEventHandler(TrackLogWriter_ProgressChanged);
                                _trackLogWriter.TrackLogWriten += new TrackLogWriteCompletedEventHandler(TrackLogWriter_TrackLogWriten);

                                _trackLogCsvWriter = new TrackLog2CSVWriter();
                                _trackLogCsvWriter.ProgressChanged += new TrackLogWriteProgressChangedEventHandler(TrackLogCsvWriter_ProgressChanged);
                                _trackLogCsvWriter.TrackLogWriten += new TrackLogWriteCompletedEventHandler(TrackLogCsvWriter_TrackLogWriten);

                                _trackLogKmlWriter = new TrackLog2KMLWriter();
                                _trackLogKmlWriter.ProgressChanged += new TrackLogWriteProgressChangedEventHandler(TrackLogKmlWriter_ProgressChanged);
                                _trackLogKmlWriter.TrackLogWriten += new TrackLogWriteCompletedEventHandler(TrackLogKmlWriter_TrackLogWriten);

                                // The handler receives the log path and a show-on-map flag packed
                                // into sender as one string.
                                TracksLogsMenu.ChangeSelectedLog += new EventHandler(TracksLogsMenu_ChangeSelectedLog);
                                // Called explicitly so the date column binding matches the
                                // checkbox even if setting Checked raised no CheckedChanged.
                                CheckLocalTimeCheckbox();
                                // SetLoadingState and other handlers use _internalLogBindingSource
                                // without a null check, so the first RefreshLogGrid, which creates
                                // it, has to run here while the log grid is still enabled.
                                RefreshLogGrid();

                                // Instance stays null until construction has finished.
                                _instance = this;
                                // Headers stay hidden until the ListCreated handler finds rows to
                                // show.
                                dataGridView.ColumnHeadersVisible = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// sender is a "path;flag" string, e.g. "track.xml;True" → path "track.xml", show on map
        /// true. A path containing ';' splits into more than two parts and is ignored.
        /// Convert.ToBoolean throws FormatException on anything but True/False.
        /// </summary>
        private void TracksLogsMenu_ChangeSelectedLog(object sender, EventArgs e)
        {
            // A sender that is not a string makes this cast throw InvalidCastException, and a null
            // sender makes Split throw NullReferenceException.
            string str = (string)sender;
            string[] s = str.Split(';');
            if (s.Length == 2)
            {
                // Kept in a field because the read is asynchronous; TrackFileReader_Completed
                // draws the track after the list is built.
                showOnMap = Convert.ToBoolean(s[1]);
                string logpath = s[0];
                // DoEvents lets pending messages run before the form disables itself.
                System.Windows.Forms.Application.DoEvents();
                // clearEntryList is true, so the entry grid is unbound and the stored-log
                // selection cleared while the file loads, and the status strip's cancel button is
                // shown for this read.
                SetLoadingState(true, false, Properties.Resources.TrackLog_OpeningTrackLogFile, true, true);
                // The new task id is stored before ReadAsync so Completed and Cancel act on the
                // current task.
                _trackFileReader.ReadAsync(logpath, _trackFileReaderTaskId = Guid.NewGuid());
            }
        }

        /// <summary>
        /// The array is sized by the GetAvailableMaps result but filled from MapsLog keys, so the
        /// two counts must match. A single map is checked automatically.
        /// </summary>
        void InitializeMapToolStripButton()
        {
            // This local dictionary is named Properties and hides the Properties resource class
            // within this method, so resource strings cannot be reached here by that name.
            Dictionary<string, object> Properties = new Dictionary<string, object>();
            Dictionary<string, object> Dalrara1 = new Dictionary<string, object>();
            Dalrara1.Add("allowTitleChange", false);
            // Dalrara1 and Dalrara2 share one options dictionary instance.
            Properties.Add("Dalrara1", Dalrara1);
            Properties.Add("Dalrara2", Dalrara1);
            Dictionary<string, IInterMap> Maps = MapsManager.Default.GetAvailableMaps(TypeMap.Log,Properties);
            ToolStripItem[] tsi = new ToolStripItem[Maps.Count];
            int i = 0;
            foreach (string key in MapsManager.Default.MapsLog.Keys)
            {
                ToolStripMenuItem tItem = new ToolStripMenuItem();
                tItem.Checked = false;
                tItem.Text = key;
                // The count is checked per item, so with one map its only item starts checked and
                // with several maps none does.
                if (MapsManager.Default.MapsLog.Keys.Count <= 1)
                {
                    tItem.Checked = true;
                }
                tsi[i] = tItem;
                i++;
            }
            mapToolStripButton.DropDownItems.AddRange(tsi);

        }


        private static LogsForm _instance;
        public static LogsForm Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// The log id comes from the binding source's current row; -1 when there is none. The
        /// SelectedLogId setter ignores an id that Find does not match.
        /// </summary>
        private void TrackStorageReaderContext_Completed(object sender, TrackStorageReadingCompletedEventArgs e)
        {
            // A missing header, missing data or a DataSet with no tables is ignored, leaving the
            // current list and grid as they were.
            if (e.Header != null && e.Data != null && e.Data.Tables.Count > 0)
            {
                // Only the first table of the set is used. CreateList raises ListCreated, whose
                // handler re-binds the grid before the IO-pair columns are rebuilt.
                _listControler.CreateList(e.Header, e.Data.Tables[0]);
                ReInitializeGridColumns(e.Data.Tables[0]);

                applyFilterToolStripButton.Enabled = e.Data.Tables[0].Rows.Count > 0;

                int selectedLogId = -1;

                if (_internalLogBindingSource.Position != -1 && _internalLogBindingSource.Current != null)
                {
                    selectedLogId = Convert.ToInt32(((DataRowView)_internalLogBindingSource.Current)["LogId"], NumberFormatInfo.InvariantInfo);
                }

                _internalLogBindingSource.SelectedLogId = selectedLogId;
            }
        }

        /// <summary>
        /// The log grid is disabled too, which makes RefreshLogGrid skip while loading.
        /// clearEntryList also unbinds the entry grid and clears the log selection. The status text
        /// is kept only when loading with a non-empty text and is cleared on leaving.
        /// </summary>
        private void SetLoadingState(bool isLoadingState, bool showIndicator, string statusText, bool showCancelButton, bool clearEntryList)
        {
            // mainForm is fetched on first use; SetExportingState shares the same lookup.
            if (mainForm == null)
            {
                mainForm = TracksLogsMenu.GetMainForm();
            }
            mainForm.SetEnableLogPanel(!isLoadingState);

            gridToolStrip.Enabled = !isLoadingState;
            gridFilterToolStrip.Enabled = !isLoadingState;
            dataGridView.Enabled = !isLoadingState;
            logsDataGridView.Enabled = !isLoadingState;

            if (isLoadingState)
            {
                if (clearEntryList)
                {
                    // Clearing the selection here means no stored log stays marked while the entry
                    // grid is empty.
                    _internalLogBindingSource.ClearSelection();
                    dataGridView.DataSource = null;
                }
                // Save is only disabled here; leaving the loading state does not enable it again,
                // the filter Apply and Reset handlers do that.
                saveToolStripButton1.Enabled = false;
            }

            loadPanel.Visible = showIndicator;

            if (isLoadingState && !string.IsNullOrEmpty(statusText))
            {
                toolStripStatusStatusLabel.Text = statusText;
            }
            else if (!isLoadingState)
            {
                toolStripStatusStatusLabel.Text = string.Empty;
            }

            // The cancel button follows the argument in both directions, so callers leaving the
            // state pass false to hide it again.
            cancelStatusStripButton.Visible = showCancelButton;

            if (isLoadingState)
            {
                infoStatusLabel.Text = string.Empty;
                infoStatusLabel.Visible = false;
            }
            else
            {
                infoStatusLabel.Visible = true;
            }
        }

        /// <summary>
        /// Unlike SetLoadingState, this leaves the save button, load indicator and info label
        /// untouched.
        /// </summary>
        private void SetExportingState(bool isExportingState, string statusText)
        {
            if (mainForm == null)
            {
                mainForm = TracksLogsMenu.GetMainForm();
            }
            mainForm.SetEnableLogPanel(!isExportingState);

            gridToolStrip.Enabled = !isExportingState;
            gridFilterToolStrip.Enabled = !isExportingState;
            dataGridView.Enabled = !isExportingState;
            logsDataGridView.Enabled = !isExportingState;

            if (isExportingState && !string.IsNullOrEmpty(statusText))
            {
                toolStripStatusStatusLabel.Text = statusText;
            }
            else if (!isExportingState)
            {
                toolStripStatusStatusLabel.Text = string.Empty;
            }
        }

        /// <summary>
        /// A negative percentage hides and resets the bar. Other values must lie in 0..100, or the
        /// bar's Value setter throws ArgumentOutOfRangeException.
        /// </summary>
        private void ReportProgress(int progressPercentage)
        {
            if (progressPercentage < 0)
            {
                // When the hosted ProgressBar is null, only the label text is cleared and
                // visibility is left as it was.
                if (toolStripProgressBar.ProgressBar != null)
                {
                    toolStripProgressBar.Value = 0;
                    toolStripProgressBar.Visible = false;
                    progressStatusLabel.Visible = false;
                }
                progressStatusLabel.Text = string.Empty;
            }
            else
            {
                if (toolStripProgressBar.ProgressBar != null)
                {
                    toolStripProgressBar.Visible = true;
                    progressStatusLabel.Visible = true;
                    toolStripProgressBar.Value = progressPercentage;
                }
                // The percentage is formatted into the resource pattern with the invariant
                // culture, whatever the user's culture.
                progressStatusLabel.Text = string.Format(CultureInfo.InvariantCulture, Properties.Resources.TrackLog_ProgressLabelFormat, progressPercentage);
            }
        }

        private void ProgressReportWaitingState(bool waitingState, string statusText)
        {
            progressStatusLabel.Text = string.Empty;

            // Both branches use the Continuous style; entering the waiting state shows the bar
            // without resetting its value, and leaving it hides the bar and sets the value back to
            // 0.
            if (waitingState)
            {
                toolStripProgressBar.Visible = true;
                toolStripProgressBar.Style = ProgressBarStyle.Continuous;
            }
            else
            {
                toolStripProgressBar.Visible = false;
                toolStripProgressBar.Style = ProgressBarStyle.Continuous;
                toolStripProgressBar.Value = 0;
            }

            if (waitingState && !string.IsNullOrEmpty(statusText))
            {
                toolStripStatusStatusLabel.Visible = true;
                toolStripStatusStatusLabel.Text = statusText;
            }
            else if (!waitingState)
            {
                // Leaving hides the status label itself as well as clearing its text, and only the
                // waiting branch above makes it visible again.
                toolStripStatusStatusLabel.Visible = false;
                toolStripStatusStatusLabel.Text = string.Empty;
            }
        }

        /// <summary>
        /// Only values 1..100 move the bar; the status text updates regardless. BeginInvoke keeps a
        /// worker caller from waiting on the UI thread.
        /// </summary>
        public void moveProgressBarValue(int val, string status)
        {
            // Example: val 0 or 101 leaves the bar where it is but still replaces the status text,
            // while val 50 sets the bar's value to 50.
            MethodInvoker MI = delegate
            {
                if (0 < val && val < 101)
                    toolStripProgressBar.Value = val;
                toolStripStatusStatusLabel.Text = status;
            };
            if (InvokeRequired)
                BeginInvoke(MI);
            else
                MI.Invoke();
        }

        /// <summary>
        /// Called from the serial port's progress event, so the update is marshalled.
        /// </summary>
        private void ProgressReportTrackReading(int gpsEntryCount)
        {
            MethodInvoker method = delegate
            {
                infoStatusLabel.Text = string.Format(CultureInfo.InvariantCulture, Properties.Resources.TrackLog_ProgressChanged, gpsEntryCount);
                infoStatusLabel.Visible = true;
                // toolStripButton6 is the show-track split button; it becomes usable as soon as
                // entries start arriving.
                toolStripButton6.Enabled = true;
            };

            if (InvokeRequired)
            {
                BeginInvoke(method);
            }
            else
            {
                method.Invoke();
            }
        }

        private ShowprogresWithCancel sh;
        /// <summary>
        /// The progress handler is attached before the read starts. ShowDialog then blocks here
        /// until SerialPort_TrackLogReceived calls sh.Finish.
        /// </summary>
        private void ReadSerialPortLog(LogType logType)
        {
            if (!_serialPort.IsConnected)
            {
                RtlAwareMessageBox.Show(this, Properties.Resources.TrackLog_PlsConnectDevice, Properties.Resources.DeviceNotFoundLabel, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // sh is kept in a field because the update and completion handlers step and close
                // it.
                sh = new ShowprogresWithCancel();
                sh.Cancel += new EventHandler(_sh_Cancel);
                sh.setMaximum = 101;

                // A null status text leaves the status label as it was, and clearEntryList true
                // unbinds the entry grid and clears the log selection before the read starts.
                SetLoadingState(true, false, null, false, true);
                System.Windows.Forms.Application.DoEvents();
                _serialPort.TrackLogProgressUpdate += new TrackLogProgressUpdateEventHandler(_serialPort_TrackLogProgressUpdate);
                _serialPort.ReadTrackLogAsync((int)logType, _serialPortReaderTaskId = Guid.NewGuid());
                sh.ShowDialog();
            }
        }


        /// <summary>
        /// Cancelling only raises a flag on the port; the port ends the transfer itself.
        /// </summary>
        private void _sh_Cancel(object sender, EventArgs e)
        {
            _serialPort.YModemCanceled = true;
        }


        /// <summary>
        /// Progress arrives off the UI thread, so the dialog is updated through BeginInvoke.
        /// </summary>
        private void _serialPort_TrackLogProgressUpdate(object sender, TrackLogProgressUpdateEventArgs e)
        {
            MethodInvoker method = delegate
            {
                // sh is the dialog created by the latest ReadSerialPortLog call; e.prct steps its
                // bar and e.stat replaces its status line.
                sh.StepP(e.prct);
                sh.renewStatus(e.stat);
            };

            if (InvokeRequired)
            {
                BeginInvoke(method);
            }
            else
            {
                method.Invoke();
            }
        }

        /// <summary>
        /// The order is confirmation, then PIN check, then a synchronous delete on the UI thread.
        /// AllPoints sends -1; other types send their enum value. The entry list is cleared when
        /// loading starts and is not reloaded afterwards.
        /// </summary>
        private void ClearSerialPortLog(LogType logType)
        {
            if (!_serialPort.IsConnected)
            {
                RtlAwareMessageBox.Show(this, Properties.Resources.TrackLog_PlsConnectDevice, Properties.Resources.DeviceNotFoundLabel, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                DialogResult clearLogResult = RtlAwareMessageBox.Show(this, Properties.Resources.TrackLog_ConfirmClearLogs, string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                // A Yes/No box has no Cancel, so anything but No proceeds.
                if (clearLogResult == DialogResult.No)
                {
                    return;
                }
                else
                {
                    // PasswordStatus may show a PIN or PUK dialog; nothing is deleted unless it
                    // returns true.
                    bool done = PasswordStatus();
                    if (done == true)
                    {
                        OpCompletionStatus completionStatus = OpCompletionStatus.OK;
                        SetLoadingState(true, false, null, false, true);
                        if (logType == LogType.AllPoints)
                        {
                            completionStatus = _serialPort.DeleteTrackLog(-1);
                            // DeleteTrackLog runs on the UI thread and blocks it; DoEvents
                            // afterwards lets queued messages run before the loading state is
                            // lifted.
                            System.Windows.Forms.Application.DoEvents();
                        }
                        else
                        {
                            completionStatus = _serialPort.DeleteTrackLog((int)logType);
                            System.Windows.Forms.Application.DoEvents();
                        }
                        // clearEntryList is false here, so leaving the loading state does not
                        // touch the entry grid already unbound when loading began.
                        SetLoadingState(false, false, null, false, false);
                        if (completionStatus == OpCompletionStatus.OK)
                        {
                            RtlAwareMessageBox.Show(this, Properties.Resources.TrackLog_Done, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            RtlAwareMessageBox.Show(this, Properties.Resources.TrackLog_ErrorWhileClearingLogs, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else RtlAwareMessageBox.Show(this, Properties.Resources.IdentificationFailed, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// This queries the PIN state and stores it on the shared port instance, then waits 500 ms
        /// on the UI thread. It returns true only for PinUnlock, or after a PIN or PUK the device
        /// accepts. NoPin, a cancelled dialog or an empty entry all return false, so the clear is
        /// refused.
        /// </summary>
        private bool PasswordStatus()
        {
            GpsSerialPort.Instance.ghStatus = GpsSerialPort.Instance.GetGHStatus();
            GHStatus ghStatus = GpsSerialPort.Instance.ghStatus;
            System.Threading.Thread.Sleep(500);            
            switch (ghStatus.GHPinStatus)
            {
                case GHPinStatus.WaitingForPin:
                    string answerValue = string.Empty;
                    using (EnterGHPinForm form = new EnterGHPinForm(ghStatus.LeftRetryCount))
                    {
                        if (form.ShowDialog(this.Parent) == DialogResult.OK)
                        {
                            answerValue = form.Pin;
                        }
                    }
                    if (!string.IsNullOrEmpty(answerValue))
                    {
                        bool Pass = GpsSerialPort.Instance.SetPin(answerValue);
                        // A successful PIN is recorded on the shared status so later checks see
                        // the device as unlocked without asking again.
                        if (Pass == true) GpsSerialPort.Instance.ghStatus.GHPinStatus = GHPinStatus.Ready;
                        return Pass;
                    }
                    break;
                // A PUK the device accepts returns true, but unlike the PIN case the stored status
                // is not set to Ready here.
                case GHPinStatus.WaitingForPuk:
                    string answerValue2 = string.Empty;
                    using (EnterGHPukForm form = new EnterGHPukForm())
                    {
                        if (form.ShowDialog(this.Parent) == DialogResult.OK)
                        {
                            answerValue2 = form.Puk;
                        }
                    }
                    if (!string.IsNullOrEmpty(answerValue2))
                    {
                        bool Pass = GpsSerialPort.Instance.SetPuk(answerValue2);
                        return Pass;
                    }
                    break;
                case GHPinStatus.Ready:
                    return true;
                case GHPinStatus.Undefined:
                    return false;
            }
            return false;
        }

        /// <summary>
        /// The created time comes from the selected log row, or the current time when no row
        /// matches. Min/max stay UTC unless localTime is set. MinValue/MaxValue pass through
        /// unchanged.
        /// </summary>
        private TrackLogHeader BuildTrackLogHeader(int locations, Boolean localTime)
        {
            // Machine local time is the fallback when no stored log row is marked, for example
            // after a file or device load, which clears the mark.
            DateTime createdDateTime = DateTime.Now;
            // BindingSource.Find returns -1 when SelectedLogId is -1 or unmatched.
            int rowIndex = _internalLogBindingSource.Find("LogId", _internalLogBindingSource.SelectedLogId);
            if (rowIndex >= 0)
            {
                DataRowView dataRowView = (DataRowView)_internalLogBindingSource[rowIndex];
                if (localTime)
                {
                    createdDateTime = Convert.ToDateTime(dataRowView["CreatedLocalTime"], DateTimeFormatInfo.InvariantInfo);
                }
                else
                {
                    createdDateTime = Convert.ToDateTime(dataRowView["Created"], DateTimeFormatInfo.InvariantInfo);
                }
            }
            
            // Headers built here always carry an empty device name.
            string deviceName = string.Empty;

            TrackLogHeader header = null;

            if (localTime)
            {
                // Example with TimeOffset 2 outside daylight time: a UTC list range of 06:00 to
                // 18:00 is written as 08:00 to 20:00 in the header.
                header = new TrackLogHeader(deviceName, createdDateTime, Converter.ToLocalDateTime(_listControler.ListMinDateTime), Converter.ToLocalDateTime(_listControler.ListMaxDateTime), locations);
            }
            else
            {
                header = new TrackLogHeader(deviceName, createdDateTime, _listControler.ListMinDateTime, _listControler.ListMaxDateTime, locations);
            }

            return header;
        }

        /// <summary>
        /// Skipped while the log grid is disabled. The first call creates the binding source with
        /// profile id -1.
        /// </summary>
        private void RefreshLogGrid()
        {
            if (logsDataGridView.Enabled)
            {
                if (_internalLogBindingSource == null)
                {
                    _internalLogBindingSource = new InternalLogBindingSource(-1);
                    _internalLogBindingSource.SaveLogProgressChanged += new ProgressChangedEventHandler(ProfileLogControler_SaveLogProgressChanged);

                    logsDataGridView.DataSource = _internalLogBindingSource;
                }
                else
                {
                    _internalLogBindingSource.RefreshList();
                }
            }
        }

        /// <summary>
        /// Each Cancel method does nothing when idle. Otherwise it asks for cancellation and resets
        /// the id at once, without waiting for the completion event, so HasExecutingOperations
        /// turns false immediately.
        /// </summary>
        private void CancelTrackLogReader()
        {
            if (_serialPortReaderTaskId != Guid.Empty)
            {
                _serialPort.CancelTrackLogAsync(_serialPortReaderTaskId);
                _serialPortReaderTaskId = Guid.Empty;
            }
        }

        private void CancelTrackFileReader()
        {
            if (_trackFileReaderTaskId != Guid.Empty)
            {
                _trackFileReader.CancelAsync(_trackFileReaderTaskId);
                _trackFileReaderTaskId = Guid.Empty;
            }
        }

        private void CancelTrackLogWriter()
        {
            if (_trackLogWriterTaskId != Guid.Empty)
            {
                _trackLogWriter.CancelWriteTrackLogAsync(_trackLogWriterTaskId);
                _trackLogWriterTaskId = Guid.Empty;
            }
        }

        private void CancelTrackLogCsvWriter()
        {
            if (_trackLogCsvWriterTaskId != Guid.Empty)
            {
                _trackLogCsvWriter.CancelWriteTrackLogAsync(_trackLogCsvWriterTaskId);
                _trackLogCsvWriterTaskId = Guid.Empty;
            }
        }

        private void CancelTrackLogKmlWriter()
        {
            if (_trackLogKmlWriterTaskId != Guid.Empty)
            {
                _trackLogKmlWriter.CancelWriteTrackLogAsync(_trackLogKmlWriterTaskId);
                _trackLogKmlWriterTaskId = Guid.Empty;
            }
        }

        /// <summary>
        /// Runs the five Cancel methods in turn; each skips its own slot when that task is idle.
        /// </summary>
        private void CancelExecutingOperations()
        {
            CancelTrackLogReader();
            CancelTrackFileReader();
            CancelTrackLogWriter();
            CancelTrackLogCsvWriter();
            CancelTrackLogKmlWriter();
        }

        /// <summary>
        /// True while any reader or writer task id is set. Each Completed handler and Cancel method
        /// resets its id to Empty.
        /// </summary>
        private bool HasExecutingOperations
        {
            get { return (_serialPortReaderTaskId != Guid.Empty) || (_trackFileReaderTaskId != Guid.Empty) || (_trackLogWriterTaskId != Guid.Empty) || (_trackLogCsvWriterTaskId != Guid.Empty) || (_trackLogKmlWriterTaskId != Guid.Empty); }
        }

        /// <summary>
        /// Switching the time base re-binds the date column. An active filter is re-applied with
        /// the same picker values, now read in the new base. Otherwise the pickers are reset to the
        /// list range in that base.
        /// </summary>
        private void CheckLocalTimeCheckbox()
        {
            if (localTimeToolStripCheckBox.Checked)
            {
                // The column is rebound by name; CellFormatting formats EntryDate the same way
                // whichever column feeds it.
                dataGridView.Columns["EntryDate"].DataPropertyName = LOCALDATE_PROPERTY;
            }
            else
            {
                dataGridView.Columns["EntryDate"].DataPropertyName = DATE_PROPERTY;
            }

            if (_listControler != null)
            {
                if (_listControler.IsFiltered)
                {
                    // Re-applying runs the whole Apply click handler, including its wait cursor
                    // and save button bookkeeping, not just the controller filter.
                    ApplyFilterToolStripButton_Click(this, EventArgs.Empty);
                }
                else
                {
                    SetDateTimeControlValues();
                }
            }
        }

        /// <summary>
        /// The strict comparisons reject MinValue/MaxValue, which mean no list is loaded, so the
        /// pickers keep their values.
        /// </summary>
        private void SetDateTimeControlValues()
        {
            // Example with TimeOffset 2 outside daylight time and the checkbox checked: a list
            // range of 06:00 to 18:00 UTC fills the pickers with 08:00 and 20:00.
            DateTime minDate = localTimeToolStripCheckBox.Checked ? Converter.ToLocalDateTime(_listControler.ListMinDateTime) : _listControler.ListMinDateTime;
            DateTime maxDate = localTimeToolStripCheckBox.Checked ? Converter.ToLocalDateTime(_listControler.ListMaxDateTime) : _listControler.ListMaxDateTime;

            if (minDate > fromDateToolStripPicker.DateTimePickerControl.MinDate && minDate < fromDateToolStripPicker.DateTimePickerControl.MaxDate
                && minDate > fromTimeToolStripPicker.DateTimePickerControl.MinDate && minDate < fromTimeToolStripPicker.DateTimePickerControl.MaxDate)
            {
                fromDateToolStripPicker.Value = minDate;
                fromTimeToolStripPicker.Value = minDate;
            }
            if (maxDate > toDateToolStripPicker.DateTimePickerControl.MinDate && maxDate < toDateToolStripPicker.DateTimePickerControl.MaxDate
                && maxDate > toTimeToolStripPicker.DateTimePickerControl.MinDate && maxDate < toTimeToolStripPicker.DateTimePickerControl.MaxDate)
            {
                toDateToolStripPicker.Value = maxDate;
                toTimeToolStripPicker.Value = maxDate;
            }
        }

        /// <summary>
        /// The filtered label shows the visible count and the table's total rows.
        /// </summary>
        private void SetInfoLabel()
        {
            // Both branches read ListBindingSource.Count, so this runs only once a list exists; it
            // is reached from the ListCreated handler and the filter buttons.
            if (_listControler.IsFiltered)
            {
                infoStatusLabel.Text = string.Format(CultureInfo.InvariantCulture, Properties.Resources.TrackLog_FilteredTrackStatusLabel, _listControler.ListBindingSource.Count, _listControler.DataTable.Rows.Count);
            }
            else
            {
                infoStatusLabel.Text = string.Format(CultureInfo.InvariantCulture, Properties.Resources.TrackLog_TrackStatusLabel, _listControler.ListBindingSource.Count);
            }
        }

        #region Event Handling

        private void LogsForm_Load(object sender, EventArgs e)
        {
        }

        private void LogsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// The controller is created on first show, not in the constructor. Until then
        /// _listControler is null; CheckLocalTimeCheckbox guards for this.
        /// </summary>
        private void LogsForm_VisibleChanged(object sender, EventArgs e)
        {
            // Later visibility changes keep the same controller, so its table, filter and map
            // state survive hiding and showing the form.
            if (Visible && _listControler == null)
            {
                _listControler = new LogEntryListControler(mapPanel);
                _listControler.ListCreated += new EventHandler(LogEntryListControler_ListCreated);
            }
        }

        private void ProfileLogControler_SaveLogProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Invoke blocks until the grid is re-bound, so SetVisibleColumn sees the new bindings.
        /// </summary>
        private void LogEntryListControler_ListCreated(object sender, EventArgs e)
        {
            Invoke(new MethodInvoker(delegate
            {
                // Leaving the loading state first re-enables the grids and toolbars, then the grid
                // is bound to the new source.
                SetLoadingState(false, false, null, false, false);

                // The source is the one just created by the DataTable setter; binding it raises
                // DataBindingComplete, which enables or disables the save drop-down.
                dataGridView.DataSource = _listControler.ListBindingSource;

                // CellId is compared as text '0'; OperatorCode as a number.
                bool hasECI = _listControler.DataTable.Select("CellId <> '0'").Length > 0;
                bool hasOpCode = _listControler.DataTable.Select("OperatorCode <> 0").Length > 0;
                dataGridView.Columns["EntryCellId"].Visible = hasECI;
                dataGridView.Columns["EntryOpCode"].Visible = hasOpCode;

                SetDateTimeControlValues();
                SetInfoLabel();

                // The new source starts unfiltered, so this row count covers the whole table.
                if (dataGridView.Rows.Count > 0)
                {
                    dataGridView.ColumnHeadersVisible = true;
                }
                else
                {
                    dataGridView.ColumnHeadersVisible = false;
                }
            }));
            // This runs after Invoke returns, on the thread that raised ListCreated, and reads the
            // table the setter just prepared.
            SetVisibleColumn();
        }

        /// <summary>
        /// A column stays visible only if its values sum to more than zero. Latitude and longitude
        /// instead need any non-empty value, and USB needs any true value. An all-zero column is
        /// therefore hidden. So is a column whose values cancel out: altitudes -5 and +3 sum to -2
        /// and hide the altitude column. If a conversion throws, the error is shown and visibility
        /// is set from the partial sums gathered so far.
        /// </summary>
        private void SetVisibleColumn()
        {
            // Sums are kept in doubles, so long logs with large values cannot overflow an int
            // accumulator.
            double Lat = 0, Long = 0, Qty = 0, IsDec = 0, Alt = 0, Speed = 0, Satellites = 0, Angle = 0,
                    HDOP = 0.0, VDOP = 0.0, PDOP = 0.0, Battery = 0, Live = 0, TimetoFix = 0;
            bool USB = false;
            try
            {
                for (int rl = 0; rl < _listControler.DataTable.Rows.Count; rl++)
                {
                    // Lat and Long are tested by their text: DBNull gives "" and is skipped, while
                    // a NaN value gives non-empty text and still counts as present.
                    if (_listControler.DataTable.Rows[rl]["Lat"].ToString() != "") Lat++;
                    if (_listControler.DataTable.Rows[rl]["Long"].ToString() != "") Long++;
                    if (_listControler.DataTable.Rows[rl]["SignalQuality"] != DBNull.Value) Qty = Qty + Convert.ToInt32(_listControler.DataTable.Rows[rl]["SignalQuality"]);
                    if (_listControler.DataTable.Rows[rl]["Alt"] != DBNull.Value) Alt = Alt + Convert.ToInt32(_listControler.DataTable.Rows[rl]["Alt"]);
                    if (_listControler.DataTable.Rows[rl]["Speed"] != DBNull.Value) Speed = Speed + Convert.ToInt32(_listControler.DataTable.Rows[rl]["Speed"]);
                    if (_listControler.DataTable.Rows[rl]["Satellites"] != DBNull.Value) Satellites = Satellites + Convert.ToInt32(_listControler.DataTable.Rows[rl]["Satellites"]);
                    if (_listControler.DataTable.Rows[rl]["Angle"] != DBNull.Value) Angle = Angle + Convert.ToInt32(_listControler.DataTable.Rows[rl]["Angle"]);
                    if (_listControler.DataTable.Rows[rl]["HDOP"] != DBNull.Value) HDOP = HDOP + Convert.ToDouble(_listControler.DataTable.Rows[rl]["HDOP"]);
                    if (_listControler.DataTable.Rows[rl]["VDOP"] != DBNull.Value) VDOP = VDOP + Convert.ToDouble(_listControler.DataTable.Rows[rl]["VDOP"]);
                    // NaN PDOP values are skipped. One NaN would make the sum NaN, "NaN > 0" is
                    // false, and the column would be hidden.
                    if (_listControler.DataTable.Rows[rl]["PDOP"] != DBNull.Value && !double.IsNaN(Convert.ToDouble(_listControler.DataTable.Rows[rl]["PDOP"]))) PDOP = PDOP + Convert.ToDouble(_listControler.DataTable.Rows[rl]["PDOP"]);
                    if (_listControler.DataTable.Rows[rl]["Battery"] != DBNull.Value) Battery = Battery + Convert.ToInt32(_listControler.DataTable.Rows[rl]["Battery"]);
                    if (_listControler.DataTable.Rows[rl]["Live"] != DBNull.Value) Live = Live + Convert.ToInt32(_listControler.DataTable.Rows[rl]["Live"]);
                    if (_listControler.DataTable.Rows[rl]["TimetoFix"] != DBNull.Value) TimetoFix = TimetoFix + Convert.ToInt32(_listControler.DataTable.Rows[rl]["TimetoFix"]);
                    if (_listControler.DataTable.Rows[rl]["USB"] != DBNull.Value) USB = USB || Convert.ToBoolean(_listControler.DataTable.Rows[rl]["USB"]);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message);
            }
            dataGridView.Columns["EntrySignalQuality"].Visible = Qty > 0;
            dataGridView.Columns["EntryLatitude"].Visible = Lat > 0;
            dataGridView.Columns["EntryLongitude"].Visible = Long > 0;
            dataGridView.Columns["EntryAltitude"].Visible = Alt > 0;
            dataGridView.Columns["EntrySpeed"].Visible = Speed > 0;
            dataGridView.Columns["EntrySatellites"].Visible = Satellites > 0;
            dataGridView.Columns["EntryAngle"].Visible = Angle > 0;
            dataGridView.Columns["EntryHDOP"].Visible = HDOP > 0;
            dataGridView.Columns["EntryVDOP"].Visible = VDOP > 0;
            dataGridView.Columns["EntryPDOP"].Visible = PDOP > 0;
            dataGridView.Columns["EntryBattery"].Visible = Battery > 0;
            dataGridView.Columns["EntryLive"].Visible = Live > 0;
            dataGridView.Columns["EntryTimeToFix"].Visible = TimetoFix > 0;
            dataGridView.Columns["EntryUSB"].Visible = USB == true;

            // The CSV writer receives the DataPropertyName of each visible column in collection
            // order, not display order. Every IO-pair column is bound to "ExtraData", so that name
            // appears once per visible extra column.
            headerCsvFile.Clear();
            foreach (DataGridViewColumn column in dataGridView.Columns)
            {
                if (column.Visible== true)
                headerCsvFile.Add(column.DataPropertyName);
            }
        }

        /// <summary>
        /// The date comes from the date picker and the time of day from the time picker. Example:
        /// day D at 12:34 plus time 08:15 gives D 08:15.
        /// </summary>
        private void ApplyFilterToolStripButton_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            DateTime fromDate = fromDateToolStripPicker.Value;
            DateTime fromTime = fromTimeToolStripPicker.Value;
            DateTime fromDateTime = fromDate.Subtract(fromDate.TimeOfDay).Add(fromTime.TimeOfDay);
            DateTime toDate = toDateToolStripPicker.Value;
            DateTime toTime = toTimeToolStripPicker.Value;
            // Example for the end of the range: with the default time picker value, day D becomes
            // D 23:59:59.9999999, the last tick of that day.
            DateTime toDateTime = toDate.Subtract(toDate.TimeOfDay).Add(toTime.TimeOfDay);

            TypedNumbers.Take(minDistNumericUpDown.NumericUpDownControl);
            // The distance box holds whole metres from 0 to 10000; the cast drops any fraction of
            // its decimal Value.
            _listControler.ApplyFilter(fromDateTime, toDateTime, (int)minDistNumericUpDown.Value, localTimeToolStripCheckBox.Checked);
            SetInfoLabel();

            this.Cursor = Cursors.Default;
            resetFilterToolStripButton.Enabled = true;
            // This records whether save was disabled before filtering, so reset can restore it.
            // Save is then enabled only if the filtered view has rows.
            logSavedBeforeFiltering = !saveToolStripButton1.Enabled;
            saveToolStripButton1.Enabled = false;
            // RowCount is read after the filter, so an empty filtered view leaves save disabled.
            if (dataGridView.RowCount > 0)
            {
                saveToolStripButton1.Enabled = true;
            }
        }

        private void ResetFilterToolStripButton_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            _listControler.ResetFilter();
            SetInfoLabel();
            this.Cursor = Cursors.Default;
            resetFilterToolStripButton.Enabled = false;
            // Example: save enabled before Apply gives a false flag, and Reset enables save again;
            // save disabled before Apply gives true, and Reset disables it.
            saveToolStripButton1.Enabled = !logSavedBeforeFiltering;
        }

        /// <summary>
        /// This runs for every painted cell. The IO-pair branches return early once a value is
        /// found.
        /// </summary>
        private void dataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (dataGridView.Enabled)
            {
                e.CellStyle.SelectionBackColor = ENABLED_GRID_SELECTION_BGCOLOR;
            }
            else
            {
                e.CellStyle.SelectionBackColor = DISABLED_GRID_SELECTION_BGCOLOR;
            }
            // && short-circuits, so the binding source is read for Speed only while colorizing.
            if (_colorizeTrackGrid && !(((DataRowView)_listControler.ListBindingSource[e.RowIndex])["Speed"] is DBNull))
            {
                // RowIndex is used as a binding-source position. This holds because the grid is
                // bound directly to ListBindingSource.
                DataRowView val = (DataRowView)_listControler.ListBindingSource[e.RowIndex];
                int speed = Convert.ToInt32(val["Speed"], NumberFormatInfo.InvariantInfo);
                // Speeds that map to any other symbol keep the default back colour.
                Symbol symbol = TrackLogConverter.SpeedSymbol(speed);
                if (symbol == Symbol.GreenDot) e.CellStyle.BackColor = COLORIZE_GREEN;
                else if (symbol == Symbol.BlueDot) e.CellStyle.BackColor = COLORIZE_YELLOW;
                else if (symbol == Symbol.PurpleDot) e.CellStyle.BackColor = COLORIZE_RED;
            }
            string str = dataGridView.Columns[e.ColumnIndex].Name;
            if (str == "EntryHDOP" || str == "EntryVDOP" || str == "EntryPDOP")
            {
                double item = double.NaN;
                // The cell value's text uses the current culture, so it is parsed with the current
                // culture. Values round to one decimal (1.26 → 1.3), and a parsed NaN is shown as
                // an empty cell.
                if (Double.TryParse(e.Value.ToString(), NumberStyles.Float, NumberFormatInfo.CurrentInfo, out item))
                {
                    double num = System.Math.Round(item,1);
                    if (double.IsNaN(num))
                    {
                        e.Value = Convert.ToString("");
                        e.FormattingApplied = true;
                    }
                    else
                    {
                        e.Value = Convert.ToString(num);
                        e.FormattingApplied = true;
                    }
                }
            }
            // DBNull cells are skipped here and shown as "-", the grid's NullValue text.
            if (str == "EntryCellId" && e.Value != DBNull.Value)
            {
                string[] numstring = e.Value.ToString().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // A cell id of two space-separated decimal parts is shown as two 4-digit hex
                // groups: "258 4660" → "0102 1234". A part that fails UInt16.TryParse becomes
                // "0000". Anything other than exactly two parts keeps the original text.
                string[] hex = Array.ConvertAll(numstring, str1 => { UInt16 bn; UInt16.TryParse(str1, out bn); return bn.ToString("X4"); });
                if (hex.Length == 2) e.Value = hex[0] + ' ' + hex[1];
                // FormattingApplied is set even when the text is kept, so the grid shows the raw
                // value as already formatted.
                e.FormattingApplied = true;
            }
            // LocalDate is typed DateTime by the controller; DBNull dates fall through and show
            // "-".
            if (str == "EntryDate" && e.Value != DBNull.Value)
            {
                // A fixed pattern keeps the date column independent of the user's culture.
                e.Value = ((DateTime)e.Value).ToString("yyyy-MM-dd HH:mm:ss");
                e.FormattingApplied = true;
            }

            // IO-pair columns are named "ID_<n>", the only names with a digit at index 3.
            // Substring(3) yields n, so "ID_15" gives 15.
            if (char.IsNumber(str, 3))
            {
                int id = int.Parse(str.Substring(3));
                if (e.Value != null)
                {
                    // ExtraData holds "id:value;" pairs. With "15:1;240:0;", column ID_15 shows
                    // "1". An id not present shows the NoneData text.
                    string[] ioPairs = e.Value.ToString().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string extraPair in ioPairs)
                    {
                        string[] par = extraPair.Split(new char[] { ':' });
                        // The id part must be numeric text; Convert.ToInt32 throws FormatException
                        // on anything else, and the exception leaves this handler.
                        if (Convert.ToInt32(par[0]) == id)
                        {
                            e.Value = par[1];
                            e.FormattingApplied = true;
                            return;
                        }
                    }
                    e.Value = Properties.Resources.NoneData;
                    e.FormattingApplied = true;
                }
            }
            else if (str == "Movement" || str == "Battery, mV" || str == "Time to Fix")
            {
                // These ids must match the names given in ReInitializeGridColumns.
                int id = 0; // without 'switch' could be 'unassigned local variable' error
                // Example: a Movement cell whose ExtraData is "240:1;67:4100;" shows "1", and a
                // Battery, mV cell on the same row shows "4100".
                switch (str)
                {
                    case "Movement": id = 240; break;
                    case "Battery, mV": id = 67; break;
                    case "Time to Fix": id = 220; break;
                }

                if (e.Value != null)
                {
                    string[] ioPairs = e.Value.ToString().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string extraPair in ioPairs)
                    {
                        string[] par = extraPair.Split(new char[] { ':' });
                        if (Convert.ToInt32(par[0]) == id)
                        {
                            e.Value = par[1];
                            e.FormattingApplied = true;
                            return;
                        }
                    }
                    e.Value = Properties.Resources.NoneData;
                    e.FormattingApplied = true;
                }
            }
        }

        private void dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            // The selected-rows KML item is enabled exactly while at least one row is selected.
            exportSelectedToKMLFileToolStripMenuItem.Enabled = (dataGridView.SelectedRows.Count > 0);
        }

        /// <summary>
        /// The XML export is always UTC and uses only the filtered view. ".xml" is appended when
        /// the last four characters are not ".xml", compared case-insensitively.
        /// </summary>
        private void exportToTrackLogFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_listControler.ListBindingSource != null && _listControler.ListBindingSource.Count > 0)
            {
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    dialog.InitialDirectory = CommonConfig.Instance.TrackLogsDirectory;
                    dialog.Filter = Properties.Resources.TrackLog_TrackLogFileFilter;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        CommonConfig.Instance.TrackLogsDirectory = Path.GetDirectoryName(dialog.FileName);
                        // Example: "track" becomes "track.xml" and "track.XML" is kept. The chosen
                        // folder is stored in CommonConfig just before, so the next dialog opens
                        // there.
                        if (dialog.FileName.Substring(dialog.FileName.Length - 4, 4).ToLower()!=".xml") dialog.FileName += ".xml";
                        SetExportingState(true, Properties.Resources.TrackLog_WritingTrackLogFile);
                        // Converter.ObjectToLogEntry keeps each entry's UTC Date, and the header
                        // is built with localTime false, so file entries and header agree on UTC.
                        _trackLogWriter.WriteTrackLogAsync(BuildTrackLogHeader(_listControler.ListBindingSource.Count,false), _listControler.ListBindingSource, LogsForm.Converter.ObjectToLogEntry, dialog.FileName, _trackLogWriterTaskId = Guid.NewGuid());
                    }
                }
            }
        }

        /// <summary>
        /// The id is cleared first so the task no longer counts as running. LogsReloading is raised
        /// only on success.
        /// </summary>
        private void TrackLogWriter_TrackLogWriten(object sender, AsyncCompletedEventArgs e)
        {
            _trackLogWriterTaskId = Guid.Empty;
            SetExportingState(false, null);
            ReportProgress(-1);
            if (e.Error != null)
            {
                RtlAwareMessageBox.Show(this, e.Error.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (!e.Cancelled)
            {
                RtlAwareMessageBox.Show(this, Properties.Resources.TrackLog_Done, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (this.LogsReloading != null)
                {
                    // Subscribers hear of every successful XML write from this writer, including
                    // saves to the TrackLogs folder from saveToStorageToolStripMenuItem_Click.
                    this.LogsReloading(this, new EventArgs());
                }
            }
        }

        private void TrackLogWriter_ProgressChanged(ProgressChangedEventArgs e)
        {
            ReportProgress(e.ProgressPercentage);
        }

        private void exportToCSVFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Nothing happens when no list is loaded or the filter leaves no rows; the export
            // writes the filtered view, not the whole table.
            if (_listControler.ListBindingSource != null && _listControler.ListBindingSource.Count > 0)
            {
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    dialog.InitialDirectory = CommonConfig.Instance.TrackLogsDirectory;
                    dialog.Filter = Properties.Resources.TrackLog_CSVFileFilter;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        CommonConfig.Instance.TrackLogsDirectory = Path.GetDirectoryName(dialog.FileName);
                        SetExportingState(true, Properties.Resources.TrackLog_WritingCSVFile);
                        // The CSV export follows the local time checkbox, and headerCsvFile picks
                        // its columns.
                        _trackLogCsvWriter.WriteTrackLogAsync(BuildTrackLogHeader(_listControler.ListBindingSource.Count, localTimeToolStripCheckBox.Checked), _listControler.ListBindingSource, Converter.GetPreferedConverter(localTimeToolStripCheckBox.Checked), dialog.FileName, _trackLogCsvWriterTaskId = Guid.NewGuid(), headerCsvFile);
                    }
                }
            }
        }

        private void TrackLogCsvWriter_TrackLogWriten(object sender, AsyncCompletedEventArgs e)
        {
            _trackLogCsvWriterTaskId = Guid.Empty;

            SetExportingState(false, null);
            ReportProgress(-1);
            if (e.Error != null)
            {
                RtlAwareMessageBox.Show(this, e.Error.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (!e.Cancelled)
            {
                RtlAwareMessageBox.Show(this, Properties.Resources.TrackLog_Done, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void TrackLogCsvWriter_ProgressChanged(ProgressChangedEventArgs e)
        {
            ReportProgress(e.ProgressPercentage);
        }

        private void exportToKMLFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_listControler.ListBindingSource != null && _listControler.ListBindingSource.Count > 0)
            {
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    dialog.InitialDirectory = CommonConfig.Instance.TrackLogsDirectory;
                    dialog.Filter = Properties.Resources.TrackLog_KMLFileFilter;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        CommonConfig.Instance.TrackLogsDirectory = Path.GetDirectoryName(dialog.FileName);
                        SetExportingState(true, Properties.Resources.TrackLog_WritingKMLFile);
                        // The name is used as the dialog returns it; no extension is forced as it
                        // is for the XML export.
                        _trackLogKmlWriter.WriteTrackLogAsync(BuildTrackLogHeader(_listControler.ListBindingSource.Count, localTimeToolStripCheckBox.Checked), _listControler.ListBindingSource, Converter.GetPreferedConverter(localTimeToolStripCheckBox.Checked), dialog.FileName, _trackLogKmlWriterTaskId = Guid.NewGuid());
                    }
                }
            }
        }

        private void exportSelectedToKMLFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The guard checks the filtered list, while the items written are the grid's selected
            // rows; the menu item is enabled only while some are selected.
            if (_listControler.ListBindingSource != null && _listControler.ListBindingSource.Count > 0)
            {
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    dialog.InitialDirectory = CommonConfig.Instance.TrackLogsDirectory;
                    dialog.Filter = Properties.Resources.TrackLog_KMLFileFilter;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        CommonConfig.Instance.TrackLogsDirectory = Path.GetDirectoryName(dialog.FileName);
                        SetExportingState(true, Properties.Resources.TrackLog_WritingKMLFile);
                        // SelectedRows holds DataGridViewRow items, hence the grid-row converter.
                        // The header count is the selection size.
                        _trackLogKmlWriter.WriteTrackLogAsync(BuildTrackLogHeader(dataGridView.SelectedRows.Count, localTimeToolStripCheckBox.Checked), dataGridView.SelectedRows, Converter.GetPreferedConverterForDGVRow(localTimeToolStripCheckBox.Checked), dialog.FileName, _trackLogKmlWriterTaskId = Guid.NewGuid());
                    }
                }
            }
        }

        /// <summary>
        /// A pending quick-view opens the temporary KML with its associated program. A
        /// Win32Exception means nothing is associated with .kml.
        /// </summary>
        private void TrackLogKmlWriter_TrackLogWriten(object sender, AsyncCompletedEventArgs e)
        {
            _trackLogKmlWriterTaskId = Guid.Empty;

            SetExportingState(false, null);
            ReportProgress(-1);
            if (e.Error != null)
            {
                RtlAwareMessageBox.Show(this, e.Error.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (!e.Cancelled)
            {
                if (_openKmlFile)
                {
                    _openKmlFile = false;
                    // The path is recorded before Process.Start, so it is listed even when opening
                    // fails.
                    _tempKmlFileNameList.Add(_tempKmlFileName);
                    try
                    {
                        // Given a file path, Process.Start opens it through the shell with the
                        // program associated with .kml.
                        Process.Start(_tempKmlFileName);
                    }
                    catch (Exception exc)
                    {
                        if (exc is System.ComponentModel.Win32Exception)
                        {
                            RtlAwareMessageBox.Show(this, Properties.Resources.TrackLog_ErrorOpeingAssocFile, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            RtlAwareMessageBox.Show(this, exc.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                else
                {
                    RtlAwareMessageBox.Show(this, Properties.Resources.TrackLog_Done, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void TrackLogKmlWriter_ProgressChanged(ProgressChangedEventArgs e)
        {
            ReportProgress(e.ProgressPercentage);
        }

        /// <summary>
        /// GetTempFileName creates an empty .tmp file; the KML is written to the same name with
        /// .kml. No exporting state is set, so the UI stays enabled during the write.
        /// </summary>
        private void exportToolStripSplitButton_ButtonClick(object sender, EventArgs e)
        {
            if (_listControler.ListBindingSource != null && _listControler.ListBindingSource.Count > 0)
            {
                _openKmlFile = true;
                _tempKmlFileName = Path.ChangeExtension(Path.GetTempFileName(), ".kml");
                _trackLogKmlWriter.WriteTrackLogAsync(BuildTrackLogHeader(_listControler.ListBindingSource.Count, localTimeToolStripCheckBox.Checked), _listControler.ListBindingSource, Converter.GetPreferedConverter(localTimeToolStripCheckBox.Checked), _tempKmlFileName, _trackLogKmlWriterTaskId = Guid.NewGuid());
            }
        }

        private void displayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_internalLogBindingSource.Current != null)
            {
                // The current log row's LogId is passed to a ByLogIdTrackStorageReader, and the
                // result arrives in TrackStorageReaderContext_Completed. A null Current does
                // nothing.
                _trackStorageReaderContext.ReadAsync(new ByLogIdTrackStorageReader(Convert.ToInt32(((DataRowView)_internalLogBindingSource.Current)["LogId"], NumberFormatInfo.InvariantInfo)));
            }
        }

        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
        }

        private void openToolStripButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Multiselect = false;
                dialog.InitialDirectory = CommonConfig.Instance.TrackLogsDirectory;
                dialog.Filter = Properties.Resources.TrackLog_TrackLogFileFilter;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    CommonConfig.Instance.TrackLogsDirectory = Path.GetDirectoryName(dialog.FileName);
                    System.Windows.Forms.Application.DoEvents();
                    SetLoadingState(true, false, Properties.Resources.TrackLog_OpeningTrackLogFile, true, true);
                    // Same file reader and completion path as a ChangeSelectedLog request, except
                    // that showOnMap is not set here.
                    _trackFileReader.ReadAsync(dialog.FileName, _trackFileReaderTaskId = Guid.NewGuid());
                }
            }
        }

        private void TrackFileReader_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ReportProgress(e.ProgressPercentage);
        }

        /// <summary>
        /// The id is cleared first, so HasExecutingOperations is false when dialogs show.
        /// clearEntryList true leaves the grid unbound until ListCreated re-binds it. showOnMap is
        /// consumed once.
        /// </summary>
        private void TrackFileReader_Completed(object sender, TrackLogReadingCompletedEventArgs e)
        {
            _trackFileReaderTaskId = Guid.Empty;

            SetLoadingState(false, false, null, false, true);
            ReportProgress(-1);
            if (e.Error != null)
            {
                RtlAwareMessageBox.Show(this, e.Error.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (!e.Cancelled)
            {
                applyFilterToolStripButton.Enabled = (e.Data.Rows.Count > 0);

                // A file list matches no stored log, so the log selection is cleared before the
                // new list is built.
                _internalLogBindingSource.ClearSelection();
                _listControler.CreateList(e.Header, e.Data);
                ReInitializeGridColumns(e.Data);
                if (showOnMap)
                {
                    showOnMap = false;
                    // The track is drawn from the list just built; ShowTrackOnMap returns silently
                    // if that list is empty.
                    showOnMapToolStripMenuItem_Click(this, new EventArgs());
                }
            }
        }

        private void eventPointsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ReadSerialPortLog(LogType.EventPoints);
        }

        private void periodicalPointsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ReadSerialPortLog(LogType.PeriodicalPoints);
        }

        private void alarmPointsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ReadSerialPortLog(LogType.AlarmPoints);
        }

        private void clearEventPointsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearSerialPortLog(LogType.EventPoints);
        }

        private void clearPeriodicalPointsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearSerialPortLog(LogType.PeriodicalPoints);
        }

        private void clearAlarmPointsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearSerialPortLog(LogType.AlarmPoints);
        }

        private void clearAllPointsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearSerialPortLog(LogType.AllPoints);
        }

        private void LocalTimeToolStripCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CheckLocalTimeCheckbox();
        }

        private void showOnMapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The track drawn is the current filtered view, with dates in the checkbox's time
            // base.
            _listControler.ShowTrackOnMap(localTimeToolStripCheckBox.Checked);
        }

        private void showSelectedEntriesOnMapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection selectedRows = dataGridView.SelectedRows;
            if (selectedRows.Count > 0)
            {
                int[] rowIndexArray = new int[selectedRows.Count];
                for (int i = 0; i < selectedRows.Count; i++)
                {
                    // Index is the grid row index, which ShowOnMap reads as a binding-source
                    // position.
                    rowIndexArray[i] = selectedRows[i].Index;
                }
                _listControler.ShowOnMap(rowIndexArray, localTimeToolStripCheckBox.Checked);
            }
        }

        /// <summary>
        /// Only the file reader is cancelled here; serial reads are cancelled from their progress
        /// dialog.
        /// </summary>
        private void cancelStatusStripButton_Click(object sender, EventArgs e)
        {
            CancelTrackFileReader();
        }

        /// <summary>
        /// The menu item's CheckOnClick keeps its check mark in step with this flag.
        /// </summary>
        private void colorizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _colorizeTrackGrid = !_colorizeTrackGrid;
            dataGridView.Refresh();
        }

        private void clearMapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _listControler.ClearMap();
        }

        private void SerialPort_Error(object sender, GpsErrorEventArgs e)
        {
        }

        /// <summary>
        /// This may run on the port's thread. Finish closes the modal dialog so ReadSerialPortLog
        /// returns. The task id is cleared only on the success path.
        /// </summary>
        private void SerialPort_TrackLogReceived(object sender, TrackLogCompletedEventArgs e)
        {
            MethodInvoker method = delegate
            {
                // sh is null when no dialog was opened, as when this event fires before any
                // ReadSerialPortLog.
                if (sh != null) sh.Finish();
                ProgressReportWaitingState(false, null);
                if (e.Error != null)
                {
                    RtlAwareMessageBox.Show(this, e.Error.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (!e.Cancelled)
                {
                    // This already runs on the UI thread, so the Invoke in the ListCreated handler
                    // runs its delegate inline.
                    _listControler.CreateList(e.Header, e.Data);
                    ReInitializeGridColumns(e.Data);

                    applyFilterToolStripButton.Enabled = (e.Data.Rows.Count > 0);

                    _serialPortReaderTaskId = Guid.Empty;
                    _internalLogBindingSource.ClearSelection();
                    if (e.Data.Rows.Count <= 0)
                    {
                        RtlAwareMessageBox.Show(this, Properties.Resources.TrackLog_NoPoints, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                // clearEntryList is false, so the list just built stays bound; on error or cancel
                // the grid stays unbound from the start of the read.
                SetLoadingState(false, false, null, false, false);
            };

            if (InvokeRequired)
            {
                BeginInvoke(method);
            }
            else
            {
                method.Invoke();
            }
        }

        private void SerialPort_TrackLogProgressChanged(object sender, TrackLogProgressChangedEventArgs e)
        {
            // GPSEntryCount is the running number of entries received so far; the info label shows
            // it through the resource pattern.
            ProgressReportTrackReading(e.GPSEntryCount);
        }

        /// <summary>
        /// Previous extra columns are removed before the scan, so each list gets one column per
        /// distinct IO id. Columns are added in first-seen order. The ids bound to the Battery,
        /// Time to Fix and Movement names must match the switch in dataGridView_CellFormatting.
        /// </summary>
        private void ReInitializeGridColumns(DataTable table)
        {
            // The work runs on the UI thread; callers may be on a reader thread.
            MethodInvoker method = delegate
            {
                // SignalQuality <> 0 is a numeric comparison; SetVisibleColumn later sets this
                // column's visibility again from the row sums.
                bool hasSignalQuality = !(table.Select("SignalQuality <> 0").Length == 0);
                dataGridView.Columns["EntrySignalQuality"].Visible = hasSignalQuality;

                foreach (DataGridViewColumn column in extraColumns.Values)
                {
                    // Removal by reference works because extraColumns holds the exact column
                    // objects added below; an empty dictionary removes nothing.
                    dataGridView.Columns.Remove(column);
                }
                extraColumns.Clear();

                foreach (DataRow dr in table.Rows)
                {
                    // A DBNull ExtraData gives empty text and so no matches.
                    string list = dr["ExtraData"].ToString();
                    MatchCollection mc = IOPairsRegex.Matches(list);

                    if (mc != null && mc.Count > 0)
                    {
                        foreach (Match m in mc)
                        {
                            // \d+ guarantees digits, but an id above Int32.MaxValue makes
                            // Convert.ToInt32 throw OverflowException.
                            int id = Convert.ToInt32(m.Groups["ID"].Value);

                            if (!extraColumns.ContainsKey(id))
                            {
                                DataGridViewColumn column = new DataGridViewTextBoxColumn();
                                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                                // Every extra column binds to the whole ExtraData text;
                                // CellFormatting then extracts the value for the column's own id.
                                column.DataPropertyName = "ExtraData";
                                switch (id)
                                {
                                    case 67:
                                        column.Name = "Battery, mV";
                                        break;
                                    case 220:
                                        column.Name = "Time to Fix";
                                        break;
                                    case 240:
                                        column.Name = "Movement";
                                        break;
                                    default:
                                        // Example: id 15 gives a column named "ID_15", which
                                        // CellFormatting recognises by the digit at index 3.
                                        column.Name = string.Format("ID_{0}", id);
                                        break;
                                }

                                extraColumns.Add(id, column);
                                dataGridView.Columns.Add(column);
                            }
                        }
                    }
                }
                
            };

            if (InvokeRequired)
            {
                // BeginInvoke queues the rebuild and returns, so a caller off the UI thread
                // carries on before the columns exist.
                BeginInvoke(method);
            }
            else
            {
                method.Invoke();
            }
        }

        private void fullScreenToolStripButton_Click(object sender, EventArgs e)
        {
            OnToFullScreen();
        }

        public event EventHandler ToFullScreen;

        public event EventHandler LogsReloading;

        /// <summary>
        /// sender carries the boxed inFullScreen value.
        /// </summary>
        void OnToFullScreen()
        {
            if (ToFullScreen != null) ToFullScreen(inFullScreen, new EventArgs());
        }

        private void ShowLocationStripButton_Click(object sender, EventArgs e)
        {
            // When the window is not visible the location map is prepared first and the window is
            // shown owned by this form; otherwise it only receives focus.
            ShowLocation show_location = ShowLocation.Default;
            if (!show_location.Visible)
            {
                PanelTrackPoints.GetLocationMap();
                show_location.Show(this);
            }
            else
            {
                show_location.Focus();
            }
        }
        /// <summary>
        /// Nothing in this form assigns it, so OnToFullScreen sends its default false as sender.
        /// </summary>
        private bool inFullScreen;
        private bool stateBegoreFullScreen;

        #endregion Event Handling

        #region Converter

        /// <summary>
        /// Static helpers only; the private constructor prevents instances. Inside this class,
        /// Converter&lt;object, LogEntry&gt; still means the generic System.Converter delegate,
        /// because the arity differs from this non-generic nested class.
        /// </summary>
        private sealed class Converter
        {
            private Converter()
            {
            }

            /// <summary>
            /// Throws ArgumentException for anything that is not a DataRowView, such as a
            /// DataGridViewRow; the DGVRow variants below handle those.
            /// </summary>
            public static LogEntry ObjectToLogEntry(object obj)
            {
                DataRowView drv = obj as DataRowView;
                if (drv == null)
                {
                    throw new ArgumentException("DataRowView type expected");
                }
                LogEntry result = TrackLogConverter.DataRowToLogEntry(drv.Row);
                return result;
            }

            public static LogEntry ObjectToLogEntryLocalTime(object obj)
            {
                DataRowView drv = obj as DataRowView;
                if (drv == null)
                {
                    throw new ArgumentException("DataRowView type expected");
                }
                LogEntry result = TrackLogConverter.DataRowToLogEntry(drv.Row);
                // The local variants overwrite Date with the LocalDate column. That column exists
                // only on tables passed through LogEntryListControler.DataTable.
                result.Date = Convert.ToDateTime(drv[LOCALDATE_PROPERTY], DateTimeFormatInfo.InvariantInfo);
                return result;
            }

            public static Converter<object, LogEntry> GetPreferedConverter(bool toLocalTime)
            {
                Converter<object, LogEntry> converter;
                if (toLocalTime)
                {
                    // The lambdas only forward to the static methods; the writers call the
                    // returned delegate once per item they write.
                    converter = (obj) => { return ObjectToLogEntryLocalTime(obj); };
                }
                else
                {
                    converter = (obj) => { return ObjectToLogEntry(obj); };
                }
                return converter;
            }

            /// <summary>
            /// obj must be a DataGridViewRow bound to a DataRowView. These variants serve the
            /// export of grid selections, where the items are rows and not DataRowViews.
            /// </summary>
            public static LogEntry DGVRowObjectToLogEntry(object obj)
            {
                DataGridViewRow dgvr = obj as DataGridViewRow;
                DataRowView drv = dgvr.DataBoundItem as DataRowView;
                if (drv == null)
                {
                    throw new ArgumentException("DataRowView type expected");
                }
                LogEntry result = TrackLogConverter.DataRowToLogEntry(drv.Row);
                return result;
            }

            public static LogEntry DGVRowObjectToLogEntryLocalTime(object obj)
            {
                DataGridViewRow dgvr = obj as DataGridViewRow;
                DataRowView drv = dgvr.DataBoundItem as DataRowView;
                if (drv == null)
                {
                    throw new ArgumentException("DataRowView type expected");
                }
                LogEntry result = TrackLogConverter.DataRowToLogEntry(drv.Row);
                result.Date = Convert.ToDateTime(drv[LOCALDATE_PROPERTY], DateTimeFormatInfo.InvariantInfo);
                return result;
            }

            public static Converter<object, LogEntry> GetPreferedConverterForDGVRow(bool toLocalTime)
            {
                Converter<object, LogEntry> converter;
                if (toLocalTime)
                {
                    converter = (obj) => { return DGVRowObjectToLogEntryLocalTime(obj); };
                }
                else
                {
                    converter = (obj) => { return DGVRowObjectToLogEntry(obj); };
                }
                return converter;
            }

            /// <summary>
            /// This adds the configured TimeOffset hours, plus the current year's DST delta when
            /// the machine's time zone is in daylight time at dateTime. Example: offset 2, delta 1,
            /// 09:00 → 12:00 in summer and 11:00 otherwise. MinValue and MaxValue come back
            /// unchanged. They mark a list with no range, and AddHours on MaxValue would throw
            /// ArgumentOutOfRangeException.
            /// </summary>
            public static DateTime ToLocalDateTime(DateTime dateTime)
            {
                if (dateTime == DateTime.MinValue || dateTime == DateTime.MaxValue)
                {
                    return dateTime;
                }

                double daylightOffset = System.TimeZone.CurrentTimeZone.GetDaylightChanges(DateTime.Now.Year).Delta.TotalHours;

                DateTime localTime = dateTime.AddHours(CommonConfig.Instance.TimeOffset + (System.TimeZone.CurrentTimeZone.IsDaylightSavingTime(dateTime) ? daylightOffset : 0));

                return localTime;
            }

            /// <summary>
            /// Same as the overload above, but the caller supplies the hour offset instead of
            /// CommonConfig.TimeOffset.
            /// </summary>
            public static DateTime ToLocalDateTime(DateTime dateTime, double timeOffset)
            {
                if (dateTime == DateTime.MinValue || dateTime == DateTime.MaxValue)
                {
                    return dateTime;
                }

                double daylightOffset = System.TimeZone.CurrentTimeZone.GetDaylightChanges(DateTime.Now.Year).Delta.TotalHours;

                // Example: timeOffset 5.5 adds five and a half hours, plus the daylight delta when
                // it applies.
                DateTime localTime = dateTime.AddHours(timeOffset + (System.TimeZone.CurrentTimeZone.IsDaylightSavingTime(dateTime) ? daylightOffset : 0));

                return localTime;
            }

        }

        #endregion Converter

        #region Availability

        /// <summary>
        /// LocalDate exists only on tables that passed through LogEntryListControler.DataTable.
        /// </summary>
        private const string DATE_PROPERTY = "Date";
        private const string LOCALDATE_PROPERTY = "LocalDate";

        /// <summary>
        /// Enables or disables the whole device drop-down, which holds the read and clear menu
        /// items.
        /// </summary>
        public bool TurnDeviceMeniuOn
        {
            get { return gpsToolStripDropDownButton.Enabled; }
            set { gpsToolStripDropDownButton.Enabled = value; }
        }
        #endregion

        /// <summary>
        /// Read by dataGridView_CellFormatting and toggled by the colorize menu item.
        /// </summary>
        private bool _colorizeTrackGrid = false;

        private bool showOnMap;
        #region Designer Code

        private event EventHandler<TrackLogMapChangedEventArgs> trackLogMapChanged;

        /// <summary>
        /// Explicit accessors forward to the private event; OnTrackLogMapChanged raises it.
        /// </summary>
        public event EventHandler<TrackLogMapChangedEventArgs> TrackLogMapChanged
        {
            add { trackLogMapChanged += value; }
            remove { trackLogMapChanged -= value; }
        }

        /// <summary>
        /// Id is the clicked menu item's text, which InitializeMapToolStripButton set from the
        /// MapsLog key.
        /// </summary>
        private void OnTrackLogMapChanged(String Id)
        {
            if (trackLogMapChanged != null)
                trackLogMapChanged(this, new TrackLogMapChangedEventArgs(Id));
        }

        
        /// <summary>
        /// The items act as radio buttons. With more than one, the others are unchecked and
        /// TrackLogMapChanged carries the clicked item's text. A lone item is forced back to
        /// checked and raises nothing.
        /// </summary>
        private void mapToolStripButton_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (mapToolStripButton.DropDownItems.Count > 1)
            {
                foreach (ToolStripMenuItem item in mapToolStripButton.DropDownItems)
                {
                    if (item != e.ClickedItem)
                        if (mapToolStripButton.DropDownItems.Count > 1) item.Checked = false;
                }
                OnTrackLogMapChanged(e.ClickedItem.Text);
            }
            else
            {
                ToolStripMenuItem it = mapToolStripButton.DropDownItems[0] as ToolStripMenuItem;
                if (!it.Checked) it.Checked = true;
            }
        }

        private void gridFilterToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// This matches "id:value;" pairs with an optional sign on the value. A pair must end with
        /// ';' to match: "15:1;240:-3;" yields ids 15 and 240, while a trailing "7:2" with no ';'
        /// yields nothing.
        /// </summary>
        private static readonly Regex IOPairsRegex = new Regex(
            string.Format("(?<ID>\\d+){0}(?<Value>[\\+|-]?\\d+){1}", ':', ';'),
            RegexOptions.Compiled | RegexOptions.CultureInvariant);


        /// <summary>
        /// The log goes under the documents root in "TrackLogs", created on demand. An existing
        /// name is refused rather than overwritten. The XML is written in UTC.
        /// </summary>
        private void saveToStorageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView.RowCount > 0)
            {
                // Example: with documents root R, the log path is R\TrackLogs\<name>.xml.
                string folderPath = Path.Combine(GH1x00Configurator.GPS.GpsSerialPort.GetAppMyDocumentsRoot(), "TrackLogs");
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
                FormNameLog FormNLog = new FormNameLog();
                if (FormNLog.ShowDialog() == DialogResult.OK)
                {
                    // The name typed in the dialog is joined with a backslash, and .xml is
                    // appended both for the existence check and for the write.
                    string fullNameFile = folderPath + "\\" + FormNLog.NameFile;
                    if (File.Exists(fullNameFile + ".xml"))
                    {
                        MessageBox.Show(this, Properties.Resources.EnterDifferentName, Properties.Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // No exporting state is set here, unlike the XML export, so the toolbars stay
                    // enabled; completion still runs TrackLogWriter_TrackLogWriten and raises
                    // LogsReloading on success.
                    _trackLogWriter.WriteTrackLogAsync(BuildTrackLogHeader(_listControler.ListBindingSource.Count, false), _listControler.ListBindingSource, LogsForm.Converter.ObjectToLogEntry, fullNameFile + ".xml", _trackLogWriterTaskId = Guid.NewGuid());
                }
            }
        }

        /// <summary>
        /// Same quick-view flow as the export button's main click.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            if (_listControler.ListBindingSource != null && _listControler.ListBindingSource.Count > 0)
            {
                _openKmlFile = true;
                _tempKmlFileName = Path.ChangeExtension(Path.GetTempFileName(), ".kml");
                _trackLogKmlWriter.WriteTrackLogAsync(BuildTrackLogHeader(_listControler.ListBindingSource.Count, localTimeToolStripCheckBox.Checked), _listControler.ListBindingSource, Converter.GetPreferedConverter(localTimeToolStripCheckBox.Checked), _tempKmlFileName, _trackLogKmlWriterTaskId = Guid.NewGuid());
            }
        }


        /// <summary>
        /// The save menu is enabled only while the grid has rows.
        /// </summary>
        private void dataGridView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if (dataGridView.RowCount > 0) toolStripButton3.Enabled = true;
            else toolStripButton3.Enabled = false;
        }

        private void dataGridView_DoubleClick(object sender, EventArgs e)
        {
            // Double-click shows the selected rows as pins, the same as the show-selected menu
            // items.
            DataGridViewSelectedRowCollection selectedRows = dataGridView.SelectedRows;
            if (selectedRows.Count > 0)
            {
                int[] rowIndexArray = new int[selectedRows.Count];
                for (int i = 0; i < selectedRows.Count; i++)
                {
                    rowIndexArray[i] = selectedRows[i].Index;
                }
                _listControler.ShowOnMap(rowIndexArray, localTimeToolStripCheckBox.Checked);
            }
        }

        private void gridToolStripContainer_TopToolStripPanel_Click(object sender, EventArgs e)
        {

        }
        
        /// <summary>
        /// Only the designer components container is disposed here before the base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// EntryDate starts bound to LocalDate, matching the local time checkbox being checked at
        /// startup. Panel1, the log list, starts collapsed.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogsForm));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.toolStripContainer = new ToolStripContainer();
            this.statusStrip = new StatusStrip();
            this.toolStripProgressBar = new ToolStripProgressBar();
            this.progressStatusLabel = new ToolStripStatusLabel();
            this.toolStripStatusStatusLabel = new ToolStripStatusLabel();
            this.cancelStatusStripButton = new StatusStripButton();
            this.infoStatusLabel = new ToolStripStatusLabel();
            this.splitContainer = new SplitContainer();
            this.listToolStripContainer = new ToolStripContainer();
            this.logsDataGridView = new DataGridView();
            this.LogName = new DataGridViewTextBoxColumn();
            this.LogCreated = new DataGridViewTextBoxColumn();
            this.LogLocations = new DataGridViewTextBoxColumn();
            this.gridToolStripContainer = new ToolStripContainer();
            this.loadPanel = new Panel();
            this.loadingLabel = new Label();
            this.pictureBox1 = new PictureBox();
            this.dataGridView = new DataGridView();
            this.EntryDate = new DataGridViewTextBoxColumn();
            this.EntryLongitude = new DataGridViewTextBoxColumn();
            this.EntryLatitude = new DataGridViewTextBoxColumn();
            this.EntryAltitude = new DataGridViewTextBoxColumn();
            this.EntrySpeed = new DataGridViewTextBoxColumn();
            this.EntrySatellites = new DataGridViewTextBoxColumn();
            this.EntryCellId = new DataGridViewTextBoxColumn();
            this.EntryAngle = new DataGridViewTextBoxColumn();
            this.EntrySignalQuality = new DataGridViewTextBoxColumn();
            this.EntryOpCode = new DataGridViewTextBoxColumn();
            this.EntryHDOP = new DataGridViewTextBoxColumn();
            this.EntryVDOP = new DataGridViewTextBoxColumn();
            this.EntryPDOP = new DataGridViewTextBoxColumn();
            this.EntryBattery = new DataGridViewTextBoxColumn();
            this.EntryUSB = new DataGridViewTextBoxColumn();
            this.EntryLive = new DataGridViewTextBoxColumn();
            this.EntryTimeToFix = new DataGridViewTextBoxColumn();
            this.gridContextMenuStrip = new ContextMenuStrip(this.components);
            this.showOnMapToolStripMenuItem = new ToolStripMenuItem();
            this.showSelectedEntriesOnMapToolStripMenuItem = new ToolStripMenuItem();
            this.exportSelectedToKMLFileToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.clearMapToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.colorizeToolStripMenuItem = new ToolStripMenuItem();
            this.gridFilterToolStrip = new ToolStrip();
            this.gridToolStrip = new ToolStrip();
            this.gpsToolStripDropDownButton = new ToolStripDropDownButton();
            this.periodicalPointsToolStripMenuItem1 = new ToolStripMenuItem();
            this.alarmPointsToolStripMenuItem1 = new ToolStripMenuItem();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.clearPeriodicalPointsToolStripMenuItem = new ToolStripMenuItem();
            this.clearAlarmPointsToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.clearAllPointsToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripButton2 = new ToolStripDropDownButton();
            this.toolStripButton3 = new ToolStripDropDownButton();
            this.saveToStorageToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.toTrackLogFileToolStripMenuItem = new ToolStripMenuItem();
            this.saveToToolStripMenuItem = new ToolStripMenuItem();
            this.saveToToolStripMenuItem1 = new ToolStripMenuItem();
            this.toolStripButton4 = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.toolStripButton6 = new ToolStripSplitButton();
            this.showOnlySelectedToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripButton5 = new ToolStripButton();
            this.toolStripSeparator8 = new ToolStripSeparator();
            this.mapToolStripButton = new ToolStripDropDownButton();
            this.ShowLocationStripButton = new ToolStripButton();
            this.fullScreenToolStripButton = new ToolStripButton();
            this.openToolStripButton1 = new ToolStripButton();
            this.saveToolStripButton1 = new ToolStripButton();
            this.toolStripButton1 = new ToolStripButton();
            this.exportToolStripSplitButton = new ToolStripSplitButton();
            this.exportToTrackLogFileToolStripMenuItem = new ToolStripMenuItem();
            this.exportToCSVFileToolStripMenuItem = new ToolStripMenuItem();
            this.exportToKMLFileToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripContainer.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer.ContentPanel.SuspendLayout();
            this.toolStripContainer.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.listToolStripContainer.ContentPanel.SuspendLayout();
            this.listToolStripContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logsDataGridView)).BeginInit();
            this.gridToolStripContainer.ContentPanel.SuspendLayout();
            this.gridToolStripContainer.TopToolStripPanel.SuspendLayout();
            this.gridToolStripContainer.SuspendLayout();
            this.loadPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.gridContextMenuStrip.SuspendLayout();
            this.gridToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer
            // 
            // 
            // toolStripContainer.BottomToolStripPanel
            // 
            this.toolStripContainer.BottomToolStripPanel.Controls.Add(this.statusStrip);
            // 
            // toolStripContainer.ContentPanel
            // 
            this.toolStripContainer.ContentPanel.Controls.Add(this.splitContainer);
            resources.ApplyResources(this.toolStripContainer.ContentPanel, "toolStripContainer.ContentPanel");
            resources.ApplyResources(this.toolStripContainer, "toolStripContainer");
            this.toolStripContainer.LeftToolStripPanelVisible = false;
            this.toolStripContainer.Name = "toolStripContainer";
            this.toolStripContainer.RightToolStripPanelVisible = false;
            this.toolStripContainer.TopToolStripPanelVisible = false;
            // 
            // statusStrip
            // 
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Items.AddRange(new ToolStripItem[] {
            this.toolStripProgressBar,
            this.progressStatusLabel,
            this.toolStripStatusStatusLabel,
            this.cancelStatusStripButton,
            this.infoStatusLabel});
            this.statusStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.RenderMode = ToolStripRenderMode.Professional;
            this.statusStrip.SizingGrip = false;
            // 
            // toolStripProgressBar
            // 
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            resources.ApplyResources(this.toolStripProgressBar, "toolStripProgressBar");
            // 
            // progressStatusLabel
            // 
            this.progressStatusLabel.Name = "progressStatusLabel";
            resources.ApplyResources(this.progressStatusLabel, "progressStatusLabel");
            // 
            // toolStripStatusStatusLabel
            // 
            this.toolStripStatusStatusLabel.Name = "toolStripStatusStatusLabel";
            resources.ApplyResources(this.toolStripStatusStatusLabel, "toolStripStatusStatusLabel");
            // 
            // cancelStatusStripButton
            // 
            resources.ApplyResources(this.cancelStatusStripButton, "cancelStatusStripButton");
            this.cancelStatusStripButton.Name = "cancelStatusStripButton";
            this.cancelStatusStripButton.Click += new EventHandler(this.cancelStatusStripButton_Click);
            // 
            // infoStatusLabel
            // 
            this.infoStatusLabel.Name = "infoStatusLabel";
            resources.ApplyResources(this.infoStatusLabel, "infoStatusLabel");
            // 
            // splitContainer
            // 
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.FixedPanel = FixedPanel.Panel1;
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.listToolStripContainer);
            this.splitContainer.Panel1Collapsed = true;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.gridToolStripContainer);
            // 
            // listToolStripContainer
            // 
            // 
            // listToolStripContainer.BottomToolStripPanel
            // 
            this.listToolStripContainer.BottomToolStripPanelVisible = false;
            // 
            // listToolStripContainer.ContentPanel
            // 
            this.listToolStripContainer.ContentPanel.Controls.Add(this.logsDataGridView);
            resources.ApplyResources(this.listToolStripContainer.ContentPanel, "listToolStripContainer.ContentPanel");
            resources.ApplyResources(this.listToolStripContainer, "listToolStripContainer");
            this.listToolStripContainer.LeftToolStripPanelVisible = false;
            this.listToolStripContainer.Name = "listToolStripContainer";
            this.listToolStripContainer.RightToolStripPanelVisible = false;
            // 
            // listToolStripContainer.TopToolStripPanel
            // 
            this.listToolStripContainer.TopToolStripPanelVisible = false;
            // 
            // logsDataGridView
            // 
            this.logsDataGridView.AllowUserToAddRows = false;
            this.logsDataGridView.AllowUserToResizeRows = false;
            this.logsDataGridView.BackgroundColor = SystemColors.Window;
            this.logsDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.logsDataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.LogName,
            this.LogCreated,
            this.LogLocations});
            resources.ApplyResources(this.logsDataGridView, "logsDataGridView");
            this.logsDataGridView.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.logsDataGridView.MultiSelect = false;
            this.logsDataGridView.Name = "logsDataGridView";
            this.logsDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // 
            // LogName
            // 
            this.LogName.DataPropertyName = "Name";
            this.LogName.Frozen = true;
            resources.ApplyResources(this.LogName, "LogName");
            this.LogName.MaxInputLength = 50;
            this.LogName.Name = "LogName";
            // 
            // LogCreated
            // 
            this.LogCreated.DataPropertyName = "CreatedLocalTime";
            this.LogCreated.Frozen = true;
            resources.ApplyResources(this.LogCreated, "LogCreated");
            this.LogCreated.Name = "LogCreated";
            this.LogCreated.ReadOnly = true;
            // 
            // LogLocations
            // 
            this.LogLocations.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.LogLocations.DataPropertyName = "Locations";
            resources.ApplyResources(this.LogLocations, "LogLocations");
            this.LogLocations.Name = "LogLocations";
            this.LogLocations.ReadOnly = true;
            // 
            // gridToolStripContainer
            // 
            // 
            // gridToolStripContainer.BottomToolStripPanel
            // 
            this.gridToolStripContainer.BottomToolStripPanelVisible = false;
            // 
            // gridToolStripContainer.ContentPanel
            // 
            this.gridToolStripContainer.ContentPanel.Controls.Add(this.loadPanel);
            this.gridToolStripContainer.ContentPanel.Controls.Add(this.dataGridView);
            resources.ApplyResources(this.gridToolStripContainer.ContentPanel, "gridToolStripContainer.ContentPanel");
            resources.ApplyResources(this.gridToolStripContainer, "gridToolStripContainer");
            this.gridToolStripContainer.LeftToolStripPanelVisible = false;
            this.gridToolStripContainer.Name = "gridToolStripContainer";
            this.gridToolStripContainer.RightToolStripPanelVisible = false;
            // 
            // gridToolStripContainer.TopToolStripPanel
            // 
            this.gridToolStripContainer.TopToolStripPanel.Controls.Add(this.gridFilterToolStrip);
            this.gridToolStripContainer.TopToolStripPanel.Controls.Add(this.gridToolStrip);
            this.gridToolStripContainer.TopToolStripPanel.Click += new EventHandler(this.gridToolStripContainer_TopToolStripPanel_Click);
            // 
            // loadPanel
            // 
            resources.ApplyResources(this.loadPanel, "loadPanel");
            this.loadPanel.BackColor = SystemColors.Window;
            this.loadPanel.Controls.Add(this.loadingLabel);
            this.loadPanel.Controls.Add(this.pictureBox1);
            this.loadPanel.Name = "loadPanel";
            // 
            // loadingLabel
            // 
            resources.ApplyResources(this.loadingLabel, "loadingLabel");
            this.loadingLabel.BackColor = Color.White;
            this.loadingLabel.Name = "loadingLabel";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = Color.White;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToOrderColumns = true;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.BackgroundColor = SystemColors.Window;
            this.dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.EntryDate,
            this.EntryLongitude,
            this.EntryLatitude,
            this.EntryAltitude,
            this.EntrySpeed,
            this.EntrySatellites,
            this.EntryCellId,
            this.EntryAngle,
            this.EntrySignalQuality,
            this.EntryOpCode,
            this.EntryHDOP,
            this.EntryVDOP,
            this.EntryPDOP,
            this.EntryBattery,
            this.EntryUSB,
            this.EntryLive,
            this.EntryTimeToFix});
            this.dataGridView.ContextMenuStrip = this.gridContextMenuStrip;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.NullValue = "-";
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.dataGridView.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.dataGridView, "dataGridView");
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            dataGridViewCellStyle2.NullValue = "-";
            this.dataGridView.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dataGridView_CellFormatting);
            this.dataGridView.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.dataGridView_DataBindingComplete);
            this.dataGridView.DoubleClick += new EventHandler(this.dataGridView_DoubleClick);
            // 
            // EntryDate
            // 
            this.EntryDate.DataPropertyName = LOCALDATE_PROPERTY;
            resources.ApplyResources(this.EntryDate, "EntryDate");
            this.EntryDate.Name = "EntryDate";
            this.EntryDate.ReadOnly = true;
            // 
            // EntryLongitude
            // 
            this.EntryLongitude.DataPropertyName = "Long";
            resources.ApplyResources(this.EntryLongitude, "EntryLongitude");
            this.EntryLongitude.Name = "EntryLongitude";
            this.EntryLongitude.ReadOnly = true;
            // 
            // EntryLatitude
            // 
            this.EntryLatitude.DataPropertyName = "Lat";
            resources.ApplyResources(this.EntryLatitude, "EntryLatitude");
            this.EntryLatitude.Name = "EntryLatitude";
            this.EntryLatitude.ReadOnly = true;
            // 
            // EntryAltitude
            // 
            this.EntryAltitude.DataPropertyName = "Alt";
            resources.ApplyResources(this.EntryAltitude, "EntryAltitude");
            this.EntryAltitude.Name = "EntryAltitude";
            this.EntryAltitude.ReadOnly = true;
            // 
            // EntrySpeed
            // 
            this.EntrySpeed.DataPropertyName = "Speed";
            resources.ApplyResources(this.EntrySpeed, "EntrySpeed");
            this.EntrySpeed.Name = "EntrySpeed";
            this.EntrySpeed.ReadOnly = true;
            // 
            // EntrySatellites
            // 
            this.EntrySatellites.DataPropertyName = "Satellites";
            resources.ApplyResources(this.EntrySatellites, "EntrySatellites");
            this.EntrySatellites.Name = "EntrySatellites";
            this.EntrySatellites.ReadOnly = true;
            // 
            // EntryCellId
            // 
            this.EntryCellId.DataPropertyName = "CellId";
            resources.ApplyResources(this.EntryCellId, "EntryCellId");
            this.EntryCellId.Name = "EntryCellId";
            this.EntryCellId.ReadOnly = true;
            // 
            // EntryAngle
            // 
            this.EntryAngle.DataPropertyName = "Angle";
            resources.ApplyResources(this.EntryAngle, "EntryAngle");
            this.EntryAngle.Name = "EntryAngle";
            this.EntryAngle.ReadOnly = true;
            // 
            // EntrySignalQuality
            // 
            this.EntrySignalQuality.DataPropertyName = "SignalQuality";
            resources.ApplyResources(this.EntrySignalQuality, "EntrySignalQuality");
            this.EntrySignalQuality.Name = "EntrySignalQuality";
            this.EntrySignalQuality.ReadOnly = true;
            // 
            // EntryOpCode
            // 
            this.EntryOpCode.DataPropertyName = "OperatorCode";
            resources.ApplyResources(this.EntryOpCode, "EntryOpCode");
            this.EntryOpCode.Name = "EntryOpCode";
            this.EntryOpCode.ReadOnly = true;
            // 
            // EntryHDOP
            // 
            this.EntryHDOP.DataPropertyName = "HDOP";
            resources.ApplyResources(this.EntryHDOP, "EntryHDOP");
            this.EntryHDOP.Name = "EntryHDOP";
            this.EntryHDOP.ReadOnly = true;
            // 
            // EntryVDOP
            // 
            this.EntryVDOP.DataPropertyName = "VDOP";
            resources.ApplyResources(this.EntryVDOP, "EntryVDOP");
            this.EntryVDOP.Name = "EntryVDOP";
            this.EntryVDOP.ReadOnly = true;
            // 
            // EntryPDOP
            // 
            this.EntryPDOP.DataPropertyName = "PDOP";
            resources.ApplyResources(this.EntryPDOP, "EntryPDOP");
            this.EntryPDOP.Name = "EntryPDOP";
            this.EntryPDOP.ReadOnly = true;
            // 
            // EntryBattery
            // 
            this.EntryBattery.DataPropertyName = "Battery";
            resources.ApplyResources(this.EntryBattery, "EntryBattery");
            this.EntryBattery.Name = "EntryBattery";
            this.EntryBattery.ReadOnly = true;
            // 
            // EntryUSB
            // 
            this.EntryUSB.DataPropertyName = "USB";
            resources.ApplyResources(this.EntryUSB, "EntryUSB");
            this.EntryUSB.Name = "EntryUSB";
            this.EntryUSB.ReadOnly = true;
            // 
            // EntryLive
            // 
            this.EntryLive.DataPropertyName = "Live";
            resources.ApplyResources(this.EntryLive, "EntryLive");
            this.EntryLive.Name = "EntryLive";
            this.EntryLive.ReadOnly = true;
            // 
            // EntryTimeToFix
            // 
            this.EntryTimeToFix.DataPropertyName = "TimetoFix";
            resources.ApplyResources(this.EntryTimeToFix, "EntryTimeToFix");
            this.EntryTimeToFix.Name = "EntryTimeToFix";
            this.EntryTimeToFix.ReadOnly = true;
            // 
            // gridContextMenuStrip
            // 
            this.gridContextMenuStrip.Items.AddRange(new ToolStripItem[] {
            this.showOnMapToolStripMenuItem,
            this.showSelectedEntriesOnMapToolStripMenuItem,
            this.exportSelectedToKMLFileToolStripMenuItem,
            this.toolStripSeparator2,
            this.clearMapToolStripMenuItem,
            this.toolStripSeparator7,
            this.colorizeToolStripMenuItem});
            this.gridContextMenuStrip.Name = "gridContextMenuStrip";
            resources.ApplyResources(this.gridContextMenuStrip, "gridContextMenuStrip");
            // 
            // showOnMapToolStripMenuItem
            // 
            this.showOnMapToolStripMenuItem.Name = "showOnMapToolStripMenuItem";
            resources.ApplyResources(this.showOnMapToolStripMenuItem, "showOnMapToolStripMenuItem");
            this.showOnMapToolStripMenuItem.Click += new EventHandler(this.showOnMapToolStripMenuItem_Click);
            // 
            // showSelectedEntriesOnMapToolStripMenuItem
            // 
            this.showSelectedEntriesOnMapToolStripMenuItem.Name = "showSelectedEntriesOnMapToolStripMenuItem";
            resources.ApplyResources(this.showSelectedEntriesOnMapToolStripMenuItem, "showSelectedEntriesOnMapToolStripMenuItem");
            this.showSelectedEntriesOnMapToolStripMenuItem.Click += new EventHandler(this.showSelectedEntriesOnMapToolStripMenuItem_Click);
            // 
            // exportSelectedToKMLFileToolStripMenuItem
            // 
            resources.ApplyResources(this.exportSelectedToKMLFileToolStripMenuItem, "exportSelectedToKMLFileToolStripMenuItem");
            this.exportSelectedToKMLFileToolStripMenuItem.Name = "exportSelectedToKMLFileToolStripMenuItem";
            this.exportSelectedToKMLFileToolStripMenuItem.Click += new EventHandler(this.exportSelectedToKMLFileToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // clearMapToolStripMenuItem
            // 
            this.clearMapToolStripMenuItem.Name = "clearMapToolStripMenuItem";
            resources.ApplyResources(this.clearMapToolStripMenuItem, "clearMapToolStripMenuItem");
            this.clearMapToolStripMenuItem.Click += new EventHandler(this.clearMapToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // colorizeToolStripMenuItem
            // 
            this.colorizeToolStripMenuItem.CheckOnClick = true;
            this.colorizeToolStripMenuItem.Name = "colorizeToolStripMenuItem";
            resources.ApplyResources(this.colorizeToolStripMenuItem, "colorizeToolStripMenuItem");
            this.colorizeToolStripMenuItem.Click += new EventHandler(this.colorizeToolStripMenuItem_Click);
            // 
            // gridFilterToolStrip
            // 
            resources.ApplyResources(this.gridFilterToolStrip, "gridFilterToolStrip");
            this.gridFilterToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.gridFilterToolStrip.Name = "gridFilterToolStrip";
            this.gridFilterToolStrip.RenderMode = ToolStripRenderMode.System;
            this.gridFilterToolStrip.Stretch = true;
            this.gridFilterToolStrip.ItemClicked += new ToolStripItemClickedEventHandler(this.gridFilterToolStrip_ItemClicked);
            // 
            // gridToolStrip
            // 
            resources.ApplyResources(this.gridToolStrip, "gridToolStrip");
            this.gridToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.gridToolStrip.Items.AddRange(new ToolStripItem[] {
            this.gpsToolStripDropDownButton,
            this.toolStripSeparator1,
            this.toolStripButton2,
            this.toolStripButton3,
            this.toolStripButton4,
            this.toolStripSeparator4,
            this.toolStripButton6,
            this.toolStripButton5,
            this.toolStripSeparator8,
            this.mapToolStripButton,
            this.ShowLocationStripButton,
            this.fullScreenToolStripButton,
            this.openToolStripButton1,
            this.saveToolStripButton1,
            this.toolStripButton1,
            this.exportToolStripSplitButton});
            this.gridToolStrip.Name = "gridToolStrip";
            this.gridToolStrip.RenderMode = ToolStripRenderMode.System;
            this.gridToolStrip.Stretch = true;
            // 
            // gpsToolStripDropDownButton
            // 
            this.gpsToolStripDropDownButton.DropDownItems.AddRange(new ToolStripItem[] {
            this.periodicalPointsToolStripMenuItem1,
            this.alarmPointsToolStripMenuItem1,
            this.toolStripSeparator5,
            this.clearPeriodicalPointsToolStripMenuItem,
            this.clearAlarmPointsToolStripMenuItem,
            this.toolStripSeparator6,
            this.clearAllPointsToolStripMenuItem});
            resources.ApplyResources(this.gpsToolStripDropDownButton, "gpsToolStripDropDownButton");
            this.gpsToolStripDropDownButton.Image = global::TracksLogsMenu.Properties.Resources.Webcontrol_Phonecall;
            this.gpsToolStripDropDownButton.Name = "gpsToolStripDropDownButton";
            // 
            // periodicalPointsToolStripMenuItem1
            // 
            this.periodicalPointsToolStripMenuItem1.Name = "periodicalPointsToolStripMenuItem1";
            resources.ApplyResources(this.periodicalPointsToolStripMenuItem1, "periodicalPointsToolStripMenuItem1");
            this.periodicalPointsToolStripMenuItem1.Click += new EventHandler(this.periodicalPointsToolStripMenuItem1_Click);
            // 
            // alarmPointsToolStripMenuItem1
            // 
            this.alarmPointsToolStripMenuItem1.Name = "alarmPointsToolStripMenuItem1";
            resources.ApplyResources(this.alarmPointsToolStripMenuItem1, "alarmPointsToolStripMenuItem1");
            this.alarmPointsToolStripMenuItem1.Click += new EventHandler(this.alarmPointsToolStripMenuItem1_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // clearPeriodicalPointsToolStripMenuItem
            // 
            this.clearPeriodicalPointsToolStripMenuItem.Name = "clearPeriodicalPointsToolStripMenuItem";
            resources.ApplyResources(this.clearPeriodicalPointsToolStripMenuItem, "clearPeriodicalPointsToolStripMenuItem");
            this.clearPeriodicalPointsToolStripMenuItem.Click += new EventHandler(this.clearPeriodicalPointsToolStripMenuItem_Click);
            // 
            // clearAlarmPointsToolStripMenuItem
            // 
            this.clearAlarmPointsToolStripMenuItem.Name = "clearAlarmPointsToolStripMenuItem";
            resources.ApplyResources(this.clearAlarmPointsToolStripMenuItem, "clearAlarmPointsToolStripMenuItem");
            this.clearAlarmPointsToolStripMenuItem.Click += new EventHandler(this.clearAlarmPointsToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // clearAllPointsToolStripMenuItem
            // 
            this.clearAllPointsToolStripMenuItem.Name = "clearAllPointsToolStripMenuItem";
            resources.ApplyResources(this.clearAllPointsToolStripMenuItem, "clearAllPointsToolStripMenuItem");
            this.clearAllPointsToolStripMenuItem.Click += new EventHandler(this.clearAllPointsToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = global::TracksLogsMenu.Properties.Resources.open1;
            resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.ShowDropDownArrow = false;
            this.toolStripButton2.Click += new EventHandler(this.openToolStripButton_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DropDownItems.AddRange(new ToolStripItem[] {
            this.saveToStorageToolStripMenuItem,
            this.toolStripMenuItem1,
            this.toTrackLogFileToolStripMenuItem,
            this.saveToToolStripMenuItem,
            this.saveToToolStripMenuItem1});
            resources.ApplyResources(this.toolStripButton3, "toolStripButton3");
            this.toolStripButton3.Image = global::TracksLogsMenu.Properties.Resources.save1;
            this.toolStripButton3.Name = "toolStripButton3";
            // 
            // saveToStorageToolStripMenuItem
            // 
            this.saveToStorageToolStripMenuItem.Name = "saveToStorageToolStripMenuItem";
            resources.ApplyResources(this.saveToStorageToolStripMenuItem, "saveToStorageToolStripMenuItem");
            this.saveToStorageToolStripMenuItem.Click += new EventHandler(this.saveToStorageToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // toTrackLogFileToolStripMenuItem
            // 
            this.toTrackLogFileToolStripMenuItem.Name = "toTrackLogFileToolStripMenuItem";
            resources.ApplyResources(this.toTrackLogFileToolStripMenuItem, "toTrackLogFileToolStripMenuItem");
            this.toTrackLogFileToolStripMenuItem.Click += new EventHandler(this.exportToTrackLogFileToolStripMenuItem_Click);
            // 
            // saveToToolStripMenuItem
            // 
            this.saveToToolStripMenuItem.Name = "saveToToolStripMenuItem";
            resources.ApplyResources(this.saveToToolStripMenuItem, "saveToToolStripMenuItem");
            this.saveToToolStripMenuItem.Click += new EventHandler(this.exportToCSVFileToolStripMenuItem_Click);
            // 
            // saveToToolStripMenuItem1
            // 
            this.saveToToolStripMenuItem1.Name = "saveToToolStripMenuItem1";
            resources.ApplyResources(this.saveToToolStripMenuItem1, "saveToToolStripMenuItem1");
            this.saveToToolStripMenuItem1.Click += new EventHandler(this.exportToKMLFileToolStripMenuItem_Click);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButton4.Image = global::TracksLogsMenu.Properties.Resources.kml;
            resources.ApplyResources(this.toolStripButton4, "toolStripButton4");
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Click += new EventHandler(this.toolStripButton4_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.DropDownItems.AddRange(new ToolStripItem[] {
            this.showOnlySelectedToolStripMenuItem});
            this.toolStripButton6.Image = global::TracksLogsMenu.Properties.Resources.showtr;
            resources.ApplyResources(this.toolStripButton6, "toolStripButton6");
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.ButtonClick += new EventHandler(this.showOnMapToolStripMenuItem_Click);
            // 
            // showOnlySelectedToolStripMenuItem
            // 
            this.showOnlySelectedToolStripMenuItem.Name = "showOnlySelectedToolStripMenuItem";
            resources.ApplyResources(this.showOnlySelectedToolStripMenuItem, "showOnlySelectedToolStripMenuItem");
            this.showOnlySelectedToolStripMenuItem.Click += new EventHandler(this.showSelectedEntriesOnMapToolStripMenuItem_Click);
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.Image = global::TracksLogsMenu.Properties.Resources.delpoint;
            resources.ApplyResources(this.toolStripButton5, "toolStripButton5");
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Click += new EventHandler(this.clearMapToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // mapToolStripButton
            // 
            this.mapToolStripButton.Image = global::TracksLogsMenu.Properties.Resources.map;
            resources.ApplyResources(this.mapToolStripButton, "mapToolStripButton");
            this.mapToolStripButton.Name = "mapToolStripButton";
            this.mapToolStripButton.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.mapToolStripButton_DropDownItemClicked);
            // 
            // ShowLocationStripButton
            // 
            this.ShowLocationStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.ShowLocationStripButton.Image = global::TracksLogsMenu.Properties.Resources.showloc;
            resources.ApplyResources(this.ShowLocationStripButton, "ShowLocationStripButton");
            this.ShowLocationStripButton.Name = "ShowLocationStripButton";
            this.ShowLocationStripButton.Click += new EventHandler(this.ShowLocationStripButton_Click);
            // 
            // fullScreenToolStripButton
            // 
            this.fullScreenToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.fullScreenToolStripButton.Image = global::TracksLogsMenu.Properties.Resources.fullscr;
            resources.ApplyResources(this.fullScreenToolStripButton, "fullScreenToolStripButton");
            this.fullScreenToolStripButton.Name = "fullScreenToolStripButton";
            this.fullScreenToolStripButton.Click += new EventHandler(this.fullScreenToolStripButton_Click);
            // 
            // openToolStripButton1
            // 
            resources.ApplyResources(this.openToolStripButton1, "openToolStripButton1");
            this.openToolStripButton1.Name = "openToolStripButton1";
            this.openToolStripButton1.Click += new EventHandler(this.openToolStripButton_Click);
            // 
            // saveToolStripButton1
            // 
            this.saveToolStripButton1.DisplayStyle = ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.saveToolStripButton1, "saveToolStripButton1");
            this.saveToolStripButton1.Name = "saveToolStripButton1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.CheckOnClick = true;
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Click += new EventHandler(this.toolStripButton1_Click);
            // 
            // exportToolStripSplitButton
            // 
            this.exportToolStripSplitButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.exportToolStripSplitButton.DropDownItems.AddRange(new ToolStripItem[] {
            this.exportToTrackLogFileToolStripMenuItem,
            this.exportToCSVFileToolStripMenuItem,
            this.exportToKMLFileToolStripMenuItem});
            this.exportToolStripSplitButton.Image = global::TracksLogsMenu.Properties.Resources.kml;
            resources.ApplyResources(this.exportToolStripSplitButton, "exportToolStripSplitButton");
            this.exportToolStripSplitButton.Name = "exportToolStripSplitButton";
            this.exportToolStripSplitButton.ButtonClick += new EventHandler(this.exportToolStripSplitButton_ButtonClick);
            // 
            // exportToTrackLogFileToolStripMenuItem
            // 
            this.exportToTrackLogFileToolStripMenuItem.Name = "exportToTrackLogFileToolStripMenuItem";
            resources.ApplyResources(this.exportToTrackLogFileToolStripMenuItem, "exportToTrackLogFileToolStripMenuItem");
            this.exportToTrackLogFileToolStripMenuItem.Click += new EventHandler(this.exportToTrackLogFileToolStripMenuItem_Click);
            // 
            // exportToCSVFileToolStripMenuItem
            // 
            this.exportToCSVFileToolStripMenuItem.Name = "exportToCSVFileToolStripMenuItem";
            resources.ApplyResources(this.exportToCSVFileToolStripMenuItem, "exportToCSVFileToolStripMenuItem");
            this.exportToCSVFileToolStripMenuItem.Click += new EventHandler(this.exportToCSVFileToolStripMenuItem_Click);
            // 
            // exportToKMLFileToolStripMenuItem
            // 
            this.exportToKMLFileToolStripMenuItem.Name = "exportToKMLFileToolStripMenuItem";
            resources.ApplyResources(this.exportToKMLFileToolStripMenuItem, "exportToKMLFileToolStripMenuItem");
            this.exportToKMLFileToolStripMenuItem.Click += new EventHandler(this.exportToKMLFileToolStripMenuItem_Click);
            // 
            // LogsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripContainer);
            this.DockAreas = DockAreas.Document;
            this.MinimizeBox = false;
            this.Name = "LogsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new FormClosingEventHandler(this.LogsForm_FormClosing);
            this.Load += new EventHandler(this.LogsForm_Load);
            this.VisibleChanged += new EventHandler(this.LogsForm_VisibleChanged);
            this.toolStripContainer.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer.ContentPanel.ResumeLayout(false);
            this.toolStripContainer.ResumeLayout(false);
            this.toolStripContainer.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.listToolStripContainer.ContentPanel.ResumeLayout(false);
            this.listToolStripContainer.ResumeLayout(false);
            this.listToolStripContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logsDataGridView)).EndInit();
            this.gridToolStripContainer.ContentPanel.ResumeLayout(false);
            this.gridToolStripContainer.TopToolStripPanel.ResumeLayout(false);
            this.gridToolStripContainer.TopToolStripPanel.PerformLayout();
            this.gridToolStripContainer.ResumeLayout(false);
            this.gridToolStripContainer.PerformLayout();
            this.loadPanel.ResumeLayout(false);
            this.loadPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.gridContextMenuStrip.ResumeLayout(false);
            this.gridToolStrip.ResumeLayout(false);
            this.gridToolStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        private IContainer components;
        private ToolStripContainer toolStripContainer;
        private StatusStrip statusStrip;
        private SplitContainer splitContainer;
        private ToolStripContainer gridToolStripContainer;
        private ToolStrip gridToolStrip;
        private ToolStripContainer listToolStripContainer;
        private ToolStripButton toolStripButton1;
        private ToolStripSeparator toolStripSeparator1;

        private DataGridView logsDataGridView;
        private PictureBox pictureBox1;
        private Panel loadPanel;
        private Label loadingLabel;
        private ToolStripProgressBar toolStripProgressBar;
        private ToolStripStatusLabel progressStatusLabel;
        /// <summary>
        /// This field and the picker, checkbox and filter button fields below are created in the
        /// constructor rather than in InitializeComponent.
        /// </summary>
        private ToolStripNumericUpDown minDistNumericUpDown;


        private ToolStripDateTimePicker fromDateToolStripPicker;
        private ToolStripDateTimePicker fromTimeToolStripPicker;
        private ToolStripDateTimePicker toDateToolStripPicker;
        private ToolStripDateTimePicker toTimeToolStripPicker;
        private ToolStripCheckBox localTimeToolStripCheckBox;
        private ToolStripButton applyFilterToolStripButton;
        private ToolStripButton resetFilterToolStripButton;
        private ToolStripButton openToolStripButton1;
        /// <summary>
        /// Has no Click handler; only its Enabled state is managed, by the filter handlers and
        /// SetLoadingState.
        /// </summary>
        private ToolStripButton saveToolStripButton1;
        private ToolStrip gridFilterToolStrip;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSplitButton exportToolStripSplitButton;
        private ToolStripMenuItem exportToTrackLogFileToolStripMenuItem;
        private ToolStripMenuItem exportToCSVFileToolStripMenuItem;
        private ToolStripMenuItem exportToKMLFileToolStripMenuItem;
        private ToolStripDropDownButton gpsToolStripDropDownButton;
        private ToolStripMenuItem periodicalPointsToolStripMenuItem1;
        private ToolStripMenuItem alarmPointsToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem clearPeriodicalPointsToolStripMenuItem;
        private ToolStripMenuItem clearAlarmPointsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem clearAllPointsToolStripMenuItem;
        private ToolStripStatusLabel toolStripStatusStatusLabel;
        private ContextMenuStrip gridContextMenuStrip;
        private ToolStripMenuItem showOnMapToolStripMenuItem;
        private ToolStripMenuItem showSelectedEntriesOnMapToolStripMenuItem;
        private StatusStripButton cancelStatusStripButton;

        private DataGridViewTextBoxColumn LogName;
        private DataGridViewTextBoxColumn LogCreated;
        private DataGridViewTextBoxColumn LogLocations;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem colorizeToolStripMenuItem;
        private ToolStripMenuItem clearMapToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripStatusLabel infoStatusLabel;
        private ToolStripMenuItem exportSelectedToKMLFileToolStripMenuItem;
        private ToolStripDropDownButton mapToolStripButton;
        private ToolStripDropDownButton toolStripButton2;
        /// <summary>
        /// The save drop-down; dataGridView_DataBindingComplete enables it only while the grid has
        /// rows.
        /// </summary>
        private ToolStripDropDownButton toolStripButton3;
        private ToolStripMenuItem saveToStorageToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem toTrackLogFileToolStripMenuItem;
        private ToolStripMenuItem saveToToolStripMenuItem;
        private ToolStripMenuItem saveToToolStripMenuItem1;
        private ToolStripButton toolStripButton4;
        private ToolStripButton fullScreenToolStripButton;
        private ToolStripButton ShowLocationStripButton;
        private ToolStripButton toolStripButton5;
        private ToolStripSeparator toolStripSeparator8;
        private DataGridViewTextBoxColumn EntryDate;
        private DataGridViewTextBoxColumn EntryLongitude;
        private DataGridViewTextBoxColumn EntryLatitude;
        private DataGridViewTextBoxColumn EntryAltitude;
        private DataGridViewTextBoxColumn EntrySpeed;
        private DataGridViewTextBoxColumn EntrySatellites;
        private DataGridViewTextBoxColumn EntryCellId;
        private DataGridViewTextBoxColumn EntryAngle;
        private DataGridViewTextBoxColumn EntrySignalQuality;
        private DataGridViewTextBoxColumn EntryOpCode;
        private DataGridViewTextBoxColumn EntryHDOP;
        private DataGridViewTextBoxColumn EntryVDOP;
        private DataGridViewTextBoxColumn EntryPDOP;
        private DataGridViewTextBoxColumn EntryBattery;
        private DataGridViewTextBoxColumn EntryUSB;
        private DataGridViewTextBoxColumn EntryLive;
        private DataGridViewTextBoxColumn EntryTimeToFix;
        private ToolStripSplitButton toolStripButton6;
        private ToolStripMenuItem showOnlySelectedToolStripMenuItem;
        /// <summary>
        /// The entry grid, bound to LogEntryListControler.ListBindingSource, with IO-pair columns
        /// added and removed at run time by ReInitializeGridColumns.
        /// </summary>
        private DataGridView dataGridView;

        #endregion Designer Code
    }
}
