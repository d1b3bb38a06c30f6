namespace VisualizationEditor
{
	partial class ValveProperties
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

		#region Vom Komponenten-Designer generierter Code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValveProperties));
            this.ConnectionLBL = new System.Windows.Forms.Label();
            this.ConnectionsNUD = new System.Windows.Forms.NumericUpDown();
            this.PositionsNUD = new System.Windows.Forms.NumericUpDown();
            this.PositionLBL = new System.Windows.Forms.Label();
            this.RadiusNUD = new System.Windows.Forms.NumericUpDown();
            this.RadiusLBL = new System.Windows.Forms.Label();
            this.ActuelPosNUD = new System.Windows.Forms.NumericUpDown();
            this.ActuelPosLBL = new System.Windows.Forms.Label();
            this.NameLBL = new System.Windows.Forms.Label();
            this.ValveNameEB = new System.Windows.Forms.TextBox();
            this.ZoomCB = new System.Windows.Forms.ComboBox();
            this.ZoomLBL = new System.Windows.Forms.Label();
            this.GridLBL = new System.Windows.Forms.Label();
            this.GridDistansCB = new System.Windows.Forms.ComboBox();
            this.ManuellSwitchCB = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.ConnectionsNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PositionsNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RadiusNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActuelPosNUD)).BeginInit();
            this.SuspendLayout();
            // 
            // ConnectionLBL
            // 
            resources.ApplyResources(this.ConnectionLBL, "ConnectionLBL");
            this.ConnectionLBL.Name = "ConnectionLBL";
            // 
            // ConnectionsNUD
            // 
            resources.ApplyResources(this.ConnectionsNUD, "ConnectionsNUD");
            this.ConnectionsNUD.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.ConnectionsNUD.Name = "ConnectionsNUD";
            this.ConnectionsNUD.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.ConnectionsNUD.ValueChanged += new System.EventHandler(this.OnConnectionCountChanged);
            // 
            // PositionsNUD
            // 
            resources.ApplyResources(this.PositionsNUD, "PositionsNUD");
            this.PositionsNUD.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.PositionsNUD.Name = "PositionsNUD";
            this.PositionsNUD.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.PositionsNUD.ValueChanged += new System.EventHandler(this.OnPositionCountChange);
            // 
            // PositionLBL
            // 
            resources.ApplyResources(this.PositionLBL, "PositionLBL");
            this.PositionLBL.Name = "PositionLBL";
            // 
            // RadiusNUD
            // 
            resources.ApplyResources(this.RadiusNUD, "RadiusNUD");
            this.RadiusNUD.Name = "RadiusNUD";
            this.RadiusNUD.ValueChanged += new System.EventHandler(this.OnRadiusChanged);
            // 
            // RadiusLBL
            // 
            resources.ApplyResources(this.RadiusLBL, "RadiusLBL");
            this.RadiusLBL.Name = "RadiusLBL";
            // 
            // ActuelPosNUD
            // 
            resources.ApplyResources(this.ActuelPosNUD, "ActuelPosNUD");
            this.ActuelPosNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ActuelPosNUD.Name = "ActuelPosNUD";
            this.ActuelPosNUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ActuelPosNUD.ValueChanged += new System.EventHandler(this.OnValvePositionChanged);
            // 
            // ActuelPosLBL
            // 
            resources.ApplyResources(this.ActuelPosLBL, "ActuelPosLBL");
            this.ActuelPosLBL.Name = "ActuelPosLBL";
            // 
            // NameLBL
            // 
            resources.ApplyResources(this.NameLBL, "NameLBL");
            this.NameLBL.Name = "NameLBL";
            // 
            // ValveNameEB
            // 
            resources.ApplyResources(this.ValveNameEB, "ValveNameEB");
            this.ValveNameEB.Name = "ValveNameEB";
            // 
            // ZoomCB
            // 
            this.ZoomCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ZoomCB.FormattingEnabled = true;
            resources.ApplyResources(this.ZoomCB, "ZoomCB");
            this.ZoomCB.Name = "ZoomCB";
            this.ZoomCB.SelectedIndexChanged += new System.EventHandler(this.OnZoomChanged);
            // 
            // ZoomLBL
            // 
            resources.ApplyResources(this.ZoomLBL, "ZoomLBL");
            this.ZoomLBL.Name = "ZoomLBL";
            // 
            // GridLBL
            // 
            resources.ApplyResources(this.GridLBL, "GridLBL");
            this.GridLBL.Name = "GridLBL";
            // 
            // GridDistansCB
            // 
            this.GridDistansCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.GridDistansCB.FormattingEnabled = true;
            resources.ApplyResources(this.GridDistansCB, "GridDistansCB");
            this.GridDistansCB.Name = "GridDistansCB";
            this.GridDistansCB.SelectedIndexChanged += new System.EventHandler(this.OnGridSizeChanged);
            // 
            // ManuellSwitchCB
            // 
            resources.ApplyResources(this.ManuellSwitchCB, "ManuellSwitchCB");
            this.ManuellSwitchCB.Name = "ManuellSwitchCB";
            this.ManuellSwitchCB.UseVisualStyleBackColor = true;
            // 
            // ValveProperties
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.ManuellSwitchCB);
            this.Controls.Add(this.GridDistansCB);
            this.Controls.Add(this.GridLBL);
            this.Controls.Add(this.ZoomLBL);
            this.Controls.Add(this.ZoomCB);
            this.Controls.Add(this.ValveNameEB);
            this.Controls.Add(this.NameLBL);
            this.Controls.Add(this.ActuelPosNUD);
            this.Controls.Add(this.ActuelPosLBL);
            this.Controls.Add(this.RadiusNUD);
            this.Controls.Add(this.RadiusLBL);
            this.Controls.Add(this.PositionsNUD);
            this.Controls.Add(this.PositionLBL);
            this.Controls.Add(this.ConnectionsNUD);
            this.Controls.Add(this.ConnectionLBL);
            this.DoubleBuffered = true;
            this.Name = "ValveProperties";
            this.Resize += new System.EventHandler(this.OnResize);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            ((System.ComponentModel.ISupportInitialize)(this.ConnectionsNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PositionsNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RadiusNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActuelPosNUD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

		private System.Windows.Forms.Label ConnectionLBL;
		private System.Windows.Forms.NumericUpDown ConnectionsNUD;
		private System.Windows.Forms.NumericUpDown PositionsNUD;
		private System.Windows.Forms.Label PositionLBL;
		private System.Windows.Forms.NumericUpDown RadiusNUD;
		private System.Windows.Forms.Label RadiusLBL;
		private System.Windows.Forms.NumericUpDown ActuelPosNUD;
		private System.Windows.Forms.Label ActuelPosLBL;
		private System.Windows.Forms.Label NameLBL;
		private System.Windows.Forms.TextBox ValveNameEB;
		private System.Windows.Forms.ComboBox ZoomCB;
		private System.Windows.Forms.Label ZoomLBL;
		private System.Windows.Forms.Label GridLBL;
		private System.Windows.Forms.ComboBox GridDistansCB;
		private System.Windows.Forms.CheckBox ManuellSwitchCB;
	}
}
