using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.DataStorage;
using GH1x00Configurator.GPS;
using GH1x00Configurator.GPS.Protocol.YModem;
using Xunit;

namespace GH1x00Configurator.Tests.Gps
{
    /// <summary>
    /// Starts the tracker stand-in (stubs/TrackerSim, copied beside the tests) on a pseudo-terminal.
    /// The test process must run with LD_PRELOAD=libptyshim.so (stubs/ptyshim, built with the stand-in)
    /// so that Mono's SerialPort can open it.
    /// </summary>
    public sealed class TrackerSimFixture : IDisposable
    {
        public const string Password = "1234";
        public const string Imei = "352000000000009";
        public readonly string PortName;
        private readonly Process _process;

        public TrackerSimFixture()
        {
            TestEnvironment.Seed();
            StorageAccess.Initialize();
            string sim = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TrackerSim.exe");
            // The simulator is told the password and IMEI that the tests assert against.
            _process = Process.Start(new ProcessStartInfo("mono", "\"" + sim + "\" --password " + Password + " --imei " + Imei + " --points 5")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            // Redirected stderr is drained so the simulator cannot block on a full pipe.
            _process.ErrorDataReceived += (sender, e) => { };
            _process.BeginErrorReadLine();
            // The first stdout line is "PTY " followed by the device path. ReadLine waits until
            // the simulator prints it.
            PortName = _process.StandardOutput.ReadLine().Substring("PTY ".Length);
        }

        public void Dispose()
        {
            // The port is a process-wide instance, so it is closed before the simulator's terminal
            // goes away.
            GpsSerialPort.Instance.Disconnect();
            _process.Kill();
        }
    }

    [Collection(TestEnvironment.Name)]
    public class DeviceTests : IClassFixture<TrackerSimFixture>
    {
        private readonly TrackerSimFixture _sim;
        /// <summary>
        /// The shared instance keeps its connection and lock state from one test to the next.
        /// </summary>
        private readonly GpsSerialPort _port = GpsSerialPort.Instance;

        public DeviceTests(TrackerSimFixture sim)
        {
            _sim = sim;
        }

        /// <summary>
        /// Connect only if needed, but always send the PIN, because an earlier test may have
        /// restarted the device into WaitingForPin.
        /// </summary>
        private void ConnectAndUnlock()
        {
            if (!_port.IsConnected)
            {
                _port.PortName = _sim.PortName;
                Assert.True(_port.Connect());
            }

            Assert.True(_port.SetPin(TrackerSimFixture.Password));
        }

        private ConfigurationReceivedEventArgs ReadConfiguration(List<int> progress)
        {
            ConfigurationReceivedEventArgs result = null;
            var done = new ManualResetEvent(false);
            ConfigurationReceivedEventHandler received = (sender, e) => { result = e; done.Set(); };
            // Progress events can arrive on another thread.
            ProgressChangedEventHandler changed = (sender, e) => { lock (progress) progress.Add(e.ProgressPercentage); };
            _port.ConfigurationReceived += received;
            _port.ConfigurationProgressChanged += changed;
            _port.ReadConfigurationAsync(Guid.NewGuid());
            // Waits at most 20 seconds, so a device that never answers fails the test instead of
            // hanging it.
            Assert.True(done.WaitOne(20000));
            // The handlers are removed so later reads in this class do not fire into this call's
            // closures.
            _port.ConfigurationReceived -= received;
            _port.ConfigurationProgressChanged -= changed;
            return result;
        }

        [Fact]
        public void Connect_OnlyToATrackerAndReadsItsVersions()
        {
            _port.Disconnect();
            // /dev/null opens but never answers like a tracker, so Connect must fail and leave the
            // port disconnected.
            _port.PortName = "/dev/null";
            Assert.False(_port.Connect());
            Assert.False(_port.IsConnected);

            _port.PortName = _sim.PortName;
            Assert.True(_port.Connect());
            Assert.Equal(new Version(1, 0), _port.GetVersion());
            Assert.Equal(new Version(1, 0), _port.GetProtocolVersion());
            Assert.Equal(TrackerSimFixture.Imei, _port.GetImei());
        }

        [Fact]
        public void ReadConfiguration_EndsWithTheParsedProfiles()
        {
            ConnectAndUnlock();
            var progress = new List<int>();

            ConfigurationReceivedEventArgs e = ReadConfiguration(progress);

            Assert.Null(e.Error);
            Assert.Equal(GHPinStatus.Ready, e.GHStatus.GHPinStatus);
            Assert.NotNull(e.Main.FindFirstByType(ConfigMessageType.MainSnd));
            // The default main configuration holds 19 RQST lines, and a profile holds 4 APN lines.
            Assert.Equal(19, e.DefaultMain.FindByType(ConfigMessageType.MainRqst).Count);
            Assert.Equal(4, e.Profiles.Length);
            Assert.Equal(4, e.Config3.FindByType(ConfigMessageType.APN).Count);
            Assert.Equal(100, progress.Max());
        }

