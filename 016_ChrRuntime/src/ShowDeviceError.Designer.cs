namespace ChrRuntime
{
    partial class ShowDeviceError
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowDeviceError));
            this.MessageText = new System.Windows.Forms.Label();
            this.groupBoxLastErrors = new System.Windows.Forms.GroupBox();
            this.LastErrorList = new System.Windows.Forms.ListBox();
            this.ButtonGoOn = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.AcknowledgeButt = new System.Windows.Forms.Button();
            this.groupBoxLastErrors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // MessageText
            // 
            resources.ApplyResources(this.MessageText, "MessageText");
            this.MessageText.Name = "MessageText";
            // 
            // groupBoxLastErrors
            // 
            this.groupBoxLastErrors.Controls.Add(this.LastErrorList);
            resources.ApplyResources(this.groupBoxLastErrors, "groupBoxLastErrors");
            this.groupBoxLastErrors.Name = "groupBoxLastErrors";
            this.groupBoxLastErrors.TabStop = false;
            // 
            // LastErrorList
            // 
            this.LastErrorList.FormattingEnabled = true;
            resources.ApplyResources(this.LastErrorList, "LastErrorList");
            this.LastErrorList.Name = "LastErrorList";
            this.LastErrorList.SelectedIndexChanged += new System.EventHandler(this.OnSelectError);
            // 
            // ButtonGoOn
            // 
            resources.ApplyResources(this.ButtonGoOn, "ButtonGoOn");
            this.ButtonGoOn.Name = "ButtonGoOn";
            this.ButtonGoOn.UseVisualStyleBackColor = true;
            this.ButtonGoOn.Click += new System.EventHandler(this.ButtonGoOn_Click);
            // 
            // ButtonCancel
            // 
            resources.ApplyResources(this.ButtonCancel, "ButtonCancel");
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::ChrRuntime.Properties.Resources.error;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // AcknowledgeButt
            // 
            resources.ApplyResources(this.AcknowledgeButt, "AcknowledgeButt");
            this.AcknowledgeButt.Name = "AcknowledgeButt";
            this.AcknowledgeButt.UseVisualStyleBackColor = true;
            this.AcknowledgeButt.Click += new System.EventHandler(this.OnAcknowledgeButt_Clicked);
            // 
            // ShowDeviceError
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.AcknowledgeButt);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonGoOn);
            this.Controls.Add(this.groupBoxLastErrors);
            this.Controls.Add(this.MessageText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShowDeviceError";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.groupBoxLastErrors.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label MessageText;
        private System.Windows.Forms.GroupBox groupBoxLastErrors;
        private System.Windows.Forms.ListBox LastErrorList;
        private System.Windows.Forms.Button ButtonGoOn;
        private System.Windows.Forms.Button ButtonCancel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button AcknowledgeButt;
    }
}
