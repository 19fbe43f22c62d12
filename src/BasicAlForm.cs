/*
 * A borderless WinForms base form draws its own skin: a back image stretched in nine slices, a
 * title, and four skinned caption buttons, clipped to a rounded-rectangle window region. All
 * drawing goes into an off-screen BufferedGraphics. The constructor allocates it and every Resize
 * allocates it again; DrawToBuffer fills it and OnPaint only copies it to the screen. WndProc
 * takes over non-client messages, so edges act as resize handles, the rest of the form drags like
 * a caption, title-bar double-clicks can be swallowed and activation is reported through
 * FormActivedChanged. The fields oldSize and lastState carry the normal size across minimize,
 * maximize and restore, and SystemBtnSet lays out the buttons from FormSystemBtnSet and
 * WindowState.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using AlvaLix.Util;

namespace AlvaLix.Skin
{
    /// <summary>
    /// 无边框窗体基类
    /// </summary>
    public class BasicAlForm : Form
    {
        #region 事件
        /// <summary>
        /// 最小化时自动隐藏
        /// </summary>
        public event EventHandler MiniFormHandler;

        /// <summary>
        /// 正要最小化
        /// </summary>
        public event EventHandler FormMining;

        /// <summary>
        /// 正要还原
        /// </summary>
        public event EventHandler FormRestoring;

        /// <summary>
        /// 以还原
        /// </summary>
        public event EventHandler FormRestored;

        /// <summary>
        /// 正要最大化
        /// </summary>
        public event EventHandler FormMaximizing;

        /// <summary>
        /// 已经最大化
        /// </summary>
        public event EventHandler FormMaximized;

        /// <summary>
        /// WndProc computes isActive on WM_NCACTIVATE: it is false when WParam is 0 or 0x200000 and
        /// true for any other value.
        /// </summary>
        public delegate void FormActivedChangedHandler(object sender, bool isActive);

        /// <summary>
        /// Invoked to notifiy when a form is become activated or deactivated.
        /// </summary>
        public event FormActivedChangedHandler FormActivedChanged;

        /// <summary>
        /// 窗口状态改变侦测
        /// </summary>
        public event EventHandler FormWindowStateChanged;

        #endregion

        #region 属性
        /// <summary>
        /// Only WndProc reads this, on WM_NCLBUTTONDBLCLK; when false the message returns before
        /// default handling, so a double-click on the title does nothing.
        /// </summary>
        [Browsable(false)]
        [Description("是否双击标题栏最大化和还原窗体"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsDoubleClickMax
        {
            get { return isDoubleClickMax; }
            set { isDoubleClickMax = value; }
        }

        /// <summary>
        /// HaveModelForm scans every open BasicAlForm for this flag; while any such form is open,
        /// all other BasicAlForms take the blocked branch of WM_NCACTIVATE.
        /// </summary>
        [Description("是否为模态窗体"), Browsable(false)]
        public bool IsModelForm
        {
            get { return isModelForm; }
            set { isModelForm = value; }
        }

        /// <summary>
        /// InitializeComponent assigns Text before the constructor allocates grafx, so the null
        /// guard is required there; afterwards the buffer is redrawn so the title follows, but
        /// nothing is invalidated, so the new title appears on the next paint.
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
                if (grafx != null && grafx.Graphics != null)
                {
                    DrawToBuffer(grafx.Graphics);
                }
            }
        }
        /// <summary>
        /// restore is painted behind btn_restore only for a minimized MDI child; the other four
        /// become button BackImg values in SystemBtnSet. Dispose releases all six bitmaps.
        /// </summary>
        private Bitmap restore = Properties.Resources.restore1;
        private Bitmap closeBmp = Properties.Resources.btn_close;
        private Bitmap minBmp = Properties.Resources.btn_mini;
        private Bitmap maxBmp = Properties.Resources.btn_max;
        private Bitmap restoreImg = Properties.Resources.btn_restore;

        /// <summary>
        /// When this is null, DrawToBuffer only clears to BackColor, and no image or title is
        /// drawn.
        /// </summary>
        private Bitmap backImg = Properties.Resources.History_Bg2;
        [Category("窗口属性"), Description("设置窗体光泽背景")]
        public Bitmap BacklightImg
        {
            get { return backImg; }
            set
            {
                backImg = value;
                Redraw();
            }
        }

        /// <summary>
        /// Holds four margins rather than a rectangle. FromLTRB(10, 46, 10, 40) stores X=10, Y=46,
        /// Width=0, Height=-6, so Left=10, Top=46, Right=10 and Bottom=40 are the widths of the
        /// fixed left, top, right and bottom borders of the back image.
        /// </summary>
        private Rectangle backImgLTRB = Rectangle.FromLTRB(10, 46, 10, 40);

        [Description("设置窗体光泽背景重绘边界，例如 10,10,10,10"), Category("窗口属性")]
        public Rectangle BacklightLTRB
        {
            // Packs the margins into X, Y, Width and Height so the designer shows "10,46,10,40";
            // the setter unpacks them again with FromLTRB. It skips the redraw only when all four
            // margins are zero, but the value is stored either way.
            get { return new Rectangle(this.backImgLTRB.Left, this.backImgLTRB.Top, this.backImgLTRB.Right, this.backImgLTRB.Bottom); }
            set
            {
                this.backImgLTRB = Rectangle.FromLTRB(value.X, value.Y, value.Width, value.Height);
                if (this.backImgLTRB != Rectangle.Empty)
                    Redraw();
            }
        }
        /// <summary>
        /// 窗口圆角大小
        /// </summary>
        int _RgnRadius = 4;
        /// <summary>
        /// OnLoad reads this to add the sizing style, and WM_NCHITTEST reads it to report edge
        /// hits. The style is written only in OnLoad, so a later change affects hit testing only.
        /// </summary>
        bool _IsResize = true;
        [Category("窗口属性"), DefaultValue(true), Description("是否允许改变窗口大小")]
        public bool IsResize
        {
            get { return _IsResize; }
            set { _IsResize = value; }
        }

        /// <summary>
        /// The setter only invalidates. Button positions are recomputed by SystemBtnSet on create,
        /// load and resize, and the window style for this setting is applied only in OnLoad.
        /// </summary>
        FormSystemBtn _FormSystemBtnSet;
        [Category("窗口属性"), Description("系统按钮设置")]
        public FormSystemBtn FormSystemBtnSet
        {
            get { return this._FormSystemBtnSet; }
            set { _FormSystemBtnSet = value; base.Invalidate(); }
        }

        Point iconLocation = new Point(12, 12);
        [Category("窗口属性"), Description("窗体图标显示位置"), DefaultValue(true)]
        public Point IconLocation
        {
            get { return iconLocation; }
            set { iconLocation = value; base.Invalidate(); }
        }
        /// <summary>
        /// DrawToBuffer draws Text at this point, except for a minimized MDI child, which uses (12,
        /// 6).
        /// </summary>
        Point titleLocation = new Point(12, 12);
        [Category("窗口属性"), DefaultValue(true), Description("标题显示位置")]
        public Point TitleLocation
        {
            get { return titleLocation; }
            set { titleLocation = value; Redraw(); }
        }
        bool iconIsVisible = true;
        [Category("窗口属性"), Description("图标是否可见"), DefaultValue(true)]
        public bool IconIsVisible
        {
            get { return iconIsVisible; }
            set { iconIsVisible = value; base.Invalidate(); }
        }
        /// <summary>
        /// DrawToBuffer checks this together with a non-null Text before drawing the title.
        /// </summary>
        bool titleIsVisible = true;
        [Category("窗口属性"), DefaultValue(true), Description("标题是否可见")]
        public bool TitleIsVisible
        {
            get { return titleIsVisible; }
            set { titleIsVisible = value; Redraw(); }
        }
        /// <summary>
        /// A new SolidBrush in this color is created on every DrawToBuffer call.
        /// </summary>
        Color titleColor = Color.White;
        [DefaultValue(true), Category("窗口属性"), Description("标题显示颜色")]
        public Color TitleColor
        {
            get { return titleColor; }
            set { titleColor = value; Redraw(); }
        }

        /// <summary>
        /// OnLoad ORs in WS_SYSMENU when this is true; when false, the style bit is left as it
        /// already was.
        /// </summary>
        bool ifShowSystemMenu = true;
        [DefaultValue(true), Description("是否显示系统菜单"), Browsable(true)]
        public bool IfShowSystemMenu
        {
            get { return ifShowSystemMenu; }
            set { ifShowSystemMenu = value; }
        }

        /// <summary>
        /// When false, WM_NCHITTEST goes to default handling, so neither dragging from the interior
        /// nor the custom edge resizing is available.
        /// </summary>
        bool allowMove = true;
        [DefaultValue(true), Description("窗体处于一般模式下,是否允许鼠标拖动窗体"), Browsable(true)]
        public bool AllowMove
        {
            get { return allowMove; }
            set { allowMove = value; }
        }


        /// <summary>
        /// Read by WndProc on WM_NCLBUTTONDBLCLK.
        /// </summary>
        private bool isDoubleClickMax = true;
        private bool isModelForm;
        /// <summary>
        /// oldSize is the size to return to in the normal state. It is saved on maximize, minimize,
        /// leaving Normal and the end of a user resize, and it is applied on restore.
        /// </summary>
        private Size oldSize;
        /// <summary>
        /// Starts at the default FormWindowState, Normal, so OnSizeChanged first acts when the form
        /// leaves the normal state.
        /// </summary>
        private FormWindowState lastState;
        /// <summary>
        /// context is the shared buffer manager. grafx is the back buffer drawn into, and gp is the
        /// Graphics from CreateGraphics that grafx is allocated for. Resize recreates both gp and
        /// grafx together.
        /// </summary>
        private BufferedGraphicsContext context;
        private BufferedGraphics grafx;
        private Graphics gp;

        /// <summary>
        /// 父窗体是否为MDI容器
        /// </summary>
        bool ParentIsMdiContainer
        {
            get
            {
                // Uses ParentForm, the form containing this control, not Owner.
                return ParentForm != null && ParentForm.IsMdiContainer;
            }
        }



        #region 软件MDI容器属性
        /// <summary>
        /// Soft MDI support: IsMdiContainer hides Form.IsMdiContainer and is true whenever
        /// _AmdiForm exists. Reading AmdiForm creates the client, so that read alone also makes
        /// IsMdiContainer true.
        /// </summary>
        System.Windows.Forms.MdiClient _AmdiForm;
        [Category("CreateSoftMDI窗口属性")]
        [DefaultValue(false)]
        [Description("是否设为MDI窗体")]
        public new bool IsMdiContainer
        {
            get { return _AmdiForm != null; }
            set
            {
                // Only a real change is acted on. Enabling turns off AllowTransparency and adds
                // the lazily created MdiClient as a child; disabling disposes the client.
                // UpdateStyles follows either way.
                if (value != this.IsMdiContainer)
                {
                    if (value)
                    {
                        AllowTransparency = false;
                        Controls.Add(AmdiForm);
                    }
                    else
                    {
                        _AmdiForm.Dispose();
                        _AmdiForm = null;
                    }
                    this.UpdateStyles();
                }
            }
        }
        [Browsable(false)]
        public System.Windows.Forms.MdiClient AmdiForm
        {
            get
            {
                // Lazy creation: the first read of AmdiForm creates the client, even when
                // IsMdiContainer was never set.
                if (_AmdiForm == null)
                {
                    _AmdiForm = new MdiClient();
                }
                return _AmdiForm;
            }
        }

        /// <summary>
        /// Anchor, location, size and back color are copied to the MdiClient only in
        /// OnCreateControl, so the setters after creation only invalidate and do not move the
        /// client.
        /// </summary>
        AnchorStyles _Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom | AnchorStyles.Top;
        [Category("CreateSoft MDI窗口属性")]
        [Description("指定控件如何锚定到其容器的边缘")]
        public AnchorStyles MdiAnchor
        {
            get { return _Anchor; }
            set { _Anchor = value; Invalidate(); }
        }
        Point _MdiLocation = new Point(6, 38);
        [Category("CreateSoft MDI窗口属性")]
        [Description("MDI容器起始坐标")]
        public Point MdiLocation
        {
            get { return _MdiLocation; }
            set { _MdiLocation = value; Invalidate(); }
        }
        /// <summary>
        /// Defaulted in the constructor to the form size minus 12 by 50; a 300x260 form gives
        /// 288x210.
        /// </summary>
        Size _MdiSize;
        [Category("CreateSoft MDI窗口属性")]
        [Description("MDI容器大小")]
        public Size MdiSize
        {
            get { return _MdiSize; }
            set { _MdiSize = value; Invalidate(); }
        }
        Color _MdiBackColor = SystemColors.ActiveBorder;
        [Category("CreateSoft MDI窗口属性")]
        [Description("MDI背景色")]
        public Color MdiBackColor
        {
            get { return _MdiBackColor; }
            set { _MdiBackColor = value; Invalidate(); }
        }
        #endregion
        #endregion

        #region 构造函数
        public BasicAlForm()
        {
            // The UI culture is set before InitializeComponent and the tooltip lookups, so the
            // resource strings below come from the selected language.
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(Common.LanguageManager.CurrentLanguageName);
            System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
            InitializeComponent();
            this.toolTip1.SetToolTip(this.btn_close, global::AlvaLix.Skin.Properties.Resources.Close);
            this.toolTip1.SetToolTip(this.btn_mini, global::AlvaLix.Skin.Properties.Resources.Mini);
            this.toolTip1.SetToolTip(this.btn_restore, global::AlvaLix.Skin.Properties.Resources.Restore);
            this.toolTip1.SetToolTip(this.btn_max, global::AlvaLix.Skin.Properties.Resources.Max);
            // UserPaint with the double-buffer styles hands all painting to OnPaint, and
            // ResizeRedraw repaints the whole form on each resize.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.UpdateStyles();
            this._MdiSize = new Size(Width - 12, Height - 50);
            Size ss = Screen.PrimaryScreen.WorkingArea.Size;
            // Caps the size at the primary working area plus 10 each way; a 1920x1040 work area
            // gives at most 1930x1050.
            this.MaximumSize = new Size(ss.Width + 10, ss.Height + 10);
            this.Resize += new EventHandler(BasicAlForm_Resize);
            // MaximumBuffer is kept one pixel larger than the form, so Allocate uses the context's
            // own buffer instead of a temporary one. The Resize handler updates it the same way.
            context = BufferedGraphicsManager.Current;
            context.MaximumBuffer = new Size(this.Width + 1, this.Height + 1);
            if (this.gp == null)
                this.gp = this.CreateGraphics();
            // The first buffer covers ClientRectangle, while later buffers from Resize use the
            // full Width and Height.
            grafx = context.Allocate(this.gp, base.ClientRectangle);
            //重绘背景
            grafx.Graphics.Clear(base.BackColor);
            // Fills the buffer once, so the first OnPaint has a complete skin to copy.
            DrawToBuffer(grafx.Graphics);
        }
        #endregion

        /// <summary>
        /// 处理窗口创建
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The window region and button layout both need the window handle and its final size,
            // so they run once the control exists.
            this.SetReion();
            SystemBtnSet();

            // Reading IsMdiContainer here does not create the client; only forms that already have
            // one get the stored MDI layout.
            if (IsMdiContainer)//子窗体
            {
                AmdiForm.Anchor = this._Anchor;
                AmdiForm.Location = this._MdiLocation;
                AmdiForm.Size = this._MdiSize;
                AmdiForm.BackColor = this._MdiBackColor;
            }
        }
        /// <summary>
        /// These raisers are virtual, so derived forms can override them. Within this class, only
        /// the caption button click handlers call them, so system commands and taskbar clicks do
        /// not raise them.
        /// </summary>
        protected virtual void OnMiniFormHandler()
        {
            if (MiniFormHandler != null) MiniFormHandler(this, EventArgs.Empty);
        }

        protected virtual void OnFormMining()
        {
            if (FormMining != null) FormMining(this, EventArgs.Empty);
        }

        protected virtual void OnFormRestoring()
        {
            if (FormRestoring != null) FormRestoring(this, EventArgs.Empty);
        }

        protected virtual void OnFormRestored()
        {
            if (FormRestored != null) FormRestored(this, EventArgs.Empty);
        }

        protected virtual void OnFormMaximizing()
        {
            if (FormMaximizing != null) FormMaximizing(this, EventArgs.Empty);
        }

        protected virtual void OnFormMaximized()
        {
            if (FormMaximized != null) FormMaximized(this, EventArgs.Empty);
        }


        protected override void OnLoad(EventArgs e)
        {
            // AcceptButton is an IButtonControl; if it is not a Button, the cast yields null and
            // ActiveControl is cleared.
            if (this.AcceptButton != null)
                this.ActiveControl = this.AcceptButton as Button;

            //系统按钮
            this.SystemBtnSet();

            // The style changes below are applied before base.OnLoad, so Load handlers already see
            // the final style.
            int style = Win32.GetWindowLong(Handle, Win32.GWL_STYLE); // 获取窗口bits    

            // 去掉系统按钮
            switch (_FormSystemBtnSet)
            {
                case FormSystemBtn.SystemAll: break;
                // & binds tighter than |, so this is (style without WS_MAXIMIZEBOX) |
                // WS_MINIMIZEBOX. SystemAll and any member not listed leave the style unchanged.
                case FormSystemBtn.btn_miniAndbtn_close: style = style & (~Win32.WS_MAXIMIZEBOX) | Win32.WS_MINIMIZEBOX;    // 隐藏最大化按钮;
                    break;
                case FormSystemBtn.btn_maxAndbtn_close: style = style | Win32.WS_MAXIMIZEBOX;       // 加上最大化按钮
                    break;
            }
            // 有系统按钮菜单 显示系统菜单

            if (ifShowSystemMenu)
            {
                style = style | Win32.WS_SYSMENU;
            }
            //允许窗体大小改变
            if (_IsResize)
            {
                // The sizing frame is what lets edge hit codes resize the window; its visible
                // border is suppressed by the WM_NCCALCSIZE handling in WndProc.
                style = style | Win32.WS_THICKFRAME;      //加上resize圆弧
            }

            Win32.SetWindowLong(Handle, Win32.GWL_STYLE, style); // 设置窗体bits    

            base.OnLoad(e);

            // Centering uses only the size of the primary working area, not its origin.
            // CenterParent uses Owner and falls back to the screen center when there is no owner
            // or the owner is minimized. A 1920x1040 work area and a 400x300 form give (760, 370).
            if (!DesignMode)
            {
                Size ss = Screen.PrimaryScreen.WorkingArea.Size;
                //窗口父窗口不为空，而且父窗口不是最小化的
                switch (this.StartPosition)
                {
                    case FormStartPosition.CenterParent:
                        if (this.Owner != null && this.Owner.WindowState != FormWindowState.Minimized)
                        {
                            this.Location = new Point(this.Owner.Location.X + (Owner.Width - this.Width) / 2, this.Owner.Location.Y + (this.Owner.Height - this.Height) / 2);
                            break;
                        }
                        else
                        {
                            this.Location = new Point((ss.Width - this.Width) / 2, (ss.Height - this.Height) / 2);
                            break;
                        }
                    case FormStartPosition.CenterScreen:
                        this.Location = new Point((ss.Width - this.Width) / 2, (ss.Height - this.Height) / 2);
                        break;
                    default:
                        break;
                }
            }

        }

        /// <summary>
        /// 窗体无效化时重绘窗体边框
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            // Every invalidation rebuilds the rounded region, so the clip follows the current
            // ClientRectangle.
            SetReion();
            base.OnInvalidated(e);
        }
        /// <summary>
        /// 窗体重绘
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Any exception from Render is discarded, so a paint never propagates an error.
            try
            {
                // OnPaint only copies the back buffer. The buffer itself is redrawn only in
                // DrawToBuffer, which runs from the constructor, Resize, Text and the skin and
                // title setters.
                grafx.Render(e.Graphics);   //再将缓冲结果渲染到屏幕
            }
            catch
            { }
        }

        /// <summary>
        /// Redraws the buffer after a skin or title setting changes, and invalidates the form.
        /// </summary>
        private void Redraw()
        {
            // grafx can be null during construction, when InitializeComponent sets properties
            // before the buffer is allocated.
            if (grafx != null && grafx.Graphics != null)
                DrawToBuffer(grafx.Graphics);
            base.Invalidate();
        }

        /// <summary>
        /// Nine-slice drawing with a 4 px inset. For a 300x200 form, a 100x120 image and margins
        /// 10,46,10,40: the top-left corner goes to (4,4,10,46) from source (0,0,10,46); the top
        /// edge goes to (14,4,272,46) from source (10,0,80,46); the top-right corner goes to
        /// (286,4,10,46). The middle row starts at y=50 and is 106 tall, taken from 34 source rows,
        /// and the bottom row starts at y=156.
        /// </summary>
        private void DrawToBuffer(Graphics g)
        {
            g.Clear(this.BackColor);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;

            if (this.backImg == null)
                return;
            int left = this.backImgLTRB.Left;
            int right = this.backImgLTRB.Right;
            int top = this.backImgLTRB.Top;
            int bottom = this.backImgLTRB.Bottom;

            int tem_Left = 4;
            int tem_Top = 4;

            int backImgWidth = this.backImg.Width;
            int backImgHeight = this.backImg.Height;
            Point titlePoint = this.titleLocation;
            // A minimized form that is not an MDI child gets only the cleared background and the
            // title.
            if (this.WindowState == FormWindowState.Minimized)//最小化
            {
                if (this.IsMdiChild || this.ParentIsMdiContainer)//子窗体
                {
                    // A minimized MDI child shows only the top strip of the image, stretched to
                    // the full height, with the restore bitmap painted under btn_restore.
                    g.DrawImage(this.backImg, new Rectangle(tem_Left, tem_Top, left, this.Height), 0, 0, left, top, GraphicsUnit.Pixel);
                    g.DrawImage(this.backImg, new Rectangle(left + tem_Left, tem_Top, this.Width - left - right - tem_Left * 2, this.Height), left, 0, backImgWidth - left - right, top, GraphicsUnit.Pixel);
                    g.DrawImage(this.backImg, new Rectangle(this.Width - right - tem_Left, tem_Top, right, this.Height), backImgWidth - right, 0, right, top, GraphicsUnit.Pixel);
                    //恢复系统按钮背景
                    g.DrawImage(this.restore, new Rectangle(
                        btn_restore.Location.X,
                        btn_restore.Location.Y,
                        btn_restore.Width,
                        btn_restore.Height), 0, 0, this.restore.Width, this.restore.Height, GraphicsUnit.Pixel);
                    titlePoint = new Point(12, 6);
                }
            }
            else
            {
                // The middle width is Width - left - right - 8 and the middle height is Height -
                // top - bottom - 8; both are positive only when the form is larger than the
                // margins plus the 8 px of inset.
                g.DrawImage(this.backImg, new Rectangle(tem_Left, tem_Top, left, top), 0, 0, left, top, GraphicsUnit.Pixel);
                g.DrawImage(this.backImg, new Rectangle(left + tem_Left, tem_Top, this.Width - left - right - tem_Left * 2, top), left, 0, backImgWidth - left - right, top, GraphicsUnit.Pixel);
                g.DrawImage(this.backImg, new Rectangle(this.Width - right - tem_Left, tem_Top, right, top), backImgWidth - right, 0, right, top, GraphicsUnit.Pixel);

                g.DrawImage(this.backImg, new Rectangle(tem_Left, top + tem_Top, left, this.Height - top - bottom - tem_Top * 2), 0, top, left, backImgHeight - top - bottom, GraphicsUnit.Pixel);
                g.DrawImage(this.backImg, new Rectangle(left + tem_Left, top + tem_Top, this.Width - left - right - tem_Left * 2, this.Height - top - bottom - tem_Top * 2), left, top, backImgWidth - left - right, backImgHeight - top - bottom, GraphicsUnit.Pixel);
                g.DrawImage(this.backImg, new Rectangle(this.Width - right - tem_Left, top + tem_Top, right, this.Height - top - bottom - tem_Top * 2), backImgWidth - right, top, right, backImgHeight - top - bottom, GraphicsUnit.Pixel);

                g.DrawImage(this.backImg, new Rectangle(tem_Left, this.Height - bottom - tem_Top, left, bottom), 0, backImgHeight - bottom, left, bottom, GraphicsUnit.Pixel);
                g.DrawImage(this.backImg, new Rectangle(left + tem_Left, this.Height - bottom - tem_Top, this.Width - left - right - tem_Left * 2, bottom), left, backImgHeight - bottom, backImgWidth - left - right, bottom, GraphicsUnit.Pixel);
                g.DrawImage(this.backImg, new Rectangle(this.Width - right - tem_Left, this.Height - bottom - tem_Top, right, bottom), backImgWidth - right, backImgHeight - bottom, right, bottom, GraphicsUnit.Pixel);
            }
            // The title uses fixed Arial 9 bold, drawn after the background so it sits on top.
            using (Font f = new Font("Arial", 9, FontStyle.Bold))
            {
                using (Brush brush = new SolidBrush(titleColor))
                {

                    if (this.Text != null && titleIsVisible)
                        g.DrawString(this.Text, f, brush, titlePoint);

                }
            }
        }

        protected override void WndProc(ref Message m)
        {
            // Any exception from message handling is passed to Application.OnThreadException,
            // which raises Application.ThreadException when handlers are attached.
            try
            {
                switch (m.Msg)
                { 
                    //去除标题栏相应
                    case Win32.WM_NCLBUTTONDBLCLK:
                        // Returning skips base.WndProc, so the default double-click maximize never
                        // runs for button sets without maximize or when IsDoubleClickMax is false;
                        // break lets it through at the end.
                        if (this._FormSystemBtnSet == FormSystemBtn.btn_close || this._FormSystemBtnSet == FormSystemBtn.btn_miniAndbtn_close
                            || this._FormSystemBtnSet == FormSystemBtn.SystemNo || !this.isDoubleClickMax)
                            return;
                        else
                            break;
                    case Win32.WM_SYSCOMMAND:
                        // Each command is matched against a named constant and a second literal
                        // value. Before a maximize, the current size is saved for the later
                        // restore.
                        if ((int)m.WParam == Win32.SC_MAXIMIZE || m.WParam.ToInt32() == 0xF032)//最大化
                            this.oldSize = this.Size;
                        else if ((int)m.WParam == Win32.SC_RESTORE || m.WParam.ToInt32() == 0xF122)//恢复
                        {
                            // The saved size is applied before the default restore handling runs.
                            this.Size = oldSize;
                        }
                        else if ((int)m.WParam == Win32.SC_MINIMIZE || m.WParam.ToInt32() == 0xF022)//最小化
                        {
                            // Saves the size only if none is stored yet, so a size recorded by an
                            // earlier maximize is kept.
                            if (this.oldSize.Width == 0)
                                this.oldSize = this.Size;
                        }
                        break;
                    // Returning without the default handler leaves the whole window rectangle as
                    // client area and paints no non-client frame. The sizing style added in OnLoad
                    // therefore gives edge resizing without a visible border. Off Windows
                    // WM_NCPAINT goes on to the base handler: Mono queues no WM_PAINT while it waits
                    // for it, and paints no frame for a borderless form.
                    case Win32.WM_NCCALCSIZE:
                    case Win32.WM_NCPAINT:
                        if (m.Msg == Win32.WM_NCPAINT && Environment.OSVersion.Platform != PlatformID.Win32NT)
                            break;
                        return;
                    // The custom hit code is returned directly; calling base.WndProc would
                    // overwrite m.Result with the default hit test.
                    case 0x0084://WM_NCHITTEST 窗口句柄获取
                        if (this.allowMove)
                        {
                            this.WM_NCHITTEST(ref m);
                            return;
                        }
                        break;

                    //仿MDI模态窗体  窗体不可再拖动大小
                    case Win32.WM_NCACTIVATE:
                        // While another BasicAlForm marked modal is open, this form passes
                        // activation to default handling instead of the custom branch below.
                        if (!this.IsModelForm && this.HaveModelForm())
                        {
                            m.Result = (IntPtr)0;
                            base.WndProc(ref m);
                            return;
                        }
                        // For WParam 0 or 0x200000 the result is 1. The return below skips
                        // base.WndProc, so default activation handling does not run on this path.
                        if (m.WParam == (IntPtr)0) m.Result = (IntPtr)1;
                        if (m.WParam == (IntPtr)(0x200000)) m.Result = (IntPtr)1;
                        bool canActive = m.WParam != (IntPtr)0 && m.WParam != (IntPtr)(0x200000);
                        if (this.FormActivedChanged != null)
                            this.FormActivedChanged(this, canActive);
                        return; //禁止被激活(不作处理)

                    //最小化的软件MDI子窗体,点击还原按钮时还原窗口
                    case 0x00A1://WM_NCLBUTTONDOWN
                        {
                            if (base.IsMdiChild || this.ParentIsMdiContainer)//软件MDI子窗体
                            {
                                if (this.WindowState == FormWindowState.Minimized)
                                {
                                    // The two halves of LParam give the click point in screen
                                    // coordinates; it is converted to client coordinates before
                                    // testing against btn_restore.
                                    int lParam = (int)m.LParam.ToInt64();
                                    Point p = new Point(Win32.LOWORD(lParam), Win32.HIWORD(lParam));
                                    p = this.PointToClient(p);
                                    Rectangle rect = new Rectangle(this.btn_restore.Location, this.btn_restore.Size);
                                    // Calling the restore handler directly raises FormRestoring
                                    // and FormRestored just as a real click would.
                                    if (rect.Contains(p))
                                        btn_restore_Click(btn_restore, null);
                                }
                            }
                        }
                        // After the restore check, the button-down still goes to default handling.
                        break;
                    default:
                        base.WndProc(ref m);
                        return;
                }
                base.WndProc(ref m);
            }
            catch (Exception ex)
            {
                Application.OnThreadException(ex);
            }
        }
        /// <summary>
        /// 窗口状态改变
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        { //普通	普通	正常，未更改以前的状态 
            //普通	最小化	鼠标点击了最小化按钮，Form将变为最小化状态 
            //普通	最大化	鼠标点击了最大化按钮，Form将变为最大化状态 
            //最小化	最大化	已经是最小化状态，鼠标点击了任务栏上的Form图标，Form将变为最 大化
            //最大化	最小化	已经是最大化状态，鼠标点击了最小化按钮，Form将变为最小化状态 
            //最大化	普通	已是最大化状态，鼠标点击了最大化按钮，Form将又变为以前的普通 状态
            //最小化	普通	已经是最小化状态，鼠标点击了任务栏上的Form图标，Form将变为以前的 普通
            if (this.lastState != this.WindowState)
            {
                // Returning to Normal restores the size saved when leaving it, and leaving Normal
                // records the normal size, which RestoreBounds keeps once Size has changed.
                // lastState makes FormWindowStateChanged fire once per state change rather than on
                // every resize; it is set first, as restoring the size comes back through here.
                this.lastState = this.WindowState;
                switch (this.WindowState)
                {
                    case FormWindowState.Normal:
                        // Re-entry is expected: setting Size raises OnSizeChanged again, but
                        // lastState already matches, so the block is skipped. For example, a
                        // 400x300 form that is maximized saves 400x300 from RestoreBounds, and on
                        // restore Size goes back to 400x300.
                        this.Size = oldSize;
                        break;
                    case FormWindowState.Minimized:
                        this.oldSize = this.RestoreBounds.Size;
                        break;
                    case FormWindowState.Maximized:
                        this.oldSize = this.RestoreBounds.Size;
                        break;
                }
                // Raised after the size is adjusted, once per state change.
                if (this.FormWindowStateChanged != null)
                    this.FormWindowStateChanged(this, EventArgs.Empty);
            }
            base.OnSizeChanged(e);
        }
        /// <summary>
        /// 窗体大小改变
        /// </summary>  
        void BasicAlForm_Resize(object sender, EventArgs e)
        {
            // The buttons are laid out first because their positions depend on the new Width and
            // WindowState.
            SystemBtnSet();
            // Raising MaximumBuffer before Allocate keeps the new buffer inside the context
            // instead of making a temporary one.
            context.MaximumBuffer = new Size(this.Width + 1, this.Height + 1);
            if (grafx != null)
            {
                // grafx is released before gp because it was allocated for gp.
                grafx.Dispose();
                grafx = null;
            }
            if (gp != null)
                gp.Dispose();
            gp = this.CreateGraphics();
            grafx = context.Allocate(gp, new System.Drawing.Rectangle(0, 0, this.Width, this.Height));
            DrawToBuffer(this.grafx.Graphics);
            // Invalidating any area runs OnInvalidated and so SetReion; the full repaint comes
            // from the ResizeRedraw style set in the constructor.
            Invalidate(new Rectangle(0, 0, 1, 1));//无效1X1区域不会影响
        }

        /// <summary>
        /// 结束窗体大小和位置调整前
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResizeEnd(EventArgs e)
        {
            base.OnResizeEnd(e);
            // After a user drag-resize or move ends, the current size becomes the size that
            // restore returns to.
            oldSize = this.Size;
        }
        /// <summary>
        /// 系统按钮位置布局
        /// </summary>
        protected void SystemBtnSet()
        {
            // Buttons that must not show are moved to y=-20, above the top edge for these 18 px
            // tall buttons, instead of being hidden.
            switch (this._FormSystemBtnSet)
            {
                // Buttons are right-aligned from Width: close at Width-43, which is 38 wide and
                // ends at Width-5; max or restore at Width-68, which is 25 wide and ends at
                // Width-43; mini at Width-93. For Width 300 these are 257, 232 and 207. The
                // Top|Right anchors keep them in place between calls.
                case FormSystemBtn.SystemAll://三按钮排列
                    this.btn_close.BackImg = this.closeBmp;
                    this.btn_close.Location = new System.Drawing.Point(this.Width - 43, 6);
                    this.btn_mini.BackImg = this.minBmp;
                    this.btn_mini.Location = new System.Drawing.Point(this.Width - 93, 6);
                    this.btn_max.BackImg = this.maxBmp;
                    this.btn_restore.BackImg = this.restoreImg;
                    if (WindowState == FormWindowState.Normal)
                    {
                        this.btn_max.Location = new System.Drawing.Point(this.Width - 68, 6);
                        this.btn_restore.Location = new System.Drawing.Point(this.Width - 68, -20);
                    }
                    else
                    {
                        this.btn_max.Location = new System.Drawing.Point(this.Width - 68, -20);
                        if (WindowState == FormWindowState.Minimized)
                        {
                            // A minimized MDI child is only a thin strip, so restore moves right
                            // to Width-35 and is the only visible button there besides close.
                            if (this.IsMdiChild || this.ParentIsMdiContainer)
                                this.btn_restore.Location = new System.Drawing.Point(this.Width - 35, 6);
                            else
                                this.btn_restore.Location = new System.Drawing.Point(this.Width - 68, 6);
                        }
                        else
                            this.btn_restore.Location = new System.Drawing.Point(this.Width - 68, 6);
                    }
                    break;
                case FormSystemBtn.SystemNo://系统按钮都不可见。要创建自己的按钮作为系统按钮。
                    this.btn_close.BackImg = this.closeBmp;
                    this.btn_close.Location = new System.Drawing.Point(this.Width - 43, -20);
                    this.btn_max.BackImg = this.maxBmp;
                    this.btn_max.Location = new System.Drawing.Point(this.Width - 68, -20);
                    this.btn_mini.BackImg = this.minBmp;
                    this.btn_mini.Location = new System.Drawing.Point(this.Width - 93, -20);
                    this.btn_restore.BackImg = this.restoreImg;
                    this.btn_restore.Location = new System.Drawing.Point(this.Width - 68, -20);
                    break;
                case FormSystemBtn.btn_close://有关闭按钮，但最大化和最小化按钮都不显示
                    this.btn_close.BackImg = this.closeBmp;
                    this.btn_close.Location = new System.Drawing.Point(this.Width - 43, 6);
                    this.btn_max.BackImg = this.maxBmp;
                    this.btn_max.Location = new System.Drawing.Point(this.Width - 68, -20);
                    this.btn_mini.BackImg = this.minBmp;
                    this.btn_mini.Location = new System.Drawing.Point(this.Width - 93, -20);
                    this.btn_restore.BackImg = this.restoreImg;
                    this.btn_restore.Location = new System.Drawing.Point(this.Width - 68, -20);
                    break;
                case FormSystemBtn.btn_miniAndbtn_close://有最小化按钮，但没有最大化按钮
                    this.btn_close.BackImg = this.closeBmp;
                    this.btn_close.Location = new System.Drawing.Point(this.Width - 43, 6);
                    this.btn_max.BackImg = this.maxBmp;
                    this.btn_max.Location = new System.Drawing.Point(this.Width - 68, -20);
                    this.btn_mini.BackImg = this.minBmp;
                    // With no maximize button, mini takes the Width-68 slot next to close.
                    this.btn_mini.Location = new System.Drawing.Point(this.Width - 68, 6);
                    this.btn_restore.BackImg = this.restoreImg;
                    if (WindowState == FormWindowState.Minimized)
                    {
                        if (this.IsMdiChild || this.ParentIsMdiContainer)
                            this.btn_restore.Location = new System.Drawing.Point(this.Width - 35, 6);
                        else
                            this.btn_restore.Location = new System.Drawing.Point(this.Width - 68, -20);
                    }
                    else
                        this.btn_restore.Location = new System.Drawing.Point(this.Width - 68, -20);
                    break;
                case FormSystemBtn.btn_maxAndbtn_close://有最大化按钮，但没有最小化按钮
                    this.btn_close.BackImg = this.closeBmp;
                    this.btn_close.Location = new System.Drawing.Point(this.Width - 43, 6);
                    this.btn_mini.BackImg = this.minBmp;
                    this.btn_mini.Location = new System.Drawing.Point(this.Width - 93, -20);
                    this.btn_max.BackImg = this.maxBmp;
                    this.btn_restore.BackImg = this.restoreImg;
                    if (WindowState == FormWindowState.Normal)
                    {
                        this.btn_max.Location = new System.Drawing.Point(this.Width - 68, 6);
                        this.btn_restore.Location = new System.Drawing.Point(this.Width - 68, -20);
                    }
                    else
                    {
                        this.btn_max.Location = new System.Drawing.Point(this.Width - 68, -20);
                        // The max and restore buttons share one slot: max shows in the normal
                        // state and restore in the other states.
                        this.btn_restore.Location = new System.Drawing.Point(this.Width - 68, 6);
                    }
                    break;
            }

        }
        /// <summary>
        /// 窗体边框圆角
        /// </summary>
        protected void SetReion()
        {
            // For a 300x200 client, the region spans x 5 to 296 and y 5 to 196 with 4 px corners,
            // which trims the 4 px inset that DrawToBuffer leaves around the skin. After
            // SetWindowRgn succeeds, the system owns the region, so it is not deleted here.
            int rgn = Win32.CreateRoundRectRgn(5, 5, ClientRectangle.Width - 4, ClientRectangle.Height - 4, _RgnRadius, _RgnRadius); // 形成圆角矩形     
            Win32.SetWindowRgn(Handle, rgn, true); // 设置窗体圆角矩形  
        }

        /// <summary>
        /// 窗口句柄获取
        /// </summary>
        /// <param name="m"></param>
        private void WM_NCHITTEST(ref Message m)
        {
            // Two halves of LParam give the cursor in screen coordinates, which is converted to
            // client coordinates for the band tests.
            int lParam = (int)m.LParam.ToInt64();
            Point p = new Point(Win32.LOWORD(lParam), Win32.HIWORD(lParam));
            p = PointToClient(p);

            // The edge bands are 8 px wide. On a 300x200 form, (3,100) is the left edge, (295,195)
            // is the bottom-right corner and (150,100) is the caption, so dragging anywhere inside
            // moves the form. Hits over the caption buttons go to those child controls, not here.
            if (_IsResize)
            {
                if (p.X <= 8)
                {
                    if (p.Y <= 8)
                        m.Result = (IntPtr)(Win32.HTTOPLEFT);//左上角 = 13,
                    else if (p.Y > Height - 8)
                        m.Result = (IntPtr)(Win32.HTBOTTOMLEFT);//左下角=16,
                    else
                        m.Result = (IntPtr)(Win32.HTLEFT);//左边 = 10,
                }
                else if (p.X >= Width - 8)
                {
                    if (p.Y <= 8)
                        m.Result = (IntPtr)(Win32.HTTOPRIGHT);//右上角 = 14,
                    else if (p.Y >= Height - 8)
                        m.Result = (IntPtr)Win32.HTBOTTOMRIGHT;   //右下角 = 17,
                    else
                        m.Result = (IntPtr)Win32.HTRIGHT;//右边 = 11,
                }
                else if (p.Y <= 8)
                    m.Result = (IntPtr)Win32.HTTOP; //上 = 12,
                else if (p.Y >= Height - 8)
                    m.Result = (IntPtr)Win32.HTBOTTOM;//下 = 15,
                else
                    m.Result = (IntPtr)(Win32.HTCAPTION);//标题条 = 2,
            }

            else
                m.Result = (IntPtr)Win32.HTCAPTION;
        }
        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btn_close_Click(object sender, EventArgs e)
        {
            // Only logs and closes; Close still runs the usual FormClosing handlers, which can
            // cancel it.
            LogManager.AddInfo("close on  basicalform");
            Close();
        }

        /// <summary>
        /// 窗体最小化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btn_mini_Click(object sender, EventArgs e)
        {
            // FormMining is raised before the state change and MiniFormHandler after it, when the
            // size bookkeeping in OnSizeChanged has already run.
            OnFormMining();
            WindowState = FormWindowState.Minimized;     //系统最小化
            OnMiniFormHandler();
        }

        /// <summary>
        /// 窗体最大化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btn_max_Click(object sender, EventArgs e)
        {
            // The WindowState change between the two events goes through OnSizeChanged, which
            // saves the normal size before FormMaximized is raised.
            OnFormMaximizing();//正要最大化
            this.WindowState = FormWindowState.Maximized;
            OnFormMaximized();//已经最大化
        }
        /// <summary>
        /// 窗体还原
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btn_restore_Click(object sender, EventArgs e)
        {
            // OnSizeChanged applies oldSize during the state change, so FormRestored is raised
            // with the normal size in place.
            OnFormRestoring();//正要还原
            WindowState = FormWindowState.Normal;
            OnFormRestored();//已还原
        }

        /// <summary>
        /// 是否含有模态窗体
        /// </summary>
        /// <returns></returns>
        private bool HaveModelForm()
        {
            // The form itself is included in the scan; the WM_NCACTIVATE caller excludes the modal
            // form by checking its own IsModelForm first.
            foreach (Form item in Application.OpenForms)
            {
                if (item is BasicAlForm && (item as BasicAlForm).IsModelForm)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// 释放无边框帮助类资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // toolTip1 and its components are released here only when disposing is true; the
            // bitmaps and buffers below are released on both paths.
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
            if (gp != null)
            {
                gp.Dispose();
            }
            if (grafx != null)
            {
                grafx.Dispose();
                grafx = null;
            }
            // BufferedGraphicsManager.Current is the application's shared context, so the
            // reference is only dropped, not disposed.
            if (context != null)
            {
                context = null;
            }

            base.Dispose(disposing);
            // A full collection and a working-set trim follow every explicit disposal of this
            // form, but not its finalization.
            if (!disposing)
                return;
            // WaitForPendingFinalizers blocks the caller until finalizers queued by this
            // collection have run.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                Win32.SetProcessWorkingSetSize(System.Diagnostics.Process.GetCurrentProcess().Handle, -1, -1);


        }

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The button locations set here are replaced by SystemBtnSet on create, load and resize.
        /// The Text assignment reaches the Text override before grafx exists.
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
            // BasicAlForm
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
            this.Name = "BasicAlForm";
            this.Text = "BasicAlForm";
            this.ResumeLayout(false);

        }

        #region 对象
        /// <summary>
        /// The four caption buttons are positioned by SystemBtnSet and wired in InitializeComponent
        /// to the click handlers above.
        /// </summary>
        private AlSkin.AlControl.AlButton btn_restore;
        private AlSkin.AlControl.AlButton btn_mini;
        private AlSkin.AlControl.AlButton btn_max;
        private AlSkin.AlControl.AlButton btn_close;
        /// <summary>
        /// Protected, so derived forms can add their own tips; Dispose releases it.
        /// </summary>
        protected System.Windows.Forms.ToolTip toolTip1;
        #endregion
    }

}
