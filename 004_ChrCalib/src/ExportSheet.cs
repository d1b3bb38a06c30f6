/*
 * Offers the export templates (".cps" files under System\ExportTemplates in the startup folder) in
 * a drop-down, and on Export writes one CSV per given file with the chosen template. Export runs
 * on the UI thread. It shows a progress form centred on the owner, then starts a worker thread
 * that runs ExecuteExport and pumps messages with Application.DoEvents until that thread ends. The
 * worker loads the template into a new ReportPage for each file, fills it with that file's values,
 * and writes the CSV beside the source file. It reports the outcome only through _userMessage and
 * _userIcon, which Export shows in a message box once the thread is finished.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using QuasaLix;

#endregion

namespace ChrCalib
{
    public class ExportSheet : UserControl, ColorizibalePanel
    {
        #region Delegates and Events
        #endregion

        #region Members

        private IContainer components = null;
        private ComboBox ExportCB;
        private Label MethodLabel;
        /// <summary>
        /// Supplies the localized texts for the three possible outcomes: ExportError,
        /// WizardFinished and ExportTemplateNeeded.
        /// </summary>
        private ResourceManager rm = new ResourceManager("ChrCalib.Strings.Strings", typeof (WizardSheetControler).Assembly);
        private Region BackGroundPanel;
        private Brush BackgroundBrush;
        /// <summary>
        /// Shared by both threads: Export creates and shows it before the worker starts and
        /// disposes it after the worker ends, while the worker calls StartProcess and Process and
        /// polls Cancel.
        /// </summary>
        private ExecuteProcessSheet WaitingForm;
        private Form _Owner = null;
        /// <summary>
        /// Written only by the worker and read by Export after the thread has ended; null means no
        /// message box is shown.
        /// </summary>
        private string _userMessage;
        private MessageBoxIcon _userIcon;

        #endregion

        #region Properties     
        #endregion

        #region Designer

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof (ExportSheet));
            ExportCB = new ComboBox();
            MethodLabel = new Label();
            SuspendLayout();

            ExportCB.AccessibleDescription = null;
            ExportCB.AccessibleName = null;
            resources.ApplyResources(ExportCB, "ExportCB");
            ExportCB.BackgroundImage = null;
            ExportCB.DropDownStyle = ComboBoxStyle.DropDownList;
            ExportCB.Font = null;
            ExportCB.FormattingEnabled = true;
            ExportCB.Name = "ExportCB";

            MethodLabel.AccessibleDescription = null;
            MethodLabel.AccessibleName = null;
            resources.ApplyResources(MethodLabel, "MethodLabel");
            MethodLabel.Font = null;
            MethodLabel.Name = "MethodLabel";

            AccessibleDescription = null;
            AccessibleName = null;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            BackgroundImage = null;
            Controls.Add(ExportCB);
            Controls.Add(MethodLabel);
            Font = null;
            Name = "ExportSheet";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #region Ctor

        /// <summary>
        /// The owner is later used to centre the progress form, so Export needs it to be non-null.
        /// </summary>
        public ExportSheet(Form owner)
        {
            InitializeComponent();
            DoubleBuffered = true;
            _Owner = owner;

            // The background region is taken from the bounds at construction and is recomputed
            // only in OnScroll.
            BackGroundPanel = WizardSheetControler.CalculateGraficPanel(Bounds);

            BackgroundBrush = new SolidBrush(Color.Gray);

            // Laden der verfügbaren Exporttemplates
            try
            {
                // Only names without extension are listed; ExecuteExport rebuilds the full path
                // from the same folder and ".cps", and a missing folder leaves the list empty
                // because the exception is swallowed.
                string[] files = Directory.GetFiles(Application.StartupPath + "\\System\\ExportTemplates","*.cps");
                foreach (string file in files)
                {
                    ExportCB.Items.Add(Path.GetFileNameWithoutExtension(file));
                }
            }
            catch (Exception)
            {}
        }

        #endregion

        #region Overriden methods

        public void SetBackgroundBrush(Brush b)
        {
            BackgroundBrush = b;
            // Invalidate makes the next OnPaint fill the region with the new brush.
            Invalidate();
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            BackGroundPanel = WizardSheetControler.CalculateGraficPanel(Bounds);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Any exception from FillRegion is swallowed, so painting never throws.
        /// </summary>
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

        #endregion

        #region high level operations

        /// <summary>
        /// Blocks the caller until every file is processed or the user cancels, while DoEvents
        /// keeps the UI and the progress form responsive.
        /// </summary>
        public void Export(string[] files)
        {
            // Starten des Fortschrittsanzeigedialog
            WaitingForm = new ExecuteProcessSheet();
            WaitingForm.StartPosition = FormStartPosition.Manual;
            // Centres the form on the owner; for example, owner Left 100, Width 800 and form Width
            // 300 give X = 100 + 400 - 150 = 350.
            WaitingForm.Location = new Point(_Owner.Left + _Owner.Width / 2 - WaitingForm.Width / 2, _Owner.Top + _Owner.Height / 2 - WaitingForm.Height / 2);
            WaitingForm.Show();

            //Anstosen des eigentlichen Analyseprozesses
            Thread t = new Thread(new ParameterizedThreadStart(this.ExecuteExport));
            // Copies the cultures so that rm.GetString in the worker returns texts in the same
            // language as the UI.
            t.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            t.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            // With no selection the worker builds a path to a file named only ".cps", which is
            // treated like any missing template.
            string sel = "";
            if (ExportCB.SelectedItem != null)
            {
                sel = ExportCB.SelectedItem.ToString();
            }
            // Cleared so that a message left over from a previous run is not shown again.
            _userMessage = null;
            // The worker receives the files and the selection by value in JobParameter, so it
            // never reads the combo box from its own thread.
            t.Start(new JobParameter(files, sel));

            // Ausführung des Jobs läuft
            while (t.IsAlive)
            {
                // ResourcenHandling ermöglichen
                Application.DoEvents();
            }

            // Disposed only after the worker has ended, because the worker still calls it until
            // then.
            WaitingForm.Dispose();
            WaitingForm = null;

            // Meldungen Prozessinfomieren
            if (_userMessage != null)
            {
                // A cancelled run leaves _userMessage null, so no box appears for it.
                MessageBox.Show(_userMessage, "ChrWizard", MessageBoxButtons.OK, _userIcon);
            }

        }

        private void ExecuteExport(object parameter)
        {
            string[] files = ((JobParameter) parameter).files;
            List<string> ErrorList = new List<string>();
            ReportPage page;
            string sel = ((JobParameter) parameter).selection;
            string file = Application.StartupPath + "\\System\\ExportTemplates\\" + sel + ".cps";

            // The count is set before the loop, and Process(i) is then called after each file with
            // i counting from 0.
            WaitingForm.StartProcess(files.Length);

            // The template is checked once; if it is missing, no file is touched and only a
            // warning is set.
            if (File.Exists(file))
            {
                int i = 0;
                foreach (string f in files)
                {
                    // Checked before each file; returning here skips all messages, and CSVs
                    // already written remain.
                    if (WaitingForm.Cancel)
                    {
                        return;
                    }
                    try
                    {
                        // A fresh ReportPage and template load for each file keep values from one
                        // file out of the next.
                        page = new ReportPage();
                        page.Load(file);
                        page.LoadValues(f);
                        // The output goes beside the input with the extension replaced, e.g.
                        // C:\data\run1.dat gives C:\data\run1.csv.
                        page.ToCSV(Path.Combine(Path.GetDirectoryName(f), Path.GetFileNameWithoutExtension(f) + ".csv"));
                    }
                    catch (Exception)
                    {
                        // A failure in any step for one file is recorded and the loop continues
                        // with the next file.
                        ErrorList.Add(f);
                    }
                    WaitingForm.Process(i++);

                }
                if (ErrorList.Count > 0)
                {
                    // The error text is followed by one file name per line, without directories.
                    string msg = rm.GetString("ExportError") + "\n\n";
                    foreach (string err in ErrorList)
                    {
                        msg += Path.GetFileName(err) + "\n";
                    }
                    _userMessage = msg;
                    _userIcon = MessageBoxIcon.Error;
                }
                else
                {
                    _userMessage = rm.GetString("WizardFinished");
                    _userIcon = MessageBoxIcon.Asterisk;
                }
            }
            else
            {
                // Es wurde kein Template ausgewählt.. das sollte eigentlich nicht passieren, aber wer weiss
                _userMessage = rm.GetString("ExportTemplateNeeded");
                _userIcon = MessageBoxIcon.Warning;
            }
        }


        #endregion

        #region internal helper

        /// <summary>
        /// Bundles both values because ParameterizedThreadStart passes a single object to the
        /// thread.
        /// </summary>
        class JobParameter
        {
            public string[] files;
            public string selection;

            public JobParameter(string[] files, string selection)
            {
                this.files = files;
                this.selection = selection;
            }
        }

        #endregion


    }
}
