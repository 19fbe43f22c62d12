/*
 * Opens each preset form type and checks its skin image, nine-slice margins, caption buttons,
 * resizability, title visibility, icon, close-button top and designer client size. It then checks
 * that ChatFormBase's protected parts sit on the form.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AlvaLix.Skin.Tests
{
    public class PresetTests
    {
        // Client sizes as the designer wrote them (0: not set), before scaling to the font.
        [Theory]
        [InlineData(typeof(LoginFormBase), 352, 269, FormSystemBtn.btn_close, false, "10,121,10,41", true)]
        [InlineData(typeof(LoginingFormBase), 250, 560, FormSystemBtn.btn_miniAndbtn_close, false, "10,10,10,10", true)]
        [InlineData(typeof(MainFormBase1), 250, 560, FormSystemBtn.SystemAll, true, "12,205,12,52", true)]
        [InlineData(typeof(NormalFormBase), 293, 339, FormSystemBtn.SystemAll, true, "10,53,10,10", true)]
        [InlineData(typeof(SIPFormBase), 285, 306, FormSystemBtn.btn_miniAndbtn_close, false, "45,100,45,35", true)]
        [InlineData(typeof(BottomBarFormBase), 0, 0, FormSystemBtn.btn_close, false, "45,100,45,35", true)]
        [InlineData(typeof(CardFormBase), 293, 200, FormSystemBtn.btn_close, false, "10,18,10,10", false)]
        [InlineData(typeof(ChatFormBase), 293, 360, FormSystemBtn.SystemAll, true, "10,100,10,10", false)]
        public void PresetOpensWithItsDesign(Type type, int width, int height, FormSystemBtn buttons, bool isResize, string margins, bool titleVisible)
        {
            using (var f = (AllFormBase)Activator.CreateInstance(type))
            {
                f.Show();
                // The margins string holds left, top, right and bottom.
                int[] m = margins.Split(',').Select(int.Parse).ToArray();
                Assert.NotNull(f.BacklightImg);
                Assert.Equal(new Rectangle(m[0], m[1], m[2], m[3]), f.BacklightLTRB);
                Assert.Equal(buttons, f.FormSystemBtnSet);
                Assert.Equal(isResize, f.IsResize);
                Assert.Equal(titleVisible, f.TitleIsVisible);
                Assert.NotNull(f.Icon);
                Assert.Equal(6, f.Controls["btn_close"].Top);
                // A width of 0 marks a preset whose size is not set, so the size check is skipped.
                if (width > 0)
                {
                    // The designer sizes assume 6x12 font dimensions. At 7x14, 293 x 7 / 6 =
                    // 341.83 rounds to 342, and 339 x 14 / 12 = 395.5 rounds to even, giving 396.
                    SizeF scale = new SizeF(f.CurrentAutoScaleDimensions.Width / 6F, f.CurrentAutoScaleDimensions.Height / 12F);
                    Assert.Equal(new Size((int)Math.Round(width * scale.Width), (int)Math.Round(height * scale.Height)), f.ClientSize);
                }
            }
        }

        /// <summary>
        /// The subclass exposes the protected headPhoto, nikeName and description fields for the
        /// check.
        /// </summary>
        class Chat : ChatFormBase
        {
            public Control[] Parts { get { return new Control[] { headPhoto, nikeName, description }; } }
        }

        [Fact]
        public void ChatPartsAreThereForSubclasses()
        {
            using (var chat = new Chat())
            {
                chat.Show();
                // Each part must be parented directly to the form once it is shown.
                Assert.All(chat.Parts, part => Assert.Same(chat, part.Parent));
            }
        }
    }
}
