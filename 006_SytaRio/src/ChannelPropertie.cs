/*
 * Edits one acquisition channel's number, name, dimension, offset and factor, taken either from
 * the device channel list of the configuration's ADC source or from its source plug-in's channel
 * list, as chosen by the plug-in flag. BeforShow copies the selected channel into the input
 * controls and must run before the panel is shown. The OK button writes the inputs back to that
 * same list entry, and both OK and the exit button raise OnHideMe so the owner can hide the panel.
 * Painting fills a rounded rectangle with a two-band gradient built once in the constructor.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Data;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;
using SolbeVo.Configuration;

namespace SytaRio
{
	public class ChannelPropertie : System.Windows.Forms.UserControl , ConfigurationPropertieControl
	{
		System.ComponentModel.IContainer components;

		private ConfigurationFile			_Config;
		private Brush						_Background;
		private Label ChannelNoLBL;
		private NumericUpDown ChannelNoNUD;
		private Label NameLBL;
		private Label DimensionLBL;
		private NumericUpDown OffsetNUD;
		private Label OffsetLBL;
		private NumericUpDown FactorNUD;
		private Label FactorLBL;
		private TextBox NameEB;
		private TextBox DimensionEB;
		private Label TitleLBL;
		private Button OKButt;
		private ExitButton	ExitButton;
		/// <summary>
		/// Zero-based index into whichever channel list the plug-in flag selects; this is separate
		/// from the channel number shown in ChannelNoNUD.
		/// </summary>
		private Int32		_nMyChannelNumber;
		private Boolean		_bPlugInChannel;
		/// <summary>
		/// Localized strings, used for the error message when saving fails.
		/// </summary>
		private ResourceManager	_rm;

		/// <param name="cfg"></param>
		/// <param name="nMyChannelNumber">Number of the Channel we are displaying</param>
		/// <param name="bPlugInChannel">Switch if you are representation the channels from a plugin source, or (false) from a real device. The channel number, name and so on may differ. Be carefull by harding with it.</param>
		public ChannelPropertie(ConfigurationFile cfg, Int32 nMyChannelNumber, Boolean bPlugInChannel)
		{
			InitializeComponent();

			_Config				= cfg;
			_nMyChannelNumber	= nMyChannelNumber;
			_bPlugInChannel		= bPlugInChannel;
			_rm					= new System.Resources.ResourceManager("SytaRio.LocalStrings.Strings", Assembly.GetExecutingAssembly());

			SetupBackground();
		}

		void SetupBackground()
		{
			// The brush covers the control's size at construction time, and the 90 degree angle
			// runs the gradient from top to bottom.
			_Background = new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), Color.White, Color.White, 90.0F);

			ColorBlend cblend = new ColorBlend();
			// Equal colours at 0 and 0.11, then a change by 0.12, give a solid title band over the
			// top 11 percent and a sharp edge to the lighter body colour. On a 200 pixel high
			// control the band ends near pixel 22.
			cblend.Positions = new[] { 0.0F,  0.11F, 0.12F,  1.0F };
			cblend.Colors = new[] { Color.FromArgb(240, 39, 126, 158),  Color.FromArgb(240, 39, 126, 158), Color.FromArgb(240, 184, 197, 204) , Color.FromArgb(240, 184, 197, 204) };
			(_Background as LinearGradientBrush).InterpolationColors = cblend;
		}

		void OnExitClicked (object sender, EventArgs e)
		{
			HideMe();
		}

		void HideMe()
		{
			if (OnHideMe != null)
				OnHideMe(this);
		}

		void OnPaint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;

			g.SmoothingMode = SmoothingMode.HighQuality;

			ConfigurationView.DrawRoundedRectangle(g, 0.0F, 0.0F, Width, Height, 35.0F, _Background, null);
		}

		public void BeforShow (Boolean bReprocessView)
		{
			ConfigurationChannel cc = null;

			if (_Config.ADCSource == null)
				return;

			// A device channel is used only when the index is in range and the plug-in flag is
			// off.
			if (_nMyChannelNumber < _Config.ADCSource.Channels.Count && !_bPlugInChannel)
				cc = _Config.ADCSource.Channels[_nMyChannelNumber];

			// A plug-in channel needs the flag, a plug-in, its channel list and an in-range index.
			// If no channel is found, the method returns before touching any control.
			if (cc == null && _Config.ADCSource.SourcePlugIn != null && _bPlugInChannel && _Config.ADCSource.SourcePlugIn.Channels != null && _nMyChannelNumber < _Config.ADCSource.SourcePlugIn.Channels.Count)
				cc = _Config.ADCSource.SourcePlugIn.Channels[_nMyChannelNumber];

			if (cc == null)
				return;

			// NumericUpDown rejects values outside its Minimum and Maximum: the channel number
			// accepts only 1 to 4, and offset and factor accept -10000 to 10000. A channel number
			// of 5 throws here, so the remaining fields keep their old contents.
			try
			{
				ChannelNoNUD.Value		= cc.Channel;
				NameEB.Text				= cc.Name;
				DimensionEB.Text		= cc.Dimension;
				OffsetNUD.Value			=(decimal)cc.Offset;
				FactorNUD.Value			=(decimal)cc.Factor;
			}
			catch (Exception)
			{
				MessageBox.Show("Invalid values");
			}

			// In reprocess view the values are only displayed and all inputs are disabled.
			ChannelNoNUD.Enabled	= !bReprocessView;
			NameEB.Enabled			= !bReprocessView;
			DimensionEB.Enabled		= !bReprocessView;
			OffsetNUD.Enabled		= !bReprocessView;
			FactorNUD.Enabled		= !bReprocessView;
		}

		public event ConfigurationElementManager.HidePropertie OnHideMe;

		public Boolean IsOnlyFunction()
		{
			return false;
		}

		private void OKButt_Click(object sender, EventArgs e)
		{
			// Any exception, such as an index out of range, keeps the panel open and shows the
			// localized message.
			try
			{
				if (!_bPlugInChannel)
				{
					_Config.ADCSource.Channels[_nMyChannelNumber].Channel		= (Int32)ChannelNoNUD.Value;
					_Config.ADCSource.Channels[_nMyChannelNumber].Name			= NameEB.Text;
					_Config.ADCSource.Channels[_nMyChannelNumber].Dimension		= DimensionEB.Text;
					_Config.ADCSource.Channels[_nMyChannelNumber].Offset		= (Single)OffsetNUD.Value;
					_Config.ADCSource.Channels[_nMyChannelNumber].Factor		= (Single)FactorNUD.Value;
				}
				else if (_Config.ADCSource.SourcePlugIn != null)
				{
					_Config.ADCSource.SourcePlugIn.Channels[_nMyChannelNumber].Channel		= (Int32)ChannelNoNUD.Value;
					_Config.ADCSource.SourcePlugIn.Channels[_nMyChannelNumber].Name			= NameEB.Text;
					_Config.ADCSource.SourcePlugIn.Channels[_nMyChannelNumber].Dimension	= DimensionEB.Text;
					_Config.ADCSource.SourcePlugIn.Channels[_nMyChannelNumber].Offset		= (Single)OffsetNUD.Value;
					_Config.ADCSource.SourcePlugIn.Channels[_nMyChannelNumber].Factor		= (Single)FactorNUD.Value;
				}

				HideMe();
			}
			catch (Exception)
			{
				MessageBox.Show(this, _rm.GetString("InvalidInput"), "Configurator", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here. The gradient brush is left as it is.
			if( disposing && components != null){
				components.Dispose();
			}
			base.Dispose( disposing );
		}


		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChannelPropertie));
			this.ChannelNoLBL = new System.Windows.Forms.Label();
			this.ChannelNoNUD = new System.Windows.Forms.NumericUpDown();
			this.NameLBL = new System.Windows.Forms.Label();
			this.DimensionLBL = new System.Windows.Forms.Label();
			this.OffsetNUD = new System.Windows.Forms.NumericUpDown();
			this.OffsetLBL = new System.Windows.Forms.Label();
			this.FactorNUD = new System.Windows.Forms.NumericUpDown();
			this.FactorLBL = new System.Windows.Forms.Label();
			this.NameEB = new System.Windows.Forms.TextBox();
			this.DimensionEB = new System.Windows.Forms.TextBox();
			this.TitleLBL = new System.Windows.Forms.Label();
			this.OKButt = new System.Windows.Forms.Button();
			this.ExitButton = new SytaRio.ExitButton();
			((System.ComponentModel.ISupportInitialize)(this.ChannelNoNUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.OffsetNUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FactorNUD)).BeginInit();
			this.SuspendLayout();
			// 
			// ChannelNoLBL
			// 
			this.ChannelNoLBL.AccessibleDescription = null;
			this.ChannelNoLBL.AccessibleName = null;
			resources.ApplyResources(this.ChannelNoLBL, "ChannelNoLBL");
			this.ChannelNoLBL.Font = null;
			this.ChannelNoLBL.Name = "ChannelNoLBL";
			// 
			// ChannelNoNUD
			// 
			this.ChannelNoNUD.AccessibleDescription = null;
			this.ChannelNoNUD.AccessibleName = null;
			resources.ApplyResources(this.ChannelNoNUD, "ChannelNoNUD");
			this.ChannelNoNUD.Font = null;
			this.ChannelNoNUD.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
			this.ChannelNoNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.ChannelNoNUD.Name = "ChannelNoNUD";
			this.ChannelNoNUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// NameLBL
			// 
			this.NameLBL.AccessibleDescription = null;
			this.NameLBL.AccessibleName = null;
			resources.ApplyResources(this.NameLBL, "NameLBL");
			this.NameLBL.Font = null;
			this.NameLBL.Name = "NameLBL";
			// 
			// DimensionLBL
			// 
			this.DimensionLBL.AccessibleDescription = null;
			this.DimensionLBL.AccessibleName = null;
			resources.ApplyResources(this.DimensionLBL, "DimensionLBL");
			this.DimensionLBL.Font = null;
			this.DimensionLBL.Name = "DimensionLBL";
			// 
			// OffsetNUD
			// 
			this.OffsetNUD.AccessibleDescription = null;
			this.OffsetNUD.AccessibleName = null;
			resources.ApplyResources(this.OffsetNUD, "OffsetNUD");
			this.OffsetNUD.DecimalPlaces = 4;
			this.OffsetNUD.Font = null;
			this.OffsetNUD.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.OffsetNUD.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.OffsetNUD.Name = "OffsetNUD";
			// 
			// OffsetLBL
			// 
			this.OffsetLBL.AccessibleDescription = null;
			this.OffsetLBL.AccessibleName = null;
			resources.ApplyResources(this.OffsetLBL, "OffsetLBL");
			this.OffsetLBL.Font = null;
			this.OffsetLBL.Name = "OffsetLBL";
			// 
			// FactorNUD
			// 
			this.FactorNUD.AccessibleDescription = null;
			this.FactorNUD.AccessibleName = null;
			resources.ApplyResources(this.FactorNUD, "FactorNUD");
			this.FactorNUD.DecimalPlaces = 4;
			this.FactorNUD.Font = null;
			this.FactorNUD.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.FactorNUD.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.FactorNUD.Name = "FactorNUD";
			this.FactorNUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// FactorLBL
			// 
			this.FactorLBL.AccessibleDescription = null;
			this.FactorLBL.AccessibleName = null;
			resources.ApplyResources(this.FactorLBL, "FactorLBL");
			this.FactorLBL.Font = null;
			this.FactorLBL.Name = "FactorLBL";
			// 
			// NameEB
			// 
			this.NameEB.AccessibleDescription = null;
			this.NameEB.AccessibleName = null;
			resources.ApplyResources(this.NameEB, "NameEB");
			this.NameEB.BackgroundImage = null;
			this.NameEB.Font = null;
			this.NameEB.Name = "NameEB";
			// 
			// DimensionEB
			// 
			this.DimensionEB.AccessibleDescription = null;
			this.DimensionEB.AccessibleName = null;
			resources.ApplyResources(this.DimensionEB, "DimensionEB");
			this.DimensionEB.BackgroundImage = null;
			this.DimensionEB.Font = null;
			this.DimensionEB.Name = "DimensionEB";
			// 
			// TitleLBL
			// 
			this.TitleLBL.AccessibleDescription = null;
			this.TitleLBL.AccessibleName = null;
			resources.ApplyResources(this.TitleLBL, "TitleLBL");
			this.TitleLBL.ForeColor = System.Drawing.Color.White;
			this.TitleLBL.Name = "TitleLBL";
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
			this.OKButt.Click += new System.EventHandler(this.OKButt_Click);
			// 
			// ExitButton
			// 
			this.ExitButton.AccessibleDescription = null;
			this.ExitButton.AccessibleName = null;
			resources.ApplyResources(this.ExitButton, "ExitButton");
			this.ExitButton.BackColor = System.Drawing.Color.Transparent;
			this.ExitButton.BackgroundImage = null;
			this.ExitButton.Font = null;
			this.ExitButton.Name = "ExitButton";
			this.ExitButton.Click += new System.EventHandler(this.OnExitClicked);
			// 
			// ChannelPropertie
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.ExitButton);
			this.Controls.Add(this.OKButt);
			this.Controls.Add(this.TitleLBL);
			this.Controls.Add(this.DimensionEB);
			this.Controls.Add(this.NameEB);
			this.Controls.Add(this.FactorNUD);
			this.Controls.Add(this.FactorLBL);
			this.Controls.Add(this.OffsetNUD);
			this.Controls.Add(this.OffsetLBL);
			this.Controls.Add(this.DimensionLBL);
			this.Controls.Add(this.NameLBL);
			this.Controls.Add(this.ChannelNoNUD);
			this.Controls.Add(this.ChannelNoLBL);
			this.DoubleBuffered = true;
			this.Font = null;
			this.Name = "ChannelPropertie";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
			((System.ComponentModel.ISupportInitialize)(this.ChannelNoNUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.OffsetNUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FactorNUD)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
