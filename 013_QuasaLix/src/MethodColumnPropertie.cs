using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuasaLix
{
    /// <summary>
    /// One row of the column editor (MethodGridPropertie): caption, width, number format and
    /// precision, sum line; the arrow button moves the row between the available and used lists.
    /// </summary>
    public class MethodColumnPropertie : UserControl
    {
        public delegate void MoveDelegate(Control c);
        public event MoveDelegate OnMoveMe;

        protected TextBox ColumnNameTB;
        protected NumericUpDown WidthNUD;
        protected ComboBox FormatCB;
        protected NumericUpDown PrecisionNUD;
        protected CheckBox SumCB;
        protected Button MoveButt;
        private int _nValueIndex;
        private bool _bIsSumable;

        public MethodColumnPropertie()
        {
            ColumnNameTB = new TextBox();
            WidthNUD = new NumericUpDown();
            FormatCB = new ComboBox();
            PrecisionNUD = new NumericUpDown();
            SumCB = new CheckBox();
            MoveButt = new Button();

            MoveButt.Bounds = new Rectangle(0, 0, 24, 22);
            MoveButt.Text = ">";
            MoveButt.Click += delegate { if (OnMoveMe != null) OnMoveMe(this); };
            ColumnNameTB.Bounds = new Rectangle(28, 0, 140, 21);
            WidthNUD.Bounds = new Rectangle(172, 0, 50, 21);
            WidthNUD.DecimalPlaces = 1;
            WidthNUD.Maximum = 500;
            FormatCB.Bounds = new Rectangle(226, 0, 40, 21);
            FormatCB.DropDownStyle = ComboBoxStyle.DropDownList;
            FormatCB.Items.AddRange(new object[] { "N", "E", "F" });
            FormatCB.SelectedIndex = 0;
            PrecisionNUD.Bounds = new Rectangle(270, 0, 40, 21);
            PrecisionNUD.Maximum = 10;
            PrecisionNUD.Value = 2;
            SumCB.Bounds = new Rectangle(314, 0, 40, 22);
            SumCB.Text = "Σ";
            SumCB.Visible = false;
            Controls.AddRange(new Control[] { MoveButt, ColumnNameTB, WidthNUD, FormatCB, PrecisionNUD, SumCB });
            Size = new Size(356, 24);
            _nValueIndex = -1;
        }

        public int ValueIndex { get { return _nValueIndex; } set { _nValueIndex = value; } }
        public string ColumnName { get { return ColumnNameTB.Text; } set { ColumnNameTB.Text = value; } }

        public float ColumnWidth
        {
            get { return (float)WidthNUD.Value; }
            set { WidthNUD.Value = (decimal)Math.Max(0f, Math.Min(500f, value)); }
        }

        public string FormatTyp
        {
            get { return (string)FormatCB.SelectedItem; }
            set
            {
                int i = FormatCB.Items.IndexOf(value);
                if (i < 0) i = FormatCB.Items.Add(value);
                FormatCB.SelectedIndex = i;
            }
        }

        public string Precision
        {
            get { return ((int)PrecisionNUD.Value).ToString(); }
            set
            {
                int n;
                if (int.TryParse(value, out n))
                    PrecisionNUD.Value = Math.Max(0, Math.Min(10, n));
            }
        }

        public bool SumCalculation { get { return SumCB.Checked; } set { SumCB.Checked = value; } }

        public bool IsSumable
        {
            get { return _bIsSumable; }
            set
            {
                _bIsSumable = value;
                SumCB.Visible = value;
            }
        }

        /// <summary>
        /// A used column shows "&lt;" (back to the available list), an available one "&gt;".
        /// </summary>
        public void SwitchMoveControls(bool bUsed)
        {
            MoveButt.Text = bUsed ? "<" : ">";
            SumCB.Visible = bUsed && _bIsSumable;
        }
    }

    /// <summary>
    /// A column row with a second caption line.
    /// </summary>
    public class ExtenetDataColumnPropertie : MethodColumnPropertie
    {
        private TextBox ColumnName2TB;

        public ExtenetDataColumnPropertie()
        {
            ColumnName2TB = new TextBox();
            ColumnName2TB.Bounds = new Rectangle(28, 24, 140, 21);
            Controls.Add(ColumnName2TB);
            Size = new Size(356, 48);
        }

        public string ColumnName2 { get { return ColumnName2TB.Text; } set { ColumnName2TB.Text = value; } }
    }
}
