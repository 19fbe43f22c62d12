/*
 * Configures a plain skinned form with its background image, BacklightLTRB values, icon and size,
 * centered on screen.
 */
namespace AlvaLix.Skin
{
    /// <summary>
    /// 一般窗体的基类。
    /// </summary>
    public class NormalFormBase : AllFormBase
    {
        public NormalFormBase()
        {
            InitializeComponent();
        }
        
        
        private void InitializeComponent()
        {
            this.SuspendLayout();

            //设置背景图
            this.BacklightImg = global::AlvaLix.Skin.Properties.Resources.normalForm2;
            this.BacklightLTRB = new System.Drawing.Rectangle(10, 53, 10, 10);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(293, 339);
            this.Icon = global::AlvaLix.Skin.Properties.Resources.logo1;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "NormalFormBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = false;
            this.ResumeLayout(false);
        }
    }
}
