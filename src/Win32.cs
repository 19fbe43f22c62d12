/*
 * Gathers the user32, gdi32 and kernel32 entry points and the style, hit-test, message and command
 * constants that a skinned borderless window needs to rewrite its style, answer edge hit-tests,
 * round its region and unpack message parameters.
 */
using System;
using System.Runtime.InteropServices;

namespace AlvaLix.Skin
{
    /// <summary>
    /// 窗体用到的 Windows API 和常量
    /// </summary>
    internal static class Win32
    {
        /// <summary>
        /// Index passed to GetWindowLong and SetWindowLong to read or write the window style bits.
        /// </summary>
        public const int GWL_STYLE = -16;
        public const int WS_MAXIMIZEBOX = 0x00010000;
        public const int WS_MINIMIZEBOX = 0x00020000;
        public const int WS_THICKFRAME = 0x00040000;
        public const int WS_SYSMENU = 0x00080000;

        /// <summary>
        /// Hit-test results: the caption lets the window be dragged, and the edge and corner codes
        /// let it be resized from that side.
        /// </summary>
        public const int HTCAPTION = 2;
        public const int HTLEFT = 10;
        public const int HTRIGHT = 11;
        public const int HTTOP = 12;
        public const int HTTOPLEFT = 13;
        public const int HTTOPRIGHT = 14;
        public const int HTBOTTOM = 15;
        public const int HTBOTTOMLEFT = 16;
        public const int HTBOTTOMRIGHT = 17;

        public const int WM_NCCALCSIZE = 0x0083;
        public const int WM_NCPAINT = 0x0085;
        public const int WM_NCACTIVATE = 0x0086;
        public const int WM_NCLBUTTONDBLCLK = 0x00A3;
        public const int WM_SYSCOMMAND = 0x0112;

        /// <summary>
        /// Low-word values of the activation wParam.
        /// </summary>
        public const int WA_INACTIVE = 0;
        public const int WA_ACTIVE = 1;

        public const int SC_MINIMIZE = 0xF020;
        public const int SC_MAXIMIZE = 0xF030;
        public const int SC_RESTORE = 0xF120;

        [DllImport("user32.dll")]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// The region handle is an int here, so a CreateRoundRectRgn result passes straight in.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SetWindowRgn(IntPtr hWnd, int hRgn, bool bRedraw);

        [DllImport("user32.dll")]
        public static extern short GetKeyState(int nVirtKey);

        [DllImport("gdi32.dll")]
        public static extern int CreateRoundRectRgn(int x1, int y1, int x2, int y2, int cx, int cy);

        [DllImport("kernel32.dll")]
        public static extern bool SetProcessWorkingSetSize(IntPtr process, int minSize, int maxSize);

        /// <summary>
        /// Keeps the low 16 bits: 0x00A30005 gives 0x0005.
        /// </summary>
        public static int LOWORD(int value)
        {
            return value & 0xFFFF;
        }

        /// <summary>
        /// Shifts before masking, so a negative value still gives 0 to 65535: 0x00A30005 gives
        /// 0x00A3.
        /// </summary>
        public static int HIWORD(int value)
        {
            return (value >> 16) & 0xFFFF;
        }
    }
}
