/*
 * Lays out a chat window with a 50x50 photo box and two labels beside it, on a skinned background.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AlvaLix.Skin
{
  public  class ChatFormBase:AllFormBase
    {
        protected System.Windows.Forms.PictureBox headPhoto;
        protected System.Windows.Forms.Label nikeName;
        protected System.Windows.Forms.Label description;
        /// <summary>
        /// The base constructor runs first, then the three controls are built and added.
        /// </summary>
        public ChatFormBase():base ()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.headPhoto = new System.Windows.Forms.PictureBox();
            this.nikeName = new System.Windows.Forms.Label();
            this.description = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.headPhoto)).BeginInit();
            this.SuspendLayout();
            // 
            // headPhoto
            // 
            this.headPhoto.BackColor = System.Drawing.Color.Transparent;
            this.headPhoto.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.headPhoto.Location = new System.Drawing.Point(12, 12);
            this.headPhoto.Name = "headPhoto";
            this.headPhoto.Size = new System.Drawing.Size(50, 50);
            this.headPhoto.TabIndex = 44;
            this.headPhoto.TabStop = false;
            // 
            // nikeName
            // 
            this.nikeName.AutoSize = true;
            this.nikeName.BackColor = System.Drawing.Color.Transparent;
            this.nikeName.Location = new System.Drawing.Point(59, 16);
            this.nikeName.Name = "nikeName";
            this.nikeName.Size = new System.Drawing.Size(0, 12);
            this.nikeName.TabIndex =43;
            // 
            // description
            // 
            this.description.AutoSize = true;
            this.description.BackColor = System.Drawing.Color.Transparent;
            this.description.Location = new System.Drawing.Point(59, 36);
            this.description.Name = "description";
            this.description.Size = new System.Drawing.Size(0, 12);
            this.description.TabIndex = 42;
            // 
            // ChatFormBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.BacklightImg = global::AlvaLix.Skin.Properties.Resources.Chart_Bg2;
            this.BacklightLTRB = new System.Drawing.Rectangle(10, 100, 10, 10);
            this.ClientSize = new System.Drawing.Size(293, 360);
            this.Controls.Add(this.headPhoto);
            this.Controls.Add(this.nikeName);
            this.Controls.Add(this.description);
            this.Icon = global::AlvaLix.Skin.Properties.Resources.logo1;
            this.Name = "ChatFormBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TitleIsVisible = false;
            this.Controls.SetChildIndex(this.description, 0);
            this.Controls.SetChildIndex(this.nikeName, 0);
            this.Controls.SetChildIndex(this.headPhoto, 0);
            ((System.ComponentModel.ISupportInitialize)(this.headPhoto)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
