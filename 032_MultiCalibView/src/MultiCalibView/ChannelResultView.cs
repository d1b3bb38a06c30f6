#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using SolbeVo.Calibration;
using SolbeVo.Method;

#endregion

namespace MultiCalibView
{
    /// <summary>
    /// Form to view all results from the calibration experiment
    /// </summary>
    public partial class ChannelResultView : UserControl
    {
        #region OpenIncludesFile

        /// <summary>
        /// Receives the full stored file name, not the shortened name shown in the grid.
        /// </summary>
        public delegate void OpenIncludesFile(string IncludesFileName);

        #endregion

        private IContainer components;

        /// <summary>
        /// Kept so that excluding points or changing the forced zero refits with the order last
        /// picked.
        /// </summary>
        private int nCurrentOrder = 1;
        // Column index of the check box column
        private int nEnableBoxColumnIndex = 4;

        private readonly ResourceManager rm = new ResourceManager("MultiCalibView.Strings.Strings", typeof(ChannelResultView).Assembly);

        /// <summary>
        /// initializes a new instance of the ChannelResultView class.
        /// </summary>
        /// <param name="Res">The MultiCalibPeakResults to be displayed</param>
        /// <param name="CalTyp">The Typ of the calibration</param>
        /// <param name="CalibFiles">List of results of the single calibration files</param>
        /// <param name="nChannelIndex">Index of the channel</param>
        /// <param name="nCalcBase">Calculation Base</param>
        /// <param name="nCalculationMetod">Calculation metod(INTERNAL_STANDARD, ...)</param>
        public ChannelResultView(ref List<MultiCalibPeakResult> Res, byte CalTyp, ref List<AverageCalibResults> CalibFiles, int nChannelIndex, int nCalcBase,
            int nCalculationMetod)
        {
            InitializeComponent();
            this.nChannelIndex = nChannelIndex;
            this.AverageResults = CalibFiles;
            this.CalTyp = CalTyp;
            // ResultData and AverageResults hold the caller's list objects, so every recalculated
            // peak written back into them changes the caller's data as well.
            this.ResultData = Res;
            this._nCalculationMetod = nCalculationMetod;
            if (CalTyp == MethodContainer.CALIBRATION_MULTI)
            {
                View = new MultiCalibView();
                ResponseGB.Hide();
                AverageStatisticsGB.Hide();
                ZoomCB.Hide();
            }
            else
            {
                // The C0, C1 and C2 label colours are passed in so the chart lines match the
                // figures shown.
                View = new AverageCalibView(lvlAverageC0Value.ForeColor, lvlAverageC1Value.ForeColor, lvlAverageC2Value.ForeColor);
                SetTypAverage();
            }
            FillPeakComboBox();
            FillCalibData();
            View.Dock = DockStyle.Fill;
            MultiCalibViewPanel.Controls.Add(View);
            View.SetResultData(Res);
            View.DoubleClick += View_DoubleClick;
            View.OnSelectionChanged += View_OnSelectionChanged;

            // Order 1 matches FirstOrderCheckB being checked by default.
            nCurrentOrder = 1;
            UpdateStatisticsAndCoefficians(false);
            bIsReadOnly = false;
            // Captions need View to exist, and the IS suffix below is appended to them, so this
            // must run after the view is created and before that step.
            if (nCalcBase == Calculation.AREA)
                SetCaptionsArea();
            else
                SetCaptionHeight();
            if (nCalculationMetod == Calculation.INTERNAL_STANDARD)
            {
                // The ratio caption goes on the axis that carries area or height. For example
                // "Area" becomes "Area /\nArea(IS)".
                if (CalTyp != MethodContainer.CALIBRATION_MULTI)
                    View.YCaption = View.YCaption + " /\n" + View.YCaption + "(IS)";
                else
                    View.XCaption = View.XCaption + " /\n" + View.XCaption + "(IS)";
                PeakDataDGV.Columns[3].HeaderText = PeakDataDGV.Columns[3].HeaderText + " /\n" + PeakDataDGV.Columns[3].HeaderText + "(IS)";
            }
            ChangePeak();
        }

