/*
 * Configures a fixed-size SIP form skin with minimize and close buttons, no corner icon, and
 * centered start.
 */
namespace AlvaLix.Skin
{
    /// <summary>
    /// 所有SIPForm类的基类。
    /// </summary>
    public class SIPFormBase : AllFormBase
    {
        public SIPFormBase()
        {
            InitializeComponent();
             
        }
        
       
        private void InitializeComponent()
        {
            this.SuspendLayout();

            //设置SIP窗体背景图
            this.BacklightImg = global::AlvaLix.Skin.Properties.Resources.voipMainForm2;
            this.BacklightLTRB = new System.Drawing.Rectangle(45, 100, 45, 35);

            this.FormSystemBtnSet = FormSystemBtn.btn_miniAndbtn_close;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(285, 306);
            this.Icon = global::AlvaLix.Skin.Properties.Resources.logo1;
            this.IconIsVisible = false;//窗口左上角不显示Icon
            this.IsResize = false;//窗口不能放大缩小。
            this.Name = "SIPFormBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
