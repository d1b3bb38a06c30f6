using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;


namespace ChrMethod
{
    public class FileChangedDialog : Form
    {
        private IContainer components;
        private Button OKButt;
        private Button CancelButt;
        private ListBox ChangedFilesList;
        private GroupBox groupBox1;
        private Label DescriptionLBL;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileChangedDialog));
            this.OKButt = new System.Windows.Forms.Button();
            this.CancelButt = new System.Windows.Forms.Button();
            this.ChangedFilesList = new System.Windows.Forms.ListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.DescriptionLBL = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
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
            // CancelButt
            // 
            this.CancelButt.AccessibleDescription = null;
            this.CancelButt.AccessibleName = null;
            resources.ApplyResources(this.CancelButt, "CancelButt");
            this.CancelButt.BackgroundImage = null;
            this.CancelButt.Font = null;
            this.CancelButt.Name = "CancelButt";
            this.CancelButt.UseVisualStyleBackColor = true;
            // 
            // ChangedFilesList
            // 
            this.ChangedFilesList.AccessibleDescription = null;
            this.ChangedFilesList.AccessibleName = null;
            resources.ApplyResources(this.ChangedFilesList, "ChangedFilesList");
            this.ChangedFilesList.BackgroundImage = null;
            this.ChangedFilesList.Font = null;
            this.ChangedFilesList.FormattingEnabled = true;
            this.ChangedFilesList.Name = "ChangedFilesList";
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.ChangedFilesList);
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // DescriptionLBL
            // 
            this.DescriptionLBL.AccessibleDescription = null;
            this.DescriptionLBL.AccessibleName = null;
            resources.ApplyResources(this.DescriptionLBL, "DescriptionLBL");
            this.DescriptionLBL.Font = null;
            this.DescriptionLBL.Name = "DescriptionLBL";
            // 
            // FileChangedDialog
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.DescriptionLBL);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.CancelButt);
            this.Controls.Add(this.OKButt);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FileChangedDialog";
            this.ShowIcon = false;
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public FileChangedDialog(CalibrationFile FirstFile)
        {
            InitializeComponent();
            this.AcceptButton = OKButt;
            this.AcceptButton.DialogResult = DialogResult.OK;
            this.CancelButton = this.CancelButt;
            this.CancelButton.DialogResult = DialogResult.Cancel;

            AddFile(FirstFile);
        }

        public void FilesChanged(CalibrationFile File)
        {
            Invoke(new ParameterizedThreadStart(this.AddFile), File);
        }

        private void AddFile(object File)
        {
            if (!ChangedFilesList.Items.Contains(File))
            {
                ChangedFilesList.Items.Add(File as CalibrationFile);
            }
        }

        public List<CalibrationFile> CalibrationFilesToRefresh
        {
            get
            {
                var result = new List<CalibrationFile>();
                foreach (var file in ChangedFilesList.Items)
                {
                    if (file is CalibrationFile)
                    {
                        result.Add(file as CalibrationFile);
                    }
                }
                return result;
            }
        }


    }
}
