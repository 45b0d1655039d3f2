/*
 * Registers and removes an Explorer file type under HKEY_CLASSES_ROOT so that files with one
 * extension open in a given program. A file type here is two keys: the ".ext" key, whose default
 * value names a ProgID, and the ProgID key, which holds the description, icon and open command.
 * IsExtensionAssociated gates both AddFileExtensionAssociation and RemoveFileExtensionAssociation,
 * and every public method first runs CheckExtension on its argument. After each change the shell
 * is notified through SHChangeNotify so Explorer picks up the new association.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;

using Microsoft.Win32;

using GH1x00Configurator.Common.Properties;

namespace GH1x00Configurator.Common
{
    public static class FileAssociator
    {
        /// <summary>
        /// Called below with ASSOCCHANGED, IDLIST and two zero pointers, which tells the shell that
        /// file associations changed and needs no item data.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        static extern void SHChangeNotify
                          (
                             ShellChangeNotifyEvent EventId,
                             ShellChangeNotifyFlags Flags,
                             IntPtr dwItem1,
                             IntPtr dwItem2
                          );
        enum ShellChangeNotifyEvent : int
        {
            RENAMEITEM = 0x00000001,
            CREATE = 0x00000002,
            DELETE = 0x00000004,
            MKDIR = 0x00000008,
            RMDIR = 0x00000010,
            MEDIAINSERTED = 0x00000020,
            MEDIAREMOVED = 0x00000040,
            DRIVEREMOVED = 0x00000080,
            DRIVEADD = 0x00000100,
            NETSHARE = 0x00000200,
            NETUNSHARE = 0x00000400,
            ATTRIBUTES = 0x00000800,
            UPDATEDIR = 0x00001000,
            UPDATEITEM = 0x00002000,
            SERVERDISCONNECT = 0x00004000,
            UPDATEIMAGE = 0x00008000,
            DRIVEADDGUI = 0x00010000,
            RENAMEFOLDER = 0x00020000,
            FREESPACE = 0x00040000,
            EXTENDED_EVENT = 0x04000000,
            ASSOCCHANGED = 0x08000000,
            DISKEVENTS = 0x0002381F,
            GLOBALEVENTS = 0x0C0581E0,
            ALLEVENTS = 0x7FFFFFFF
        }
        enum ShellChangeNotifyFlags : uint
        {
            IDLIST = 0x0000,
            DWORD = 0x0003,
            TYPE = 0x00FF,
            FLUSH = 0x1000,
            FLUSHNOWAIT = 0x2000
        }

        /// <summary>
        /// Returns false without touching the registry when the extension already points at any
        /// existing ProgID, even one written by another program, so an existing association is
        /// never overwritten.
        /// </summary>
        public static bool AddFileExtensionAssociation(string extension, string extensionDescription, string ApplicationPath)
        {
            CheckExtension(extension);

            // Extension is already associated
            if (IsExtensionAssociated(extension))
            {
                 return false;
            }

                // e.g.: .abc
                RegistryKey key;
                // The ProgID is the program's file name without its extension, a dot, then the
                // extension: ApplicationPath C:\Tools\Config.exe with extension tfg gives
                // Config.tfg.
                string applicationDescription = Path.GetFileNameWithoutExtension(ApplicationPath) + "." + extension;

                //Add our Application association with the extension (e.g.: .abc -> abc_file)
                using (key = Registry.ClassesRoot.CreateSubKey("." + extension))
                {
                    key.SetValue(string.Empty, applicationDescription, RegistryValueKind.String);
                    key.Close();
                }

                // Add the name and the description of our Application extension (e.g.: "abc_file" -> "ABC file")
                using (key = Registry.ClassesRoot.CreateSubKey(applicationDescription))
                {
                    key.SetValue(string.Empty, extensionDescription, RegistryValueKind.String);
                    key.Close();
                }

                // Add our icon to the extension
                using (key = Registry.ClassesRoot.CreateSubKey(applicationDescription + @"\DefaultIcon"))
                {
                    // Only tfg gets tfg.ico and every other extension gets afg.ico, both taken
                    // from the program's startup folder; the ,0 suffix selects the first icon in
                    // the file.
                    if (extension == "tfg")
                    {
                        key.SetValue(string.Empty, Application.StartupPath + "\\tfg.ico,0", RegistryValueKind.String);
                    }
                    else
                    {
                        key.SetValue(string.Empty, Application.StartupPath + "\\afg.ico,0", RegistryValueKind.String);
                    }
                    key.Close();
                }

                // Register the ContextMenu for the "Open With..." (the default action)
                using (key = Registry.ClassesRoot.CreateSubKey(applicationDescription + @"\shell\open"))
                {
                    // The menu text is the localized OpenWith resource followed directly by the
                    // program name, with no separator added here.
                    key.SetValue(string.Empty, Resources.OpenWith + Path.GetFileNameWithoutExtension(ApplicationPath), RegistryValueKind.String);
                    key.Close();
                }

                using (key = Registry.ClassesRoot.CreateSubKey(applicationDescription + @"\shell\open\command"))
                {
                    // Both the program path and %1 are quoted so that paths containing spaces each
                    // reach the program as one argument, e.g. "C:\Tools\Config.exe" "%1".
                    key.SetValue(string.Empty, @"""" + ApplicationPath + @""" ""%1""", RegistryValueKind.String);
                    key.Close();
                }

                // Tell the Shell to make the association as well
                SHChangeNotify(ShellChangeNotifyEvent.ASSOCCHANGED,
                               ShellChangeNotifyFlags.IDLIST,
                               IntPtr.Zero,
                               IntPtr.Zero);

                return true;
            
        }

        /// <summary>
        /// Returns false and changes nothing when the extension is not associated; otherwise it
        /// deletes the extension key and the ProgID tree that key names, whoever created them.
        /// </summary>
        public static bool RemoveFileExtensionAssociation(string extension)
        {
            CheckExtension(extension);

            if (IsExtensionAssociated(extension))
            {
                RegistryKey key = Registry.ClassesRoot.OpenSubKey("." + extension, false);
                if (key != null)
                {
                    // IsExtensionAssociated has just matched this default value against an
                    // existing key name, so the value is present here.
                    string applicationDescription = key.GetValue(string.Empty).ToString();

                    key.Close();

                    // The extension key goes before its ProgID; false keeps an already missing key
                    // from throwing.
                    Registry.ClassesRoot.DeleteSubKey("." + extension, false);
                    // The ProgID written above has DefaultIcon and shell below it, so the whole
                    // tree is deleted.
                    Registry.ClassesRoot.DeleteSubKeyTree(applicationDescription);
                }

                // Sent whenever the extension counted as associated, even if its key was gone by
                // the time it was reopened above.
                SHChangeNotify(ShellChangeNotifyEvent.ASSOCCHANGED,
                               ShellChangeNotifyFlags.IDLIST,
                               IntPtr.Zero,
                               IntPtr.Zero);

                return true;
            }

            return false;
        }

        /// <summary>
        /// True only when the extension key exists and its default value names a top-level
        /// HKEY_CLASSES_ROOT key.
        /// </summary>
        public static bool IsExtensionAssociated(string extension)
        {
            CheckExtension(extension);

            RegistryKey key = Registry.ClassesRoot.OpenSubKey("." + extension, false);
            if (key != null)
            {
                 // A missing default value makes GetValue return null, which reads as an empty name.
                 string applicationDescription = Convert.ToString(key.GetValue(string.Empty));
                 key.Close();

                 // GetSubKeyNames lists every top-level key, so each call scans the whole root; an
                 // empty name never matches because no subkey has one.
                 return Array.Exists<string>(Registry.ClassesRoot.GetSubKeyNames(),
                                              subkey => {return subkey.Equals(applicationDescription);}
                                             );
             }

            return false;
        }

        /// <summary>
        /// Rejects any extension containing a dot or shorter than three characters: tfg passes,
        /// while .tfg and ab throw ArgumentException; a null argument fails on the Contains call.
        /// </summary>
        private static void CheckExtension(string extension)
        {
            if (extension.Contains(".") || extension.Length < 3)
                throw new ArgumentException("extension should not contain \".\" and must be at least 3 symbol length.", "extension");
        }
    }
}
