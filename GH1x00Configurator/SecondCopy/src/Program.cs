/*
 * Starts the configurator: picks a UI culture from saved settings or the installer's registry
 * value, falls back when the assembly has no matching localization, then either runs MainForm as
 * the single instance or brings an already running instance's window forward. The first instance
 * also makes sure the per-user documents folder holds a log4net configuration, writing the default
 * from LogFileConfig when it is absent. Exceptions that go unhandled in the domain or on the UI
 * thread are logged through log4net.
 */
using System;
using System.Windows.Forms;
using GH1x00Configurator.GUI;
using Jalterex.Localization;
using System.Globalization;
using Microsoft.Win32;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Reflection;
using System.IO;
using GH1x00Configurator.GPS;

namespace GH1x00Configurator
{
    internal static class Program
    {
        public static string[] cmdLine;
        [DllImport("user32.dll")]
        public static extern bool SystemParametersInfo(uint uiAction, uint uiParam, uint pvParam, uint fWinIni);
        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("User32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);

        private const int WS_SHOWNORMAL = 1;
        [STAThread]
        private static void Main(string[] args)
        {
            // Registered before anything else so exceptions thrown later in Main or on the UI
            // thread reach the log.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

            cmdLine = args;

            // If the key or the InstallerLanguage value is absent, culture stays empty or null and
            // the installer language is ignored.
            RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Track Assistant");
            string culture = "";
            if (key != null)
                culture = (string)key.GetValue("InstallerLanguage");

            LocalizedCultureCollection cultures = new LocalizedCultureCollection(Assembly.GetExecutingAssembly());

            CultureInfo culture1 = new CultureInfo(AppConfig.Default.UICulture);

            // The installer language only applies while the Language setting is empty; its value
            // is a numeric culture identifier, e.g. "1031" becomes new CultureInfo(1031) and
            // replaces the culture built from the saved UICulture.
            if (!String.IsNullOrEmpty(culture) && AppConfig.Default.Language == "")
            {
                culture1 = new CultureInfo(Convert.ToInt32(culture));
            }

            bool isSupport = false;
            // Only the two-letter language part is compared, so a regional culture counts as
            // supported when any localized culture shares its language; an empty collection leaves
            // isSupport false.
            foreach (CultureInfo ci in cultures)
            {
                isSupport = ci.TwoLetterISOLanguageName == culture1.TwoLetterISOLanguageName;
                if(isSupport)
                    break;
            }
            // Unsupported language: clear the saved UICulture and rebuild the culture from
            // whatever the setting returns afterwards.
            if(!isSupport)
            {
                AppConfig.Default.UICulture = null;
                culture1 = new CultureInfo(AppConfig.Default.UICulture);
            }
            Thread.CurrentThread.CurrentUICulture = culture1;

            // A zero timeout tests the shared mutex without blocking; success means no other
            // instance holds it, so this process becomes the running instance.
            if (MainForm._AppMutex.WaitOne(0, false))
            {

                string logconfigFilePath = System.IO.Path.Combine(GpsSerialPort.GetAppMyDocumentsRoot(), "log4net.config.xml");

                //check directory
                if (!System.IO.Directory.Exists(GpsSerialPort.GetAppMyDocumentsRoot())) System.IO.Directory.CreateDirectory(GpsSerialPort.GetAppMyDocumentsRoot());

                //create log config file.
                if (!System.IO.File.Exists(logconfigFilePath)) System.IO.File.WriteAllText(logconfigFilePath, LogFileConfig());

                // ConfigureAndWatch reloads the logging setup when the XML file changes, so edits
                // take effect without a restart.
                log4net.Config.XmlConfigurator.ConfigureAndWatch(new System.IO.FileInfo(logconfigFilePath));

                // Persists the chosen culture's two-letter name when it differs from the saved
                // setting, so the next start reads the same language back.
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name != AppConfig.Default.UICulture)
                {
                    System.Threading.Thread.CurrentThread.CurrentUICulture = culture1;
                    AppConfig.Default.UICulture = culture1.TwoLetterISOLanguageName;
                }
                Application.EnableVisualStyles();
                Application.Run(new MainForm());

            }
            else
            {
                // Second instance: find processes with the same name, restore the first other
                // one's main window and bring it to the front, then end by returning from Main.
                Process current = Process.GetCurrentProcess();
                Process[] runningProcesses = Process.GetProcessesByName(current.ProcessName);
                foreach (Process process in runningProcesses)
                    if (process.Id != current.Id)
                    {
                        IntPtr hWnd = process.MainWindowHandle;
                        ShowWindowAsync(hWnd, (int)SW.RESTORE);
                        SetForegroundWindow(hWnd);
                        break;
                    }
            }
        }

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            log4net.LogManager.GetLogger("").Error("Unhandled thread exception", e.Exception);
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            log4net.LogManager.GetLogger("").Error("Unhandled exception", e.ExceptionObject as Exception);
        }

