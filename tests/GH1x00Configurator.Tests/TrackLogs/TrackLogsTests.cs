extern alias exe;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GH1x00Configurator.Common.GUI.Conn;
using GH1x00Configurator.Common.Mapping;
using GH1x00Configurator.Common.Plugins;
using GH1x00Configurator.Common.DeviceUtils;
using GH1x00Configurator.GPS;
using GH1x00Configurator.Tests.Gps;
using Jalterex.Mapping;
using TracksLogsMenu;
using Xunit;
using PanelLogInfo = exe::GH1x00Configurator.GUI.PanelLogInfo;
using static GH1x00Configurator.Tests.TestEnvironment;

namespace GH1x00Configurator.Tests.TrackLogs
{
    /// <summary>
    /// The Monitoring plugin as MainForm holds it: one plugin on one UI thread for the whole run, its
    /// panel shown in a window, message boxes and dialogs answered the way a user would.
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// The text of every message box answered, in order. Tests clear it before acting.
        /// </summary>
        public static readonly List<string> Messages = new List<string>();
        /// <summary>
        /// What the answerer types into the next file, name or PIN dialog.
        /// </summary>
        public static string NextFileName, NextName, NextPin;
        public static TracksLogsMenu.TracksLogsMenu Plugin;
        public static LogsForm Logs;
        public static TestMainForm Main = new TestMainForm();
        /// <summary>
        /// Null until the first Run. After that, all UI work runs on its thread.
        /// </summary>
        private static Control _invoker;

        public static T Run<T>(Func<T> body)
        {
            if (_invoker == null)
            {
                var ready = new ManualResetEvent(false);
                var thread = new Thread(() =>
                {
                    _invoker = new Control();
                    _invoker.CreateControl();
                    // Every 100 ms the timer answers open modal dialogs. A dialog left open would
                    // block the UI thread inside Invoke, and the test thread with it.
                    new System.Windows.Forms.Timer { Interval = 100, Enabled = true }.Tick += (s, e) => Answer();
                    // Set only after the control has its handle, so Invoke can be used once the
                    // wait ends.
                    ready.Set();
                    Application.Run();
                }) { IsBackground = true };
                // Windows Forms dialogs need a single-threaded apartment.
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                ready.WaitOne();
                // _invoker is set by now, so this nested call goes straight to Invoke and builds
                // the plugin on the UI thread.
                Run(Start);
            }
            return (T)_invoker.Invoke((Func<T>)(() =>
            {
                // Mono sends every WindowsFormsSynchronizationContext post to the first thread that made a
                // control (here another test's): the plugin's completions must come back to its own thread.
                WindowsFormsSynchronizationContext.AutoInstall = false;
                SynchronizationContext.SetSynchronizationContext(new UiContext());
                try
                {
                    return body();
                }
                finally
                {
                    // Restored so controls made outside Run keep the default behaviour.
                    WindowsFormsSynchronizationContext.AutoInstall = true;
                }
            }));
        }

        private sealed class UiContext : SynchronizationContext
        {
            /// <summary>
            /// Post returns at once; Send waits for the callback to finish.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state)
            {
                _invoker.BeginInvoke(d, state);
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                _invoker.Invoke(d, state);
            }
        }

        public static void Run(Action body)
        {
            Run(() => { body(); return 0; });
        }

        private static void Start()
        {
            // The connection handler is configured once per process.
            if (ConnHandler.TrackerConnHandler == null)
                ConnHandler.Configure(new DeviceAwareForm());
            // Maps are controls of the thread that made them: the plugin's are made on this one.
            MapsManager.Default.MapsLog.Clear();
            Plugin = new TracksLogsMenu.TracksLogsMenu();
            Plugin.MainForm = Main;
            var host = new Form { Size = new Size(900, 700) };
            PluginsUserControl panel = Plugin.MenuItems["Monitoring"];
            panel.Dock = DockStyle.Fill;
            host.Controls.Add(panel);
            host.Show();
            // LogsForm is a single instance, and the tests reach it through Logs.
            Logs = LogsForm.Instance;
        }

