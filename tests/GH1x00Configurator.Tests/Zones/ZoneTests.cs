using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Device;
using GH1x00Configurator.Common.DB;
using GH1x00Configurator.Common.Mapping;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.Common.Plugins;
using GH1x00Configurator.Configuration;
using GH1x00Configurator.GPS;
using GH1x00Configurator.GPS.Protocol.YModem;
using GH1x00Configurator.Tests.Gps;
using Jalterex.Mapping;
using Xunit;
using static GH1x00Configurator.Tests.TestEnvironment;

namespace GH1x00Configurator.Tests.Zones
{
    /// <summary>
    /// Geofence and RF zones of the DeviceMenu plugin (002): their text and file forms, the
    /// configuration messages built from them, the files on the tracker stand-in and the zone
    /// drawn on the map stand-in.
    /// </summary>
    [Collection(TestEnvironment.Name)]
    public class ZoneTests : IClassFixture<TrackerSimFixture>
    {
        private static DeviceMenu _plugin;
        private readonly TrackerSimFixture _sim;

        public ZoneTests(TrackerSimFixture sim)
        {
            _sim = sim;
        }

        /// <summary>
        /// The plugin as MainForm creates it, with its panels.
        /// </summary>
        private static DeviceMenu Plugin
        {
            get { return _plugin ?? (_plugin = new DeviceMenu()); }
        }

        private void ConnectAndUnlock()
        {
            if (!GpsSerialPort.Instance.IsConnected)
            {
                GpsSerialPort.Instance.PortName = _sim.PortName;
                Assert.True(GpsSerialPort.Instance.Connect());
            }

            Assert.True(GpsSerialPort.Instance.SetPin(TrackerSimFixture.Password));
        }

        private static DataTable Points(double radius, params double[] xy)
        {
            DataTable table = GeoZone.GetCleerPointsTable();
            for (int i = 0; i < xy.Length; i += 2)
                table.Rows.Add(i / 2, xy[i], xy[i + 1], radius > 0 ? (object)radius : DBNull.Value);
            return table;
        }

        private static GeoZone Zone(string name, DataTable table)
        {
            return new GeoZone(name, true)
            {
                ZoneTable = table, CrossIn = 3, CrossOut = 1, FirstPhone = "+37060000001", SecondPhone = "112", FenceWidth = 5,
                StartTime = new DateTime(2009, 1, 1, 7, 30, 0), EndTime = new DateTime(2009, 1, 1, 18, 15, 0),
                WeekDays = new[] { true, false, true, true, true, false, true }
            };
        }

        private static void AssertSameZone(GeoZone expected, GeoZone actual)
        {
            Assert.Equal(new object[] { expected.ZoneName, expected.ZoneEnable, expected.IsCircle, expected.CrossIn, expected.CrossOut, expected.FirstPhone, expected.SecondPhone, expected.FenceWidth },
                         new object[] { actual.ZoneName, actual.ZoneEnable, actual.IsCircle, actual.CrossIn, actual.CrossOut, actual.FirstPhone, actual.SecondPhone, actual.FenceWidth });
            Assert.Equal(expected.WeekDays, actual.WeekDays);
            Assert.Equal(expected.StartTime.TimeOfDay, actual.StartTime.TimeOfDay);
            Assert.Equal(expected.EndTime.TimeOfDay, actual.EndTime.TimeOfDay);
            Assert.Equal(expected.ZoneTable.Rows.Count, actual.ZoneTable.Rows.Count);
            for (int i = 0; i < expected.ZoneTable.Rows.Count; i++)
            {
                Assert.Equal((double)expected.ZoneTable.Rows[i]["X"], Convert.ToDouble(actual.ZoneTable.Rows[i]["X"]), 4);
                Assert.Equal((double)expected.ZoneTable.Rows[i]["Y"], Convert.ToDouble(actual.ZoneTable.Rows[i]["Y"]), 4);
            }
        }

        [Fact]
        public void GeoZone_TextFormReadsBackCirclesAndPolygons()
        {
            GeoZone circle = Zone("Home|Gate", Points(150.5, 25.2797, 54.6872));
            GeoZone polygon = Zone("Field", Points(0, 25.1, 54.6, 25.2, 54.6, -25.15, -54.7));

            GeoZone circleBack = new GeoZone(circle.ToString()), polygonBack = new GeoZone(polygon.ToString());

            AssertSameZone(circle, circleBack);
            Assert.Equal(150.5, (double)circleBack.ZoneTable.Rows[0]["Radius"], 6);
            // A point list written with ',' as the decimal separator reads back the same.
            GeoZone commaBack = new GeoZone(circle.ToString().Replace('.', ','));
            AssertSameZone(circle, commaBack);
            Assert.Equal(150.5, (double)commaBack.ZoneTable.Rows[0]["Radius"], 6);
            AssertSameZone(polygon, polygonBack);
            Assert.False(polygonBack.IsCircle);
            Assert.Null(new GeoZone("not a zone").ZoneTable);
            // A circle given a polygon's points is a polygon.
            circle.ZoneTable = polygon.ZoneTable;
            Assert.False(new GeoZone(circle.ToString()).IsCircle);
        }

