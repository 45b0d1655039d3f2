using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GH1x00Configurator.Common;
using GH1x00Configurator.Common.Config;
using GH1x00Configurator.Common.DB;
using GH1x00Configurator.Common.DeviceUtils;
using GH1x00Configurator.Common.GUI.Conn;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.Configuration;
using GH1x00Configurator.Configuration.Panels;
using GH1x00Configurator.Configuration.Wizard;
using GH1x00Configurator.GPS;
using GH1x00Configurator.GSM;
using GH1x00Configurator.Tests.Gps;
using Xunit;
using DbContacts = GH1x00Configurator.Common.DB.Contacts;
using static GH1x00Configurator.Tests.TestEnvironment;

namespace GH1x00Configurator.Tests.Wizard
{
    /// <summary>
    /// The configuration wizard (007 Wizard) against the tracker stand-in, and the command SMS that
    /// the configuration pages' ConfigurationViaSmsPanel builds and hands to the modem stand-in.
    /// </summary>
    [Collection(TestEnvironment.Name)]
    public class WizardTests : IClassFixture<TrackerSimFixture>, IDisposable
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private static readonly string SaveAs = Path.Combine(TestEnvironment.CommonDocuments, "wizard.afg");
        private readonly TrackerSimFixture _sim;

        /// <summary>
        /// Private static fields read by name; renaming either field in ConnHandler leaves a null
        /// FieldInfo here and every test in the class fails at construction.
        /// </summary>
        private static readonly FieldInfo[] Handlers = { typeof(ConnHandler).GetField("_trackerConnHandler", BindingFlags.Static | BindingFlags.NonPublic), typeof(ConnHandler).GetField("_modemConnHandler", BindingFlags.Static | BindingFlags.NonPublic) };
        private readonly object[] _handlersBefore;

        public WizardTests(TrackerSimFixture sim)
        {
            _sim = sim;
            // The connection handlers of another test's window (on its own thread) are put aside for these tests.
            _handlersBefore = Handlers.Select(handler => handler.GetValue(null)).ToArray();
            foreach (FieldInfo handler in Handlers)
                handler.SetValue(null, null);
            // The fields are cleared first, so Configure finds no handlers left from another
            // window and ties the connections to this test's form.
            ConnHandler.Configure(new DeviceAwareForm());
            if (GpsSerialPort.Instance.IsConnected)
                GpsSerialPort.Instance.Disconnect();
            // Each test starts from the local defaults, whatever an earlier test left in the
            // shared ConfigManager.
            ConfigManager.Instance.ConfigMessages = DefaultConfiguration.DefaultConfigurationLocal;
            ConfigManager.Instance.MainConfiguration = DefaultConfiguration.DefaultMainConfigurationLocal;
        }

        public void Dispose()
        {
            // Restores by index, which relies on _handlersBefore having been filled in the same
            // order as Handlers.
            for (int i = 0; i < Handlers.Length; i++)
                Handlers[i].SetValue(null, _handlersBefore[i]);
        }

        private static void Click(object o, string handler)
        {
            try
            {
                // Handlers get a null sender, so this only suits handlers that ignore it. Invoke
                // wraps exceptions, hence the unwrapping below so the handler's own exception
                // reaches the test.
                o.GetType().GetMethod(handler, Any).Invoke(o, new object[] { null, EventArgs.Empty });
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>
        /// The port lists only serial device names: the stand-in is linked under one, as its --link does.
        /// </summary>
        private static string Link(string pty, string name)
        {
            // ln -sf replaces an existing link. WaitForExit makes sure the link exists before
            // anything opens the port by that name.
            Process.Start(new ProcessStartInfo("ln", "-sf " + pty + " " + name) { UseShellExecute = false }).WaitForExit();
            return name;
        }

        /// <summary>
        /// Answers, while the code waits in a modal dialog, the save dialog with SaveAs; records message boxes.
        /// </summary>
        private static System.Windows.Forms.Timer AnswerDialogs(List<string> boxes)
        {
            // A Forms timer ticks on the UI thread, so it keeps running inside the message loop of
            // a modal dialog. The caller disposes it through using, which stops it.
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += delegate
            {
                // The list is copied because closing a form changes Application.OpenForms while it
                // is being enumerated.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        boxes.Add(string.Join(" ", form.Controls.Cast<Control>().Select(c => c.Text)));
                        form.Close();
                    }
                    else if (form.Modal && form.Controls.Cast<Control>().Any(c => c.Text == "File name:"))
                    {
                        // The last ComboBox on the dialog is taken to be the file name box. Giving
                        // it a full path makes the folder shown irrelevant.
                        form.Controls.Cast<Control>().Last(c => c.GetType() == typeof(ComboBox)).Text = SaveAs;
                        form.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
                    }
                }
            };
            timer.Start();
            return timer;
        }

