namespace ChrReprocess2
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using System.IO;
    using ZedGraph;
    using SolbeVo;
    using SolbeVo.Method;
    using SolbeVo.DADContainer;
    using ChrVisual.ZedGraphAccessories;
    using DADView;

    /// <summary>
    /// Shows a single DAD spectrum.
    /// </summary>
    public partial class SpecContainerView : System.Windows.Forms.UserControl
    {
        private ZedGraphControl _SpecView;
        private ZSkin _Skin;
        private LineItem _SpectrumCurve;
        private DADFile _DADData;        
        private SpectrumContainer _Spectrum;
        private int _nLoadedSpectrumNo;
        private System.Windows.Forms.GroupBox SpectrumNotesGB;
        private System.Windows.Forms.Label SpectrumNotesLBL;
        private System.Resources.ResourceManager rm = new System.Resources.ResourceManager("ChrReprocess2.Strings.Strings", typeof(ChrReprocess2.MainForm).Assembly);

        public SpecContainerView()
        {
            this.InitializeComponent();
            _SpecView = new ZedGraphControl();
            _SpecView.PointValueEvent += new ZedGraphControl.PointValueHandler(_SpecView_PointValueEvent);

            _nLoadedSpectrumNo = 0;
        }

        public int LoadedSpectrumNo
        {
            get { return _nLoadedSpectrumNo; }
        }

        public void LoadSpec(MethodContainer m, int nSpeccAffiliation, DADFile DADData)
        {
            _DADData = DADData;
            _nLoadedSpectrumNo = nSpeccAffiliation;
            SpectrumContainer Spectrum = new SpectrumContainer();
            _Spectrum = Spectrum;
            if (Spectrum.Read(DADData.LoadedFile, nSpeccAffiliation) != 0)
            {
                throw new Exception("Cant load Spectrum");
            }

            this.SpectrumNotesLBL.Text = Spectrum.SpectrumNotes;
            
            if (Spectrum.SpectrumNotes != "")
            {
                this._SpecView.Location = new Point(0, this.SpectrumNotesGB.Height + 5);
                this._SpecView.Size = new Size(this.Width, this.Height - this.SpectrumNotesGB.Height);
            }
            else
            {
                this._SpecView.Location = new Point(0, 0);
                this._SpecView.Size = new Size(this.Width, this.Height);
                this.SpectrumNotesGB.Hide();
            }

            int iPnt;
            StockPointList spl = new StockPointList();
            iPnt = (int)(Spectrum.m_fRefTime * 60000 / DADData.m_nSlirt);
            for (int i = 0; i < DADData.m_nSpecNo; i++)
            {
                spl.Add(new PointPair(PlotObj.GetWaveFromDiode(DADData, i),
                    (double)(DADData.m_DADData[iPnt, i])));
            }

            _SpectrumCurve = _SpecView.GraphPane.AddCurve(rm.GetString("SpectrumLegend") +" "+ Spectrum.m_fRefTime.ToString("N3") + " min", spl,
                Color.Black);
            _SpectrumCurve.Symbol.IsVisible = false;

            if (m == null)
            {
                // No method
                _SpecView.GraphPane.XAxis.Scale.Min = PlotObj.GetWaveFromDiode(DADData, 0);
                _SpecView.GraphPane.XAxis.Scale.Max =
                    PlotObj.GetWaveFromDiode(DADData, DADData.m_nSpecNo - 1);
            }
            else
            {
                // Take range from method
                _SpecView.GraphPane.XAxis.Scale.Min = m.DADConfig.RangeMin;
                _SpecView.GraphPane.XAxis.Scale.Max = m.DADConfig.RangeMax;
            }
            _SpecView.GraphPane.AxisChange();
            _SpecView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(_SpecView);
            ApplyChromatogramStyle();
            
            // Try loading related skin
            LoadSkin(null);
        }

        public float[] SpecData
        {
            get
            {
                float[] ret = new float[_DADData.m_nSpecNo];
                int iPnt = (int)(_Spectrum.m_fRefTime * 60000 / _DADData.m_nSlirt);
                for (int i = 0; i < DADData.m_nSpecNo; i++)
                {
                    ret[i] = (float)DADData.m_DADData[iPnt, i];
                }

                return ret;
            }
        }

        public DADFile DADData
        {
            get { return _DADData; }
        }

        public ZedGraphControl SpecView
        {
            get { return _SpecView; }
        }

        public float SpectrumTime
        {
            get { return _Spectrum.m_fRefTime; }
        }

        public SpectrumContainer Spectrum
        {
            get { return _Spectrum; }
        }

        public static string GetSkinFile()
        {
            String ret;
            Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\BRIDEDEX GmbH\\ChrView");
            ret = (string)rk.GetValue("ChrReprocessSkin", "");

            rk.Close();
            return ret;
        }

        /// <summary>
        /// Load a Skin
        /// </summary>
        /// <param name="File">Skin file, or null for the one stored in the registry</param>
        public void LoadSkin(string File)
        {
            string ActualFile;
            if (File == null) ActualFile = GetSkinFile();
            else ActualFile = File;

            _Skin = new ZSkin();
            try
            {
                _Skin.Load(ActualFile);
            }
            catch (Exception)
            {
				#if DEBUG
                 Console.WriteLine("Spec: Can't read ChrReprocess.skin. Uses default one.");
				#endif
                return; // Use default only
            }

            _Skin.ApplyOn(_SpecView.GraphPane);
            _SpecView.GraphPane.Y2Axis.IsVisible = false; // Hide Y2 Axis

            // Commit the changes to the viewer
            _SpectrumCurve.Color = _Skin._ChromatogramColors[0];
            _SpectrumCurve.Line.IsSmooth = _Skin._ChromatogramCurve;
            _SpectrumCurve.Line.Width = _Skin._ChromatogramWidth[0];
            _SpectrumCurve.Line.IsAntiAlias = _Skin._AntiAliasChromatogram;
            _SpecView.Invalidate();
        }

        private void ApplyChromatogramStyle()
        {
            _SpecView.BorderStyle = ((System.Windows.Forms.BorderStyle)(System.Windows.Forms.BorderStyle.None));
            _SpecView.MasterPane.Border.IsVisible = false;
            _SpecView.GraphPane.Border.IsVisible = false;
            _SpecView.GraphPane.IsFontsScaled = false; //Rechnerunabhängig                
            _SpecView.GraphPane.IsPenWidthScaled = false; //Bildschirmauflösung unabhängig
            _SpecView.GraphPane.Title.IsVisible = false;

            _SpecView.GraphPane.YAxis.MajorGrid.IsZeroLine = false;
            _SpecView.GraphPane.YAxis.MajorTic.IsInside = false;
            _SpecView.GraphPane.YAxis.MinorTic.IsInside = false;
            _SpecView.GraphPane.YAxis.MinorTic.IsOpposite = false;
            _SpecView.GraphPane.YAxis.MajorTic.IsOpposite = false;

            _SpecView.GraphPane.XAxis.MajorGrid.IsZeroLine = false;
            _SpecView.GraphPane.XAxis.MajorTic.IsInside = false;
            _SpecView.GraphPane.XAxis.MinorTic.IsInside = false;
            _SpecView.GraphPane.XAxis.MinorTic.IsOpposite = false;            
            _SpecView.GraphPane.XAxis.MajorTic.IsOpposite = false;

            _SpecView.GraphPane.XAxis.MajorGrid.IsVisible = true;
            _SpecView.GraphPane.XAxis.MajorGrid.DashOff = 1f;
            _SpecView.GraphPane.XAxis.MajorGrid.DashOn = 1f;
            _SpecView.GraphPane.XAxis.MinorGrid.IsVisible = true;
            _SpecView.GraphPane.XAxis.MinorGrid.DashOff = 1f;
            _SpecView.GraphPane.XAxis.MinorGrid.DashOn = 1f;
            _SpecView.GraphPane.XAxis.MajorGrid.Color = Color.FromArgb(255, 200, 200);
            _SpecView.GraphPane.XAxis.MinorGrid.Color = Color.FromArgb(255, 200, 200);
            
            _SpecView.GraphPane.YAxis.MajorGrid.IsVisible = true;
            _SpecView.GraphPane.YAxis.MajorGrid.DashOff = 1f;
            _SpecView.GraphPane.YAxis.MajorGrid.DashOn = 1f;
            _SpecView.GraphPane.YAxis.MinorGrid.IsVisible = true;
            _SpecView.GraphPane.YAxis.MinorGrid.DashOff = 1f;
            _SpecView.GraphPane.YAxis.MinorGrid.DashOn = 1f;
            _SpecView.GraphPane.YAxis.MajorGrid.Color =  Color.FromArgb(255, 200, 200);
            _SpecView.GraphPane.YAxis.MinorGrid.Color = Color.FromArgb(255, 200, 200);

            _SpecView.GraphPane.Chart.Border.IsVisible = false;

            _SpecView.GraphPane.Y2Axis.Title.Text = "Solvents"; 
            _SpecView.GraphPane.Y2Axis.Scale.Min = 0;
            _SpecView.GraphPane.Y2Axis.Scale.Max = 100;
            _SpecView.GraphPane.Y2Axis.MajorGrid.IsZeroLine = false;
            _SpecView.GraphPane.Y2Axis.MajorTic.IsInside = false;
            _SpecView.GraphPane.Y2Axis.MinorTic.IsInside = false;
            _SpecView.GraphPane.Y2Axis.MinorTic.IsOpposite = false;            
            _SpecView.GraphPane.Y2Axis.MajorTic.IsOpposite = false;
            
            _SpecView.GraphPane.Y2Axis.IsVisible = false; // Hide Y2 Axis

            _SpecView.GraphPane.XAxis.Title.Text = rm.GetString("SpectrumXAxisCaption");
            _SpecView.GraphPane.YAxis.Title.Text = rm.GetString("ChromatogramViewYAxisCaption");
            
            _SpecView.GraphPane.XAxis.Scale.FontSpec.Size = 12f;
            _SpecView.GraphPane.XAxis.Title.FontSpec.Size = 12f;
            _SpecView.GraphPane.YAxis.Scale.FontSpec.Size = 12f;
            _SpecView.GraphPane.YAxis.Title.FontSpec.Size = 12f;
            _SpecView.GraphPane.Y2Axis.Scale.FontSpec.Size = 12f;
            _SpecView.GraphPane.Y2Axis.Title.FontSpec.Size = 12f;

            // Legend configuration
            _SpecView.GraphPane.Legend.Border.IsVisible = false;
            _SpecView.GraphPane.Legend.Fill.IsVisible = false;            
            _SpecView.GraphPane.Legend.Position = LegendPos.Left;
            _SpecView.GraphPane.Legend.IsHStack = true;
            _SpecView.GraphPane.Chart.Fill.IsVisible = false;
        }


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

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpecContainerView));
            this.SpectrumNotesGB = new System.Windows.Forms.GroupBox();
            this.SpectrumNotesLBL = new System.Windows.Forms.Label();
            this.SpectrumNotesGB.SuspendLayout();
            this.SuspendLayout();
            // 
            // SpectrumNotesGB
            // 
            resources.ApplyResources(this.SpectrumNotesGB, "SpectrumNotesGB");
            this.SpectrumNotesGB.Controls.Add(this.SpectrumNotesLBL);
            this.SpectrumNotesGB.Name = "SpectrumNotesGB";
            this.SpectrumNotesGB.TabStop = false;
            // 
            // SpectrumNotesLBL
            // 
            resources.ApplyResources(this.SpectrumNotesLBL, "SpectrumNotesLBL");
            this.SpectrumNotesLBL.Name = "SpectrumNotesLBL";
            // 
            // SpecContainerView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SpectrumNotesGB);
            this.Name = "SpecContainerView";
            this.SpectrumNotesGB.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>The tool tip of a spectrum point: its wavelength and intensity.</summary>
        private string _SpecView_PointValueEvent(ZedGraphControl sender, GraphPane pane, CurveItem curve, int iPt)
        {
            return curve[iPt].X.ToString("N1") + " nm; " + curve[iPt].Y.ToString("N3");
        }
    }
}