        [Fact]
        public void RfZone_TextFormReadsBack()
        {
            var zone = new RfZone("0123456789abcdef") { CrossInEventRegister = 12, CrossOutEventRegister = 255, CrossInEventTimeout = 5, CrossOutEventTimeout = 300, Name = "Gate" };

            RfZone back = RfZone.FromString(zone.ToString());

            Assert.Equal(new object[] { "0123456789abcdef", 12L, 255L, (ushort)5, (ushort)300, "Gate" },
                         new object[] { back.Id, back.CrossInEventRegister, back.CrossOutEventRegister, back.CrossInEventTimeout, back.CrossOutEventTimeout, back.Name });
            // A zone without a name keeps only its ID; other field counts are no zone.
            Assert.Equal("0123456789abcdef", new RfZone("0123456789abcdef") { CrossInEventRegister = 12 }.ToString());
            Assert.Null(RfZone.FromString("0123,0100"));
        }

        [Fact]
        public void GeoZonesManager_FileReadsBackWhatWasSaved()
        {
            string path = Path.Combine(TestEnvironment.CommonDocuments, "geo.009");
            var zones = new List<GeoZone> { Zone("Home", Points(150.5, 25.2797, 54.6872)), Zone("Field", Points(0, 25.1, 54.6, 25.2, 54.6, 25.15, 54.7)) };

            GeoZonesManager.SaveToFile(zones, path);
            List<GeoZone> back = GeoZonesManager.ReadFromFile(path);

            Assert.Equal(2, back.Count);
            AssertSameZone(zones[0], back[0]);
            Assert.Equal(150.5, Convert.ToDouble(back[0].ZoneTable.Rows[0]["Radius"]), 3);
            AssertSameZone(zones[1], back[1]);
            // A polygon's header radius is its farthest point from the centre, the great-circle
            // distance on the sphere of radius 6366.707, in thousandths: after the zone count and
            // the circle's 84 bytes, the polygon's fields before its radius take 72.
            using (var reader = new BinaryReader(File.OpenRead(path)))
            {
                reader.BaseStream.Seek(4 + 84 + 72, SeekOrigin.Begin);
                Assert.Equal(7408.31, reader.ReadSingle(), 1);
            }
            Assert.Empty(GeoZonesManager.ReadFromFile(path + ".missing"));
        }

        [Fact]
        public void RfZones_MessageAndFileOnTheTrackerReadBack()
        {
            PanelRfZone panel = Field<PanelRfZone>(Plugin, "_rfZone");
            panel.AddZones(new[]
            {
                new RfZone("00000000000000a1") { Name = "Gate", CrossInEventRegister = 12, CrossOutEventRegister = 3 },
                new RfZone("00000000000000b2"),
                new RfZone("00000000000000A1") { Name = "Same ID" }
            });

            ConfigMessage message = panel.GetMessage()[0];
            Assert.Equal("RFZONE", message.MessageCode);
            Assert.Equal("00000000000000a1,0c00000000000000,0300000000000000,0100,0100,Gate\r", message.Parameters[0].Value);

            ConnectAndUnlock();
            panel.SendZonesFile(1);
            new SplashReadRfZones().ShowDialog();
            Assert.Equal(message.Parameters[0].Value, ConfigManager.Instance.ConfigMessages.FindFirstByType(ConfigMessageType.RfZone).Parameters[0].Value);
        }

        [Fact]
        public void GeoZones_WrittenTwiceByThePluginThenReadBackFromTheTracker()
        {
            var zones = new List<GeoZone> { Zone("Home", Points(150.5, 25.2797, 54.6872)), Zone("Field", Points(0, 25.1, 54.6, 25.2, 54.6, 25.15, 54.7)) };
            PluginsUserControl panel = Plugin.MenuItems["Configuration"];
            if (panel.FindForm() == null)
                new Form { Controls = { panel } }.Show();
            var configuration = (ConfigurationUserControl)panel.Controls[0];
            MethodInfo write = typeof(DeviceMenu).GetMethod("OnSendConfiguration", BindingFlags.Instance | BindingFlags.NonPublic);
            ConnectAndUnlock();
            Assert.True(configuration.ReadConfiguration());
            // The screen as the program shows it after connecting: its first (main) page.
            Field<TabControl>(configuration, "tabControl1").SelectedIndex = 0;
            // A warning or error box of a write is recorded and closed.
            var boxes = new List<string>();
            var closer = new System.Windows.Forms.Timer { Interval = 200 };
            closer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(form => form is Jalterex.Windows.Forms.DetailedMessageBox || form.GetType().Name == "MessageBoxForm").ToList())
                {
                    boxes.Add(box.Text);
                    box.Close();
                }
            };
            closer.Start();

