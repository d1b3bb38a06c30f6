/*
 * Shows one sample's details. LoadData reads a SampleInfo from the file, keeps the file name and
 * method container, has ResultOverView build its overview from them, and then fills the labels
 * through IntoUI. RefreshChart rebuilds the overview from that kept pair, which stays null until a
 * LoadData call has got past Load. Channel-name requests from ResultOverView are passed on to this
 * control's ResolveChannelName event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ChrReprocess2
{

    public partial class SampleInfoViewControl : UserControl
    {
	    #region Respurces
        /// <summary>
        /// IntoUI takes its localized words from the ChrReprocess2.Strings.Strings resources, found
        /// in the assembly that holds FileViewControl.
        /// </summary>
        private System.Resources.ResourceManager rm = new System.Resources.ResourceManager("ChrReprocess2.Strings.Strings", typeof(FileViewControl).Assembly);
		#endregion //Respurces

        #region Attributes
	    private SolbeVo.Method.SampleInfo _Info;
        private SolbeVo.Method.MethodContainer _Method;
        private string _FileName;
        #endregion

        #region Constructor
        public SampleInfoViewControl()
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            ResultOverView.ResolveChannelName += ResultOverView_ResolveChannelName;
            _Info = new SolbeVo.Method.SampleInfo();

        }
        /// <summary>
        /// Gives null when nothing is subscribed to ResolveChannelName.
        /// </summary>
        string ResultOverView_ResolveChannelName(int nChannel, uint nPosition)
        {
            if (ResolveChannelName != null)
               return ResolveChannelName(nChannel, nPosition);
            return null;
        }
        #endregion //Constructor

        #region Events
        public event MultiChromViewControl.GetChannelname ResolveChannelName;
        #endregion

        #region Methodes

        public void LoadData(string FileName, SolbeVo.Method.MethodContainer Method)
        {
            try
            {
                // _Info is replaced before Load runs. If Load throws, the control keeps an empty
                // SampleInfo, while _Method, _FileName and the labels still show the previous
                // sample.
                _Info = new SolbeVo.Method.SampleInfo();
                _Info.Load(FileName);
                _Method = Method;
                _FileName = FileName;
                ResultOverView.CreateOverview(FileName, Method);

                // IntoUI reads _Method.Info, so it must run after _Method is assigned. If
                // CreateOverview throws first, the labels keep their old text.
                IntoUI();
            }
            catch (Exception)
            {
                MessageBox.Show(this, "The sample information could not be loaded.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void SetSignationMark(bool bIsSignated)
        {
            SignationImage.Visible = bIsSignated;
        }
        public void RefreshChart()
        {
            ResultOverView.CreateOverview(_FileName, _Method);
        }

		#endregion //Methods

	


        #region GetMethods
        public SolbeVo.Method.SampleInfo Info
        {
            get { return _Info; }
        }
        #endregion //GetMethods

		#region DrawMethods
        private void OnPaint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                // y is the title's vertical middle plus one, and the line runs from 3 px right of
                // the title to the control width less 50, capped at 500. For example, a title at
                // top 10 with height 20 gives y 21, and a width of 800 gives an end of 500.
                DrawSeperator(g,TitleLBL.Top + TitleLBL.Height / 2 + 1, TitleLBL.Right + 3, Math.Min(this.Width-50,500));
               
            }
            catch (Exception)
            {
            }
        }
        #endregion //DrawMethods

        #region Inits
        private void IntoUI()
        {
            // Title
            if (_Method.Info.ASFlag)
            {
                // With ASFlag set, the text is the localized Vial word, the vial, the localized
                // Injection word and the injection number; otherwise it is only the Injection word
                // and the vial value.
                IdentificationLBL.Text = rm.GetString("Vial") + " " + _Info.InjectionVial + " " + rm.GetString("Injection") + " " + _Info.InjectionNo;
            }
            else
            {
                IdentificationLBL.Text = rm.GetString("Injection") + " " + _Info.InjectionVial;
            }

            // A zero volume is left out; a volume of 10 appends " (10µl)".
            if (_Info.InjectionVolume != 0)
                IdentificationLBL.Text += " (" + _Info.InjectionVolume + "µl)";

            if (_Info.SampleID != null)
            {
                SampleIDValueLBL.Text = _Info.SampleID;
            }
            else
            {
                SampleIDValueLBL.Text = "-";
            }
            //Info
            FactorValueLBL.Text = _Info.Factor.ToString("E5");
            // E5 gives scientific notation with five decimals in the current culture, so 1234.5
            // shows as 1.23450E+003.
            WeightValueLBL.Text = _Info.Weight.ToString("E5");
            IntStdValueLBL.Text = _Info.IntStd.ToString("E5");
            LevelValueLBL.Text = _Info.ConzentrationLevel.ToString();

            if (_Info.SampleInformation != null)
            {
                InfoValueLBL.Text = _Info.SampleInformation;
            }
            else
            {
                InfoValueLBL.Text = "-";
            }
                     
        }
		#endregion  //Inits

        #region Staticmethods
        /// <summary>
        /// Draws a dotted 1 px line from nX1 to nX2 at height nY in the title's blue, plus a filled
        /// 3 px dot on the start point. The caller's smoothing mode is saved first and restored at
        /// the end.
        /// </summary>
        public static void DrawSeperator(Graphics g, int nY, int nX1, int nX2)
        {
            System.Drawing.Drawing2D.SmoothingMode sm = g.SmoothingMode;
            using (Pen p = new Pen(Color.FromArgb(23, 111, 179), 1))
            {
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                g.DrawLine(p, nX1, nY, nX2, nY);
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                using (Brush b = new SolidBrush(p.Color))
                {
                    // Offsetting by half the 3 px size centres the dot on (nX1, nY).
                    g.FillEllipse(b, nX1 - 1.5f, nY - 1.5f, 3, 3);
                }
            }
            g.SmoothingMode = sm;
        }
	    #endregion //Staticmethods
    }
}
