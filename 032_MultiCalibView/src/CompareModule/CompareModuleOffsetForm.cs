using System;
using System.Drawing;
using System.Windows.Forms;

namespace CompareModule
{
    /// <summary>
    /// Asks for the offset between neighbouring curves. Each change is applied to the owner's
    /// curves at once; the owner restores the old offset when the dialog is cancelled.
    /// </summary>
    public class CompareModuleOffsetForm : Form
    {
        private readonly CompareModule _Owner;
        private readonly NumericUpDown _XNUD;
        private readonly NumericUpDown _YNUD;

        public CompareModuleOffsetForm(CompareModule owner, float fX, float fY)
        {
            _Owner = owner;
            Text = "Offset";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(250, 110);
            _XNUD = AddRow("Time offset [min]:", 12, fX);
            _YNUD = AddRow("Signal offset:", 42, fY);
            Button ok = new Button() { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(82, 75), Size = new Size(75, 23) };
            Button cancel = new Button() { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(163, 75), Size = new Size(75, 23) };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private NumericUpDown AddRow(string sCaption, int y, float fValue)
        {
            Controls.Add(new Label() { Text = sCaption, Location = new Point(12, y + 3), Size = new Size(110, 18) });
            NumericUpDown nud = new NumericUpDown() { Location = new Point(128, y), Size = new Size(110, 20), DecimalPlaces = 3,
                Minimum = -1000000, Maximum = 1000000, Increment = 0.1m };
            nud.Value = (decimal)fValue;
            nud.ValueChanged += new EventHandler(OnValueChanged);
            Controls.Add(nud);
            return nud;
        }

        private void OnValueChanged(object sender, EventArgs e)
        {
            _Owner.DoOffsetChromatogram((float)_XNUD.Value, (float)_YNUD.Value);
        }
    }
}
