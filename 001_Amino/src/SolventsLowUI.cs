using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace Amino
{
    /// <summary>
    /// Start warning that lists the bottles at 15 % or less and a waste bottle at 75 % or more, the
    /// limits Runtime.OnStartMethod checks.
    /// </summary>
    public class SolventsLowUI : UserControl
    {
        private PictureBox IconPB;
        private Label TitleLBL;
        private Label BottlesLBL;

        public SolventsLowUI(SolventCalculator Solvents)
        {
            InitializeComponent();
            ResourceManager rm = new ResourceManager("Amino.LocalStrings.Strings", Assembly.GetExecutingAssembly());
            TitleLBL.Text = rm.GetString("SolventsLowTitle");
            BottlesLBL.Text = rm.GetString("SolventsLowText");
            AddBottle(rm.GetString("SolvTitleA"), Solvents.SolvA, Solvents.SolvAVolumn, false);
            AddBottle(rm.GetString("SolvTitleB"), Solvents.SolvB, Solvents.SolvBVolumn, false);
            AddBottle(rm.GetString("SolvTitleC"), Solvents.SolvC, Solvents.SolvCVolumn, false);
            AddBottle(rm.GetString("SolvTitleD"), Solvents.SolvD, Solvents.SolvDVolumn, false);
            AddBottle(rm.GetString("SolvTitleWater"), Solvents.Water, Solvents.WaterVolumn, false);
            AddBottle(rm.GetString("SolvTitleNinyhdrin"), Solvents.Ninhydrin, Solvents.NinhydrinVolumen, false);
            AddBottle(rm.GetString("SolvTitleWaste"), Solvents.Waste, Solvents.WasteVolumn, true);
        }

        private void AddBottle(string Name, float Level, float Volume, bool bWaste)
        {
            int nPercent = (int)(Level * 100f / Volume);
            if (bWaste ? nPercent >= 75 : nPercent <= 15)
                BottlesLBL.Text += " " + Name + " " + nPercent.ToString() + " %";
        }

        private void InitializeComponent()
        {
            this.IconPB = new System.Windows.Forms.PictureBox();
            this.TitleLBL = new System.Windows.Forms.Label();
            this.BottlesLBL = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.IconPB)).BeginInit();
            this.SuspendLayout();
            // 
            // IconPB
            // 
            this.IconPB.Image = Images.SolventLow;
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
            // BottlesLBL
            // 
            this.BottlesLBL.Location = new System.Drawing.Point(41, 22);
            this.BottlesLBL.Name = "BottlesLBL";
            this.BottlesLBL.Size = new System.Drawing.Size(330, 30);
            // 
            // SolventsLowUI
            // 
            this.Controls.Add(this.BottlesLBL);
            this.Controls.Add(this.TitleLBL);
            this.Controls.Add(this.IconPB);
            this.Name = "SolventsLowUI";
            this.Size = new System.Drawing.Size(376, 54);
            ((System.ComponentModel.ISupportInitialize)(this.IconPB)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
