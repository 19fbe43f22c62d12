/*
 * Provides a login window base on AllFormBase with a backlight background, only a close button, no
 * resizing and centred startup, all set in InitializeComponent.
 */
using System.Windows.Forms;

namespace AlvaLix.Skin
{
    /// <summary>
    /// 登录页面基类
    /// </summary>
    public class LoginFormBase : AllFormBase
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public LoginFormBase()
        {
            InitializeComponent();
        }
        #endregion

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent 方法，设计器支持所需的函数
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // LoginFormBase
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.BacklightImg = AlvaLix.Skin.Properties.Resources.Login_Bg;
            this.BacklightLTRB = new System.Drawing.Rectangle(10, 121, 10, 41);
            this.ClientSize = new System.Drawing.Size(352, 269);
            this.FormSystemBtnSet = AlvaLix.Skin.FormSystemBtn.btn_close;
            this.Icon = AlvaLix.Skin.Properties.Resources.logo1;
            this.IsResize = false;
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximumSize = new System.Drawing.Size(0, 0);
            this.Name = "LoginFormBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);

        }
        #endregion
    }
}
