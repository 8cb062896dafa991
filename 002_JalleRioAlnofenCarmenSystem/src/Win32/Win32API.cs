using System;
using System.Runtime.InteropServices;

namespace JalleRio.Alnofen.CarmenSystem.Win32
{
    /// <summary>
    /// Windows functions called directly.
    /// </summary>
    public static class Win32API
    {
        /// <summary>
        /// Frees a GDI object such as the bitmap handle of a drawn wave.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);
    }
}
