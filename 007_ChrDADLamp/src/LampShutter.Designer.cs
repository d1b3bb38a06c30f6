namespace ChrDADLamp
{
    partial class LampShutter
    {
        private System.ComponentModel.IContainer components = null;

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
            this.LampLBL = new System.Windows.Forms.Label();
            this.LampStateLBL = new System.Windows.Forms.Label();
            this.LampBTN = new System.Windows.Forms.Button();
            this.ShutterLBL = new System.Windows.Forms.Label();
            this.ShutterStateLBL = new System.Windows.Forms.Label();
            this.ShutterBTN = new System.Windows.Forms.Button();
            this.StatusLBL = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // LampLBL
            // 
            this.LampLBL.Location = new System.Drawing.Point(12, 17);
            this.LampLBL.Name = "LampLBL";
            this.LampLBL.Size = new System.Drawing.Size(70, 20);
            this.LampLBL.Text = "Lamp:";
            // 
            // LampStateLBL
            // 
            this.LampStateLBL.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont, System.Drawing.FontStyle.Bold);
            this.LampStateLBL.Location = new System.Drawing.Point(88, 17);
            this.LampStateLBL.Name = "LampStateLBL";
            this.LampStateLBL.Size = new System.Drawing.Size(70, 20);
            // 
            // LampBTN
            // 
            this.LampBTN.Location = new System.Drawing.Point(164, 12);
            this.LampBTN.Name = "LampBTN";
            this.LampBTN.Size = new System.Drawing.Size(100, 26);
            this.LampBTN.Text = "Switch on";
            this.LampBTN.Click += new System.EventHandler(this.OnLampClicked);
            // 
            // ShutterLBL
            // 
            this.ShutterLBL.Location = new System.Drawing.Point(12, 51);
            this.ShutterLBL.Name = "ShutterLBL";
            this.ShutterLBL.Size = new System.Drawing.Size(70, 20);
            this.ShutterLBL.Text = "Shutter:";
            // 
            // ShutterStateLBL
            // 
            this.ShutterStateLBL.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont, System.Drawing.FontStyle.Bold);
            this.ShutterStateLBL.Location = new System.Drawing.Point(88, 51);
            this.ShutterStateLBL.Name = "ShutterStateLBL";
            this.ShutterStateLBL.Size = new System.Drawing.Size(70, 20);
            // 
            // ShutterBTN
            // 
            this.ShutterBTN.Location = new System.Drawing.Point(164, 46);
            this.ShutterBTN.Name = "ShutterBTN";
            this.ShutterBTN.Size = new System.Drawing.Size(100, 26);
            this.ShutterBTN.Text = "Open";
            this.ShutterBTN.Click += new System.EventHandler(this.OnShutterClicked);
            // 
            // StatusLBL
            // 
            this.StatusLBL.Location = new System.Drawing.Point(12, 82);
            this.StatusLBL.Name = "StatusLBL";
            this.StatusLBL.Size = new System.Drawing.Size(252, 34);
            // 
            // LampShutter
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(276, 122);
            this.Controls.Add(this.LampLBL);
            this.Controls.Add(this.LampStateLBL);
            this.Controls.Add(this.LampBTN);
            this.Controls.Add(this.ShutterLBL);
            this.Controls.Add(this.ShutterStateLBL);
            this.Controls.Add(this.ShutterBTN);
            this.Controls.Add(this.StatusLBL);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "LampShutter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DAD Lamp and Shutter";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label LampLBL;
        private System.Windows.Forms.Label LampStateLBL;
        private System.Windows.Forms.Button LampBTN;
        private System.Windows.Forms.Label ShutterLBL;
        private System.Windows.Forms.Label ShutterStateLBL;
        private System.Windows.Forms.Button ShutterBTN;
        private System.Windows.Forms.Label StatusLBL;
    }
}
