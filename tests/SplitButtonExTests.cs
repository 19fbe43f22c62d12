/*
 * Checks that pressing SplitButtonEx's right-hand arrow strip opens its menu without raising
 * MouseDown, that pressing the body raises MouseDown without opening the menu, and that a right
 * press on the strip clears ContextMenuStrip.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace AlvaLix.Skin.Tests
{
    public class SplitButtonExTests
    {
        class Split : SplitButtonEx
        {
            /// <summary>
            /// Calls the protected OnMouseDown at mid-height and the given x.
            /// </summary>
            public void Press(MouseButtons button, int x) { OnMouseDown(new MouseEventArgs(button, 1, x, Height / 2, 0)); }
        }

        [Fact]
        public void ArrowStripOpensTheMenuAndRightPressClearsIt()
        {
            using (var form = new Form())
            using (var menu = new ContextMenuStrip())
            using (var split = new Split { Width = 100, Height = 30, ContextMenuStrip = menu })
            {
                menu.Items.Add("One");
                menu.Items.Add("Two");
                int opened = 0, pressed = 0;
                menu.Opened += (s, e) => opened++;
                split.MouseDown += (s, e) => pressed++;
                form.Controls.Add(split);
                form.Show();
                // The button is painted once before the presses.
                Ui.Paint(split).Dispose();

                // x 90 of a 100-wide button falls in the arrow strip.
                split.Press(MouseButtons.Left, 90);
                Assert.Equal(1, opened);
                Assert.Equal(0, pressed);
                menu.Close();

                // x 40 falls on the body.
                split.Press(MouseButtons.Left, 40);
                Assert.Equal(1, opened);
                Assert.Equal(1, pressed);

                // A right press on the strip removes the menu and does not raise MouseDown.
                split.Press(MouseButtons.Right, 90);
                Assert.Null(split.ContextMenuStrip);
                Assert.Equal(1, pressed);
            }
        }
    }
}
