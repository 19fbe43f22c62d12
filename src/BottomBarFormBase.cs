/*
 * Preconfigured AllFormBase subclass with a backlight image, close button only, IsResize off, and
 * centred startup.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AlvaLix.Skin
{
   public class BottomBarFormBase : AllFormBase
    {
       public BottomBarFormBase()
        {
            InitializeComponent();
        }

       private void InitializeComponent()
       {
           this.SuspendLayout();
           // 
           // BottomBarFormBase
           // 
           this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
           this.BacklightImg = global::AlvaLix.Skin.Properties.Resources.voipMainForm2;
           this.BacklightLTRB = new System.Drawing.Rectangle(45, 100, 45, 35);
           this.FormSystemBtnSet = AlvaLix.Skin.FormSystemBtn.btn_close;
           this.Icon = global::AlvaLix.Skin.Properties.Resources.logo1;
           this.IsResize = false;
           this.Location = new System.Drawing.Point(0, 0);
           this.Name = "BottomBarFormBase";
           this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
           this.ResumeLayout(false);
       }
       
    }
}
