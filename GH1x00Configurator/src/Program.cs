/*
 * Starts the configurator: it hooks global exception logging, picks a UI language and allows only
 * one running instance. The language comes from the UICulture setting, or from the installer's
 * registry value when the Language setting is empty. It falls back when the executable has no
 * localization for that language. The first instance writes a default log4net configuration if
 * none exists, configures logging from it and runs MainForm, while a later instance brings the
 * running window forward and exits. LogFileConfig supplies that configuration text, and
 * IncrementRevision rewrites version numbers in an AssemblyInfo.cs file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using GH1x00Configurator.GUI;
using GH1x00Configurator.GPS;
using Microsoft.Win32;

using Jalterex.Localization;
using Jalterex.Logging;

namespace GH1x00Configurator
{
    static class Program
    {
        /// <summary>
        /// Window show commands passed to ShowWindowAsync. Only RESTORE is used here, and MAXIMIZE
        /// is an alias of SHOWMAXIMIZED.
        /// </summary>
        public enum SW
        {
            HIDE = 0,
            SHOWNORMAL = 1,
            SHOWMINIMIZED = 2,
            SHOWMAXIMIZED = 3,
            SHOWNOACTIVATE = 4,
            SHOW = 5,
            MINIMIZE = 6,
            SHOWMINNOACTIVE = 7,
            SHOWNA = 8,
            RESTORE = 9,
            SHOWDEFAULT = 10,
            FORCEMINIMIZE = 11,
            MAXIMIZE = SHOWMAXIMIZED

        }
        private const int WS_SHOWNORMAL = 1;


        [DllImport("user32.dll")]
        public static extern bool SystemParametersInfo(
            uint uiAction,
            uint uiParam,
            uint pvParam,
            uint fWinIni);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("User32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);

        /// <summary>
        /// Arguments array from command line. Can be accessed anywhere in the other part of the program.
        /// </summary>
        public static string[] CmdLine;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Registered before anything else runs, so later failures reach the handlers below.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            Application.ThreadException += Application_ThreadException;

            CmdLine = args;

            // Reads the language the installer stored under HKLM. A missing key or value leaves
            // the string empty or null, and both are skipped by the IsNullOrEmpty check.
            RegistryKey hklm = Registry.LocalMachine;
            hklm = hklm.OpenSubKey(@"SOFTWARE\Track Assistant 2.5");
            string installerLanguage = "";
            if (hklm != null)
            {
                installerLanguage = (string)hklm.GetValue("InstallerLanguage");
            }
            // Cultures the executing assembly has localizations for, used to check the chosen
            // culture.
            LocalizedCultureCollection cultureCollection = new LocalizedCultureCollection(System.Reflection.Assembly.GetExecutingAssembly());
            
            CultureInfo cultureInfo = new CultureInfo(AppConfig.Default.UICulture);
            
            // The installer's value is a numeric culture identifier, and it wins only while the
            // Language setting is empty.
            if (!string.IsNullOrEmpty(installerLanguage) && AppConfig.Default.Language == "")
            {
                cultureInfo = new CultureInfo(Convert.ToInt32(installerLanguage));
            }
            
            // Matches on the two-letter language only, so a chosen de-AT is accepted when a de-DE
            // localization exists.
            bool hasCulture = false;
            foreach (CultureInfo item in cultureCollection)
            {
                hasCulture = (item.TwoLetterISOLanguageName == cultureInfo.TwoLetterISOLanguageName);
                if (hasCulture)
                {
                    break;
                }
            }
            // No localization exists for that language, so the saved UI culture setting is reset
            // and the culture is rebuilt from it.
            if (!hasCulture)
            {
                AppConfig.Default.UICulture = null;
                cultureInfo = new CultureInfo(AppConfig.Default.UICulture);
            }
            Thread.CurrentThread.CurrentUICulture = cultureInfo;
            
            // WaitOne with a zero timeout returns at once. True means this process got the mutex
            // and is the first instance.
            if (MainForm.AppMutex.WaitOne(0, false))
            {
                string path = Path.Combine(GpsSerialPort.GetAppMyDocumentsRoot(), "log4net.config.xml");

                // Creates the documents folder first so the default config, and the log file it
                // names, have somewhere to go.
                if(!Directory.Exists(GpsSerialPort.GetAppMyDocumentsRoot()))
                    Directory.CreateDirectory(GpsSerialPort.GetAppMyDocumentsRoot());

                // The default config is written only when missing, so an edited copy is kept
                // across runs.
                if(!File.Exists(path))
                    File.WriteAllText(path, LogFileConfig());

                LogManager.Configure(path);

                // Saves only the two-letter name. For example, a culture named de-DE differs from
                // a setting of de, so the setting is rewritten to de.
                if ((Thread.CurrentThread.CurrentUICulture.Name != AppConfig.Default.UICulture))
                {
                    Thread.CurrentThread.CurrentUICulture = cultureInfo;
                    AppConfig.Default.UICulture = cultureInfo.TwoLetterISOLanguageName;
                }
                Application.EnableVisualStyles();
                Application.Run(new MainForm());
            }
            else
            {
                // Second instance: finds another process with the same name, restores its main
                // window if minimized and brings it to the front, then returns after the first
                // match.
                Process current = Process.GetCurrentProcess();

                foreach (Process p in Process.GetProcessesByName(current.ProcessName))
                {
                    if (p.Id != current.Id)
                    {
                        ShowWindowAsync(p.MainWindowHandle, (int)SW.RESTORE);   // if iconic, we need to restore the window
                        SetForegroundWindow(p.MainWindowHandle);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Logs exceptions that escape Windows Forms event handlers on the UI thread.
        /// </summary>
        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            LogManager.GetLogger("").Error("Unhandled thread exception", e.Exception);
        }

        /// <summary>
        /// ExceptionObject is cast with as, so an object that is not an Exception is logged as
        /// null.
        /// </summary>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            LogManager.GetLogger("").Error("Unhandled exception", e.ExceptionObject as Exception);
        }

        private static void IncrementRevision()
        {
           FileInfo assemblyInfo = new FileInfo(Application.StartupPath.Substring(0, (Application.StartupPath.Length - 9)) + @"Properties\AssemblyInfo.cs");

            if (assemblyInfo.Exists)
            {
                StreamReader reader = new StreamReader(assemblyInfo.FullName);
                string fileText = reader.ReadToEnd();
                reader.Close();
                int charToStart = fileText.IndexOf("[assembly: AssemblyVersion");

                for (int i = 0; i < 3; i++)
                    charToStart = fileText.IndexOf(".", charToStart) + 1;
                
                int charToEnd = fileText.IndexOf("\"", charToStart);
                int revNumber = Convert.ToInt32(fileText.Substring(charToStart, charToEnd - charToStart)) + 1;
                fileText = fileText.Substring(0, charToStart) + revNumber.ToString() + fileText.Substring(charToEnd);

                charToStart = fileText.IndexOf("[assembly: AssemblyFileVersion");

                for(int i = 0; i < 3; i++)
                    charToStart = fileText.IndexOf(".", charToStart) + 1;
                
                charToEnd = fileText.IndexOf("\"", charToStart);
                // The file version's fourth part takes the same number, whatever it held, keeping
                // both revisions equal.
                fileText = fileText.Substring(0, charToStart) + revNumber.ToString() + fileText.Substring(charToEnd);

                
                // Overwrites the whole file with the edited text.
                StreamWriter writer = new StreamWriter(assemblyInfo.FullName);
                writer.Write(fileText);
                writer.Close();
            }
        }

        /// <summary>
        /// Builds the default log4net XML: one FileAppender writes log-file.log in the app
        /// documents folder and is truncated on each start because appendToFile is false. Named
        /// loggers have additivity off, so events are not also passed to root and written twice.
        /// SerialPort.Monitor is set to OFF and the rest log at ALL.
        /// </summary>
        public static string LogFileConfig()
        {
            return @"<?xml version=""1.0"" encoding=""utf-8"" ?>
<log4net>
<appender name=""LogFileAppender"" type=""log4net.Appender.FileAppender"">
<file value="""+GpsSerialPort.GetAppMyDocumentsRoot()+@"\log-file.log"" />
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
    }
}
