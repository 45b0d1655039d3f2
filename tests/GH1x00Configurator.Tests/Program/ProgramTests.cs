extern alias exe;

using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using GH1x00Configurator.Common;
using GH1x00Configurator.Common.Config;
using GH1x00Configurator.Common.Plugins;
using GH1x00Configurator.Configuration.Wizard;
using GH1x00Configurator.DataStorage;
using GH1x00Configurator.Tests.Gps;
using exe::GH1x00Configurator.GUI;
using Microsoft.Win32;
using Xunit;
using AppConfig = exe::GH1x00Configurator.AppConfig;
using DbContacts = GH1x00Configurator.Common.DB.Contacts;
using static GH1x00Configurator.Tests.TestEnvironment;

namespace GH1x00Configurator.Tests.ProgramStart
{
    /// <summary>
    /// The program's start as Program.Main runs it, Plugins.xml as MainForm reads it and Plugin writes it, and the
    /// Options dialog's saved settings.
    /// </summary>
    [Collection(TestEnvironment.Name)]
    public sealed class ProgramTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
        static readonly string BaseDirectory = AppDomain.CurrentDomain.BaseDirectory;

        static string Constant(string name)
        {
            return Convert.ToString(typeof(MainForm).GetField(name, Any).GetRawConstantValue());
        }

        static string Decrypt(string cipherText)
        {
            return RijndaelSimple.Decrypt(cipherText, Constant("PassPhrase"), Constant("SaltValue"), Constant("HashAlgorithm"),
                int.Parse(Constant("PasswordIterations")), Constant("InitVector"), int.Parse(Constant("KeySize")));
        }

        /// <summary>Waits, asking the window's thread, until the condition holds.</summary>
        static bool Wait(Control form, Func<bool> done)
        {
            DateTime until = DateTime.Now.AddSeconds(60);
            while (!(bool)form.Invoke(done) && DateTime.Now < until)
                Thread.Sleep(100);
            return (bool)form.Invoke(done);
        }

