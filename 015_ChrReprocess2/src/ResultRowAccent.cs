/*
 * Holds three background colours for low, normal and high result rows. Each colour is stored
 * directly as a button's BackColor and exposed through a property. Clicking a button lets the user
 * pick a new colour.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ChrReprocess2 {
    public partial class ResultRowAccent : Form {
        public ResultRowAccent() {
            InitializeComponent();
            this.AcceptButton = this.OKButt;
            AcceptButton.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The picker opens on the clicked button's current colour and changes it only on OK, so
        /// cancelling keeps the old colour.
        /// </summary>
        private void OnSetupColor(object sender, System.EventArgs e) {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.FullOpen = true;
            colorDialog.Color = (sender as Control).BackColor;

            if(colorDialog.ShowDialog(this) == DialogResult.OK) {
                (sender as Control).BackColor = colorDialog.Color;
            }
        }


        public System.Drawing.Color LowColor {
            get { return LowButt.BackColor; }
            set { LowButt.BackColor = value; }
        }

        public System.Drawing.Color NormColor {
            get { return NormButt.BackColor; }
            set { NormButt.BackColor = value; }
        }

        public System.Drawing.Color HighColor {
            get { return HighButt.BackColor; }
            set { HighButt.BackColor = value; }
        }


    }
}
