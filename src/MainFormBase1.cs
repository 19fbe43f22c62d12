using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace AlvaLix.Skin
{
    /// <summary>
    /// 主页面基类
    /// </summary>
    public class MainFormBase1 : AllFormBase
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public MainFormBase1()
            : base()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }
        #endregion

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent 方法，设计器支持所需的函数
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFormBase1));
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.BacklightImg = AlvaLix.Skin.Properties.Resources.MainForm_Bg;
            this.BacklightLTRB = new System.Drawing.Rectangle(12, 205, 12, 52);
            this.ClientSize = new System.Drawing.Size(250, 560);
            this.Icon = AlvaLix.Skin.Properties.Resources.logo1;
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimumSize = new System.Drawing.Size(250, 560);
            this.Name = "MainFormBase1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);

        }
        #endregion
    }
}
