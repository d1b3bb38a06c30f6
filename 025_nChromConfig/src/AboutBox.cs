using System.Drawing;
using System.Windows.Forms;

namespace nChromConfig
{
    /// <summary>
    /// The configurator's About window: the program and its version.
    /// </summary>
    public class AboutBox : Form
    {
        private Label InfoLBL;
        private Button OKButt;

        public AboutBox()
        {
            InitializeComponent();
            InfoLBL.Text = Application.ProductName + "\r\nVersion " + Application.ProductVersion
                + "\r\n\r\nInstrument configuration (*.chromconfig)";
        }

        private void InitializeComponent()
        {
            this.InfoLBL = new Label();
            this.OKButt = new Button();
            this.InfoLBL.Location = new Point(12, 12);
            this.InfoLBL.Size = new Size(316, 80);
            this.InfoLBL.Name = "InfoLBL";
            this.OKButt.DialogResult = DialogResult.OK;
            this.OKButt.Location = new Point(253, 100);
            this.OKButt.Size = new Size(75, 23);
            this.OKButt.Name = "OKButt";
            this.OKButt.Text = "OK";
            this.OKButt.Click += (s, e) => Close();
            this.AcceptButton = this.OKButt;
            this.CancelButton = this.OKButt;
            this.ClientSize = new Size(340, 135);
            this.Controls.Add(this.InfoLBL);
            this.Controls.Add(this.OKButt);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "AboutBox";
            this.Text = "About " + Application.ProductName;
        }
    }
}
