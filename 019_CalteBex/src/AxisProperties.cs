/*
 * Builds a three-tab editor that puts one AxePropertie, docked to fill, on each axis page and
 * hands those instances out through XAxe, YAxe and Y2Axe.
 */
using System.Windows.Forms;
using CalteBex;
using EvtaVan;

namespace CalteBex
{
    public partial class AxisProperties : UserControl
    {
        public AxisProperties()
        {
            InitializeComponent();
            _XAxe = new AxePropertie();
            _YAxe = new AxePropertie();
            _Y2Axe = new AxePropertie();

            _XAxe.Dock = DockStyle.Fill;
            _YAxe.Dock = DockStyle.Fill;
            _Y2Axe.Dock = DockStyle.Fill;

            XAxisPage.Controls.Add(_XAxe);
            YAxisPage.Controls.Add(_YAxe);
            Y2AxisPage.Controls.Add(_Y2Axe);
        }

        AxePropertie _XAxe;
        public AxePropertie XAxe
        {
            get { return _XAxe; }
            // The setter only swaps the field; the editor already added to XAxisPage stays on
            // screen, and this class never adds the new instance to the page.
            set { _XAxe = value; }
        }
        AxePropertie _YAxe;
        public AxePropertie YAxe
        {
            get { return _YAxe; }
            set { _YAxe = value; }
        }
        AxePropertie _Y2Axe;
        public AxePropertie Y2Axe
        {
            get { return _Y2Axe; }
            set { _Y2Axe = value; }
        }

    }
}
