/*
 * Menu and toolbar handlers on the main form act on the active file view, which comes from
 * GetActiveControl, or on every FileViewControl hosted in MainTab's tab pages. Most handlers
 * follow the same order: get the active view, check that the sub-view they need exists, show a
 * dialog, then call a converter, an export routine or the view itself, and report any exception in
 * a message box built from resourceManager strings. Import handlers write a .cfd file beside the
 * source file and open it in a new tab through LoadFileInNewTab. Spectrum searches start new
 * ChrReprocess2.exe processes through OpenSearchSpectraFile, passing the logged user's
 * credentials. FileViewToolStripStatus is a plain field bag that carries display settings between
 * the form and a file view.
 */
using System;
using System.IO;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SolbeVo;
using EvtaVan;
using RALRONEX;
using ZedGraph;

namespace ChrReprocess2
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// In the code shown, OnImportConfiguration calls this when no file view is active, so the
		/// user gets a notice instead of nothing happening.
		/// </summary>
		private void ShowNoSelectionAvailableMessageBox()
		{
			MessageBox.Show(this, resourceManager.GetString("FunctionNotAvailable"),
				"ChrReprocess", 
				MessageBoxButtons.OK, 
				MessageBoxIcon.Information);     
		}
        /// <summary>
        /// The user picks an instrument from the config files in the System folder under the
        /// startup path, limited to the logged user's allowed list. That file is stored into the
        /// loaded temporary file, and the view is then flagged as changed and reloaded so it shows
        /// the new configuration.
        /// </summary>
        private void OnImportConfiguration(object sender, EventArgs e)
        {
            FileViewControl Control = GetActiveControl;
            if (Control != null)
            {
                InstrumentSelection OptionDialog = new InstrumentSelection();
                OptionDialog.LoadInstruments(Application.StartupPath + @"\System\", LoggedUser.AllowedConfigFileList, true);
                // Cancelling the instrument dialog leaves the file untouched.
                if (OptionDialog.ShowDialog(this) != DialogResult.OK)
                    return;
                try
                {
                    // A nonzero result from Store counts as failure; throwing sends it down the
                    // same error path as a real exception.
                    if (SolbeVo.ConfigFileContainer.ConfigFileStoreControl.Store(Control.LoadedTmpFile, OptionDialog.GetSelInstrument().Filename) != 0)
                        throw new Exception();

                    // The changed flag is set before the reload, so Reload(true) sees the file as
                    // modified.
                    Control.MarkedAsChanged = true;
                    Control.Reload(true);

                    MessageBox.Show(this, resourceManager.GetString("ConfigFileImportSuccededPart1") + OptionDialog.GetSelInstrument().Filename + resourceManager.GetString("ConfigFileImportSuccededPart2"),
                            "ChrReporcess",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                }
                catch (Exception)
                {
                    // The error message is built inside its own try block, so a failure while
                    // building or showing it is swallowed and the handler itself never throws.
                    try
                    {
                        MessageBox.Show(this, resourceManager.GetString("ConfigFileImportErrorPart1") + OptionDialog.GetSelInstrument().Filename + resourceManager.GetString("ConfigFileImportErrorPart2"),
                            "ChrReporcess",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                    catch (Exception) { }
                }
            }
            else
                ShowNoSelectionAvailableMessageBox();
        }
        /// <summary>
        /// The export dialog is built first so that its SpectraCount shows whether the DAD file has
        /// any spectra to export. With zero spectra the dialog is never shown and only an
        /// information message appears. Nothing runs after the dialog closes, whatever the result.
        /// </summary>
        private void OnConvertSpecToJCampClick(object sender, EventArgs e)
        {
            FileViewControl Control = GetActiveControl;
            if (Control != null)
                if (Control.DADContainerView != null)
                {
                    ExportSpectraDialog ExportSpectraDetailsDialog = new ExportSpectraDialog(Control.LoadedTmpFile, 
                        Control.DADContainerView.DADViewControl.ActiveDADFile,
                        Control.AuditTrailViewControl.DocumentationPart);
                    if (ExportSpectraDetailsDialog.SpectraCount > 0)
                    {
                        if (ExportSpectraDetailsDialog.ShowDialog(this) != DialogResult.OK)
                            return;
                    }
                    else
                        MessageBox.Show(this, resourceManager.GetString("NoExportSpectraAvailable"),
                            "ChrReporcess",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                }
        }

        private void OnBatchWizardClicked(object sender, EventArgs e)
        {
            try
            {
                // Each credential is wrapped in double quotes; spaces become '%' and embedded
                // quotes become \" so each value reaches ChrCalib.exe as a single argument.
                string Args = "";
                Args += "\"" + LoggedUser.Username.Replace(" ", "%").Replace("\"", "\\\"") + "\" ";
                Args += "\"" + LoggedUser.Password.Replace(@" ", @"%").Replace("\"", "\\\"") + @"""";

                // Any failure to start the process, such as a missing ChrCalib.exe, is shown with
                // the exception text.
                System.Diagnostics.Process.Start(Path.Combine(Application.StartupPath, "ChrCalib.exe"), Args);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, 
                    "ChrReprocess",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

        }
        private void OnDisplayLiveHelpClicked(object sender, EventArgs e)
        {
            // The check state is flipped first, and the new state then drives both the views and
            // the stored setting.
            DisplayLiveHelpTSMenuItem.Checked = !DisplayLiveHelpTSMenuItem.Checked;

            // Every control on every tab page is scanned, not only the active tab, so all open
            // file views switch together.
            for (int i = 0; i < MainTab.TabPages.Count; i++)
            {
                foreach (Control Element in MainTab.TabPages[i].Controls)
                {
                    if (Element is FileViewControl)
                    {
                        if (DisplayLiveHelpTSMenuItem.Checked)
                            (Element as FileViewControl).DisplayOnlineHelp();
                        else
                            (Element as FileViewControl).RemoveOnlineHelp();
                    }
                }
            }

            // The setting is saved as a DWORD, 1 when checked and 0 when not, under the name
            // ShowOnlineHelp.
            SetRegDWord("ShowOnlineHelp", DisplayLiveHelpTSMenuItem.Checked ? 1 : 0);
        }
        /// <summary>
        /// Converts a ChromStar 6.x .sli chromatogram to a .cfd file in the same folder and opens
        /// it in a new tab.
        /// </summary>
        private void OnImportSliClicked(object sender, EventArgs e)
        {
            string SavePath;
            bool Convert = true;

            OpenFileDialog OpenDialog = new OpenFileDialog();
            OpenDialog.Filter = "ChromStar 6.x Chromatogram (*.sli)|*.sli";
            if (OpenDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Only the extension changes; for example, a selected file run1.sli in a folder
                // data gives data\run1.cfd.
                SavePath = Path.Combine(Path.GetDirectoryName(OpenDialog.FileName), Path.GetFileNameWithoutExtension(OpenDialog.FileName) + ".cfd");
                if (File.Exists(SavePath))
                {
                    // Answering No skips the conversion but leaves Convert false, so the existing
                    // .cfd file is still opened below.
                    if (MessageBox.Show(this, resourceManager.GetString("ConvertedFileAlreadyExitsPart1") + SavePath + resourceManager.GetString("ConvertedFileAlreadyExitsPart2"),
                        "ChrReprocess",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.No)
                        Convert = false;
                }
                try
                {
                    // The username is passed into the conversion along with the target and source
                    // paths.
                    if (Convert)
                        CFormatConverter.Ch6SLIToChr7(SavePath, OpenDialog.FileName, LoggedUser.Username);
                    
                    // This runs whether or not a conversion happened, so a failed load of an older
                    // .cfd file is reported with the same conversion error text.
                    LoadFileInNewTab(SavePath);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, resourceManager.GetString("ErrorWhileConverting") + ex.Message,
                        "ChrReprocess",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Same flow as the .sli import, but for ChromStar 6.x DAD files; note that this converter
        /// takes the source path first and the target second.
        /// </summary>
        private void OnImportChr6DADClicked(object sender, EventArgs e)
        {
            string SavePath;
            bool Convert = true;

            OpenFileDialog OpenDialog = new OpenFileDialog();
            OpenDialog.Filter = "ChromStar 6.x DAD (*.dad)|*.dad";
            if (OpenDialog.ShowDialog(this) == DialogResult.OK)
            {
                // The output path is the input path with its extension replaced by .cfd, in the
                // same folder.
                SavePath = Path.Combine(Path.GetDirectoryName(OpenDialog.FileName), Path.GetFileNameWithoutExtension(OpenDialog.FileName) + ".cfd");
                if (File.Exists(SavePath))
                {
                    if (MessageBox.Show(this, resourceManager.GetString("ConvertedFileAlreadyExitsPart1") + SavePath + resourceManager.GetString("ConvertedFileAlreadyExitsPart2"),
                        "ChrReprocess",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.No)
                        Convert = false;
                }
                try
                {
                    // When the user declined to overwrite, the existing .cfd file is opened
                    // unchanged.
                    if (Convert)
                        CFormatConverter.Ch6DADToChr7DAD(OpenDialog.FileName, SavePath);
                    
                    LoadFileInNewTab(SavePath);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, resourceManager.GetString("ErrorWhileConverting") + ex.Message,
                        "ChrReprocess",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Exports the active chromatogram either as text through the format converter or as CSV
        /// through the file view. The format is chosen by the extension of the file name the user
        /// picks, not by the filter index.
        /// </summary>
        private void OnExportChromatogramClicked(object sender, EventArgs e)
        {
            FileViewControl Control = GetActiveControl;
            if (Control != null)
                if (Control.ChromatogrammViewControl != null)
                {
                    SaveFileDialog SaveDialog = new SaveFileDialog();
                    SaveDialog.Filter = "Text (*.txt)|*.txt|Comma Seperated Values (*.csv)|*.csv";
                    if (SaveDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        String ext;

                        try
                        {
                            // The extension is upper-cased so .txt, .Txt and .TXT all match the
                            // same case.
                            ext = Path.GetExtension(SaveDialog.FileName).ToUpper();
                            switch (ext)
                            {
                                case ".TXT":
                                    // The text export is given the current UI culture name, so
                                    // number formatting can follow the user's language.
                                    CFormatConverter.ChromatogramToText(Control.LoadedTmpFile, Control.ChromatogrammViewControl.MyChannel, SaveDialog.FileName,
                                        System.Threading.Thread.CurrentThread.CurrentUICulture.Name);
                                    break;
                                case ".CSV":
                                    // An extension that matches neither case writes nothing and
                                    // shows no message.
                                    Control.ExportChromatogrammToCSV(SaveDialog.FileName);
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(this, resourceManager.GetString("ErrorWhileConverting") + ex.Message,
                                "ChrReprocess",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        }
                    }
                }
                else

                    MessageBox.Show(this, resourceManager.GetString("NoChromatogramSelected"),
                        "ChrReprocess",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
        }

        /// <summary>
        /// Exports the active chromatogram's result grid; the extension the user picks selects the
        /// writer.
        /// </summary>
        private void OnExportResultsClicked(object sender, EventArgs e)
        {
            FileViewControl Control = GetActiveControl;
            if (Control != null)
                if (Control.ChromatogrammViewControl != null)
                {
                    SaveFileDialog SaveDialog = new SaveFileDialog();
                    SaveDialog.Filter = "Comma Seperated Values (*.csv)|*.csv|Microsoft Excel (*.xls)|*.xls|Hypertext Markup Language (*.html)|*.html";
                    if (SaveDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        String ext;

                        try
                        {
                            ext = Path.GetExtension(SaveDialog.FileName).ToUpper();
                            switch (ext)
                            {
                                case ".CSV":
                                    // CSV goes through the DataGridView CSV writer.
                                    ExportControl.DGVToCSV(Control.ChromatogrammViewControl.ResultGridView, SaveDialog.FileName);
                                    break;
                                case ".XLS":
                                    // The .xls choice uses the same HTML writer as .html, so the
                                    // file holds HTML content under an .xls name.
                                    ExportControl.DGVToHTML(Control.ChromatogrammViewControl.ResultGridView, SaveDialog.FileName);
                                    break;
                                case ".HTML":
                                    ExportControl.DGVToHTML(Control.ChromatogrammViewControl.ResultGridView, SaveDialog.FileName);
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(this, resourceManager.GetString("ErrorWhileConverting") + ex.Message,
                                "ChrReprocess",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        }
                    }

                }
                else

                    MessageBox.Show(this, resourceManager.GetString("NoChromatogramSelected"),
                        "ChrReprocess",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
        }
        /// <summary>
        /// Only the active view is checked here; the file view does the export and receives the
        /// original sender and event args.
        /// </summary>
        private void OnExportChromAndResultToHTML(object sender, EventArgs e)
        {
            FileViewControl Control = GetActiveControl;
            if (Control != null)                    
                if (Control.ChromatogrammViewControl != null)
                    Control.ExportChromAndResultsToHTML(sender,e);

                else
                    MessageBox.Show(this, resourceManager.GetString("NoChromatogramSelected"),
                        "ChrReprocess",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
        }

        private void OnExportChromatogramToText(object sender, EventArgs e)
        {
            // Text export shares the chromatogram export dialog, which also offers CSV.
            OnExportChromatogramClicked(sender, e);
        }

        /// <summary>
        /// Starts a spectrum search from the spectrum shown in the spectrum view; the search form
        /// is modeless, so several can stay open.
        /// </summary>
        private void OnSearchForRelatedSpectra(object sender, EventArgs e)
        {
            FileViewControl Control = GetActiveControl;
            if (Control != null)
                if (Control.SpecViewControl != null)
                {
                    SearchForSpectraForm SearchSpectraForm = new SearchForSpectraForm();
                    // LocalStartTime is the active DAD file's m_fWStart minus its m_dP0. It is
                    // added to the spectrum data's m_dP0 below; for example, m_fWStart 200 and
                    // m_dP0 190 give 10, and a spectrum m_dP0 of 190 then yields 200.
                    double LocalStartTime = Control.DADContainerView.DADViewControl.ActiveDADFile.m_fWStart - Control.DADContainerView.DADViewControl.ActiveDADFile.m_dP0;
                    SearchSpectraForm.Reference = new SearchForSpectraForm.SearchSpectra(Control.LoadedTmpFile, Control.SpecViewControl.SpectrumTime, Control.SpecViewControl.SpecData,
                        Control.SpecViewControl.DADData.m_dP0 + LocalStartTime, Control.SpecViewControl.DADData.m_dP1, Control.SpecViewControl.DADData.m_dP2, Control.SpecViewControl.DADData.m_dP3, Control.SpecViewControl.DADData.m_dP4);
                    // Files picked in the search results are opened in a new process rather than
                    // in this window.
                    SearchSpectraForm.OnOpenFile += new SearchForSpectraForm.OpenFile(OpenSearchSpectraFile);
                    SearchSpectraForm.Show(this);
                }
        }
        /// <summary>
        /// Opens a search result by starting a new ChrReprocess2.exe with the username, password
        /// and file name as three quoted arguments.
        /// </summary>
        private void OpenSearchSpectraFile(string FileName)
        {
            string args = "";
            try
            {
                // Embedded quotes are escaped as \", but unlike the batch wizard, spaces are kept
                // and only the quotes protect them.
                args += "\"" + LoggedUser.Username.Replace("\"", "\\\"") + "\" ";
                args += "\"" + LoggedUser.Password.Replace("\"", "\\\"") + "\" ";
                args += "\"" + FileName + "\"";

                // Any error while starting the process is swallowed, so a failed open gives the
                // user no feedback.
                System.Diagnostics.Process.Start(Application.StartupPath + @"\ChrReprocess2.exe", args);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Like the spectrum search, but the reference spectrum is cut out of the DAD matrix at the
        /// view's fixed time, and the search form is modal.
        /// </summary>
        private void OnSearchForRelatedDADSpectra(object sender, EventArgs e)
        {
            FileViewControl Control = GetActiveControl;
            if (Control != null)
                if (Control.DADContainerView != null)
                {
                    SearchForSpectraForm SearchSpectraForm = new SearchForSpectraForm();
                    // One value per spectral point, m_nSpecNo in all.
                    float[] SpectrumData = new float[Control.DADContainerView.DADViewControl.ActiveDADFile.m_nSpecNo];
                    // The fixed time is scaled by 60000 and divided by m_nSlirt, then truncated to
                    // int to pick a row; for example, FixTime 2.5 with m_nSlirt 500 gives
                    // 2.5*60000/500 = 300. The row must lie within the first dimension of
                    // m_DADData or the copy below throws.
                    int WoodSlot = (int)(Control.DADContainerView.DADViewControl.FixTime * 60000 / Control.DADContainerView.DADViewControl.ActiveDADFile.m_nSlirt);
                    for (int i = 0; i < Control.DADContainerView.DADViewControl.ActiveDADFile.m_nSpecNo; i++)
                        SpectrumData[i] = Control.DADContainerView.DADViewControl.ActiveDADFile.m_DADData[WoodSlot, i];
                    // The same start-time offset as in OnSearchForRelatedSpectra, here applied to
                    // the active DAD file's own m_dP0.
                    double LocalStartTime = Control.DADContainerView.DADViewControl.ActiveDADFile.m_fWStart - Control.DADContainerView.DADViewControl.ActiveDADFile.m_dP0;
                    SearchSpectraForm.Reference = new SearchForSpectraForm.SearchSpectra(Control.LoadedTmpFile, Control.DADContainerView.DADViewControl.FixTime, SpectrumData,
                        Control.DADContainerView.DADViewControl.ActiveDADFile.m_dP0 + LocalStartTime, Control.DADContainerView.DADViewControl.ActiveDADFile.m_dP1, Control.DADContainerView.DADViewControl.ActiveDADFile.m_dP2, Control.DADContainerView.DADViewControl.ActiveDADFile.m_dP3, Control.DADContainerView.DADViewControl.ActiveDADFile.m_dP4);
                    SearchSpectraForm.OnOpenFile += new SearchForSpectraForm.OpenFile(OpenSearchSpectraFile);
                    SearchSpectraForm.ShowDialog(this);
                }
        }

        /// <summary>
        /// The two scale menu items act as a pair in which exactly one is checked;
        /// OnSpectrumIntensityClicked reads this state.
        /// </summary>
        private void OnSpectrumAutoScaleClicked(object sender, EventArgs e)
        {
            SpectrumAutoScaleTSMenuItem.Checked = true;
            SpectrumCustomScaleTSMenuItem.Checked = false;
        }
        /// <summary>
        /// Selects custom scaling; OnSpectrumIntensityClicked then opens the scaling dialog.
        /// </summary>
        private void OnSpectrumCustomScaleClicked(object sender, EventArgs e)
        {
            SpectrumAutoScaleTSMenuItem.Checked = false;
            SpectrumCustomScaleTSMenuItem.Checked = true;
        }
        /// <summary>
        /// In custom mode the user edits the spectrum's Y range, starting from the current limits.
        /// In auto mode Y goes back to automatic scaling and X is set from m_fWStart to m_fWEnd of
        /// the spectrum data.
        /// </summary>
        private void OnSpectrumIntensityClicked(object sender, EventArgs e)
        {
            FileViewControl Control = GetActiveControl;
            if (Control != null)
                if (Control.SpecViewControl != null)
                {
                    if (SpectrumCustomScaleTSMenuItem.Checked)
                    {
                        // The dialog is prefilled from the current Y axis, so confirming it
                        // unchanged keeps the present range.
                        float MinIntensity = 0;
                        float MaxIntensity = 0;
                        MinIntensity = (float)((Axis)Control.SpecViewControl.SpecView.GraphPane.YAxis).Scale.Min;
                        MaxIntensity = (float)((Axis)Control.SpecViewControl.SpecView.GraphPane.YAxis).Scale.Max;
                        ScalingSetup ScaleSetup = new ScalingSetup();
                        ScaleSetup.MinIntensity = MinIntensity;
                        ScaleSetup.MaxIntensity = MaxIntensity;
                        // Cancelling leaves the axis as it is.
                        if (ScaleSetup.ShowDialog(this) == DialogResult.OK)
                        {
                            ((Axis)Control.SpecViewControl.SpecView.GraphPane.YAxis).Scale.Min = ScaleSetup.MinIntensity;
                            ((Axis)Control.SpecViewControl.SpecView.GraphPane.YAxis).Scale.Max = ScaleSetup.MaxIntensity;
                            // AxisChange makes ZedGraph recompute the axis layout from the new
                            // limits, and Invalidate then forces a redraw; without both the change
                            // would not appear.
                            Control.SpecViewControl.SpecView.GraphPane.AxisChange();
                            Control.SpecViewControl.SpecView.Invalidate();
                        }
                    }
                    else
                    {
                        ((Axis)Control.SpecViewControl.SpecView.GraphPane.YAxis).Scale.MinAuto = true;
                        ((Axis)Control.SpecViewControl.SpecView.GraphPane.YAxis).Scale.MaxAuto = true;
                        ((Axis)Control.SpecViewControl.SpecView.GraphPane.XAxis).Scale.Min = Control.SpecViewControl.DADData.m_fWStart;
                        ((Axis)Control.SpecViewControl.SpecView.GraphPane.XAxis).Scale.Max = Control.SpecViewControl.DADData.m_fWEnd;
                        // The same recompute-and-redraw order is needed after switching back to
                        // automatic scaling.
                        Control.SpecViewControl.SpecView.GraphPane.AxisChange();
                        Control.SpecViewControl.SpecView.Invalidate();
                    }
                }
        }
        /// <summary>
        /// Opens a modeless comparison form seeded with the current spectrum, its DAD data and the
        /// base file name.
        /// </summary>
        private void OnCompareOpenedSpectra(object sender, EventArgs e)
        {
            FileViewControl Control = GetActiveControl;
            if (Control != null)
                if (Control.SpecViewControl != null)
                {
                    CompareSpectraForm SpecMain = new CompareSpectraForm(Control.SpecViewControl.Spectrum, Control.SpecViewControl.DADData, Control.BaseFileName);
                    SpecMain.Show(this);
                }
        }
 
        /// <summary>
        /// Builds a new spectrum container for the DAD view's fixed time and compares it against
        /// the active DAD file.
        /// </summary>
        private void OnCompareSelectedDADSpectrum(object sender, EventArgs e)
        {
            FileViewControl Control = GetActiveControl;
            if (Control != null)
                if (Control.DADContainerView != null)
                {
                    SolbeVo.DADContainer.SpectrumContainer Temp = new SolbeVo.DADContainer.SpectrumContainer();
                    // The reference time is the fixed time in the DAD view, with container index 0
                    // and empty notes.
                    Temp.m_fRefTime = Control.DADContainerView.DADViewControl.FixTime;
                    Temp.m_nRefContainer = 0;
                    Temp.SpectrumNotes = "";
                    CompareSpectraForm SpecMain = new CompareSpectraForm(Temp, Control.DADContainerView.DADViewControl.ActiveDADFile, Control.BaseFileName);
                    SpecMain.Show(this);
                }
        }
        /// <summary>
        /// The series overview opens even with no active view; Currentfile then stays null and is
        /// passed on as null.
        /// </summary>
        private void OnSeriesOverviewClicked(object sender, EventArgs e)
        {
            string Currentfile = null;
            FileViewControl Control = GetActiveControl;
            if (Control != null)
            {
                Currentfile = Control.BaseFileName;
            }

            MultiCalibView.SeriesOverview.SeriesOverview SearchSeriesForm = new MultiCalibView.SeriesOverview.SeriesOverview(Currentfile);
            // Chromatograms picked in the overview open in a new tab of this window, not in a new
            // process.
            SearchSeriesForm.OnOpenChromatogram += new MultiCalibView.SeriesOverview.SeriesOverview.OpenChromatogram(OnOpenSeriesOverviewChromatogram);
            SearchSeriesForm.Show();
        }
        private void OnOpenSeriesOverviewChromatogram(string FileName)
        {
            LoadFileInNewTab(FileName);
        }
        /// <summary>
        /// This and the next two handlers pass method actions to the active view's method view and
        /// do nothing when either one is missing.
        /// </summary>
        private void OnSaveMethodExternally(object sender, EventArgs e)
        {
            FileViewControl Control = GetActiveControl;
            if (Control != null)
                if (Control.CurrentMethodView != null)
                    Control.CurrentMethodView.SaveMethodExtern();
        }
        private void OnLoadEvaluationParameter(object sender, EventArgs e)
        {
            FileViewControl Control = GetActiveControl;
            if (Control != null)
                if (Control.CurrentMethodView != null)
                    Control.CurrentMethodView.LoadEvaluationParameter();
        }
        private void OnSaveIntegrationParameter(object sender, EventArgs e)
        {
            FileViewControl Control = GetActiveControl;
            if (Control != null)
                if (Control.CurrentMethodView != null)
                    Control.CurrentMethodView.SaveIntegrationParameter();
        }
        /// <summary>
        /// Opens the compiled help file in the startup folder, or shows a notice when the file is
        /// missing.
        /// </summary>
        private void OnShowHelp(object sender, EventArgs e)
        {
            string HelpFilePath = Application.StartupPath + @"\ChromStar7.chm";
            if (!File.Exists(HelpFilePath))
                MessageBox.Show(this, resourceManager.GetString("NoHelpFileAvailable"),
                    "ChrReprocess",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Question);
            else
                Help.ShowHelp(this, HelpFilePath);
        }
        /// <summary>
        /// After the user picks a file, it becomes the reference for every chromatogram view in
        /// every tab.
        /// </summary>
        private void OnBrowseForReferenceChromatogram(object sender, EventArgs e)
        {
            OpenChromStarFileDlg OpenDlg = new OpenChromStarFileDlg();
            if (OpenDlg.ShowDialog(this) == DialogResult.OK)
            {
                foreach (TabPage Tab in MainTab.TabPages)
                {
                    // Only the first control of each tab is checked for a file view, unlike the
                    // live help toggle, which scans all controls.
                    if (Tab.Controls.Count > 0)
                        if (Tab.Controls[0] is FileViewControl)
                            foreach (ChromatogrammViewControl ChromCtrl in (Tab.Controls[0] as FileViewControl).ChromatogramViews)
                                ChromCtrl.SetReferenceChromatogram(OpenDlg.OpenDialog.FileName);
                }
                // The display menu item is checked so that the menu matches the newly set
                // reference.
                DisplayReferenceTSMenuItem.Checked = true;
            }
        }
        /// <summary>
        /// Passes the display item's check state to HideChromReference on every chromatogram view
        /// in all tabs.
        /// </summary>
        private void OnDisplayReferenceChromChanged(object sender, EventArgs e)
        {
            foreach (TabPage Tab in MainTab.TabPages)
            {
                if (Tab.Controls.Count > 0)
                    if (Tab.Controls[0] is FileViewControl)
                        foreach (ChromatogrammViewControl ChromCtrl in (Tab.Controls[0] as FileViewControl).ChromatogramViews)
                            ChromCtrl.HideChromReference(DisplayReferenceTSMenuItem.Checked);
            }
        }
        /// <summary>
        /// Copies the menu's check state to the active view, then refreshes the toolbar so it shows
        /// the new state.
        /// </summary>
        private void OnKeepScalingChanged(object sender, EventArgs e)
        {
            FileViewControl Control = GetActiveControl;
            if (Control != null)
            {
                Control.KeepCurrentScalingForNextFile = SCKeepScalingTSMenuItem.Checked;
                UpdateToolBarData();
            }
        }
        /// <summary>
        /// The active view collects and records the audit comment; nothing happens when no view is
        /// active.
        /// </summary>
        private void OnAddAuditTrailComment(object sender, EventArgs e)
        {
            FileViewControl Control = GetActiveControl;
            if (Control != null)
                Control.UserAddAuditComment();
        }

        private void OnShowChromatogramAuditTrail(object sender, EventArgs e)
        {
            FileViewControl Control = GetActiveControl;
            if (Control != null)
                Control.ShowAuditTrail();
        }
        /// <summary>
        /// The recent-analysis list is rebuilt each time the menu opens, so it shows the current
        /// list.
        /// </summary>
        private void OnDropDownOpening(object sender, EventArgs e)
        {
          InsertRecentAnalysisIntoMenu();
        }
        /// <summary>
        /// Logs the module close to the general audit trail with the user, the localized module
        /// name and the stored close reason.
        /// </summary>
        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
          GeneralAuditTrail.ModuleClosed(LoggedUser.Username, resourceManager.GetString("AuditTrailModuleName"), _CloseReason);
        }
		//////////////////////////////////////////////////////////////////////////////
		// database for data transfer with the active fileview controler
		public class FileViewToolStripStatus
		{
			// Constructor
			public FileViewToolStripStatus()
			{
				// The defaults are the standard drawing style, no annotation, no DAD view, both
				// panels and both grids shown, and gradient, peak windows and pinned scale off;
				// FullFilename is not set and stays null.
				ChromStyle = ChromDrawingStyle.Std;
				AnnoStyle = AnnotationStatus.none;
				DADViewStyle = DADView.View.None;
				bShowChromPanel = true;
				bShowResultPanel = true;
				bShowVGrid = true;
				bShowHGrid = true;
                bDisplayGradient = false;
                bDisplayPeakWindows = false;
                bPinScale = false;
			}
			// Definitions
			public enum ChromDrawingStyle {Std,Point,Dash}
			/// <summary>
			/// The lowercase none member is the default the constructor sets.
			/// </summary>
			public enum AnnotationStatus {Nr, Time, Name, none}
			// Member
			public ChromDrawingStyle ChromStyle;
			/// <summary>
			/// Which peak label is drawn: number, time, name or none.
			/// </summary>
			public AnnotationStatus AnnoStyle;
			/// <summary>
			/// DAD view mode taken from DADView.View; None by default.
			/// </summary>
			public DADView.View DADViewStyle;
			/// <summary>
			/// Set true to keep the current scale; false by default.
			/// </summary>
			public bool bPinScale;
			/// <summary>
			/// Chromatogram and result panels are both visible by default.
			/// </summary>
			public bool bShowChromPanel;
			public bool bShowResultPanel;
			/// <summary>
			/// Vertical and horizontal grid lines; both are on by default.
			/// </summary>
			public bool bShowVGrid;
			public bool bShowHGrid;
            /// <summary>
            /// Gradient and peak-window overlays are both off by default.
            /// </summary>
            public bool bDisplayGradient;
            public bool bDisplayPeakWindows;
            /// <summary>
            /// Full path of the file the status belongs to; null until a caller sets it.
            /// </summary>
            public string FullFilename;
		}
	}
}