        private static IEnumerable<Control> All(Control control)
        {
            // Depth first, with each control ahead of its children; callers that pick text boxes
            // by position depend on this order.
            return control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(All(child)));
        }

        /// <summary>
        /// Each shown control lies inside its container (unless that scrolls), covers no sibling and has no placeholder text.
        /// </summary>
        private static void AssertLaidOut(Control container)
        {
            // Docked controls are left out because docking places them edge to edge or filling by
            // design.
            List<Control> shown = container.Controls.Cast<Control>().Where(c => c.Visible && c.Dock == DockStyle.None).ToList();
            foreach (Control c in shown)
            {
                // An AutoScroll container may hold content past its client area, so only
                // non-scrolling containers must contain their children.
                Assert.True(((container as ScrollableControl)?.AutoScroll ?? false) || container.ClientRectangle.Contains(c.Bounds), c.Name + " lies outside " + container.Name);
                // Rectangle.IntersectsWith does not count shared edges, so controls that only
                // touch still pass.
                Assert.DoesNotContain(shown, other => other != c && other.Bounds.IntersectsWith(c.Bounds));
                // Case-sensitive: catches designer texts such as "Label3" or "Button 2" but not
                // "label3".
                Assert.DoesNotMatch(@"^(Label|Button|Group box|Tab page|Title)\s*\d*$|title msg", c.Text);
            }
            // Recursion also enters docked children; only hidden ones are skipped.
            foreach (Control c in container.Controls)
                if (c.Visible)
                    AssertLaidOut(c);
        }

        private static IWizardPage Current(WizardForm wizard)
        {
            return Field<LinkedListNode<IWizardPage>>(wizard, "_currentPageNode").Value;
        }

        private static string DeviceState()
        {
            ConfigurationReceivedEventArgs result = null;
            var done = new ManualResetEvent(false);
            ConfigurationReceivedEventHandler received = (sender, e) => { result = e; done.Set(); };
            GpsSerialPort.Instance.ConfigurationReceived += received;
            GpsSerialPort.Instance.ReadConfigurationAsync(Guid.NewGuid());
            // Waits up to 400 × 50 ms = 20 s. DoEvents keeps the UI thread pumping so a reply
            // delivered through it can arrive.
            for (int wait = 0; wait < 400 && !done.WaitOne(50); wait++)
                Application.DoEvents();
            // Unsubscribed so a later read does not also set this test's result.
            GpsSerialPort.Instance.ConfigurationReceived -= received;
            Assert.NotNull(result);
            // Main section first, then one line per profile.
            return result.Main + string.Concat(result.Profiles.Select(profile => "\n" + profile));
        }

        [Fact]
        public void PagesComeInOrder_HiddenRegistrationIsSkipped_FinishWaitsForAnOutput()
        {
            // The configuration the program holds, which the first pass shows.
            ConfigMessages held = DefaultConfiguration.DefaultConfigurationLocal;
            // The number is expected to show up in SecurityPage's first number box, which proves
            // the wizard starts from the held configuration.
            held.FindFirstByType(ConfigMessageType.GSM).Parameters[6].Value = "+37060000031";
            ConfigManager.Instance.ConfigMessages = held;
            using (var wizard = new WizardForm())
            {
                wizard.Show();
                LinkedList<IWizardPage> pages = Field<LinkedList<IWizardPage>>(wizard, "_pageSequence");
                Button next = Field<Button>(wizard, "nextButton");

                Assert.Equal(new[] { "WelcomePage", "UserRegistrationPage", "SecurityPage", "KeyboardPage", "NotificationPage", "AlarmPage2", "GpsPage", "CallPage", "BatteryPage", "LastPage" },
                             pages.Select(page => page.GetType().Name));
                Assert.False(Field<Button>(wizard, "backButton").Visible);
                // No tracker is connected, so the hidden UserRegistrationPage is passed over and
                // Next goes straight from WelcomePage to SecurityPage.
                Click(wizard, "nextButton_Click");
                Assert.IsType<SecurityPage>(Current(wizard));
                Assert.Equal("+37060000031", Field<TextBox>(Current(wizard), "num1TextBox").Text);
                Click(wizard, "backButton_Click");
                Assert.IsType<WelcomePage>(Current(wizard));

                AssertLaidOut(wizard);
                while (!(Current(wizard) is LastPage))
                {
                    // The alarm key's factory function, Assistance, needs a number.
                    if (Current(wizard) is KeyboardPage)
                        Field<TextBox>(Current(wizard), "alarmTextBox").Text = "+37060000021";
                    Click(wizard, "nextButton_Click");
                    AssertLaidOut(wizard);
                }
                Assert.Equal("Finish", next.Text);
                // Finish stays disabled until some output is chosen; writing to the device cannot
                // be chosen without a connection.
                Assert.False(next.Enabled);
                Assert.False(Field<CheckBox>(Current(wizard), "writeToDeviceCheckBox").Enabled);
                Field<CheckBox>(Current(wizard), "saveToFileCheckBox").Checked = true;
                Assert.True(next.Enabled);

                // Toggling the box updates CommonConfig at once, without pressing Finish.
                Field<CheckBox>(wizard, "onStartupCheckBox").Checked = !CommonConfig.Instance.ShowWizardWhenDeviceConnected;
                Assert.Equal(Field<CheckBox>(wizard, "onStartupCheckBox").Checked, CommonConfig.Instance.ShowWizardWhenDeviceConnected);
            }
        }

        [Fact]
        public void WithTheTracker_RunsToFinish_WritesOnlyTheChangesAndRegistersTheProfile()
        {
            // The device holds values the wizard's starting configuration (the defaults) does not.
            GpsSerialPort.Instance.PortName = _sim.PortName;
            Assert.True(GpsSerialPort.Instance.Connect() && GpsSerialPort.Instance.SetPin(TrackerSimFixture.Password));
            int ok, failed;
            Dictionary<string, List<int>> errors;
            // The GPS and PARK values differ from the defaults. PARK:55 surviving the run shows
            // sections the wizard did not change are not overwritten.
            var onDevice = new ConfigMessages { ConfigMessageBuilder.Create(ConfigMessageType.GPS, "GPS", "0", "1", "120", "0", "60", "300", "0"), ConfigMessageBuilder.Create(ConfigMessageType.Park, "PARK", "55") };
            Assert.True(GpsSerialPort.Instance.SendConfiguration(ConfigManager.Instance.ActiveConfigurationNum, onDevice, out ok, out failed, out errors));
            // Disconnected so the wizard makes its own connection through the saved port.
            GpsSerialPort.Instance.Disconnect();
            new GpsSerialPortConfig { PortName = Link(_sim.PortName, "/dev/ttyUSB7") }.Save();
            var boxes = new List<string>();
            // A fresh name per run, so the profile found afterwards is the one this run
            // registered.
            string user = "Wizard " + Guid.NewGuid().ToString("N").Substring(0, 6);

            using (AnswerDialogs(boxes))
            using (var wizard = new WizardForm())
            {
                wizard.Show();
                LinkedList<IWizardPage> pages = Field<LinkedList<IWizardPage>>(wizard, "_pageSequence");
                Click(pages.First.Value, "connectTrackerButton_Click");
                Assert.True(GpsSerialPort.Instance.IsConnected);
                // Connecting is what makes the registration page visible.
                Assert.True(pages.OfType<UserRegistrationPage>().Single().IsVisible);
                Assert.True(GpsSerialPort.Instance.SetPin(TrackerSimFixture.Password));

                Click(wizard, "nextButton_Click");
                var registration = (UserRegistrationPage)Current(wizard);
                Assert.Equal(TrackerSimFixture.Imei, Field<TextBox>(registration, "imeiTextBox").Text);
                Field<TextBox>(registration, "nameTextBox").Text = user;
                Field<TextBox>(registration, "deviceNameTextBox").Text = "Tracker7";
                // Letters in the number keep the wizard on this page and set the error checked
                // below.
                Field<TextBox>(registration, "phoneTextBox").Text = "+3706 12ab";
                Click(wizard, "nextButton_Click");
                Assert.Same(registration, Current(wizard));
                Assert.Equal("Invalid phone number", Field<ErrorProvider>(registration, "phoneErrorProvider").GetError(Field<TextBox>(registration, "phoneTextBox")));
                Field<TextBox>(registration, "phoneTextBox").Text = "+37060000001";

                Click(wizard, "nextButton_Click");
                Field<MaskedTextBox>(Current(wizard), "pinMaskedTextBox").Text = "4321";
                Field<CheckBox>(Current(wizard), "enableSecurityCheckBox").Checked = true;
                // An invalid number likewise keeps SecurityPage current.
                Field<TextBox>(Current(wizard), "num1TextBox").Text = "12ab";
                Click(wizard, "nextButton_Click");
                Assert.IsType<SecurityPage>(Current(wizard));
                Field<TextBox>(Current(wizard), "num1TextBox").Text = "+37060000011";
                Field<TextBox>(Current(wizard), "num2TextBox").Text = "+37060000012";
                Click(wizard, "nextButton_Click");
                Assert.Equal((int)KeyFunction.Assistance, Field<ComboBox>(Current(wizard), "alarmComboBox").SelectedValue);
                Assert.Equal((int)KeyFunction.None, Field<ComboBox>(Current(wizard), "func1ComboBox").SelectedValue);
                Assert.True(Field<TextBox>(Current(wizard), "alarmTextBox").Visible);
                Field<TextBox>(Current(wizard), "alarmTextBox").Text = "12ab";
                Click(wizard, "nextButton_Click");
                Assert.IsType<KeyboardPage>(Current(wizard));
                Assert.NotEmpty(Field<ErrorProvider>(Current(wizard), "errorProvider").GetError(Field<TextBox>(Current(wizard), "alarmTextBox")));
                Field<TextBox>(Current(wizard), "alarmTextBox").Text = "+37060000021";
                Field<ComboBox>(Current(wizard), "func1ComboBox").SelectedValue = (int)KeyFunction.ParkingOn;
                Field<ComboBox>(Current(wizard), "func2ComboBox").SelectedValue = (int)KeyFunction.Assistance;
                Field<TextBox>(Current(wizard), "func2TextBox").Text = "+37060000022";
                Field<ComboBox>(Current(wizard), "func3ComboBox").SelectedValue = (int)KeyFunction.Assistance;
                Field<TextBox>(Current(wizard), "func3TextBox").Text = "+37060000023";
                Click(wizard, "nextButton_Click");
                // Key 3 holds a number; switched to a function without one, Next drops the number.
                Click(wizard, "backButton_Click");
                // Switching key 3 away from Assistance drops its number; the device later shows
                // "KEY3:90,~".
                Field<ComboBox>(Current(wizard), "func3ComboBox").SelectedValue = (int)KeyFunction.ParkingOn;
                Click(wizard, "nextButton_Click");
                Field<CheckBox>(Current(wizard), "vibrationCheckBox").Checked = true;
                Field<CheckBox>(Current(wizard), "lowBattCheckBox").Checked = true;
                Field<TrackBar>(Current(wizard), "ringLevelTrackBar").Value = 2;
                Field<TrackBar>(Current(wizard), "speakerLevelTrackBar").Value = 7;
                Field<ComboBox>(Current(wizard), "melodyComboBox").SelectedIndex = 3;
                Field<CheckBox>(Current(wizard), "smsInNotificationCheckBox").Checked = false;
                // Clicked twice, so no melody is left playing.
                Click(Current(wizard), "playRingtoneButton_Click");
                Assert.Equal("Stop melody", Field<Button>(Current(wizard), "playRingtoneButton").Text);
                Click(Current(wizard), "playRingtoneButton_Click");

                Click(wizard, "nextButton_Click");
                Field<NumericUpDown>(Current(wizard), "maxAlarmTimeNumericUpDown").Value = 120;
                // Only the inner text is typed here, without setting Value; the device later shows
                // the 5 in "ALM:120,5,".
                Field<NumericUpDown>(Current(wizard), "delayNumericUpDown").Controls.OfType<TextBox>().Single().Text = "5";
                Click(wizard, "nextButton_Click");
                Field<NumericUpDown>(Current(wizard), "updateIntervalNumericUpDown").Value = 30;
                Field<NumericUpDown>(Current(wizard), "periodicUpdateNumericUpDown").Value = 90;
                Field<NumericUpDown>(Current(wizard), "timeoutNumericUpDown").Value = 200;
                Click(wizard, "nextButton_Click");
                Assert.IsType<CallPage>(Current(wizard));
                CallGroupUserControl call = All((Control)Current(wizard)).OfType<CallGroupUserControl>().Single();
                Field<TextBox>(call, "phoneTextBox").Text = "+37060000002";
                Field<ComboBox>(call, "funcComboBox").SelectedValue = (int)CallFunction.Call;
                Click(wizard, "nextButton_Click");
                // The battery page's boxes are picked by position in All's depth-first order; the
                // values come back as "ABAT:15,5".
                All((Control)Current(wizard)).OfType<TextBox>().ElementAt(0).Text = "15";
                All((Control)Current(wizard)).OfType<TextBox>().ElementAt(1).Text = "5";
                Click(wizard, "nextButton_Click");
                Field<CheckBox>(Current(wizard), "writeToDeviceCheckBox").Checked = true;
                Field<CheckBox>(Current(wizard), "saveToFileCheckBox").Checked = true;
                Click(wizard, "nextButton_Click");

                Assert.Equal(DialogResult.OK, wizard.DialogResult);
                // Finishing closes the tracker connection.
                Assert.False(GpsSerialPort.Instance.IsConnected);
            }

            File.Delete("/dev/ttyUSB7");
            // No message box was shown during the run.
            Assert.Empty(boxes);
            Contact profile = DbContacts.Instance.FindByImei(TrackerSimFixture.Imei);
            Assert.Equal(user + " +37060000001", profile.Name + " " + profile.Phone);
            string file = File.ReadAllText(SaveAs);
            // The saved file marks each section as changed or not: SND was edited and GEN was not.
            Assert.Contains("code=\"SND\" changed=\"true\"", file);
            Assert.Contains("code=\"GEN\" changed=\"false\"", file);
            Assert.Contains("<Value>+37060000002</Value>", file);
            GpsSerialPort.Instance.PortName = _sim.PortName;
            Assert.True(GpsSerialPort.Instance.Connect() && GpsSerialPort.Instance.SetPin(TrackerSimFixture.Password));
            string device = DeviceState();
            Assert.Contains("MAIN:1,0,0,~,4321,Tracker7,", device);
            Assert.Contains("SND:2,7,5,3,0,1,", device);
            Assert.Contains("GPS:1,1,200,0,90,300,0", device);
            Assert.Contains("PARK:55", device);
            foreach (string section in new[] { "GSM:1,1,0,0,30,1,+37060000011,+37060000012,", "KEY0:2,+37060000021", "KEY1:90,", "KEY2:2,+37060000022", "KEY3:90,~", "NTFY:65,0", "ALM:120,5,10,1", "PTS:1,30,100,0", "CALL0:100,+37060000002,", "ABAT:15,5" })
                Assert.Contains(section, device);
        }

        /// <summary>
        /// The SMS panel of configuration 1's page, its section controls showing the default profile.
        /// </summary>
        private static ConfigurationViaSmsPanel SmsPanel(out ListBox sections)
        {
            // An existing DeviceMenu instance is reused, so all SMS tests share one configuration
            // screen.
            Device.DeviceMenu menu = Device.DeviceMenu.Instance ?? new Device.DeviceMenu();
            Control host = menu.MenuItems["Configuration"];
            // The control is only placed on a new shown form when it has none yet.
            if (host.FindForm() == null)
                new Form { Controls = { host } }.Show();
            ConfigurationUserControl screen = ConfigurationUserControl.Default;
            screen.BuildConfigControls();
            TabControl tabs = Field<TabControl>(screen, "tabControl1");
            // Tab 0 is selected before resetting configuration 1, and tab 2 after it, so the panel
            // is built from the defaults.
            tabs.SelectedIndex = 0;
            ConfigManager.Instance.SetConfiguration(1, DefaultConfiguration.DefaultConfigurationLocal);
            tabs.SelectedIndex = 2;
            var panel = (ConfigControlsPanelUserControl)tabs.SelectedTab.Controls[0];
            sections = Field<ListBox>(panel, "navListBox");
            return Field<ConfigurationViaSmsPanel>(panel, "configurationViaSmsPanel");
        }

        private static string[] Shown(ConfigurationViaSmsPanel sms, string button)
        {
            Click(sms, button);
            return Field<TextBox>(sms, "smsTextTextBox").Lines;
        }

        private static void Show(ListBox sections, string name)
        {
            // An absent name gives FindIndex -1, which clears the selection.
            sections.SelectedIndex = sections.Items.Cast<KeyValuePair<string, Control>>().ToList().FindIndex(item => item.Key == name);
        }

        [Fact]
        public void SmsPanel_ReplaceAppendAndAllBuildNumberedCommandsWithinTheLength()
        {
            ListBox sections;
            ConfigurationViaSmsPanel sms = SmsPanel(out sections);

            Show(sections, "System");
            // Each command set is numbered from N00, starts with CFG1 and ends with RST.
            Assert.Equal(new[] { "N00;CFG1;SYS:0,0,1;RST;" }, Shown(sms, "replaceButton_Click"));
            Show(sections, "GPS");
            // Append keeps the earlier sections and adds the selected one before RST; Replace
            // drops them.
            Assert.Equal(new[] { "N00;CFG1;SYS:0,0,1;GPS:1,1,120,0,60,300,0;RST;" }, Shown(sms, "appendButton_Click"));
            Show(sections, "Track");
            Assert.Equal(new[] { "N00;CFG1;TRACK:20,0;RST;" }, Shown(sms, "replaceButton_Click"));

            string[] all = Shown(sms, "allButton_Click");
            // With a password, every message begins with "PSW:1234;".
            List<string> sent = sms.GetMessages("1234", FormatKind.ForSending);
            Assert.Equal(all.Length.ToString(), Field<Label>(sms, "messageCountLabel").Text);
            Assert.True(all.Length > 1);
            // Numbering stays "N0" + i only while there are fewer than ten messages.
            for (int i = 0; i < sent.Count; i++)
            {
                int septets;
                Converter.SeptetsFromString(sent[i], out septets);
                // Length is counted in GSM 7-bit septets, not characters.
                Assert.True(septets <= SMS.MaxMessageLength);
                Assert.StartsWith("PSW:1234;N0" + i + ";CFG1;", sent[i]);
            }
            string commands = string.Concat(sent);
            Assert.EndsWith(";RST;", commands);
            foreach (IConfigControl control in ConfigurationUserControl.Default.ConfigControls)
                Assert.Contains(control.GetMessage().ToString().TrimStart('#').Replace("\r", "") + ";", commands);
        }

        [Fact]
        public void SmsPanel_ALongCommandIsSplitAtItsCommas_AnOverlongParameterGoesAlone()
        {
            ListBox sections;
            ConfigurationViaSmsPanel sms = SmsPanel(out sections);
            Show(sections, "APN");
            var apn = (ParamsGroupUserControl)sms.ConfigControl;
            // Text boxes are taken from the panel and one level below, in control order; the first
            // four are the APN parameters.
            List<TextBox> boxes = apn.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).OfType<TextBox>().ToList();
            // With 60 characters each, a and b share one message, and c and d move to the next.
            // Leading commas keep each parameter in its position: ",,c,d".
            string a = new string('a', 60), b = new string('b', 60), c = new string('c', 60), d = new string('d', 60);
            for (int i = 0; i < 4; i++)
                boxes[i].Text = new[] { a, b, c, d }[i];

            Click(sms, "replaceButton_Click");
            Assert.Equal(new[] { "N00;CFG1;APN0:" + a + "," + b + ";", "N01;CFG1;APN0:,," + c + "," + d + ";RST;" }, sms.GetMessages(FormatKind.ForSending));
            // The shown text hides the APN password.
            Assert.EndsWith("APN0:,," + c + "," + new string('*', d.Length) + ";RST;", Field<TextBox>(sms, "smsTextTextBox").Text);

            // 170 characters cannot share a message with the other parameters, so x goes alone,
            // followed by ",b,c" and then ",,,d".
            string overlong = new string('x', 170);
            boxes[0].Text = overlong;
            Click(sms, "replaceButton_Click");
            Assert.Equal(new[] { "N00;CFG1;APN0:" + overlong + ";", "N01;CFG1;APN0:," + b + "," + c + ";", "N02;CFG1;APN0:,,," + d + ";RST;" }, sms.GetMessages(FormatKind.ForSending));
        }

        [Fact]
        public void SmsPanel_SendHandsTheCommandsToTheModemForTheProfilesPhone()
        {
            var modem = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ModemSim.exe") + "\"")
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            });
            // The modem's listeners left by other tests' windows (their threads ended) are put aside meanwhile.
            FieldInfo[] events = typeof(SMS).GetFields(Any).Where(f => f.FieldType.Name.StartsWith("EventHandler")).ToArray();
            object[] listeners = events.Select(f => f.GetValue(SMS.Default)).ToArray();
            foreach (FieldInfo field in events)
                field.SetValue(SMS.Default, null);
            var received = new List<string>();
            // Error lines arrive on another thread, hence the lock around the list.
            modem.ErrorDataReceived += (sender, e) => { if (e.Data != null && e.Data.StartsWith("SMS to ")) lock (received) received.Add(e.Data); };
            // Reading starts only after the handler is attached, so no early line is lost.
            modem.BeginErrorReadLine();
            try
            {
                string port = Link(modem.StandardOutput.ReadLine().Substring("PTY ".Length), "/dev/ttyUSB8");
                Assert.True(ConnHandler.ModemConnHandler.Connect(new GsmSerialPortConfig { PortName = port }));
                // A contact is only created when none exists for the IMEI, so repeated runs reuse
                // it.
                if (DbContacts.Instance.FindByImei(TrackerSimFixture.Imei) == null)
                    DbContacts.Instance.CreateContact(TrackerSimFixture.Imei, "GH", "+37060000009", string.Empty, "Sms " + Guid.NewGuid().ToString("N").Substring(0, 6), string.Empty);
                ConfigManager.Instance.SetProfileByDevice(TrackerSimFixture.Imei);
                ListBox sections;
                ConfigurationViaSmsPanel sms = SmsPanel(out sections);
                Show(sections, "System");
                Click(sms, "replaceButton_Click");

                // The handler is declared on the base SendSmsPanel. Reflection on the derived type
                // does not return a base class's private methods, so the lookup uses SendSmsPanel.
                typeof(SendSmsPanel).GetMethod("sendButton_Click", Any).Invoke(sms, new object[] { null, EventArgs.Empty });
                for (int wait = 0; wait < 300 && received.Count == 0; wait++)
                    Thread.Sleep(100);

                lock (received)
                    Assert.Equal(new[] { "SMS to " + ConfigManager.Instance.CurrentProfile.Phone + ": N00;CFG1;SYS:0,0,1;RST;" }, received);
            }
            finally
            {
                ConnHandler.ModemConnHandler.Disconnect();
                modem.Kill();
                File.Delete("/dev/ttyUSB8");
                for (int i = 0; i < events.Length; i++)
                    events[i].SetValue(SMS.Default, listeners[i]);
            }
        }
    }
}
