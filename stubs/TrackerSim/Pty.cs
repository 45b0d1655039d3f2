// Stand-in for the tracker's serial line: the master side of a Linux pseudo-terminal, through libc.
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace TrackerSim
{
    /// <summary>
    /// Opens a pseudo-terminal; the program under test opens SlavePath as its serial port.
    /// </summary>
    internal sealed class Pty
    {
        private const int O_RDWR = 2;
        private const int O_NOCTTY = 0x100;
        private const short POLLIN = 1;

        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            public int Fd;
            public short Events;
            public short Revents;
        }

        [DllImport("libc", SetLastError = true)] private static extern int posix_openpt(int flags);
        [DllImport("libc", SetLastError = true)] private static extern int grantpt(int fd);
        [DllImport("libc", SetLastError = true)] private static extern int unlockpt(int fd);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr ptsname(int fd);
        [DllImport("libc", SetLastError = true)] private static extern int open(string path, int flags);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr read(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr write(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc", SetLastError = true)] private static extern int poll([In, Out] PollFd[] fds, uint count, int timeout);

        private readonly int _master;

        public Pty()
        {
            _master = posix_openpt(O_RDWR | O_NOCTTY);
            if (_master < 0 || grantpt(_master) != 0 || unlockpt(_master) != 0)
                throw new IOException("No pseudo-terminal: errno " + Marshal.GetLastWin32Error());
            SlavePath = Marshal.PtrToStringAnsi(ptsname(_master));

            // The slave stays open here, so the master does not fail when the program closes its port.
            open(SlavePath, O_RDWR | O_NOCTTY);
            Process.Start(new ProcessStartInfo("stty", "-F " + SlavePath + " raw -echo") { UseShellExecute = false }).WaitForExit();
        }

        public string SlavePath { get; private set; }

        /// <summary>
        /// One byte, or -1 when none arrives within timeout milliseconds (-1 waits for ever).
        /// </summary>
        public int ReadByte(int timeout)
        {
            var fds = new[] { new PollFd { Fd = _master, Events = POLLIN } };
            if (poll(fds, 1, timeout) <= 0)
                return -1;
            var buffer = new byte[1];
            return (long)read(_master, buffer, (IntPtr)1) == 1 ? buffer[0] : -1;
        }

        public void Write(byte[] data)
        {
            int offset = 0;
            while (offset < data.Length)
            {
                byte[] part = new byte[data.Length - offset];
                Array.Copy(data, offset, part, 0, part.Length);
                long written = (long)write(_master, part, (IntPtr)part.Length);
                if (written <= 0)
                    throw new IOException("write failed: errno " + Marshal.GetLastWin32Error());
                offset += (int)written;
            }
        }
    }
}
