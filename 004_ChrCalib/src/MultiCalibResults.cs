/*
 * Shows per-channel calibration results in tabs and, on save, writes the fitted coefficients and
 * calibration points into the calibration method file. It also re-stores the calibration files'
 * quantification results. The constructor marks every calibration file as used, loads the method
 * for each channel's calculation settings and builds one result view per non-null channel from the
 * same lists the form later saves. Save reloads the method, resets every peak's response, fills in
 * the result data and saves the method. It then clears the method's stored affiliations and, for
 * each calibration file of the active type, stores a temporary copy carrying the results and
 * calibration type.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using SolbeVo;
using SolbeVo.Calibration;
using SolbeVo.Chromatogramm;
using SolbeVo.Method;
using SolbeVo.Peak;
using SolbeVo.PeakDataControl;
using MultiCalibView;

#endregion

namespace ChrCalib
{
    public class MultiCalibResults : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components;

        private TabControl ChannelTab;
        private Button SaveButton;
        private Button AbourtButton;
        /// <summary>
        /// Indexed by channel; an entry stays null for a null channel or when building its view
        /// failed.
        /// </summary>
        private ChannelResultView[] ResultViews;

        /// <summary>
        /// One peak list per channel: ResultData[i][j] maps to method Calc[i].PeakTable[j], and
        /// null marks a channel without results. The same list objects go to the channel views, so
        /// Save writes whatever state they hold when clicked.
        /// </summary>
        private List<MultiCalibPeakResult>[] ResultData;
        /// <summary>
        /// Read only when CalTyp is CALIBRATION_AVERAGE; it refers to the caller's list object.
        /// </summary>
        private List<AverageCalibResults> AverageResults;
        /// <summary>
        /// Read only when CalTyp is CALIBRATION_MULTI; it refers to the caller's list object.
        /// </summary>
        private List<MultiCalibFile> MultiResults;

        /// <summary>
        /// Method name loaded by the constructor and by Save, and overwritten by Save.
        /// </summary>
        private string CalibrationMethod;

        /// <summary>
        /// Compared against the MethodContainer calibration constants, stored in the method and
        /// cast to ushort for chromatogram headers.
        /// </summary>
        private byte CalTyp;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MultiCalibResults));
            ChannelTab = new TabControl();
            SaveButton = new Button();
            AbourtButton = new Button();
            SuspendLayout();
            // 
            // ChannelTab
            // 
            resources.ApplyResources(ChannelTab, "ChannelTab");
            ChannelTab.Name = "ChannelTab";
            ChannelTab.SelectedIndex = 0;
            // 
            // SaveButton
            // 
            resources.ApplyResources(SaveButton, "SaveButton");
            SaveButton.Name = "SaveButton";
            SaveButton.UseVisualStyleBackColor = true;
            SaveButton.Click += OnSaveClicked;
            // 
            // AbourtButton
            // 
            resources.ApplyResources(AbourtButton, "AbourtButton");
            AbourtButton.Name = "AbourtButton";
            AbourtButton.UseVisualStyleBackColor = true;
            AbourtButton.Click += OnCancelClicked;
            // 
            // MultiCalibResults
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(AbourtButton);
            Controls.Add(SaveButton);
            Controls.Add(ChannelTab);
            Name = "MultiCalibResults";
            SizeGripStyle = SizeGripStyle.Show;
            ResumeLayout(false);
        }

        #endregion

        private ResourceManager rm = new ResourceManager("ChrCalib.Strings.Strings", typeof(MultiCalibResults).Assembly);

        /// <summary>
        /// Konstructor
        /// </summary>
        /// <param name="Results">the Results</param>
        public MultiCalibResults(List<MultiCalibPeakResult>[] Results, string CalibMethod, byte CalTyp,
            ref List<AverageCalibResults> CalibAverageFiles, ref List<MultiCalibFile> CalibMultiFiles)
        {
            // Must run first so ChannelTab exists before channel pages are added.
            InitializeComponent();
            MethodContainer TempMethod = new MethodContainer();
            AverageResults = CalibAverageFiles;
            MultiResults = CalibMultiFiles;
            // Same length as Results so view index equals channel index, even though null channels
            // get no tab.
            ResultViews = new ChannelResultView[Results.Length];
            this.CalTyp = CalTyp;
            CalibrationMethod = CalibMethod;
            ResultData = Results;

            // Every inclusion flag starts true, so each view opens with all files in the fit; for
            // example, 3 peaks with 4 files each gives 12 true flags.
            for (int i = 0; i < Results.Length; ++i)
            {
                if (Results[i] != null)
                {
                    for (int j = 0; j < Results[i].Count; ++j)
                    {
                        for (int k = 0; k < Results[i][j].UsedFilesForCalc.Length; ++k)
                        {
                            Results[i][j].UsedFilesForCalc[k] = true;
                        }
                    }
                }
            }

            // The method supplies each channel's CalcBase and CalcMethod; a non-zero return aborts
            // construction before any tab exists.
            int RetInt = TempMethod.Load(CalibrationMethod);
            if (RetInt != 0)
            {
                throw new Exception(rm.GetString("CanNotLoadCalibrationMethodPart1") + CalibrationMethod + rm.GetString("CanNotLoadCalibrationMethodPart2"));
            }

            for (int i = 0; i < Results.Length; ++i)
            {
                if (Results[i] != null)
                {
                    // A failure while building one channel's page shows a warning and skips only
                    // that channel; the other channels still get tabs.
                    try
                    {
                        TabPage TempPage = new TabPage();
                        TempPage.BackColor = System.Drawing.Color.White;
                        // Tab numbering is 1-based, so channel index 0 is labelled with suffix "
                        // 1".
                        TempPage.Text = rm.GetString("Channel") + " " + (i + 1).ToString();
                        ResultViews[i] = new ChannelResultView(ref Results[i], CalTyp, ref AverageResults, i, TempMethod.Calc[i].CalcBase, TempMethod.Calc[i].CalcMethod);
                        ResultViews[i].Dock = DockStyle.Fill;
                        TempPage.Controls.Add(ResultViews[i]);
                        TempPage.Controls[TempPage.Controls.Count - 1].Dock = DockStyle.Fill;
                        ChannelTab.Controls.Add(TempPage);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, rm.GetString("NoPeakDataAvaiblePart1") + (i + 1).ToString() + rm.GetString("NoPeakDataAvaiblePart2"), "ChrCalib", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }

        private void OnCancelClicked(object sender, EventArgs e)
        {
            // Cancel is reported to the caller and nothing is written.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void OnSaveClicked(object sender, EventArgs e)
        {            
     
            // A fresh load, so the saved method combines the file's current contents with this
            // form's results.
            MethodContainer TempMethod = new MethodContainer();

            int RetInt = TempMethod.Load(CalibrationMethod);
            if (RetInt != 0)
            {
                throw new Exception(rm.GetString("CanNotLoadCalibrationMethodPart1") + CalibrationMethod + rm.GetString("CanNotLoadCalibrationMethodPart2"));
            }

            // Every peak of every channel first loses its stored points and gets response [0, 1,
            // 0, 0]. Peaks without result data are saved with that default.
            for (int i = 0; i < TempMethod.Calc.Count; ++i)
            {
                for (int j = 0; j < TempMethod.Calc[i].PeakTable.Count; ++j)
                {
                    TempMethod.Calc[i].PeakTable[j].CalibPeakResults = null;
                    TempMethod.Calc[i].PeakTable[j].response = new List<float>();
                    TempMethod.Calc[i].PeakTable[j].response.Add(0.0f);
                    TempMethod.Calc[i].PeakTable[j].response.Add(1.0f);
                    TempMethod.Calc[i].PeakTable[j].response.Add(0.0f);
                    TempMethod.Calc[i].PeakTable[j].response.Add(0.0f);
                }
            }

            // Writes rely on alignment: ResultData[i][j] goes to Calc[i].PeakTable[j], and K0..K3
            // fill response slots 0..3 in order.
            for (int i = 0; i < ResultData.Length; ++i)
            {
                if (ResultData[i] != null)
                {
                    for (int j = 0; j < ResultData[i].Count; ++j)
                    {
                        TempMethod.Calc[i].PeakTable[j].response[0] = ResultData[i][j].K0;
                        TempMethod.Calc[i].PeakTable[j].response[1] = ResultData[i][j].K1;
                        TempMethod.Calc[i].PeakTable[j].response[2] = ResultData[i][j].K2;
                        TempMethod.Calc[i].PeakTable[j].response[3] = ResultData[i][j].K3;
                        // Calibration points are stored only when amounts exist; with no amounts
                        // the peak keeps only its coefficients and CalibPeakResults stays null.
                        if (ResultData[i][j].Amount.Length > 0)
                        {
                            TempMethod.Calc[i].PeakTable[j].CalibPeakResults = new CalculationPeakTableLineMultiCalibData();
                            TempMethod.Calc[i].PeakTable[j].CalibPeakResults.Amount = ResultData[i][j].Amount;
                            TempMethod.Calc[i].PeakTable[j].CalibPeakResults.AreaHight = ResultData[i][j].AreaHight;
                            TempMethod.Calc[i].PeakTable[j].CalibPeakResults.FileName = ResultData[i][j].FileName;
                            TempMethod.Calc[i].PeakTable[j].CalibPeakResults.RetTime = ResultData[i][j].RetTime;
                            TempMethod.Calc[i].PeakTable[j].CalibPeakResults.UsedFilesForCalc = ResultData[i][j].UsedFilesForCalc;
                            TempMethod.Calc[i].PeakTable[j].CalibPeakResults.C0 = ResultData[i][j].C0;
                            TempMethod.Calc[i].PeakTable[j].CalibPeakResults.C1 = ResultData[i][j].C1;
                            TempMethod.Calc[i].PeakTable[j].CalibPeakResults.C2 = ResultData[i][j].C2;
                        }
                    }
                }
            }

            // The calibration type is set before saving so the method file records the mode.
            TempMethod.Calibration = CalTyp;
            RetInt = TempMethod.Save(CalibrationMethod, true, "MultiCalib");
            if (RetInt != 0)
            {
                throw new Exception(rm.GetString("CanNotSaveCalibrationMethodPart1") + CalibrationMethod + rm.GetString("CanNotSaveCalibrationMethodPart2"));
            }

            // Maps each calibration file path to its per-channel results; Dictionary.Add throws if
            // the same path appears twice.
            Dictionary<string, List<ResultEntry>[]> TempQuantResults = new Dictionary<string, List<ResultEntry>[]>();
            // Any other CalTyp leaves the map empty, so after the cleanup below no file is
            // processed.
            if (CalTyp == MethodContainer.CALIBRATION_AVERAGE)
            {
                for (int i = 0; i < AverageResults.Count; ++i)
                {
                    TempQuantResults.Add(AverageResults[i].FileName, AverageResults[i].FileResults);
                }
            }
            else if (CalTyp == MethodContainer.CALIBRATION_MULTI)
            {
                for (int i = 0; i < MultiResults.Count; ++i)
                {
                    TempQuantResults.Add(MultiResults[i].CalibFile, MultiResults[i].FileResults);
                }
            }

            
            //store the calib data
            // clean up the old data
            CalibDataStorer.CleanAffiliation(CalibrationMethod);

            //now strore the new ones
            foreach(KeyValuePair<string, List<ResultEntry>[]> TempKayValue in TempQuantResults)
            {
                if (TempKayValue.Key != null)
                {
                    // The copy keeps the original file name inside the temp folder; for example,
                    // data/std1.chr becomes std1.chr under the temp path.
                    string TempPath = Path.Combine(Path.GetTempPath(), Path.GetFileName(TempKayValue.Key));
                    if (File.Exists(TempPath))
                    {
                        try
                        {
                            File.Delete(TempPath);
                        }
                        catch (Exception ex)
                        {
                            // If a leftover copy cannot be deleted, a unique temp file is used
                            // instead; the overwriting copy below replaces the empty file that
                            // GetTempFileName creates.
                            TempPath = Path.GetTempFileName();
                        }
                    }

                    File.Copy(TempKayValue.Key, TempPath, true);
                    try
                    {
                        if (TempKayValue.Value != null)
                        {
                            // Results are saved per channel with 1-based channel numbers (i + 1),
                            // and null channels are skipped.
                            PeakDataContainer TempContainer = new PeakDataContainer(TempPath, "");
                            for (int i = 0; i < TempKayValue.Value.Length; ++i)
                            {
                                if (TempKayValue.Value[i] != null)
                                {
                                    TempContainer.SaveResult(TempKayValue.Value[i], i + 1, "Calib");
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure while writing results ends the save for this file and every
                        // later one.
                        throw;
                    }
                    // Now mark the temp file with the calibration type
                    ChromContainerControl.SetChromHeaderCalibTyp(TempPath, (ushort)CalTyp);
                    // and reset the calibration type of the original
                    ChromContainerControl.SetChromHeaderCalibTyp(TempKayValue.Key, (ushort)MethodContainer.CALIBRATION_NONE);
                    // Called only after the copy holds the results and the calibration type, and
                    // before the copy is deleted below.
                    CalibDataStorer.StoreAffiliation(TempPath, CalibrationMethod);
                    try
                    {
                        // A failed delete is ignored so the save still completes.
                        File.Delete(TempPath);
                    }
                    catch (Exception ex)
                    {
                    }
                }
            }

            // The form is hidden first so the confirmation appears without the results window
            // behind it, and OK is then returned to the caller.
            Hide();
            MessageBox.Show(this, rm.GetString("CalibrationComplete"), "ChrCalib", MessageBoxButtons.OK, MessageBoxIcon.Information);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
