using System;
using System.Drawing;
using System.Windows.Forms;
using ChrVisual.ZedGraphAccessories;
using CalteBex.PropertieControls;
using EvtaVan;
using ZedGraph;

namespace CalteBex
{
    /// <summary>
    /// Edits one skin: its axes, legend, peak window fill and backgrounds. Every change is written
    /// into the skin at once and reported through OnPropertieChanged; Save writes the skin to its
    /// file and into the general audit trail under the logged-in user.
    /// </summary>
    public partial class SkinProperties : UserControl
    {
        /// <summary>
        /// Delegate of the change events of the skin editor and its panels.
        /// </summary>
        public delegate void PropertieChanged(object sender, EventArgs e);

        /// <summary>
        /// Raised after a change of the panels has been written into the skin.
        /// </summary>
        public event PropertieChanged OnPropertieChanged;

        ChromUser _User;
        ZSkin _Skin;
        // Set while the panels are filled from a skin, so their change events do not write the
        // half-filled panels back into it.
        bool _Filling;

        AxisProperties _Axes;
        LegendProperties _Legend;
        PeakWndPropertie _PeakWnd;
        BrushSelector _Background;
        BrushSelector _ChartBackground;

        public SkinProperties(ChromUser user)
        {
            InitializeComponent();
            _User = user;

            _Axes = new AxisProperties();
            _Axes.Dock = DockStyle.Fill;
            AxesPage.Controls.Add(_Axes);
            _Axes.XAxe.Changed += OnPanelChanged;
            _Axes.YAxe.Changed += OnPanelChanged;
            _Axes.Y2Axe.Changed += OnPanelChanged;

            _Legend = new LegendProperties();
            _Legend.Dock = DockStyle.Fill;
            LegendPage.Controls.Add(_Legend);
            _Legend.Changed += OnPanelChanged;

            _PeakWnd = new PeakWndPropertie();
            _PeakWnd.Dock = DockStyle.Fill;
            PeakWndPage.Controls.Add(_PeakWnd);
            _PeakWnd.Changed += OnPanelChanged;

            _Background = new BrushSelector();
            _Background.Dock = DockStyle.Fill;
            BackgroundGB.Controls.Add(_Background);
            _Background.OnBrushChanged += OnBrushChanged;

            _ChartBackground = new BrushSelector();
            _ChartBackground.Dock = DockStyle.Fill;
            ChartBackgroundGB.Controls.Add(_ChartBackground);
            _ChartBackground.OnBrushChanged += OnBrushChanged;
        }

        /// <summary>
        /// The skin edited. Setting it shows its values in the panels; the skin itself is changed
        /// only by later edits.
        /// </summary>
        public ZSkin Skin
        {
            get { return _Skin; }
            set
            {
                _Skin = value;
                _Filling = true;
                try
                {
                    _Axes.XAxe.Data = value._XAxe;
                    _Axes.YAxe.Data = value._YAxe;
                    _Axes.Y2Axe.Data = value._Y2Axe;

                    _Legend.LegendeVisible = value._LegendVisible;
                    _Legend.LegendeBorder = value._LegendBorderVisible;
                    _Legend.LegendeBorderColor = value._LegendBorderColor;
                    _Legend.LegendeHStacked = value._LegendHStacked;
                    _Legend.LegendePos = value._LegendPosition;
                    _Legend.LegendFont = value._LegendFont;
                    _Legend.LegendeBackground = BrushOf(value._LegendFill);
                    _Legend.LegendBrushRoation = AngleOf(value._LegendFill);

                    _PeakWnd.PeakWndFillBrushSelector.CreatedBrush = BrushOf(value._PeakWndFill);
                    _PeakWnd.PeakWndFillBrushSelector.RotationAngel = AngleOf(value._PeakWndFill);

                    _Background.CreatedBrush = BrushOf(value._Background);
                    _Background.RotationAngel = AngleOf(value._Background);
                    _ChartBackground.CreatedBrush = BrushOf(value._ChartBackground);
                    _ChartBackground.RotationAngel = AngleOf(value._ChartBackground);
                }
                finally
                {
                    _Filling = false;
                }
            }
        }

        static Brush BrushOf(Fill f)
        {
            return (f != null && f.IsVisible) ? f.Brush : null;
        }

        static float AngleOf(Fill f)
        {
            return (f != null) ? f.GradientSerialAngle : 0;
        }

        /// <summary>
        /// A fill of the brush, keeping the gradient angle so the skin can save it; no brush is a
        /// hidden fill.
        /// </summary>
        static Fill FillOf(Brush b, float fRotation)
        {
            Fill f;
            if (b == null)
            {
                f = new Fill();
                f.IsVisible = false;
                return f;
            }
            f = new Fill(b);
            f.GradientSerialAngle = fRotation;
            return f;
        }

        void OnBrushChanged(Brush b, float fRotation)
        {
            OnPanelChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Writes the panels' values into the skin and reports the change.
        /// </summary>
        void OnPanelChanged(object sender, EventArgs e)
        {
            if (_Filling || _Skin == null)
                return;

            _Skin._XAxe = _Axes.XAxe.Data;
            _Skin._YAxe = _Axes.YAxe.Data;
            _Skin._Y2Axe = _Axes.Y2Axe.Data;

            _Skin._LegendVisible = _Legend.LegendeVisible;
            _Skin._LegendBorderVisible = _Legend.LegendeBorder;
            _Skin._LegendBorderColor = _Legend.LegendeBorderColor;
            _Skin._LegendHStacked = _Legend.LegendeHStacked;
            _Skin._LegendPosition = _Legend.LegendePos;
            _Skin._LegendFont = _Legend.LegendFont;
            _Skin._LegendFill = FillOf(_Legend.LegendeBackground, _Legend.LegendBrushRoation);

            _Skin._PeakWndFill = FillOf(_PeakWnd.PeakWndFillBrushSelector.CreatedBrush, _PeakWnd.PeakWndFillBrushSelector.RotationAngel);
            _Skin._Background = FillOf(_Background.CreatedBrush, _Background.RotationAngel);
            _Skin._ChartBackground = FillOf(_ChartBackground.CreatedBrush, _ChartBackground.RotationAngel);

            if (OnPropertieChanged != null)
                OnPropertieChanged(this, e);
        }

        void OnSaveClicked(object sender, EventArgs e)
        {
            if (_Skin == null)
                return;
            try
            {
                _Skin.Save(_Skin._FileName);
                GeneralAuditTrail.SkinSaved(_User.Username, _Skin._FileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "CalteBex", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
