using System;
using System.Drawing;
using System.Windows.Forms;

namespace ChrReprocess2
{
    /// <summary>
    /// The intensity ranges of the DAD split view: chromatogram and spectrum, each a minimum, a
    /// maximum and automatic scaling (which turns the two limits off).
    /// </summary>
    public class SetIntensityFormSplit : Form
    {
        private NumericUpDown ChromMinNUD, ChromMaxNUD, SpecMinNUD, SpecMaxNUD;
        private CheckBox ChromAutoCB, SpecAutoCB;
        private System.Resources.ResourceManager rm = new System.Resources.ResourceManager("ChrReprocess2.Strings.Strings", typeof(SetIntensityFormSplit).Assembly);

        public SetIntensityFormSplit()
        {
            Text = rm.GetString("SetIntensitySplitTitle");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 190);
            AddGroup(rm.GetString("Chromatogram"), 6, out ChromMinNUD, out ChromMaxNUD, out ChromAutoCB);
            AddGroup(rm.GetString("Spectrum"), 80, out SpecMinNUD, out SpecMaxNUD, out SpecAutoCB);
            Button OK = new Button();
            OK.Text = "OK";
            OK.DialogResult = DialogResult.OK;
            OK.Bounds = new Rectangle(136, 158, 75, 25);
            Button Cancel = new Button();
            Cancel.Text = rm.GetString("Cancel");
            Cancel.DialogResult = DialogResult.Cancel;
            Cancel.Bounds = new Rectangle(218, 158, 75, 25);
            Controls.Add(OK);
            Controls.Add(Cancel);
            AcceptButton = OK;
            CancelButton = Cancel;
        }

        private void AddGroup(string Title, int y, out NumericUpDown Min, out NumericUpDown Max, out CheckBox Auto)
        {
            GroupBox Group = new GroupBox();
            Group.Text = Title;
            Group.Bounds = new Rectangle(6, y, 288, 70);
            Label MinLabel = new Label();
            MinLabel.Text = rm.GetString("Minimum");
            MinLabel.Bounds = new Rectangle(8, 16, 86, 16);
            Label MaxLabel = new Label();
            MaxLabel.Text = rm.GetString("Maximum");
            MaxLabel.Bounds = new Rectangle(100, 16, 86, 16);
            Min = NewValue(new Point(8, 34));
            Max = NewValue(new Point(100, 34));
            Auto = new CheckBox();
            Auto.Text = rm.GetString("AutoScale");
            Auto.Bounds = new Rectangle(196, 33, 88, 22);
            NumericUpDown MinBox = Min, MaxBox = Max;
            CheckBox AutoBox = Auto;
            Auto.CheckedChanged += delegate { MinBox.Enabled = MaxBox.Enabled = !AutoBox.Checked; };
            Group.Controls.AddRange(new Control[] { MinLabel, Min, MaxLabel, Max, Auto });
            Controls.Add(Group);
        }

        private static NumericUpDown NewValue(Point Location)
        {
            NumericUpDown Value = new NumericUpDown();
            Value.Location = Location;
            Value.Width = 86;
            Value.DecimalPlaces = 3;
            Value.Minimum = -1000000000;
            Value.Maximum = 1000000000;
            return Value;
        }

        public float ChromMin { get { return (float)ChromMinNUD.Value; } set { ChromMinNUD.Value = (decimal)value; } }
        public float ChromMax { get { return (float)ChromMaxNUD.Value; } set { ChromMaxNUD.Value = (decimal)value; } }
        public bool ChromAutoScale { get { return ChromAutoCB.Checked; } set { ChromAutoCB.Checked = value; } }
        public float SpecMin { get { return (float)SpecMinNUD.Value; } set { SpecMinNUD.Value = (decimal)value; } }
        public float SpecMax { get { return (float)SpecMaxNUD.Value; } set { SpecMaxNUD.Value = (decimal)value; } }
        public bool SpecAutoScale { get { return SpecAutoCB.Checked; } set { SpecAutoCB.Checked = value; } }
    }
}