        /// <summary>Waits on the UI thread, handling its messages, until the condition holds.</summary>
        public static void Pump(Func<bool> done)
        {
            // The 30 second limit makes a condition that never holds fail the assertion rather
            // than hang.
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done());
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(target, args.Length == 0 ? new object[] { target, EventArgs.Empty } : args);
        }

        public static DataGridView Grid
        {
            get { return Field<DataGridView>(Logs, "dataGridView"); }
        }

        private static IEnumerable<Control> All(Control c)
        {
            // Every descendant, each parent before its children.
            return c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(All(k)));
        }

        /// <summary>Answers the modal dialog the code has opened.</summary>
        private static void Answer()
        {
            // Copied because answering can close forms and change OpenForms during the loop.
            foreach (Form form in new ArrayList(Application.OpenForms))
            {
                // Only modal forms are answered. Tag marks those already answered, since this runs
                // on every tick.
                if (!form.Modal || form.Tag != null)
                    continue;
                string type = form.GetType().Name;
                if (type == "MessageBoxForm")
                {
                    form.Tag = true;
                    Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
                    // Yes where the box offers it, otherwise OK.
                    form.DialogResult = All(form).Any(c => c.Text == "Yes") ? DialogResult.Yes : DialogResult.OK;
                }
                else if (type == "DialogForm")
                {
                    form.Tag = true;
                    // Only plain editable combo boxes: the file name box.
                    foreach (ComboBox box in All(form).OfType<ComboBox>().Where(c => c.DropDownStyle == ComboBoxStyle.DropDown && c.GetType() == typeof(ComboBox)))
                        box.Text = NextFileName;
                    Button button = All(form).OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open");
                    // Posted, so the click runs from the dialog's own message loop after this tick
                    // returns.
                    form.BeginInvoke((Action)button.PerformClick);
                }
                else if (type == "FormNameLog")
                {
                    // No Tag is set here. If a name is rejected and the form stays open, a later
                    // tick finds NextName cleared and cancels it.
                    if (NextName == null)
                    {
                        form.DialogResult = DialogResult.Cancel;
                        continue;
                    }
                    form.Controls["nameTextBox"].Text = NextName;
                    NextName = null;
                    form.BeginInvoke((Action)((Button)form.Controls["okButton"]).PerformClick);
                }
                else if (type == "EnterGHPinForm" || type == "RenameForm")
                {
                    form.Tag = true;
                    // The first text box takes the new name or the PIN.
                    All(form).OfType<TextBox>().First().Text = type == "RenameForm" ? NextName : NextPin;
                    form.DialogResult = DialogResult.OK;
                }
            }
        }
    }

    /// <summary>The main window as the plugin sees it.</summary>
    internal sealed class TestMainForm : IMainForm
    {
        public event EventHandler ConfigurationReceived, SendConfigurationEventHaldler, NeedConfigEventHandler, InFullScreen,
            ChangeSelectedLog, SaveAllConfigurationsEvent, GetAllConfigurationsEvent, LoadAllConfigurationsEvent,
            LoadAllConfigurationsFromCmdLineEvent, SaveAllChangesToConfigurationsEvent, DisconnectWhenDeviceRemoved, GetGeoZones;

        public int LogsPanelReloads;

        /// <summary>What MainForm does when its list of saved logs picks one: the sender is "path;showPoints".</summary>
        public void OnLogsSelectChanged(object sender, EventArgs e)
        {
            ChangeSelectedLog(sender, e);
        }

        public void InMapMode(bool show) { }
        public void FullScreen() { }
        public void WorkScreen() { }
        public void SetEnableLogPanel(bool enabled) { }
        public bool ReadConfiguration() { return true; }
        public void OnRefreshInReport() { }
        public string[] GetCommandLineArgs() { return new string[0]; }
        public void ShowOnMap(Pushpin pushpin) { }
        /// <summary>
        /// Counted so a test can see that saving reloaded the logs list.
        /// </summary>
        public void RelodeLogsPanel() { LogsPanelReloads++; }
        public bool IsDeviceConnected() { return GpsSerialPort.Instance.IsConnected; }
    }

    [Collection(TestEnvironment.Name)]
    public class TrackLogsTests : IClassFixture<TrackerSimFixture>
    {
        /// <summary>
        /// Number of track points the fixture's tracker holds.
        /// </summary>
        private const int Points = 5;
        private readonly TrackerSimFixture _sim;
        private readonly GpsSerialPort _port = GpsSerialPort.Instance;

        public TrackLogsTests(TrackerSimFixture sim)
        {
            _sim = sim;
            // The port is one instance for the whole process. It is reconnected only when another
            // test moved or closed it.
            if (_port.PortName != sim.PortName || !_port.IsConnected)
            {
                _port.Disconnect();
                _port.PortName = sim.PortName;
                Assert.True(_port.Connect());
            }
            Ui.Messages.Clear();
        }

        private int ReadFromDevice(string menuItem)
        {
            Ui.Messages.Clear();
            // Reading needs the PIN to be set on the port first.
            Assert.True(_port.SetPin(TrackerSimFixture.Password));
            return Ui.Run(() =>
            {
                Ui.Call(Ui.Logs, menuItem);
                return Ui.Grid.Rows.Count;
            });
        }

        private static IInterMap LogMap
        {
            get { return MapsManager.Default.MapsLog["Panel"]; }
        }

        private static int Count(string field)
        {
            // _polylines and _pushpins are the map's private dictionaries of drawn items.
            return Field<IDictionary>(LogMap, field).Count;
        }

        [Fact]
        public void ReadFromDevice_FillsTheGridAndColoursRowsBySpeed()
        {
            Assert.Equal(Points, ReadFromDevice("periodicalPointsToolStripMenuItem1_Click"));
            Assert.Empty(Ui.Messages);

            Color[] colours = Ui.Run(() =>
            {
                Ui.Call(Ui.Logs, "colorizeToolStripMenuItem_Click");
                // A point without a speed is left uncoloured.
                DataRowView last = (DataRowView)((BindingSource)Ui.Grid.DataSource)[Points - 1];
                // The last row loses its speed so the uncoloured case is checked.
                last["Speed"] = DBNull.Value;
                last.EndEdit();
                return Enumerable.Range(0, Points).Select(row =>
                {
                    var e = new DataGridViewCellFormattingEventArgs(0, row, DateTime.Now, typeof(string), new DataGridViewCellStyle());
                    Ui.Call(Ui.Logs, "dataGridView_CellFormatting", Ui.Grid, e);
                    return e.CellStyle.BackColor;
                }).ToArray();
            });
            // The stand-in walks at 3, 4, 5, 6, 7 km/h: up to 5 is the stopped (green) class.
            Assert.Equal(new[] { Color.LightGreen, Color.LightGreen, Color.LightGreen, Color.LightYellow, Color.Empty }, colours);
            // Switched back off so later tests see an uncoloured grid.
            Ui.Run(() => Ui.Call(Ui.Logs, "colorizeToolStripMenuItem_Click"));
        }

        [Fact]
        public void ClearLogs_AsksForThePinAndClearsTheDevice()
        {
            _port.Restart();
            // After the restart the clear asks for the PIN, which the answerer types.
            Ui.NextPin = TrackerSimFixture.Password;
            Ui.Run(() => Ui.Call(Ui.Logs, "clearAlarmPointsToolStripMenuItem_Click"));
            Assert.Equal(new[] { "Clear the track logs on the device?", "Done." }, Ui.Messages);

            ReadFromDevice("alarmPointsToolStripMenuItem1_Click");
            // The logs are empty after the clear, so reading gives only the error message.
            Assert.Contains("could not be read", Assert.Single(Ui.Messages));
        }

        [Fact]
        public void SaveToTrackLogs_ThenRenamedAndPickedInTheLogList_IsOpened()
        {
            ReadFromDevice("periodicalPointsToolStripMenuItem1_Click");
            string saved = Path.Combine(GpsSerialPort.GetAppMyDocumentsRoot(), "TrackLogs", "trip1.xml");
            string renamed = Path.Combine(GpsSerialPort.GetAppMyDocumentsRoot(), "TrackLogs", "trip2.xml");
            // Files from earlier runs are removed first, so the first save does not hit the
            // "exists" message.
            File.Delete(saved);
            File.Delete(renamed);
            int reloads = Ui.Main.LogsPanelReloads;

            Ui.NextName = "trip1";
            // Saving finishes later, so Pump waits for "Done.".
            Ui.Run(() => { Ui.Call(Ui.Logs, "saveToStorageToolStripMenuItem_Click"); Ui.Pump(() => Ui.Messages.Contains("Done.")); });
            Assert.True(File.Exists(saved));
            Assert.Equal(reloads + 1, Ui.Main.LogsPanelReloads);

            Ui.NextName = "trip1";
            Ui.Run(() => Ui.Call(Ui.Logs, "saveToStorageToolStripMenuItem_Click"));
            Ui.NextName = " ";
            Ui.Run(() => Ui.Call(Ui.Logs, "saveToStorageToolStripMenuItem_Click"));
            // A name of only blanks counts as empty.
            Assert.Equal(new[] { "Done.", "A log with this name exists. Enter a different name.", "The name is empty. Enter a name." }, Ui.Messages);

            // The main window's list of saved logs: the log by its file name, renamed there, then picked.
            string[] shown = null;
            int rows = Ui.Run(() =>
            {
                var logs = new PanelLogInfo();
                new Form { Controls = { logs } }.Show();
                logs.LogsSelectChanged += Ui.Main.OnLogsSelectChanged;
                DataGridView list = Field<DataGridView>(logs, "logsDataGridView");
                DataGridViewRow row = list.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Path"].Value == saved);
                string before = row.Cells["NameLog"].Value + " " + row.Cells["Date"].Value;
                list.ClearSelection();
                row.Selected = true;
                Ui.NextName = "trip2";
                Ui.Call(logs, "renameToolStripMenuItem_Click");
                shown = new[] { before, row.Cells["NameLog"].Value + " " + row.Cells["Date"].Value };
                // Cleared so the wait below sees the picked log's rows, not the rows already
                // shown.
                Ui.Grid.DataSource = null;
                Ui.Call(logs, "toolStripMenuItemShowTrackPoints_Click");
                Ui.Pump(() => Ui.Grid.Rows.Count > 0);
                return Ui.Grid.Rows.Count;
            });
            // The list shows the short date of the file's creation, and renaming keeps it.
            string date = File.GetCreationTime(renamed).Date.GetDateTimeFormats('d')[0];
            Assert.Equal(new[] { "trip1 " + date, "trip2 " + date }, shown);
            Assert.False(File.Exists(saved));
            Assert.Equal(Points, rows);
        }

        [Fact]
        public void Export_XmlCsvAndKml_AreReadBack()
        {
            ReadFromDevice("periodicalPointsToolStripMenuItem1_Click");
            string folder = Path.Combine(TestEnvironment.CommonDocuments, "export");
            Directory.CreateDirectory(folder);
            Func<string, string, string> export = (method, name) =>
            {
                Ui.Messages.Clear();
                Ui.NextFileName = Path.Combine(folder, name);
                Ui.Run(() => { Ui.Call(Ui.Logs, method); Ui.Pump(() => Ui.Messages.Contains("Done.")); });
                // A name without an extension is saved with ".xml" added.
                return File.ReadAllText(Ui.NextFileName + (name.Contains(".") ? "" : ".xml"));
            };

            string csv = export("exportToCSVFileToolStripMenuItem_Click", "track.csv");
            // A header line plus one line per point.
            Assert.Equal(Points + 1, csv.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Length);
            Assert.Contains(",54.6903,", csv);
            Assert.Equal(Points, CountOf(export("exportToKMLFileToolStripMenuItem_Click", "track.kml"), "<Point>"));
            // Only rows 1 and 2 are selected, so only they are exported.
            Ui.Run(() => { Ui.Grid.ClearSelection(); Ui.Grid.Rows[1].Selected = Ui.Grid.Rows[2].Selected = true; });
            Assert.Equal(2, CountOf(export("exportSelectedToKMLFileToolStripMenuItem_Click", "selected.kml"), "<Point>"));
            export("exportToTrackLogFileToolStripMenuItem_Click", "track");

            Ui.NextFileName = Path.Combine(folder, "track.xml");
            int rows = Ui.Run(() =>
            {
                // Cleared so the wait sees the opened file's rows.
                Ui.Grid.DataSource = null;
                Ui.Call(Ui.Logs, "openToolStripButton_Click");
                Ui.Pump(() => Ui.Grid.Rows.Count > 0);
                return Ui.Grid.Rows.Count;
            });
            Assert.Equal(Points, rows);
        }

        private static int CountOf(string text, string part)
        {
            // Removed length divided by part length: five "<Point>" of 7 characters remove 35, and
            // 35 / 7 = 5.
            return (text.Length - text.Replace(part, string.Empty).Length) / part.Length;
        }

        [Fact]
        public void Filter_ByDateTimeAndMinimumDistance_WithLocalTimeSwitch()
        {
            ReadFromDevice("periodicalPointsToolStripMenuItem1_Click");
            Func<DateTime, DateTime, int, string> filter = (from, to, metres) => Ui.Run(() =>
            {
                // The same value goes to the date and the time picker; each takes its own part.
                foreach (string picker in new[] { "fromDateToolStripPicker", "fromTimeToolStripPicker" })
                    Field<Jalterex.Windows.Forms.ToolStripDateTimePicker>(Ui.Logs, picker).Value = from;
                foreach (string picker in new[] { "toDateToolStripPicker", "toTimeToolStripPicker" })
                    Field<Jalterex.Windows.Forms.ToolStripDateTimePicker>(Ui.Logs, picker).Value = to;
                // The distance is typed into the box.
                Field<Jalterex.Windows.Forms.ToolStripNumericUpDown>(Ui.Logs, "minDistNumericUpDown").NumericUpDownControl.Controls.OfType<TextBox>().Single().Text = metres.ToString();
                Ui.Call(Ui.Logs, "ApplyFilterToolStripButton_Click");
                return Ui.Grid.Rows.Count + " " + Field<ToolStripStatusLabel>(Ui.Logs, "infoStatusLabel").Text;
            });
            // With local time off the grid uses the Date column, so the filter bounds are in UTC.
            DateTime now = DateTime.UtcNow;

            Ui.Run(() => Field<Jalterex.Windows.Forms.ToolStripCheckBox>(Ui.Logs, "localTimeToolStripCheckBox").Checked = false);
            Assert.Equal("Date", Ui.Run(() => Ui.Grid.Columns["EntryDate"].DataPropertyName));
            Assert.Equal("5 Track points: 5 of 5", filter(now.AddHours(-1), now.AddHours(1), 0));
            // A minimum distance of 100 m drops two of the five points.
            Assert.Equal("3 Track points: 3 of 5", filter(now.AddHours(-1), now.AddHours(1), 100));
            // Only points timed inside the window count, here three.
            Assert.Equal("3 Track points: 3 of 5", filter(now.AddMinutes(-Points - 1), now.AddMinutes(-3), 0));
            Assert.Equal("0 Track points: 0 of 5", filter(now.AddDays(-2), now.AddDays(-1), 0));

            Ui.Run(() => Field<Jalterex.Windows.Forms.ToolStripCheckBox>(Ui.Logs, "localTimeToolStripCheckBox").Checked = true);
            Assert.Equal("LocalDate", Ui.Run(() => Ui.Grid.Columns["EntryDate"].DataPropertyName));
            Assert.Equal("Track points: 5", Ui.Run(() =>
            {
                // Resetting the filter leaves only the total in the label.
                Ui.Call(Ui.Logs, "ResetFilterToolStripButton_Click");
                return Field<ToolStripStatusLabel>(Ui.Logs, "infoStatusLabel").Text;
            }));
        }

        [Fact]
        public void Map_ShowsTheTrackAndTheSelectedPointsAndIsCleared()
        {
            ReadFromDevice("periodicalPointsToolStripMenuItem1_Click");
            Ui.Run(() =>
            {
                // Cleared first so the counts reflect only this test.
                Ui.Call(Ui.Logs, "clearMapToolStripMenuItem_Click");
                Ui.Call(Ui.Logs, "showOnMapToolStripMenuItem_Click");
                // The track is drawn later, as one polyline.
                Ui.Pump(() => Count("_polylines") == 1);
                Ui.Grid.ClearSelection();
                Ui.Grid.Rows[0].Selected = Ui.Grid.Rows[4].Selected = true;
                Ui.Call(Ui.Logs, "showSelectedEntriesOnMapToolStripMenuItem_Click");
            });
            // Each selected row becomes one pushpin.
            Assert.Equal(2, Count("_pushpins"));

            Ui.Run(() => Ui.Call(Ui.Logs, "clearMapToolStripMenuItem_Click"));
            Assert.Equal(new[] { 0, 0 }, new[] { Count("_polylines"), Count("_pushpins") });
        }

        [Fact]
        public void ShowLocation_PutsATypedPositionOnTheMapAndMarksBadInput()
        {
            string[] errors = Ui.Run(() =>
            {
                Ui.Call(Ui.Logs, "ShowLocationStripButton_Click");
                ShowLocation form = ShowLocation.Default;
                TextBox lon = Field<TextBox>(form, "longitudeTextBox"), lat = Field<TextBox>(form, "latitudeTextBox");
                ErrorProvider provider = Field<ErrorProvider>(form, "errorProvider");
                // A comma is accepted as the decimal separator: "25,3" gives 25.3.
                lon.Text = "25,3";
                lat.Text = "54.7";
                foreach (TextBox box in new[] { lon, lat })
                    Ui.Call(form, "coordinateTextBox_Validating", box, new System.ComponentModel.CancelEventArgs());
                Ui.Call(form, "showButton_Click");
                // Latitude 95 is a number but outside ±90, so the error differs from the one for
                // "x".
                lat.Text = "95";
                Ui.Call(form, "coordinateTextBox_Validating", lat, new System.ComponentModel.CancelEventArgs());
                lon.Text = "x";
                Ui.Call(form, "coordinateTextBox_Validating", lon, new System.ComponentModel.CancelEventArgs());
                // ShowLocation.Default is reused by later calls, so it is hidden rather than
                // closed.
                form.Hide();
                return new[] { provider.GetError(lat), provider.GetError(lon) };
            });
            Assert.Equal(54.7, LogMap.GetCenter().Lat, 6);
            Assert.Equal(25.3, LogMap.GetCenter().Long, 6);
            Assert.Equal(new[] { "The entered number is not a valid coordinate.", "The entered value is not a valid number." }, errors);
        }
    }
}
