extern alias exe;

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using GH1x00Configurator.Common;
using GH1x00Configurator.Common.Config;
using GH1x00Configurator.Common.Plugins;
using GH1x00Configurator.DataStorage;
using exe::GH1x00Configurator.GUI;
using Microsoft.Win32;
using Xunit;
using AppConfig = exe::GH1x00Configurator.AppConfig;
using DbContacts = GH1x00Configurator.Common.DB.Contacts;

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

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        static string Constant(string name)
        {
            return Convert.ToString(typeof(MainForm).GetField(name, Any).GetRawConstantValue());
        }

        static string Decrypt(string cipherText)
        {
            return RijndaelSimple.Decrypt(cipherText, Constant("PassPhrase"), Constant("SaltValue"), Constant("HashAlgorithm"),
                int.Parse(Constant("PasswordIterations")), Constant("InitVector"), int.Parse(Constant("KeySize")));
        }

        [Fact]
        public void StartTakesTheInstallerLanguageReadsPluginsXmlAndLoadsThePluginFromAddons()
        {
            // What the installer leaves: its language as a culture id; no Language saved yet.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Track Assistant 2.5"))
                key.SetValue("InstallerLanguage", "1033");
            AppConfig.Default.Language = "";
            // Where FindPlugins looks: the base directory and "Addons" joined as MainForm joins them (the test
            // runner's base directory has no trailing separator).
            string addons = BaseDirectory + "Addons";
            Directory.CreateDirectory(addons);
            File.Copy(Path.Combine(BaseDirectory, "ContactsMenu.dll"), Path.Combine(addons, "ContactsMenu.dll"), true);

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
            Assert.Null(error);
            MainForm form = MainForm.Instance;
            form.BeginInvoke(new MethodInvoker(form.Close));
            Assert.True(ui.Join(30000));
            Application.Idle -= idle;
            Assert.Null(error);

            // 1033 is en-US; the exe's resources are "en", so the installer's culture stays and "en" is stored.
            Assert.Equal("en-US", uiCulture.Name);
            Assert.Equal("en", AppConfig.Default.UICulture);
            Plugin contacts = Assert.Single(form.Plugins);
            Assert.Equal("Contacts", contacts.ID);
            Assert.True(contacts.Enabled);
            Assert.Equal(Path.Combine(addons, "ContactsMenu.dll"), contacts.CurrPlugin.GetType().Assembly.Location);
            Assert.True(File.Exists(Path.Combine(TestEnvironment.CommonDocuments, "Track Assistant 2.5", "log-file.log")));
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

        sealed class CultureInfoHolder
        {
            public string Name;
        }
    }
}
