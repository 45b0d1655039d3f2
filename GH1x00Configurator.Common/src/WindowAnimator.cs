/*
 * Wraps two user32 window effects: AnimateWindow is exposed directly with its flag enum, and
 * FlashWindow fills a FLASHWINFO so that FlashWindowEx flashes a window's caption and taskbar
 * button. AnimationFlags values are bit masks that are OR-combined; for example SLIDE |
 * HOR_POSITIVE gives 0x40001.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GH1x00Configurator.Common
{
    public enum AnimationFlags : uint
    {
        HOR_POSITIVE = 0x1,
        HOR_NEGATIVE = 0x2,
        VER_POSITIVE = 0x4,
        VER_NEGATIVE = 0x8,
        CENTER = 0x10,
        HIDE = 0x10000,
        ACTIVATE = 0x20000,
        SLIDE = 0x40000,
        BLEND = 0x80000
    }

    public static class WindowAnimator
    {
        /// <summary>
        /// SetLastError lets a caller read the Win32 error through Marshal.GetLastWin32Error after
        /// a false return.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool AnimateWindow(IntPtr hWnd, uint dwTime, AnimationFlags dwFlags);

        private enum FlashFlags : uint
        {
            FLASHW_STOP = 0,
            FLASHW_CAPTION = 1,
            FLASHW_TRAY = 2,
            FLASHW_ALL = 3,
            FLASHW_TIMER = 4,
            /// <summary>
            /// FLASHW_TIMERNOFG (12) is the FLASHW_TIMER bit (4) plus 8.
            /// </summary>
            FLASHW_TIMERNOFG = 12
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool FlashWindowEx(ref FLASHWINFO pfwi);

        [StructLayout(LayoutKind.Sequential)]
        private struct FLASHWINFO
        {
            public uint cbSize;
            public IntPtr hwnd;
            public FlashFlags dwFlags;
            public uint uCount;
            public uint dwTimeout;
        }

        /// <summary>
        /// Flashes both caption and taskbar button flashCount times at the default cursor blink
        /// rate (timeout 0). False where the window could not be flashed (no FlashWindowEx here).
        /// </summary>
        public static bool FlashWindow(IntPtr handle, uint flashCount)
        {
            FLASHWINFO fInfo = new FLASHWINFO();

            // FlashWindowEx checks cbSize; Marshal.SizeOf gives the marshalled size for the
            // current pointer width, because hwnd is pointer-sized.
            fInfo.cbSize = (uint)Marshal.SizeOf(fInfo);
            fInfo.hwnd = handle;
            fInfo.dwFlags = FlashFlags.FLASHW_ALL;
            fInfo.uCount = flashCount;
            fInfo.dwTimeout = 0;

            try
            {
                // FlashWindowEx returns the window's active state from before the call, not
                // whether the flash happened.
                return FlashWindowEx(ref fInfo);
            }
            catch (Exception err) when (err is EntryPointNotFoundException || err is DllNotFoundException)
            {
                return false;
            }
        }
    }
}
