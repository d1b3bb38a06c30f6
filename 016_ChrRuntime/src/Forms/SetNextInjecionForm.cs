using System;
using System.Drawing;
using System.Windows.Forms;
using SolbeVo.Sequence;

namespace ChrRuntime
{
    /// <summary>
    /// Sets where the sequence goes on: the line and, for an autosampler line, vial and injection,
    /// for a manual line the injection number (MainForm.OnSetNextInjectionClicked).
    /// </summary>
    public class SetNextInjecionForm : Form
    {
        private Label LineLBL;
        private ComboBox LineCB;
        private Label VialLBL;
        private NumericUpDown VialNUD;
        private Label InjectionLBL;
        private NumericUpDown InjectionNUD;
        private Button OkButt;
        private Button CancelButt;
        private Sequence _Sequence;

        public SetNextInjecionForm(Sequence Seq)
        {
            InitializeComponent();
            _Sequence = Seq;
            for (int i = 0; i < Seq.Sequences.Count; i++)
                LineCB.Items.Add((i + 1).ToString() + ": " + System.IO.Path.GetFileName(Seq.Sequences[i].Method));
            if (LineCB.Items.Count > 0)
                LineCB.SelectedIndex = 0;
            bool bAS = Seq.Typ == SeqenceTyp.Autosampler;
            VialLBL.Visible = VialNUD.Visible = bAS;
            if (bAS && Seq.Sequences.Count > 0)
                VialNUD.Value = Math.Max(1, ((AutosamplerSequence)Seq.Sequences[0]).FirstVial);
        }

        public int SequenceIndex
        {
            get { return Math.Max(0, LineCB.SelectedIndex); }
        }

        public int ASVial
        {
            get { return (int)VialNUD.Value; }
        }

        public int ASInjection
        {
            get { return (int)InjectionNUD.Value; }
        }

        /// <summary>The next injection of a manual sequence (1 = first).</summary>
        public int Injection
        {
            get { return (int)InjectionNUD.Value; }
            set { InjectionNUD.Value = Math.Max(1, value); }
        }

        private void InitializeComponent()
        {
            LineLBL = new Label();
            LineCB = new ComboBox();
            VialLBL = new Label();
            VialNUD = new NumericUpDown();
            InjectionLBL = new Label();
            InjectionNUD = new NumericUpDown();
            OkButt = new Button();
            CancelButt = new Button();
            SuspendLayout();
            LineLBL.Text = "Sequence line:";
            LineLBL.Location = new Point(12, 15);
            LineLBL.Size = new Size(90, 20);
            LineCB.DropDownStyle = ComboBoxStyle.DropDownList;
            LineCB.Location = new Point(108, 12);
            LineCB.Size = new Size(180, 21);
            VialLBL.Text = "Vial:";
            VialLBL.Location = new Point(12, 44);
            VialLBL.Size = new Size(90, 20);
            VialNUD.Location = new Point(108, 42);
            VialNUD.Minimum = 1;
            VialNUD.Maximum = 10000;
            InjectionLBL.Text = "Injection:";
            InjectionLBL.Location = new Point(12, 72);
            InjectionLBL.Size = new Size(90, 20);
            InjectionNUD.Location = new Point(108, 70);
            InjectionNUD.Minimum = 1;
            InjectionNUD.Maximum = 10000;
            OkButt.Text = "OK";
            OkButt.DialogResult = DialogResult.OK;
            OkButt.Location = new Point(132, 105);
            OkButt.Size = new Size(75, 23);
            CancelButt.Text = "Cancel";
            CancelButt.DialogResult = DialogResult.Cancel;
            CancelButt.Location = new Point(213, 105);
            CancelButt.Size = new Size(75, 23);
            ClientSize = new Size(300, 140);
            Controls.AddRange(new Control[] { LineLBL, LineCB, VialLBL, VialNUD, InjectionLBL, InjectionNUD, OkButt, CancelButt });
            AcceptButton = OkButt;
            CancelButton = CancelButt;
            Text = "Set next injection";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
