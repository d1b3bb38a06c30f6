using System.Drawing;
using System.Windows.Forms;
using Visualization;

namespace VisualizationEditor
{
    /// <summary>
    /// Asks how the previous condition joins the next one: And or Or.
    /// </summary>
    public class ConditionConjuntionForm : Form
    {
        private RadioButton AndRB;
        private RadioButton OrRB;
        private Button OkButt;
        private Button CancelButt;

        public ConditionConjuntionForm()
        {
            InitializeComponent();
        }

        public DrawCondition.ConditionConjunction Conjuntion
        {
            get { return OrRB.Checked ? DrawCondition.ConditionConjunction.Or : DrawCondition.ConditionConjunction.And; }
            set { OrRB.Checked = value == DrawCondition.ConditionConjunction.Or; AndRB.Checked = !OrRB.Checked; }
        }

        private void InitializeComponent()
        {
            AndRB = new RadioButton();
            OrRB = new RadioButton();
            OkButt = new Button();
            CancelButt = new Button();
            SuspendLayout();
            AndRB.Location = new Point(15, 12);
            AndRB.Size = new Size(150, 20);
            AndRB.Text = "And";
            AndRB.Checked = true;
            OrRB.Location = new Point(15, 36);
            OrRB.Size = new Size(150, 20);
            OrRB.Text = "Or";
            OkButt.Location = new Point(15, 70);
            OkButt.Size = new Size(75, 25);
            OkButt.Text = "OK";
            OkButt.DialogResult = DialogResult.OK;
            CancelButt.Location = new Point(100, 70);
            CancelButt.Size = new Size(75, 25);
            CancelButt.Text = "Cancel";
            CancelButt.DialogResult = DialogResult.Cancel;
            ClientSize = new Size(190, 105);
            Controls.AddRange(new Control[] { AndRB, OrRB, OkButt, CancelButt });
            AcceptButton = OkButt;
            CancelButton = CancelButt;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Conjunction";
            ResumeLayout(false);
        }
    }
}
