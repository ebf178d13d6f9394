using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ISIM
{
    /// <summary>
    /// Flashes a window's taskbar button until the window comes to the foreground (Windows only).
    /// </summary>
    public static class FlashWindow
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct FLASHWINFO
        {
            public uint cbSize;
            public IntPtr hwnd;
            public uint dwFlags;
            public uint uCount;
            public uint dwTimeout;
        }

        [DllImport("user32.dll")]
        private static extern bool FlashWindowEx(ref FLASHWINFO pwfi);

        // FLASHW_ALL | FLASHW_TIMERNOFG: caption and taskbar button, until the window is activated.
        private const uint FLASHW_ALL_UNTIL_FOREGROUND = 3 | 12;

        public static bool Flash(Form form)
        {
            FLASHWINFO info = new FLASHWINFO();
            info.cbSize = (uint)Marshal.SizeOf(info);
            info.hwnd = form.Handle;
            info.dwFlags = FLASHW_ALL_UNTIL_FOREGROUND;
            info.uCount = uint.MaxValue;
            info.dwTimeout = 0;
            return FlashWindowEx(ref info);
        }
    }
}
