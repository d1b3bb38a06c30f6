/*
 * Dialog for editing minimum and maximum limits for the X, Y and Z axes. The constructor fills the
 * text boxes with the current limits, and OK parses them into the public fNewScale fields. If
 * parsing fails, bCanExit is cleared, so the FormClosing handler cancels the close once and the
 * user can correct the entry. Callers should read the fields only after ShowDialog returns OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ChrReprocess2
{
    public class SetIntensityForm3D : Form
    {
        #region Members
        /// <summary>
        /// Cleared by a failed parse and set again by OnClosing, so it blocks exactly one close.
        /// </summary>
        private bool bCanExit;

        public float fNewScaleMinX;
        public float fNewScaleMaxX;
        public float fNewScaleMinZ;
        public float fNewScaleMaxZ;
        public float fNewScaleMinY;
        public float fNewScaleMaxY;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtMaxY;
        private System.Windows.Forms.TextBox txtMinY;
        private System.Windows.Forms.TextBox txtMinX;
        private System.Windows.Forms.TextBox txtMaxX;
        private System.Windows.Forms.TextBox txtMinZ;
        private System.Windows.Forms.TextBox txtMaxZ;
        private System.Windows.Forms.Label lblMaxY;
        private System.Windows.Forms.Label lblMinY;
        private System.Windows.Forms.Label lblMinX;
        private System.Windows.Forms.Label lblMaxZ;
        private System.Windows.Forms.Label lblMinZ;
        private System.Windows.Forms.Label lblMaxX;
        private System.Windows.Forms.GroupBox gbIntensity;
        private System.Windows.Forms.Button ButtonOK;
        #endregion


        #region Init
        /// <summary>
        /// Start values are written with the current culture, the same culture float.Parse uses on
        /// OK, so unedited values read back.
        /// </summary>
        public SetIntensityForm3D(float fXMinStart, float fXMaxStart, float fZMinStart, float fZMaxStart, float fYMinStart, float fYMaxStart)
        {
            InitializeComponent();
            DoubleBuffered = true;
            txtMinX.Text = fXMinStart.ToString();
            txtMaxX.Text = fXMaxStart.ToString();
            txtMinZ.Text = fZMinStart.ToString();
            txtMaxZ.Text = fZMaxStart.ToString();
            txtMinY.Text = fYMinStart.ToString();
            txtMaxY.Text = fYMaxStart.ToString();

            AcceptButton = ButtonOK;
            // Setting DialogResult on the button closes the dialog with OK after OnClickButtonOk
            // runs, and AcceptButton lets Enter do the same.
            ButtonOK.DialogResult = DialogResult.OK;
            bCanExit = true;
        }
        #endregion

        /// <summary>
        /// Draws the picture on every paint, with magenta pixels made transparent; any drawing
        /// error is ignored.
        /// </summary>
        private void OnPaint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                Bitmap usedBitmap = new Bitmap(ChrReprocess2.Properties.Resources.SetIntesity3D);
                usedBitmap.MakeTransparent(Color.FromArgb(255, 0, 255));
                g.DrawImage(usedBitmap, new Point(110, 30));
            }
            catch (Exception) { }
        }
        
        /// <summary>
        /// Fields are parsed in order, so after a FormatException the fields before the bad box
        /// already hold new values. An empty box fails as well.
        /// </summary>
        private void OnClickButtonOk(object sender, EventArgs e)
        {
            try
            {
                fNewScaleMinX = float.Parse(txtMinX.Text);
                fNewScaleMaxX = float.Parse(txtMaxX.Text);
                fNewScaleMinZ = float.Parse(txtMinZ.Text);
                fNewScaleMaxZ = float.Parse(txtMaxZ.Text);
                fNewScaleMinY = float.Parse(txtMinY.Text);
                fNewScaleMaxY = float.Parse(txtMaxY.Text);
            }
            catch (FormatException)
            {
                bCanExit = false;
                MessageBox.Show("Please insert only valid numerbs.");
            }
        }

        private void OnClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels the close that the OK button started after a failed parse, then resets the
            // flag so the next close goes through.
            if (!bCanExit)
            {
                bCanExit = true;
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetIntensityForm3D));
            this.txtMaxY = new System.Windows.Forms.TextBox();
            this.txtMinY = new System.Windows.Forms.TextBox();
            this.txtMinX = new System.Windows.Forms.TextBox();
            this.txtMaxX = new System.Windows.Forms.TextBox();
            this.txtMinZ = new System.Windows.Forms.TextBox();
            this.txtMaxZ = new System.Windows.Forms.TextBox();
            this.lblMaxY = new System.Windows.Forms.Label();
            this.lblMinY = new System.Windows.Forms.Label();
            this.lblMinX = new System.Windows.Forms.Label();
            this.lblMaxZ = new System.Windows.Forms.Label();
            this.lblMinZ = new System.Windows.Forms.Label();
            this.lblMaxX = new System.Windows.Forms.Label();
            this.gbIntensity = new System.Windows.Forms.GroupBox();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.gbIntensity.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtMaxY
            // 
            resources.ApplyResources(this.txtMaxY, "txtMaxY");
            this.txtMaxY.Name = "txtMaxY";
            // 
            // txtMinY
            // 
            resources.ApplyResources(this.txtMinY, "txtMinY");
            this.txtMinY.Name = "txtMinY";
            // 
            // txtMinX
            // 
            resources.ApplyResources(this.txtMinX, "txtMinX");
            this.txtMinX.Name = "txtMinX";
            // 
            // txtMaxX
            // 
            resources.ApplyResources(this.txtMaxX, "txtMaxX");
            this.txtMaxX.Name = "txtMaxX";
            // 
            // txtMinZ
            // 
            resources.ApplyResources(this.txtMinZ, "txtMinZ");
            this.txtMinZ.Name = "txtMinZ";
            // 
            // txtMaxZ
            // 
            resources.ApplyResources(this.txtMaxZ, "txtMaxZ");
            this.txtMaxZ.Name = "txtMaxZ";
            // 
            // lblMaxY
            // 
            resources.ApplyResources(this.lblMaxY, "lblMaxY");
            this.lblMaxY.Name = "lblMaxY";
            // 
            // lblMinY
            // 
            resources.ApplyResources(this.lblMinY, "lblMinY");
            this.lblMinY.Name = "lblMinY";
            // 
            // lblMinX
            // 
            resources.ApplyResources(this.lblMinX, "lblMinX");
            this.lblMinX.Name = "lblMinX";
            // 
            // lblMaxZ
            // 
            resources.ApplyResources(this.lblMaxZ, "lblMaxZ");
            this.lblMaxZ.Name = "lblMaxZ";
            // 
            // lblMinZ
            // 
            resources.ApplyResources(this.lblMinZ, "lblMinZ");
            this.lblMinZ.Name = "lblMinZ";
            // 
            // lblMaxX
            // 
            resources.ApplyResources(this.lblMaxX, "lblMaxX");
            this.lblMaxX.Name = "lblMaxX";
            // 
            // gbIntensity
            // 
            this.gbIntensity.BackColor = System.Drawing.Color.Transparent;
            this.gbIntensity.Controls.Add(this.lblMaxX);
            this.gbIntensity.Controls.Add(this.lblMinZ);
            this.gbIntensity.Controls.Add(this.lblMaxZ);
            this.gbIntensity.Controls.Add(this.lblMinX);
            this.gbIntensity.Controls.Add(this.lblMinY);
            this.gbIntensity.Controls.Add(this.lblMaxY);
            this.gbIntensity.Controls.Add(this.txtMaxZ);
            this.gbIntensity.Controls.Add(this.txtMinZ);
            this.gbIntensity.Controls.Add(this.txtMaxX);
            this.gbIntensity.Controls.Add(this.txtMinX);
            this.gbIntensity.Controls.Add(this.txtMinY);
            this.gbIntensity.Controls.Add(this.txtMaxY);
            resources.ApplyResources(this.gbIntensity, "gbIntensity");
            this.gbIntensity.Name = "gbIntensity";
            this.gbIntensity.TabStop = false;
            // 
            // ButtonOK
            // 
            resources.ApplyResources(this.ButtonOK, "ButtonOK");
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.OnClickButtonOk);
            // 
            // SetIntensityForm3D
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.gbIntensity);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetIntensityForm3D";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosing);
            this.gbIntensity.ResumeLayout(false);
            this.gbIntensity.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