        [Fact]
        public void StartTakesTheInstallerLanguageReadsPluginsXmlAndLoadsThePluginsFromAddons_ThenConnectsTheTracker()
        {
            // The tracker stand-in on the port the Options dialog saved (a serial device name, as the port list holds).
            var sim = new TrackerSimFixture();
            Process.Start(new ProcessStartInfo("ln", "-sf " + sim.PortName + " /dev/ttyUSB6") { UseShellExecute = false }).WaitForExit();
            new GpsSerialPortConfig { PortName = "/dev/ttyUSB6" }.Save();
            // What the installer leaves: its language as a culture id; no Language saved yet.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Track Assistant 2.5"))
                key.SetValue("InstallerLanguage", "1033");
            AppConfig.Default.Language = "";
            AppConfig.Default.NavigateMenuTabIndex = 0;
            // Where FindPlugins looks: the base directory and "Addons" joined as MainForm joins them (the test
            // runner's base directory has no trailing separator).
            string addons = BaseDirectory + "Addons";
            Directory.CreateDirectory(addons);
            File.Copy(Path.Combine(BaseDirectory, "ContactsMenu.dll"), Path.Combine(addons, "ContactsMenu.dll"), true);
            File.Copy(Path.Combine(BaseDirectory, "DeviceMenu.dll"), Path.Combine(addons, "DeviceMenu.dll"), true);

            CultureInfoHolder uiCulture = new CultureInfoHolder();
            Exception error = null;
            Thread ui = new Thread(() =>
            {
                try
                {
                    typeof(MainForm).Assembly.GetType("GH1x00Configurator.Program").GetMethod("Main", Any).Invoke(null, new object[] { new string[0] });
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            // The UI thread's culture, seen from the UI thread itself (Invoke would run in the caller's culture).
            EventHandler idle = (sender, e) => { if (Thread.CurrentThread == ui) uiCulture.Name = Thread.CurrentThread.CurrentUICulture.Name; };
            Application.Idle += idle;
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            DateTime until = DateTime.Now.AddSeconds(60);
            while ((MainForm.Instance == null || uiCulture.Name == null) && ui.IsAlive && DateTime.Now < until)
                Thread.Sleep(100);
            Application.Idle -= idle;
            Assert.Null(error);
            MainForm form = MainForm.Instance;

            // Connect as the menu item does; the question to register the unknown IMEI is answered No. With "Show this
            // wizard when a device is connected" ticked the wizard opens; it is closed. A wheel turn goes through the
            // program's message filter; then Disconnect. Unticked, a second connect opens no wizard.
            ToolStripItem connect = Field<ToolStripItem>(form, "connectToolStripMenuItem"), status = Field<ToolStripItem>(form, "toolStripLabel2");
            CommonConfig.Instance.ShowWizardWhenDeviceConnected = true;
            MethodInvoker connectOnTheProgramsThread = () =>
            {
                // Mono sends every WindowsFormsSynchronizationContext post to the first thread that made a control
                // (maybe another test's): the connection's completion must come back to the program's thread. It is
                // set for each connect, as the program's thread may have taken another one in between.
                WindowsFormsSynchronizationContext.AutoInstall = false;
                SynchronizationContext.SetSynchronizationContext(new FormContext(form));
                connect.PerformClick();
            };
            form.BeginInvoke(connectOnTheProgramsThread);
            Func<Form> box = () => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
            Func<Form> wizard = () => Application.OpenForms.OfType<WizardForm>().FirstOrDefault();
            Assert.True(Wait(form, () => box() != null));
            string asked = (string)form.Invoke((Func<string>)(() => Field<string>(box(), "msgbox_text")));
            form.Invoke(new MethodInvoker(() => box().DialogResult = DialogResult.No));
            Assert.True(Wait(form, () => wizard() != null));
            form.Invoke(new MethodInvoker(() => wizard().Close()));
            Assert.True(Wait(form, () => status.Text.StartsWith("Device connected")));
            string[] connected = { status.Text, connect.Text };
            Message wheel = Message.Create(form.Handle, 0x020A, new IntPtr(-120 << 16), IntPtr.Zero);
            Assert.False((bool)form.Invoke((Func<bool>)(() => Application.FilterMessage(ref wheel))));
            form.Invoke(new MethodInvoker(connect.PerformClick));
            string[] disconnected = { status.Text, connect.Text };
            CommonConfig.Instance.ShowWizardWhenDeviceConnected = false;
            form.BeginInvoke(connectOnTheProgramsThread);
            Assert.True(Wait(form, () => box() != null));
            form.Invoke(new MethodInvoker(() => box().DialogResult = DialogResult.No));
            Assert.True(Wait(form, () => box() == null && status.Text.StartsWith("Device connected")));
            Assert.Null(form.Invoke(wizard));
            form.Invoke(new MethodInvoker(connect.PerformClick));
            // Not connected, the device configuration screen takes the default profile.
            string profile = (string)form.Invoke((Func<string>)(() =>
            {
                Silver.UI.ToolBox menu = Field<Silver.UI.ToolBox>(form, "NavigateMenu");
                menu.SelectedTabIndex = menu.IndexOfTab(menu["Device configuration"]);
                return Field<ToolStripItem>(form, "toolStripLabel5").Text;
            }));
            sim.Dispose();
            File.Delete("/dev/ttyUSB6");

            form.BeginInvoke(new MethodInvoker(form.Close));
            Assert.True(ui.Join(30000));
            WindowsFormsSynchronizationContext.AutoInstall = true;
            Assert.Null(error);

            // 1033 is en-US; the exe's resources are "en", so the installer's culture stays and "en" is stored.
            Assert.Equal("en-US", uiCulture.Name);
            Assert.Equal("en", AppConfig.Default.UICulture);
            Assert.Equal(new[] { "Contacts", "Device" }, form.Plugins.Select(p => p.ID));
            Plugin contacts = form.Plugins[0];
            Assert.True(contacts.Enabled);
            Assert.Equal(Path.Combine(addons, "ContactsMenu.dll"), contacts.CurrPlugin.GetType().Assembly.Location);
            Assert.True(File.Exists(Path.Combine(TestEnvironment.CommonDocuments, "Track Assistant 2.5", "log-file.log")));
            Assert.Equal("Do you really want to register your device?", asked);
            Assert.Equal(new[] { "Device connected /dev/ttyUSB6, Imei: " + TrackerSimFixture.Imei + ", V: 1.0.", "Disconnect" }, connected);
            Assert.Equal(new[] { "Device not connected", "Connect" }, disconnected);
            Assert.Equal("Profile: Profile 1", profile);
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Track Assistant 2.5", false);

            // The program's plugin keeps listening to the contacts for the life of the program: drop it here.
            foreach (FieldInfo field in typeof(DbContacts).GetFields(Any).Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType)))
            {
                var handler = (Delegate)field.GetValue(DbContacts.Instance);
                foreach (Delegate d in handler?.GetInvocationList() ?? new Delegate[0])
                    if (d.Target != null && d.Target.GetType().Assembly == contacts.CurrPlugin.GetType().Assembly)
                        handler = Delegate.Remove(handler, d);
                field.SetValue(DbContacts.Instance, handler);
            }
        }

        [Fact]
        public void PluginSaveWritesPluginsXmlThatMainFormReadsBack()
        {
            string path = Path.Combine(BaseDirectory, "Plugins.xml");
            string shipped = File.ReadAllText(path);
            try
            {
                StorageAccess.Initialize();
                XmlDocument document = new XmlDocument();
                document.LoadXml(Decrypt(shipped));
                XmlNode settings = document.SelectSingleNode("//plugin[@ID='Contacts']");
                Plugin plugin = new Plugin(new ContactsMenu.ContactsSMS(), settings) { XDoc = document };
                Assert.True(plugin.Enabled);

                plugin.SavePluginSettings("Contacts", false);

                Assert.NotEqual(shipped, File.ReadAllText(path));
                MainForm reader = (MainForm)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(MainForm));
                Assert.True((bool)typeof(MainForm).GetMethod("GetPluginSettigsFile", Any).Invoke(reader, null));
                XmlDocument read = Field<XmlDocument>(reader, "_wrdoc");
                Assert.Equal("False", read.SelectSingleNode("//plugin[@ID='Contacts']/@enabled").Value);
                Assert.Equal(document.SelectNodes("//plugin").Count, read.SelectNodes("//plugin").Count);
            }
            finally
            {
                File.WriteAllText(path, shipped);
            }
        }

