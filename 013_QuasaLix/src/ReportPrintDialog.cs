using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace QuasaLix
{
    /// <summary>
    /// The hosts' print dialog: the user picks a report template from StartupPath\System\Templates
    /// and a printer. On OK the template is loaded, its channel-0 items are bound to the given
    /// channel, the values are read from the data file (when one is given) and the given zoom is
    /// applied to the chromatograms. The data file is copied at construction, so a host may delete
    /// its temporary file right after creating the dialog.
    /// </summary>
    public class ReportPrintDialog : Form
    {
        private ListBox TemplateLB;
        private ComboBox PrinterCB;
        private Label TemplateLBL;
        private Label PrinterLBL;
        private Button OKButt;
        private Button CancelButt;

        private string _FileName;
        private string _FileCopy;
        private int _nChannel;
        private bool _bZoom;
        private float _fXMin, _fXMax, _fYMin, _fYMax;
        private ReportPage _ReportPage;

        public ReportPrintDialog(string FileName, int nChannel)
        {
            InitializeComponent();
            _FileName = FileName;
            _nChannel = nChannel;
            _bZoom = false;
            if (FileName != null && File.Exists(FileName))
            {
                _FileCopy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + Path.GetExtension(FileName));
                File.Copy(FileName, _FileCopy);
            }
            FillLists();
        }

        public ReportPrintDialog(string FileName, int nChannel, float XMin, float XMax, float YMin, float YMax)
            : this(FileName, nChannel)
        {
            _bZoom = true;
            _fXMin = XMin;
            _fXMax = XMax;
            _fYMin = YMin;
            _fYMax = YMax;
        }

        /// <summary>
        /// The loaded and filled template after OK, else null.
        /// </summary>
        public ReportPage ReportPage
        {
            get { return _ReportPage; }
        }

        public string SelectedPrinterName
        {
            get { return PrinterCB.SelectedItem as string; }
        }

        public PrinterSettings SelectedPrinterSettings
        {
            get
            {
                PrinterSettings ps = new PrinterSettings();
                if (SelectedPrinterName != null)
                    ps.PrinterName = SelectedPrinterName;
                return ps;
            }
        }

        public static string TemplateFolder
        {
            get { return Path.Combine(Path.Combine(Application.StartupPath, "System"), "Templates"); }
        }

        private void FillLists()
        {
            if (Directory.Exists(TemplateFolder))
            {
                foreach (string f in Directory.GetFiles(TemplateFolder, "*.cps"))
                    TemplateLB.Items.Add(Path.GetFileName(f));
            }
            if (TemplateLB.Items.Count > 0)
                TemplateLB.SelectedIndex = 0;

            string def = null;
            try
            {
                def = new PrinterSettings().PrinterName;
                foreach (string p in PrinterSettings.InstalledPrinters)
                    PrinterCB.Items.Add(p);
            }
            catch (Exception)
            {
            }
            if (def != null && PrinterCB.Items.Contains(def))
                PrinterCB.SelectedItem = def;
            else if (PrinterCB.Items.Count > 0)
                PrinterCB.SelectedIndex = 0;
        }

        private void OnOKClicked(object sender, EventArgs e)
        {
            if (TemplateLB.SelectedItem == null)
            {
                DialogResult = DialogResult.None;
                return;
            }
            try
            {
                ReportPage page = new ReportPage();
                page.Load(Path.Combine(TemplateFolder, (string)TemplateLB.SelectedItem));
                if (_nChannel > 0)
                    page.ReplaceZeroChannel(_nChannel);
                if (_FileCopy != null)
                    page.LoadValues(_FileCopy, _FileName);
                if (_bZoom)
                    page.ZoomChromatograms(_fXMin, _fXMax, _fYMin, _fYMax);
                _ReportPage = page;
            }
            catch (Exception ex)
            {
                DialogResult = DialogResult.None;
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _FileCopy != null)
            {
                try
                {
                    File.Delete(_FileCopy);
                }
                catch (Exception)
                {
                }
                _FileCopy = null;
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            // The size is set before the anchored controls are placed, so they keep their bounds.
            ClientSize = new Size(336, 288);
            TemplateLBL = new Label();
            TemplateLB = new ListBox();
            PrinterLBL = new Label();
            PrinterCB = new ComboBox();
            OKButt = new Button();
            CancelButt = new Button();

            TemplateLBL.Text = "Report template";
            TemplateLBL.Bounds = new Rectangle(8, 8, 300, 20);
            TemplateLB.Bounds = new Rectangle(8, 30, 320, 160);
            TemplateLB.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            TemplateLB.DoubleClick += delegate { OKButt.PerformClick(); };
            PrinterLBL.Text = "Printer";
            PrinterLBL.Bounds = new Rectangle(8, 200, 300, 20);
            PrinterLBL.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            PrinterCB.DropDownStyle = ComboBoxStyle.DropDownList;
            PrinterCB.Bounds = new Rectangle(8, 222, 320, 21);
            PrinterCB.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            OKButt.Text = "Print";
            OKButt.DialogResult = DialogResult.OK;
            OKButt.Bounds = new Rectangle(160, 256, 80, 24);
            OKButt.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            OKButt.Click += OnOKClicked;
            CancelButt.Text = "Cancel";
            CancelButt.DialogResult = DialogResult.Cancel;
            CancelButt.Bounds = new Rectangle(248, 256, 80, 24);
            CancelButt.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            Controls.AddRange(new Control[] { TemplateLBL, TemplateLB, PrinterLBL, PrinterCB, OKButt, CancelButt });
            AcceptButton = OKButt;
            CancelButton = CancelButt;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Print report";
        }
    }
}
