/*
 * Shows a column header cell that paints either a small checkbox or single-line text, plus an
 * optional gradient separator along its right edge. OnPaint picks what to draw. DrawCheckBox
 * stores the box rectangle it drew in checkBoxRect, and OnMouseClick hit-tests clicks against that
 * rectangle, so clicks can toggle the box only after it has been painted at least once. Toggling
 * through Check repaints the cell and raises OnCheckChanged, while ChangeCheckState sets the state
 * without raising the event.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace AlvaLix.Skin
{
    [ToolboxItem(false)]
    public class ColumnControl : Label
    {
        /// <summary>
        /// Raised only by the Check setter, and only when the value actually changes;
        /// ChangeCheckState never raises it.
        /// </summary>
        public event EventHandler OnCheckChanged;

        #region 变量
        private HorizontalAlignment textAlign;
        private bool showcheckBox = false;
        private bool check = false;
        private bool isShowRightLine = true;
        /// <summary>
        /// Stays Empty until DrawCheckBox runs, so OnMouseClick finds no hit before the box has
        /// been painted.
        /// </summary>
        private Rectangle checkBoxRect = Rectangle.Empty;
        private IContainer components = null;
        #endregion

        #region 属性
        [Browsable(false)]
        public bool Check
        {
            get { return check; }
            set
            {
                // Assigning the current value does nothing, so it causes neither a repaint nor an
                // event.
                if (check != value)
                {
                    check = value;
                    this.Invalidate();
                    if (OnCheckChanged != null)
                        OnCheckChanged(this, EventArgs.Empty);
                }
            }
        }

        [Browsable(false)]
        public bool ShowCheckBox
        {
            get { return showcheckBox; }
            // Setting this does not invalidate the control; the change appears on the next paint.
            set { showcheckBox = value; }
        }

        [Browsable(false)]
        public HorizontalAlignment TextAlignment
        {
            get { return textAlign; }
            set { textAlign = value; }
        }

        [Browsable(false)]
        public bool IsShowRightLine
        {
            get { return isShowRightLine; }
            set { isShowRightLine = value; }
        }

        #endregion

        public ColumnControl()
        {
            InitializeComponent();
            // AutoSize is turned off so the cell keeps the size its owner gives it instead of
            // fitting itself to its text.
            this.AutoSize = false;
        }

        #region 函数

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            // Only a left-button click with a click count of one is considered for toggling.
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                if (this.checkBoxRect.Contains(e.Location))
                {
                    this.Check = !this.check;
                    // The Check setter has already invalidated the whole control, so this adds
                    // only the box area again.
                    this.Invalidate(this.checkBoxRect);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (this.showcheckBox)
            {
                DrawCheckBox(g, check);
            }
            else if (!string.IsNullOrEmpty(this.Text))
            {
                // Text is inset 5 pixels on each side, so a 100-pixel-wide cell draws its text
                // between x 5 and x 95. Text is skipped entirely while the checkbox is shown.
                Rectangle rect = new Rectangle(5, 0, Width - 10, Height);
                TextFormatFlags flags = GetFormatFlags(textAlign);
                TextRenderer.DrawText(g, this.Text, this.Font, rect, this.ForeColor, flags);
            }

            if (isShowRightLine)
            {
                // The separator uses the rightmost 4-pixel strip, but the vertical branch draws
                // only at the strip's left x and the next column. For Width 100, the lines fall at
                // x 96 and 97.
                RenderSeparatorLine(g, new Rectangle(this.Width - 4, 0, 4, this.Height), Color.FromArgb(89, 136, 178), Color.White, Color.Snow, true);
            }
        }

        #endregion

        #region ----------工具函数----------
        private TextFormatFlags GetFormatFlags(HorizontalAlignment align)
        {
            // Left alignment adds no flag, because that is what TextRenderer uses when no
            // horizontal flag is set.
            TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter;

            switch (align)
            {
                case HorizontalAlignment.Right:
                    flags |= TextFormatFlags.Right;
                    break;
                case HorizontalAlignment.Center:
                    flags |= TextFormatFlags.HorizontalCenter;
                    break;
                case HorizontalAlignment.Left:
                    break;
            }

            return flags;
        }

        #region 渲染分割线
        /// <summary>
        /// 渲染分割线
        /// </summary>
        /// <param name="g">GDI+图面对象</param>
        /// <param name="rect">矩形区域</param>
        /// <param name="baseColor">起始颜色</param>
        /// <param name="backColor">结束颜色</param>
        /// <param name="shadowColor">阴影的颜色</param>
        /// <param name="vertical">是否垂直绘制</param>
        private void RenderSeparatorLine(Graphics g, Rectangle rect, Color baseColor, Color backColor, Color shadowColor, bool vertical)
        {
            if (vertical)
            {
                //绘制垂直分割符 
                rect.Y += 2;
                // Together with the Y shift, this trims 2 pixels at the top and bottom, so Height
                // 31 gives a line from y 2 to y 29.
                rect.Height -= 4;
                Blend blend = new Blend();
                blend.Positions = new float[] { 0F, 0.2F, 0.5F, 0.8F, 1.0F };
                // Factor 0 means the start colour and 1 means the end colour. The line therefore
                // shows backColor at both ends, blends to 30% at the 20% and 80% points, and
                // reaches pure baseColor in the middle.
                blend.Factors = new float[] { 1.0F, 0.3F, 0.0F, 0.3F, 1.0F };
                using (LinearGradientBrush lgb = new LinearGradientBrush(rect,
                    baseColor,
                    backColor,
                    LinearGradientMode.Vertical))
                {
                    lgb.Blend = blend;
                    using (Pen p = new Pen(lgb))
                    {
                        g.DrawLine(p, rect.X, rect.Y, rect.X, rect.Bottom);
                        // The second, adjacent line keeps the same blend but starts from
                        // shadowColor instead of baseColor.
                        lgb.LinearColors = new Color[] { shadowColor, backColor };
                        p.Brush = lgb;
                        g.DrawLine(p, rect.X + 1, rect.Y, rect.X + 1, rect.Bottom);
                    }
                }
            }
            else
            {
                //绘制水平分割线
                Blend blend = new Blend();
                blend.Positions = new float[] { 0F, 0.2F, 0.5F, 0.8F, 1.0F };
                blend.Factors = new float[] { 1.0F, 0.3F, 0.0F, 0.3F, 1.0F };
                using (LinearGradientBrush lgb = new LinearGradientBrush(rect,
                    baseColor,
                    backColor,
                    180F))
                {
                    lgb.Blend = blend;
                    using (Pen p = new Pen(lgb))
                    {
                        g.DrawLine(p, rect.X, rect.Y, rect.Right, rect.Y);
                        lgb.LinearColors = new Color[] { shadowColor, backColor };
                        p.Brush = lgb;
                        g.DrawLine(p, rect.X, rect.Y + 1, rect.Right, rect.Y + 1);
                    }
                }
            }
        }
        #endregion

        #region 复选框按钮
        /// <summary>
        /// 绘制复选框
        /// </summary>
        /// <param name="g">GDI+图面对象</param>
        /// <param name="check">是否选中</param>
        private void DrawCheckBox(Graphics g, bool check)
        {
            // Draws a 12x12 box 4 pixels from the left, centred vertically with integer division;
            // Height 31 gives y = (31 - 12) / 2 = 9.
            this.checkBoxRect = new Rectangle(4, (this.Height - 12) / 2, 12, 12);
            using (Pen pen = new Pen(Color.FromArgb(49, 106, 197)))
            {
                g.DrawRectangle(pen, checkBoxRect);
            }
            if (check)
            {
                using (Pen pen = new Pen(Color.FromArgb(67, 162, 15), 2))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    // The tick is built from three points inside the box; for the box (4, 9, 12,
                    // 12) they are (6, 15), (10, 19) and (14, 11).
                    Point pt1 = new Point(checkBoxRect.X + 2, checkBoxRect.Y + (checkBoxRect.Height / 2));
                    Point pt2 = new Point(checkBoxRect.X + (checkBoxRect.Width / 2), checkBoxRect.Bottom - 2);
                    Point pt3 = new Point(checkBoxRect.Right - 2, checkBoxRect.Y + 2);
                    g.DrawLines(pen, new Point[] { pt1, pt2, pt3 });
                }
            }
        }
        #endregion

        /// <summary>
        /// Sets the state directly without raising OnCheckChanged. The value is ignored when
        /// ShowCheckBox is false, but the control is repainted either way.
        /// </summary>
        public void ChangeCheckState(bool check)
        {
            if (this.ShowCheckBox)
            {
                this.check = check;
            }

            this.Invalidate();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // ColumnControl
            //
            this.Name = "ColumnControl";
            this.Size = new System.Drawing.Size(427, 31);
            this.ResumeLayout(false);
        }
    }
}