            for (int time = 0; time < 2; time++)
            {
                // The second time the field has moved north.
                if (time == 1)
                {
                    foreach (DataRow row in zones[1].ZoneTable.Rows)
                        row["Y"] = (double)row["Y"] + 0.1;
                }

                // The zones drawn on the map and the RF zones read before, as the profile keeps them.
                ConnectAndUnlock();
                ConfigMessages messages = ConfigManager.Instance.ConfigMessages;
                messages.Remove(messages.FindFirstByType(ConfigMessageType.GeoFence));
                messages.Remove(messages.FindFirstByType(ConfigMessageType.RfZone));
                messages.Add(ConfigMessageBuilder.Create(ConfigMessageType.GeoFence, "GEO", new object[] { 0, string.Concat(zones.Select(zone => zone + "\r\n")) }));
                messages.Add(ConfigMessageBuilder.Create(ConfigMessageType.RfZone, "RFZONE", new object[] { string.Empty }));
                // The active profile's tab is visited: leaving it stores its pages, and the zones stay.
                Field<TabControl>(configuration, "tabControl1").SelectedIndex = ConfigManager.Instance.ActiveConfigurationNum + 1;
                Field<TabControl>(configuration, "tabControl1").SelectedIndex = 0;
                write.Invoke(Plugin, new object[] { null, EventArgs.Empty });
            }

            closer.Stop();
            Assert.Empty(boxes);

            ConnectAndUnlock();
            Assert.True(configuration.ReadConfiguration());
            ConfigMessages profile = ConfigManager.Instance.ConfigMessages;
            Assert.Equal("GEO:1,geo.001\r", profile.FindFirstByType(ConfigMessageType.GeoFence).ToString());
            Assert.Null(profile.FindFirstByType(ConfigMessageType.RfZone));
            new SplashReadGeoZones().ShowDialog();

            string text = ConfigManager.Instance.ConfigMessages.FindFirstByType(ConfigMessageType.GeoFence).Parameters[1].Value;
            List<GeoZone> back = GeoZonesManager.ParseGeoZones(text.Split(new[] { "\r\n" }, StringSplitOptions.None));
            Assert.Equal(2, back.Count);
            AssertSameZone(zones[0], back[0]);
            AssertSameZone(zones[1], back[1]);
        }

        [Fact]
        public void PanelGeoFenceMaps_CaptureModeZoneIsDoneIntoTheGeoMessage()
        {
            PanelGeoFenceMaps panel = Field<PanelGeoFenceMaps>(Plugin, "_geoFence");
            IInterMap map = MapsManager.Default.MapsGeoFence["Panel"];
            var selected = new List<SelectGeoZoneEventArgs>();
            panel.SelectGeoZoneEventHandler += (s, e) => selected.Add(new SelectGeoZoneEventArgs(e.ZoneTable.Copy(), e.ZoneType));
            ToolStripButton done = Field<ToolStripButton>(panel, "doneToolStripButton");
            Action<string, int, int> mouse = (method, x, y) => typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(map.MapControl, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
            map.CenterAt(new Jalterex.Gps.GpsLocation(54.68, 25.28), 10);

            // Too few polygon points: no zone, Done stays off.
            panel.InCaptureMode(GeoFenceZoneType.Polygon);
            mouse("OnMouseDown", 300, 200);
            mouse("OnMouseDown", 340, 200);
            mouse("OnMouseDoubleClick", 340, 200);
            Assert.False(done.Enabled);

            panel.InCaptureMode(GeoFenceZoneType.Circle);
            int x = map.MapControl.Width / 2, y = map.MapControl.Height / 2;
            mouse("OnMouseDown", x, y);
            mouse("OnMouseUp", x + 10, y);

            DataTable zone = selected.Last().ZoneTable;
            Assert.Equal(GeoFenceZoneType.Circle, selected.Last().ZoneType);
            Assert.Equal(25.28, (double)zone.Rows[0]["X"], 6);
            Assert.Equal(54.68, (double)zone.Rows[0]["Y"], 6);
            Assert.True((double)zone.Rows[0]["Radius"] > 0);
            Assert.True(done.Enabled);

            done.PerformClick();
            string text = ConfigManager.Instance.ConfigMessages.FindFirstByType(ConfigMessageType.GeoFence).Parameters[1].Value;
            GeoZone added = GeoZonesManager.ParseGeoZones(text.Split(new[] { "\r\n" }, StringSplitOptions.None)).Last();
            Assert.True(added.IsCircle);
            Assert.Equal((double)zone.Rows[0]["Radius"], (double)added.ZoneTable.Rows[0]["Radius"], 3);
        }
    }
}
