/*
 * Wraps four numeric inputs on a Windows Forms panel as typed properties: channel 1 to 4,
 * reference start and end 0 to 10000, and half-life within ±1e9, the last three at four decimals.
 * The constructor must run InitializeComponent before any property reads a control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OnlineDecayRecalculator
{
  public class ConfiguratorProperties : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label ChannelLBL;
		private System.Windows.Forms.NumericUpDown ChannelNUD;
    private System.Windows.Forms.NumericUpDown RefStartNUD;
    private System.Windows.Forms.NumericUpDown RefEndNUD;
    private System.Windows.Forms.NumericUpDown HalfLifeTimeNUD;
    private System.Windows.Forms.Label HalfLifeTimeLBL;
    private System.Windows.Forms.Label ReferencMinLBL;
    private System.Windows.Forms.Label ReferencMaxLBL;
    private Label label1;
    private Label label2;
    private Label label3;

		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfiguratorProperties));
      this.ChannelLBL = new System.Windows.Forms.Label();
      this.ChannelNUD = new System.Windows.Forms.NumericUpDown();
      this.RefStartNUD = new System.Windows.Forms.NumericUpDown();
      this.RefEndNUD = new System.Windows.Forms.NumericUpDown();
      this.HalfLifeTimeNUD = new System.Windows.Forms.NumericUpDown();
      this.HalfLifeTimeLBL = new System.Windows.Forms.Label();
      this.ReferencMinLBL = new System.Windows.Forms.Label();
      this.ReferencMaxLBL = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.ChannelNUD)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.RefStartNUD)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.RefEndNUD)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.HalfLifeTimeNUD)).BeginInit();
      this.SuspendLayout();
      // 
      // ChannelLBL
      // 
      this.ChannelLBL.AccessibleDescription = null;
      this.ChannelLBL.AccessibleName = null;
      resources.ApplyResources(this.ChannelLBL, "ChannelLBL");
      this.ChannelLBL.Font = null;
      this.ChannelLBL.Name = "ChannelLBL";
      // 
      // ChannelNUD
      // 
      this.ChannelNUD.AccessibleDescription = null;
      this.ChannelNUD.AccessibleName = null;
      resources.ApplyResources(this.ChannelNUD, "ChannelNUD");
      this.ChannelNUD.Font = null;
      this.ChannelNUD.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
      this.ChannelNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.ChannelNUD.Name = "ChannelNUD";
      this.ChannelNUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // RefStartNUD
      // 
      this.RefStartNUD.AccessibleDescription = null;
      this.RefStartNUD.AccessibleName = null;
      resources.ApplyResources(this.RefStartNUD, "RefStartNUD");
      this.RefStartNUD.DecimalPlaces = 4;
      this.RefStartNUD.Font = null;
      this.RefStartNUD.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
      this.RefStartNUD.Name = "RefStartNUD";
      // 
      // RefEndNUD
      // 
      this.RefEndNUD.AccessibleDescription = null;
      this.RefEndNUD.AccessibleName = null;
      resources.ApplyResources(this.RefEndNUD, "RefEndNUD");
      this.RefEndNUD.DecimalPlaces = 4;
      this.RefEndNUD.Font = null;
      this.RefEndNUD.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
      this.RefEndNUD.Name = "RefEndNUD";
      this.RefEndNUD.Value = new decimal(new int[] {
            3,
            0,
            0,
            65536});
      // 
      // HalfLifeTimeNUD
      // 
      this.HalfLifeTimeNUD.AccessibleDescription = null;
      this.HalfLifeTimeNUD.AccessibleName = null;
      resources.ApplyResources(this.HalfLifeTimeNUD, "HalfLifeTimeNUD");
      this.HalfLifeTimeNUD.DecimalPlaces = 4;
      this.HalfLifeTimeNUD.Font = null;
      this.HalfLifeTimeNUD.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
      this.HalfLifeTimeNUD.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
      this.HalfLifeTimeNUD.Name = "HalfLifeTimeNUD";
      this.HalfLifeTimeNUD.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
      // 
      // HalfLifeTimeLBL
      // 
      this.HalfLifeTimeLBL.AccessibleDescription = null;
      this.HalfLifeTimeLBL.AccessibleName = null;
      resources.ApplyResources(this.HalfLifeTimeLBL, "HalfLifeTimeLBL");
      this.HalfLifeTimeLBL.Font = null;
      this.HalfLifeTimeLBL.Name = "HalfLifeTimeLBL";
      // 
      // ReferencMinLBL
      // 
      this.ReferencMinLBL.AccessibleDescription = null;
      this.ReferencMinLBL.AccessibleName = null;
      resources.ApplyResources(this.ReferencMinLBL, "ReferencMinLBL");
      this.ReferencMinLBL.Font = null;
      this.ReferencMinLBL.Name = "ReferencMinLBL";
      // 
      // ReferencMaxLBL
      // 
      this.ReferencMaxLBL.AccessibleDescription = null;
      this.ReferencMaxLBL.AccessibleName = null;
      resources.ApplyResources(this.ReferencMaxLBL, "ReferencMaxLBL");
      this.ReferencMaxLBL.Font = null;
      this.ReferencMaxLBL.Name = "ReferencMaxLBL";
      // 
      // label1
      // 
      this.label1.AccessibleDescription = null;
      this.label1.AccessibleName = null;
      resources.ApplyResources(this.label1, "label1");
      this.label1.Font = null;
      this.label1.Name = "label1";
      // 
      // label2
      // 
      this.label2.AccessibleDescription = null;
      this.label2.AccessibleName = null;
      resources.ApplyResources(this.label2, "label2");
      this.label2.Font = null;
      this.label2.Name = "label2";
      // 
      // label3
      // 
      this.label3.AccessibleDescription = null;
      this.label3.AccessibleName = null;
      resources.ApplyResources(this.label3, "label3");
      this.label3.Font = null;
      this.label3.Name = "label3";
      // 
      // ConfiguratorProperties
      // 
      this.AccessibleDescription = null;
      this.AccessibleName = null;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackgroundImage = null;
      this.Controls.Add(this.label3);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.ReferencMaxLBL);
      this.Controls.Add(this.ReferencMinLBL);
      this.Controls.Add(this.HalfLifeTimeLBL);
      this.Controls.Add(this.HalfLifeTimeNUD);
      this.Controls.Add(this.RefEndNUD);
      this.Controls.Add(this.RefStartNUD);
      this.Controls.Add(this.ChannelNUD);
      this.Controls.Add(this.ChannelLBL);
      this.DoubleBuffered = true;
      this.Font = null;
      this.Name = "ConfiguratorProperties";
      ((System.ComponentModel.ISupportInitialize)(this.ChannelNUD)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.RefStartNUD)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.RefEndNUD)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.HalfLifeTimeNUD)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

		}

		public ConfiguratorProperties()
		{
			InitializeComponent();
		}


    public int Channel
    {
      get
      {
        return ( (int)ChannelNUD.Value);
      }
      set
      {
        // NumericUpDown throws ArgumentOutOfRangeException for values outside 1 to 4.
        ChannelNUD.Value = value;
      }
    }

    public float HalfLifeTime
    {
      get
      {
        return ((float)HalfLifeTimeNUD.Value);
      }
      set
      {
        // Casting NaN or infinity to decimal throws OverflowException.
        HalfLifeTimeNUD.Value = (decimal)value;
      }
    }

    public float RefStart
    {
      get
      {
        return ((float)RefStartNUD.Value);
      }
      set
      {
        RefStartNUD.Value = (decimal)value;
      }
    }

    public float RefEnd
    {
      get
      {
        return ((float)RefEndNUD.Value);
      }
      set
      {
        RefEndNUD.Value = (decimal)value;
      }
    }
    


	}
}
