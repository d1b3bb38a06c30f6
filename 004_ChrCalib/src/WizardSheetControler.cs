/*
 * Drives a vertically scrolling wizard for batch chromatogram work: an action page sits at the top
 * and the sheets for the chosen wizard type are stacked below it. Moving forward or back slides
 * every child control so that the current sheet lands in the vertical centre. When the type
 * changes, SetSheetProgression rebuilds the ordered sheet list and lays the sheets out. Each
 * forward step first passes the current sheet to GetSheetData, which copies its entries into
 * fields and can stop the move. The slide runs on a background thread that calls back into the UI
 * thread and paints bitmap snapshots instead of live controls while they move. Finisch then uses
 * the gathered fields to convert, export, write a summary CSV, or build and run a job list on a
 * worker thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using SolbeVo;
using SolbeVo.AuditTrail;
using SolbeVo.Chromatogramm;
using SolbeVo.Method;
using SolbeVo.SummaryReport;
using EvtaVan;
using QuasaLix;


namespace ChrCalib
{
    /// <summary>
    /// Every sheet is a direct child control, so moving the sheets means shifting all entries of
    /// Controls by the same vertical offset.
    /// </summary>
    public class WizardSheetControler : UserControl
    {
        /// <summary>
        /// Used to centre the progress window over the owning form, and handed to the export sheet.
        /// </summary>
        private Form                        _Owner                 = null;
        /// <summary>
        /// Decides whether the default folder is preloaded; its name goes into audit trail entries,
        /// the job run and the conversion run.
        /// </summary>
        private ChromUser                   _LoggedUser            = null;
        /// <summary>
        /// Looks up the localised message texts from the ChrCalib.Strings.Strings resources of this
        /// assembly.
        /// </summary>
        private ResourceManager             rm                     = new ResourceManager("ChrCalib.Strings.Strings", typeof(WizardSheetControler).Assembly);

        #region Pages
        /// <summary>
        /// Every sheet is created once in the constructor and kept for the control's lifetime; a
        /// type change only hides or shows sheets and reorders SheetProgression.
        /// </summary>
        private AktionSheet                 AktionPage             = null;
        private FileSelectionSheet          FileSelPage            = null;
        private MethodSheet                 MethodPage             = null;
        private PrintSheet                  PrintPage              = null;
        private SummarySheet                SummarySheet           = null;
        private FileColumnsSheet            FileColoumnSheet       = null;
        private PeakColumnSheet             PeakColumnSheet        = null;
        private PeakIdentificationSheet     PeakListSheet          = null;
        private SummeryExportingSheet       SummeryExportHandlingSheet = null;
        private SummeryResultSheet          SummeryResultViewSheet = null;
        private ConvertionModeSheet          ConvertionModeSheet    = null;
        private ExportSheet                 _ExportSheet           = null;
        #endregion

        /// <summary>
        /// Taken from the summary result sheet when the user leaves it, and written to CSV by
        /// Finisch together with the matching header texts.
        /// </summary>
        private SummaryDataColumn[]         SummaryData            = null;
        private String[]                    LocalisizedSummaryHeaderTexts = null;

        /// <summary>
        /// Raised when the summary sheet asks for more files, just before the wizard scrolls back
        /// to its first sheet.
        /// </summary>
        public event CallVoidVoidFunc       OnAddMoreFiles;

        #region Wizardablauf vorrausberechnen
        /// <summary>
        /// Chosen on the action page; decides the sheet order, the report check in GetSheetData,
        /// the job type of each JobLine and the branch Finisch takes.
        /// </summary>
        private WizzardTyp                  WTyp                   = WizzardTyp.PrintJob;
        /// <summary>
        /// Index into SheetProgression of the centred sheet; -1 means the action page is centred.
        /// </summary>
        private int                         nCurrentSheet          = 0;
        /// <summary>
        /// Set while MovePanel runs, so a further forward or back request in
        /// StartMoveingPanelToNextPosition is ignored until the slide ends.
        /// </summary>
        private bool                        _bIsMovingPanal        = false;
        /// <summary>
        /// Total vertical shift in pixels for the next slide; a negative value moves all sheets up.
        /// </summary>
        private int                         nOffsetToNextPosition  = 0;
        private List<Control>               SheetProgression       = null;
        /// <summary>
        /// One JobLine per selected file, built on reaching the summary sheet and replaced by that
        /// sheet's edited list before execution.
        /// </summary>
        private List<JobLine>               JobList                = null;
        /// <summary>
        /// Progress window shown during execution and handed to JobExecuter; it is null outside
        /// Finisch.
        /// </summary>
        private ExecuteProcessSheet         WaitingForm            = null;
        /// <summary>
        /// Carries an exception from the worker thread back to Finisch, which rethrows it on the UI
        /// thread so it can be shown there.
        /// </summary>
        private Exception                   ExecuteException       = null;
        #endregion

        /// <summary>
        /// Painted behind the centred sheet; InaktiveBrush is painted behind all the others.
        /// </summary>
        private Brush                       AktiveBrush;
        private Brush                       InaktiveBrush;

        #region vorgegebene Werte
        /// <summary>
        /// These values are filled by GetSheetData as the user leaves each sheet and are read when
        /// building jobs or finishing.
        /// </summary>
        private String[]                    Files                  = null;
        private String                      MethodFileName         = null;
        private String                      RepFileName            = null;
        private String                      SelecterPrinter        = null;
        private bool                        bIsMultiPrint          = false;
        private ConvertionTyp               ConvertionMode         = ConvertionTyp.UNKNOWN;
        private String                      ConversionOutputDirectory = null;

        /// <summary>
        /// Filled from the column and peak sheets of the summary wizard and passed to the result
        /// sheet when it is entered.
        /// </summary>
        private List<PeakIdentifyer>        PeakList               = null;
        private List<FileColumnTyp>         FileColumns            = null;
        private List<PeakColumnTyp>         PeakColumns            = null;
        #endregion

        /// <summary>
        /// Paths of the *.cps templates found in OnLoad, shared by the print sheet and the summary
        /// sheet.
        /// </summary>
        private String[]                    ReportTemplates        = null;

        private IContainer                  components             = null;

        /// <summary>
        /// The sheets must be created, added to Controls and the list allocated before
        /// SetSheetProgression runs, because that method clears and fills SheetProgression and
        /// positions the sheets.
        /// </summary>
        public WizardSheetControler(ChromUser User, Form Owner, String DefaultDirectory)
        {
            InitializeComponent();

            this.DoubleBuffered = true;

            _LoggedUser = User;
            _Owner = Owner;

            this.DoubleBuffered = true;

            SelecterPrinter = null;
            bIsMultiPrint = false;

            _bIsMovingPanal = false;

            AktionPage = new AktionSheet(User);
            FileSelPage = new FileSelectionSheet(User);
            MethodPage = new MethodSheet();
            PrintPage = new PrintSheet();
            SummarySheet = new SummarySheet();
            FileColoumnSheet = new FileColumnsSheet();
            PeakColumnSheet = new PeakColumnSheet();
            PeakListSheet = new PeakIdentificationSheet();
            SummeryExportHandlingSheet = new SummeryExportingSheet();
            SummeryResultViewSheet = new SummeryResultSheet();
            ConvertionModeSheet = new ConvertionModeSheet();
            _ExportSheet = new ExportSheet(_Owner);

            // The folder is preloaded only if it exists and either the user may edit local files
            // or its drive is not a fixed disk; a restricted user thus still gets a folder on a
            // non-fixed drive preloaded.
            if ((DefaultDirectory != null) && (Directory.Exists(DefaultDirectory)))
            {
                if ((!User.UserLevel.bNotAllowedToEditLocalFiles) || (FileSelectionSheet.GetDriveType(Path.GetPathRoot(DefaultDirectory)) != FileSelectionSheet.DriveType.DRIVE_FIXED))
                {
                    FileSelPage.LoadContent(DefaultDirectory);
                }
            }
       
            // The action page is a child like the sheets, so it slides together with them.
            Controls.Add(AktionPage);
            Controls.Add(FileSelPage);
            Controls.Add(MethodPage);
            Controls.Add(PrintPage);
            Controls.Add(SummarySheet);
            Controls.Add(FileColoumnSheet);
            Controls.Add(PeakColumnSheet);
            Controls.Add(PeakListSheet);
            Controls.Add(SummeryResultViewSheet);
            Controls.Add(SummeryExportHandlingSheet);
            Controls.Add(ConvertionModeSheet);
            Controls.Add(_ExportSheet);

            // The wizard starts with the action page centred.
            nCurrentSheet = -1;
            SheetProgression = new List<Control>();
            JobList = new List<JobLine>();

            AktionPage.OnWizzradTypChanged += new AktionSheet.WizzradTypChanged(AktionPage_OnWizzradTypChanged);
            SummarySheet.OnAddMoreFiles += new SummarySheet.AddMoreFiles(SummarySheet_OnAddMoreFiles);
            
            // Builds the default PrintJob progression and lays the sheets out, so their Top values
            // are valid before any slide computes an offset.
            SetSheetProgression(WizzardTyp.PrintJob);

            // The gradients run from the control's location to its bottom-right corner as they are
            // at construction time.
            AktiveBrush = new LinearGradientBrush(Location, new Point(Right, Bottom), Color.FromArgb(131, 209, 252), Color.FromArgb(20, 169, 250));
            InaktiveBrush = new LinearGradientBrush(Location, new Point(Right, Bottom), Color.LightGray, Color.White);

            // nCurrentSheet is already -1 here, so the action page receives the active brush.
            SetColorToElements();

            ExecuteException = null;
            // Leaves only the action page enabled for input.
            EnableCurrentView();
        }

        /// <summary>
        /// Resetting the index to -1 makes the following forward step land on sheet 0 without
        /// running GetSheetData on any sheet.
        /// </summary>
        private void SummarySheet_OnAddMoreFiles()
        {
            // Bewegung nach oben, damit der Nutzer ersichtlich bereit ist
            nCurrentSheet = -1;

            if (OnAddMoreFiles != null)
            {
                OnAddMoreFiles();
            }

            // The offset is measured from sheet 0's current Top, so one slide brings the first
            // sheet back to the centre from wherever the list has scrolled.
            StartMoveingPanelToNextPosition(true);

        }

        /// <summary>
        /// Paints every sheet with the inactive brush, then gives the centred one the active brush;
        /// every sheet placed in SheetProgression must derive from ColorizibalePanel, or the as
        /// cast yields null and the call throws.
        /// </summary>
        public void SetColorToElements()
        {
            AktionPage.SetBackgroundBrush(InaktiveBrush);
            FileSelPage.SetBackgroundBrush(InaktiveBrush);
            MethodPage.SetBackgroundBrush(InaktiveBrush);
            PrintPage.SetBackgroundBrush(InaktiveBrush);
            SummarySheet.SetBackgroundBrush(InaktiveBrush);
            FileColoumnSheet.SetBackgroundBrush(InaktiveBrush);
            PeakColumnSheet.SetBackgroundBrush(InaktiveBrush);
            PeakListSheet.SetBackgroundBrush(InaktiveBrush);
            SummeryExportHandlingSheet.SetBackgroundBrush(InaktiveBrush);
            SummeryResultViewSheet.SetBackgroundBrush(InaktiveBrush);
            ConvertionModeSheet.SetBackgroundBrush(InaktiveBrush);
            _ExportSheet.SetBackgroundBrush(InaktiveBrush);

            if (nCurrentSheet == -1)
            {
                AktionPage.SetBackgroundBrush(AktiveBrush);
            }
            else
            {
                (SheetProgression[nCurrentSheet] as ColorizibalePanel).SetBackgroundBrush(AktiveBrush);
            }
        }

        /// <summary>
        /// Forwards the type picked on the action page, so the sheet list changes at once, before
        /// the user moves on.
        /// </summary>
        private void AktionPage_OnWizzradTypChanged(WizzardTyp Typ)
        {
            SetSheetProgression(Typ);
        }

        /// <summary>
        /// Rebuilds the ordered sheet list for a wizard type, hides the sheets it does not use,
        /// shows those it does and restacks them below the action page.
        /// </summary>
        private void SetSheetProgression(WizzardTyp typ)
        {
            WTyp = typ;
            SheetProgression.Clear();

            // Resets the file filter to plain chromatograms, undoing a filter that GetSheetData
            // may have set on the conversion sheet.
            FileSelPage.SelectChromStarChromatogram();

            if (typ == WizzardTyp.PrintJob)
            {
                PrintPage.IsPrintWizzard = true;
            }
            else
            {
                PrintPage.IsPrintWizzard = false;
            }

            // Summary wizard: files, file columns, peak columns, peak list, result view, then
            // export settings.
            if (typ == WizzardTyp.Summary)
            {
                SheetProgression.Add(FileSelPage);
                SheetProgression.Add(FileColoumnSheet);
                SheetProgression.Add(PeakColumnSheet);
                SheetProgression.Add(PeakListSheet);
                SheetProgression.Add(SummeryResultViewSheet);
                SheetProgression.Add(SummeryExportHandlingSheet);

                MethodPage.Hide();
                PrintPage.Hide();
                SummarySheet.Hide();
                ConvertionModeSheet.Hide();
                _ExportSheet.Hide();
            }
            else if ((typ == WizzardTyp.PrintJob) || (typ == WizzardTyp.Reintegration) || (typ == WizzardTyp.Recalculation) || (typ == WizzardTyp.ScatterCalculation))
            {
                SheetProgression.Add(FileSelPage);
                SheetProgression.Add(PrintPage);
                SheetProgression.Add(SummarySheet);

                MethodPage.Hide();
                FileColoumnSheet.Hide();
                PeakColumnSheet.Hide();
                PeakListSheet.Hide();
                SummeryExportHandlingSheet.Hide();
                SummeryResultViewSheet.Hide();
                ConvertionModeSheet.Hide();
                _ExportSheet.Hide();
            }
            else if (typ == WizzardTyp.CompareChromatogram)
            {
                SheetProgression.Add(FileSelPage);
                SheetProgression.Add(SummarySheet);
                PrintPage.Hide();
                MethodPage.Hide();
                FileColoumnSheet.Hide();
                PeakColumnSheet.Hide();
                PeakListSheet.Hide();
                SummeryExportHandlingSheet.Hide();
                SummeryResultViewSheet.Hide();
                ConvertionModeSheet.Hide();
                _ExportSheet.Hide();
            }
            else if (typ == WizzardTyp.ConvertData)
            {
                SheetProgression.Add(ConvertionModeSheet);
                SheetProgression.Add(FileSelPage);
                MethodPage.Hide();
                PrintPage.Hide();
                SummarySheet.Hide();
                FileColoumnSheet.Hide();
                PeakColumnSheet.Hide();
                PeakListSheet.Hide();
                SummeryResultViewSheet.Hide();
                SummeryExportHandlingSheet.Hide();
                _ExportSheet.Hide();
            }
            else if (typ == WizzardTyp.Export)
            {
                SheetProgression.Add(FileSelPage);
                SheetProgression.Add(_ExportSheet);
                PrintPage.Hide();
                MethodPage.Hide();
                FileColoumnSheet.Hide();
                PeakColumnSheet.Hide();
                PeakListSheet.Hide();
                SummeryExportHandlingSheet.Hide();
                SummeryResultViewSheet.Hide();
                ConvertionModeSheet.Hide();
                SummarySheet.Hide();
                FileSelPage.Show();
                _ExportSheet.Show();
            }
            else
            {
                SheetProgression.Add(FileSelPage);
                SheetProgression.Add(MethodPage);
                SheetProgression.Add(PrintPage);
                SheetProgression.Add(SummarySheet);
                FileColoumnSheet.Hide();
                PeakColumnSheet.Hide();
                PeakListSheet.Hide();
                SummeryExportHandlingSheet.Hide();
                SummeryResultViewSheet.Hide();
                MethodPage.Show();
                ConvertionModeSheet.Hide();
                _ExportSheet.Hide();
            }

            // Shows each sheet in the list; the branches above only hide the sheets that are left
            // out.
            for (int i = 0; i < SheetProgression.Count; i++)
            {
                SheetProgression[i].Show();
            }

            // Layout is recomputed so the new list is stacked without gaps left by hidden sheets.
            SetPagesStartLocation();

            // These types work on results, so the file sheet is switched into its result mode.
            if ((typ == WizzardTyp.Average) ||
                (typ == WizzardTyp.IntegrationWithNewMethod) ||
                (typ == WizzardTyp.MultiCalib) ||
                (typ == WizzardTyp.OnePoint) ||
                (typ == WizzardTyp.Recalculation) ||
                (typ == WizzardTyp.RecalculationWithNewMethod) ||
                (typ == WizzardTyp.Reintegration) ||
                (typ == WizzardTyp.ScatterCalculation))
            {
                FileSelPage.IsResultAction(true);
            }
            else
            {
                FileSelPage.IsResultAction(false);
            }

            if (MethodPage != null)
            {
                // Only OnePoint, Average and MultiCalib are flagged as calibration on the method
                // sheet.
                MethodPage.SetIsCalibration((typ == WizzardTyp.OnePoint) || (typ == WizzardTyp.Average) || (typ == WizzardTyp.MultiCalib));
            }
        }

        /// <summary>
        /// Down advances one sheet after GetSheetData accepts the current one; otherwise the wizard
        /// goes back one sheet without any check, and from sheet 0 it returns to the action page.
        /// </summary>
        public void StartMoveingPanelToNextPosition(bool Down)
        {
            // A slide is already running, so this request is dropped rather than queued.
            if (_bIsMovingPanal) 
                return;

            bool bReturn = true;

            if (Down)
            {
                // On the last sheet a forward request does nothing; Finisch is the next step.
                if (nCurrentSheet < SheetProgression.Count - 1)
                {
                    // From the action page there is no sheet data to check.
                    if(nCurrentSheet >= 0)
                    {
                        bReturn = GetSheetData(SheetProgression[nCurrentSheet]);
                    }

                    if (bReturn)
                    {
                        nCurrentSheet++;
                        // The target Top centres the sheet: with Height 386, sheet height 200 and
                        // Top 400 the target is 193-100 = 93, so the offset becomes 93-400 = -307
                        // and everything moves up 307 px.
                        nOffsetToNextPosition = (SheetProgression[nCurrentSheet].Top) - (Height / 2 - SheetProgression[nCurrentSheet].Height / 2);
                        nOffsetToNextPosition = -nOffsetToNextPosition;

                        // Entering the summary sheet builds the job list; files that failed are
                        // reported, but the sheet still receives the lines that did load.
                        if (SheetProgression[nCurrentSheet] is SummarySheet)
                        {
                            if (CreateJoblist() != 0)
                            {
                                MessageBox.Show(this, rm.GetString("CouldNotLoadAllFiles"), "ChrWizard", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            (SheetProgression[nCurrentSheet] as SummarySheet).JobListTable = JobList;
                        }
                        else if (SheetProgression[nCurrentSheet] is SummeryResultSheet)
                        {
                            // Entering the result sheet builds the table from the peak list,
                            // columns and files gathered earlier; a failure is reported and the
                            // slide still happens.
                            try
                            {
                                (SheetProgression[nCurrentSheet] as SummeryResultSheet).LoadSummaryData(
                                    PeakList,
                                    FileColumns,
                                    PeakColumns,
                                    Files);
                            }
                            catch(Exception)
                            {
                                MessageBox.Show("Failure while create the Summarytable");
                            }
                        }

                        // The slide runs on its own thread so the pauses between steps do not
                        // block the UI thread.
                        new Thread(MovePanel).Start();
                    }
                    else
                    {
                        // GetSheetData refused the sheet, so the index stays and no slide starts.
                        MessageBox.Show(this, rm.GetString("InvalidEntrys"), "ChrWizard", MessageBoxButtons.OK, MessageBoxIcon.Error);                        
                    }
                }
            }
            else
            {
                // Going back needs no validation; the values already gathered stay in their
                // fields.
                if (nCurrentSheet >= 0)
                {
                    nCurrentSheet--;
                    if (nCurrentSheet < 0)
                    {
                        nOffsetToNextPosition = (AktionPage.Top) - (Height / 2 - AktionPage.Height / 2);
                    }
                    else
                    {
                        nOffsetToNextPosition = (SheetProgression[nCurrentSheet].Top) - (Height / 2 - SheetProgression[nCurrentSheet].Height / 2);
                    }
                    nOffsetToNextPosition = -nOffsetToNextPosition;

                    new Thread(MovePanel).Start();
                }
            }

            // The highlight is updated at once, before the slide finishes, and also when no move
            // happened.
            SetColorToElements();
        }

        /// <summary>
        /// Jumps back to the action page in one slide, however many sheets down the wizard is, and
        /// does not run GetSheetData.
        /// </summary>
        public void MoveToFirstElement()
        {
            if (nCurrentSheet >= 0)
            {
                nCurrentSheet = -1;
                nOffsetToNextPosition = (AktionPage.Top) - (Height / 2 - AktionPage.Height / 2);
                nOffsetToNextPosition = -nOffsetToNextPosition;
                new Thread(MovePanel).Start();
            }

            SetColorToElements();
        }

        /// <summary>
        /// True when the index is at or past the last entry of SheetProgression.
        /// </summary>
        public bool IsLastSheet()
        {
            if (nCurrentSheet < SheetProgression.Count - 1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// True only while the action page is centred.
        /// </summary>
        public bool IsFirstSheet()
        {
            if (nCurrentSheet == -1)
            {
                return true;
            }
            return false;
        }

        #region Hilfsfunktionen für Panelbewegung
        /// <summary>
        /// Shifts every child, visible or not, so the stacked layout keeps its spacing for later
        /// slides.
        /// </summary>
        private void MoveEachConrol(int nOffset)
        {
            foreach (Control c in Controls)
            {
                c.Location = new Point(c.Location.X, c.Location.Y + nOffset);
            }
        }

        /// <summary>
        /// Spreads the offset over 24 equal steps, then moves the remainder: for -250, each step is
        /// -250/24 = -10, giving -240, and the last move adds -10.
        /// </summary>
        private void MovePanel()
        {
            int nMoved = 0;
            _bIsMovingPanal = true;

            // Snapshots are taken on the UI thread before anything moves, so the painted images
            // match the sheets' state.
            Invoke(new ThreadStart(StartMove));

            // Each step is applied on the UI thread through Invoke, with a 4 ms pause between
            // steps.
            for (int i = 0; i < 24; i++)
            {
                nMoved += nOffsetToNextPosition / 24;
                Invoke(new CallVoidIntFunc(MoveEachConrol), new object[] { nOffsetToNextPosition / 24 });
                Invalidate();
                Thread.Sleep(4);
            }

            // Integer division drops the remainder, so this final move makes the total equal the
            // full offset.
            Invoke(new CallVoidIntFunc(MoveEachConrol), new object[] { nOffsetToNextPosition - nMoved });
            Invalidate();

            // Restores the live controls and enables the centred sheet, again on the UI thread.
            Invoke(new ThreadStart(EndMove));

            _bIsMovingPanal = false;
        }

        /// <summary>
        /// Renders each visible child into a bitmap stored in its Tag and hides it, so OnPaint
        /// draws the images while they slide; children that were hidden get a null Tag and stay
        /// hidden.
        /// </summary>
        private void StartMove()
        {
        
            foreach(Control c in Controls)
            {
                if(c.Visible)
                {
                    Bitmap bImg = new Bitmap(c.Width, c.Height);
                    c.DrawToBitmap(bImg, new Rectangle(0,0, bImg.Width, bImg.Height));
                    c.Tag = bImg;
                    c.Visible = false;
                }
                else
                    c.Tag = null;
            }
        }

        /// <summary>
        /// Only children marked by a snapshot are shown again, so sheets hidden for the current
        /// type remain hidden.
        /// </summary>
        private void EndMove()
        {
            foreach (Control c in Controls)
            {
                if (c.Tag != null)
                {
                    c.Tag = null;
                    c.Visible = true;
                }
            }
            EnableCurrentView();
            Redraw();           
        }
        
        /// <summary>
        /// Disables every child, then enables only the centred sheet or the action page, so input
        /// is possible only on the sheet in view.
        /// </summary>
        private void EnableCurrentView()
        {
            foreach (Control c in Controls)
            {
                c.Enabled = false;
            }
            if (nCurrentSheet >= 0)
            {
                SheetProgression[nCurrentSheet].Enabled = true;
            }
            else
            {
                AktionPage.Enabled = true;
            }
        }

        /// <summary>
        /// Invalidates this control with all its children, and the file sheet separately.
        /// </summary>
        private void Redraw()
        {
            Invalidate(true);
            FileSelPage.Invalidate();
        }
        #endregion

        /// <summary>
        /// Centres the action page in the control and stacks the sheets below it with 10 px gaps:
        /// with Height 386 and a 150 px action page its Top is 118, so the first sheet starts at
        /// 118+150+10 = 278.
        /// </summary>
        private void SetPagesStartLocation()
        {
            AktionPage.Location = new Point(Width / 2 - AktionPage.Width / 2, Height / 2 - AktionPage.Height / 2);

            Point NextLoc = new Point(AktionPage.Left, AktionPage.Bottom + 10);
            for (int i = 0; i < SheetProgression.Count; i++)
            {
                SheetProgression[i].Location = new Point(Width / 2 - SheetProgression[i].Width / 2, NextLoc.Y);
                NextLoc = new Point(SheetProgression[i].Left, SheetProgression[i].Bottom + 10);
            }
        }

		/// <summary>
		/// Builds a rounded rectangle whose corners are 50 by 50 px quarter arcs (25 px radius);
		/// the path draws straight edges between the arcs, and the Region closes the figure.
		/// </summary>
		public static Region CalculateGraficPanel(Rectangle Borders)
        {
            GraphicsPath OurCurvedRectangle = new GraphicsPath();
            OurCurvedRectangle.AddArc(new Rectangle(Borders.Left, Borders.Top, 50, 50), 180, 90);
            OurCurvedRectangle.AddArc(new Rectangle(Borders.Right - 50, Borders.Top, 50, 50), 270, 90);
            OurCurvedRectangle.AddArc(new Rectangle(Borders.Right - 50, Borders.Bottom - 50, 50, 50), 0, 90);
            OurCurvedRectangle.AddArc(new Rectangle(Borders.Left, Borders.Bottom - 50, 50, 50), 90, 90);
         
            return new Region(OurCurvedRectangle);
        }

        /// <summary>
        /// Copies the values of the sheet being left into fields and returns false when the entries
        /// are unusable, which stops the forward move.
        /// </summary>
        private bool GetSheetData(Control Sheet)
        {
            if (Sheet is FileSelectionSheet)
            {
                // A selection needs at least one file and a folder; the folder and the method
                // found there are passed on to the method sheet.
                Files = (Sheet as FileSelectionSheet).SelectedFiles;
                if ((Files != null) && (Files.Length > 0))
                {
                    String FilesFolder = (Sheet as FileSelectionSheet).SelectedFoulder;
                    if (FilesFolder == null) 
                        return false;

                    MethodPage.WorkDirectory = FilesFolder;
                    MethodPage.Method = (Sheet as FileSelectionSheet).LoadedMethod;
                }
                else
                {                   
                    return false;
                }
            }
            else if (Sheet is MethodSheet)
            {
                // The method sheet must have a method chosen.
                MethodFileName = (Sheet as MethodSheet).Method;
                if (MethodFileName == null)
                {                    
                    return false;
                }
            }
            else if (Sheet is PrintSheet)
            {
                // A report template is required only for PrintJob; the other types may leave it
                // null.
                RepFileName = (Sheet as PrintSheet).SelectedReportFile;
                SelecterPrinter = (Sheet as PrintSheet).SelectedPrinter;
                bIsMultiPrint = (Sheet as PrintSheet).PrintInOneFile;

                if ((WTyp == WizzardTyp.PrintJob) && (RepFileName == null))
                {                    
                    return false;    
                }
            }
            else if (Sheet is FileColumnsSheet)
            {
                // The column lists are taken as they are, without a check.
                FileColumns = (Sheet as FileColumnsSheet).GetUsedItems();
            }
            else if (Sheet is PeakColumnSheet)
            {
                PeakColumns = (Sheet as PeakColumnSheet).GetUsedItems();
            }
            else if (Sheet is PeakIdentificationSheet)
            {
                // An error reading the peak table counts as invalid input rather than an
                // exception.
                try
                {
                    PeakList = (Sheet as PeakIdentificationSheet).GetPeakIdentifyData();
                }
                catch (Exception)
                {
                    return false;
                }               
            }
            else if (Sheet is SummeryResultSheet)
            {
                // The summary table and its headers are kept for the CSV export in Finisch.
                SummaryData = (Sheet as SummeryResultSheet).GetSummaryData();
                LocalisizedSummaryHeaderTexts = (Sheet as SummeryResultSheet).GetIndexBasedHeaderNames();
            }
            else if (Sheet is ConvertionModeSheet)
            {
                // The output folder must exist; Directory.Exists is false for null as well.
                ConvertionMode = (Sheet as ConvertionModeSheet).ConvertionMode;
                ConversionOutputDirectory = (Sheet as ConvertionModeSheet).OutputPath;

                if (!Directory.Exists(ConversionOutputDirectory))
                    return false;

                // The file sheet's filter follows the conversion mode, so only matching files can
                // be picked next.
                if (ConvertionMode == ConvertionTyp.ChromStar6Chromatogram)
                {
                    FileSelPage.SelectChromStar6Chromatogram();
                }
                else if (ConvertionMode == ConvertionTyp.ChromStar6DAD)
                {
                    FileSelPage.SelectChromStar6DAD();
                }
            }
            return true;
        }

        /// <summary>
        /// Loads the report templates once the control is loaded and hands the same list to the
        /// print and summary sheets.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                // GetFiles throws if the Templates folder under the startup path does not exist,
                // which ends in the message below.
                ReportTemplates = Directory.GetFiles(Application.StartupPath + "\\System\\Templates\\", "*.cps");
                PrintPage.RptFiles = ReportTemplates;
                SummarySheet.RptFiles = ReportTemplates;

            }
            catch (Exception)
            {                
                MessageBox.Show(this, rm.GetString("ReportfilesCouldNotBeLoaded"), "ChrWizard", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rebuilds JobList with one line per selected file and returns how many files could not be
        /// turned into a line.
        /// </summary>
        private int CreateJoblist()
        {
            int Errors = 0;
            JobList.Clear();

            JobLine JL;
            ushort nConcLevel = 0; 
            ushort nFactor = 0; 


            SampleInfo SI = null;
            foreach (String strFile in Files)
            {
                try
                {
                    // Every line carries the wizard type, method and report chosen on earlier
                    // sheets.
                    JL = new JobLine();
                    JL.Typ = WTyp;
                    JL.Method = MethodFileName;
                    JL.Report = RepFileName;
                    JL.Filename = strFile;
                  
                    SI = new SampleInfo();

                    // Sample data comes from the sample info file when that loads; otherwise it is
                    // read from the chromatogram header.
                    try
                    {
                        SI.Load(strFile);

                        JL.SampleID = SI.SampleID;
                        JL.Weight = SI.Weight;
                        JL.IntStd = SI.IntStd;
                        JL.Factor = SI.Factor;
                        JL.ConcLevel = SI.ConzentrationLevel;
                    }
                    catch (Exception)
                    {

                        ChromContainerControl.GetChromHeaderSampleData(strFile, ref JL.SampleID, ref JL.Weight, ref JL.IntStd, ref JL.Factor, ref JL.ConcLevel, ref nConcLevel, ref nFactor);
                    }

                    // A line is added only if no exception escaped, so a file whose header read
                    // also fails is left out and counted.
                    JobList.Add(JL);
                }
                catch (Exception)
                {                  
                    Errors++;
                }
            }
            return Errors;
        }

        /// <summary>
        /// Runs on the worker thread started by Finisch; any exception ends the whole run and is
        /// stored for Finisch.
        /// </summary>
        private void ExecuteJobs()
        {
            try
            {
                // Takes the list as edited on the summary sheet, replacing the one built by
                // CreateJoblist.
                JobList = SummarySheet.UpdateJobList();
                
                foreach(JobLine line in JobList)
                {
                    // Only lines edited by the user are written back to their files.
                    if (line.Changed)
                    {   
                        SampleInfo SI = new SampleInfo();
                        try
                        {
                            SI.Load(line.Filename);
                        }
                        catch (Exception)
                        {
                            SI = null;
                        }
                        // The sample info file is updated only if it could be loaded; the
                        // chromatogram header is updated either way.
                        if(SI != null)
                        {
                            SI.SampleID = line.SampleID;
                            SI.Weight = line.Weight;
                            SI.Factor = line.Factor;
                            SI.IntStd = line.IntStd;
                            SI.ConzentrationLevel = line.ConcLevel;
                            
                            SI.Save(line.Filename, "Batch Wizard");
                                
                        }

                        // A nonzero result throws, which ends the loop and skips every job, since
                        // the executer below is never reached.
                        if (ChromContainerControl.SetChromHeaderSampleData(
                            line.Filename, 
                                line.SampleID, 
                                line.Weight, 
                                line.IntStd, 
                                line.Factor, 
                            line.ConcLevel) != 0)
                        {
                            throw new Exception(rm.GetString("ChromData") + line.Filename + rm.GetString("CouldNotBeUpdated"));
                        }

                        // Each sample edit is logged to the file's audit trail, saved only if the
                        // trail could be loaded.
                        AuditContainerControl Acc = new AuditContainerControl();
                        bool auditLoaded = JobExecuter.LoadAuditTrail(Acc, line.Filename, rm);

                        Acc.AuditTrialEntrys.Add(new AuditTrailEntry(rm.GetString("AuditSampleUpdate"), _LoggedUser.Username));

                        try
                        {
                            // A failed audit save is reported, but the loop and the job run go on.
                            if (auditLoaded && Acc.Save(line.Filename, "User") != 0)
                            {
                                throw new Exception(rm.GetString("CannotSaveAuditTrail"));
                            }
                        }
                        catch (Exception E)
                        {
                            MessageBox.Show(rm.GetString("CannotUpdateAuditTrail1") + line.Filename + rm.GetString("CannotUpdateAuditTrail2") + E.Message, "Batch-Wizard", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                // Executes all lines, reporting progress through the waiting form.
                new JobExecuter(JobList, SelecterPrinter, bIsMultiPrint, _LoggedUser.Username).Execute(WaitingForm);
            }
            catch (Exception Ex)
            {
                ExecuteException = Ex;
            }
        }

        /// <summary>
        /// Performs the action for the current wizard type, waits for it, and reports success, user
        /// abort or failure in a message box.
        /// </summary>
        public void Finisch()
        {
            ExecuteException = null;

            Thread ExecutorThread;

            bool bHideDialog = true;

            try
            {
                #region Select Action
                if (WTyp == WizzardTyp.ConvertData)
                {
                    // Conversion runs in its own modal dialog with the files, mode and folder
                    // gathered earlier.
                    new ConverionExexuteForm(FileSelPage.SelectedFiles, ConvertionMode, ConversionOutputDirectory, _LoggedUser.Username).ShowDialog(this);           
                }
                else if (WTyp == WizzardTyp.Export)
                {
                    _ExportSheet.Export(FileSelPage.SelectedFiles);
                }
                else if (WTyp == WizzardTyp.Summary)
                {
                    // Missing export parameters abort with a message before any file is written.
                    SummeryExportingSheet.ExportParameter O = SummeryExportHandlingSheet.GetExportParameter();
                    if (O == null) throw new Exception(rm.GetString("InvalidExportParameter"));
                    try
                    {
                        ExportSummary.ExportCSV(SummaryData, LocalisizedSummaryHeaderTexts, O.Seperator, O.FileName);
                        MessageBox.Show(this, rm.GetString("ExportingSucceededPart1") + O.FileName + rm.GetString("ExportingSucceededPart2"), "ChrCalib", MessageBoxButtons.OK, MessageBoxIcon.Information);                        
                    }
                    catch (Exception Ex)
                    {
                        // The export error is rethrown with a localised prefix and handled by the
                        // general catch below.
                        throw new Exception(rm.GetString("ExportingFailed") + Ex.Message);
                    }
                }
                else
                {
                    if (bHideDialog)
                    {
                        WaitingForm = new ExecuteProcessSheet();
                        WaitingForm.StartPosition = FormStartPosition.Manual;
                        // Centres the progress window over the owning form: the owner's centre
                        // minus half the window's size.
                        WaitingForm.Location = new Point(_Owner.Left + (_Owner.Width / 2) - WaitingForm.Width / 2, _Owner.Top + (_Owner.Height / 2) - WaitingForm.Height / 2);
                        WaitingForm.Show();
                    }

                    ExecutorThread = new Thread(ExecuteJobs);
                    // The worker gets the UI thread's cultures so localised texts and number
                    // formats match the rest of the wizard.
                    ExecutorThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                    ExecutorThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;

                    ExecutorThread.Start();

                    // Pumps the message loop while waiting, so the UI and the progress window keep
                    // repainting and responding.
                    while (ExecutorThread.IsAlive)
                    {
                        Application.DoEvents();
                    }

                    if (bHideDialog)
                    {
                        WaitingForm.Dispose();
                        WaitingForm = null;
                    }

                    // A failure captured on the worker thread is rethrown here so the general
                    // catch shows it.
                    if (ExecuteException != null)
                    {
                        throw ExecuteException;
                    }
                }
                #endregion

                #region Show Result Dialog
                // A success message is shown only for the types not listed, such as Reintegration,
                // Recalculation and OnePoint.
                if ((WTyp != WizzardTyp.Summary) &&
                    (WTyp != WizzardTyp.PrintJob) &&
                    (WTyp != WizzardTyp.MultiCalib) &&
                    (WTyp != WizzardTyp.Average) &&
                    (WTyp != WizzardTyp.CompareChromatogram) &&
                    (WTyp != WizzardTyp.Export) &&
                    (WTyp != WizzardTyp.ConvertData))
                {
                    MessageBox.Show(this, rm.GetString("WizardFinished"), "ChrWizard", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                #endregion
            }
            catch (UserAbordedException)
            {
                // A user abort gets an information message instead of the error report.
                MessageBox.Show(this, rm.GetString("UserQuit"), "ChrWizard", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception Ex)
            {                
                MessageBox.Show(this, rm.GetString("FailureWhileProcessingTheJobList") + Ex.Message, "ChrWizard", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Cleared so the next run starts without a stale error.
            ExecuteException = null;
        }

        /// <summary>
        /// Delegate types used with Invoke and for the OnAddMoreFiles event.
        /// </summary>
        public delegate void CallVoidIntFunc(int nPar);
        public delegate void CallVoidVoidFunc();

        /// <summary>
        /// Draws each child's snapshot bitmap at its current location, which makes the sheets
        /// appear to slide while the live controls are hidden; errors while painting are ignored.
        /// </summary>
        private void OnPaint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics G = e.Graphics;

                foreach (Control c in Controls)
                {
                    if (c.Tag is Bitmap)
                    {
                        G.DrawImage(c.Tag as Bitmap, new Rectangle(c.Left, c.Top, (c.Tag as Bitmap).Width, (c.Tag as Bitmap).Height));
                    }
                }
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Disposes the designer container, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: a 557 by 386 transparent, double-buffered control whose Paint event
        /// draws the slide snapshots.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WizardSheetControler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.Name = "WizardSheetControler";
            this.Size = new System.Drawing.Size(557, 386);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.ResumeLayout(false);

        }
    }
}
