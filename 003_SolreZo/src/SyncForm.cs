using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolreZo
{
    /// <summary>
    /// Sets the folder whose user database is shared with this one; none for a database of its own.
    /// </summary>
    public class SyncForm : Form
    {
        private CheckBox SyncCB;
        private TextBox DirectoryEB;
        private Button BrowseButt;
        private Button OKButt;
        private Button CancelButt;

        public SyncForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SyncCB = new CheckBox();
            this.DirectoryEB = new TextBox();
            this.BrowseButt = new Button();
            this.OKButt = new Button();
            this.CancelButt = new Button();
            this.SuspendLayout();
            // 
            // SyncCB
            // 
            this.SyncCB.AutoSize = true;
            this.SyncCB.Location = new Point(12, 12);
            this.SyncCB.TabIndex = 0;
            this.SyncCB.Text = "Synchronise the user database with the folder:";
            this.SyncCB.CheckedChanged += new EventHandler(this.OnSyncCheckedChanged);
            // 
            // DirectoryEB
            // 
            this.DirectoryEB.Enabled = false;
            this.DirectoryEB.Location = new Point(12, 38);
            this.DirectoryEB.Size = new Size(330, 20);
            this.DirectoryEB.TabIndex = 1;
            // 
            // BrowseButt
            // 
            this.BrowseButt.Enabled = false;
            this.BrowseButt.Location = new Point(348, 36);
            this.BrowseButt.Size = new Size(30, 23);
            this.BrowseButt.TabIndex = 2;
            this.BrowseButt.Text = "...";
            this.BrowseButt.Click += new EventHandler(this.OnBrowseClicked);
            // 
            // OKButt
            // 
            this.OKButt.DialogResult = DialogResult.OK;
            this.OKButt.Location = new Point(222, 72);
            this.OKButt.Size = new Size(75, 23);
            this.OKButt.TabIndex = 3;
            this.OKButt.Text = "OK";
            // 
            // CancelButt
            // 
            this.CancelButt.DialogResult = DialogResult.Cancel;
            this.CancelButt.Location = new Point(303, 72);
            this.CancelButt.Size = new Size(75, 23);
            this.CancelButt.TabIndex = 4;
            this.CancelButt.Text = "Cancel";
            // 
            // SyncForm
            // 
            this.AcceptButton = this.OKButt;
            this.CancelButton = this.CancelButt;
            this.ClientSize = new Size(390, 107);
            this.Controls.Add(this.SyncCB);
            this.Controls.Add(this.DirectoryEB);
            this.Controls.Add(this.BrowseButt);
            this.Controls.Add(this.OKButt);
            this.Controls.Add(this.CancelButt);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "User database synchronisation";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>The shared folder; null for none.</summary>
        public string SyncDirectory
        {
            get { return SyncCB.Checked && DirectoryEB.Text.Trim() != "" ? DirectoryEB.Text.Trim() : null; }
            set
            {
                DirectoryEB.Text = value ?? "";
                SyncCB.Checked = value != null;
            }
        }

        private void OnSyncCheckedChanged(object sender, EventArgs e)
        {
            DirectoryEB.Enabled = BrowseButt.Enabled = SyncCB.Checked;
        }

        private void OnBrowseClicked(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.SelectedPath = DirectoryEB.Text;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    DirectoryEB.Text = dlg.SelectedPath;
                }
            }
        }
    }
}
