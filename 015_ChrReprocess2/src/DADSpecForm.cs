/*
 * Shows one spectrum from a DAD file at a chosen time and saves it back to that file as a spectrum
 * record. The constructor builds the graph, draws the spectrum at the given time, fills labels
 * from the file's header fields and binds the Extract and Cancel buttons to the dialog result.
 * Editing the time text checks it against the run length, redraws, and enables Extract only while
 * the time is valid. Extract takes the next affiliation number from the file's spectrum history
 * and writes a SpectrumContainer holding _fFixTime and the note text.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using ZedGraph;

using DADView;

using SolbeVo;
using SolbeVo.DADContainer;
using SolbeVo.Method;

#endregion

namespace ChrReprocess2
{
        /// <summary>
        /// Extrakcja widm - aktualnie tylko z widma.
        /// </summary>
        public class DADSpecForm : System.Windows.Forms.Form
        {

            #region InitializeComponent

                private System.Windows.Forms.GroupBox gbData;
                private System.Windows.Forms.Button buExtract;
                private System.Windows.Forms.Button buCancel;
                private System.Windows.Forms.Label lblSampleID;
                private System.Windows.Forms.Label lblResolution;
                private System.Windows.Forms.Label lblInjectionVial;
                private System.Windows.Forms.Label lblWavePoints;
                private System.Windows.Forms.Label lblEndWave;
                private System.Windows.Forms.Label lblStartWave;
                private System.Windows.Forms.Label lblTime;
                private System.Windows.Forms.Label lblP0;
                private System.Windows.Forms.Label lblP4;
                private System.Windows.Forms.Label lblP3;
                private System.Windows.Forms.Label lblP2;
                private System.Windows.Forms.Label lblP1;
                private System.Windows.Forms.Label lblStartWaveValue;
                private System.Windows.Forms.Label lblResolutionValue;
                private System.Windows.Forms.Label lblDataPointValue;
                private System.Windows.Forms.Label lblSampleIDValue;
                private System.Windows.Forms.Label lblInjectVialValue;
                private System.Windows.Forms.TextBox editTime;
                private System.Windows.Forms.Label lblEndWaveValue;
                private System.Windows.Forms.Label lblP4Value;
                private System.Windows.Forms.Label lblP3Value;
                private System.Windows.Forms.Label lblP2Value;
                private System.Windows.Forms.Label lblP1Value;
                private System.Windows.Forms.Label lblP0Value;
                private System.Windows.Forms.Label lblTimeUnit;
                private System.Windows.Forms.Panel SpecViewPanel;

                private System.Windows.Forms.ToolTip WrongTimeToolTip;

                private System.Windows.Forms.GroupBox NotesGB;

                private System.Windows.Forms.RichTextBox SpectrumNotesRTB;

                private System.ComponentModel.IContainer components;

                /// <summary>
                /// Disposes the designer's component container, which owns WrongTimeToolTip, before
                /// the base form releases its controls.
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

                /// <summary>
                /// Designer layout: sizes and texts come from the form's resources, and the single
                /// WrongTimeToolTip carries a resource tooltip for every control. It wires
                /// editTime.TextChanged and buExtract.Click. buCancel gets no handler and closes
                /// the form only through CancelButton.
                /// </summary>
                private void InitializeComponent()
                {
                    this.components = new System.ComponentModel.Container();
                    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DADSpecForm));
                    this.SpecViewPanel = new System.Windows.Forms.Panel();
                    this.gbData = new System.Windows.Forms.GroupBox();
                    this.lblTimeUnit = new System.Windows.Forms.Label();
                    this.editTime = new System.Windows.Forms.TextBox();
                    this.lblEndWaveValue = new System.Windows.Forms.Label();
                    this.lblP4Value = new System.Windows.Forms.Label();
                    this.lblP3Value = new System.Windows.Forms.Label();
                    this.lblP2Value = new System.Windows.Forms.Label();
                    this.lblP1Value = new System.Windows.Forms.Label();
                    this.lblP0Value = new System.Windows.Forms.Label();
                    this.lblStartWaveValue = new System.Windows.Forms.Label();
                    this.lblResolutionValue = new System.Windows.Forms.Label();
                    this.lblDataPointValue = new System.Windows.Forms.Label();
                    this.lblSampleIDValue = new System.Windows.Forms.Label();
                    this.lblInjectVialValue = new System.Windows.Forms.Label();
                    this.lblP4 = new System.Windows.Forms.Label();
                    this.lblP3 = new System.Windows.Forms.Label();
                    this.lblP2 = new System.Windows.Forms.Label();
                    this.lblP1 = new System.Windows.Forms.Label();
                    this.lblP0 = new System.Windows.Forms.Label();
                    this.lblSampleID = new System.Windows.Forms.Label();
                    this.lblResolution = new System.Windows.Forms.Label();
                    this.lblInjectionVial = new System.Windows.Forms.Label();
                    this.lblWavePoints = new System.Windows.Forms.Label();
                    this.lblEndWave = new System.Windows.Forms.Label();
                    this.lblStartWave = new System.Windows.Forms.Label();
                    this.lblTime = new System.Windows.Forms.Label();
                    this.buExtract = new System.Windows.Forms.Button();
                    this.buCancel = new System.Windows.Forms.Button();
                    this.WrongTimeToolTip = new System.Windows.Forms.ToolTip(this.components);
                    this.NotesGB = new System.Windows.Forms.GroupBox();
                    this.SpectrumNotesRTB = new System.Windows.Forms.RichTextBox();
                    this.gbData.SuspendLayout();
                    this.NotesGB.SuspendLayout();
                    this.SuspendLayout();
                    // 
                    // SpecViewPanel
                    // 
                    resources.ApplyResources(this.SpecViewPanel, "SpecViewPanel");
                    this.SpecViewPanel.Name = "SpecViewPanel";
                    this.WrongTimeToolTip.SetToolTip(this.SpecViewPanel, resources.GetString("SpecViewPanel.ToolTip"));
                    // 
                    // gbData
                    // 
                    resources.ApplyResources(this.gbData, "gbData");
                    this.gbData.Controls.Add(this.lblTimeUnit);
                    this.gbData.Controls.Add(this.editTime);
                    this.gbData.Controls.Add(this.lblEndWaveValue);
                    this.gbData.Controls.Add(this.lblP4Value);
                    this.gbData.Controls.Add(this.lblP3Value);
                    this.gbData.Controls.Add(this.lblP2Value);
                    this.gbData.Controls.Add(this.lblP1Value);
                    this.gbData.Controls.Add(this.lblP0Value);
                    this.gbData.Controls.Add(this.lblStartWaveValue);
                    this.gbData.Controls.Add(this.lblResolutionValue);
                    this.gbData.Controls.Add(this.lblDataPointValue);
                    this.gbData.Controls.Add(this.lblSampleIDValue);
                    this.gbData.Controls.Add(this.lblInjectVialValue);
                    this.gbData.Controls.Add(this.lblP4);
                    this.gbData.Controls.Add(this.lblP3);
                    this.gbData.Controls.Add(this.lblP2);
                    this.gbData.Controls.Add(this.lblP1);
                    this.gbData.Controls.Add(this.lblP0);
                    this.gbData.Controls.Add(this.lblSampleID);
                    this.gbData.Controls.Add(this.lblResolution);
                    this.gbData.Controls.Add(this.lblInjectionVial);
                    this.gbData.Controls.Add(this.lblWavePoints);
                    this.gbData.Controls.Add(this.lblEndWave);
                    this.gbData.Controls.Add(this.lblStartWave);
                    this.gbData.Controls.Add(this.lblTime);
                    this.gbData.Name = "gbData";
                    this.gbData.TabStop = false;
                    this.WrongTimeToolTip.SetToolTip(this.gbData, resources.GetString("gbData.ToolTip"));
                    // 
                    // lblTimeUnit
                    // 
                    resources.ApplyResources(this.lblTimeUnit, "lblTimeUnit");
                    this.lblTimeUnit.Name = "lblTimeUnit";
                    this.WrongTimeToolTip.SetToolTip(this.lblTimeUnit, resources.GetString("lblTimeUnit.ToolTip"));
                    // 
                    // editTime
                    // 
                    resources.ApplyResources(this.editTime, "editTime");
                    this.editTime.Name = "editTime";
                    this.WrongTimeToolTip.SetToolTip(this.editTime, resources.GetString("editTime.ToolTip"));
                    this.editTime.TextChanged += new System.EventHandler(this.OnTimeTextChanged);
                    // 
                    // lblEndWaveValue
                    // 
                    resources.ApplyResources(this.lblEndWaveValue, "lblEndWaveValue");
                    this.lblEndWaveValue.Name = "lblEndWaveValue";
                    this.WrongTimeToolTip.SetToolTip(this.lblEndWaveValue, resources.GetString("lblEndWaveValue.ToolTip"));
                    // 
                    // lblP4Value
                    // 
                    resources.ApplyResources(this.lblP4Value, "lblP4Value");
                    this.lblP4Value.Name = "lblP4Value";
                    this.WrongTimeToolTip.SetToolTip(this.lblP4Value, resources.GetString("lblP4Value.ToolTip"));
                    // 
                    // lblP3Value
                    // 
                    resources.ApplyResources(this.lblP3Value, "lblP3Value");
                    this.lblP3Value.Name = "lblP3Value";
                    this.WrongTimeToolTip.SetToolTip(this.lblP3Value, resources.GetString("lblP3Value.ToolTip"));
                    // 
                    // lblP2Value
                    // 
                    resources.ApplyResources(this.lblP2Value, "lblP2Value");
                    this.lblP2Value.Name = "lblP2Value";
                    this.WrongTimeToolTip.SetToolTip(this.lblP2Value, resources.GetString("lblP2Value.ToolTip"));
                    // 
                    // lblP1Value
                    // 
                    resources.ApplyResources(this.lblP1Value, "lblP1Value");
                    this.lblP1Value.Name = "lblP1Value";
                    this.WrongTimeToolTip.SetToolTip(this.lblP1Value, resources.GetString("lblP1Value.ToolTip"));
                    // 
                    // lblP0Value
                    // 
                    resources.ApplyResources(this.lblP0Value, "lblP0Value");
                    this.lblP0Value.Name = "lblP0Value";
                    this.WrongTimeToolTip.SetToolTip(this.lblP0Value, resources.GetString("lblP0Value.ToolTip"));
                    // 
                    // lblStartWaveValue
                    // 
                    resources.ApplyResources(this.lblStartWaveValue, "lblStartWaveValue");
                    this.lblStartWaveValue.Name = "lblStartWaveValue";
                    this.WrongTimeToolTip.SetToolTip(this.lblStartWaveValue, resources.GetString("lblStartWaveValue.ToolTip"));
                    // 
                    // lblResolutionValue
                    // 
                    resources.ApplyResources(this.lblResolutionValue, "lblResolutionValue");
                    this.lblResolutionValue.Name = "lblResolutionValue";
                    this.WrongTimeToolTip.SetToolTip(this.lblResolutionValue, resources.GetString("lblResolutionValue.ToolTip"));
                    // 
                    // lblDataPointValue
                    // 
                    resources.ApplyResources(this.lblDataPointValue, "lblDataPointValue");
                    this.lblDataPointValue.Name = "lblDataPointValue";
                    this.WrongTimeToolTip.SetToolTip(this.lblDataPointValue, resources.GetString("lblDataPointValue.ToolTip"));
                    // 
                    // lblSampleIDValue
                    // 
                    resources.ApplyResources(this.lblSampleIDValue, "lblSampleIDValue");
                    this.lblSampleIDValue.Name = "lblSampleIDValue";
                    this.WrongTimeToolTip.SetToolTip(this.lblSampleIDValue, resources.GetString("lblSampleIDValue.ToolTip"));
                    // 
                    // lblInjectVialValue
                    // 
                    resources.ApplyResources(this.lblInjectVialValue, "lblInjectVialValue");
                    this.lblInjectVialValue.Name = "lblInjectVialValue";
                    this.WrongTimeToolTip.SetToolTip(this.lblInjectVialValue, resources.GetString("lblInjectVialValue.ToolTip"));
                    // 
                    // lblP4
                    // 
                    resources.ApplyResources(this.lblP4, "lblP4");
                    this.lblP4.Name = "lblP4";
                    this.WrongTimeToolTip.SetToolTip(this.lblP4, resources.GetString("lblP4.ToolTip"));
                    // 
                    // lblP3
                    // 
                    resources.ApplyResources(this.lblP3, "lblP3");
                    this.lblP3.Name = "lblP3";
                    this.WrongTimeToolTip.SetToolTip(this.lblP3, resources.GetString("lblP3.ToolTip"));
                    // 
                    // lblP2
                    // 
                    resources.ApplyResources(this.lblP2, "lblP2");
                    this.lblP2.Name = "lblP2";
                    this.WrongTimeToolTip.SetToolTip(this.lblP2, resources.GetString("lblP2.ToolTip"));
                    // 
                    // lblP1
                    // 
                    resources.ApplyResources(this.lblP1, "lblP1");
                    this.lblP1.Name = "lblP1";
                    this.WrongTimeToolTip.SetToolTip(this.lblP1, resources.GetString("lblP1.ToolTip"));
                    // 
                    // lblP0
                    // 
                    resources.ApplyResources(this.lblP0, "lblP0");
                    this.lblP0.Name = "lblP0";
                    this.WrongTimeToolTip.SetToolTip(this.lblP0, resources.GetString("lblP0.ToolTip"));
                    // 
                    // lblSampleID
                    // 
                    resources.ApplyResources(this.lblSampleID, "lblSampleID");
                    this.lblSampleID.Name = "lblSampleID";
                    this.WrongTimeToolTip.SetToolTip(this.lblSampleID, resources.GetString("lblSampleID.ToolTip"));
                    // 
                    // lblResolution
                    // 
                    resources.ApplyResources(this.lblResolution, "lblResolution");
                    this.lblResolution.Name = "lblResolution";
                    this.WrongTimeToolTip.SetToolTip(this.lblResolution, resources.GetString("lblResolution.ToolTip"));
                    // 
                    // lblInjectionVial
                    // 
                    resources.ApplyResources(this.lblInjectionVial, "lblInjectionVial");
                    this.lblInjectionVial.Name = "lblInjectionVial";
                    this.WrongTimeToolTip.SetToolTip(this.lblInjectionVial, resources.GetString("lblInjectionVial.ToolTip"));
                    // 
                    // lblWavePoints
                    // 
                    resources.ApplyResources(this.lblWavePoints, "lblWavePoints");
                    this.lblWavePoints.Name = "lblWavePoints";
                    this.WrongTimeToolTip.SetToolTip(this.lblWavePoints, resources.GetString("lblWavePoints.ToolTip"));
                    // 
                    // lblEndWave
                    // 
                    resources.ApplyResources(this.lblEndWave, "lblEndWave");
                    this.lblEndWave.Name = "lblEndWave";
                    this.WrongTimeToolTip.SetToolTip(this.lblEndWave, resources.GetString("lblEndWave.ToolTip"));
                    // 
                    // lblStartWave
                    // 
                    resources.ApplyResources(this.lblStartWave, "lblStartWave");
                    this.lblStartWave.Name = "lblStartWave";
                    this.WrongTimeToolTip.SetToolTip(this.lblStartWave, resources.GetString("lblStartWave.ToolTip"));
                    // 
                    // lblTime
                    // 
                    resources.ApplyResources(this.lblTime, "lblTime");
                    this.lblTime.Name = "lblTime";
                    this.WrongTimeToolTip.SetToolTip(this.lblTime, resources.GetString("lblTime.ToolTip"));
                    // 
                    // buExtract
                    // 
                    resources.ApplyResources(this.buExtract, "buExtract");
                    this.buExtract.Name = "buExtract";
                    this.WrongTimeToolTip.SetToolTip(this.buExtract, resources.GetString("buExtract.ToolTip"));
                    this.buExtract.UseVisualStyleBackColor = true;
                    this.buExtract.Click += new System.EventHandler(this.OnClickDADExtract);
                    // 
                    // buCancel
                    // 
                    resources.ApplyResources(this.buCancel, "buCancel");
                    this.buCancel.Name = "buCancel";
                    this.WrongTimeToolTip.SetToolTip(this.buCancel, resources.GetString("buCancel.ToolTip"));
                    this.buCancel.UseVisualStyleBackColor = true;
                    // 
                    // NotesGB
                    // 
                    resources.ApplyResources(this.NotesGB, "NotesGB");
                    this.NotesGB.Controls.Add(this.SpectrumNotesRTB);
                    this.NotesGB.Name = "NotesGB";
                    this.NotesGB.TabStop = false;
                    this.WrongTimeToolTip.SetToolTip(this.NotesGB, resources.GetString("NotesGB.ToolTip"));
                    // 
                    // SpectrumNotesRTB
                    // 
                    resources.ApplyResources(this.SpectrumNotesRTB, "SpectrumNotesRTB");
                    this.SpectrumNotesRTB.AutoWordSelection = true;
                    this.SpectrumNotesRTB.Name = "SpectrumNotesRTB";
                    this.WrongTimeToolTip.SetToolTip(this.SpectrumNotesRTB, resources.GetString("SpectrumNotesRTB.ToolTip"));
                    // 
                    // DADSpecForm
                    // 
                    resources.ApplyResources(this, "$this");
                    this.AutoScaleMode = AutoScaleMode.Font;
                    this.Controls.Add(this.NotesGB);
                    this.Controls.Add(this.buCancel);
                    this.Controls.Add(this.buExtract);
                    this.Controls.Add(this.gbData);
                    this.Controls.Add(this.SpecViewPanel);
                    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
                    this.MaximizeBox = false;
                    this.MinimizeBox = false;
                    this.Name = "DADSpecForm";
                    this.WrongTimeToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
                    this.gbData.ResumeLayout(false);
                    this.gbData.PerformLayout();
                    this.NotesGB.ResumeLayout(false);
                    this.ResumeLayout(false);
                }
            #endregion

            #region Variables
                /// <summary>
                /// Loads the tooltip strings from the assembly that holds DADChromForm.
                /// </summary>
                private System.Resources.ResourceManager rm = new System.Resources.ResourceManager("ChrReprocess2.Strings.Strings", typeof(DADChromForm).Assembly);
                private DADFile DADData;
                /// <summary>
                /// The time that was last accepted. OnTimeTextChanged sets it, and
                /// OnClickDADExtract stores it as the spectrum's reference time.
                /// </summary>
                float _fFixTime = 0;

                ZedGraphControl SpectrumView;
                private MethodContainer _MethodReference;
            #endregion
            public DADSpecForm(DADFile file,
                float fTime,
                MethodContainer m)
            {
                InitializeComponent();
                this.DADData = file;
                _fFixTime = fTime;
                _MethodReference = m;
                /// create graph
                ///
                SpectrumView = DADChromForm.CreateGraph();
                // The graph fills SpecViewPanel, so the panel's designer size sets the plot area.
                SpectrumView.Dock = System.Windows.Forms.DockStyle.Fill;
                SpecViewPanel.Controls.Add(SpectrumView);
                ((ZedGraph.Label)SpectrumView.GraphPane.XAxis.Title).Text = "nm";
                /// Show spectra
                /// 
                DisplaySpectra(_fFixTime);

                // The tooltip title is set before editTime.Text is assigned below. That assignment
                // raises TextChanged, which can show the tooltip right away.
                WrongTimeToolTip.ToolTipTitle = rm.GetString("InvalidWaveEntryToolTipHeader");

                ///write data data    
                {
                    // Setting the text runs OnTimeTextChanged, so the entered time is checked and
                    // the spectrum drawn a second time.
                    editTime.Text = fTime.ToString();

                    lblDataPointValue.Text = file.m_nSpecNo.ToString();
                    lblEndWaveValue.Text = file.m_fWEnd.ToString() + " nm";
                    lblInjectVialValue.Text = file.m_Injection_Vial.ToString();
                    // The P0–P4 values are shown in scientific notation with four decimals, e.g.
                    // 0.000123 becomes "1.2300E-004".
                    lblP0Value.Text = file.m_dP0.ToString("E4");
                    lblP1Value.Text = file.m_dP1.ToString("E4");
                    lblP2Value.Text = file.m_dP2.ToString("E4");
                    lblP3Value.Text = file.m_dP3.ToString("E4");
                    lblP4Value.Text = file.m_dP4.ToString("E4");
                    lblResolutionValue.Text = file.m_fResolution.ToString();
                    lblSampleIDValue.Text = file.m_SampleID;
                    lblStartWaveValue.Text = file.m_fWStart.ToString() + " nm";
                }

                // Extract and Cancel set the dialog result. The form closes with OK after
                // OnClickDADExtract returns, or with Cancel on Escape or the Cancel button.
                this.AcceptButton = buExtract;
                this.AcceptButton.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.CancelButton = buCancel;
                this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                
            }

            /// <summary>
            /// Validates the typed time in minutes against 0 ≤ t &lt; m_nSlirt·m_nChromNo/60000.
            /// With m_nSlirt 500 and m_nChromNo 1200 the limit is 10.00, so 9.99 is accepted and 10
            /// is rejected. This bound keeps the row index in DisplaySpectra below m_nChromNo.
            /// </summary>
            private void OnTimeTextChanged(object sender, EventArgs e)
            {
                // Clears any earlier warning first, so a valid entry does not leave a stale
                // tooltip on screen.
                WrongTimeToolTip.Hide(editTime);
                float Retval = 0;
                if (float.TryParse(editTime.Text, out Retval)
                    && Retval >= 0
                    && Retval < (DADData.m_nSlirt * DADData.m_nChromNo / 60000f))
                {
                    _fFixTime = Retval;
                    DisplaySpectra(_fFixTime);
                    buExtract.Enabled = true;
                }
                else
                {
                    buExtract.Enabled = false;
                    // The message ends with the allowed range at two decimals, e.g. "… 0-10.00.".
                    WrongTimeToolTip.Show(rm.GetString("InvalidWaveEntryToolTipText") + " 0-" + ((DADData.m_nSlirt * DADData.m_nChromNo / 60000f)).ToString("N2") + ".", editTime);
                }
                
            }

            /// <summary>
            /// Replaces the plotted curve with the spectrum row nearest below fTime. The x values
            /// are diode wavelengths and the y values are absorbances from m_DADData.
            /// </summary>
            private void DisplaySpectra(float fTime)
            {
                StockPointList spec_list = new StockPointList();
                // Clearing first leaves only one spectrum on the pane after each redraw.
                SpectrumView.GraphPane.CurveList.Clear();

                LineItem myCurve;

                // Converts minutes to a row index by truncation, e.g. fTime 2.5 with m_nSlirt 500
                // gives row 300.
                int spec_no = (int)(fTime * 60000 / DADData.m_nSlirt);
                        
                for (int i = 0; i < DADData.m_nSpecNo; ++i)
                {
                    // One point per diode: x comes from GetWaveFromDiode and y from m_DADData[row,
                    // diode].
                    spec_list.Add(new PointPair(DADView.PlotObj.GetWaveFromDiode(DADData, i), DADData.m_DADData[spec_no, i]));
                }

                myCurve = SpectrumView.GraphPane.AddCurve(null, spec_list, Color.Black);
                myCurve.Symbol.IsVisible = false;
                myCurve.Line.IsAntiAlias = true;
                myCurve.Line.IsSmooth = true;

                // Without a method the axis spans the first to last diode wavelength. With a
                // method it uses the method's DAD range.
                if (_MethodReference == null)
                {
                    SpectrumView.GraphPane.XAxis.Scale.Min = DADView.PlotObj.GetWaveFromDiode(DADData, 0);
                    SpectrumView.GraphPane.XAxis.Scale.Max = DADView.PlotObj.GetWaveFromDiode(DADData, DADData.m_nSpecNo - 1);
                }
                else
                {
                    SpectrumView.GraphPane.XAxis.Scale.Min = _MethodReference.DADConfig.RangeMin;
                    SpectrumView.GraphPane.XAxis.Scale.Max = _MethodReference.DADConfig.RangeMax;
                }

                // AxisChange recalculates the scale after the limits change, and Invalidate
                // repaints the control.
                SpectrumView.GraphPane.AxisChange();
                SpectrumView.Invalidate();
            }

            /// <summary>
            /// Builds a spectrum record from the accepted time and notes and writes it to the
            /// loaded file under the next affiliation number.
            /// </summary>
            private void OnClickDADExtract(object sender, EventArgs e)
            {
                int incr = GetIncremetalAfflNo();
                SpectrumContainer retVal = new SpectrumContainer();

                retVal.m_fRefTime = _fFixTime;
                retVal.m_nRefContainer = 0;

                retVal.SpectrumNotes = this.SpectrumNotesRTB.Text;

                // Write returns nonzero on failure. That throws here, so the form's OK result is
                // never applied.
                if (retVal.Write(DADData.LoadedFile, incr, "test") != 0)
                    throw new Exception("Cant save Spectrum");
            }

            /// <summary>
            /// Returns one more than the largest affiliation in the file's spectrum history. For
            /// example, affiliations {0, 2} give 3. An empty history gives 0, which is then raised
            /// to 1. If History returns null, the result stays -1.
            /// </summary>
            private int GetIncremetalAfflNo()
            {
                int retval = -1;

                /// get Affiliation
                List<FileIOWrapped.cstar_history_entry_wr> rch = 
                    FileIOWrapped.History(DADData.LoadedFile, FileIOWrapped.SPECTRUM);
                if (rch != null)
                {
                    for (int i = 0; i < rch.Count; ++i)
                        if (retval < (long)rch[i].unAffiliation)
                            retval = (int)rch[i].unAffiliation;
                    retval++;

                    /// dla pozyskanych widm w przypadku XP1-XP3 
                    /// zawsze pobierane jest widmo 0!
                    /// 
                    if (retval == 0)
                        retval++;
                }

                return retval;
            }
        }
}
