/*
 * Imports the user32 calls that read and write a window's style value, along with the index for
 * extended styles.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioViewer
{
    internal static class NativeWinAPI
    {
        [DllImport("user32")]
        internal static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32")]
        internal static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        internal static readonly int GWL_EXSTYLE = -20;
        /// <summary>
        /// An extended style that makes Windows paint a window and its descendants bottom to top
        /// with double buffering.
        /// </summary>
        internal static readonly int WS_EX_COMPOSITED = 0x2000000;
    }
}
