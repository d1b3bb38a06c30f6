using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace Amino
{
    /// <summary>
    /// Start warning that the method's time table drives the module step by step, with the reason
    /// found when the method was loaded.
    /// </summary>
    public class ProgramControlModeWarningUI : UserControl
    {
        private PictureBox IconPB;
        private Label TitleLBL;
        private Label ReasonLBL;

        public ProgramControlModeWarningUI(Runtime.TimeTableModeReason Reason)
        {
            InitializeComponent();
            ResourceManager rm = new ResourceManager("Amino.LocalStrings.Strings", Assembly.GetExecutingAssembly());
            TitleLBL.Text = rm.GetString("ControlModeWarningTitle");
            ReasonLBL.Text = rm.GetString("ControlModeReason" + Reason.ToString());
        }

        private void InitializeComponent()
        {
            this.IconPB = new System.Windows.Forms.PictureBox();
            this.TitleLBL = new System.Windows.Forms.Label();
            this.ReasonLBL = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.IconPB)).BeginInit();
            this.SuspendLayout();
            // 
            // IconPB
            // 
            this.IconPB.Image = Images.SpikeWarning;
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
            // ReasonLBL
            // 
            this.ReasonLBL.Location = new System.Drawing.Point(41, 22);
            this.ReasonLBL.Name = "ReasonLBL";
            this.ReasonLBL.Size = new System.Drawing.Size(330, 15);
            // 
            // ProgramControlModeWarningUI
            // 
            this.Controls.Add(this.ReasonLBL);
            this.Controls.Add(this.TitleLBL);
            this.Controls.Add(this.IconPB);
            this.Name = "ProgramControlModeWarningUI";
            this.Size = new System.Drawing.Size(376, 40);
            ((System.ComponentModel.ISupportInitialize)(this.IconPB)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