        #region Events

        public event OpenIncludesFile OnOpenIncludesFile;

        #endregion

        private void SetCaptionsArea()
        {
            // The area/height column moves left by nCoulumOffset. With offset 0 it is column 3.
            PeakDataDGV.Columns[3 - nCoulumOffset].HeaderText = rm.GetString("AreaHeightColumnCaptionArea");
            View.XCaption = rm.GetString("CalibViewCaptionArea");
            View.YCaption = rm.GetString("CalibViewCaptionAmount");
            if (View is AverageCalibView)
                View.YCaption = View.XCaption;
        }

        private void SetCaptionHeight()
        {
            PeakDataDGV.Columns[3 - nCoulumOffset].HeaderText = rm.GetString("AreaHeightColumnCaptionHeight");
            View.XCaption = rm.GetString("CalibViewCaptionHeight");
            View.YCaption = rm.GetString("CalibViewCaptionAmount");
            if (View is AverageCalibView)
                View.YCaption = View.XCaption;
        }

        private void SetTypAverage()
        {
            InversCB.Hide();
            OrderGB.Hide();
            CoeffiGB.Hide();
            StatisticsGB.Hide();
            ZeroableCB.Hide();
            ZeroValue.Hide();
            // Response takes the order group's place, the statistics go 3 px below it, and zoom 10
            // px below those.
            ResponseGB.Location = OrderGB.Location;
            AverageStatisticsGB.Location = new Point(ResponseGB.Location.X, ResponseGB.Location.Y + ResponseGB.Height + 3);
            ZoomCB.Location = new Point(AverageStatisticsGB.Location.X, AverageStatisticsGB.Location.Y + AverageStatisticsGB.Height + 10);
        }


