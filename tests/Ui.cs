using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace AlvaLix.Skin.Tests
{
    /// <summary>
    /// Drives the library's forms and controls as the window system would.
    /// </summary>
    static class Ui
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        public const int GWL_STYLE = -16, WS_MAXIMIZEBOX = 0x10000, WS_MINIMIZEBOX = 0x20000, WS_THICKFRAME = 0x40000, WS_SYSMENU = 0x80000;

        /// <summary>Calls a protected member of Control (or a derived type) on the control.</summary>
        public static object Call(object target, Type declaring, string method, params object[] args)
        {
            return declaring.GetMethod(method, Any).Invoke(target, args);
        }

        public static Message Send(Control c, int msg, long wParam, Point client)
        {
            Point p = c.PointToScreen(client);
            object[] args = { Message.Create(c.Handle, msg, new IntPtr(wParam), new IntPtr((p.Y << 16) | p.X)) };
            Call(c, typeof(Control), "WndProc", args);
            return (Message)args[0];
        }

        public static Button Button(Form f, string name)
        {
            return (Button)f.Controls[name];
        }

        public static void Click(Form f, string name)
        {
            Button(f, name).PerformClick();
        }

        /// <summary>
        /// Plays the window manager: grants the state the form asked for and reports the change,
        /// as no window manager runs under Xvfb (Mono reads the state from its report). A size is
        /// the one the state brings, reported with it as Windows does.
        /// </summary>
        public static void Grant(Form f, Size? size = null)
        {
            object state = typeof(Form).GetField("window_state", Any).GetValue(f);
            Type hwndType = typeof(Form).Assembly.GetType("System.Windows.Forms.Hwnd");
            object hwnd = hwndType.GetMethod("ObjectFromHandle", Any).Invoke(null, new object[] { f.Handle });
            hwndType.GetField("cached_window_state", Any).SetValue(hwnd, state);
            if (size.HasValue)
                f.Size = size.Value;
            Call(f, typeof(Control), "OnSizeChanged", EventArgs.Empty);
        }

        /// <summary>The window style kept by the Windows stand-in.</summary>
        public static int Style(Form f, int? seed = null)
        {
            Type win32 = typeof(BasicAlForm).Assembly.GetType("AlvaLix.Skin.Win32");
            if (seed.HasValue)
                win32.GetMethod("SetWindowLong").Invoke(null, new object[] { f.Handle, GWL_STYLE, seed.Value });
            return (int)win32.GetMethod("GetWindowLong").Invoke(null, new object[] { f.Handle, GWL_STYLE });
        }

        /// <summary>Paints the control into a bitmap through its own OnPaint.</summary>
        public static Bitmap Paint(Control c)
        {
            Bitmap bmp = new Bitmap(c.Width, c.Height);
            using (Graphics g = Graphics.FromImage(bmp))
                Call(c, typeof(Control), "OnPaint", new PaintEventArgs(g, c.ClientRectangle));
            return bmp;
        }

        public static bool Has(Bitmap bmp, Rectangle area, Color color)
        {
            for (int x = area.Left; x < area.Right; x++)
                for (int y = area.Top; y < area.Bottom; y++)
                    if (bmp.GetPixel(x, y).ToArgb() == color.ToArgb())
                        return true;
            return false;
        }
    }

    /// <summary>Records what reaches the default window procedure.</summary>
    class AlForm : BasicAlForm
    {
        public readonly List<int> Defaulted = new List<int>();
        public Point LoadedAt;
        protected override void DefWndProc(ref Message m) { Defaulted.Add(m.Msg); base.DefWndProc(ref m); }
        protected override void OnLoad(EventArgs e) { base.OnLoad(e); LoadedAt = Location; }
    }

    class FixForm : BasicFixAlForm
    {
        public readonly List<int> Defaulted = new List<int>();
        protected override void DefWndProc(ref Message m) { Defaulted.Add(m.Msg); base.DefWndProc(ref m); }
    }
}
