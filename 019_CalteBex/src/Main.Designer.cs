namespace CalteBex
{
	partial class Main
	{
		private System.ComponentModel.IContainer components = null;

		System.Windows.Forms.GroupBox SkinListGB;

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

			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
			this.SkinListGB = new System.Windows.Forms.GroupBox();
			this.NewSkinButt = new System.Windows.Forms.Button();
			this.SkinList = new System.Windows.Forms.ListBox();
			this.SkinDataGB = new System.Windows.Forms.GroupBox();
			this.SkinListGB.SuspendLayout();
			this.SuspendLayout();
			// 
			// SkinListGB
			// 
			this.SkinListGB.Controls.Add(this.NewSkinButt);
			this.SkinListGB.Controls.Add(this.SkinList);
			resources.ApplyResources(this.SkinListGB, "SkinListGB");
			this.SkinListGB.Name = "SkinListGB";
			this.SkinListGB.TabStop = false;
			// 
			// NewSkinButt
			// 
			resources.ApplyResources(this.NewSkinButt, "NewSkinButt");
			this.NewSkinButt.Name = "NewSkinButt";
			this.NewSkinButt.UseVisualStyleBackColor = true;
			this.NewSkinButt.Click += new System.EventHandler(this.OnNewSkinClicked);
			// 
			// SkinList
			// 
			this.SkinList.FormattingEnabled = true;
			resources.ApplyResources(this.SkinList, "SkinList");
			this.SkinList.Name = "SkinList";
			this.SkinList.SelectedIndexChanged += new System.EventHandler(this.OnSelectedSkinChanged);
			this.SkinList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnSkinListKeyUp);
			// 
			// SkinDataGB
			// 
			resources.ApplyResources(this.SkinDataGB, "SkinDataGB");
			this.SkinDataGB.Name = "SkinDataGB";
			this.SkinDataGB.TabStop = false;
			// 
			// Main
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.SkinDataGB);
			this.Controls.Add(this.SkinListGB);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "Main";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnClosed);
			this.SkinListGB.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		System.Windows.Forms.Button NewSkinButt;
		System.Windows.Forms.ListBox SkinList;
		System.Windows.Forms.GroupBox SkinDataGB;
	}
}
