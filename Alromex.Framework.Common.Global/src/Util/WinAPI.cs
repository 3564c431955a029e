/*
 * Declares the gdi32 GetDeviceCaps import and two index values it accepts.
 */
using System;
using System.Runtime.InteropServices;

namespace Alromex.Framework.Common.Global.Util
{
    public static class WinAPI
    {
        public static class Win32
        {
            [DllImport("gdi32.dll")]
            public static extern int GetDeviceCaps(IntPtr hdc, int nIndex);
        }
    }

    public enum DeviceCap
    {
        /// <summary>
        /// These numbers are the GDI index values that GetDeviceCaps takes as nIndex.
        /// </summary>
        VERTRES = 10,
        DESKTOPVERTRES = 117
    }
}
