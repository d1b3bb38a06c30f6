using System.Drawing;
using System.Windows.Forms;

namespace QuasaLix
{
    public partial class ReportConfigurationLabelProperty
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
        private System.Windows.Forms.Label DockValueLabel;
        private System.Windows.Forms.ComboBox DockValueCB;


        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportConfigurationLabelProperty));
            System.Drawing.StringFormat stringFormat1 = new System.Drawing.StringFormat();
            this.DockValueLabel = new System.Windows.Forms.Label();
            this.DockValueCB = new System.Windows.Forms.ComboBox();
            this.PropertieTab.SuspendLayout();
            this.PropertieTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CornerRadiusNUD)).BeginInit();
            this.SuspendLayout();
            // 
            // PropertieTabPage
            // 
            this.PropertieTabPage.Controls.Add(this.DockValueLabel);
            this.PropertieTabPage.Controls.Add(this.DockValueCB);
            this.PropertieTabPage.Controls.SetChildIndex(this.DockValueCB, 0);
            this.PropertieTabPage.Controls.SetChildIndex(this.DockValueLabel, 0);
            this.PropertieTabPage.Controls.SetChildIndex(this.VisibleFrameCB, 0);
            this.PropertieTabPage.Controls.SetChildIndex(this.VisibleBackgroundCB, 0);
            this.PropertieTabPage.Controls.SetChildIndex(this.CornerRadiusLabel, 0);
            this.PropertieTabPage.Controls.SetChildIndex(this.CornerRadiusNUD, 0);
            this.PropertieTabPage.Controls.SetChildIndex(this.MMLabel, 0);
            // 
            // DockValueLabel
            // 
            resources.ApplyResources(this.DockValueLabel, "DockValueLabel");
            this.DockValueLabel.Name = "DockValueLabel";
            // 
            // DockValueCB
            // 
            this.DockValueCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DockValueCB.DropDownWidth = 300;
            this.DockValueCB.FormattingEnabled = true;
            resources.ApplyResources(this.DockValueCB, "DockValueCB");
            this.DockValueCB.Name = "DockValueCB";
            // 
            // ReportConfigurationLabelProperty
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ReportConfigurationLabelProperty";
            stringFormat1.Alignment = System.Drawing.StringAlignment.Far;
            stringFormat1.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat1.LineAlignment = System.Drawing.StringAlignment.Far;
            stringFormat1.Trimming = System.Drawing.StringTrimming.Character;
            this.TextAligment = stringFormat1;
            this.PropertieTab.ResumeLayout(false);
            this.PropertieTabPage.ResumeLayout(false);
            this.PropertieTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CornerRadiusNUD)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
