using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace QuasaLix
{
    /// <summary>
    /// Picks a font (family, size, style) and its fill: a plain colour, or with OnlySolidFill off
    /// any brush through BrushSelectDialog. Shows a sample of the text.
    /// </summary>
    public class FontSelector : UserControl
    {
        private ComboBox FamilyCB;
        private NumericUpDown SizeNUD;
        private CheckBox BoldCB;
        private CheckBox ItalicCB;
        private CheckBox UnderlineCB;
        private Button ColorButt;
        private Button BrushButt;
        private Panel SamplePanel;

        private Brush _TextBrush;
        private bool _bOnlySolidFill;
        private bool _bUpdating;

        public FontSelector()
        {
            FamilyCB = new ComboBox();
            SizeNUD = new NumericUpDown();
            BoldCB = new CheckBox();
            ItalicCB = new CheckBox();
            UnderlineCB = new CheckBox();
            ColorButt = new Button();
            BrushButt = new Button();
            SamplePanel = new Panel();

            FamilyCB.DropDownStyle = ComboBoxStyle.DropDownList;
            FamilyCB.Bounds = new Rectangle(8, 8, 180, 21);
            foreach (FontFamily f in FontFamily.Families)
                FamilyCB.Items.Add(f.Name);
            SizeNUD.Bounds = new Rectangle(196, 8, 60, 21);
            SizeNUD.DecimalPlaces = 1;
            SizeNUD.Minimum = 1;
            SizeNUD.Maximum = 200;
            SizeNUD.Value = 10;
            BoldCB.Text = "Bold";
            BoldCB.Bounds = new Rectangle(8, 36, 70, 22);
            ItalicCB.Text = "Italic";
            ItalicCB.Bounds = new Rectangle(80, 36, 70, 22);
            UnderlineCB.Text = "Underline";
            UnderlineCB.Bounds = new Rectangle(152, 36, 90, 22);
            ColorButt.Text = "Colour...";
            ColorButt.Bounds = new Rectangle(8, 64, 90, 24);
            BrushButt.Text = "Fill...";
            BrushButt.Bounds = new Rectangle(104, 64, 90, 24);
            SamplePanel.Bounds = new Rectangle(8, 96, 248, 50);
            SamplePanel.BorderStyle = BorderStyle.FixedSingle;
            SamplePanel.BackColor = Color.White;
            SamplePanel.Paint += OnSamplePaint;

            EventHandler changed = delegate { if (!_bUpdating) SamplePanel.Invalidate(); };
            FamilyCB.SelectedIndexChanged += changed;
            SizeNUD.ValueChanged += changed;
            BoldCB.CheckedChanged += changed;
            ItalicCB.CheckedChanged += changed;
            UnderlineCB.CheckedChanged += changed;
            ColorButt.Click += OnColorClicked;
            BrushButt.Click += OnBrushClicked;

            Controls.AddRange(new Control[] { FamilyCB, SizeNUD, BoldCB, ItalicCB, UnderlineCB, ColorButt, BrushButt, SamplePanel });
            Size = new Size(264, 154);

            _TextBrush = new SolidBrush(Color.Black);
            TextFont = new Font("Arial", 10);
        }

        public bool OnlySolidFill
        {
            get { return _bOnlySolidFill; }
            set
            {
                _bOnlySolidFill = value;
                BrushButt.Visible = !value;
            }
        }

        public Font TextFont
        {
            get
            {
                FontStyle style = FontStyle.Regular;
                if (BoldCB.Checked) style |= FontStyle.Bold;
                if (ItalicCB.Checked) style |= FontStyle.Italic;
                if (UnderlineCB.Checked) style |= FontStyle.Underline;
                string family = FamilyCB.SelectedItem != null ? (string)FamilyCB.SelectedItem : "Arial";
                return new Font(family, (float)SizeNUD.Value, style);
            }
            set
            {
                if (value == null) return;
                _bUpdating = true;
                int i = FamilyCB.Items.IndexOf(value.FontFamily.Name);
                if (i < 0) i = FamilyCB.Items.Add(value.FontFamily.Name);
                FamilyCB.SelectedIndex = i;
                SizeNUD.Value = (decimal)Math.Max(1f, Math.Min(200f, value.Size));
                BoldCB.Checked = value.Bold;
                ItalicCB.Checked = value.Italic;
                UnderlineCB.Checked = value.Underline;
                _bUpdating = false;
                SamplePanel.Invalidate();
            }
        }

        public Brush TextBrush
        {
            get { return _TextBrush; }
            set
            {
                if (value == null) return;
                _TextBrush = value;
                SamplePanel.Invalidate();
            }
        }

        /// <summary>
        /// The colour of a solid fill (black for other brushes).
        /// </summary>
        public Color TextColor
        {
            get { return _TextBrush is SolidBrush ? ((SolidBrush)_TextBrush).Color : Color.Black; }
            set { TextBrush = new SolidBrush(value); }
        }

        private void OnColorClicked(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            dlg.Color = TextColor;
            if (dlg.ShowDialog(this) == DialogResult.OK)
                TextColor = dlg.Color;
        }

        private void OnBrushClicked(object sender, EventArgs e)
        {
            BrushSelectDialog dlg = new BrushSelectDialog();
            dlg.CreatedBrush = _TextBrush;
            if (dlg.ShowDialog(this) == DialogResult.OK)
                TextBrush = dlg.CreatedBrush;
        }

        private void OnSamplePaint(object sender, PaintEventArgs e)
        {
            using (Font f = TextFont)
                e.Graphics.DrawString("AaBbYyZz 0123", f, _TextBrush, SamplePanel.ClientRectangle);
        }
    }

    /// <summary>
    /// A dialog around FontSelector.
    /// </summary>
    public class FontSelectDialog : Form
    {
        private FontSelector Selector;

        public FontSelectDialog()
        {
            Selector = new FontSelector();
            Selector.Location = new Point(8, 8);
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(100, Selector.Bottom + 8);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(190, Selector.Bottom + 8);
            Controls.AddRange(new Control[] { Selector, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            Text = "Font";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(Selector.Right + 8, ok.Bottom + 8);
        }

        public Font TextFont { get { return Selector.TextFont; } set { Selector.TextFont = value; } }
        public Brush TextBrush { get { return Selector.TextBrush; } set { Selector.TextBrush = value; } }
        public Color TextColor { get { return Selector.TextColor; } set { Selector.TextColor = value; } }
        public bool OnlySolidFill { get { return Selector.OnlySolidFill; } set { Selector.OnlySolidFill = value; } }
    }

    /// <summary>
    /// Picks a fill: a solid colour with transparency (SolidBrushSelector) or a two-colour linear
    /// gradient with its angle.
    /// </summary>
    public class BrushSelectDialog : Form
    {
        private RadioButton SolidRB;
        private RadioButton GradientRB;
        private SolidBrushSelector SolidSelector;
        private Button Color1Butt;
        private Button Color2Butt;
        private NumericUpDown AngleNUD;

        public BrushSelectDialog()
        {
            SolidRB = new RadioButton();
            SolidRB.Text = "Solid";
            SolidRB.Checked = true;
            SolidRB.Bounds = new Rectangle(8, 8, 100, 22);
            SolidSelector = new SolidBrushSelector();
            SolidSelector.Location = new Point(8, 32);
            GradientRB = new RadioButton();
            GradientRB.Text = "Gradient";
            GradientRB.Bounds = new Rectangle(8, SolidSelector.Bottom + 8, 100, 22);
            Color1Butt = new Button();
            Color1Butt.BackColor = Color.White;
            Color1Butt.Bounds = new Rectangle(8, GradientRB.Bottom + 4, 40, 24);
            Color2Butt = new Button();
            Color2Butt.BackColor = Color.Black;
            Color2Butt.Bounds = new Rectangle(56, GradientRB.Bottom + 4, 40, 24);
            AngleNUD = new NumericUpDown();
            AngleNUD.Maximum = 360;
            AngleNUD.Bounds = new Rectangle(104, GradientRB.Bottom + 4, 60, 24);
            EventHandler pick = delegate(object s, EventArgs e)
            {
                ColorDialog dlg = new ColorDialog();
                dlg.Color = ((Button)s).BackColor;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    ((Button)s).BackColor = dlg.Color;
            };
            Color1Butt.Click += pick;
            Color2Butt.Click += pick;
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(8, Color1Butt.Bottom + 12);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(96, Color1Butt.Bottom + 12);
            Controls.AddRange(new Control[] { SolidRB, SolidSelector, GradientRB, Color1Butt, Color2Butt, AngleNUD, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            Text = "Fill";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(Math.Max(SolidSelector.Right, 190) + 8, ok.Bottom + 8);
        }

        public float GradientRotationAngel
        {
            get { return (float)AngleNUD.Value; }
            set { AngleNUD.Value = (decimal)Math.Max(0f, Math.Min(360f, value)); }
        }

        public Brush CreatedBrush
        {
            get
            {
                if (SolidRB.Checked)
                    return SolidSelector.GetBrush();
                return new LinearGradientBrush(new RectangleF(0, 0, 10, 10), Color1Butt.BackColor, Color2Butt.BackColor, GradientRotationAngel);
            }
            set
            {
                if (value is LinearGradientBrush)
                {
                    GradientRB.Checked = true;
                    Color1Butt.BackColor = ((LinearGradientBrush)value).LinearColors[0];
                    Color2Butt.BackColor = ((LinearGradientBrush)value).LinearColors[1];
                }
                else if (value != null)
                {
                    SolidRB.Checked = true;
                    SolidSelector.SetBrush(value);
                }
            }
        }
    }
}
