namespace ChrUpdate
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.UpdateButton = new System.Windows.Forms.Button();
            this.CancelButt = new System.Windows.Forms.Button();
            this.StatusPBar = new System.Windows.Forms.ProgressBar();
            this.StatusLBL = new System.Windows.Forms.Label();
            this.SearchForUpdatePanel = new System.Windows.Forms.Panel();
            this.VersionsView = new System.Windows.Forms.ListView();
            this.File = new System.Windows.Forms.ColumnHeader();
            this.Local = new System.Windows.Forms.ColumnHeader();
            this.Server = new System.Windows.Forms.ColumnHeader();
            this.Update = new System.Windows.Forms.ColumnHeader();
            this.WebDisplay = new System.Windows.Forms.WebBrowser();
            this.SearchForUpdatePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // UpdateButton
            // 
            resources.ApplyResources(this.UpdateButton, "UpdateButton");
            this.UpdateButton.Name = "UpdateButton";
            this.UpdateButton.UseVisualStyleBackColor = true;
            this.UpdateButton.Click += new System.EventHandler(this.OnUpdateClicked);
            // 
            // CancelButt
            // 
            resources.ApplyResources(this.CancelButt, "CancelButt");
            this.CancelButt.Name = "CancelButt";
            this.CancelButt.UseVisualStyleBackColor = true;
            this.CancelButt.Click += new System.EventHandler(this.OnCancelClicked);
            // 
            // StatusPBar
            // 
            resources.ApplyResources(this.StatusPBar, "StatusPBar");
            this.StatusPBar.Name = "StatusPBar";
            this.StatusPBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // StatusLBL
            // 
            resources.ApplyResources(this.StatusLBL, "StatusLBL");
            this.StatusLBL.Name = "StatusLBL";
            // 
            // SearchForUpdatePanel
            // 
            this.SearchForUpdatePanel.Controls.Add(this.StatusLBL);
            this.SearchForUpdatePanel.Controls.Add(this.StatusPBar);
            resources.ApplyResources(this.SearchForUpdatePanel, "SearchForUpdatePanel");
            this.SearchForUpdatePanel.Name = "SearchForUpdatePanel";
            // 
            // VersionsView
            // 
            this.VersionsView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.File,
            this.Local,
            this.Server,
            this.Update});
            this.VersionsView.GridLines = true;
            resources.ApplyResources(this.VersionsView, "VersionsView");
            this.VersionsView.Name = "VersionsView";
            this.VersionsView.UseCompatibleStateImageBehavior = false;
            this.VersionsView.View = System.Windows.Forms.View.Details;
            // 
            // File
            // 
            resources.ApplyResources(this.File, "File");
            // 
            // Local
            // 
            resources.ApplyResources(this.Local, "Local");
            // 
            // Server
            // 
            resources.ApplyResources(this.Server, "Server");
            // 
            // Update
            // 
            resources.ApplyResources(this.Update, "Update");
            // 
            // WebDisplay
            // 
            this.WebDisplay.AllowNavigation = false;
            this.WebDisplay.AllowWebBrowserDrop = false;
            this.WebDisplay.IsWebBrowserContextMenuEnabled = false;
            resources.ApplyResources(this.WebDisplay, "WebDisplay");
            this.WebDisplay.MinimumSize = new System.Drawing.Size(20, 20);
            this.WebDisplay.Name = "WebDisplay";
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.WebDisplay);
            this.Controls.Add(this.VersionsView);
            this.Controls.Add(this.SearchForUpdatePanel);
            this.Controls.Add(this.CancelButt);
            this.Controls.Add(this.UpdateButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Load += new System.EventHandler(this.OnLoad);
            this.Shown += new System.EventHandler(this.OnShown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.SearchForUpdatePanel.ResumeLayout(false);
            this.SearchForUpdatePanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button UpdateButton;
        private System.Windows.Forms.Button CancelButt;
        private System.Windows.Forms.ProgressBar StatusPBar;
        private System.Windows.Forms.Label StatusLBL;
        private System.Windows.Forms.Panel SearchForUpdatePanel;
        private System.Windows.Forms.ListView VersionsView;
        private System.Windows.Forms.ColumnHeader File;
        private System.Windows.Forms.ColumnHeader Local;
        private System.Windows.Forms.ColumnHeader Server;
        private System.Windows.Forms.ColumnHeader Update;
        private System.Windows.Forms.WebBrowser WebDisplay;
    }
}
