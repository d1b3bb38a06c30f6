using System.Drawing;
using System.Windows.Forms;
using Visualization;

namespace VisualizationEditor
{
    /// <summary>
    /// Sets an element's scaling between its Min and Max. Changes show at once on the connected
    /// control; Cancel puts the old value back.
    /// </summary>
    public class ScalingOverlayDialog : Form
    {
        private Scalable _Element;
        private Control _Control;
        private float _fOld;
        private TrackBar ScalingTB;
        private Label ValueLBL;
        private Button OkButt;
        private Button CancelButt;

        public ScalingOverlayDialog(Scalable Element, Control c)
        {
            _Element = Element;
            _Control = c;
            _fOld = Element.Scaling;
            InitializeComponent();
        }

        private void OnValueChanged(object sender, System.EventArgs e)
        {
            _Element.Scaling = ScalingTB.Value;
            ValueLBL.Text = ScalingTB.Value.ToString();
            _Control.Invalidate();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (DialogResult != DialogResult.OK)
            {
                _Element.Scaling = _fOld;
                _Control.Invalidate();
            }
        }

        private void InitializeComponent()
        {
            ScalingTB = new TrackBar();
            ValueLBL = new Label();
            OkButt = new Button();
            CancelButt = new Button();
            SuspendLayout();
            ScalingTB.Location = new Point(10, 10);
            ScalingTB.Size = new Size(230, 45);
            ScalingTB.Minimum = (int)_Element.Min;
            ScalingTB.Maximum = (int)_Element.Max;
            ScalingTB.TickFrequency = System.Math.Max(1, (ScalingTB.Maximum - ScalingTB.Minimum) / 10);
            ScalingTB.Value = (int)System.Math.Max(ScalingTB.Minimum, System.Math.Min(ScalingTB.Maximum, _fOld));
            ScalingTB.ValueChanged += OnValueChanged;
            ValueLBL.Location = new Point(245, 15);
            ValueLBL.Size = new Size(45, 13);
            ValueLBL.Text = ScalingTB.Value.ToString();
            OkButt.Location = new Point(130, 60);
            OkButt.Size = new Size(75, 25);
            OkButt.Text = "OK";
            OkButt.DialogResult = DialogResult.OK;
            CancelButt.Location = new Point(210, 60);
            CancelButt.Size = new Size(75, 25);
            CancelButt.Text = "Cancel";
            CancelButt.DialogResult = DialogResult.Cancel;
            ClientSize = new Size(300, 95);
            Controls.AddRange(new Control[] { ScalingTB, ValueLBL, OkButt, CancelButt });
            AcceptButton = OkButt;
            CancelButton = CancelButt;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Scaling";
            ResumeLayout(false);
        }
    }
}