        private static void IncrementRevision()
        {
            FileInfo assemblyinfo = new FileInfo(Application.StartupPath.Substring(0, Application.StartupPath.Length - 9) + "Properties\\AssemblyInfo.cs");
            if (assemblyinfo.Exists)
            {
                StreamReader sr = new StreamReader(assemblyinfo.FullName);
                string s = sr.ReadToEnd();
                sr.Close();

                int pos = s.IndexOf("[assembly: AssemblyVersion");
                for (int i = 0; i < 3; i++) pos = s.IndexOf(".", pos) + 1;
                int lastpos = s.IndexOf("\"", pos);
                int revision = Convert.ToInt32(s.Substring(pos, lastpos - pos));
                revision += 1;
                s = s.Substring(0, pos) + revision.ToString() + s.Substring(lastpos);

                pos = s.IndexOf("[assembly: AssemblyFileVersion");
                for (int i = 0; i < 3; i++) pos = s.IndexOf(".", pos) + 1;
                lastpos = s.IndexOf("\"", pos);
                s = s.Substring(0, pos) + revision.ToString() + s.Substring(lastpos);

                StreamWriter sw = new StreamWriter(assemblyinfo.FullName);
                sw.Write(s);
                sw.Close();
            }
        }

        /// <summary>
        /// Builds the default log4net XML: one FileAppender writing log-file.log in the app's
        /// documents root, recreated on each start because appendToFile is false, with lines
        /// formatted as date - message. Each named logger has additivity off so its events go out
        /// once through that appender rather than again via root; SerialPort.Monitor is set to OFF.
        /// </summary>
        public static string LogFileConfig()
        {
            return @"<?xml version=""1.0"" encoding=""utf-8"" ?>
<log4net>
<appender name=""LogFileAppender"" type=""log4net.Appender.FileAppender"">
<file value=""" + GpsSerialPort.GetAppMyDocumentsRoot() + @"\log-file.log"" />
<appendToFile value=""false"" />
<layout type=""log4net.Layout.PatternLayout"">
<header value=""[Header]&#xD;&#xA;"" />
<footer value=""[Footer]&#xD;&#xA;"" />
<conversionPattern value=""%date - %message%newline"" /><!-- [%thread]%-5level %logger-->
</layout>
</appender>
<root>
<level value=""ALL""/>
<appender-ref ref=""LogFileAppender""/>
</root>
<logger name=""Main"" additivity=""false"">
<appender-ref ref=""LogFileAppender"" />
<level value=""ALL"" />
</logger>
<logger name=""Protocol.SerialPort"" additivity=""false"">
<appender-ref ref=""LogFileAppender"" />
<level value=""ALL"" />
</logger>
<logger name=""SerialPort.Monitor"" additivity=""false"">
<appender-ref ref=""LogFileAppender"" />
<level value=""OFF"" />
</logger>
<logger name=""Protocol.BufferLogger"" additivity=""false"">
<appender-ref ref=""LogFileAppender"" />
<level value=""ALL"" />
</logger>
<logger name=""Protocol.PacketLogger"" additivity=""false"">
<appender-ref ref=""LogFileAppender"" />
<level value=""ALL"" />
</logger>
<logger name=""FM41_Communicator.TestBoardCommunicator"" additivity=""false"">
<appender-ref ref=""LogFileAppender"" />
<level value=""ALL"" />
</logger>
<logger name=""MainForm"" additivity=""false"">
<appender-ref ref=""LogFileAppender"" />
<level value=""ALL"" />
</logger>
</log4net>";
        }
		 /// <summary>
		 /// ShowWindow command values passed to ShowWindowAsync; MAXIMIZE and SHOWMAXIMIZED share
		 /// 3.
		 /// </summary>
		 public enum SW
        {
            FORCEMINIMIZE = 11, 
            HIDE = 0,
            MAXIMIZE = 3,
            MINIMIZE = 6,
            RESTORE = 9,
            SHOW = 5,
            SHOWDEFAULT = 10,
            SHOWMAXIMIZED = 3,
            SHOWMINIMIZED = 2,
            SHOWMINNOACTIVE = 7,
            SHOWNA = 8,
            SHOWNOACTIVATE = 4,
            SHOWNORMAL = 1,
        }
    }
}
