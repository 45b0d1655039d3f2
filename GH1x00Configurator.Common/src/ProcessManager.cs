/*
 * Terminates a running process chosen by the file name of its main executable, using Win32 calls
 * from kernel32 and psapi. Terminate lists every process identifier, opens each process it may
 * query and terminate, reads the base name of its first module and compares it with the requested
 * name. The first match is terminated and the method returns at once, so at most one process ends
 * per call. Each opened handle is closed before the loop moves on or the method returns.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

//
// Simple Library for interacting / manipulating with
// Windows processes by invoking Windows API methods
// Of the Processes API -> http://msdn.microsoft.com/en-us/library/ms684847%28VS.85%29.aspx
//
//

namespace GH1x00Configurator.Common
{
    public static class ProcessManager
    {
        #region DLL Imports

        private const string kernel32 = "kernel32.dll";
        private const string psapi = "psapi.dll";

        [DllImport(kernel32, SetLastError = true)]
        private static extern IntPtr OpenProcess(ProcessAccessFlags dwDesiredAccess, bool bInheritHandle, uint dwProcessId);

        [DllImport(kernel32, SetLastError = true)]
        private static extern bool TerminateProcess(IntPtr hProcess, uint uExitCode);

        [DllImport(kernel32, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool GetExitCodeProcess(IntPtr hProcess, out uint lpExitCode);

        [DllImport(kernel32, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool CloseHandle(IntPtr hObject);

        /// <summary>
        /// cbNeeded receives the number of bytes written into the array, so it never exceeds cb.
        /// </summary>
        [DllImport(psapi, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool EnumProcesses([MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U4), In, Out]
                                                  uint[] lpidProcess, uint cb, out uint cbNeeded);

        /// <summary>
        /// Called with a one-element array, which receives only the first module handle, that of
        /// the process's main executable.
        /// </summary>
        [DllImport(psapi, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool EnumProcessModules(IntPtr hProcess, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U4), In, Out]
                                                      uint[] lphModule, uint cb, out uint lpcbNeeded);

        /// <summary>
        /// Returns the length of the name copied, or 0 on failure.
        /// </summary>
        [DllImport(psapi, CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint GetModuleBaseName(IntPtr hProcess, UInt32 hModule,
                                                             StringBuilder lpBaseName, UInt32 nSize);

        [DllImport(psapi, CharSet = CharSet.Auto, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U4)]
        private static extern uint GetModuleFileNameEx(IntPtr hProcess, uint hModule, [Out] StringBuilder lpBaseName, [In] [MarshalAs(UnmanagedType.U4)] uint nSize);

        #endregion

        //
        // Defines the various Access Right to use when retriveing a Process Handle
        // Not all flags are used in this project but included for completeness
        //
        // Full details here - http://msdn.microsoft.com/en-us/library/ms684880%28VS.85%29.aspx
        //
        private enum ProcessAccessFlags : uint
        {
            PROCESS_TERMINATE = 0x00000001,
            PROCESS_CREATE_THREAD = 0x00000002,
            PROCESS_SET_SESSIONID = 0x00000004,
            PROCESS_VM_OPERATION = 0x00000008,
            PROCESS_VM_READ = 0x00000010,
            PROCESS_VM_WRITE = 0x00000020,
            PROCESS_DUP_HANDLE = 0x00000040,
            PROCESS_CREATE_PROCESS = 0x00000080,
            PROCESS_SET_QUOTA = 0x00000100,
            PROCESS_SET_INFORMATION = 0x00000200,
            PROCESS_QUERY_INFORMATION = 0x00000400,
            PROCESS_SUSPEND_RESUME = 0x00000800,
            /// <summary>
            /// Union of every right listed above except PROCESS_SET_SESSIONID; Terminate requests
            /// only the query, memory-read and terminate rights.
            /// </summary>
            PROCESS_ALL_ACCESS = PROCESS_TERMINATE | PROCESS_CREATE_THREAD | PROCESS_VM_OPERATION
                                    | PROCESS_VM_READ | PROCESS_VM_WRITE | PROCESS_DUP_HANDLE
                                    | PROCESS_SET_QUOTA | PROCESS_CREATE_PROCESS | PROCESS_SET_INFORMATION
                                    | PROCESS_QUERY_INFORMATION | PROCESS_SUSPEND_RESUME
        }

        /// <summary>
        /// Size in characters of the module-name buffer; a longer name is cut to fit.
        /// </summary>
        private const uint MAX_PATH = 260;

        /// <summary>
        /// processName is compared with the module base name including its extension, e.g. app.exe,
        /// ordinally and optionally ignoring case; returns true only when a matching process was
        /// found and TerminateProcess succeeded.
        /// </summary>
        public static bool Terminate(string processName, bool ignoreCase)
        {
            uint ArraySize = 256;

            // Buffer size in bytes: 256 identifiers of 4 bytes each is 1024.
            uint dwCb = ArraySize * sizeof(uint);

            uint[] processIds = new uint[ArraySize];
            uint cbNeeded;

            // When cbNeeded fills the whole buffer, the list may have been cut off, so the buffer
            // is doubled and the enumeration repeated.
            bool enumerated;
            // Example: with 300 processes the first call fills all 1024 bytes, so the loop retries
            // with 512 slots (2048 bytes), gets cbNeeded 1200 and stops. A failed call ends the
            // loop with enumerated false.
            while ((enumerated = EnumProcesses(processIds, dwCb, out cbNeeded)) && (cbNeeded >= dwCb))
            {
                ArraySize *= 2;
                dwCb = ArraySize * sizeof(uint);
                processIds = new uint[ArraySize];
            }

            if (enumerated)
            {
                // Calculate how many process identifiers were returned.                    
                uint cProcesses = (uint)(cbNeeded / sizeof(uint));
                
                IntPtr hProcess;

                // Only the first cProcesses entries hold identifiers; cbNeeded 1200 gives 300.
                for (int i = 0; i < cProcesses; i++)
                {
                    // A process this caller cannot open with these rights gives a zero handle and
                    // is skipped.
                    hProcess = OpenProcess(ProcessAccessFlags.PROCESS_QUERY_INFORMATION | ProcessAccessFlags.PROCESS_VM_READ
                                           | ProcessAccessFlags.PROCESS_TERMINATE, false, processIds[i]);
                    
                    if (hProcess != IntPtr.Zero)
                    {
                        uint moduleArraySize = 1;

                        uint[] hModule = new uint[moduleArraySize];
                        uint modulecbNeeded = 0;

                        // If listing modules fails, the handle is closed below and the search
                        // moves on to the next process.
                        if (EnumProcessModules(hProcess, hModule, moduleArraySize * sizeof(uint), out modulecbNeeded))
                        {
                            uint size = MAX_PATH;

                            StringBuilder moduleBaseName = new StringBuilder((int)MAX_PATH);
                            uint ret = GetModuleBaseName(hProcess, hModule[0], moduleBaseName, size);

                            if (ret != 0)
                            {
                                if ( moduleBaseName.ToString().Equals(processName, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal) ) 
                                {
                                    uint killedProcessExitCode;
                                    // The process's current exit-code value is reused as the code
                                    // passed to TerminateProcess; if it cannot be read, this
                                    // process is left running and the loop continues after its
                                    // handle is closed.
                                    if (GetExitCodeProcess(hProcess, out killedProcessExitCode))
                                    {
                                        bool terminated = TerminateProcess(hProcess, killedProcessExitCode);
                                        // Closed here because the method returns before reaching
                                        // the close below.
                                        CloseHandle(hProcess);
                                        return terminated;
                                    }
                                }
                            }
                        }

                        CloseHandle(hProcess);
                    }
                }
            }
            else return false;

            // Reached when no process with that name could be opened, named and have its exit code
            // read.
            return false;
        }
    }
}
