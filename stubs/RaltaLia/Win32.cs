// Stand-in for the vendor framework's user32 wrapper (class RaltaLia.Win32). Mono has no user32:
// every call does nothing and returns 0. Written from its callers in src/; not the vendor's code.

using System;

namespace RaltaLia
{
    /// <summary>
    /// Window-manager calls (owner window, activation, focus, z-order); no-ops here.
    /// </summary>
    public static class Win32
    {
        /// <summary>
        /// The SetWindowLong index of the owner window.
        /// </summary>
        public const int GWW_HWNDPARENT = -8;

        /// <summary>
        /// Would set a window attribute (here: nothing). Returns 0.
        /// </summary>
        public static IntPtr SetWindowLong(IntPtr hWnd, int index, IntPtr newValue)
        {
            return IntPtr.Zero;
        }

        /// <summary>
        /// Would activate a window (here: nothing). Returns 0.
        /// </summary>
        public static int SetActiveWindow(int hWnd)
        {
            return 0;
        }

        /// <summary>
        /// Would give a window the keyboard focus (here: nothing). Returns 0.
        /// </summary>
        public static int SetFocus(int hWnd)
        {
            return 0;
        }

        /// <summary>
        /// Would set a window's z-order, position and size (here: nothing). Returns 0.
        /// </summary>
        public static int SetWindowPos(uint hWnd, int hWndInsertAfter, int x, int y, int cx, int cy, uint flags)
        {
            return 0;
        }
    }
}
