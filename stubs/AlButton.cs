// Stand-in for AlSkin.AlControl.AlButton from an outside skin library that no registry
// serves: only the members that AlvaLix.Skin calls.
using System.Drawing;
using System.Windows.Forms;

namespace AlSkin.AlControl
{
    /// <summary>
    /// A button whose BackImg is painted over its face.
    /// </summary>
    internal class AlButton : Button
    {
        private Bitmap backImg;
        public Bitmap BackImg
        {
            get { return backImg; }
            set { backImg = value; Invalidate(); }
        }

        private bool isTabFocus = true;
        /// <summary>
        /// When false, no focus cue is drawn.
        /// </summary>
        public bool IsTabFocus
        {
            get { return isTabFocus; }
            set { isTabFocus = value; }
        }

        protected override bool ShowFocusCues
        {
            get { return isTabFocus && base.ShowFocusCues; }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (backImg != null)
                pevent.Graphics.DrawImage(backImg, ClientRectangle);
        }
    }
}