        [Fact]
        public void SendConfiguration_WritesAcceptedSectionsAndNamesRefusedParameters()
        {
            ConnectAndUnlock();
            int ok, failed;
            Dictionary<string, List<int>> errors;
            var accepted = new ConfigMessages();
            accepted.Add(ConfigMessageBuilder.Create(ConfigMessageType.GEN, "GEN", "0", "0", "1"));
            var refused = new ConfigMessages();
            refused.Add(ConfigMessageBuilder.Create(ConfigMessageType.GEN, "GEN", "0", "0", "1", "7", "8"));
            refused.Add(ConfigMessageBuilder.Create(ConfigMessageType.GPS, "XYZ", "1"));
            var main = new ConfigMessages();
            main.Add(ConfigMessageBuilder.Create(ConfigMessageType.MainSnd, "SND", "1", "2", "3", "4", "0", "0", "9", "8"));

            // One accepted message gives ok 1, failed 0 and no error entries.
            Assert.True(_port.SendConfiguration(2, accepted, out ok, out failed, out errors));
            Assert.Equal(new[] { 1, 0, 0 }, new[] { ok, failed, errors.Count });
            Assert.False(_port.SendConfiguration(1, refused, out ok, out failed, out errors));
            Assert.Equal(new[] { 0, 2 }, new[] { ok, failed });
            // Errors list one-based parameter positions: in GEN:0,0,1,7,8 the refused 7 and 8 are
            // positions 4 and 5.
            Assert.Equal(new[] { 4, 5 }, errors["GEN"]);
            // An unknown code is refused as a whole, so its position list is empty.
            Assert.Empty(errors["XYZ"]);
            Assert.True(_port.SendConfiguration(main, out ok, out failed, out errors));

            ConfigurationReceivedEventArgs e = ReadConfiguration(new List<int>());
            Assert.Equal("GEN:0,0,1\r", e.Config2.FindFirstByType(ConfigMessageType.GEN).ToString());
            // Profile 1 keeps its earlier GEN, because the refused send wrote nothing.
            Assert.Equal("GEN:1,1,0\r", e.Config1.FindFirstByType(ConfigMessageType.GEN).ToString());
            Assert.Equal(main[0].ToString(), e.Main.FindFirstByType(ConfigMessageType.MainSnd).ToString());
            // Defaults are kept apart, so sending main does not change DefaultMain.
            Assert.NotEqual(main[0].ToString(), e.DefaultMain.FindFirstByType(ConfigMessageType.MainSnd).ToString());
        }

        [Fact]
        public void GHStatus_FollowsPasswordAndUnlockCode()
        {
            ConnectAndUnlock();
            // Restart locks the device again with the full 3 retries.
            _port.Restart();

            GHStatus status = _port.GetGHStatus();
            Assert.Equal(GHPinStatus.WaitingForPin, status.GHPinStatus);
            Assert.Equal(3, status.LeftRetryCount);
            // While the device is locked, a configuration read returns no Main.
            Assert.Null(ReadConfiguration(new List<int>()).Main);
            Assert.False(_port.SetPin("0000"));
            Assert.Equal(2, _port.GetGHStatus().LeftRetryCount);
            Assert.False(_port.SetPin("0000"));
            Assert.False(_port.SetPin("0000"));
            // Three wrong PINs use up the retries. After that even the right PIN is refused and
            // only the PUK unlocks.
            Assert.Equal(GHPinStatus.WaitingForPuk, _port.GetGHStatus().GHPinStatus);
            Assert.False(_port.SetPin(TrackerSimFixture.Password));
            Assert.True(_port.SetPuk("00000000"));
            Assert.Equal(GHPinStatus.Ready, _port.GetGHStatus().GHPinStatus);
        }

        [Fact]
        public void GeozoneFile_SentAndReceivedByYModem()
        {
            ConnectAndUnlock();
            string path = Path.Combine(Path.GetTempPath(), "geo.001");
            // 1500 bytes need more than one 1024-byte block.
            byte[] zones = Enumerable.Range(0, 1500).Select(i => (byte)('A' + i % 26)).ToArray();
            File.WriteAllBytes(path, zones);

            Assert.True(FileSender.SendFileInternal(path));
            File.Delete(path);
            string received = new FileReceiver().RecieveFileInternal("geo.001");

            Assert.Equal(zones, File.ReadAllBytes(received));
            File.Delete(received);
            // A file that is not on the device comes back as null.
            Assert.Null(new FileReceiver().RecieveFileInternal("geo.002"));
        }

        [Fact]
        public void TrackLog_ReadFromTheDeviceAndDeleted()
        {
            ConnectAndUnlock();
            TrackLogCompletedEventArgs result = null;
            var done = new AutoResetEvent(false);
            TrackLogCompletedEventHandler received = (sender, e) => { result = e; done.Set(); };
            _port.TrackLogReceived += received;

            // The same AutoResetEvent serves both reads, because each Set is consumed by one
            // WaitOne.
            _port.ReadTrackLogAsync((int)LogType.EventPoints, Guid.NewGuid());
            Assert.True(done.WaitOne(20000));

            Assert.Null(result.Error);
            Assert.Equal(10, result.Data.Rows.Count);
            Assert.Equal(10, result.Header.Locations);
            // The latitude is compared to 6 decimal places.
            Assert.Equal(TrackLogSimFirstLatitude, Convert.ToDouble(result.Data.Rows[0]["Lat"]), 6);
            Assert.Equal(4100, Convert.ToInt32(result.Data.Rows[1]["Battery"]));
            Assert.Equal(TrackerSimFixture.Imei, result.Header.DeviceId);

            Assert.Equal(OpCompletionStatus.OK, _port.DeleteTrackLog((int)LogType.EventPoints));
            // -1 is not a log type and gives OKWITHERRORS instead of an exception.
            Assert.Equal(OpCompletionStatus.OKWITHERRORS, _port.DeleteTrackLog(-1));
            _port.ReadTrackLogAsync((int)LogType.EventPoints, Guid.NewGuid());
            Assert.True(done.WaitOne(20000));
            // A read after the delete reports the IOException through Error instead of throwing.
            Assert.IsType<IOException>(result.Error);
            _port.TrackLogReceived -= received;
        }

        /// <summary>
        /// The stand-in's walk starts at 54.68 and moves 3 * 0.0001 degrees with its first point.
        /// </summary>
        private const double TrackLogSimFirstLatitude = 54.6803;
    }
}
