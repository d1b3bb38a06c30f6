using System.Drawing;
using System.Windows.Forms;
using VisualizationEditor.PropertieControls;

namespace VisualizationEditor
{
    /// <summary>
    /// Chooses a text item's font, fill and outline.
    /// </summary>
    public class FontSelectionDlg : Form
    {
        private Button FontButt;
        private Label FontLBL;
        private GroupBox FillGB;
        private BrushSelector FillSelector;
        private PenSelector OutlineSelector;
        private Button OkButt;
        private Button CancelButt;
        private Font _Font;

        public FontSelectionDlg()
        {
            InitializeComponent();
            TextFont = Control.DefaultFont;
        }

        public Font TextFont
        {
            get { return _Font; }
            set
            {
                _Font = value;
                FontLBL.Text = _Font.Name + ", " + _Font.SizeInPoints + " pt";
            }
        }

        public Brush TextBrush
        {
            get { return FillSelector.CreatedBrush; }
            set { FillSelector.CreatedBrush = value; }
        }

        public Pen OutlinePen
        {
            get { return OutlineSelector.CreatedPen; }
            set { OutlineSelector.CreatedPen = value; }
        }

        private void OnFontClicked(object sender, System.EventArgs e)
        {
            FontDialog fd = new FontDialog();
            fd.Font = _Font;
            if (fd.ShowDialog(this) == DialogResult.OK)
                TextFont = fd.Font;
        }

        private void InitializeComponent()
        {
            FontButt = new Button();
            FontLBL = new Label();
            FillGB = new GroupBox();
            FillSelector = new BrushSelector();
            OutlineSelector = new PenSelector();
            OkButt = new Button();
            CancelButt = new Button();
            SuspendLayout();
            FontButt.Location = new Point(10, 10);
            FontButt.Size = new Size(75, 25);
            FontButt.Text = "Font...";
            FontButt.Click += OnFontClicked;
            FontLBL.Location = new Point(95, 16);
            FontLBL.Size = new Size(300, 13);
            FillGB.Location = new Point(10, 45);
            FillGB.Size = new Size(215, 320);
            FillGB.Text = "Fill";
            FillSelector.Location = new Point(10, 18);
            FillGB.Controls.Add(FillSelector);
            OutlineSelector.Location = new Point(235, 45);
            OkButt.Location = new Point(300, 375);
            OkButt.Size = new Size(75, 25);
            OkButt.Text = "OK";
            OkButt.DialogResult = DialogResult.OK;
            CancelButt.Location = new Point(380, 375);
            CancelButt.Size = new Size(75, 25);
            CancelButt.Text = "Cancel";
            CancelButt.DialogResult = DialogResult.Cancel;
            ClientSize = new Size(465, 410);
            Controls.AddRange(new Control[] { FontButt, FontLBL, FillGB, OutlineSelector, OkButt, CancelButt });
            AcceptButton = OkButt;
            CancelButton = CancelButt;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Font";
            ResumeLayout(false);
        }
    }
}
