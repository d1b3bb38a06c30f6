/*
 * Dialog that plots the signal of one wavelength from a DAD file against time and, on Extract,
 * saves that wavelength's column as a new chromatogram, passing the loaded file name to the save
 * call. The constructor draws the starting wavelength, loads the method stored with the file
 * (saving a new one when loading reports failure), and fills the info labels from the file and
 * from the sample table line whose vial matches the file's injection vial. Each edit of the
 * wavelength box is checked against the file's wavelength range: a valid entry redraws the chart
 * and enables Extract, an invalid one disables it and shows a tooltip. Extract numbers the new
 * channel one above the highest number in the file's chromatogram history.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using SolbeVo;
using SolbeVo.DADContainer;
using SolbeVo.Method;
using SolbeVo.Chromatogramm;
using ZedGraph;
using Label = System.Windows.Forms.Label;

namespace ChrReprocess2
{
    /// <summary>
    /// Opens a DAD file, and extracts a Wavelenth
    /// </summary>
    public class DADChromForm : System.Windows.Forms.Form
    {
        #region Controls
        private System.ComponentModel.IContainer components;
        private GroupBox gbChromInfo;
        private Panel ChromViewPanel;
        private Button buExtract;
        private Button buCancel;
        private TextBox editWave;
        private GroupBox groupBox1;
        private TextBox editWavelength;
        private Label lblFactorValue;
        private Label lblWeightValue;
        private Label lblIntStdValue;
        private Label lblSampleIDValue;
        private Label lblInjectionVialValue;
        private Label lblInfoValue;
        private Label lblLevelValue;
        private Label lblRuntimeValue;
        private Label lblDataPointsValue;
        private Label lblSliceWitdhValue;
        private Label lblInfo;
        private Label lblIntStd;
        private Label lblRuntime;
        private Label lblLevel;
        private Label lblWeight;
        private Label lblFactor;
        private Label lblDataPoints;
        private Label lvlSlicewidth;
        private Label lblInjectionVial;
        private Label lblWavelength;
        private Label lblSampleID;
        private Label lblWavelengthUnit;
        private ToolTip WrongWaveEntry;
        #endregion

        #region General

        /// <summary>
        /// Hold the referenced DAD file
        /// </summary>
        private DADFile DADData;
        /// <summary>
        /// Holds the line in the SampleTable which corresponds to the Injectionvial
        /// </summary>
        private SampleTableLine SampleLine;
        /// <summary>
        /// Hold the reference to the Method beeing used, in the case there is no method, a new one is saved
        /// </summary>
        private MethodContainer Method;

        /// <summary>
        /// Holds the GraphControl
        /// </summary>
        private ZedGraph.ZedGraphControl ChromatogramView;
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DADChromForm));
            this.gbChromInfo = new GroupBox();
            this.editWave = new TextBox();
            this.ChromViewPanel = new Panel();
            this.buExtract = new Button();
            this.buCancel = new Button();
            this.groupBox1 = new GroupBox();
            this.lblWavelengthUnit = new Label();
            this.editWavelength = new TextBox();
            this.lblFactorValue = new Label();
            this.lblWeightValue = new Label();
            this.lblIntStdValue = new Label();
            this.lblSampleIDValue = new Label();
            this.lblInjectionVialValue = new Label();
            this.lblInfoValue = new Label();
            this.lblLevelValue = new Label();
            this.lblRuntimeValue = new Label();
            this.lblDataPointsValue = new Label();
            this.lblSliceWitdhValue = new Label();
            this.lblInfo = new Label();
            this.lblIntStd = new Label();
            this.lblRuntime = new Label();
            this.lblLevel = new Label();
            this.lblWeight = new Label();
            this.lblFactor = new Label();
            this.lblDataPoints = new Label();
            this.lvlSlicewidth = new Label();
            this.lblInjectionVial = new Label();
            this.lblWavelength = new Label();
            this.lblSampleID = new Label();
            this.WrongWaveEntry = new ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            //
            // gbChromInfo
            //
            resources.ApplyResources(this.gbChromInfo, "gbChromInfo");
            this.gbChromInfo.Name = "gbChromInfo";
            this.gbChromInfo.TabStop = false;
            //
            // editWave
            //
            resources.ApplyResources(this.editWave, "editWave");
            this.editWave.Name = "editWave";
            //
            // ChromViewPanel
            //
            resources.ApplyResources(this.ChromViewPanel, "ChromViewPanel");
            this.ChromViewPanel.Name = "ChromViewPanel";
            //
            // buExtract
            //
            resources.ApplyResources(this.buExtract, "buExtract");
            this.buExtract.Name = "buExtract";
            this.buExtract.UseVisualStyleBackColor = true;
            this.buExtract.Click += new System.EventHandler(this.OnClickExtract);
            //
            // buCancel
            //
            resources.ApplyResources(this.buCancel, "buCancel");
            this.buCancel.Name = "buCancel";
            this.buCancel.UseVisualStyleBackColor = true;
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.lblWavelengthUnit);
            this.groupBox1.Controls.Add(this.editWavelength);
            this.groupBox1.Controls.Add(this.lblFactorValue);
            this.groupBox1.Controls.Add(this.lblWeightValue);
            this.groupBox1.Controls.Add(this.lblIntStdValue);
            this.groupBox1.Controls.Add(this.lblSampleIDValue);
            this.groupBox1.Controls.Add(this.lblInjectionVialValue);
            this.groupBox1.Controls.Add(this.lblInfoValue);
            this.groupBox1.Controls.Add(this.lblLevelValue);
            this.groupBox1.Controls.Add(this.lblRuntimeValue);
            this.groupBox1.Controls.Add(this.lblDataPointsValue);
            this.groupBox1.Controls.Add(this.lblSliceWitdhValue);
            this.groupBox1.Controls.Add(this.lblInfo);
            this.groupBox1.Controls.Add(this.lblIntStd);
            this.groupBox1.Controls.Add(this.lblRuntime);
            this.groupBox1.Controls.Add(this.lblLevel);
            this.groupBox1.Controls.Add(this.lblWeight);
            this.groupBox1.Controls.Add(this.lblFactor);
            this.groupBox1.Controls.Add(this.lblDataPoints);
            this.groupBox1.Controls.Add(this.lvlSlicewidth);
            this.groupBox1.Controls.Add(this.lblInjectionVial);
            this.groupBox1.Controls.Add(this.lblWavelength);
            this.groupBox1.Controls.Add(this.lblSampleID);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            //
            // lblWavelengthUnit
            //
            resources.ApplyResources(this.lblWavelengthUnit, "lblWavelengthUnit");
            this.lblWavelengthUnit.Name = "lblWavelengthUnit";
            //
            // editWavelength
            //
            resources.ApplyResources(this.editWavelength, "editWavelength");
            this.editWavelength.Name = "editWavelength";
            this.editWavelength.TextChanged += new System.EventHandler(this.OnTextChanged);
            //
            // lblFactorValue
            //
            resources.ApplyResources(this.lblFactorValue, "lblFactorValue");
            this.lblFactorValue.Name = "lblFactorValue";
            //
            // lblWeightValue
            //
            resources.ApplyResources(this.lblWeightValue, "lblWeightValue");
            this.lblWeightValue.Name = "lblWeightValue";
            //
            // lblIntStdValue
            //
            resources.ApplyResources(this.lblIntStdValue, "lblIntStdValue");
            this.lblIntStdValue.Name = "lblIntStdValue";
            //
            // lblSampleIDValue
            //
            resources.ApplyResources(this.lblSampleIDValue, "lblSampleIDValue");
            this.lblSampleIDValue.Name = "lblSampleIDValue";
            //
            // lblInjectionVialValue
            //
            resources.ApplyResources(this.lblInjectionVialValue, "lblInjectionVialValue");
            this.lblInjectionVialValue.Name = "lblInjectionVialValue";
            //
            // lblInfoValue
            //
            resources.ApplyResources(this.lblInfoValue, "lblInfoValue");
            this.lblInfoValue.Name = "lblInfoValue";
            //
            // lblLevelValue
            //
            resources.ApplyResources(this.lblLevelValue, "lblLevelValue");
            this.lblLevelValue.Name = "lblLevelValue";
            //
            // lblRuntimeValue
            //
            resources.ApplyResources(this.lblRuntimeValue, "lblRuntimeValue");
            this.lblRuntimeValue.Name = "lblRuntimeValue";
            //
            // lblDataPointsValue
            //
            resources.ApplyResources(this.lblDataPointsValue, "lblDataPointsValue");
            this.lblDataPointsValue.Name = "lblDataPointsValue";
            //
            // lblSliceWitdhValue
            //
            resources.ApplyResources(this.lblSliceWitdhValue, "lblSliceWitdhValue");
            this.lblSliceWitdhValue.Name = "lblSliceWitdhValue";
            //
            // lblInfo
            //
            resources.ApplyResources(this.lblInfo, "lblInfo");
            this.lblInfo.Name = "lblInfo";
            //
            // lblIntStd
            //
            resources.ApplyResources(this.lblIntStd, "lblIntStd");
            this.lblIntStd.Name = "lblIntStd";
            //
            // lblRuntime
            //
            resources.ApplyResources(this.lblRuntime, "lblRuntime");
            this.lblRuntime.Name = "lblRuntime";
            //
            // lblLevel
            //
            resources.ApplyResources(this.lblLevel, "lblLevel");
            this.lblLevel.Name = "lblLevel";
            //
            // lblWeight
            //
            resources.ApplyResources(this.lblWeight, "lblWeight");
            this.lblWeight.Name = "lblWeight";
            //
            // lblFactor
            //
            resources.ApplyResources(this.lblFactor, "lblFactor");
            this.lblFactor.Name = "lblFactor";
            //
            // lblDataPoints
            //
            resources.ApplyResources(this.lblDataPoints, "lblDataPoints");
            this.lblDataPoints.Name = "lblDataPoints";
            //
            // lvlSlicewidth
            //
            resources.ApplyResources(this.lvlSlicewidth, "lvlSlicewidth");
            this.lvlSlicewidth.Name = "lvlSlicewidth";
            //
            // lblInjectionVial
            //
            resources.ApplyResources(this.lblInjectionVial, "lblInjectionVial");
            this.lblInjectionVial.Name = "lblInjectionVial";
            //
            // lblWavelength
            //
            resources.ApplyResources(this.lblWavelength, "lblWavelength");
            this.lblWavelength.Name = "lblWavelength";
            //
            // lblSampleID
            //
            resources.ApplyResources(this.lblSampleID, "lblSampleID");
            this.lblSampleID.Name = "lblSampleID";
            //
            // DADChromForm
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.buCancel);
            this.Controls.Add(this.buExtract);
            this.Controls.Add(this.ChromViewPanel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbChromInfo);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DADChromForm";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #region Construction
        /// <summary>
        /// Resource set for the tooltip title and text shown on an invalid wavelength entry.
        /// </summary>
        private ResourceManager rm = new ResourceManager("ChrReprocess2.Strings.Strings", typeof(DADChromForm).Assembly);
        public DADChromForm(DADFile file, float fWaveLenth)
        {
            InitializeComponent();

            DADData = file;

            
            ChromatogramView = CreateGraph();
            ChromatogramView.Dock = DockStyle.Fill;
            ChromatogramView.GraphPane.XAxis.Scale.Min = 0;            
            // Runtime in minutes is point count times slice width in ms divided by 60000; e.g.
            // 6000 points at 100 ms give 10 minutes. The same formula fills the runtime label and
            // places each plotted point.
            ChromatogramView.GraphPane.XAxis.Scale.Max = (DADData.m_nChromNo * DADData.m_nSlirt) / 60000.0f;
            
            ChromViewPanel.Controls.Add(ChromatogramView);            


            // This draws before Method exists, which works because drawing only needs DADData.
            DisplayChromatogam(fWaveLenth);

            WrongWaveEntry.ToolTipTitle = rm.GetString("InvalidWaveEntryToolTipHeader");

            Method = new MethodContainer();
            try
            {
                // A non-zero result from Load is taken as failure: a method with placeholder info
                // and today's date is saved under the file's name; a failed save throws and, like
                // any exception here, is only shown in a message box.
                if (Method.Load(file.GetLoadedFilename()) != 0)
                {
                    Method.Info.Author = "test";
                    Method.Info.Notes = "";
                    Method.Info.UserdefinedName = "";
                    Method.Info.ReportFile = "";
                    Method.Info.DateTime = DateTime.Now.ToShortDateString();

                    if (Method.Save(file.GetLoadedFilename(), true, "test") != 0)
                    {
                        throw new Exception("Cant save a new method");
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            // Setting the text raises OnTextChanged, which checks the starting wavelength, redraws
            // the chart and decides whether Extract is enabled.
            this.editWavelength.Text = fWaveLenth.ToString("N2");
            this.lblSliceWitdhValue.Text = file.m_nSlirt.ToString() + " ms";
            this.lblDataPointsValue.Text = file.m_nChromNo.ToString();
            this.lblRuntimeValue.Text = ((file.m_nChromNo * file.m_nSlirt) / 60000.0f).ToString("N3") + " min";
            this.lblSampleIDValue.Text = file.m_SampleID;
            this.lblInjectionVialValue.Text = file.m_Injection_Vial.ToString();

            // Has to run after the method is loaded, because the lookup searches the method's
            // sample table.
            SampleLine = GetSampleTableLineFromInjectNo((int)file.m_Injection_Vial);
            if (SampleLine != null)
            {
                this.lblIntStdValue.Text = SampleLine.intStd.ToString("N4");
                this.lblWeightValue.Text = SampleLine.Weight.ToString("N4");
                this.lblFactorValue.Text = SampleLine.Factor.ToString("E4");
                this.lblLevelValue.Text = SampleLine.Level.ToString();
                this.lblInfoValue.Text = SampleLine.Info;
            }
            else
            {
                // Without a matching sample line the values show as N/A in red, and Extract later
                // saves default values for factor, weight, intStd and level.
                this.lblIntStdValue.Text = "N/A";
                this.lblIntStdValue.ForeColor = Color.Red;

                this.lblWeightValue.Text = "N/A";
                this.lblWeightValue.ForeColor = Color.Red;

                this.lblFactorValue.Text = "N/A";
                this.lblFactorValue.ForeColor = Color.Red;

                this.lblLevelValue.Text = "N/A";
                this.lblLevelValue.ForeColor = Color.Red;

                this.lblInfoValue.Text = "N/A";
                this.lblInfoValue.ForeColor = Color.Red;
            }
            // Extract closes the dialog with OK unless its click handler resets DialogResult to
            // None; Cancel closes with Cancel.
            this.AcceptButton = buExtract;
            this.AcceptButton.DialogResult = DialogResult.OK;
            this.CancelButton = buCancel;
            this.CancelButton.DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// Creates a nice GraphControl
        /// </summary>
        /// <returns></returns>
        public static ZedGraph.ZedGraphControl CreateGraph()
        {
            // Returns a chart with titles, legend, second axes, frames and fills turned off, fonts
            // and pen widths not scaled with size, and ticks drawn outside only; the Y axis is
            // hidden and the X axis is labeled in minutes.
            ZedGraph.ZedGraphControl control = new ZedGraphControl();

            //no fonts to scale
            control.GraphPane.IsFontsScaled = false;
            control.GraphPane.IsPenWidthScaled = false;

            // Set the titles and axis labels
            control.GraphPane.Title.IsVisible = false;
            control.GraphPane.Legend.IsVisible = false;

            control.GraphPane.Y2Axis.IsVisible = false;
            control.GraphPane.X2Axis.IsVisible = false;

            control.MasterPane.Border.IsVisible = false;
            control.MasterPane.Fill.IsVisible = false;

            control.GraphPane.XAxis.MajorTic.IsOpposite = false;
            control.GraphPane.XAxis.MajorTic.IsInside = false;

            control.GraphPane.XAxis.MinorTic.IsOpposite = false;
            control.GraphPane.XAxis.MinorTic.IsInside = false;

            // Hide Pane frame and background
            control.GraphPane.Fill.IsVisible = false;
            control.GraphPane.Border.IsVisible = false;

            //////////////////////////////////
            //////////// X-Axis //////////////
            // Caption
            control.GraphPane.XAxis.Title.Text = "min";
            control.GraphPane.XAxis.Title.FontSpec.Size = 9;
            control.GraphPane.XAxis.Title.FontSpec.IsBold = true;

            control.GraphPane.XAxis.Scale.FontSpec.Size = 8;
            control.GraphPane.XAxis.TitleLocationOffset = 160;


            //////////////////////////////////
            //////////// Y-Axis //////////////
            control.GraphPane.YAxis.MajorTic.IsOpposite = false;
            control.GraphPane.YAxis.MajorTic.IsInside = false;

            control.GraphPane.YAxis.MajorGrid.IsZeroLine = false;

            control.GraphPane.YAxis.MinorTic.IsOpposite = false;
            control.GraphPane.YAxis.MinorTic.IsInside = false;

            control.GraphPane.YAxis.IsVisible = false;

            return control;
        }
        #endregion

        private void DisplayChromatogam(float fWave)
        {
            // Old curves are cleared first, so a wavelength that maps to a negative index leaves
            // an empty chart instead of the previous trace.
            ChromatogramView.GraphPane.CurveList.Clear();      
            int wave = PeakPurity.WaveFromWaveLength(DADData, fWave);
            if (wave < 0)
                return;

            ZedGraph.LineItem curve;
            ZedGraph.StockPointList list = new ZedGraph.StockPointList();

            for (int z = 0; z < DADData.m_nChromNo; ++z)
            {
                // Row z of the data matrix is one time slice and the column is the wavelength
                // index; row z sits at z times slice width over 60000 minutes, e.g. z = 600 at 100
                // ms lands at 1.0 min.
                list.Add(((DADData.m_nSlirt * z) / 60000.0), DADData.m_DADData[z, wave]);
            }

            curve = ChromatogramView.GraphPane.AddCurve(null, list, Color.Black);
            curve.Line.IsSmooth = true;
            curve.Line.IsAntiAlias = true;
            curve.Symbol.IsVisible = false;

            ChromatogramView.GraphPane.AxisChange();
            ChromatogramView.Invalidate();
        }

        /// <summary>
        /// Returns the first sample table line whose vial matches, or null when there is no method,
        /// no table, no match, or the search throws.
        /// </summary>
        private SampleTableLine GetSampleTableLineFromInjectNo(int nInjectionNo)
        {
            try
            {
                if (Method == null)
                    return null;

                if (Method.SampleTable == null)
                    return null;

                foreach (SampleTableLine d in Method.SampleTable)
                {
                    if (d.Vial_Injection == nInjectionNo)
                    {
                        return d;
                    }
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private void OnTextChanged(object sender, EventArgs e)
        {
            // Any earlier warning is hidden first so it does not stay up once the entry becomes
            // valid.
            this.WrongWaveEntry.Hide(editWavelength);

            float wave;
            // Start is inclusive and end exclusive, so the message shows end minus 1 as the top;
            // e.g. start 190 and end 400 accept values from 190 up to but not including 400 and
            // show "190-399.".
            if ((float.TryParse(editWavelength.Text, out wave)) &&
                (wave >= DADData.m_fWStart) &&
                (wave < DADData.m_fWEnd)
               )
            {
                DisplayChromatogam(wave);
                buExtract.Enabled = true;
            }
            else
            {
                buExtract.Enabled = false;
                this.WrongWaveEntry.Show(rm.GetString("InvalidWaveEntryToolTipText")
                               + DADData.m_fWStart +
                               "-" + (DADData.m_fWEnd - 1) + ".",
                               this.editWavelength);
            }
        }

        /// <summary>
        /// Returns an incremtal number of the next channel,
        /// when the history can not be read it returns 0
        /// </summary>
        /// <returns></returns>
        private int GetIncremetalChannelNo()
        {
            // The result is the largest unAffiliation in the history plus 1: entries 1 and 3 give
            // 4, an empty list gives 1, and a null list gives 0.
            int nIncrementalCount = 0;

            List<FileIOWrapped.cstar_history_entry_wr> list = FileIOWrapped.History(DADData.LoadedFile, FileIOWrapped.CHROMATOGRAMM);

            if (list != null)
            {
                for (int z = 0; z < list.Count; ++z)
                {
                    if (nIncrementalCount < (long)(ulong)list[z].unAffiliation)
                    {
                        nIncrementalCount = (int)(list[z].unAffiliation);
                    }
                }

                // ok now increment the number
                ++nIncrementalCount;
            }            

            return nIncrementalCount;
        }

        private void OnClickExtract(object sender, System.EventArgs e)
        {
            float[] fdata;

            // Extract is enabled only after OnTextChanged accepted this same text, so the parse
            // works on a value already checked against the range.
            float fWave = float.Parse(editWavelength.Text);
            int nIncremenalCount, nWave;

            //incremental Number from 1
            nIncremenalCount = GetIncremetalChannelNo();
            // With a count of 0 nothing is saved, and the button's OK result still closes the
            // dialog.
            if (nIncremenalCount > 0)
            {
                fdata = new float[DADData.m_nChromNo];

                nWave = PeakPurity.WaveFromWaveLength(DADData, fWave);

                for (int z = 0; z < DADData.m_nChromNo; ++z)
                {
                    // Copies the whole column of the chosen wavelength, one value per time slice.
                    fdata[z] = DADData.m_DADData[z, nWave];
                }

                // A null sample ID is replaced by an empty string before it goes to the save call.
                if (DADData.m_SampleID == null)
                {
                    DADData.m_SampleID = "";
                }

                if (SampleLine != null)
                {
                    // Slice width, the file's m_nIMin and m_nIMax, the minute unit, the
                    // wavelength, the new channel number, the injection vial and sample ID go
                    // along with the column data and the loaded file name; the sample line
                    // supplies factor, weight, intStd and level.
                    if (ChromContainerControl.SaveChromato(DADData.m_nSlirt,
                        (float)DADData.m_nIMin, (float)DADData.m_nIMax,
                        "min", fWave, 1,
                        nIncremenalCount, 0.0f, 1.0f,
                        0, (ushort)DADData.m_Injection_Vial,
                        DADData.m_SampleID, SampleLine.Factor, SampleLine.Weight,
                        SampleLine.intStd, SampleLine.Level, 0, fdata, fdata.Length,
                        DADData.LoadedFile, "Test") != 0)
                        {
                            // A non-zero result is a failed save; it is shown and the dialog
                            // stays open.
                            MessageBox.Show("Can not Save ne New Chrom");
                            this.DialogResult = DialogResult.None;
                        }
                }
                else
                    if (ChromContainerControl.SaveChromato(DADData.m_nSlirt,
                        (float)DADData.m_nIMin, (float)DADData.m_nIMax,
                        "min", fWave, 1,
                        nIncremenalCount, 0.0f, 1.0f,
                        0, (ushort)DADData.m_Injection_Vial,
                        DADData.m_SampleID, 1.0f, 0.0f,
                        0.0f, 0, 0, fdata, fdata.Length,
                        DADData.LoadedFile, "Test") != 0)
                {
                    MessageBox.Show("Can not Save ne New Chrom");
                    this.DialogResult = DialogResult.None;
                }
            }
        }
    }
}
