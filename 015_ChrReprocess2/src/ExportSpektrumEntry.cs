/*
 * Shows one spectrum from a DAD file, taken at a given time, as a bare thumbnail plot in one row
 * of an export list, with a save checkbox, an editable file name and an extension picker. The
 * constructor sets up the controls, plots the spectrum through SetupSpectrum, and then sets the x
 * range from the first and last diode wavelengths. Callers read the user's choices back through
 * CanSave, FileName and Extension.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using ZedGraph;
using Label = System.Windows.Forms.Label;
using System.Drawing.Drawing2D;
using System.Resources;

using SolbeVo;
using SolbeVo.DADContainer;
using DADView;

#endregion

namespace ChrReprocess2
{
    public class ExportSpektrumEntry : UserControl
    {
        //********************************************************************
        // Globals
        //********************************************************************

        #region Globals
        private IContainer components;
        private ZedGraphControl SpecGraph;
        private TextBox ExportFileNameEB;
        private ComboBox ExportExtenstionCB;
        private Label SpecNameLBL;
        private Label label2;
        private Label label3;
        private CheckBox SaveCB;
        private PictureBox ExportArrowPB;

        /// <summary>
        /// Supplies the localized "SpectrumLegend" prefix for the curve label built in
        /// SetupSpectrum.
        /// </summary>
        private ResourceManager rm = new ResourceManager("ChrReprocess2.Strings.Strings", typeof(FileViewControl).Assembly);
        #endregion Globals

        //********************************************************************
        //****************    Construction Destruction    ********************
        //********************************************************************

        public ExportSpektrumEntry(string name, float fRefTime, DADFile DAD, string SpectrumNotes)
        {
            InitializeComponent();
            SpecNameLBL.Text = name;
            SaveCB.Checked = true;
            // The export file name starts as the spectrum name, and the user can edit it.
            ExportFileNameEB.Text = name;
            // Index 0 is ".jdx", the only item InitializeComponent adds, so Extension has a
            // selection from the start.
            ExportExtenstionCB.SelectedIndex = 0;

            // Hides the borders, fills, axes, legend and title so that only the curve on a white
            // chart shows in the small 89x66 graph area.
            SpecGraph.BackColor = Color.Transparent;
            SpecGraph.BorderStyle = BorderStyle.None;
            SpecGraph.MasterPane.Fill.IsVisible = false;
            SpecGraph.MasterPane.Border.IsVisible = false;
            SpecGraph.GraphPane.Fill.IsVisible = false;
            SpecGraph.GraphPane.Border.IsVisible = false;
            SpecGraph.GraphPane.Chart.Fill.Color = Color.White;
            SpecGraph.GraphPane.Chart.Border.IsAntiAlias = false;
            SpecGraph.GraphPane.XAxis.IsVisible = false;
            SpecGraph.GraphPane.YAxis.IsVisible = false;
            SpecGraph.GraphPane.X2Axis.IsVisible = false;
            SpecGraph.GraphPane.Y2Axis.IsVisible = false;
            SpecGraph.GraphPane.XAxis.IsAxisSegmentVisible = false;
            SpecGraph.GraphPane.Legend.IsVisible = false;
            SpecGraph.GraphPane.Title.IsVisible = false;

            SetupSpectrum(fRefTime, DAD, Color.Black);

            // The x range runs from diode 0 to diode m_nSpecNo - 1 and is set after the curve
            // exists; AxisChange then recalculates the scale from these limits.
            SpecGraph.GraphPane.XAxis.Scale.Min = PlotObj.GetWaveFromDiode(DAD, 0);
            SpecGraph.GraphPane.XAxis.Scale.Max = PlotObj.GetWaveFromDiode(DAD, DAD.m_nSpecNo - 1);

            SpecGraph.AxisChange();

            if (SpectrumNotes != null)
            {
                // Notes longer than 48 characters keep their first 45 characters plus "...", so a
                // 60-character note becomes 48 characters, shown on a second line under the name.
                if (SpectrumNotes.Length > 48)
                    SpectrumNotes = SpectrumNotes.Substring(0, 45) + "...";
                SpecNameLBL.Text += "\n" + SpectrumNotes;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new Container();
            this.SpecGraph = new ZedGraphControl();
            this.ExportFileNameEB = new TextBox();
            this.ExportExtenstionCB = new ComboBox();
            this.SpecNameLBL = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.SaveCB = new CheckBox();
            this.ExportArrowPB = new PictureBox();
            ((ISupportInitialize)(this.ExportArrowPB)).BeginInit();
            this.SuspendLayout();
            // 
            // SpecGraph
            // 
            this.SpecGraph.EnableCostumEvents = false;
            this.SpecGraph.Location = new Point(142, 0);
            this.SpecGraph.Name = "SpecGraph";
            this.SpecGraph.ScrollGrace = 0D;
            this.SpecGraph.ScrollMaxX = 0D;
            this.SpecGraph.ScrollMaxY = 0D;
            this.SpecGraph.ScrollMaxY2 = 0D;
            this.SpecGraph.ScrollMinX = 0D;
            this.SpecGraph.ScrollMinY = 0D;
            this.SpecGraph.ScrollMinY2 = 0D;
            this.SpecGraph.Size = new Size(89, 66);
            this.SpecGraph.TabIndex = 0;
            this.SpecGraph.ZoomModifierKeys = Keys.Shift;
            // 
            // ExportFileNameEB
            // 
            this.ExportFileNameEB.Location = new Point(313, 24);
            this.ExportFileNameEB.Name = "ExportFileNameEB";
            this.ExportFileNameEB.Size = new Size(181, 20);
            this.ExportFileNameEB.TabIndex = 1;
            // 
            // ExportExtenstionCB
            // 
            this.ExportExtenstionCB.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ExportExtenstionCB.FormattingEnabled = true;
            this.ExportExtenstionCB.Items.AddRange(new object[] {
            ".jdx"});
            this.ExportExtenstionCB.Location = new Point(500, 23);
            this.ExportExtenstionCB.Name = "ExportExtenstionCB";
            this.ExportExtenstionCB.Size = new Size(53, 21);
            this.ExportExtenstionCB.TabIndex = 2;
            // 
            // SpecNameLBL
            // 
            this.SpecNameLBL.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.SpecNameLBL.Location = new Point(20, 0);
            this.SpecNameLBL.Name = "SpecNameLBL";
            this.SpecNameLBL.Size = new Size(105, 66);
            this.SpecNameLBL.TabIndex = 3;
            this.SpecNameLBL.Text = "label1";
            this.SpecNameLBL.TextAlign = ContentAlignment.MiddleCenter;
            this.SpecNameLBL.MouseLeave += new EventHandler(this.OnMouseLeaver);
            this.SpecNameLBL.MouseEnter += new EventHandler(this.OnMouseEnter);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(131, 26);
            this.label2.Name = "label2";
            this.label2.Size = new Size(10, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "(";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(237, 27);
            this.label3.Name = "label3";
            this.label3.Size = new Size(10, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = ")";
            // 
            // SaveCB
            // 
            this.SaveCB.AutoSize = true;
            this.SaveCB.Location = new Point(3, 27);
            this.SaveCB.Name = "SaveCB";
            this.SaveCB.Size = new Size(15, 14);
            this.SaveCB.TabIndex = 6;
            this.SaveCB.UseVisualStyleBackColor = true;
            // 
            // ExportArrowPB
            // 
            this.ExportArrowPB.Image = ChrReprocess2.Properties.Resources.ExportArrow;
            this.ExportArrowPB.Location = new Point(253, 18);
            this.ExportArrowPB.Name = "ExportArrowPB";
            this.ExportArrowPB.Size = new Size(54, 30);
            this.ExportArrowPB.TabIndex = 7;
            this.ExportArrowPB.TabStop = false;
            // 
            // ExportSpektrumEntry
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ExportArrowPB);
            this.Controls.Add(this.SaveCB);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.SpecNameLBL);
            this.Controls.Add(this.ExportExtenstionCB);
            this.Controls.Add(this.ExportFileNameEB);
            this.Controls.Add(this.SpecGraph);
            this.Name = "ExportSpektrumEntry";
            this.Size = new Size(565, 66);
            ((ISupportInitialize)(this.ExportArrowPB)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Follows the checkbox, which the constructor checks.
        /// </summary>
        public bool CanSave
        {
            get
            {
                return SaveCB.Checked;
            }
        }
        public string FileName
        {
            get
            {
                return ExportFileNameEB.Text;
            }
        }
        public string Extension
        {
            get
            {
                // Returns null if no item is selected.
                return (string)ExportExtenstionCB.SelectedItem;
            }
        }

        //********************************************************************
        //******************    Private Functions    *************************
        //********************************************************************

        #region private functions
        private void SetupSpectrum(float Time, DADFile DADData, Color c)
        {
            // Turns the time in minutes into a scan row: 1.5 min * 60000 = 90000, and with
            // m_nSlirt = 200 that gives row 450. The int cast truncates, and the row must lie
            // within the first dimension of m_DADData.
            int nScan = (int)((Time * 60000.0f) / DADData.m_nSlirt);

            int start = 0;
            // One point per column of m_DADData's second dimension, with the wavelength of diode i
            // as x and that scan's value as y.
            int end = DADData.m_DADData.GetLength(1);

            StockPointList list = new StockPointList();

            for (int i = start; i < end; i++)
            {
                list.Add(new PointPair(PlotObj.GetWaveFromDiode(DADData, i), DADData.m_DADData[nScan, i]));
            }

            // The label reads as the prefix plus the time in N3 format, e.g. "1.500 min", though
            // the legend itself is hidden.
            LineItem item = SpecGraph.GraphPane.AddCurve(rm.GetString("SpectrumLegend") + Time.ToString("N3") + " min",
					list, c, SymbolType.Default);

            item.Line.IsAntiAlias = true;
            item.Line.IsSmooth = true;
        }


        #endregion private functions
        //********************************************************************
        //*********************    Event Handlers    *************************
        //********************************************************************

        #region event handlers
        private void OnMouseEnter(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Wired to the name label's MouseLeave; like OnMouseEnter, it does nothing.
        /// </summary>
        private void OnMouseLeaver(object sender, EventArgs e)
        {
        }
        #endregion event handlers
    }
}
