using System.Drawing;
using System.Windows.Forms;

namespace LicensData
{
    /// <summary>
    /// The programs' About window: the product, its version and the state of the licence.
    /// </summary>
    public class AboutBox : Form
    {
        private Label InfoLBL;
        private Button OKButt;

        public AboutBox(Licens ChromStarLicense)
        {
            InitializeComponent();
            string info = Application.ProductName + "\r\nVersion " + Application.ProductVersion
                + "\r\n\r\nLicence: " + ChromStarLicense.Version;
            if (ChromStarLicense.ApplicationVersion != null)
                info += "\r\nLicensed version: " + ChromStarLicense.ApplicationVersion;
            if (ChromStarLicense.ADCSerial != null)
                info += "\r\nADC serial: " + ChromStarLicense.ADCSerial;
            InfoLBL.Text = info;
        }

        private void InitializeComponent()
        {
            this.InfoLBL = new Label();
            this.OKButt = new Button();
            this.SuspendLayout();
            // 
            // InfoLBL
            // 
            this.InfoLBL.Location = new Point(12, 12);
            this.InfoLBL.Size = new Size(316, 110);
            this.InfoLBL.Name = "InfoLBL";
            // 
            // OKButt
            // 
            this.OKButt.DialogResult = DialogResult.OK;
            this.OKButt.Location = new Point(253, 130);
            this.OKButt.Size = new Size(75, 23);
            this.OKButt.Name = "OKButt";
            this.OKButt.Text = "OK";
            // 
            // AboutBox
            // 
            this.AcceptButton = this.OKButt;
            this.CancelButton = this.OKButt;
            this.ClientSize = new Size(340, 165);
            this.Controls.Add(this.InfoLBL);
            this.Controls.Add(this.OKButt);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "AboutBox";
            this.Text = "About " + Application.ProductName;
            this.ResumeLayout(false);
        }
    }
}
