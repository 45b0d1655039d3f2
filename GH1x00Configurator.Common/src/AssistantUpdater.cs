/*
 * Keeps a registry key under HKEY_LOCAL_MACHINE, holding an install directory and an executable
 * name, in step with the running executable's own path. It also reads that key to find a program
 * to start, passing the running path as an argument. GetUpdatePath is the shared reader:
 * AssistantUpdate launches the program it names, and CheckUpdateRegister compares the stored path
 * with the running one and rewrites the key when they differ. The methods share no state other
 * than that key, and none needs another to run first.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Diagnostics;
using System.IO;
namespace GH1x00Configurator.Common
{
    public static class AssistantUpdater
    {
        /// <summary>
        /// Relative to HKEY_LOCAL_MACHINE; both values read and written below live in this key.
        /// </summary>
        const string RegPath = @"SOFTWARE\Jalterex\Track Assistant";

        public static void GetUpdatePath(out string execFile, out string updExecFile)
        {
            execFile = Process.GetCurrentProcess().MainModule.FileName;
            // Stays empty when the key is absent; File.Exists on an empty path is false, so
            // AssistantUpdate then reports the file as not found.
            updExecFile = string.Empty;

            RegistryKey regkey = Registry.LocalMachine.OpenSubKey(RegPath);
            if (regkey != null)
            {
                RegistryKey key = Registry.LocalMachine.OpenSubKey(RegPath);
                string Dir = (string)key.GetValue("InstallDir", "");
                // When the key exists but a value is missing, GetValue falls back to an empty
                // string, so a missing ExecFile leaves just the directory and a missing InstallDir
                // leaves just the file name.
                updExecFile = Path.Combine(Dir, (string)key.GetValue("ExecFile", ""));
            }
        }

        public static void AssistantUpdate()
        {
            string execFile, updExecFile;
            GetUpdatePath(out execFile, out updExecFile);

            //runs file updater with parameters
            string args = "/hidden /app=\"" + execFile + "\"";

            // The running path is quoted inside /app so that a path with spaces stays one
            // argument, e.g. /hidden /app="C:\Some Dir\App.exe".
            if (File.Exists(updExecFile))
            {
                // Process.Start returns without waiting for the started program to finish.
                Process newProcess = Process.Start(updExecFile, args);
            }
            else
            {
                MessageBox.Show("File " + updExecFile + " for update not found");
            }
        }

        //updates value in the register if it is different from the realy path
        public static void CheckUpdateRegister()
        {
            string execFile, updExecFile;
            string CheckPath = "";

            GetUpdatePath(out execFile, out updExecFile);

            RegistryKey regkey = Registry.LocalMachine.OpenSubKey(RegPath);
            if (regkey != null)
            {
                string Dir = (string)regkey.GetValue("InstallDir", "");
                // Rebuilt with a plain backslash so it can be compared as text with the running
                // path; if both values are empty this gives a lone backslash, which never matches
                // and so forces a rewrite.
                CheckPath = Dir + "\\" + (string)regkey.GetValue("ExecFile", "");
            }

            // The comparison is ordinal and case-sensitive. Example: stored C:\A plus B.exe
            // against running C:\New\B.exe gives C:\A\B.exe, which differs, so the key is
            // replaced.
            if (CheckPath == String.Empty || CheckPath != Process.GetCurrentProcess().MainModule.FileName)
            {
                // Deleting first drops any other values kept in the key; passing false keeps an
                // absent key from throwing.
                Registry.LocalMachine.DeleteSubKey(RegPath, false);
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(RegPath))
                {
                    // Stored as directory and file name separately, matching how GetUpdatePath and
                    // the check above rebuild the full path.
                    key.SetValue("InstallDir", Path.GetDirectoryName(execFile), RegistryValueKind.String);
                    key.SetValue("ExecFile", Path.GetFileName(execFile), RegistryValueKind.String);
                    key.Close();
                }
            }
        }
    }
}
