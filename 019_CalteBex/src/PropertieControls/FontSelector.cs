using System;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace CalteBex.PropertieControls
{
    /// <summary>
    /// Edits the family, size, style and colour of a ZedGraph font. What it does not show (angle,
    /// shadow, anti-aliasing, fill and border) stays as it was in the FontSpec that was set.
    /// </summary>
    public partial class FontSelector : UserControl
    {
        FontSpec _Font;

        public FontSelector()
        {
            InitializeComponent();
            foreach (FontFamily family in FontFamily.Families)
                FamilyCB.Items.Add(family.Name);
        }

        /// <summary>
        /// Raised whenever the user changes one of the font's values.
        /// </summary>
        public event SkinProperties.PropertieChanged OnChanged;

        /// <summary>
        /// Each read gives a new FontSpec: a copy of the one set, with the values of the controls.
        /// </summary>
        public FontSpec FontData
        {
            get
            {
                FontSpec f = (_Font != null) ? _Font.Clone() : new FontSpec();
                f.Family = FamilyCB.Text;
                f.Size = (float)SizeNUD.Value;
                f.IsBold = BoldCB.Checked;
                f.IsItalic = ItalicCB.Checked;
                f.IsUnderline = UnderlineCB.Checked;
                f.FontColor = ColorButt.BackColor;
                return f;
            }
            set
            {
                _Font = value;
                FamilyCB.Text = value.Family;
                SizeNUD.Value = Math.Min(SizeNUD.Maximum, Math.Max(SizeNUD.Minimum, (decimal)value.Size));
                BoldCB.Checked = value.IsBold;
                ItalicCB.Checked = value.IsItalic;
                UnderlineCB.Checked = value.IsUnderline;
                ColorButt.BackColor = value.FontColor;
            }
        }

        void OnColorClicked(object sender, EventArgs e)
        {
            Main.OnColorButtonClicked(sender, e);
        }

        void OnValueChanged(object sender, EventArgs e)
        {
            if (OnChanged != null)
                OnChanged(this, e);
        }
    }
}
