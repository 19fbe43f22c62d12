/*
 * Draws a borderless, skinned WinForms window with its own caption buttons, resize edges and
 * rounded outline. The background image is painted nine-slice into an off-screen BufferedGraphics
 * buffer, and OnPaint copies that buffer to the screen. The buffer is rebuilt on resize and
 * whenever a skin or title property changes. WndProc takes over the nonclient messages: hit
 * testing turns the border bands into resize handles and the rest into a drag caption, and oldSize
 * keeps the normal size across maximize, minimize and restore. SystemBtnSet places the four image
 * buttons from FormSystemBtnSet and the window state, and every invalidation resets the rounded
 * window region.
 */
using System;
using System.Threading;
using System.Globalization;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using AlvaLix.Skin.Properties;
using AlvaLix.Common;

namespace AlvaLix.Skin
{
    /// <summary>
    /// BasicFixAlForm 基本上Al窗体对象，此窗体对象是不具备设计功能。
    /// </summary>
    public class BasicFixAlForm : System.Windows.Forms.Form
    {
        #region "IDesign"

        /// <summary>
        /// Container that owns toolTip1; Dispose disposes it only when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The restore and max buttons share the slot 68 pixels from the right edge; SystemBtnSet
        /// shows one and parks the other at y -20 according to WindowState.
        /// </summary>
        private AlSkin.AlControl.AlButton btn_restore;

        private AlSkin.AlControl.AlButton btn_mini;

        private AlSkin.AlControl.AlButton btn_max;

        private AlSkin.AlControl.AlButton btn_close;

        /// <summary>
        /// Protected so derived forms can add their own tips; the constructor sets the four
        /// caption-button tips from localized resources.
        /// </summary>
        protected System.Windows.Forms.ToolTip toolTip1;

        /// <summary>
        /// 还原所使用的图片
        /// </summary>
        private Bitmap restore = Properties.Resources.restore1;

        /// <summary>
        /// 关闭所使用的图片
        /// </summary>
        private Bitmap closeBmp = Properties.Resources.btn_close;

        /// <summary>
        /// 最小化所使用的图片
        /// </summary>
        private Bitmap minBmp = Properties.Resources.btn_mini;

        /// <summary>
        /// 最大化所使用的图片
        /// </summary>
        private Bitmap maxBmp = Properties.Resources.btn_max;

        /// <summary>
        /// 还原所使用的图片
        /// </summary>
        private Bitmap restoreImg = Properties.Resources.btn_restore;

        /// <summary>
        /// Skin image drawn nine-slice by DrawToBuffer; when it is null the buffer is only cleared
        /// to BackColor and no title is drawn.
        /// </summary>
        private Bitmap backImg = Properties.Resources.InCall_Bg;

        /// <summary>
        /// Holds margins, not a rectangle: Left, Top, Right and Bottom are the fixed corner widths
        /// and heights of the nine-slice cut, here 20 left, 40 top, 20 right and 10 bottom.
        /// </summary>
        private Rectangle backImgLTRB = Rectangle.FromLTRB(20, 40, 20, 10);

        /// <summary>
        /// Corner ellipse width and height passed to CreateRoundRectRgn by SetReion.
        /// </summary>
        private int _RgnRadius = 6;

        /// <summary>
        /// Read by the hit test on every WM_NCHITTEST, but by OnLoad only once for WS_THICKFRAME,
        /// so changing it after load alters only the hit test.
        /// </summary>
        private bool _IsResize = true;

        //设置窗体图片显示起点
        private Point iconLocation = new Point(12, 12);

        //设置窗案标题显示起点
        private Point titleLocation = new Point(12, 12);

        /// <summary>
        /// 图标是否显示
        /// </summary>
        private bool iconIsVisible = true;

        /// <summary>
        /// 窗体标题是否显示
        /// </summary>
        private bool titleIsVisible = true;

        /// <summary>
        /// 标题颜色
        /// </summary>
        private Color titleColor = Color.White;

        /// <summary>
        /// 支持改变窗体大小的句柄操作
        /// </summary>
        private Size oldSize;

        //定义一个缓冲
        private BufferedGraphicsContext context;

        //实例化一个对象 提供图形的画面
        private BufferedGraphics grafx;

        //选择控件绘居回忆的绘制对象
        private Graphics gp;

        //该参数定义winform窗体是否显示系统菜单项，系统菜单项可还原、移动、最小化、最大化、关闭、大小已经系统图标。
        private bool ifShowSystemMenu = true;
        /// <summary>
        /// 在窗体需要该mini的时候触发该事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public event EventHandler MiniFormHandler;

