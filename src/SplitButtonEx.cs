/*
 * Draws a button from a five-frame sprite, with a 16-pixel drop-down zone at its right edge. Mouse
 * events set `state` and trigger a repaint. `OnPaint` maps that state to a frame, nine-slices it
 * across the control, then draws the arrow, the divider and the centred text. Each paint also
 * recomputes `nextArea`, which `OnMouseDown` uses to decide whether a left click opens the cached
 * menu or acts as a normal press.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace AlvaLix.Skin
{
    internal class Helper
    {
        private Helper()
        {
        }

        /// <summary>
        /// Virtual key 1 is the left button and 2 is the right. When the buttons are swapped, the
        /// physical left button reports as key 2. A negative result means the key is down.
        /// </summary>
        public static bool LeftKeyPressed()
        {
            if (SystemInformation.MouseButtonsSwapped)
            {
                return Win32.GetKeyState(2) < 0;
            }
            return Win32.GetKeyState(1) < 0;
        }
    }

    /// <summary>
    /// 可以显示下拉菜单的按钮
    /// </summary>
    public class SplitButtonEx : Button
    {
        /// <summary>
        /// The values start at 1 so that `value - 1` is the frame offset in the sprite. `Default`
        /// (5) also serves as the frame count in `DrawRect`.
        /// </summary>
        enum State
        {
            Normal = 1,
            MouseOver,
            MouseDown,
            Disable,
            Default
        };

        private Brush brush;
        /// <summary>
        /// Holds the menu taken from `ContextMenuStrip` on the first paint that finds this null.
        /// `ContextMenuStrip` itself is cleared on non-left clicks and only reassigned just before
        /// showing, so this keeps the menu.
        /// </summary>
        private ContextMenuStrip currentContext;

        private State state = State.Normal;
        /// <summary>
        /// Expected to hold five equal-width frames side by side, in the enum's order.
        /// </summary>
        private Bitmap _BackImg = Properties.Resources.button1;
        public Bitmap BackImg
        {
            get { return _BackImg; }
            set { _BackImg = value; }
        }
        private Bitmap splitImg = Properties.Resources.split;
        private Bitmap nextImg = Properties.Resources.next_down;
        private Bitmap nextDisableImg = Properties.Resources.next_down_disable;

        private readonly int RIGHT_WIDTH = 16;

        /// <summary>
        /// Only valid after a paint, because `OnPaint` rebuilds it from the current size.
        /// </summary>
        private Rectangle nextArea = Rectangle.Empty;

        public SplitButtonEx()
        {
            try
            {
                SetStyle(ControlStyles.ResizeRedraw, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.CacheText, false);
                // This must be enabled before the transparent `BackColor` is assigned, otherwise
                // Windows Forms rejects the colour.
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);
                this.BackColor = Color.Transparent;
            }
            catch
            {
            }
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            this.state = State.MouseOver;
            this.Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            this.state = State.Normal;
            this.Invalidate();
            base.OnMouseLeave(e);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Clearing `ContextMenuStrip` stops Windows Forms from popping the menu on a right
            // click.
            if (e.Button != MouseButtons.Left)
            {
                this.ContextMenuStrip = null;
                return;
            }
            // Inside the arrow zone the menu opens under the zone's bottom-left corner, and
            // `base.OnMouseDown` is skipped.
            if (currentContext != null && nextArea.Contains(e.Location))
            {
                this.ContextMenuStrip = currentContext;
                this.ContextMenuStrip.Show(this.PointToScreen(new Point(nextArea.Left,nextArea.Bottom)));
                this.state = State.MouseDown;
                this.Invalidate();

            }
            else
            {
                this.state = State.MouseDown;
                this.Invalidate();
                base.OnMouseDown(e);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Only a left release returns to `Normal`, which mirrors `OnMouseDown`, where only
            // left presses set `MouseDown`.
            if (e.Button == MouseButtons.Left)
                this.state = State.Normal;
            this.Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (BackImg == null)
            {
                base.OnPaint(e);
                return;
            }
            nextArea = new Rectangle(this.ClientRectangle.Width - RIGHT_WIDTH, 0, RIGHT_WIDTH, this.ClientRectangle.Height);
            // The arrow icon is a 16×16 square centred vertically. For example, with a height of
            // 30 it is placed at y = (30 − 16) / 2 = 7.
            Rectangle picRect = new Rectangle(ClientRectangle.Width - RIGHT_WIDTH, (ClientRectangle.Height - RIGHT_WIDTH) / 2, RIGHT_WIDTH, RIGHT_WIDTH);

            if (currentContext == null)
            {
                currentContext = this.ContextMenuStrip;
            }
            // The precedence is Disable, then Default (focused and not pressed), then the mouse
            // state.
            int index = (int)state;

            if (this.Focused && state != State.MouseDown)
                index = (int)State.Default;
            if (!this.Enabled)
                index = (int)State.Disable;
            // Text is centred in this area, which excludes the right 16-pixel arrow zone.
            Rectangle client = new Rectangle(0, 0, this.ClientRectangle.Width - RIGHT_WIDTH, this.ClientRectangle.Height);

            Graphics g = e.Graphics; 
            // The parent background is painted first so that transparent parts of the sprite show
            // through.
            base.InvokePaintBackground(this, new PaintEventArgs(e.Graphics, this.ClientRectangle)); 
            try
            {
                if (BackImg != null)
                {
                    // `Rectangle.FromLTRB(10, 10, 10, 10)` yields Left, Top, Right and Bottom all
                    // equal to 10, so each corner is a fixed 10 px. The frame spans the whole
                    // client area, arrow zone included.
                    DrawRect(g, BackImg, this.ClientRectangle, Rectangle.FromLTRB(10, 10, 10, 10), index, (int)State.Default);
                }
                if (index == ((int)State.Disable))
                {
                    if (nextDisableImg != null)
                        g.DrawImage(nextDisableImg, picRect, new Rectangle(0, 0, nextDisableImg.Width, nextDisableImg.Height), GraphicsUnit.Pixel);
                }
                else
                {
                    if (nextImg != null)
                        g.DrawImage(nextImg, picRect, new Rectangle(0, 0, nextImg.Width, nextImg.Height), GraphicsUnit.Pixel);
                }

                if (splitImg != null)
                {
                    // The divider is a 1-pixel-wide strip placed 2 px left of the arrow zone and
                    // inset 3 px from the top and bottom.
                    Rectangle rect = new Rectangle(this.ClientRectangle.Width - RIGHT_WIDTH - 2, 3, 1, this.ClientRectangle.Height - 6);
                    g.DrawImage(splitImg, rect, new Rectangle(0, 0, splitImg.Width, splitImg.Height), GraphicsUnit.Pixel);
                }
            }
            catch
            {
            }
            using (StringFormat format = new StringFormat())
            {
                format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
                // Measuring with the same format means a `&` hotkey prefix is not counted as
                // visible width.
                SizeF sf = g.MeasureString(this.Text, this.Font, new SizeF(client.Width, client.Height), format);
                Size sz = Size.Ceiling(sf);
                if (index == ((int)State.Disable))
                {
                    brush = new SolidBrush(System.Drawing.Color.Gray);
                }
                else
                {
                    brush = new System.Drawing.SolidBrush(this.ForeColor);
                }
                // With a client width of 84 and text 40 wide, x = (84 − 40) / 2 = 22.
                g.DrawString(this.Text, this.Font, brush, ((client.Width - sz.Width) / 2), (client.Height - sz.Height) / 2, format);

                brush.Dispose();
            }
        }
        /// <summary>
        /// 绘制边角拉伸
        /// </summary>
        /// <param name="g"></param>
        /// <param name="img">要绘制的图像</param>
        /// <param name="r">绘制区域</param>
        /// <param name="lr">用于拉伸的不变的left top right bottom</param>
        /// <param name="index"></param>
        /// <param name="Totalindex"></param>
        private void DrawRect(Graphics g, Bitmap img, Rectangle r, Rectangle lr, int index, int Totalindex)
        {
            #region 获取参数
            
            if (img == null)
                return;

            // For an image 500 px wide with 5 frames, `sw` = 100, and `MouseOver` (index 2) starts
            // at `sx` = 100.
            int sx =  (index-1) * img.Width / Totalindex;
            int sy = 0;
            int sw = img.Width / Totalindex;
            int sh = img.Height;

            int left = lr.Left;
            int right = lr.Right;
            int top = lr.Top;
            int bottom = lr.Bottom; 
            
            #endregion

            #region 绘制

            // The first row draws the top-left corner at fixed size, then the top edge stretched
            // horizontally, then the top-right corner.
            g.DrawImage(img, new Rectangle(0, 0, left, top), new Rectangle(sx, sy,left,top), GraphicsUnit.Pixel);
            g.DrawImage(img, new Rectangle(left, 0, r.Width  - left - right, top), new Rectangle(sx + left, sy, sw- left - right, top), GraphicsUnit.Pixel);
            g.DrawImage(img, new Rectangle(r.Width - right, 0, right, top), new Rectangle(sx + sw - right, sy, right, top), GraphicsUnit.Pixel);


            // The middle row stretches the left edge, centre and right edge vertically to fill the
            // height between the fixed top and bottom bands.
            g.DrawImage(img, new Rectangle(0, top, left, r.Height - top - bottom), new Rectangle(sx, sy + top, left, sh - top - bottom), GraphicsUnit.Pixel);
            g.DrawImage(img, new Rectangle(left, top, r.Width - left - right, r.Height - top - bottom), new Rectangle(sx + left, sy + top, sw - left - right, sh - top - bottom), GraphicsUnit.Pixel);
            g.DrawImage(img, new Rectangle(r.Width - right, top, right, r.Height - top - bottom), new Rectangle(sx + sw - right, sy + top, right, sh - top - bottom), GraphicsUnit.Pixel);

            // The bottom row mirrors the top row using the last `bottom` pixel rows of the frame.
            g.DrawImage(img, new Rectangle(0, r.Height - bottom, left, bottom), new Rectangle(sx, sy + sh - bottom, left, bottom), GraphicsUnit.Pixel);
            g.DrawImage(img, new Rectangle(left, r.Height - bottom, r.Width - left - right, bottom), new Rectangle(sx + left, sy + sh - bottom, sw - left - right, bottom), GraphicsUnit.Pixel);
            g.DrawImage(img, new Rectangle(r.Width - right, r.Height - bottom, right, bottom), new Rectangle(sx + sw - right, sy + sh - bottom, right, bottom), GraphicsUnit.Pixel); 

            #endregion
        }
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                _BackImg.Dispose();
                splitImg.Dispose();
                nextDisableImg.Dispose();
                nextImg.Dispose();
            }
            if(brush!=null)
                brush.Dispose();
        }

    }
}
