/*
 * Draws a summary chart of the stored calculation results in a file, with one result set per
 * affiliation listed in the file's result history. CreateOverview loads every set into a
 * dictionary keyed by affiliation, then chooses the chart from the method's first calculation.
 * External or internal standard gives grouped bars, with one series per affiliation and one
 * category per named compound. Percent or normalisation gives one pie pane per affiliation, built
 * by CreatePieChart. Series and pane titles come from ResolveChannelName; without a handler that
 * call throws, and the graph is hidden or the pane is skipped.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using SolbeVo.Peak;
using SolbeVo.PeakDataControl;
using SolbeVo.Method;
using SolbeVo;

using ZedGraph;

namespace ChrReprocess2
{
    public class ResultOverViewControl :
        UserControl
    {
        #region Class members
        private IContainer components;
        
        private ZedGraph.ZedGraphControl _Graph;

        /// <summary>
        /// Raised with an affiliation and a history position; its return value becomes the bar
        /// series label or the pie pane title.
        /// </summary>
        public event MultiChromViewControl.GetChannelname ResolveChannelName;
        #endregion
        #region Implementation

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
        
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ResultOverViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ResultOverViewControl";
            this.Size = new System.Drawing.Size(546, 349);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// The graph is created here rather than in the designer code and docked to fill the whole
        /// control.
        /// </summary>
        public ResultOverViewControl()
        {
            InitializeComponent();
            this._Graph = new ZedGraph.ZedGraphControl();
            this._Graph.Dock = DockStyle.Fill;
            this.Controls.Add(this._Graph);
        }

        

        public void CreateOverview(string FileName,MethodContainer Method)
        {
            try
            {
                int iAffil;
                Dictionary<int, List<ResultEntry>> allRes = new Dictionary<int, List<ResultEntry>>();
                List<ResultEntry> oneRes = null;
                PeakDataContainer pdc = new PeakDataContainer(FileName, null);
                // Each history entry names one result set. LoadResults fills oneRes by reference
                // for that affiliation, and the list is stored under its key. A repeated
                // affiliation makes Dictionary.Add throw, which reaches the outer catch and hides
                // the graph.
                List<FileIOWrapped.cstar_history_entry_wr> affil = FileIOWrapped.History(FileName, FileIOWrapped.RESULT);
                for (int i = 0; i < affil.Count; i++)
                {
                    iAffil = (int)affil[i].unAffiliation;
                    pdc.LoadResults(ref oneRes, iAffil);
                    allRes.Add(iAffil, oneRes);
                }
                this._Graph.MasterPane.Border.IsVisible = false;

                // Clears the earlier series and bar labels so that a repeated call does not stack
                // new bars on old ones.
                this._Graph.GraphPane.CurveList.Clear();
                this._Graph.GraphPane.GraphObjList.Clear();

                if (Method.Calc[0].CalcMethod == Calculation.EXTERNAL_STANDARD || Method.Calc[0].CalcMethod == Calculation.INTERNAL_STANDARD)
                {
                    // Series colours repeat every five affiliations, picked by i % 5.
                    Color[] bar ={
                                  Color.FromArgb(128, 168, 219),
                                  Color.FromArgb(157, 222, 121),
                                  Color.FromArgb(230, 111, 117),
                                  Color.FromArgb(248, 249, 142),
                                  Color.Gray
                              };

                    // Maps each compound name to its Absolute value per affiliation. Results with
                    // a null or empty name are left out. A second result with the same name in the
                    // same affiliation makes the inner Add throw; the exception is swallowed and
                    // the first value is kept.
                    Dictionary<string, Dictionary<int, float>> allNames = new Dictionary<string, Dictionary<int, float>>();
                    //Normalize the input so the Stack can do what it should to!
                    //This is what is done:
                    // Result & [ Name1,Name2,Name3.. ] + 
                    // Result & [ Name1,Name2,Name3,Name4.. ] = 
                    // Result & [ Name1,Name2,Name3,Name4.. ]
                    foreach (KeyValuePair<int, List<ResultEntry>> kvp in allRes)
                    {
                        for (int i = 0; i < kvp.Value.Count; i++)
                        {
                            if (kvp.Value[i].Name != null && kvp.Value[i].Name != "")
                            {
                                if (!allNames.ContainsKey(kvp.Value[i].Name))
                                    allNames.Add(kvp.Value[i].Name, new Dictionary<int, float>());
                                try
                                {
                                    allNames[kvp.Value[i].Name].Add(kvp.Key, kvp.Value[i].Absolute);
                                }
                                catch (Exception)
                                {
                                    //This is usually the problem, that the same entry is added twice,
                                    //It is weird that this can happen, but well :/
                                }
                            }
                        }
                    }
                    if (allRes.Count > 0)
                    {
                        List<String> categories = new List<string>();
                        foreach (KeyValuePair<string, Dictionary<int, float>> kvp in allNames)
                        {
                            categories.Add(kvp.Key);
                        }

                        // Builds one series per affiliation with one point per compound. k is the
                        // compound's 1-based position, and both loops walk the unchanged allNames
                        // in the same order, so point k lines up with categories[k - 1]. Example:
                        // names {A, B}, with the affiliation holding only A = 3.2, give (1, 3.2)
                        // and (2, 0) tagged "NoLabel".
                        for (int i = 0; i < affil.Count; i++)
                        {
                            iAffil = (int)affil[i].unAffiliation;
                            PointPairList DataPoints = new PointPairList();
                            int k = 0;
                            foreach (KeyValuePair<string, Dictionary<int, float>> kvp in allNames)
                            {
                                k++;
                                if (kvp.Value.ContainsKey(iAffil))
                                {
                                    DataPoints.Add(new PointPair((double)k, (double)kvp.Value[iAffil]));
                                }
                                else
                                {
                                    DataPoints.Add(new PointPair((double)k, 0d,0d, "NoLabel"));
                                }
                            }
                            BarItem ba = this._Graph.GraphPane.AddBar(this.ResolveChannelName(iAffil, affil[i].unPos), DataPoints, bar[Math.Max(0, Math.Min(bar.Length - 1, i % bar.Length))]);

                            ba.Bar.Fill.Type = FillType.Solid;
                            ba.Bar.Border.Color = Color.FromArgb(137, 140, 149);
                            // Calc is indexed by affiliation minus one, so affiliations are
                            // treated as 1-based; units are appended to the legend, for example "
                            // [mg/l]".
                            if (Method.Calc[iAffil-1].CalculationUnits != null)
                                ba.Label.Text += " [" + Method.Calc[iAffil-1].CalculationUnits + "]";
                        }

                        this._Graph.GraphPane.Border.IsVisible = false;

                        this._Graph.GraphPane.XAxis.Type = AxisType.Text;
                        this._Graph.GraphPane.XAxis.Scale.Min = 0;
                        // The range 0 to count + 1 leaves an empty slot on each side of category
                        // positions 1 to count.
                        this._Graph.GraphPane.XAxis.Scale.Max = categories.Count + 1;
                        this._Graph.GraphPane.XAxis.Scale.TextLabels = categories.ToArray();
                        this._Graph.GraphPane.XAxis.Scale.FontSpec.Angle = 90;
                        this._Graph.GraphPane.XAxis.Scale.FontSpec.StringAlignment = StringAlignment.Near;

                        this._Graph.GraphPane.XAxis.MajorTic.IsOpposite = false;
                        this._Graph.GraphPane.XAxis.MajorTic.IsInside = false;
                        this._Graph.GraphPane.XAxis.MinorTic.IsOpposite = false;
                        this._Graph.GraphPane.XAxis.MinorTic.IsInside = false;
                        this._Graph.GraphPane.XAxis.Title.IsVisible = false;

                        this._Graph.GraphPane.YAxis.IsVisible = false;
                        this._Graph.GraphPane.Y2Axis.IsVisible = false;

                        this._Graph.GraphPane.Chart.Border.IsVisible = false;

                        this._Graph.GraphPane.Title.IsVisible = false;

                        this._Graph.GraphPane.Legend.Position = LegendPos.InsideTopRight;
                        this._Graph.GraphPane.Legend.Border.IsVisible = false;

                        this._Graph.GraphPane.YAxis.Scale.MinAuto = true;
                        this._Graph.GraphPane.YAxis.Scale.MaxAuto = true;

                        this._Graph.AxisChange();
                        // After AxisChange fixes the auto range, raising Max by two major steps
                        // leaves headroom above the tallest bars for the value labels.
                        this._Graph.GraphPane.YAxis.Scale.Max += 2 * this._Graph.GraphPane.YAxis.Scale.MajorStep; ;

                        // Writes each bar's value with two decimals and skips points tagged
                        // "NoLabel", so missing compounds get no "0.00".
                        BarItem.CreateBarLabels(this._Graph.GraphPane, false, "N2",
                            TextObj.Default.FontFamily, TextObj.Default.FontSize, TextObj.Default.FontColor, TextObj.Default.FontBold, TextObj.Default.FontItalic, TextObj.Default.FontUnderline, "NoLabel");
                    }
                    else
                    {
                        this._Graph.Hide();
                    }
                }
                else if (Method.Calc[0].CalcMethod == Calculation.PERCENT ||
                    Method.Calc[0].CalcMethod == Calculation.NORMALISATION)
                {
                    // Removes the default pane too, so the master pane holds only the
                    // per-affiliation pies added below.
                    this._Graph.MasterPane.PaneList.Clear();

                    for (int i = 0; i < affil.Count; i++)
                    {
                        iAffil = (int)affil[i].unAffiliation;
                        try
                        {
                            // Sets with no results are skipped. When CreatePieChart throws because
                            // nothing was plotted, the catch drops only that pane and the loop
                            // continues with the next affiliation.
                            if (allRes[iAffil].Count > 0)
                                this._Graph.MasterPane.Add(CreatePieChart(this.ResolveChannelName(iAffil, affil[i].unPos),
                                    allRes[iAffil]));
                        }
                        catch (Exception)
                        {

                        }
                    }
                    // SetLayout needs a Graphics to measure with; SquareRowPreferred arranges the
                    // pies in a grid as close to square as possible.
                    using (Graphics g = this.CreateGraphics())
                    {
                        // Tell ZedGraph to calculate the axis ranges
                        this._Graph.MasterPane.SetLayout(g, PaneLayout.SquareRowPreferred);
                        this._Graph.MasterPane.AxisChange(g);
                    }
                }
                else
                {
                    this._Graph.Hide();
                }
            }
            catch (Exception)
            {
                this._Graph.Hide();

            }
        }
        /// <summary>
        /// Gives each named result its own slice and cycles six colours by index. Unnamed results
        /// are summed into one gray "Unknown" slice. Example: A = 40, B = 35 and two unnamed
        /// results of 15 and 10 give slices A (40.00%), B (35.00%) and Unknown (25.00%). The
        /// counter counts every slice added, Unknown included.
        /// </summary>
        private GraphPane CreatePieChart(string Name, List<ResultEntry> Results)
        {
			int iNonUnknownPeakCount= 0;
					
						
            Color[] pie = {  
                            Color.FromArgb(128, 168, 219),
                            Color.FromArgb(157, 222, 121),
                            Color.FromArgb(230, 111, 117),
                            Color.FromArgb(248, 249, 142),
                            Color.FromArgb(244,181,114),
                            Color.FromArgb(244  ,147,227)

                          };
            //Create an empty graph and add it to the masterpane
            GraphPane gp = new GraphPane();

            //Count is important, if we find no peak with the selected method we should not display anything, or display it in a nonClickable way
            float unknown = 0;
            gp.Chart.Fill.Type = FillType.None;
            gp.Chart.Border.IsVisible = false;
            gp.Legend.IsVisible = false;
            gp.Border.IsVisible = false;
            gp.Title.Text = Name;

            for (int i = 0; i < Results.Count; i++)
            {
                if (Results[i].Name != "")
                {
					iNonUnknownPeakCount++;
                    Color c = pie[Math.Max(0, Math.Min(i % pie.Length, pie.Length - 1))];

                    // The same colour at both gradient ends makes a solid fill; a displacement of
                    // 0.05 pulls named slices slightly out of the pie, while the Unknown slice
                    // stays in place with a gray-to-white fill.
                    PieItem pi = gp.AddPieSlice(Results[i].Absolute, c, c, 45f, 0.05, Results[i].Name + " (" + Results[i].Absolute.ToString("N2") + "%)");
                    pi.LabelDetail.FontSpec.Size = 12.0F;

                }
                else
                {
                    unknown += Results[i].Absolute;
                }
            }
            if (unknown != 0)
            {
				iNonUnknownPeakCount++;
                PieItem pi2 = gp.AddPieSlice(unknown, Color.Gray, Color.White, 45f, 0, "Unknown (" + unknown.ToString("N2") + "%)");
                pi2.LabelDetail.FontSpec.Size = 12.0F;
            }
            // Reached with zero when the list is empty, or when every result is unnamed and their
            // sum is 0.
            if (iNonUnknownPeakCount == 0)
                throw new Exception("No DAta Added");

            gp.AxisChange();
            return gp;
        }
        #endregion
    }
}
