using System.Drawing;
using System.Windows.Forms;

namespace VisualizationEditor
{
    /// <summary>
    /// Asks for the layout's size in pixels.
    /// </summary>
    public class VisualizationSizeForm : Form
    {
        private Label WidthLBL;
        private Label HeightLBL;
        private NumericUpDown WidthNUD;
        private NumericUpDown HeightNUD;
        private Button OkButt;
        private Button CancelButt;

        public VisualizationSizeForm()
        {
            InitializeComponent();
        }

        public Size VisualizationSize
        {
            get { return new Size((int)WidthNUD.Value, (int)HeightNUD.Value); }
            set { WidthNUD.Value = value.Width; HeightNUD.Value = value.Height; }
        }

        private void InitializeComponent()
        {
            WidthLBL = new Label();
            HeightLBL = new Label();
            WidthNUD = new NumericUpDown();
            HeightNUD = new NumericUpDown();
            OkButt = new Button();
            CancelButt = new Button();
            SuspendLayout();
            WidthLBL.Location = new Point(15, 17);
            WidthLBL.Size = new Size(60, 13);
            WidthLBL.Text = "Width:";
            WidthNUD.Location = new Point(80, 15);
            WidthNUD.Size = new Size(80, 20);
            WidthNUD.Minimum = 50;
            WidthNUD.Maximum = 5000;
            HeightLBL.Location = new Point(15, 43);
            HeightLBL.Size = new Size(60, 13);
            HeightLBL.Text = "Height:";
            HeightNUD.Location = new Point(80, 41);
            HeightNUD.Size = new Size(80, 20);
            HeightNUD.Minimum = 50;
            HeightNUD.Maximum = 5000;
            OkButt.Location = new Point(15, 75);
            OkButt.Size = new Size(70, 25);
            OkButt.Text = "OK";
            OkButt.DialogResult = DialogResult.OK;
            CancelButt.Location = new Point(90, 75);
            CancelButt.Size = new Size(70, 25);
            CancelButt.Text = "Cancel";
            CancelButt.DialogResult = DialogResult.Cancel;
            ClientSize = new Size(180, 110);
            Controls.AddRange(new Control[] { WidthLBL, WidthNUD, HeightLBL, HeightNUD, OkButt, CancelButt });
            AcceptButton = OkButt;
            CancelButton = CancelButt;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Layout size";
            ResumeLayout(false);
        }
    }
}
