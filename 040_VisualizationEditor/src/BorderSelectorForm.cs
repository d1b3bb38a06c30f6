using System.Drawing;
using System.Windows.Forms;
using VisualizationEditor.PropertieControls;

namespace VisualizationEditor
{
    /// <summary>
    /// Chooses a frame item's background fill and border line.
    /// </summary>
    public class BorderSelectorForm : Form
    {
        private GroupBox BackgroundGB;
        private BrushSelector BackgroundSelector;
        private PenSelector BorderSelector;
        private Button OkButt;
        private Button CancelButt;

        public BorderSelectorForm()
        {
            InitializeComponent();
        }

        public Brush BackgroundBrush
        {
            get { return BackgroundSelector.CreatedBrush; }
            set { BackgroundSelector.CreatedBrush = value; }
        }

        public float BackgroundRotation
        {
            get { return BackgroundSelector.RotationAngel; }
            set { BackgroundSelector.RotationAngel = value; }
        }

        public Pen BorderPen
        {
            get { return BorderSelector.CreatedPen; }
            set { BorderSelector.CreatedPen = value; }
        }

        public float BorderRotation
        {
            get { return BorderSelector.BrushRotation; }
            set { BorderSelector.BrushRotation = value; }
        }

        private void InitializeComponent()
        {
            BackgroundGB = new GroupBox();
            BackgroundSelector = new BrushSelector();
            BorderSelector = new PenSelector();
            OkButt = new Button();
            CancelButt = new Button();
            SuspendLayout();
            BackgroundGB.Location = new Point(10, 10);
            BackgroundGB.Size = new Size(215, 320);
            BackgroundGB.Text = "Background";
            BackgroundSelector.Location = new Point(10, 18);
            BackgroundGB.Controls.Add(BackgroundSelector);
            BorderSelector.Location = new Point(235, 10);
            OkButt.Location = new Point(300, 340);
            OkButt.Size = new Size(75, 25);
            OkButt.Text = "OK";
            OkButt.DialogResult = DialogResult.OK;
            CancelButt.Location = new Point(380, 340);
            CancelButt.Size = new Size(75, 25);
            CancelButt.Text = "Cancel";
            CancelButt.DialogResult = DialogResult.Cancel;
            ClientSize = new Size(465, 375);
            Controls.AddRange(new Control[] { BackgroundGB, BorderSelector, OkButt, CancelButt });
            AcceptButton = OkButt;
            CancelButton = CancelButt;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Border";
            ResumeLayout(false);
        }
    }
}
