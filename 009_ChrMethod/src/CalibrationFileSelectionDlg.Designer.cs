namespace ChrMethod
{
    partial class CalibrationFileSelectionDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalibrationFileSelectionDlg));
            this.SplitView = new System.Windows.Forms.SplitContainer();
            this.FileInput = new CalibrationFileInput();
            this.PreviewTab = new System.Windows.Forms.TabControl();
            this.ChannelTab = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.LoadFilesButt = new System.Windows.Forms.Button();
            this.OKButt = new System.Windows.Forms.Button();
            this.CancelButt = new System.Windows.Forms.Button();
            this.SplitView.Panel1.SuspendLayout();
            this.SplitView.Panel2.SuspendLayout();
            this.SplitView.SuspendLayout();
            this.PreviewTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // SplitView
            // 
            resources.ApplyResources(this.SplitView, "SplitView");
            this.SplitView.BackColor = System.Drawing.Color.FromArgb(242, 249, 254);
            this.SplitView.Name = "SplitView";
            this.SplitView.Panel1.Controls.Add(this.FileInput);
            this.SplitView.Panel2.BackColor = System.Drawing.Color.FromArgb(242, 249, 254);
            this.SplitView.Panel2.Controls.Add(this.PreviewTab);
            // 
            // FileInput
            // 
            this.FileInput.BackColor = System.Drawing.Color.WhiteSmoke;
            this.FileInput.DisplayArrayMode = CalibrationFileInput.ArrayMode.Horz;
            resources.ApplyResources(this.FileInput, "FileInput");
            this.FileInput.Name = "FileInput";
            // 
            // PreviewTab
            // 
            resources.ApplyResources(this.PreviewTab, "PreviewTab");
            this.PreviewTab.Controls.Add(this.ChannelTab);
            this.PreviewTab.Controls.Add(this.tabPage2);
            this.PreviewTab.Multiline = true;
            this.PreviewTab.Name = "PreviewTab";
            this.PreviewTab.SelectedIndex = 0;
            // 
            // ChannelTab
            // 
            resources.ApplyResources(this.ChannelTab, "ChannelTab");
            this.ChannelTab.Name = "ChannelTab";
            this.ChannelTab.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // LoadFilesButt
            // 
            resources.ApplyResources(this.LoadFilesButt, "LoadFilesButt");
            this.LoadFilesButt.Name = "LoadFilesButt";
            this.LoadFilesButt.UseVisualStyleBackColor = true;
            this.LoadFilesButt.Click += new System.EventHandler(this.OnLoadFiles);
            // 
            // OKButt
            // 
            resources.ApplyResources(this.OKButt, "OKButt");
            this.OKButt.Name = "OKButt";
            this.OKButt.UseVisualStyleBackColor = true;
            this.OKButt.Click += new System.EventHandler(this.OnOKClicked);
            // 
            // CancelButt
            // 
            resources.ApplyResources(this.CancelButt, "CancelButt");
            this.CancelButt.Name = "CancelButt";
            this.CancelButt.UseVisualStyleBackColor = true;
            // 
            // CalibrationFileSelectionDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CancelButt);
            this.Controls.Add(this.OKButt);
            this.Controls.Add(this.LoadFilesButt);
            this.Controls.Add(this.SplitView);
            this.DoubleBuffered = true;
            this.Name = "CalibrationFileSelectionDlg";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.SplitView.Panel1.ResumeLayout(false);
            this.SplitView.Panel2.ResumeLayout(false);
            this.SplitView.ResumeLayout(false);
            this.PreviewTab.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private CalibrationFileInput FileInput;
        private System.Windows.Forms.SplitContainer SplitView;
        private System.Windows.Forms.TabControl PreviewTab;
        private System.Windows.Forms.TabPage ChannelTab;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button LoadFilesButt;
        private System.Windows.Forms.Button OKButt;
        private System.Windows.Forms.Button CancelButt;
    }
}
