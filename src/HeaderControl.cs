/*
 * Shows a table header as a row of ColumnControl children inside an inner panel, rebuilt by Build
 * from a list of ColumnHeader values. When Build asks for a checkbox, the column whose Index is 0
 * shows one, and its check changes are raised again as this control's OnCheckChanged. Check and
 * ChangeCheckState pass through to that column, so before such a Build, Check reads false and
 * writes are ignored. OnPaint draws a 2-pixel border in BorderColor around the client area.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace AlvaLix.Skin
{
    public class HeaderControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panel is inset 2 pixels on every side (198x28 inside 202x32) and anchored to all
        /// four edges, so it keeps that margin for the painted border when resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Location = new System.Drawing.Point(2, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(198, 28);
            this.panel1.TabIndex = 0;
            // 
            // HeaderControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(214, 231, 241);
            this.Controls.Add(this.panel1);
            this.Name = "HeaderControl";
            this.Size = new System.Drawing.Size(202, 32);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The setter does not invalidate, so a new colour appears only at the next repaint.
        /// </summary>
        private Color borderColor = Color.White;
        [System.ComponentModel.Browsable(true)]
        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }



        public HeaderControl()
        {
            InitializeComponent();
        }

        public event EventHandler OnCheckChanged;
        [System.ComponentModel.Browsable(false)]
        public bool Check
        {
            get
            {
                if (this.checkColumnControl == null)
                {
                    return false;
                }
                return this.checkColumnControl.Check;
            }
            set
            {
                if (this.checkColumnControl != null && this.checkColumnControl.ShowCheckBox)
                {
                    this.checkColumnControl.Check = value;
                }
            }
        }

        ColumnControl checkColumnControl;
        public void Build(List<ColumnHeader> columnHeader, Font font, bool checkBox)
        {
            var headers = columnHeader.OrderBy(c => c.DisplayIndex).ToList();
            // Copying to a list first matters because disposing a child removes it from Controls,
            // which would change the collection during enumeration.
            foreach (Control old in this.panel1.Controls.Cast<Control>().ToList())
                old.Dispose();
            this.panel1.Controls.Clear();
            // The previous columns, the checkbox column among them, are disposed with their handles;
            // the checkbox column is also unhooked, so it no longer raises OnCheckChanged.
            if (this.checkColumnControl != null)
            {
                this.checkColumnControl.OnCheckChanged -= cc_OnCheckChanged;
                this.checkColumnControl = null;
            }
            // Running x offset, for example widths 50, 80 and 60 give positions 0, 50 and 130.
            int width = 0;
            foreach (var c in headers)
            {
                ColumnControl columnControl = new ColumnControl();
                columnControl.Width = c.Width;
                columnControl.Text = c.Text;
                columnControl.Height = this.Height;
                columnControl.Font = font;
                if (checkBox)
                {
                    // Placement follows DisplayIndex, but the checkbox goes to the header with
                    // Index 0, which need not be the leftmost column.
                    if (c.Index == 0)
                    {

                        columnControl.ShowCheckBox = true;
                        this.checkColumnControl = columnControl;
                        this.checkColumnControl.OnCheckChanged += cc_OnCheckChanged;
                    }
                    else
                    {
                        columnControl.ShowCheckBox = false;
                    }
                }
                columnControl.Location = new Point(width, 0);
                // Only the header with DisplayIndex equal to Count - 1 (2 for three headers) skips
                // its right divider.
                columnControl.IsShowRightLine = c.DisplayIndex != headers.Count - 1;
                width += c.Width;
                this.panel1.Controls.Add(columnControl);
            }
        }
        /// <summary>
        /// Raised with this control as sender, not the column.
        /// </summary>
        void cc_OnCheckChanged(object sender, EventArgs e)
        {
            if (this.OnCheckChanged != null)
            {
                this.OnCheckChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 改变选中状态(不激发事件)
        /// </summary>
        /// <param name="check"></param>
        public void ChangeCheckState(bool check)
        {
            // Does nothing when Build has not created a checkbox column.
            if (this.checkColumnControl != null)
            {
                this.checkColumnControl.ChangeCheckState(check);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(this.borderColor, 2))
            {
                e.Graphics.DrawRectangle(pen, this.ClientRectangle);
            }
        }
    }
}
