using System.Drawing;
using System.Windows.Forms;

namespace Amino
{
    /// <summary>
    /// A start warning of MethodStartWarningForm: an icon, a title and a text below it, in the
    /// heights the warning gives.
    /// </summary>
    public class StartWarningUI : UserControl
    {
        private PictureBox IconPB;
        protected Label TitleLBL;
        protected Label TextLBL;

        public StartWarningUI(Image Icon, int TextHeight, int Height)
        {
            this.IconPB = new System.Windows.Forms.PictureBox();
            this.TitleLBL = new System.Windows.Forms.Label();
            this.TextLBL = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.IconPB)).BeginInit();
            this.SuspendLayout();
            // 
            // IconPB
            // 
            this.IconPB.Image = Icon;
            this.IconPB.Location = new System.Drawing.Point(3, 3);
            this.IconPB.Name = "IconPB";
            this.IconPB.Size = new System.Drawing.Size(32, 32);
            this.IconPB.TabStop = false;
            // 
            // TitleLBL
            // 
            this.TitleLBL.Location = new System.Drawing.Point(41, 3);
            this.TitleLBL.Name = "TitleLBL";
            this.TitleLBL.Size = new System.Drawing.Size(330, 15);
            // 
            // TextLBL
            // 
            this.TextLBL.Location = new System.Drawing.Point(41, 22);
            this.TextLBL.Name = "TextLBL";
            this.TextLBL.Size = new System.Drawing.Size(330, TextHeight);
            // 
            // StartWarningUI
            // 
            this.Controls.Add(this.TextLBL);
            this.Controls.Add(this.TitleLBL);
            this.Controls.Add(this.IconPB);
            this.Size = new System.Drawing.Size(376, Height);
            ((System.ComponentModel.ISupportInitialize)(this.IconPB)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