        /// <summary>
        /// Calls from the CalibView if the selection of the user has changed
        /// </summary>
        /// <param name="nIndex">The index row to be selected</param>
        /// <param name="Amount">Amount of the selected value(not used)</param>
        /// <param name="AreaHeigt">The area/height value of the selected peak</param>
        private void View_OnSelectionChanged(int nIndex, float Amount, float AreaHeigt)
        {
            try
            {
                // All rows are cleared first, so nIndex -1 leaves nothing selected.
                for (int i = 0; i < PeakDataDGV.Rows.Count; i++)
                    PeakDataDGV.Rows[i].Selected = false;
                if (nIndex != -1)
                    foreach (DataGridViewRow r in PeakDataDGV.Rows)
                    {
                        // nIndex is 0-based and the No column is 1-based, so index 2 matches the
                        // row showing "3".
                        if ((string)r.Cells[0].Value == (nIndex + 1).ToString())
                        {
                            r.Selected = true;
                            break;
                        }
                    }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Fills the PeakComboBox with all available peaks
        /// </summary>
        public void FillPeakComboBox()
        {
            foreach (MultiCalibPeakResult Res in ResultData)
            {
                // Peaks without sample points are left out, so a combo box index can differ from
                // the ResultData index. That is why peaks are looked up by name.
                if (Res.Amount.Length > 0)
                    PeakCB.Items.Add(Res.PeakName);
            }
            try
            {
                // Setting SelectedIndex raises OnPeakChange, so ChangePeak already runs here. With
                // no peaks the exception is swallowed and nSelectedPeak stays 0.
                PeakCB.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
            }
            try
            {
                //find the current peak
                nSelectedPeak = 0;
                for (int i = 0; i < ResultData.Count; i++)
                    if (ResultData[i].PeakName == (string)PeakCB.SelectedItem)
                    {
                        nSelectedPeak = i;
                        break;
                    }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Loads the calibration data into the DataGridView
        /// </summary>
        public void FillCalibData()
        {
            int i = 0;
            PeakDataDGV.Rows.Clear();
            if (nSelectedPeak >= ResultData.Count)
                return;
            for (int j = 0; j < ResultData[nSelectedPeak].Amount.Length; j++)
            {
                PeakDataDGV.Rows.Add();
                PeakDataDGV[0, PeakDataDGV.Rows.Count - 1].Value = (++i).ToString();
                PeakDataDGV[1, PeakDataDGV.Rows.Count - 1].Value = ResultData[nSelectedPeak].RetTime[j].ToString("N3");
                // The Amount column is filled only when there is no column offset.
                if (nCoulumOffset == 0)
                    PeakDataDGV[2, PeakDataDGV.Rows.Count - 1].Value = ResultData[nSelectedPeak].Amount[j].ToString();
                PeakDataDGV[3 - nCoulumOffset, PeakDataDGV.Rows.Count - 1].Value = ResultData[nSelectedPeak].AreaHight[j].ToString();
                ((DataGridViewCheckBoxCell)PeakDataDGV[nEnableBoxColumnIndex, PeakDataDGV.Rows.Count - 1]).Value = ResultData[nSelectedPeak].UsedFilesForCalc[j];
                // Only the bare name is shown. The full path stays in ResultData.FileName for
                // opening the file.
                PeakDataDGV[5 - nCoulumOffset, PeakDataDGV.Rows.Count - 1].Value = Path.GetFileNameWithoutExtension(ResultData[nSelectedPeak].FileName[j]);
            }
        }

        /// <summary>
        /// Called when the user clicks on a cell in the DataGridView
        /// </summary>
        private void OnCellClicked(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == nEnableBoxColumnIndex && e.RowIndex >= 0 && !bIsReadOnly)
            {
                // The check box column and the grid are read-only, so the value is toggled here by
                // hand. bIsReadOnly blocks this after ApplyReadOnly.
                PeakDataDGV[e.ColumnIndex, e.RowIndex].Value = !(bool)PeakDataDGV[e.ColumnIndex, e.RowIndex].Value;
                if (CalTyp == MethodContainer.CALIBRATION_MULTI)
                    RecalcOrder(nCurrentOrder);
                else
                    RecalcAverage();
            }
        }

        /// <summary>
        /// Called if the first order of the calibration is selected from the user
        /// </summary>
        private void OnFirstOrderClicked(object sender, EventArgs e)
        {
            //refresh the data
            RecalcOrder(1);
            // RecalcOrder uses its argument, not this field, so the field is set afterwards.
            nCurrentOrder = 1;
        }

        /// <summary>
        /// Called if the second order of the calibration is selected from the user
        /// </summary>
        private void OnSecoundOrderClicked(object sender, EventArgs e)
        {
            //refresh the data
            RecalcOrder(2);
            nCurrentOrder = 2;
        }

        /// <summary>
        /// Called if the third order of the calibration is selected from the user
        /// </summary>
        private void OnThridOrderClicked(object sender, EventArgs e)
        {
            //refresh the data
            RecalcOrder(3);
            nCurrentOrder = 3;
        }

        /// <summary>
        /// Recalculates the calibration curve for the specified order
        /// </summary>
        /// <param name="nOrder">The order - 1 = first order, 2 = second order(combined with first), 3 = just second order</param>
        private void RecalcOrder(int nOrder)
        {
            //refresh the data
            MultiCalibPeakResult calNewRes = ResultData[nSelectedPeak];
            for (int i = 0; i < PeakDataDGV.Rows.Count; i++)
            {
                // The No column holds the 1-based index into the peak's arrays, so it is parsed
                // back rather than using the row index. The grid check boxes are copied into
                // UsedFilesForCalc before every refit, so the grid decides which points are
                // excluded.
                calNewRes.UsedFilesForCalc[int.Parse((string)PeakDataDGV[0, i].Value) - 1] = (bool)PeakDataDGV[nEnableBoxColumnIndex, i].Value;
            }
            try
            {
                // ZeroValue is parsed on every refit, even with forced zero off. Text that does
                // not parse shows the message and leaves the stored result as it was.
                Calibrator.RecalculationUNPoly(ref calNewRes, nOrder, calNewRes.UsedFilesForCalc, ZeroableCB.Checked, Single.Parse(ZeroValue.Text));
                // The calculator takes the result by ref, so it is stored back into the list
                // before the view is refreshed.
                ResultData[nSelectedPeak] = calNewRes;
                View.SetResultData(ResultData);
                UpdateView();
                UpdateStatisticsAndCoefficians(false);
            }
            catch (FormatException er)
            {
                MessageBox.Show(this, "The Zerable value is not valid");
            }
        }

        /// <summary>
        /// Recalculates the calibration a new an update the data
        /// </summary>
        private void RecalcAverage()
        {
            try
            {
                //refresh the data
                MultiCalibPeakResult calNewRes = ResultData[nSelectedPeak];
                for (int i = 0; i < PeakDataDGV.Rows.Count; i++)
                {
                    calNewRes.UsedFilesForCalc[int.Parse((string)PeakDataDGV[0, i].Value) - 1] = (bool)PeakDataDGV[nEnableBoxColumnIndex, i].Value;
                }
                Calibrator.ReCalculateAverage(ref AverageResults, ref calNewRes, nChannelIndex);
                ResultData[nSelectedPeak] = calNewRes;
                View.SetResultData(ResultData);
                UpdateView();
                UpdateStatisticsAndCoefficians(false);
            }
            catch (Exception e)
            {
                MessageBox.Show(this, "Average recalculation failed.");
            }
        }

        /// <summary>
        /// Called if the calibration is recalculated and the different statistics must be updated
        /// </summary>
        private void UpdateView()
        {
            View.SetPeakIndex(nSelectedPeak);
            View.CalculateViewData();
            View.Invalidate();
        }

        /// <summary>
        /// Update the statistics(c-factor, corr, response, ..) and the coefficients(k0,k1, ..)
        /// </summary>
        /// <param name="UnZoom"></param>
        private void UpdateStatisticsAndCoefficians(bool UnZoom)
        {
            K0ValueLabl.Text = ResultData[nSelectedPeak].K0.ToString();
            K1ValueLabel.Text = ResultData[nSelectedPeak].K1.ToString();
            K2ValueLabel.Text = ResultData[nSelectedPeak].K2.ToString();
            K3ValueLabel.Text = ResultData[nSelectedPeak].K3.ToString();

            C1ValueLabel.Text = ResultData[nSelectedPeak].C1.ToString();
            C3ValueLabel.Text = ResultData[nSelectedPeak].C2.ToString();

            // K1 in E4, e.g. 0.0012345 shows as "1.2345E-003".
            ResponstValueLabel.Text = ResultData[nSelectedPeak].K1.ToString("E4");

            if (_nCalculationMetod == Calculation.INTERNAL_STANDARD)
            {
                lvlAverageC0Value.Text = ResultData[nSelectedPeak].C0.ToString("N6");
            }
            else // not IS
            {
                // Without internal standard, values above 0.09 get one decimal and smaller ones
                // three. In an English culture 1234.56 shows as "1,234.6" and 0.0456 as "0.046".
                if (ResultData[nSelectedPeak].C0 > 0.09)
                    lvlAverageC0Value.Text = ResultData[nSelectedPeak].C0.ToString("N1");
                else
                    lvlAverageC0Value.Text = ResultData[nSelectedPeak].C0.ToString("N3");
            }

            if (ResultData[nSelectedPeak].C1 > 0.09)
                lvlAverageC1Value.Text = ResultData[nSelectedPeak].C1.ToString("N1");
            else
                lvlAverageC1Value.Text = ResultData[nSelectedPeak].C1.ToString("N3");
            // Relative value as a percentage of C0, e.g. C1 0.5 and C0 20 give "2.50 %". This is
            // floating-point division, so a zero C0 gives an infinite or NaN text, not an
            // exception.
            lvlAverageC1ValuePercent.Text = (ResultData[nSelectedPeak].C1 * 100f / ResultData[nSelectedPeak].C0).ToString("N2") + " %";
            if (ResultData[nSelectedPeak].C2 > 0.09)
                lvlAverageC2Value.Text = ResultData[nSelectedPeak].C2.ToString("N1");
            else
                lvlAverageC2Value.Text = ResultData[nSelectedPeak].C2.ToString("N3");
            lvlAverageC2ValuePercent.Text = (ResultData[nSelectedPeak].C2 * 100f / ResultData[nSelectedPeak].C0).ToString("N2") + " %";

            // Only a peak change unzooms. Unchecking raises OnZoomChange, which zooms out.
            if (UnZoom)
                ZoomCB.Checked = false;
        }

        /// <summary>
        /// Called if the value of the zerable option has changed
        /// </summary>
        private void ZeroableChange(object sender, EventArgs e)
        {
            // The box is editable only with forced zero on, and the curve is refitted at once.
            ZeroValue.Enabled = ZeroableCB.Checked;
            RecalcOrder(nCurrentOrder);
        }

        /// <summary>
        /// Called if the zeroable must be changed
        /// </summary>
        private void OnZeroableTextChanged(object sender, EventArgs e)
        {
            try
            {
                // Runs on every keystroke, so each intermediate text triggers a refit or the
                // format message.
                RecalcOrder(nCurrentOrder);
            }
            catch (Exception er)
            {
            }
        }

        /// <summary>
        /// Called if the peak is changed by the user
        /// </summary>
        private void OnPeakChange(object sender, EventArgs e)
        {
            ChangePeak();
        }

        /// <summary>
        /// Called if the selected peak has changed
        /// </summary>
        private void ChangePeak()
        {
            // If no peak name matches, the first peak is used.
            nSelectedPeak = 0;
            for (int i = 0; i < ResultData.Count; i++)
                if (ResultData[i].PeakName == (string)PeakCB.SelectedItem)
                {
                    nSelectedPeak = i;
                    break;
                }
            UpdateStatisticsAndCoefficians(true);
            FillCalibData();
            if (View != null)
                View.SetPeakIndex(nSelectedPeak);
        }

        /// <summary>
        /// Sets the user control to read only mode
        /// </summary>
        public void ApplyReadOnly()
        {
            ZeroableCB.Hide();
            ZeroValue.Hide();
            OrderGB.Hide();
            PeakDataDGV.ReadOnly = true;
            bIsReadOnly = true;
            // CoeffiGB moves up into OrderGB's place, and StatisticsGB moves by the same distance
            // to keep its spacing.
            int d = CoeffiGB.Location.Y - OrderGB.Location.Y;
            CoeffiGB.Location = new Point(CoeffiGB.Location.X, CoeffiGB.Location.Y - d);
            StatisticsGB.Location = new Point(StatisticsGB.Location.X, StatisticsGB.Location.Y - d);
        }

        /// <summary>
        /// Called if the user clicked on a row with the left mouse button two times
        /// </summary>
        private void OnCellDClicked(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A header double-click gives row -1. The resulting exception is swallowed.
                int selIndex = int.Parse((string)PeakDataDGV[0, e.RowIndex].Value) - 1;
                if (OnOpenIncludesFile != null)
                    OnOpenIncludesFile(ResultData[nSelectedPeak].FileName[selIndex]);
            }
            catch (Exception er)
            {
                //error
            }
        }

        /// <summary>
        /// A double-click on the chart opens the file of each row currently selected, and chart
        /// clicks drive that selection.
        /// </summary>
        private void View_DoubleClick(object sender, EventArgs e)
        {
            for (int i = 0; i < PeakDataDGV.Rows.Count; i++)
            {
                if (PeakDataDGV.Rows[i].Selected)
                    OnCellDClicked(PeakDataDGV, new DataGridViewCellEventArgs(0, i));
            }
        }

        #region Zoom for Average

        private void OnZoomChange(object sender, EventArgs e)
        {
            if (View is AverageCalibView)
            {
                if (ZoomCB.Checked)
                    ((AverageCalibView)View).ZoomIn();
                else
                    ((AverageCalibView)View).ZoomOut();
            }
        }

        #endregion

        #region Multi Inverse Axes

        private void OnInverseAxesChange(object sender, EventArgs e)
        {
            if (View is MultiCalibView)
            {
                // The captions are swapped together with the axes so each label stays on its data.
                string dummy = View.XCaption;
                View.XCaption = View.YCaption;
                View.YCaption = dummy;
                ((MultiCalibView)View).InverseAxes = InversCB.Checked;
            }
        }

        #endregion
    }
}
