using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using SolbeVo.SummaryReport;

namespace ChrCalib
{
    /// <summary>
    /// Wizard page where the user lists the peaks of the summary report, one a row: by name, or,
    /// with the name left empty, by a retention time window (start, end in minutes).
    /// </summary>
    public class PeakIdentificationSheet : UserControl, ColorizibalePanel
    {
        private readonly ResourceManager rm = new ResourceManager("ChrCalib.Strings.Strings", typeof(PeakIdentificationSheet).Assembly);
        private Region BackGroundPanel;
        private Brush BackgroundBrush;
        private Label CaptionLabel;
        private DataGridView PeakDGV;

        public PeakIdentificationSheet()
        {
            InitializeComponent();
            DoubleBuffered = true;
            BackGroundPanel = WizardSheetControler.CalculateGraficPanel(Bounds);
            BackgroundBrush = new SolidBrush(Color.Gray);
        }

        private void InitializeComponent()
        {
            CaptionLabel = new Label();
            PeakDGV = new DataGridView();
            SuspendLayout();
            CaptionLabel.Text = rm.GetString("PeakIdentificationCaption");
            CaptionLabel.Location = new Point(20, 15);
            CaptionLabel.Size = new Size(460, 20);
            CaptionLabel.BackColor = Color.Transparent;
            PeakDGV.Location = new Point(20, 40);
            PeakDGV.Size = new Size(460, 160);
            PeakDGV.AllowUserToAddRows = true;
            PeakDGV.RowHeadersWidth = 24;
            PeakDGV.Columns.Add("PeakName", rm.GetString("SummeryColumnPeakName"));
            PeakDGV.Columns.Add("StartTime", rm.GetString("PeakIdentificationStart"));
            PeakDGV.Columns.Add("EndTime", rm.GetString("PeakIdentificationEnd"));
            PeakDGV.Columns[0].Width = 200;
            Size = new Size(500, 220);
            BackColor = Color.Transparent;
            Controls.Add(CaptionLabel);
            Controls.Add(PeakDGV);
            Name = "PeakIdentificationSheet";
            ResumeLayout(false);
        }

        /// <summary>Adds a row to the list (a name, or null and a time window).</summary>
        public void AddPeak(string Name, float StartTime, float EndTime)
        {
            PeakDGV.Rows.Add(Name, Name == null ? StartTime.ToString(CultureInfo.InvariantCulture) : null, Name == null ? EndTime.ToString(CultureInfo.InvariantCulture) : null);
        }

        /// <summary>
        /// The peaks of the filled rows in their order. A row without a name whose times do not
        /// read as numbers throws FormatException.
        /// </summary>
        public List<PeakIdentifyer> GetPeakIdentifyData()
        {
            List<PeakIdentifyer> list = new List<PeakIdentifyer>();
            foreach (DataGridViewRow row in PeakDGV.Rows)
            {
                if (row.IsNewRow) continue;
                string name = Convert.ToString(row.Cells[0].Value);
                string start = Convert.ToString(row.Cells[1].Value);
                string end = Convert.ToString(row.Cells[2].Value);
                if (name.Trim().Length > 0)
                {
                    list.Add(new PeakIdentifyer(name.Trim()));
                }
                else if (start.Trim().Length > 0 || end.Trim().Length > 0)
                {
                    list.Add(new PeakIdentifyer(float.Parse(start, CultureInfo.InvariantCulture), float.Parse(end, CultureInfo.InvariantCulture)));
                }
            }
            return list;
        }

        public void SetBackgroundBrush(Brush b)
        {
            BackgroundBrush = b;
            Invalidate();
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            BackGroundPanel = WizardSheetControler.CalculateGraficPanel(Bounds);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                if (BackGroundPanel != null)
                {
                    e.Graphics.FillRegion(BackgroundBrush, BackGroundPanel);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
