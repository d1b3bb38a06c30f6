namespace ChrSequence
{
    partial class MainForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.MainMenu = new ChrSequence.CustomDrawMenuStrip();
            this.FileTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NewManualTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NewAutosamplerTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveAsTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ImportCSVTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PrintTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.RecentFilesTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ExitTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EditTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UndoTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RedoTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.AuditCommentTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MainToolStrip = new ChrSequence.CustomDrawToolStrip();
            this.NewTSButton = new System.Windows.Forms.ToolStripButton();
            this.OpenTSButton = new System.Windows.Forms.ToolStripButton();
            this.SaveTSButton = new System.Windows.Forms.ToolStripButton();
            this.PrintTSButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.UndoTSButton = new System.Windows.Forms.ToolStripButton();
            this.RedoTSButton = new System.Windows.Forms.ToolStripButton();
            this.MainMenu.SuspendLayout();
            this.MainToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainMenu
            // 
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileTSMenuItem,
            this.EditTSMenuItem});
            this.MainMenu.Name = "MainMenu";
            // 
            // FileTSMenuItem
            // 
            this.FileTSMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NewManualTSMenuItem,
            this.NewAutosamplerTSMenuItem,
            this.OpenTSMenuItem,
            this.SaveTSMenuItem,
            this.SaveAsTSMenuItem,
            this.toolStripSeparator1,
            this.ImportCSVTSMenuItem,
            this.PrintTSMenuItem,
            this.toolStripSeparator2,
            this.RecentFilesTSMenuItem,
            this.toolStripSeparator3,
            this.ExitTSMenuItem});
            this.FileTSMenuItem.Name = "FileTSMenuItem";
            this.FileTSMenuItem.Text = "&File";
            // 
            // NewManualTSMenuItem
            // 
            this.NewManualTSMenuItem.Name = "NewManualTSMenuItem";
            this.NewManualTSMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.NewManualTSMenuItem.Text = "&New manual sequence";
            this.NewManualTSMenuItem.Click += new System.EventHandler(this.OnNewManual);
            // 
            // NewAutosamplerTSMenuItem
            // 
            this.NewAutosamplerTSMenuItem.Name = "NewAutosamplerTSMenuItem";
            this.NewAutosamplerTSMenuItem.Text = "New &autosampler sequence";
            this.NewAutosamplerTSMenuItem.Click += new System.EventHandler(this.OnNewAutosampler);
            // 
            // OpenTSMenuItem
            // 
            this.OpenTSMenuItem.Name = "OpenTSMenuItem";
            this.OpenTSMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.OpenTSMenuItem.Text = "&Open...";
            this.OpenTSMenuItem.Click += new System.EventHandler(this.OnOpen);
            // 
            // SaveTSMenuItem
            // 
            this.SaveTSMenuItem.Name = "SaveTSMenuItem";
            this.SaveTSMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.SaveTSMenuItem.Text = "&Save";
            this.SaveTSMenuItem.Click += new System.EventHandler(this.OnSave);
            // 
            // SaveAsTSMenuItem
            // 
            this.SaveAsTSMenuItem.Name = "SaveAsTSMenuItem";
            this.SaveAsTSMenuItem.Text = "Save &as...";
            this.SaveAsTSMenuItem.Click += new System.EventHandler(this.OnSaveAs);
            // 
            // ImportCSVTSMenuItem
            // 
            this.ImportCSVTSMenuItem.Name = "ImportCSVTSMenuItem";
            this.ImportCSVTSMenuItem.Text = "&Import CSV sample data...";
            this.ImportCSVTSMenuItem.Click += new System.EventHandler(this.OnImportCSV);
            // 
            // PrintTSMenuItem
            // 
            this.PrintTSMenuItem.Name = "PrintTSMenuItem";
            this.PrintTSMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.PrintTSMenuItem.Text = "&Print...";
            this.PrintTSMenuItem.Click += new System.EventHandler(this.OnPrint);
            // 
            // RecentFilesTSMenuItem
            // 
            this.RecentFilesTSMenuItem.Name = "RecentFilesTSMenuItem";
            this.RecentFilesTSMenuItem.Text = "&Recent files";
            // 
            // ExitTSMenuItem
            // 
            this.ExitTSMenuItem.Name = "ExitTSMenuItem";
            this.ExitTSMenuItem.Text = "E&xit";
            this.ExitTSMenuItem.Click += new System.EventHandler(this.OnExit);
            // 
            // EditTSMenuItem
            // 
            this.EditTSMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UndoTSMenuItem,
            this.RedoTSMenuItem,
            this.toolStripSeparator4,
            this.AuditCommentTSMenuItem});
            this.EditTSMenuItem.Name = "EditTSMenuItem";
            this.EditTSMenuItem.Text = "&Edit";
            // 
            // UndoTSMenuItem
            // 
            this.UndoTSMenuItem.Name = "UndoTSMenuItem";
            this.UndoTSMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.UndoTSMenuItem.Text = "&Undo";
            this.UndoTSMenuItem.Click += new System.EventHandler(this.OnUndo);
            // 
            // RedoTSMenuItem
            // 
            this.RedoTSMenuItem.Name = "RedoTSMenuItem";
            this.RedoTSMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.RedoTSMenuItem.Text = "&Redo";
            this.RedoTSMenuItem.Click += new System.EventHandler(this.OnRedo);
            // 
            // AuditCommentTSMenuItem
            // 
            this.AuditCommentTSMenuItem.Name = "AuditCommentTSMenuItem";
            this.AuditCommentTSMenuItem.Text = "Audit trail &comment...";
            this.AuditCommentTSMenuItem.Click += new System.EventHandler(this.OnAuditTrailComment);
            // 
            // MainToolStrip
            // 
            this.MainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NewTSButton,
            this.OpenTSButton,
            this.SaveTSButton,
            this.PrintTSButton,
            this.toolStripSeparator5,
            this.UndoTSButton,
            this.RedoTSButton});
            this.MainToolStrip.Name = "MainToolStrip";
            // 
            // NewTSButton
            // 
            this.NewTSButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.NewTSButton.Name = "NewTSButton";
            this.NewTSButton.Text = "New";
            this.NewTSButton.Click += new System.EventHandler(this.OnNewManual);
            // 
            // OpenTSButton
            // 
            this.OpenTSButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.OpenTSButton.Name = "OpenTSButton";
            this.OpenTSButton.Text = "Open";
            this.OpenTSButton.Click += new System.EventHandler(this.OnOpen);
            // 
            // SaveTSButton
            // 
            this.SaveTSButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.SaveTSButton.Name = "SaveTSButton";
            this.SaveTSButton.Text = "Save";
            this.SaveTSButton.Click += new System.EventHandler(this.OnSave);
            // 
            // PrintTSButton
            // 
            this.PrintTSButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.PrintTSButton.Name = "PrintTSButton";
            this.PrintTSButton.Text = "Print";
            this.PrintTSButton.Click += new System.EventHandler(this.OnPrint);
            // 
            // UndoTSButton
            // 
            this.UndoTSButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.UndoTSButton.Name = "UndoTSButton";
            this.UndoTSButton.Text = "Undo";
            this.UndoTSButton.Click += new System.EventHandler(this.OnUndo);
            // 
            // RedoTSButton
            // 
            this.RedoTSButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.RedoTSButton.Name = "RedoTSButton";
            this.RedoTSButton.Text = "Redo";
            this.RedoTSButton.Click += new System.EventHandler(this.OnRedo);
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(860, 600);
            this.Controls.Add(this.MainToolStrip);
            this.Controls.Add(this.MainMenu);
            this.MainMenuStrip = this.MainMenu;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sequence";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.MainToolStrip.ResumeLayout(false);
            this.MainToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private CustomDrawMenuStrip MainMenu;
        private System.Windows.Forms.ToolStripMenuItem FileTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem NewManualTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem NewAutosamplerTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OpenTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SaveTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SaveAsTSMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem ImportCSVTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PrintTSMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem RecentFilesTSMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem ExitTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem EditTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem UndoTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RedoTSMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem AuditCommentTSMenuItem;
        private CustomDrawToolStrip MainToolStrip;
        private System.Windows.Forms.ToolStripButton NewTSButton;
        private System.Windows.Forms.ToolStripButton OpenTSButton;
        private System.Windows.Forms.ToolStripButton SaveTSButton;
        private System.Windows.Forms.ToolStripButton PrintTSButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton UndoTSButton;
        private System.Windows.Forms.ToolStripButton RedoTSButton;
    }
}
