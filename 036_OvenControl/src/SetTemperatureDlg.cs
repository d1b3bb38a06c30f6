/*
 * Dialog that asks for one temperature between -1000 and 1000. The OK button is the accept button
 * and carries DialogResult.OK, so Enter or a click closes a dialog shown with ShowDialog as OK,
 * after which the caller reads Temperature.
 */
namespace OvenControl
{
    using System.Windows.Forms;

    public class SetTemperatureDlg : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label TemperatureLBL;
        private System.Windows.Forms.NumericUpDown TemperatureNUD;
        private System.Windows.Forms.Label UnitLBL;
        private System.Windows.Forms.Button OKButt;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetTemperatureDlg));
            this.TemperatureLBL = new System.Windows.Forms.Label();
            this.TemperatureNUD = new System.Windows.Forms.NumericUpDown();
            this.UnitLBL = new System.Windows.Forms.Label();
            this.OKButt = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.TemperatureNUD)).BeginInit();
            this.SuspendLayout();
            // 
            // TemperatureLBL
            // 
            this.TemperatureLBL.AccessibleDescription = null;
            this.TemperatureLBL.AccessibleName = null;
            resources.ApplyResources(this.TemperatureLBL, "TemperatureLBL");
            this.TemperatureLBL.Font = null;
            this.TemperatureLBL.Name = "TemperatureLBL";
            // 
            // TemperatureNUD
            // 
            this.TemperatureNUD.AccessibleDescription = null;
            this.TemperatureNUD.AccessibleName = null;
            resources.ApplyResources(this.TemperatureNUD, "TemperatureNUD");
            this.TemperatureNUD.Font = null;
            this.TemperatureNUD.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.TemperatureNUD.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.TemperatureNUD.Name = "TemperatureNUD";
            // 
            // UnitLBL
            // 
            this.UnitLBL.AccessibleDescription = null;
            this.UnitLBL.AccessibleName = null;
            resources.ApplyResources(this.UnitLBL, "UnitLBL");
            this.UnitLBL.Font = null;
            this.UnitLBL.Name = "UnitLBL";
            // 
            // OKButt
            // 
            this.OKButt.AccessibleDescription = null;
            this.OKButt.AccessibleName = null;
            resources.ApplyResources(this.OKButt, "OKButt");
            this.OKButt.BackgroundImage = null;
            this.OKButt.Font = null;
            this.OKButt.Name = "OKButt";
            this.OKButt.UseVisualStyleBackColor = true;
            // 
            // SetTemperatureDlg
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.OKButt);
            this.Controls.Add(this.UnitLBL);
            this.Controls.Add(this.TemperatureNUD);
            this.Controls.Add(this.TemperatureLBL);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetTemperatureDlg";
            ((System.ComponentModel.ISupportInitialize)(this.TemperatureNUD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public SetTemperatureDlg()
        {
            InitializeComponent();
            this.AcceptButton = this.OKButt;
            // Setting DialogResult on the button is what closes the dialog.
            this.AcceptButton.DialogResult = DialogResult.OK;
        }

        public float Temperature
        {
            get
            {
                return (float)TemperatureNUD.Value;
            }
            set
            {
                TemperatureNUD.Value = (decimal)value;
            }
        }
    }
}