        [Fact]
        public void OptionsOkSavesThePortAndMiscSettingsAndTheNextDialogShowsThem()
        {
            AppConfig.Default.UICulture = "en";
            string port = "/dev/ttyOPT" + Guid.NewGuid().ToString("N").Substring(0, 4);
            using (OptionsForm options = new OptionsForm())
            {
                object gsm = Field<object>(options, "gsmModemSerialPortOptionsUserControl");
                Field<ComboBox>(gsm, "portNameComboBox").Text = port;
                Field<CheckBox>(options, "autoConnectModemCheckBox").Checked = true;
                typeof(OptionsForm).GetMethod("okButton_Click", Any).Invoke(options, new object[] { null, EventArgs.Empty });
                Assert.Equal(DialogResult.OK, options.DialogResult);
            }

            Assert.Equal(port, new GsmSerialPortConfig().PortName);
            AppConfig.Default.Reload();
            Assert.True(AppConfig.Default.AutoConnectModem);
            using (OptionsForm options = new OptionsForm())
            {
                Assert.Equal(port, options.GsmModemPortConfig.PortName);
                Assert.Equal(port, Field<ComboBox>(Field<object>(options, "gsmModemSerialPortOptionsUserControl"), "portNameComboBox").Text);
                Assert.True(Field<CheckBox>(options, "autoConnectModemCheckBox").Checked);
            }
        }

        sealed class FormContext : SynchronizationContext
        {
            readonly Control _form;

            public FormContext(Control form)
            {
                _form = form;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                _form.BeginInvoke(d, state);
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                _form.Invoke(d, state);
            }
        }

        sealed class CultureInfoHolder
        {
            public string Name;
        }
    }
}
