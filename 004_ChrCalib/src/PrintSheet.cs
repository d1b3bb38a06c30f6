/*
 * A wizard page that asks whether to print and, if so, which report and printer to use. The two
 * radio buttons work as a yes/no pair that OnCheckStateChanged keeps in step. The same handler
 * enables the report/printer group and the one-file option only while yes is checked.
 * IsPrintWizzard forces yes in print-wizard mode. The report and printer getters return null
 * whenever no is checked.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace ChrCalib
{
    /// <summary>
    /// UserControl für das Einstellen von Reporting.
    /// </summary>
    public partial class PrintSheet : UserControl, ColorizibalePanel
    {
        #region Private member
        private Region     BackGroundPanel;
        private Brush      BackgroundBrush;

        #endregion
        public PrintSheet()
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            // The page starts in the "no" state, so the report and printer choices stay locked
            // until yes is chosen.
            this.RepSelectionRB.Enabled = false;
            NoCB.Checked = true;
            YesCB.Checked = false;
            BackGroundPanel = WizardSheetControler.CalculateGraficPanel(Bounds);
            BackgroundBrush = new SolidBrush(Color.Gray);
        }
        public void SetBackgroundBrush(Brush b)
        {
            BackgroundBrush = b;
            Invalidate();
        }
        private void OnLoad(object sender, EventArgs e)
        {
            // Every installed printer is listed by name. Nothing is selected, so SelectedPrinter
            // returns null until the user picks one.
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                PrinterCB.Items.Add(printer);
            }
        }
        private void OnCheckStateChanged(object sender, EventArgs e)
        {
            // Each change sets the other button, which raises this handler again. The second pass
            // computes the same value, so no further change or event follows. Example: clicking
            // yes unchecks no; the nested call sets yes to true, which it already is; both passes
            // enable the group.
            if (sender == (Object)this.YesCB)
            {
                this.NoCB.Checked = !this.YesCB.Checked;
            }
            else
            {
                this.YesCB.Checked = !this.NoCB.Checked;
            }
            if (YesCB.Checked)
            {
                this.PrintInOneShapeCB.Enabled = this.RepSelectionRB.Enabled = true;
            }
            else
            {
                this.PrintInOneShapeCB.Enabled = this.RepSelectionRB.Enabled = false;
            }
        }
        public bool IsPrintWizzard
        {
            set
            {
                if (value)
                {
                    // Printing cannot be declined here. "No" is disabled and "yes" is checked, and
                    // through the change handler this also enables the one-file checkbox.
                    RepSelectionRB.Enabled = true;
                    this.NoCB.Enabled = false;
                    this.NoCB.Checked = false;
                    this.YesCB.Checked = true;
                }
                else
                {
                    NoCB.Enabled = true;
                    // Unchecking yes makes the handler check "no" and lock the group again.
                    YesCB.Checked = false;
                }
                // The one-file option is cleared on every mode change and is shown only in
                // print-wizard mode.
                PrintInOneShapeCB.Checked = false;
                this.MultiPanelLBL.Visible = value;
                this.PrintInOneShapeCB.Visible = value;
            }
        }

        public bool PrintInOneFile
        {
            get
            {
                return PrintInOneShapeCB.Checked;

            }
            set
            {
                PrintInOneShapeCB.Checked = value;
            }
        }
        /// <summary>
        ///  Ausgewählter Report
        /// </summary>
        public String SelectedReportFile
        {
            get
            {
                if (NoCB.Checked)
                {
                    return null; // keine Ausgabe
                }
                // Only the file name is stored (see RptFiles). The result is null if no report is
                // selected.
                return RptCB.SelectedItem as string;
            }
        }
        public String SelectedPrinter
        {
            get
            {
                try
                {
                    if (NoCB.Checked)
                    {
                        return null; // keine Ausgabe
                    }
                    return PrinterCB.SelectedItem as string;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Liste aller gültigen Reports
        /// </summary>
        public String[] RptFiles
        {
            set
            {
                // The names are added to the existing entries without clearing them, and each
                // keeps only its file name without the folder.
                foreach (string f in value)
                {
                    RptCB.Items.Add(Path.GetFileName(f));
                }
            }
        }
        protected override void OnScroll(ScrollEventArgs se)
        {
            BackGroundPanel = WizardSheetControler.CalculateGraficPanel(Bounds);
        }
        #region protected overrided methods
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                if (this.BackGroundPanel != null)
                {
                    e.Graphics.FillRegion(this.BackgroundBrush, this.BackGroundPanel);
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
