using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuasaLix
{
    /// <summary>
    /// Dialog of a label: the frame page plus a Text page with the font, its fill and the
    /// horizontal alignment.
    /// </summary>
    public class ReportLabelPropertie : RoundedRectangleProeprtie
    {
        protected TabPage TextPage;
        protected FontSelector TextFontSelector;
        protected ComboBox AlignmentCB;
        protected Label AlignmentLBL;
        private StringFormat _TextAligment;

        public ReportLabelPropertie()
        {
            TextPage = new TabPage();
            TextFontSelector = new FontSelector();
            AlignmentCB = new ComboBox();
            AlignmentLBL = new Label();
            TextPage.Text = "Text";
            TextFontSelector.Location = new Point(4, 4);
            AlignmentLBL.Text = "Alignment";
            AlignmentLBL.Bounds = new Rectangle(8, TextFontSelector.Bottom + 10, 100, 20);
            AlignmentCB.DropDownStyle = ComboBoxStyle.DropDownList;
            AlignmentCB.Items.AddRange(new object[] { "Left", "Center", "Right" });
            AlignmentCB.Bounds = new Rectangle(110, TextFontSelector.Bottom + 8, 120, 21);
            AlignmentCB.SelectedIndex = 0;
            TextPage.Controls.AddRange(new Control[] { TextFontSelector, AlignmentLBL, AlignmentCB });
            PropertieTab.TabPages.Add(TextPage);
            _TextAligment = new StringFormat();
        }

        public Font TextFont
        {
            get { return TextFontSelector.TextFont; }
            set { TextFontSelector.TextFont = value; }
        }

        public Brush TextBrush
        {
            get { return TextFontSelector.TextBrush; }
            set { TextFontSelector.TextBrush = value; }
        }

        public StringFormat TextAligment
        {
            get
            {
                StringFormat f = new StringFormat(_TextAligment);
                f.Alignment = (StringAlignment)AlignmentCB.SelectedIndex;
                return f;
            }
            set
            {
                if (value == null) return;
                _TextAligment = value;
                AlignmentCB.SelectedIndex = (int)value.Alignment;
            }
        }
    }

    /// <summary>
    /// Dialog of a text item: its font and fill.
    /// </summary>
    public class ReportTextPropertie : Form
    {
        private FontSelector TextFontSelector;

        public ReportTextPropertie()
        {
            TextFontSelector = new FontSelector();
            TextFontSelector.Location = new Point(8, 8);
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(100, TextFontSelector.Bottom + 8);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(190, TextFontSelector.Bottom + 8);
            Controls.AddRange(new Control[] { TextFontSelector, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            Text = "Text";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(TextFontSelector.Right + 8, ok.Bottom + 8);
        }

        public Font TextFont { get { return TextFontSelector.TextFont; } set { TextFontSelector.TextFont = value; } }
        public Brush TextBrush { get { return TextFontSelector.TextBrush; } set { TextFontSelector.TextBrush = value; } }
    }

    /// <summary>
    /// Dialog of the deviation warning: the label settings plus the two texts and whether each is
    /// printed.
    /// </summary>
    public class DeviationWarningLabelPropertie : ReportLabelPropertie
    {
        private TabPage DeviationPage;
        private CheckBox ShowValidCB;
        private TextBox ValidTB;
        private CheckBox ShowInvalidCB;
        private TextBox InvalidTB;

        public DeviationWarningLabelPropertie()
        {
            DeviationPage = new TabPage();
            DeviationPage.Text = "Deviation";
            ShowValidCB = new CheckBox();
            ShowValidCB.Text = "Print when all peaks are within their limits";
            ShowValidCB.Bounds = new Rectangle(8, 8, 400, 22);
            ValidTB = new TextBox();
            ValidTB.Bounds = new Rectangle(8, 32, 420, 21);
            ShowInvalidCB = new CheckBox();
            ShowInvalidCB.Text = "Print when a peak is out of its limits";
            ShowInvalidCB.Bounds = new Rectangle(8, 64, 400, 22);
            InvalidTB = new TextBox();
            InvalidTB.Bounds = new Rectangle(8, 88, 420, 21);
            DeviationPage.Controls.AddRange(new Control[] { ShowValidCB, ValidTB, ShowInvalidCB, InvalidTB });
            PropertieTab.TabPages.Add(DeviationPage);
        }

        public string ValidDeviationText { get { return ValidTB.Text; } set { ValidTB.Text = value; } }
        public string InvalidDeviationText { get { return InvalidTB.Text; } set { InvalidTB.Text = value; } }
        public bool ShowValidDeviation { get { return ShowValidCB.Checked; } set { ShowValidCB.Checked = value; } }
        public bool ShowInvalidDeviation { get { return ShowInvalidCB.Checked; } set { ShowInvalidCB.Checked = value; } }
    }

    /// <summary>
    /// Dialog of the spectrum notice: the label settings plus which spectrum's notes it shows
    /// (0 = the spectrum the host prints).
    /// </summary>
    public class SpectrumNoticeLabelPropertie : ReportLabelPropertie
    {
        private NumericUpDown SpectrumNUD;

        public SpectrumNoticeLabelPropertie()
        {
            SpectrumNUD = AddSpectrumPage(PropertieTab, 15);
        }

        /// <summary>Adds the "Spectrum" page with the spectrum number box (0 to Maximum) to a dialog's tabs.</summary>
        internal static NumericUpDown AddSpectrumPage(TabControl Tabs, int Maximum)
        {
            TabPage SpectrumPage = new TabPage();
            SpectrumPage.Text = "Spectrum";
            Label l = new Label();
            l.Text = "Spectrum";
            l.Bounds = new Rectangle(8, 12, 100, 20);
            NumericUpDown SpectrumNUD = new NumericUpDown();
            SpectrumNUD.Bounds = new Rectangle(110, 10, 60, 21);
            SpectrumNUD.Maximum = Maximum;
            SpectrumPage.Controls.AddRange(new Control[] { l, SpectrumNUD });
            Tabs.TabPages.Add(SpectrumPage);
            return SpectrumNUD;
        }

        public DockableLabelValue DockValue
        {
            get { return (DockableLabelValue)((int)DockableLabelValue.SpectrumNotice0 + (int)SpectrumNUD.Value); }
            set
            {
                int n = (int)value - (int)DockableLabelValue.SpectrumNotice0;
                SpectrumNUD.Value = Math.Max(0, Math.Min(15, n));
            }
        }
    }

    /// <summary>
    /// Dialog of the spectrum parameter list: the label grid settings plus the spectrum number
    /// (0 = the spectrum the host prints).
    /// </summary>
    public class ReportSpectrumParameterPropertie : ReportLabelGridPropertie
    {
        private NumericUpDown SpectrumNUD;

        public ReportSpectrumParameterPropertie()
        {
            SpectrumNUD = SpectrumNoticeLabelPropertie.AddSpectrumPage(PropertieTab, 20);
        }

        public int SpectrumNo
        {
            get { return (int)SpectrumNUD.Value; }
            set { SpectrumNUD.Value = Math.Max(0, Math.Min(20, value)); }
        }
    }
}