        /// <summary>
        /// These six are raised only from the caption-button click handlers through the protected
        /// raisers, not when the state changes through the system menu or the taskbar.
        /// </summary>
        public event EventHandler FormMining;
        public event EventHandler FormRestoring;
        public event EventHandler FormRestored;
        public event EventHandler FormMaximizing;
        public event EventHandler FormMaximized;
        /// <summary>
        /// Raised by the MouseIn setter on a change only, fed by MouseEnter and MouseLeave of the
        /// form and of each of the four caption buttons.
        /// </summary>
        public event EventHandler MouseEnterForm;
        public event EventHandler MouseLeaveForm;

        #endregion "IDesign"

        #region "FormPropert"

        //是否鼠标在窗体内
        private bool mouseIn;

        /// <summary>
        /// 鼠标是否进入窗体
        /// </summary>
        private bool MouseIn
        {
            get { return mouseIn; }
            set
            {
                // The guard keeps repeated notifications of the same kind, such as a button leave
                // followed by a form leave, from raising the event twice.
                if (this.mouseIn != value)
                {
                    mouseIn = value;
                    if (mouseIn)
                    {
                        if (this.MouseEnterForm != null)
                        {
                            this.MouseEnterForm(this, EventArgs.Empty);
                        }
                    }
                    else if (MouseLeaveForm != null)
                    {
                        this.MouseLeaveForm(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// 窗口标题.
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }

            set
            {
                base.Text = value;
                // Text is first set inside InitializeComponent before any buffer exists, hence the
                // null check; this redraws the buffer but does not invalidate, so the new title
                // shows on the next paint.
                if (this.grafx != null && this.grafx.Graphics != null)
                {
                    this.DrawToBuffer(this.grafx.Graphics);
                }
            }
        }

        /// <summary>
        /// 背景光泽图片
        /// </summary>
        [Category("窗口属性"), Description("设置窗体光泽背景")]
        public Bitmap BacklightImg
        {
            get { return backImg; }
            set { backImg = value; Redraw(); }
        }

        /// <summary>
        /// 重绘边界
        /// </summary>
        [Category("窗口属性"), Description("设置窗体光泽背景重绘边界，例如 10,10,10,10")]
        public Rectangle BacklightLTRB
        {
            // Packs the margins into X, Y, Width and Height so the designer can round-trip them:
            // the default stored as FromLTRB(20, 40, 20, 10) has Right 20 and Bottom 10 and reads
            // back as (20, 40, 20, 10).
            get { return new Rectangle(backImgLTRB.Left, backImgLTRB.Top, backImgLTRB.Right, backImgLTRB.Bottom); }
            set
            {
                // Example: entering (10, 10, 10, 10) stores Left 10, Top 10, Right 10, Bottom 10,
                // since FromLTRB makes Width and Height 0; the getter returns the same four
                // numbers.
                backImgLTRB = Rectangle.FromLTRB(value.X, value.Y, value.Width, value.Height);
                // An all-zero value equals Rectangle.Empty and is stored without a redraw.
                if (backImgLTRB != Rectangle.Empty) { this.Redraw(); }
            }
        }

        /// <summary>
        /// 容许改变大小
        /// </summary>
        [Category("窗口属性"), Description("是否允许改变窗口大小"), DefaultValue(true)]
        public bool IsResize { get { return _IsResize; } set { _IsResize = value; } }

        /// <summary>
        /// 系统按钮配置（最大化、最小化、关闭）
        /// </summary>
        [Category("窗口属性"), Description("系统按钮设置")]
        public FormSystemBtn FormSystemBtnSet
        {
            get { return _FormSystemBtnSet; }
            // Invalidate only repaints and reshapes the region; the buttons move only when
            // SystemBtnSet next runs from OnCreateControl, OnLoad or a resize.
            set { _FormSystemBtnSet = value; this.Invalidate(); }
        }

        //系统按钮配置
        private FormSystemBtn _FormSystemBtnSet = FormSystemBtn.SystemAll;

        /// <summary>
        /// 设置标题显示位置
        /// </summary>
        [Category("窗口属性"), Description("标题显示位置"), DefaultValue(true)]
        public Point TitleLocation { get { return titleLocation; } set { titleLocation = value; this.Redraw(); } }

        /// <summary>
        /// 设置图片显示位置
        /// </summary>
        [Category("窗口属性"), Description("窗体图标显示位置"), DefaultValue(true)]
        public Point IconLocation { get { return iconLocation; } set { iconLocation = value; this.Invalidate(); } }

        /// <summary>
        /// 设置图标是否显示
        /// </summary>
        [Category("窗口属性"), Description("图标是否可见"), DefaultValue(true)]
        public bool IconIsVisible { get { return iconIsVisible; } set { iconIsVisible = value; this.Invalidate(); } }

        /// <summary>
        /// 设置标题是否显示
        /// </summary>
        [Category("窗口属性"), Description("标题是否可见"), DefaultValue(true)]
        public bool TitleIsVisible
        {
            get { return titleIsVisible; }
            set
            {
                titleIsVisible = value;
                this.Redraw();
            }
        }

        /// <summary>
        /// 设置标题颜色
        /// </summary>
        [Category("窗口属性"), Description("标题显示颜色"), DefaultValue(true)]
        public Color TitleColor { get { return titleColor; } set { titleColor = value; this.Redraw(); } }

        /// <summary>
        /// Answers the hit test through m.Result instead of the base handler, which is what makes
        /// the borderless window resizable and draggable.
        /// </summary>
        private void WM_NCHITTEST(ref Message m)
        {
            int lParam = (int)m.LParam.ToInt64();
            // lParam carries the cursor in screen coordinates, so it is split into x and y and
            // converted to client coordinates before the 8-pixel edge tests.
            Point pos = new Point(Win32.LOWORD(lParam), Win32.HIWORD(lParam));
            pos = PointToClient(pos);
            if (_IsResize)
            {
                //这里是鼠标位置
                if (pos.X <= 8)//左
                {
                    if (pos.Y <= 8)
                    {
                        m.Result = (IntPtr)Win32.HTTOPLEFT;
                    }
                    else if (pos.Y > this.Height - 8)
                    {
                        m.Result = (IntPtr)Win32.HTBOTTOMLEFT;
                    }
                    else
                    {
                        m.Result = (IntPtr)Win32.HTLEFT;
                    }
                }
                else if (pos.X >= this.Width - 8)//右
                {
                    if (pos.Y <= 8)
                    {
                        m.Result = (IntPtr)Win32.HTTOPRIGHT;
                    }
                    else if (pos.Y >= this.Height - 8)
                    {
                        m.Result = (IntPtr)Win32.HTBOTTOMRIGHT;
                    }
                    else
                    {
                        m.Result = (IntPtr)Win32.HTRIGHT;
                    }
                }
                else
                {
                    if (pos.Y <= 8)
                    {
                        m.Result = (IntPtr)Win32.HTTOP;
                    }
                    else if (pos.Y >= this.Height - 8)
                    {
                        m.Result = (IntPtr)Win32.HTBOTTOM;
                    }
                    else
                    {
                        // Everything inside the bands reports HTCAPTION, so dragging anywhere on
                        // the form's own surface moves the window.
                        m.Result = (IntPtr)Win32.HTCAPTION;
                    }
                }
            }
            else
            {
                // With resizing off the whole form counts as caption: it can be dragged but never
                // resized from its edges.
                m.Result = (IntPtr)Win32.HTCAPTION;
            }
        }

        /// <summary>
        /// Builds the controls, localized tips, paint styles and first back buffer, then wires the
        /// hover tracking into MouseIn.
        /// </summary>
        public BasicFixAlForm()
        {
            //初始化语言资源语言
            CultureInfo culture = new CultureInfo(LanguageManager.CurrentLanguageName);
            // Set before the tooltips are assigned so the strings read from Resources come in this
            // language.
            Thread.CurrentThread.CurrentUICulture = culture;

            InitializeComponent();

            this.toolTip1.SetToolTip(this.btn_close, AlvaLix.Skin.Properties.Resources.Close);
            this.toolTip1.SetToolTip(this.btn_mini, AlvaLix.Skin.Properties.Resources.Mini);
            this.toolTip1.SetToolTip(this.btn_restore, AlvaLix.Skin.Properties.Resources.Restore);
            this.toolTip1.SetToolTip(this.btn_max, AlvaLix.Skin.Properties.Resources.Max);


            // UserPaint with AllPaintingInWmPaint and the double-buffer styles leaves all painting
            // to OnPaint, which only copies the prepared buffer; ResizeRedraw invalidates the
            // whole form on every resize.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.UpdateStyles();
            Size S = Screen.PrimaryScreen.WorkingArea.Size;
            // Allows the form 10 pixels beyond the primary working area each way; a 1920 by 1040
            // working area gives a maximum of 1930 by 1050.
            this.MaximumSize = new Size(S.Width + 10, S.Height + 10);
            // Resizes raised before context is assigned just below return early in the handler.
            this.Resize += new System.EventHandler(this.BasicFixAlForm_Resize);
            context = BufferedGraphicsManager.Current;
            // The manager's buffer cap is kept one pixel larger than the window so a full-window
            // buffer fits; the resize handler updates it the same way.
            context.MaximumBuffer = new Size(this.Width + 1, this.Height + 1);
            if (this.gp == null)
            {
                gp = this.CreateGraphics();
            }
            // This first buffer covers the client rectangle; later ones from the resize handler
            // cover the full window size, which for this borderless form is the same area.
            grafx = context.Allocate(gp, this.ClientRectangle);
            grafx.Graphics.Clear(this.BackColor);
            DrawToBuffer(grafx.Graphics);

            this.MouseEnter += new EventHandler(this.BasicFixAlForm_MouseEnter);
            this.MouseLeave += new EventHandler(this.BasicFixAlForm_MouseLeave);
            // Each button reports enter and leave into the same MouseIn flag, so pointing at a
            // caption button still counts as being inside the form.
            this.btn_close.MouseEnter += new EventHandler(this.BasicFixAlForm_MouseEnter);
            this.btn_close.MouseLeave += new EventHandler(this.BasicFixAlForm_MouseLeave);
            this.btn_max.MouseEnter += new EventHandler(this.BasicFixAlForm_MouseEnter);
            this.btn_max.MouseLeave += new EventHandler(this.BasicFixAlForm_MouseLeave);
            this.btn_mini.MouseEnter += new EventHandler(this.BasicFixAlForm_MouseEnter);
            this.btn_mini.MouseLeave += new EventHandler(this.BasicFixAlForm_MouseLeave);
            this.btn_restore.MouseEnter += new EventHandler(this.BasicFixAlForm_MouseEnter);
            this.btn_restore.MouseLeave += new EventHandler(this.BasicFixAlForm_MouseLeave);
        }

        #endregion "FormPropert"

        #region "EventHandle"

        private void BasicFixAlForm_MouseLeave(object sender, EventArgs e)
        {
            MouseIn = false;
        }

        private void BasicFixAlForm_MouseEnter(object sender, EventArgs e)
        {
            MouseIn = true;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The handle exists now, so the window region can be set and the buttons placed for
            // the current width.
            this.SetReion();
            this.SystemBtnSet();
        }

        /// <summary>
        /// Each raiser checks for subscribers and passes EventArgs.Empty; being virtual, a derived
        /// form can act before or instead of raising.
        /// </summary>
        protected virtual void OnMiniFormHandler()
        {
            if (this.MiniFormHandler != null)
            {
                this.MiniFormHandler(this, EventArgs.Empty);
            }
        }

        protected virtual void OnFormMining()
        {
            if (this.FormMining != null)
            {
                this.FormMining(this, EventArgs.Empty);
            }
        }

        protected virtual void OnFormRestoring()
        {
            if (this.FormRestoring != null)
            {
                this.FormRestoring(this, EventArgs.Empty);
            }
        }

        protected virtual void OnFormRestored()
        {
            if (this.FormRestored != null)
            {
                this.FormRestored(this, EventArgs.Empty);
            }
        }

        protected virtual void OnFormMaximizing()
        {
            if (this.FormMaximizing != null)
            {
                this.FormMaximizing(this, EventArgs.Empty);
            }
        }

        protected virtual void OnFormMaximized()
        {
            if (this.FormMaximized != null)
            {
                this.FormMaximized(this, EventArgs.Empty);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // Buttons are placed again because size and FormSystemBtnSet may have changed since
            // the control was created.
            this.SystemBtnSet();

            // Adds window style bits to the borderless window: SystemAll adds only the minimize
            // box, btn_miniAndbtn_close clears maximize and adds minimize, btn_maxAndbtn_close
            // adds maximize, and any other setting leaves the box bits as they are.
            int wl = Win32.GetWindowLong(this.Handle, Win32.GWL_STYLE);
            switch (_FormSystemBtnSet)
            {
                case FormSystemBtn.SystemAll:
                    wl |= Win32.WS_MINIMIZEBOX;
                    break;

                case FormSystemBtn.btn_miniAndbtn_close:
                    wl = wl & (~Win32.WS_MAXIMIZEBOX) | Win32.WS_MINIMIZEBOX;
                    break;

                case FormSystemBtn.btn_maxAndbtn_close:
                    wl |= Win32.WS_MAXIMIZEBOX;
                    break;
            }
            if (ifShowSystemMenu)
            {
                wl |= Win32.WS_SYSMENU;
            }
            if (_IsResize)
            {
                wl |= Win32.WS_THICKFRAME;
            }
            // Applied before base.OnLoad so the style is in place when the Load event handlers
            // run.
            Win32.SetWindowLong(this.Handle, Win32.GWL_STYLE, wl);
            base.OnLoad(e);
            // Centering is done by hand against the owner's bounds or the primary working area
            // taken as starting at (0, 0); a 292 by 266 form on a 1920 by 1040 working area lands
            // at (814, 387).
            if (!base.DesignMode)
            {
                Size S = Screen.PrimaryScreen.WorkingArea.Size;
                switch (this.StartPosition)
                {
                    case FormStartPosition.CenterParent:
                        // Without an owner, CenterParent falls back to the same screen centering
                        // as CenterScreen.
                        if (this.Owner != null)
                        {
                            this.Location = new Point(this.Owner.Location.X + (this.Owner.Width - this.Width) / 2,
                                                  this.Owner.Location.Y + (this.Owner.Height - this.Height) / 2);
                        }
                        else
                        {
                            this.Location = new Point((S.Width - this.Width) / 2, (S.Height - this.Height) / 2);
                        }
                        break;

                    case FormStartPosition.CenterScreen:
                        this.Location = new Point((S.Width - this.Width) / 2, (S.Height - this.Height) / 2);
                        break;
                }
            }
        }

        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            // Every invalidation, including the 1 by 1 one from the resize handler, rebuilds the
            // rounded window region from the current client size.
            SetReion();
            base.OnInvalidated(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            try
            {
                // Painting only copies the buffer prepared by DrawToBuffer; any exception from
                // Render is discarded and that paint shows nothing new.
                grafx.Render(e.Graphics);
            }
            catch { }
        }

        /// <summary>
        /// Redraws the buffer after a skin or title setting changes, and invalidates the form.
        /// </summary>
        private void Redraw()
        {
            // Called by the skin and title setters; before the constructor creates the buffer only
            // the invalidation happens.
            if (this.grafx != null && this.grafx.Graphics != null)
            {
                this.DrawToBuffer(this.grafx.Graphics);
            }
            this.Invalidate();
        }

        /// <summary>
        /// Clears to BackColor, then cuts backImg into a 3 by 3 grid by the backImgLTRB margins:
        /// corners copied at their own size, edges stretched along one axis and the centre along
        /// both, all inset 4 pixels from the window edge, and the title drawn last.
        /// </summary>
        private void DrawToBuffer(Graphics g)
        {
            g.Clear(this.BackColor);
            g.SmoothingMode = SmoothingMode.HighSpeed;
            g.PixelOffsetMode = PixelOffsetMode.HighSpeed;

            if (backImg == null)
            { return; }

            int L = backImgLTRB.Left;
            int R = backImgLTRB.Right;
            int T = backImgLTRB.Top;
            int B = backImgLTRB.Bottom;

            int x = 4, y = 4;
            int mW = backImg.Width;
            int mH = backImg.Height;
            Point point = titleLocation;
            g.DrawImage(backImg, new Rectangle(x, y, L, T), 0, 0, L, T, GraphicsUnit.Pixel);
            // Example with the default margins on a 292-pixel-wide form: the top edge piece starts
            // at x 24 and is 292 - 20 - 20 - 8 = 244 pixels wide, stretched from a source strip mW
            // - 40 pixels wide.
            g.DrawImage(backImg, new Rectangle(L + x, y, this.Width - L - R - x * 2, T), L, 0, mW - L - R, T, GraphicsUnit.Pixel);
            g.DrawImage(backImg, new Rectangle(this.Width - R - x, y, R, T), mW - R, 0, R, T, GraphicsUnit.Pixel);

            // The middle row is Height - T - B - 8 tall; on a 266-pixel-tall form with the
            // defaults that is 208, stretched from a source band mH - 50 tall.
            g.DrawImage(backImg, new Rectangle(x, T + y, L, this.Height - T - B - y * 2), 0, T, L, mH - T - B, GraphicsUnit.Pixel);
            g.DrawImage(backImg, new Rectangle(L + x, T + y, this.Width - L - R - x * 2, this.Height - T - B - y * 2), L, T, mW - L - R, mH - T - B, GraphicsUnit.Pixel);
            g.DrawImage(backImg, new Rectangle(this.Width - R - x, T + y, R, this.Height - T - B - y * 2), mW - R, T, R, mH - T - B, GraphicsUnit.Pixel);

            // The bottom row sits B + 4 pixels above the bottom edge, matching the 4-pixel inset
            // at the top and sides.
            g.DrawImage(backImg, new Rectangle(x, this.Height - B - y, L, B), 0, mH - B, L, B, GraphicsUnit.Pixel);
            g.DrawImage(backImg, new Rectangle(L + x, this.Height - B - y, this.Width - L - R - x * 2, B), L, mH - B, mW - L - R, B, GraphicsUnit.Pixel);
            g.DrawImage(backImg, new Rectangle(this.Width - R - x, this.Height - B - y, R, B), mW - R, mH - B, R, B, GraphicsUnit.Pixel);

            using (Font titleFont = new Font("Arial", 9, FontStyle.Bold))
            {
                using (Brush titleBrush = new SolidBrush(titleColor))
                {
                    if (this.Text != null && titleIsVisible)
                    {
                        // The title is drawn at titleLocation in 9-point bold Arial; font and
                        // brush are created and disposed on every redraw.
                        g.DrawString(this.Text, titleFont, titleBrush, point);
                    }
                }
            }
        }

        protected override void WndProc(ref Message m)
        {
            // An exception from any message is passed to Application.OnThreadException instead of
            // leaving the window procedure.
            try
            {
                switch (m.Msg)
                {
                    // Returning here skips default handling, so for configurations without a
                    // maximize button a double-click on the caption area does not change the
                    // window size.
                    case Win32.WM_NCLBUTTONDBLCLK:
                        if (_FormSystemBtnSet == FormSystemBtn.btn_close ||
                            _FormSystemBtnSet == FormSystemBtn.btn_miniAndbtn_close ||
                            _FormSystemBtnSet == FormSystemBtn.SystemNo)
                        { return; }
                        break;

                    case Win32.WM_SYSCOMMAND:
                        // Each branch accepts the named command or the listed raw value; the size
                        // before maximizing is saved so a later restore can put it back.
                        if (m.WParam == (IntPtr)Win32.SC_MAXIMIZE || m.WParam.ToInt32() == 0xF032)
                        {
                            oldSize = this.Size;
                        }
                        else if (m.WParam == (IntPtr)Win32.SC_RESTORE || m.WParam.ToInt32() == 0xF122)
                        {
                            // The saved normal size is written back before the base handler
                            // performs the restore.
                            this.Size = oldSize;
                        }
                        else if (m.WParam == (IntPtr)Win32.SC_MINIMIZE || m.WParam.ToInt32() == 0xF022)
                        {
                            // Minimizing keeps an already saved size and records the current one
                            // only when none is set yet.
                            if (oldSize.Width == 0)
                            {
                                oldSize = this.Size;
                            }
                        }
                        break;

                    // Returns with m.Result from the hit-test helper and never calls the base
                    // handler, whose answer would replace it.
                    case 0x0084://WM_NCHITTEST
                        WM_NCHITTEST(ref m);
                        return;

                    // These return without calling the base handler. No nonclient frame is sized
                    // or painted, and the client area covers the whole window. Off Windows
                    // WM_NCPAINT goes on to the base handler: Mono queues no WM_PAINT while it waits
                    // for it, and paints no frame for a borderless form.
                    case Win32.WM_NCCALCSIZE:
                    case Win32.WM_NCPAINT:
                        if (m.Msg == Win32.WM_NCPAINT && Environment.OSVersion.Platform != PlatformID.Win32NT)
                            break;
                        return;

                    case Win32.WM_NCACTIVATE:
                        // Activation changes return without the base handler, so no nonclient
                        // caption is painted; m.Result is set only for WA_INACTIVE and for the one
                        // listed raw value.
                        if (m.WParam == (IntPtr)Win32.WA_INACTIVE)
                        {
                            m.Result = (IntPtr)Win32.WA_ACTIVE;
                        }
                        else if (m.WParam == (IntPtr)0x200000)
                        {
                            m.Result = (IntPtr)Win32.WA_ACTIVE;
                        }
                        return;

                    default:
                        base.WndProc(ref m);
                        return;
                }
                // System commands and double-clicks that were not dropped get default handling
                // here after the size bookkeeping.
                base.WndProc(ref m);
            }
            catch (Exception ex) { Application.OnThreadException(ex); }
        }

        private void BasicFixAlForm_Resize(object sender, EventArgs e)
        {//这里主要是设置按钮的位置
            // Resize can fire inside the constructor before the buffer context exists; nothing is
            // drawn then.
            if (context == null)
            {
                return;
            }
            // Buttons follow the new width first, then the buffer is rebuilt, since an allocated
            // buffer keeps the size it was created with.
            this.SystemBtnSet();
            context.MaximumBuffer = new Size(this.Width + 1, this.Height + 1);

            if (grafx != null)
            {
                // The old buffer and the Graphics it was allocated against are both released, and
                // fresh ones are made for the new size.
                grafx.Dispose();
                grafx = null;
            }
            if (gp != null)
            {
                gp.Dispose();
            }
            gp = this.CreateGraphics();
            grafx = context.Allocate(gp, new Rectangle(0, 0, this.Width, this.Height));
            DrawToBuffer(grafx.Graphics);

            // Invalidating one pixel is enough to run OnInvalidated and reset the window region;
            // the ResizeRedraw style repaints the rest.
            Invalidate(new System.Drawing.Rectangle(0, 0, 1, 1));
        }

        protected override void OnResizeEnd(EventArgs e)
        {
            base.OnResizeEnd(e);
            // After a user drag-resize, the new size becomes the one a later system restore puts
            // back.
            this.oldSize = this.Size;
        }

        /// <summary>
        /// Places and skins the caption buttons: close at Width - 43, max or restore at Width - 68,
        /// mini at Width - 93, all at y 6, while an unwanted button goes to y -20, where its
        /// 18-pixel height lies fully above the window; a width of 292 gives x 249, 224 and 199.
        /// </summary>
        protected void SystemBtnSet()
        {
            switch (_FormSystemBtnSet)
            {
                case FormSystemBtn.SystemBtn_close:
                    // This setting leaves every button where InitializeComponent or an earlier
                    // call put it.
                    break;

                case FormSystemBtn.SystemAll:
                    this.btn_close.BackImg = this.closeBmp;
                    this.btn_close.Location = new Point(this.Width - 43, 6);
                    this.btn_mini.BackImg = this.minBmp;
                    this.btn_mini.Location = new Point(this.Width - 93, 6);
                    this.btn_max.BackImg = this.maxBmp;
                    this.btn_restore.BackImg = this.restoreImg;
                    // Only one of max and restore is shown, chosen by WindowState; both images are
                    // assigned so either can appear after a later state change.
                    if (this.WindowState == FormWindowState.Normal)
                    {
                        this.btn_max.Location = new Point(this.Width - 68, 6);
                        this.btn_restore.Location = new Point(this.Width - 68, -20);
                    }
                    else
                    {
                        this.btn_max.Location = new Point(this.Width - 68, -20);
                        this.btn_restore.Location = new Point(this.Width - 68, 6);
                    }
                    break;

                case FormSystemBtn.SystemNo:
                    this.btn_close.BackImg = this.closeBmp;
                    this.btn_close.Location = new Point(this.Width - 43, -20);
                    btn_max.BackImg = this.maxBmp;
                    this.btn_max.Location = new Point(this.Width - 68, -20);
                    btn_mini.BackImg = this.minBmp;
                    this.btn_mini.Location = new Point(this.Width - 93, -20);
                    btn_restore.BackImg = this.restoreImg;
                    this.btn_restore.Location = new Point(this.Width - 68, -20);
                    break;

                case FormSystemBtn.btn_close:
                    this.btn_close.BackImg = this.closeBmp;
                    this.btn_close.Location = new Point(this.Width - 43, 6);
                    this.btn_max.BackImg = this.maxBmp;
                    this.btn_max.Location = new Point(this.Width - 68, -20);
                    this.btn_mini.BackImg = this.minBmp;
                    this.btn_mini.Location = new Point(this.Width - 93, -20);
                    this.btn_restore.BackImg = this.restoreImg;
                    this.btn_restore.Location = new Point(this.Width - 68, -20);
                    break;

                // Without a maximize button, mini moves into the Width - 68 slot next to close.
                case FormSystemBtn.btn_miniAndbtn_close:
                    this.btn_close.BackImg = this.closeBmp;
                    this.btn_close.Location = new Point(this.Width - 43, 6);
                    this.btn_max.BackImg = this.maxBmp;
                    this.btn_max.Location = new Point(this.Width - 68, -20);
                    this.btn_mini.BackImg = this.minBmp;
                    this.btn_mini.Location = new Point(this.Width - 68, 6);
                    this.btn_restore.BackImg = this.restoreImg;
                    this.btn_restore.Location = new Point(this.Width - 68, -20);
                    break;

                case FormSystemBtn.btn_maxAndbtn_close:
                    this.btn_close.BackImg = this.closeBmp;
                    this.btn_close.Location = new Point(this.Width - 43, 6);
                    this.btn_mini.BackImg = this.minBmp;
                    this.btn_mini.Location = new Point(this.Width - 93, -20);
                    this.btn_max.BackImg = this.maxBmp;
                    this.btn_restore.BackImg = this.restoreImg;
                    if (this.WindowState == FormWindowState.Normal)
                    {
                        this.btn_max.Location = new Point(this.Width - 68, 6);
                        this.btn_restore.Location = new Point(this.Width - 68, -20);
                    }
                    else
                    {
                        this.btn_max.Location = new Point(this.Width - 68, -20);
                        this.btn_restore.Location = new Point(this.Width - 68, 6);
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// 设置窗体有效区域
        /// </summary>
        protected void SetReion()
        {
            // Example: a 292 by 266 client gives a region from (5, 5) to (288, 262) with 6-pixel
            // corner ellipses; pixels outside it are neither drawn nor hit-tested.
            int rgn = Win32.CreateRoundRectRgn(5, 5, ClientRectangle.Width - 4, ClientRectangle.Height - 4, _RgnRadius, _RgnRadius);
            // After a successful SetWindowRgn the system owns the region handle, so it is not
            // deleted here; the true argument asks for a redraw.
            Win32.SetWindowRgn(this.Handle, rgn, true);
        }

        #region "Resize"

        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btn_mini_Click(object sender, EventArgs e)
        {
            // FormMining is raised before the state change and MiniFormHandler after it.
            OnFormMining();
            // As with the minimise command, the normal size is kept for a restore from the taskbar.
            if (oldSize.Width == 0)
            {
                oldSize = this.Size;
            }
            this.WindowState = FormWindowState.Minimized;
            OnMiniFormHandler();
        }

        private void btn_max_Click(object sender, EventArgs e)
        {
            OnFormMaximizing();
            // The current size is saved before maximizing, so the system restore command can write
            // it back.
            oldSize = this.Size;
            this.WindowState = FormWindowState.Maximized;
            OnFormMaximized();
        }

        private void btn_restore_Click(object sender, EventArgs e)
        {
            OnFormRestoring();
            // In this class only the WM_SYSCOMMAND restore branch writes oldSize back into Size;
            // setting WindowState here leaves oldSize unchanged.
            this.WindowState = FormWindowState.Normal;
            OnFormRestored();
        }

        #endregion "Resize"

        #endregion "EventHandle"

        #region "IDisposable 支持"

        /// <summary>
        /// Disposes the six skin bitmaps, including any image given to BacklightImg, so a bitmap
        /// handed to that property belongs to the form afterwards; tooltip, Graphics and buffer are
        /// released on both the disposing and the finalizing path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (restore != null)
            {
                restore.Dispose();
            }
            if (closeBmp != null)
            {
                closeBmp.Dispose();
            }
            if (maxBmp != null)
            {
                maxBmp.Dispose();
            }
            if (minBmp != null)
            {
                minBmp.Dispose();
            }
            if (restoreImg != null)
            {
                restoreImg.Dispose();
            }

            if (backImg != null)
            {
                backImg.Dispose();
            }
            if (this.toolTip1 != null)
            {
                this.toolTip1.Dispose();
            }
            if (this.gp != null)
            {
                this.gp.Dispose();
            }

            if (this.grafx != null)
            {
                this.grafx.Dispose();
                this.grafx = null;
            }
            // The context comes from BufferedGraphicsManager.Current, which the whole application
            // shares, so it is only dropped and not disposed.
            if (this.context != null)
            {
                this.context = null;
            }

            base.Dispose(disposing);
            // Every explicit form disposal, but not a finalization, blocks on a full collection
            // and waits for finalizers.
            if (!disposing)
            {
                return;
            }
            GC.Collect();
            GC.WaitForPendingFinalizers();
            if (System.Environment.OSVersion.Platform == System.PlatformID.Win32NT)
            {
                // Passing -1 for both sizes asks Windows to trim the process working set; the call
                // is made only on NT-family platforms.
                Win32.SetProcessWorkingSetSize(System.Diagnostics.Process.GetCurrentProcess().Handle, -1, -1);
            }
        }

        /// <summary>
        /// Designer layout: four transparent-backed buttons anchored top-right on a borderless 292
        /// by 266 form; SystemBtnSet replaces these button positions at creation, at load and on
        /// every resize.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btn_restore = new AlSkin.AlControl.AlButton();
            this.btn_mini = new AlSkin.AlControl.AlButton();
            this.btn_max = new AlSkin.AlControl.AlButton();
            this.btn_close = new AlSkin.AlControl.AlButton();
            this.SuspendLayout();
            // 
            // btn_restore
            // 
            this.btn_restore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_restore.BackColor = System.Drawing.Color.Transparent;
            this.btn_restore.IsTabFocus = false;
            this.btn_restore.Location = new System.Drawing.Point(222, 31);
            this.btn_restore.Name = "btn_restore";
            this.btn_restore.Size = new System.Drawing.Size(25, 18);
            this.btn_restore.TabIndex = 42;
            this.btn_restore.TabStop = false;
            this.btn_restore.UseVisualStyleBackColor = true;
            this.btn_restore.Click += new System.EventHandler(this.btn_restore_Click);
            // 
            // btn_mini
            // 
            this.btn_mini.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_mini.BackColor = System.Drawing.Color.Transparent;
            this.btn_mini.IsTabFocus = false;
            this.btn_mini.Location = new System.Drawing.Point(195, 12);
            this.btn_mini.Name = "btn_mini";
            this.btn_mini.Size = new System.Drawing.Size(25, 18);
            this.btn_mini.TabIndex = 41;
            this.btn_mini.TabStop = false;
            this.btn_mini.UseVisualStyleBackColor = false;
            this.btn_mini.Click += new System.EventHandler(this.btn_mini_Click);
            // 
            // btn_max
            // 
            this.btn_max.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_max.BackColor = System.Drawing.Color.Transparent;
            this.btn_max.IsTabFocus = false;
            this.btn_max.Location = new System.Drawing.Point(223, 12);
            this.btn_max.Name = "btn_max";
            this.btn_max.Size = new System.Drawing.Size(25, 18);
            this.btn_max.TabIndex = 40;
            this.btn_max.TabStop = false;
            this.btn_max.UseVisualStyleBackColor = true;
            this.btn_max.Click += new System.EventHandler(this.btn_max_Click);
            // 
            // btn_close
            // 
            this.btn_close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_close.BackColor = System.Drawing.Color.Transparent;
            this.btn_close.IsTabFocus = false;
            this.btn_close.Location = new System.Drawing.Point(249, 12);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(38, 18);
            this.btn_close.TabIndex = 39;
            this.btn_close.TabStop = false;
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // BasicFixAlForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.btn_restore);
            this.Controls.Add(this.btn_mini);
            this.Controls.Add(this.btn_max);
            this.Controls.Add(this.btn_close);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "BasicFixAlForm";
            this.Text = "BasicFixAlForm";
            this.ResumeLayout(false);

        }

        #endregion "IDisposable 支持"
    }
}
