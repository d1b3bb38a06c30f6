namespace ChrRuntime
{
    partial class SolventMix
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolventMix));
            this.ReadSolvA = new System.Windows.Forms.TextBox();
            this.ReadSolvB = new System.Windows.Forms.TextBox();
            this.ReadSolvC = new System.Windows.Forms.TextBox();
            this.ReadSolvD = new System.Windows.Forms.TextBox();
            this.SolentALabel = new System.Windows.Forms.Label();
            this.SolentBLabel = new System.Windows.Forms.Label();
            this.SolentCLabel = new System.Windows.Forms.Label();
            this.SolentDLabel = new System.Windows.Forms.Label();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.groupBoxSolvents = new System.Windows.Forms.GroupBox();
            this.groupBoxSolvents.SuspendLayout();
            this.SuspendLayout();
            // 
            // ReadSolvA
            // 
            resources.ApplyResources(this.ReadSolvA, "ReadSolvA");
            this.ReadSolvA.Name = "ReadSolvA";
            this.ReadSolvA.Leave += new System.EventHandler(this.OnCalculateSolvents);
            this.ReadSolvA.TextChanged += new System.EventHandler(this.OnWirteA);
            // 
            // ReadSolvB
            // 
            resources.ApplyResources(this.ReadSolvB, "ReadSolvB");
            this.ReadSolvB.Name = "ReadSolvB";
            this.ReadSolvB.Leave += new System.EventHandler(this.OnCalculateSolvents);
            this.ReadSolvB.TextChanged += new System.EventHandler(this.OnWriteB);
            // 
            // ReadSolvC
            // 
            resources.ApplyResources(this.ReadSolvC, "ReadSolvC");
            this.ReadSolvC.Name = "ReadSolvC";
            this.ReadSolvC.Leave += new System.EventHandler(this.OnCalculateSolvents);
            this.ReadSolvC.TextChanged += new System.EventHandler(this.OnWriteC);
            // 
            // ReadSolvD
            // 
            resources.ApplyResources(this.ReadSolvD, "ReadSolvD");
            this.ReadSolvD.Name = "ReadSolvD";
            this.ReadSolvD.Leave += new System.EventHandler(this.OnCalculateSolvents);
            this.ReadSolvD.TextChanged += new System.EventHandler(this.OnWriteD);
            // 
            // SolentALabel
            // 
            resources.ApplyResources(this.SolentALabel, "SolentALabel");
            this.SolentALabel.Name = "SolentALabel";
            // 
            // SolentBLabel
            // 
            resources.ApplyResources(this.SolentBLabel, "SolentBLabel");
            this.SolentBLabel.Name = "SolentBLabel";
            // 
            // SolentCLabel
            // 
            resources.ApplyResources(this.SolentCLabel, "SolentCLabel");
            this.SolentCLabel.Name = "SolentCLabel";
            // 
            // SolentDLabel
            // 
            resources.ApplyResources(this.SolentDLabel, "SolentDLabel");
            this.SolentDLabel.Name = "SolentDLabel";
            // 
            // ButtonOK
            // 
            resources.ApplyResources(this.ButtonOK, "ButtonOK");
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // groupBoxSolvents
            // 
            this.groupBoxSolvents.Controls.Add(this.SolentDLabel);
            this.groupBoxSolvents.Controls.Add(this.SolentCLabel);
            this.groupBoxSolvents.Controls.Add(this.SolentBLabel);
            this.groupBoxSolvents.Controls.Add(this.SolentALabel);
            this.groupBoxSolvents.Controls.Add(this.ReadSolvD);
            this.groupBoxSolvents.Controls.Add(this.ReadSolvC);
            this.groupBoxSolvents.Controls.Add(this.ReadSolvB);
            this.groupBoxSolvents.Controls.Add(this.ReadSolvA);
            resources.ApplyResources(this.groupBoxSolvents, "groupBoxSolvents");
            this.groupBoxSolvents.Name = "groupBoxSolvents";
            this.groupBoxSolvents.TabStop = false;
            // 
            // SolventMix
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxSolvents);
            this.Controls.Add(this.ButtonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SolventMix";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.groupBoxSolvents.ResumeLayout(false);
            this.groupBoxSolvents.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox ReadSolvA;
        private System.Windows.Forms.TextBox ReadSolvB;
        private System.Windows.Forms.TextBox ReadSolvC;
        private System.Windows.Forms.TextBox ReadSolvD;
        private System.Windows.Forms.Label SolentALabel;
        private System.Windows.Forms.Label SolentBLabel;
        private System.Windows.Forms.Label SolentCLabel;
        private System.Windows.Forms.Label SolentDLabel;
        private System.Windows.Forms.Button ButtonOK;
        private System.Windows.Forms.GroupBox groupBoxSolvents;
    }
}
