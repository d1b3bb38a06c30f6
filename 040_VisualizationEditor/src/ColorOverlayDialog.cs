using System.Drawing;
using System.Windows.Forms;
using Visualization;

namespace VisualizationEditor
{
    /// <summary>
    /// Sets an element's colour overlay: the red, green and blue factors in percent (100 = as
    /// drawn). Changes show at once on the connected control; Cancel puts the old ones back.
    /// </summary>
    public class ColorOverlayDialog : Form
    {
        private ColorOverlay _Element;
        private Control _Control;
        private float[] _Old;
        private TrackBar[] _Bars;
        private Button OkButt;
        private Button CancelButt;

        public ColorOverlayDialog(BaseVisualizationElement Element, Control c)
        {
            _Element = (ColorOverlay)Element;
            _Control = c;
            _Old = new float[] { _Element.R, _Element.G, _Element.B };
            InitializeComponent();
        }

        private void OnValueChanged(object sender, System.EventArgs e)
        {
            _Element.R = _Bars[0].Value / 100f;
            _Element.G = _Bars[1].Value / 100f;
            _Element.B = _Bars[2].Value / 100f;
            _Control.Invalidate();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (DialogResult != DialogResult.OK)
            {
                _Element.R = _Old[0];
                _Element.G = _Old[1];
                _Element.B = _Old[2];
                _Control.Invalidate();
            }
        }

        private void InitializeComponent()
        {
            string[] Names = { "Red", "Green", "Blue" };
            _Bars = new TrackBar[3];
            SuspendLayout();
            for (int i = 0; i < 3; i++)
            {
                Label l = new Label();
                l.Location = new Point(10, 18 + i * 45);
                l.Size = new Size(50, 13);
                l.Text = Names[i] + ":";
                _Bars[i] = new TrackBar();
                _Bars[i].Location = new Point(65, 10 + i * 45);
                _Bars[i].Size = new Size(220, 45);
                _Bars[i].Maximum = 200;
                _Bars[i].TickFrequency = 25;
                _Bars[i].Value = (int)System.Math.Max(0, System.Math.Min(200, _Old[i] * 100));
                _Bars[i].ValueChanged += OnValueChanged;
                Controls.Add(l);
                Controls.Add(_Bars[i]);
            }
            OkButt = new Button();
            CancelButt = new Button();
            OkButt.Location = new Point(130, 150);
            OkButt.Size = new Size(75, 25);
            OkButt.Text = "OK";
            OkButt.DialogResult = DialogResult.OK;
            CancelButt.Location = new Point(210, 150);
            CancelButt.Size = new Size(75, 25);
            CancelButt.Text = "Cancel";
            CancelButt.DialogResult = DialogResult.Cancel;
            Controls.Add(OkButt);
            Controls.Add(CancelButt);
            ClientSize = new Size(300, 185);
            AcceptButton = OkButt;
            CancelButton = CancelButt;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Colour";
            ResumeLayout(false);
        }
    }
}
