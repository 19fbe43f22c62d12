/*
 * Builds a fixed 250×560 login window skin with a stretched background, minimize and close
 * buttons.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;
using System.Resources; 

namespace AlvaLix.Skin
{ 
//	登录窗口的Base
    public class LoginingFormBase :AllFormBase
    {
		public LoginingFormBase()
		{ 
				InitializeComponent();
				
		}
		
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// LoginingFormBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.BacklightImg = Skin.Properties.Resources.Logining_Bg;
			this.BacklightLTRB = new System.Drawing.Rectangle(10, 10, 10, 10);
			this.ClientSize = new System.Drawing.Size(250, 560);
			this.FormSystemBtnSet = AlvaLix.Skin.FormSystemBtn.btn_miniAndbtn_close;
			this.Icon = Skin.Properties.Resources.logo1;
			this.IsResize = false;
			this.Location = new System.Drawing.Point(0,0);
			this.MaximumSize = new System.Drawing.Size(250, 560);
			this.MinimumSize = new System.Drawing.Size(250, 560);
			this.Name = "LoginingFormBase";
			this.ResumeLayout(false);
		}
    }
}
