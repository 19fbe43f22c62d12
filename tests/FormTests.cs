using System.Windows.Forms;
using AlvaLix.Skin;
using Xunit;

namespace AlvaLix.Skin.Tests
{
    public class FormTests
    {
        [Fact]
        public void LoginFormOpensWithCloseButton()
        {
            using (var form = new LoginFormBase())
            {
                form.Show();
                Application.DoEvents();
                Control close = form.Controls["btn_close"];
                Assert.NotNull(close);
                Assert.Equal(6, close.Top);
            }
        }
    }
}
