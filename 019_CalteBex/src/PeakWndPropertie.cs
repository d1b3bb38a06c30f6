/*
 * Wraps one BrushSelector in the designer's group box and turns its brush-changed notification
 * into the Changed event, with this control as sender and null args.
 */
using System.Drawing;
using System.Windows.Forms;
using CalteBex;
using EvtaVan;

namespace CalteBex
{
    public partial class PeakWndPropertie : UserControl
    {
        CalteBex.PropertieControls.BrushSelector _PeakWndFill;
        public PeakWndPropertie()
        {
            InitializeComponent();
            _PeakWndFill = new CalteBex.PropertieControls.BrushSelector();
            _PeakWndFill.Dock = DockStyle.Fill;
            PeakWndFillGB.Controls.Add(_PeakWndFill);
            _PeakWndFill.OnBrushChanged += new CalteBex.PropertieControls.BrushSelector.BrushChanged(_PeakWndFill_OnBrushChanged);
        }

        void _PeakWndFill_OnBrushChanged(Brush b, float fRotation)
        {
            if(Changed != null)
                Changed(this,null);
        }

        /// <summary>
        /// Callers read and set the brush through this selector directly; the control keeps no
        /// brush state of its own.
        /// </summary>
        public CalteBex.PropertieControls.BrushSelector PeakWndFillBrushSelector
        {
            get { return _PeakWndFill;}
        }

        public event SkinProperties.PropertieChanged Changed;
    }
}
