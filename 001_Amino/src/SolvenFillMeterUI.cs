using System;
using System.Drawing;
using System.Windows.Forms;

namespace Amino
{
    /// <summary>
    /// One bottle of the solvent setup: its name, a bar of its fill level and the level in ml to
    /// edit. A solvent bottle is refilled to its maximum, the waste bottle is emptied.
    /// </summary>
    public class SolvenFillMeterUI : UserControl
    {
        public enum SolvTyp { Solvent, Waste }

        private SolvTyp _Typ;
        private int _SolventMax;
        private Label NameLBL;
        private Panel BottlePNL;
        private Panel FillPNL;
        private NumericUpDown CurrentNUD;
        private Label UnitLBL;

        public SolvenFillMeterUI()
        {
            InitializeComponent();
            _SolventMax = 1000;
            CurrentNUD.Maximum = _SolventMax;
        }

        public string SolventName
        {
            get { return NameLBL.Text; }
            set { NameLBL.Text = value; }
        }

        public int SolventMax
        {
            get { return _SolventMax; }
            set
            {
                _SolventMax = value;
                CurrentNUD.Maximum = Math.Max(value, CurrentNUD.Value);
                UpdateFill();
            }
        }

        /// <summary>
        /// The level in ml; a waste level above the bottle's volume is kept as it is.
        /// </summary>
        public int Current
        {
            get { return (int)CurrentNUD.Value; }
            set
            {
                CurrentNUD.Maximum = Math.Max(_SolventMax, value);
                CurrentNUD.Value = Math.Max(0, value);
            }
        }

        public SolvTyp Typ
        {
            get { return _Typ; }
            set
            {
                _Typ = value;
                FillPNL.BackColor = value == SolvTyp.Waste ? Color.Olive : Color.SteelBlue;
            }
        }

        public void Refill()
        {
            Current = _Typ == SolvTyp.Waste ? 0 : _SolventMax;
        }

        private void UpdateFill()
        {
            int height = _SolventMax > 0 ? (int)(Math.Min(1, (float)CurrentNUD.Value / _SolventMax) * BottlePNL.ClientSize.Height) : 0;
            FillPNL.Height = height;
        }

        private void InitializeComponent()
        {
            this.NameLBL = new System.Windows.Forms.Label();
            this.BottlePNL = new System.Windows.Forms.Panel();
            this.FillPNL = new System.Windows.Forms.Panel();
            this.CurrentNUD = new System.Windows.Forms.NumericUpDown();
            this.UnitLBL = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.CurrentNUD)).BeginInit();
            this.SuspendLayout();
            // 
            // NameLBL
            // 
            this.NameLBL.Location = new System.Drawing.Point(0, 0);
            this.NameLBL.Name = "NameLBL";
            this.NameLBL.Size = new System.Drawing.Size(80, 15);
            this.NameLBL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BottlePNL
            // 
            this.BottlePNL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BottlePNL.Controls.Add(this.FillPNL);
            this.BottlePNL.Location = new System.Drawing.Point(20, 18);
            this.BottlePNL.Name = "BottlePNL";
            this.BottlePNL.Size = new System.Drawing.Size(40, 100);
            // 
            // FillPNL
            // 
            this.FillPNL.BackColor = System.Drawing.Color.SteelBlue;
            this.FillPNL.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.FillPNL.Name = "FillPNL";
            this.FillPNL.Height = 0;
            // 
            // CurrentNUD
            // 
            this.CurrentNUD.Location = new System.Drawing.Point(2, 124);
            this.CurrentNUD.Name = "CurrentNUD";
            this.CurrentNUD.Size = new System.Drawing.Size(56, 20);
            this.CurrentNUD.ValueChanged += new System.EventHandler(delegate { UpdateFill(); });
            // 
            // UnitLBL
            // 
            this.UnitLBL.Location = new System.Drawing.Point(60, 126);
            this.UnitLBL.Name = "UnitLBL";
            this.UnitLBL.Size = new System.Drawing.Size(20, 15);
            this.UnitLBL.Text = "ml";
            // 
            // SolvenFillMeterUI
            // 
            this.Controls.Add(this.NameLBL);
            this.Controls.Add(this.BottlePNL);
            this.Controls.Add(this.CurrentNUD);
            this.Controls.Add(this.UnitLBL);
            this.Name = "SolvenFillMeterUI";
            this.Size = new System.Drawing.Size(80, 150);
            ((System.ComponentModel.ISupportInitialize)(this.CurrentNUD)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
