/*
 * Shows a fixed-size 293 by 200 card window, centred on screen, without a title and with only a
 * close button.
 */
using AlvaLix.Skin.Properties;
using AlvaLix.Util;

namespace AlvaLix.Skin
{
    /// <summary>
    /// 新卡窗体
    /// </summary>
    public class CardFormBase : AllFormBase
    {
        public CardFormBase()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.BacklightImg = Resources.Card_Min_Bg2;
            this.BacklightLTRB = new System.Drawing.Rectangle(10, 18, 10, 10);
            this.ClientSize = new System.Drawing.Size(293, 200);
            this.FormSystemBtnSet = AlvaLix.Skin.FormSystemBtn.btn_close;
            this.Icon = global::AlvaLix.Skin.Properties.Resources.logo1;
            this.IsResize = false;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "CardFormBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TitleIsVisible = false;
            this.ResumeLayout(false);
        }
    }
}
