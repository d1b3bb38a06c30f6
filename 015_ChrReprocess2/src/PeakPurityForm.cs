/*
 * Shows a dialog that plots three spectra of one peak, its left, middle and right spectrum, on a
 * ZedGraph chart and lets the user tune the purity calculation of the passed PeakPurity object.
 * The constructor builds the chart through SetViewPropertie and DisplaySpectry, then sets the
 * ranges and values of the start-wave, end-wave and minimum-intensity controls. Each control's
 * ValueChanged handler writes its value into the shared PeakPurity object, moves the matching
 * chart marker and recomputes the purity label. Zoom and scroll events reposition the text
 * annotations. OK stores the calculation with the typed info text, while Close and the title bar
 * leave the result as Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using ZedGraph;
using SolbeVo.Method;
using DADView;

namespace ChrReprocess2
{
	/// <summary>
	/// Zusammenfassung für PeakPurityForm.
	/// </summary>
	public class PeakPurityForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Created in the constructor rather than in InitializeComponent, docked at the top of the
		/// form with a fixed height of 300.
		/// </summary>
		private ZedGraph.ZedGraphControl _PeakPurityView;
		private System.Windows.Forms.Label PeakPurityLBL;
		private System.Windows.Forms.Label PeakPurityValueLBL;
		private System.Windows.Forms.Label RetensionTimeValueLBL;
		private System.Windows.Forms.Label RetensionTimeLBL;
		private System.Windows.Forms.Label WavelengthValueLBL;
		private System.Windows.Forms.Label WavelengthLBL;
		private System.Windows.Forms.NumericUpDown StartWaveNUD;
		private System.Windows.Forms.NumericUpDown EndWaveNUD;
		private System.Windows.Forms.NumericUpDown MinIntensityNUD;
		private System.Windows.Forms.Label StartWaveLBL;
		private System.Windows.Forms.Label EndWaveLength;
		private System.Windows.Forms.Label MinIntensityLBL;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button OKButt;
		private System.Windows.Forms.TextBox PurityInfoTB;
		private System.Windows.Forms.Label PurityInfoLBL;
		private System.Windows.Forms.Button CloseButt;
  		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The shared calculation object. Every handler writes its border or threshold here before
		/// calling CalculatePurity.
		/// </summary>
		private PeakPurity _PeakPurityControl;
		/// <summary>
		/// Translucent white boxes that cover the wavelengths below the start wavelength and above
		/// the end wavelength.
		/// </summary>
		private BoxObj _LefBorder;
		private BoxObj _RightBorder;
		/// <summary>
		/// Dashed green horizontal line drawn at the current minimum-intensity value.
		/// </summary>
		private LineObj _MinBorder;
		private TextObj _MinText;
		private TextObj _NormalizationWaveText;
		private ResourceManager rm;
		private ToolStripMenuItem _HelpToolStripItem;
		/// <summary>
		/// May be null. When null, the wavelength limits come from the diode data; otherwise they
		/// come from DADConfig.RangeMin and RangeMax.
		/// </summary>
		private MethodContainer _ReferenceMethode;

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PeakPurityForm));
			this.PeakPurityLBL = new System.Windows.Forms.Label();
			this.PeakPurityValueLBL = new System.Windows.Forms.Label();
			this.RetensionTimeValueLBL = new System.Windows.Forms.Label();
			this.RetensionTimeLBL = new System.Windows.Forms.Label();
			this.WavelengthValueLBL = new System.Windows.Forms.Label();
			this.WavelengthLBL = new System.Windows.Forms.Label();
			this.StartWaveNUD = new System.Windows.Forms.NumericUpDown();
			this.EndWaveNUD = new System.Windows.Forms.NumericUpDown();
			this.MinIntensityNUD = new System.Windows.Forms.NumericUpDown();
			this.StartWaveLBL = new System.Windows.Forms.Label();
			this.EndWaveLength = new System.Windows.Forms.Label();
			this.MinIntensityLBL = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.OKButt = new System.Windows.Forms.Button();
			this.PurityInfoTB = new System.Windows.Forms.TextBox();
			this.PurityInfoLBL = new System.Windows.Forms.Label();
			this.CloseButt = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.StartWaveNUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.EndWaveNUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MinIntensityNUD)).BeginInit();
			this.SuspendLayout();
			// 
			// PeakPurityLBL
			// 
			this.PeakPurityLBL.AccessibleDescription = null;
			this.PeakPurityLBL.AccessibleName = null;
			resources.ApplyResources(this.PeakPurityLBL, "PeakPurityLBL");
			this.PeakPurityLBL.Font = null;
			this.PeakPurityLBL.Name = "PeakPurityLBL";
			// 
			// PeakPurityValueLBL
			// 
			this.PeakPurityValueLBL.AccessibleDescription = null;
			this.PeakPurityValueLBL.AccessibleName = null;
			resources.ApplyResources(this.PeakPurityValueLBL, "PeakPurityValueLBL");
			this.PeakPurityValueLBL.ForeColor = System.Drawing.Color.Black;
			this.PeakPurityValueLBL.Name = "PeakPurityValueLBL";
			// 
			// RetensionTimeValueLBL
			// 
			this.RetensionTimeValueLBL.AccessibleDescription = null;
			this.RetensionTimeValueLBL.AccessibleName = null;
			resources.ApplyResources(this.RetensionTimeValueLBL, "RetensionTimeValueLBL");
			this.RetensionTimeValueLBL.Font = null;
			this.RetensionTimeValueLBL.Name = "RetensionTimeValueLBL";
			// 
			// RetensionTimeLBL
			// 
			this.RetensionTimeLBL.AccessibleDescription = null;
			this.RetensionTimeLBL.AccessibleName = null;
			resources.ApplyResources(this.RetensionTimeLBL, "RetensionTimeLBL");
			this.RetensionTimeLBL.Font = null;
			this.RetensionTimeLBL.Name = "RetensionTimeLBL";
			// 
			// WavelengthValueLBL
			// 
			this.WavelengthValueLBL.AccessibleDescription = null;
			this.WavelengthValueLBL.AccessibleName = null;
			resources.ApplyResources(this.WavelengthValueLBL, "WavelengthValueLBL");
			this.WavelengthValueLBL.Font = null;
			this.WavelengthValueLBL.Name = "WavelengthValueLBL";
			// 
			// WavelengthLBL
			// 
			this.WavelengthLBL.AccessibleDescription = null;
			this.WavelengthLBL.AccessibleName = null;
			resources.ApplyResources(this.WavelengthLBL, "WavelengthLBL");
			this.WavelengthLBL.Font = null;
			this.WavelengthLBL.Name = "WavelengthLBL";
			// 
			// StartWaveNUD
			// 
			this.StartWaveNUD.AccessibleDescription = null;
			this.StartWaveNUD.AccessibleName = null;
			resources.ApplyResources(this.StartWaveNUD, "StartWaveNUD");
			this.StartWaveNUD.DecimalPlaces = 1;
			this.StartWaveNUD.Font = null;
			this.StartWaveNUD.Name = "StartWaveNUD";
			this.StartWaveNUD.ValueChanged += new System.EventHandler(this.StartWaveChanged);
			// 
			// EndWaveNUD
			// 
			this.EndWaveNUD.AccessibleDescription = null;
			this.EndWaveNUD.AccessibleName = null;
			resources.ApplyResources(this.EndWaveNUD, "EndWaveNUD");
			this.EndWaveNUD.DecimalPlaces = 1;
			this.EndWaveNUD.Font = null;
			this.EndWaveNUD.Name = "EndWaveNUD";
			this.EndWaveNUD.ValueChanged += new System.EventHandler(this.EndWaveChanged);
			// 
			// MinIntensityNUD
			// 
			this.MinIntensityNUD.AccessibleDescription = null;
			this.MinIntensityNUD.AccessibleName = null;
			resources.ApplyResources(this.MinIntensityNUD, "MinIntensityNUD");
			this.MinIntensityNUD.DecimalPlaces = 2;
			this.MinIntensityNUD.Font = null;
			this.MinIntensityNUD.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.MinIntensityNUD.Name = "MinIntensityNUD";
			this.MinIntensityNUD.ValueChanged += new System.EventHandler(this.OnIntensityChanged);
			// 
			// StartWaveLBL
			// 
			this.StartWaveLBL.AccessibleDescription = null;
			this.StartWaveLBL.AccessibleName = null;
			resources.ApplyResources(this.StartWaveLBL, "StartWaveLBL");
			this.StartWaveLBL.Font = null;
			this.StartWaveLBL.Name = "StartWaveLBL";
			// 
			// EndWaveLength
			// 
			this.EndWaveLength.AccessibleDescription = null;
			this.EndWaveLength.AccessibleName = null;
			resources.ApplyResources(this.EndWaveLength, "EndWaveLength");
			this.EndWaveLength.Font = null;
			this.EndWaveLength.Name = "EndWaveLength";
			// 
			// MinIntensityLBL
			// 
			this.MinIntensityLBL.AccessibleDescription = null;
			this.MinIntensityLBL.AccessibleName = null;
			resources.ApplyResources(this.MinIntensityLBL, "MinIntensityLBL");
			this.MinIntensityLBL.Font = null;
			this.MinIntensityLBL.Name = "MinIntensityLBL";
			// 
			// label4
			// 
			this.label4.AccessibleDescription = null;
			this.label4.AccessibleName = null;
			resources.ApplyResources(this.label4, "label4");
			this.label4.Font = null;
			this.label4.Name = "label4";
			// 
			// label5
			// 
			this.label5.AccessibleDescription = null;
			this.label5.AccessibleName = null;
			resources.ApplyResources(this.label5, "label5");
			this.label5.Font = null;
			this.label5.Name = "label5";
			// 
			// label6
			// 
			this.label6.AccessibleDescription = null;
			this.label6.AccessibleName = null;
			resources.ApplyResources(this.label6, "label6");
			this.label6.Font = null;
			this.label6.Name = "label6";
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
			// PurityInfoTB
			// 
			this.PurityInfoTB.AccessibleDescription = null;
			this.PurityInfoTB.AccessibleName = null;
			resources.ApplyResources(this.PurityInfoTB, "PurityInfoTB");
			this.PurityInfoTB.BackgroundImage = null;
			this.PurityInfoTB.Font = null;
			this.PurityInfoTB.Name = "PurityInfoTB";
			// 
			// PurityInfoLBL
			// 
			this.PurityInfoLBL.AccessibleDescription = null;
			this.PurityInfoLBL.AccessibleName = null;
			resources.ApplyResources(this.PurityInfoLBL, "PurityInfoLBL");
			this.PurityInfoLBL.Font = null;
			this.PurityInfoLBL.Name = "PurityInfoLBL";
			// 
			// CloseButt
			// 
			this.CloseButt.AccessibleDescription = null;
			this.CloseButt.AccessibleName = null;
			resources.ApplyResources(this.CloseButt, "CloseButt");
			this.CloseButt.BackgroundImage = null;
			this.CloseButt.Font = null;
			this.CloseButt.Name = "CloseButt";
			this.CloseButt.UseVisualStyleBackColor = true;
			this.CloseButt.Click += new System.EventHandler(this.CloseButt_Click);
			// 
			// PeakPurityForm
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.CloseButt);
			this.Controls.Add(this.PurityInfoLBL);
			this.Controls.Add(this.PurityInfoTB);
			this.Controls.Add(this.OKButt);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.MinIntensityLBL);
			this.Controls.Add(this.EndWaveLength);
			this.Controls.Add(this.StartWaveLBL);
			this.Controls.Add(this.MinIntensityNUD);
			this.Controls.Add(this.EndWaveNUD);
			this.Controls.Add(this.StartWaveNUD);
			this.Controls.Add(this.WavelengthValueLBL);
			this.Controls.Add(this.WavelengthLBL);
			this.Controls.Add(this.RetensionTimeValueLBL);
			this.Controls.Add(this.RetensionTimeLBL);
			this.Controls.Add(this.PeakPurityValueLBL);
			this.Controls.Add(this.PeakPurityLBL);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PeakPurityForm";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.StartWaveNUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EndWaveNUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MinIntensityNUD)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public PeakPurityForm(PeakPurity pp, MethodContainer m)
		{
			//
			// Erforderlich für die Unterstützung des Windows Form-Designers
			//
			this.rm = new System.Resources.ResourceManager("ChrReprocess2.Strings.Strings",Assembly.GetAssembly(typeof(ChrReprocess2.MainForm)));
			InitializeComponent();
			this._PeakPurityControl = pp;
			this._ReferenceMethode = m;

			// Cancel is the default, so any close other than OKButt_Click reports Cancel to the
			// caller.
			this.DialogResult = DialogResult.Cancel;

			_PeakPurityView = new ZedGraphControl();
			_PeakPurityView.ZoomEvent += new ZedGraphControl.ZoomEventHandler(this._PeakPurityView_ZoomEvent);
			_PeakPurityView.ScrollProgressEvent += new ZedGraphControl.ScrollProgressHandler(this._PeakPurityView_ScrollProgressEvent);
			_PeakPurityView.ContextMenuBuilder += new ZedGraphControl.ContextMenuBuilderEventHandler(this.SetupViewContectMenu);
			this._PeakPurityView.Location = new System.Drawing.Point(0, 0);
			// Width is read after InitializeComponent has applied the resource layout, so the
			// chart spans the dialog's designed width.
			this._PeakPurityView.Size = new System.Drawing.Size(Width, 300);
			this.Controls.Add(_PeakPurityView);

			// The chart and its markers must exist before the numeric controls are set below.
			// Setting Minimum or Value can raise ValueChanged, and those handlers use _LefBorder,
			// _RightBorder and _MinBorder, which are created in DisplaySpectry.
			SetViewPropertie();
			DisplaySpectry();
			RetensionTimeValueLBL.Text = pp.RetensionTime.ToString("N3") + " min";
			WavelengthValueLBL.Text = pp.WaveLength.ToString("N1") + " nm";
			// Computed with the borders pp holds on entry. The handlers recompute it whenever the
			// control values set below actually change.
			PeakPurityValueLBL.Text = pp.CalculatePurity().ToString("N3");
			if (this._ReferenceMethode == null)
			{
				// Minimum is assigned before Value because NumericUpDown rejects a Value outside
				// Minimum..Maximum.
				this.StartWaveNUD.Minimum = (decimal)DADView.PlotObj.GetWaveFromDiode(_PeakPurityControl.DADData,0);
				this.StartWaveNUD.Value = (decimal)DADView.PlotObj.GetWaveFromDiode(_PeakPurityControl.DADData,0);
			}
			else
			{
				this.StartWaveNUD.Minimum = (decimal)_ReferenceMethode.DADConfig.RangeMin;
				this.StartWaveNUD.Value = (decimal)_ReferenceMethode.DADConfig.RangeMin;
			}
			// Keeps the chosen range straddling the normalization wavelength with at least 1 nm on
			// each side. For example, WaveLength 254 gives a start maximum of 253 and an end
			// minimum of 255.
			this.StartWaveNUD.Maximum = (decimal)pp.WaveLength - (decimal)1.0;
			this.EndWaveNUD.Minimum = (decimal)pp.WaveLength + (decimal)1.0;
			if (this._ReferenceMethode == null)
			{
				// The last diode index is taken from the length of the middle spectrum.
				this.EndWaveNUD.Maximum = (decimal)DADView.PlotObj.GetWaveFromDiode(_PeakPurityControl.DADData, _PeakPurityControl.SpecMid.Length-1);
			}
			else
			{
				this.EndWaveNUD.Maximum = (decimal)_ReferenceMethode.DADConfig.RangeMax;
			}
			// Start sits at its minimum and end at its maximum, so initially the full wavelength
			// range is used.
			this.EndWaveNUD.Value = this.EndWaveNUD.Maximum;
			// Seeded with the opposite extremes so the first value scanned replaces both.
			float SpectryMin = float.MaxValue;
			float SpectryMax = float.MinValue;
			GetMinMaxFromSepc(_PeakPurityControl.SpecMidLeft, ref SpectryMin, ref SpectryMax);
			GetMinMaxFromSepc(_PeakPurityControl.SpecMid, ref SpectryMin, ref SpectryMax);
			GetMinMaxFromSepc(_PeakPurityControl.SpecMidRight, ref SpectryMin, ref SpectryMax);
			// The combined minimum and maximum of all three spectra bound the intensity threshold.
			this.MinIntensityNUD.Minimum = (decimal)SpectryMin;
			this.MinIntensityNUD.Maximum = (decimal)SpectryMax;
			// The threshold starts at the lowest intensity found, so the green line first lies at
			// the bottom of the data.
			MinIntensityNUD.Value = MinIntensityNUD.Minimum;
			// Created once and reused. SetupViewContectMenu adds this same item each time the
			// chart builds its context menu.
			this._HelpToolStripItem = new ToolStripMenuItem();
			this._HelpToolStripItem.Text = this.rm.GetString("PeakPurityDisplayHelpGraphInfo");
			this._HelpToolStripItem.Checked = true;
			this._HelpToolStripItem.Click += new System.EventHandler(this.OnHelpStatusChanged);
		}

		/// <summary>
		/// The item does not toggle itself, so its check state is flipped here. Both help
		/// annotations then follow that state.
		/// </summary>
		private void OnHelpStatusChanged(object sender, System.EventArgs e)
		{
			_HelpToolStripItem.Checked = !_HelpToolStripItem.Checked;
			this._MinText.IsVisible = this._HelpToolStripItem.Checked;
			this._NormalizationWaveText.IsVisible	= this._HelpToolStripItem.Checked;
			this._PeakPurityView.Invalidate();
		}

		/// <summary>
		/// ZedGraph raises this while assembling the right-click menu, so the help toggle appears
		/// alongside the built-in entries.
		/// </summary>
		private void SetupViewContectMenu(ZedGraphControl sender, ContextMenuStrip menuStrip,Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
		{
			menuStrip.Items.Add(this._HelpToolStripItem);
		}
		/// <summary>
		/// The annotations are placed relative to the current Y scale, so they are repositioned
		/// after every scroll.
		/// </summary>
		private void _PeakPurityView_ScrollProgressEvent(ZedGraphControl sender, System.Windows.Forms.ScrollBar scrollBar, ZedGraph.ZoomState oldState, ZedGraph.ZoomState newState)
		{
			LocateNormalizationText();
			LocateGraficMinLine();
		}
		/// <summary>
		/// Same repositioning as for scrolling, since a zoom changes the Y scale bounds.
		/// </summary>
		private void _PeakPurityView_ZoomEvent(ZedGraphControl sender, ZedGraph.ZoomState oldState, ZedGraph.ZoomState newState)
		{
			LocateNormalizationText();
			LocateGraficMinLine();
		}

		/// <summary>
		/// Widens Min and Max to include every value in Spec. An empty array leaves both unchanged.
		/// </summary>
		private void GetMinMaxFromSepc(float[] Spec, ref float Min, ref float Max)
		{
			float c;
			foreach(float f in Spec)
			{
				c = (float) f;
				Min = Math.Min(Min, c);
				Max = Math.Max(Max, c);
			}
		}

		/// <summary>
		/// Adds the three curves in black, blue and red, a dark red vertical line at the
		/// normalization wavelength, the threshold line, the two help texts and the two shading
		/// boxes. It finishes with an auto-scaled Y axis.
		/// </summary>
		private void DisplaySpectry()
		{
			this.DisplaySpectrum(_PeakPurityControl.SpecMidLeft, _PeakPurityControl.SpecMidLeftTime, Color.Black);
			this.DisplaySpectrum(_PeakPurityControl.SpecMid, _PeakPurityControl.SpecMidTime, Color.Blue);
			this.DisplaySpectrum(_PeakPurityControl.SpecMidRight, _PeakPurityControl.SpecMidRightTime, Color.Red);
			// The fixed Y span of -20000 to 20000 is meant to cross the whole visible chart;
			// clipping to the chart rectangle hides the rest.
			LineObj normalization = new LineObj(Color.DarkRed, (double)_PeakPurityControl.WaveLength, -20000.0, (double)_PeakPurityControl.WaveLength, 20000.0);
			normalization.IsClippedToChartRect = true;
			this._PeakPurityView.GraphPane.GraphObjList.Add(normalization);
			this._MinBorder = new LineObj();
			this._MinBorder.IsClippedToChartRect = true;
			this._MinBorder.Line.Style = DashStyle.Dash;
			this._MinBorder.Line.Color = Color.Green;
			this._PeakPurityView.GraphPane.GraphObjList.Add(this._MinBorder);
			this._MinText = new TextObj();
			this._MinText.Text = rm.GetString("PeakPurityMinIntensityAnnoation");
			this._MinText.FontSpec.Family = "Verdana";
			this._MinText.FontSpec.Size = 10;
			this._MinText.FontSpec.FontColor = Color.FromArgb(120,this._MinBorder.Line.Color);
			this._MinText.FontSpec.Border.IsVisible = false;
			this._MinText.FontSpec.Fill.IsVisible = false;
			this._MinText.ZOrder = ZOrder.E_BehindCurves;
			this._MinText.IsClippedToChartRect = true;
			this._PeakPurityView.GraphPane.GraphObjList.Add(this._MinText);
			this._NormalizationWaveText = new TextObj();
			this._NormalizationWaveText.Text = rm.GetString("PeakPurityNormWaveAnnotation");
			this._NormalizationWaveText.FontSpec.Family = "Verdana";
			this._NormalizationWaveText.FontSpec.Size = 10;
			this._NormalizationWaveText.FontSpec.FontColor = Color.FromArgb(120, normalization.Line.Color);
			this._NormalizationWaveText.FontSpec.Border.IsVisible = false;
			this._NormalizationWaveText.FontSpec.Fill.IsVisible = false;
			this._NormalizationWaveText.FontSpec.Angle = 90;
			this._NormalizationWaveText.ZOrder = ZOrder.E_BehindCurves;
			this._NormalizationWaveText.IsClippedToChartRect = true;
			this._PeakPurityView.GraphPane.GraphObjList.Add(this._NormalizationWaveText);
			LocateNormalizationText();
			LocateGraficMinLine();
			// BoxObj takes x, top y, width and height. This box starts at wavelength 0 with its
			// top at 20000 and extends 40000 down. StartWaveChanged later sets its width to the
			// start wavelength so it covers 0 up to that value.
			this._LefBorder = new BoxObj(0.0, 20000.0, _PeakPurityControl.DADData.m_dP0, 40000.0);
			this._LefBorder.Border.Style = DashStyle.Dash;
			this._LefBorder.Fill.Color = Color.FromArgb(200,Color.White);
			this._LefBorder.IsClippedToChartRect = true;
			this._LefBorder.ZOrder = ZOrder.E_BehindCurves;
			this._PeakPurityView.GraphPane.GraphObjList.Add(this._LefBorder);
			// Begins at the last diode's wavelength and reaches 2000 units to the right.
			// EndWaveChanged later moves its left edge to the end wavelength.
			this._RightBorder = new BoxObj(DADView.PlotObj.GetWaveFromDiode(_PeakPurityControl.DADData, _PeakPurityControl.SpecMid.Length-1), 20000.0, (double)2000.0, 40000);
			this._RightBorder.Fill.Color = Color.FromArgb(200,Color.White);
			this._RightBorder.Border.Style = DashStyle.Dash;
			this._RightBorder.IsClippedToChartRect = true;
			this._RightBorder.ZOrder = ZOrder.E_BehindCurves;
			this._PeakPurityView.GraphPane.GraphObjList.Add(this._RightBorder);
			// The Y range is left to auto-scaling, and AxisChange recalculates the scales from the
			// added curves.
			this._PeakPurityView.GraphPane.YAxis.Scale.MaxAuto = true;
			this._PeakPurityView.GraphPane.YAxis.Scale.MinAuto = true;
			this._PeakPurityView.GraphPane.AxisChange();
		}
		/// <summary>
		/// Spans the line from the first diode wavelength (m_dP0) to the last one at the threshold
		/// height. The label sits one 25th of the Y range above the line; a Y range of 0 to 500
		/// puts it 20 units higher.
		/// </summary>
		private void LocateGraficMinLine()
		{
			this._MinBorder.Location.X = this._PeakPurityControl.DADData.m_dP0;
			this._MinBorder.Location.Width = DADView.PlotObj.GetWaveFromDiode(_PeakPurityControl.DADData, this._PeakPurityControl.SpecMid.Length-1) - this._MinBorder.Location.X;
			this._MinBorder.Location.Y = (double)this.MinIntensityNUD.Value;
			this._MinBorder.Location.Height = 1.0;
			this._MinText.Location = new Location(this._PeakPurityControl.DADData.m_dP0,
				this._MinBorder.Location.Y + ((this._PeakPurityView.GraphPane.YAxis.Scale.Max - this._PeakPurityView.GraphPane.YAxis.Scale.Min)/25.0),
				CoordType.AxisXYScale);
			this._PeakPurityView.Invalidate();
		}
		private void LocateNormalizationText()
		{
			// Anchored at the normalization wavelength on the current Y minimum. With the
			// 90-degree angle set in DisplaySpectry, the text runs up along the vertical line.
			this._NormalizationWaveText.Location = new Location((double)this._PeakPurityControl.WaveLength, this._PeakPurityView.GraphPane.YAxis.Scale.Min, CoordType.AxisXYScale);
		}

		/// <summary>
		/// Maps each diode index i to its wavelength via GetWaveFromDiode for X, using the
		/// intensity as Y. The legend label is the spectrum's time in minutes. The X axis range is
		/// reassigned on every call with the same bounds.
		/// </summary>
		private void DisplaySpectrum(float[] Spec, float Time, Color c)
		{
			LineItem myCurve;
			StockPointList pointList = new StockPointList();
			for (int i = 0; i < Spec.Length; ++i)
			{
				pointList.Add(new PointPair(DADView.PlotObj.GetWaveFromDiode(_PeakPurityControl.DADData, i), (double)Spec[i]));
			}
			myCurve = _PeakPurityView.GraphPane.AddCurve(Time.ToString("N3") + " min", pointList, c);
			myCurve.Symbol.IsVisible = false;
			myCurve.Line.IsSmooth = true;
			myCurve.Line.IsAntiAlias = true;
			if (this._ReferenceMethode == null)
			{
				this._PeakPurityView.GraphPane.XAxis.Scale.Min = DADView.PlotObj.GetWaveFromDiode(_PeakPurityControl.DADData, 0);
				// The upper limit uses the spectrum count m_nSpecNo from the DAD data rather than
				// the array length.
				this._PeakPurityView.GraphPane.XAxis.Scale.Max = DADView.PlotObj.GetWaveFromDiode(_PeakPurityControl.DADData, 
					_PeakPurityControl.DADData.m_nSpecNo - 1);
			}
			else
			{
				this._PeakPurityView.GraphPane.XAxis.Scale.Min = this._ReferenceMethode.DADConfig.RangeMin;
				this._PeakPurityView.GraphPane.XAxis.Scale.Max = this._ReferenceMethode.DADConfig.RangeMax;
			}
		}

		/// <summary>
		/// Hides fills, borders and the title, fixes font and pen sizes instead of scaling them,
		/// and puts ticks outside on one side only.
		/// </summary>
		private void SetViewPropertie()
		{
			this._PeakPurityView.MasterPane.Fill.IsVisible = false;
			this._PeakPurityView.MasterPane.Border.IsVisible = false;
			this._PeakPurityView.GraphPane.Fill.IsVisible = false;
			this._PeakPurityView.GraphPane.Border.IsVisible = false;
			this._PeakPurityView.GraphPane.Title.IsVisible = false;
			this._PeakPurityView.GraphPane.IsPenWidthScaled = false;
			this._PeakPurityView.GraphPane.IsFontsScaled = false;
			this._PeakPurityView.GraphPane.XAxis.Title.Text = rm.GetString("SpectrumXAxisCaption");
			this._PeakPurityView.GraphPane.XAxis.MajorTic.IsOpposite = false;
			this._PeakPurityView.GraphPane.XAxis.MajorTic.IsInside = false;
			this._PeakPurityView.GraphPane.XAxis.MinorTic.IsOpposite = false;
			this._PeakPurityView.GraphPane.XAxis.MinorTic.IsInside = false;
			this._PeakPurityView.GraphPane.XAxis.MajorGrid.IsZeroLine = false;
			this._PeakPurityView.GraphPane.XAxis.Scale.FontSpec.Size = 10;
			this._PeakPurityView.GraphPane.XAxis.Scale.FontSpec.Family = "Verdana";
			this._PeakPurityView.GraphPane.XAxis.Title.FontSpec.Size = 12;
			this._PeakPurityView.GraphPane.YAxis.MajorTic.IsOpposite = false;
			this._PeakPurityView.GraphPane.YAxis.MajorTic.IsInside = false;
			this._PeakPurityView.GraphPane.YAxis.MinorTic.IsOpposite = false;
			this._PeakPurityView.GraphPane.YAxis.MinorTic.IsInside = false;
			this._PeakPurityView.GraphPane.YAxis.MajorGrid.IsZeroLine = false;
			this._PeakPurityView.GraphPane.YAxis.Title.Text = rm.GetString("ChromatogramViewYAxisCaption");
			this._PeakPurityView.GraphPane.YAxis.Scale.FontSpec.Size = 10;
			this._PeakPurityView.GraphPane.YAxis.Scale.FontSpec.Family = "Verdana";
			this._PeakPurityView.GraphPane.YAxis.Title.FontSpec.Size = 12;
			this._PeakPurityView.GraphPane.Chart.Border.IsVisible = true;
			this._PeakPurityView.GraphPane.Legend.Position = LegendPos.InsideTopRight;
			this._PeakPurityView.GraphPane.Legend.Border.IsVisible = false;
			this._PeakPurityView.GraphPane.Legend.Fill.IsVisible = false;
			this._PeakPurityView.GraphPane.Legend.IsHStack = false;
			this._PeakPurityView.GraphPane.Legend.FontSpec.Family = "Verdana";
			this._PeakPurityView.GraphPane.Legend.FontSpec.Size = 10;
			this._PeakPurityView.GraphPane.XAxis.TitleLocationOffset = 150;
			this._PeakPurityView.GraphPane.YAxis.TitleLocationOffset = -75;
		}

		/// <summary>
		/// Stores the new left border, widens the left box so it reaches from 0 to the start
		/// wavelength, repaints and shows the recomputed purity.
		/// </summary>
		private void StartWaveChanged(object sender, System.EventArgs e)
		{
			_PeakPurityControl.LeftBorderWave = (float)StartWaveNUD.Value;
			_LefBorder.Location.Width = (double)StartWaveNUD.Value;
			this._PeakPurityView.Invalidate();
			PeakPurityValueLBL.Text = _PeakPurityControl.CalculatePurity().ToString("N3");
		}

		/// <summary>
		/// Stores the new right border and moves the right box's left edge to the end wavelength,
		/// so it shades everything above it.
		/// </summary>
		private void EndWaveChanged(object sender, System.EventArgs e)
		{
			_PeakPurityControl.RightBorderWave = (float)EndWaveNUD.Value;
			_RightBorder.Location.X = (double)EndWaveNUD.Value;
			this._PeakPurityView.Invalidate();
			PeakPurityValueLBL.Text = _PeakPurityControl.CalculatePurity().ToString("N3");	
		}

		/// <summary>
		/// The line is moved first for display, then the threshold is passed to the calculation
		/// before purity is recomputed.
		/// </summary>
		private void OnIntensityChanged(object sender, System.EventArgs e)
		{
			LocateGraficMinLine();
			_PeakPurityControl.MinimumValue = (float)MinIntensityNUD.Value;
			PeakPurityValueLBL.Text = _PeakPurityControl.CalculatePurity().ToString("N3");
		}
		/// <summary>
		/// Sets Cancel again before closing, matching the constructor's default.
		/// </summary>
		private void CloseButt_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// OK is set before SaveCalculation, which receives the info text and the current start and
		/// end wavelengths, then the dialog closes.
		/// </summary>
		private void OKButt_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
			_PeakPurityControl.SaveCalculation(PurityInfoTB.Text, (float)this.StartWaveNUD.Value, (float)this.EndWaveNUD.Value);
			Close();
		}
	}
}
