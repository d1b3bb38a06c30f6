/*
 * Shows and edits the calculation settings of a ConfigurationFile in a WinForms user control. The
 * constructor builds the designer layout, loads the string table, prepares a gradient background
 * and fills each drop-down list with small wrapper objects that pair one enum value with its
 * localized caption. BeforShow copies the current values from _Config.CalculationSettings into the
 * lists and the text box and locks them in reprocess view. OK writes the selections back into that
 * settings object, creating it if absent, and then raises OnHideMe. The exit button raises
 * OnHideMe without writing anything.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SolbeVo.Configuration;
using System.Resources;

namespace SytaRio
{
	public class CalculationPropertie : System.Windows.Forms.UserControl, ConfigurationPropertieControl
	{
		/// <summary>
		/// Pairs one calibration mode with the string table; the ComboBox displays ToString, while
		/// BeforShow and OKButt_Click read Mode back to match or store the value.
		/// </summary>
		private class CalibrationModeItem 
		{
			private ResourceManager	_rm;
			public ConfigurationCalculationSettings.CalibrationMode Mode;

			public CalibrationModeItem(ConfigurationCalculationSettings.CalibrationMode m, ResourceManager em) 
			{
				Mode = m;
				_rm = em;

			}
			/// <summary>
			/// GetString looks the key up in the current UI culture on each call, so the caption
			/// follows the culture in effect when the list is drawn; values outside the two handled
			/// cases show their enum name.
			/// </summary>
			public override string ToString()
			{
				switch (Mode)
				{
					case ConfigurationCalculationSettings.CalibrationMode.Additive:
						return _rm.GetString("CalibrationModeAdditive"); 

					case ConfigurationCalculationSettings.CalibrationMode.Exclusiv:
						return _rm.GetString("CalibrationModeExclusive"); 

					default:
						return Mode.ToString();

				}
			}
		}
		
		/// <summary>
		/// Wraps one alternative peak table parameter so the list can show a localized caption and
		/// still hand back the enum value.
		/// </summary>
		private class AlternativePeakTableParameterItem {

			private ResourceManager	_rm;
			public ConfigurationCalculationSettings.AlternativePeakTableParameter Mode;

			public AlternativePeakTableParameterItem(ConfigurationCalculationSettings.AlternativePeakTableParameter m, ResourceManager em) 
			{
				Mode = m;
				_rm = em;
			}
			public override string ToString()
			{
				switch (Mode)
				{
					case ConfigurationCalculationSettings.AlternativePeakTableParameter.Area0:
						return _rm.GetString("AlternativePeakTableParameterArea0"); 

					case ConfigurationCalculationSettings.AlternativePeakTableParameter.Recovery:
						return _rm.GetString("AlternativePeakTableParameterRecovery"); 

					default:
						return Mode.ToString();

				}
			}
		}
		/// <summary>
		/// Wraps one peak window rule; the five handled values match the five items that
		/// FillComboBoxes adds.
		/// </summary>
		private class PeakWindowCalculationItem 
		{
			private ResourceManager	_rm;
			public ConfigurationCalculationSettings.PeakWindowCalculation Mode;

			public PeakWindowCalculationItem(ConfigurationCalculationSettings.PeakWindowCalculation m, ResourceManager em) 
			{
				Mode = m;
				_rm = em;
			}
			public override string ToString()
			{
				switch (Mode)
				{
					case ConfigurationCalculationSettings.PeakWindowCalculation.AllPeaksInWindow:
						return _rm.GetString("PeakWindowCalculationAllPeaks"); 

					case ConfigurationCalculationSettings.PeakWindowCalculation.FirstPeakInWindow:
						return _rm.GetString("PeakWindowCalculationFirstPeak"); 

					case ConfigurationCalculationSettings.PeakWindowCalculation.HighestPeakOnly:
						return _rm.GetString("PeakWindowCalculationHighestPeak"); 

					case ConfigurationCalculationSettings.PeakWindowCalculation.LastPeakInWindow:
						return _rm.GetString("PeakWindowCalculationLastPeak"); 

					case ConfigurationCalculationSettings.PeakWindowCalculation.PeakNextToCenter:
						return _rm.GetString("PeakWindowCalculationPeakNext"); 

					default:
						return Mode.ToString();

				}
			}
		}

		/// <summary>
		/// Wraps one peak list choice for ListPeaksCB.
		/// </summary>
		private class PeakListItem {

			private ResourceManager	_rm;
			public ConfigurationCalculationSettings.PeakList Mode;

			public PeakListItem(ConfigurationCalculationSettings.PeakList m, ResourceManager em) 
			{
				Mode = m;
				_rm = em;
			}
			public override string ToString()
			{
				switch (Mode)
				{
					case ConfigurationCalculationSettings.PeakList.All:
						return _rm.GetString("PeakListAll"); 

					case ConfigurationCalculationSettings.PeakList.InsideWindowOnly:
						return _rm.GetString("PeakListInsideOnly"); 

					default:
						return Mode.ToString();

				}
			}
		
		}

		private class ColumnCalculationItem 
		{
			private ResourceManager	_rm;
			public ConfigurationCalculationSettings.ColumnCalculation Mode;

			public ColumnCalculationItem(ConfigurationCalculationSettings.ColumnCalculation m, ResourceManager em) 
			{
				_rm = em;
				Mode = m;
			}
			public override string ToString()
			{
				switch (Mode)
				{
					case ConfigurationCalculationSettings.ColumnCalculation.Yes:
						return _rm.GetString("ColumnCalculationNo"); 

					case ConfigurationCalculationSettings.ColumnCalculation.No:
						return _rm.GetString("ColumnCalculationYes"); 

					default:
						return Mode.ToString();

				}
			}
		}
		
		/// <summary>
		/// Wraps one peak width rule for PeakWidthCB.
		/// </summary>
		private class PeakWidthCalculationItem 
		{
			private ResourceManager	_rm;
			public ConfigurationCalculationSettings.PeakWidthCalculation Mode;

			public PeakWidthCalculationItem(ConfigurationCalculationSettings.PeakWidthCalculation m, ResourceManager em) 
			{
				_rm = em; Mode = m;
			}
			public override string ToString()
			{
				switch (Mode)
				{
					case ConfigurationCalculationSettings.PeakWidthCalculation.FDAComplient:
						return _rm.GetString("PeakWidthCalculationFDA"); 

					case ConfigurationCalculationSettings.PeakWidthCalculation.Standard:
						return _rm.GetString("PeakWidthCalculationStd"); 

					default:
						return Mode.ToString();

				}
			}
		}

		/// <summary>
		/// Wraps one peak area rule for PeakAreaCalculationPropertie; unlike the other wrappers its
		/// name carries no Item suffix.
		/// </summary>
		private class PeakAreaCalculation 
		{
			private ResourceManager	_rm;
			public ConfigurationCalculationSettings.PeakAreaCalculation Mode;

			public PeakAreaCalculation(ConfigurationCalculationSettings.PeakAreaCalculation m, ResourceManager em) 
			{
				_rm = em;
				Mode = m;
			}
			public override string ToString()
			{
				switch (Mode)
				{
					case ConfigurationCalculationSettings.PeakAreaCalculation.SliceDependend:
						return _rm.GetString("PeakAreaCalculationDependent"); 

					case ConfigurationCalculationSettings.PeakAreaCalculation.SliceIndependend:
						return _rm.GetString("PeakAreaCalculationIndependent"); 

					case ConfigurationCalculationSettings.PeakAreaCalculation.ChromStar6Compatible:
						return _rm.GetString("PeakAreaCalculationC6"); 

					default:
						return Mode.ToString();

				}
			}
		}

		/// <summary>
		/// Wraps one method documentation mode for MethodDocumentationCB.
		/// </summary>
		private class MethodDocumentationItem {

			private ResourceManager						_rm;
			public ConfigurationCalculationSettings.MethodDocumentationMode	Mode;

			public MethodDocumentationItem(ConfigurationCalculationSettings.MethodDocumentationMode mode, ResourceManager rm)
			{
				_rm = rm;
				Mode = mode;
			}

			public override string ToString()
			{
				switch (Mode)
				{
					case ConfigurationCalculationSettings.MethodDocumentationMode.None:
						return _rm.GetString("MethodDocNone");

					case ConfigurationCalculationSettings.MethodDocumentationMode.Method:
						return _rm.GetString("MethodDocMethod");

					case ConfigurationCalculationSettings.MethodDocumentationMode.MethodAndCalibration:
						return _rm.GetString("MethodDocMethodCalibration");
		
				}
				// Values outside the three cases fall through to object's ToString, which yields
				// the type name rather than the enum name the other wrappers show.
				return base.ToString ();
			}
		
		}

		/// <summary>
		/// Wraps one peak detection mode for PeakDetectionModeCB; unmatched values also fall back
		/// to object's ToString.
		/// </summary>
		private class PeakDetectionModeItem {

			private ResourceManager					_rm;
			public ConfigurationCalculationSettings.PeakDetectionMode	Mode;

			public PeakDetectionModeItem(ConfigurationCalculationSettings.PeakDetectionMode mode, ResourceManager rm)
			{
				_rm = rm;
				Mode = mode;
			}

			public override string ToString()
			{
				switch (Mode)
				{
					case ConfigurationCalculationSettings.PeakDetectionMode.AutomaticDetection:
						return _rm.GetString("PeakDetectionModeAutomatic");

					case ConfigurationCalculationSettings.PeakDetectionMode.BasedOnPeakWindow:
						return _rm.GetString("PeakDetectionModePeakTable");
		
				}

				return base.ToString ();
			}
		}

		/// <summary>
		/// The ConfigurationFile given to the constructor; BeforShow reads and OKButt_Click writes
		/// its CalculationSettings.
		/// </summary>
		private ConfigurationFile		_Config;
		/// <summary>
		/// Built once by SetupBackground and reused by OnPaint on every repaint.
		/// </summary>
		private Brush			_Background;
		/// <summary>
		/// Shared by every wrapper item for its captions and by OKButt_Click for the error message.
		/// </summary>
		private ResourceManager	_rm;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label CalibrationModeLBL;
		private System.Windows.Forms.ComboBox CalibrationModeCB;
		private System.Windows.Forms.ComboBox PeakTableParameterCB;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox PeakWindowCB;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox ListPeaksCB;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox ColumnCoeffCB;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox PeakWidthCB;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox DetermFactorEB;
		private System.Windows.Forms.Button OKButt;
		private ExitButton ExitButton;
		private System.Windows.Forms.Label TitleLBL;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.ComboBox PeakAreaCalculationPropertie;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.ComboBox MethodDocumentationCB;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.ComboBox PeakDetectionModeCB;
		private System.Windows.Forms.Label label20;

		public CalculationPropertie(ConfigurationFile cfg)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Kept before any other step reads it; BeforShow and OK both go through this
			// reference.
			_Config = cfg;

			// load Resource Manager
			_rm = new ResourceManager("SytaRio.LocalStrings.Strings", System.Reflection.Assembly.GetExecutingAssembly());

			// SetupBackground reads Width and Height, so it has to run after InitializeComponent
			// has sized the control.
			SetupBackground();
			// _rm must already be assigned here, because each wrapper stores the manager it
			// receives and uses it in every later ToString call.
			FillComboBoxes();
		}
		/// <summary>
		/// The order of the adds sets the display order only: BeforShow and OK match items by Mode,
		/// not by index. No list gets a selection here, so until BeforShow or the user picks an
		/// item, SelectedItem is null and OK reports invalid input.
		/// </summary>
		private void FillComboBoxes()

		{
			CalibrationModeCB.Items.Add(new CalibrationModeItem(ConfigurationCalculationSettings.CalibrationMode.Additive, _rm));
			CalibrationModeCB.Items.Add(new CalibrationModeItem(ConfigurationCalculationSettings.CalibrationMode.Exclusiv, _rm));

			PeakTableParameterCB.Items.Add(new AlternativePeakTableParameterItem(ConfigurationCalculationSettings.AlternativePeakTableParameter.Area0, _rm));
			PeakTableParameterCB.Items.Add(new AlternativePeakTableParameterItem(ConfigurationCalculationSettings.AlternativePeakTableParameter.Recovery, _rm));

			PeakWindowCB.Items.Add(new PeakWindowCalculationItem(ConfigurationCalculationSettings.PeakWindowCalculation.AllPeaksInWindow, _rm));
			PeakWindowCB.Items.Add(new PeakWindowCalculationItem(ConfigurationCalculationSettings.PeakWindowCalculation.FirstPeakInWindow, _rm));
			PeakWindowCB.Items.Add(new PeakWindowCalculationItem(ConfigurationCalculationSettings.PeakWindowCalculation.HighestPeakOnly, _rm));
			PeakWindowCB.Items.Add(new PeakWindowCalculationItem(ConfigurationCalculationSettings.PeakWindowCalculation.LastPeakInWindow, _rm));
			PeakWindowCB.Items.Add(new PeakWindowCalculationItem(ConfigurationCalculationSettings.PeakWindowCalculation.PeakNextToCenter, _rm));

			ListPeaksCB.Items.Add(new PeakListItem(ConfigurationCalculationSettings.PeakList.All, _rm));
			ListPeaksCB.Items.Add(new PeakListItem(ConfigurationCalculationSettings.PeakList.InsideWindowOnly, _rm));

			ColumnCoeffCB.Items.Add(new ColumnCalculationItem(ConfigurationCalculationSettings.ColumnCalculation.Yes, _rm));
			ColumnCoeffCB.Items.Add(new ColumnCalculationItem (ConfigurationCalculationSettings.ColumnCalculation.No, _rm));

			PeakWidthCB.Items.Add(new PeakWidthCalculationItem(ConfigurationCalculationSettings.PeakWidthCalculation.FDAComplient, _rm));
			PeakWidthCB.Items.Add(new PeakWidthCalculationItem(ConfigurationCalculationSettings.PeakWidthCalculation.Standard, _rm));

			PeakAreaCalculationPropertie.Items.Add(new PeakAreaCalculation(ConfigurationCalculationSettings.PeakAreaCalculation.SliceDependend, _rm));
			PeakAreaCalculationPropertie.Items.Add(new PeakAreaCalculation(ConfigurationCalculationSettings.PeakAreaCalculation.SliceIndependend, _rm));
			PeakAreaCalculationPropertie.Items.Add(new PeakAreaCalculation(ConfigurationCalculationSettings.PeakAreaCalculation.ChromStar6Compatible, _rm));

			MethodDocumentationCB.Items.Add(new MethodDocumentationItem(ConfigurationCalculationSettings.MethodDocumentationMode.None, _rm));
			MethodDocumentationCB.Items.Add(new MethodDocumentationItem(ConfigurationCalculationSettings.MethodDocumentationMode.Method, _rm));
			MethodDocumentationCB.Items.Add(new MethodDocumentationItem(ConfigurationCalculationSettings.MethodDocumentationMode.MethodAndCalibration, _rm));

			PeakDetectionModeCB.Items.Add(new PeakDetectionModeItem(ConfigurationCalculationSettings.PeakDetectionMode.AutomaticDetection, _rm));
			PeakDetectionModeCB.Items.Add(new PeakDetectionModeItem(ConfigurationCalculationSettings.PeakDetectionMode.BasedOnPeakWindow, _rm));
		
		}
		
		/// <summary>
		/// The rectangle uses the control's size at this moment and is not rebuilt elsewhere in
		/// this class. The two White colours are replaced by InterpolationColors.
		/// </summary>
		private void SetupBackground()
		{
			_Background = new LinearGradientBrush(new Rectangle(0,0,Width,Height),
				Color.White,
				Color.White,
				90);
			ColorBlend c = new ColorBlend();
			// With the 90 degree angle the colours run top to bottom: solid dark from 0 to 8
			// percent of the height, a blend to the light colour between 8 and 9 percent, then
			// solid light. For a height of 400 that gives a 32 pixel band, a 4 pixel transition
			// ending at 36, and light below. Alpha 240 keeps both colours nearly opaque.
			c.Positions = new float[]{ 0.0f,0.08f,0.09f,1.0f};
			c.Colors = new Color[]{ 
									  Color.FromArgb(240,39,126,158),
									  Color.FromArgb(240,39,126,158),
									  Color.FromArgb(240,184,197,204),
									  Color.FromArgb(240,184,197,204) };

			(_Background as LinearGradientBrush).InterpolationColors = c;
		
		}


		/// <summary>
		/// Leaves without saving; the edited values stay only in the controls until the next
		/// BeforShow overwrites them.
		/// </summary>
		private void OnExitClicked(object sender, System.EventArgs e)
		{
			HideMe();
		}

		private void OnPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			// HighQuality smoothing antialiases the curved edges drawn by DrawRoundedRectangle.
			g.SmoothingMode = SmoothingMode.HighQuality;
			ConfigurationView.DrawRoundedRectangle(g,0,0,Width,Height,35,_Background, null);

		}
		#region ConfigurationPropertieControl Members

		/// <summary>
		/// Called before the control is shown. When CalculationSettings is null the lists keep
		/// whatever selection they had (none on the first show), but the enable state below is
		/// still applied.
		/// </summary>
		public void BeforShow(bool bReprocessView)
		{
			if (_Config.CalculationSettings != null)
			{
				int i;

				// Each loop scans its list for the item whose Mode equals the stored value and
				// selects the first match; a value absent from the list leaves the current
				// selection unchanged.
				for (i = 0 ; i < CalibrationModeCB.Items.Count; i++)
					if ((CalibrationModeCB.Items[i] as CalibrationModeItem).Mode == _Config.CalculationSettings.CalibrationModeP)
					{
						CalibrationModeCB.SelectedItem = CalibrationModeCB.Items[i];
						break;
					}

				for (i = 0 ; i < PeakTableParameterCB.Items.Count; i++)
					if ((PeakTableParameterCB.Items[i] as AlternativePeakTableParameterItem).Mode == _Config.CalculationSettings.AlternativePeakTableParameterP)
					{
						PeakTableParameterCB.SelectedItem = PeakTableParameterCB.Items[i];
						break;
					}

				for (i = 0 ; i < PeakWindowCB.Items.Count; i++)
					if ((PeakWindowCB.Items[i] as PeakWindowCalculationItem).Mode == _Config.CalculationSettings.PeakWindowCalculationP)
					{
						PeakWindowCB.SelectedItem = PeakWindowCB.Items[i];
						break;
					}

				for (i = 0 ; i < ListPeaksCB.Items.Count; i++)
					if ((ListPeaksCB.Items[i] as PeakListItem).Mode == _Config.CalculationSettings.PeakListP)
					{
						ListPeaksCB.SelectedItem = ListPeaksCB.Items[i];
						break;
					}

				for (i = 0 ; i < ColumnCoeffCB.Items.Count; i++)
					if ((ColumnCoeffCB.Items[i] as ColumnCalculationItem).Mode == _Config.CalculationSettings.ColumnCalculationP)
					{
						ColumnCoeffCB.SelectedItem = ColumnCoeffCB.Items[i];
						break;
					}

				for (i = 0 ; i < PeakWidthCB.Items.Count; i++)
					if ((PeakWidthCB.Items[i] as PeakWidthCalculationItem).Mode == _Config.CalculationSettings.PeakWidthCalculationP)
					{
						PeakWidthCB.SelectedItem = PeakWidthCB.Items[i];
						break;
					}
				for (i = 0 ; i < PeakAreaCalculationPropertie.Items.Count; i++)
					if ((PeakAreaCalculationPropertie.Items[i] as PeakAreaCalculation).Mode == _Config.CalculationSettings.PeakAreaCalculationMode)
					{
						PeakAreaCalculationPropertie.SelectedItem = PeakAreaCalculationPropertie.Items[i];
						break;
					}

				// ToString here and double.Parse in OKButt_Click both use the current culture, so
				// the text round-trips: 1.5 shows as "1,5" under a comma-decimal culture and
				// parses back to 1.5.
				DetermFactorEB.Text = _Config.CalculationSettings.ResolutionDeterminationFactorP.ToString();

				for (i = 0 ; i < MethodDocumentationCB.Items.Count; i++)
					if ((MethodDocumentationCB.Items[i] as MethodDocumentationItem).Mode == _Config.CalculationSettings.MethodDocumentation)
					{
						MethodDocumentationCB.SelectedItem = MethodDocumentationCB.Items[i];
						break;
					}

				for (i = 0 ; i < PeakDetectionModeCB.Items.Count; i++)
					if ((PeakDetectionModeCB.Items[i] as PeakDetectionModeItem).Mode == _Config.CalculationSettings.PeakDetection)
					{
						PeakDetectionModeCB.SelectedItem = PeakDetectionModeCB.Items[i];
						break;
					}

			
			}

			// Set on every call, so a later call with false unlocks the inputs again; in reprocess
			// view all ten inputs are read-only.
			CalibrationModeCB.Enabled = !bReprocessView;
			PeakTableParameterCB.Enabled = !bReprocessView;
			PeakWindowCB.Enabled = !bReprocessView;
			ListPeaksCB.Enabled = !bReprocessView;
			ColumnCoeffCB.Enabled = !bReprocessView;
			PeakWidthCB.Enabled = !bReprocessView;
			DetermFactorEB.Enabled = !bReprocessView;
			PeakAreaCalculationPropertie.Enabled = !bReprocessView;
			MethodDocumentationCB.Enabled = !bReprocessView;
			PeakDetectionModeCB.Enabled = !bReprocessView;
		}

		/// <summary>
		/// Backing delegate for OnHideMe. An event with explicit add and remove accessors cannot be
		/// invoked directly, so HideMe raises this field instead.
		/// </summary>
		private ConfigurationElementManager.HidePropertie _hideMeHandler;
		public event ConfigurationElementManager.HidePropertie OnHideMe 
		{ 
			add
			{
				_hideMeHandler += value;
			}
			remove
			{
				_hideMeHandler-= value;
			}
		}

		public bool IsOnlyFunction()
		{
			return false;
		}

		#endregion

		/// <summary>
		/// Passes this so the handler knows which property control to hide; with no subscriber the
		/// call does nothing.
		/// </summary>
		private void HideMe()
		{
			if (_hideMeHandler != null)
				_hideMeHandler.Invoke(this);
		}

		/// <summary>
		/// Any failing step is caught and shown as one invalid input message, and the control stays
		/// open: an empty selection makes the as cast yield null and the Mode access throw, and
		/// unparsable text makes double.Parse throw.
		/// </summary>
		private void OKButt_Click(object sender, System.EventArgs e)
		{
			try
			{
				// A settings object created here stays attached to _Config even if a later step
				// fails.
				if (_Config.CalculationSettings == null)
					_Config.CalculationSettings = new ConfigurationCalculationSettings();

				// Values are stored one by one, so those written before a failure keep their new
				// values; with all lists selected but an empty text box, the nine modes are saved
				// and the factor is left as it was.
				_Config.CalculationSettings.CalibrationModeP			= (CalibrationModeCB.SelectedItem as CalibrationModeItem).Mode;
				_Config.CalculationSettings.AlternativePeakTableParameterP		= (PeakTableParameterCB.SelectedItem as AlternativePeakTableParameterItem).Mode;
				_Config.CalculationSettings.PeakWindowCalculationP	= (PeakWindowCB.SelectedItem as PeakWindowCalculationItem).Mode;
				_Config.CalculationSettings.PeakListP					= (ListPeaksCB.SelectedItem as PeakListItem).Mode;
				_Config.CalculationSettings.ColumnCalculationP		= (ColumnCoeffCB.SelectedItem as ColumnCalculationItem).Mode;
				_Config.CalculationSettings.PeakWidthCalculationP	= (PeakWidthCB.SelectedItem as PeakWidthCalculationItem).Mode;
				_Config.CalculationSettings.PeakAreaCalculationMode = (PeakAreaCalculationPropertie.SelectedItem as PeakAreaCalculation).Mode;
				_Config.CalculationSettings.MethodDocumentation		= (MethodDocumentationCB.SelectedItem as MethodDocumentationItem).Mode;
				_Config.CalculationSettings.PeakDetection			= (PeakDetectionModeCB.SelectedItem as PeakDetectionModeItem).Mode;

				// Parsed after all list values are written, so bad text never stops the selections
				// from being stored.
				_Config.CalculationSettings.ResolutionDeterminationFactorP = double.Parse(DetermFactorEB.Text);

				// Reached only when every assignment and the parse succeeded.
				HideMe();
			}
			catch (Exception )
			{
			
				// Passing this as owner ties the message box to the window that holds this
				// control.
				MessageBox.Show(this,_rm.GetString("InvalidInput"), "Configurator", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				// Parameter incorrect
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed resources are released only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				// components stays null when no container component has been created, hence the
				// check.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalculationPropertie));
			this.CalibrationModeLBL = new System.Windows.Forms.Label();
			this.CalibrationModeCB = new System.Windows.Forms.ComboBox();
			this.PeakTableParameterCB = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.PeakWindowCB = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.ListPeaksCB = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.ColumnCoeffCB = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.PeakWidthCB = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.DetermFactorEB = new System.Windows.Forms.TextBox();
			this.OKButt = new System.Windows.Forms.Button();
			this.TitleLBL = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.PeakAreaCalculationPropertie = new System.Windows.Forms.ComboBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.MethodDocumentationCB = new System.Windows.Forms.ComboBox();
			this.label17 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.PeakDetectionModeCB = new System.Windows.Forms.ComboBox();
			this.label20 = new System.Windows.Forms.Label();
			this.ExitButton = new ExitButton();
			this.SuspendLayout();
			// 
			// CalibrationModeLBL
			// 
			this.CalibrationModeLBL.AccessibleDescription = null;
			this.CalibrationModeLBL.AccessibleName = null;
			resources.ApplyResources(this.CalibrationModeLBL, "CalibrationModeLBL");
			this.CalibrationModeLBL.Font = null;
			this.CalibrationModeLBL.Name = "CalibrationModeLBL";
			// 
			// CalibrationModeCB
			// 
			this.CalibrationModeCB.AccessibleDescription = null;
			this.CalibrationModeCB.AccessibleName = null;
			resources.ApplyResources(this.CalibrationModeCB, "CalibrationModeCB");
			this.CalibrationModeCB.BackgroundImage = null;
			this.CalibrationModeCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CalibrationModeCB.Font = null;
			this.CalibrationModeCB.FormattingEnabled = true;
			this.CalibrationModeCB.Name = "CalibrationModeCB";
			// 
			// PeakTableParameterCB
			// 
			this.PeakTableParameterCB.AccessibleDescription = null;
			this.PeakTableParameterCB.AccessibleName = null;
			resources.ApplyResources(this.PeakTableParameterCB, "PeakTableParameterCB");
			this.PeakTableParameterCB.BackgroundImage = null;
			this.PeakTableParameterCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.PeakTableParameterCB.Font = null;
			this.PeakTableParameterCB.FormattingEnabled = true;
			this.PeakTableParameterCB.Name = "PeakTableParameterCB";
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Font = null;
			this.label1.Name = "label1";
			// 
			// PeakWindowCB
			// 
			this.PeakWindowCB.AccessibleDescription = null;
			this.PeakWindowCB.AccessibleName = null;
			resources.ApplyResources(this.PeakWindowCB, "PeakWindowCB");
			this.PeakWindowCB.BackgroundImage = null;
			this.PeakWindowCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.PeakWindowCB.Font = null;
			this.PeakWindowCB.FormattingEnabled = true;
			this.PeakWindowCB.Name = "PeakWindowCB";
			// 
			// label2
			// 
			this.label2.AccessibleDescription = null;
			this.label2.AccessibleName = null;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Font = null;
			this.label2.Name = "label2";
			// 
			// ListPeaksCB
			// 
			this.ListPeaksCB.AccessibleDescription = null;
			this.ListPeaksCB.AccessibleName = null;
			resources.ApplyResources(this.ListPeaksCB, "ListPeaksCB");
			this.ListPeaksCB.BackgroundImage = null;
			this.ListPeaksCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ListPeaksCB.Font = null;
			this.ListPeaksCB.FormattingEnabled = true;
			this.ListPeaksCB.Name = "ListPeaksCB";
			// 
			// label3
			// 
			this.label3.AccessibleDescription = null;
			this.label3.AccessibleName = null;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Font = null;
			this.label3.Name = "label3";
			// 
			// ColumnCoeffCB
			// 
			this.ColumnCoeffCB.AccessibleDescription = null;
			this.ColumnCoeffCB.AccessibleName = null;
			resources.ApplyResources(this.ColumnCoeffCB, "ColumnCoeffCB");
			this.ColumnCoeffCB.BackgroundImage = null;
			this.ColumnCoeffCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ColumnCoeffCB.Font = null;
			this.ColumnCoeffCB.FormattingEnabled = true;
			this.ColumnCoeffCB.Name = "ColumnCoeffCB";
			// 
			// label4
			// 
			this.label4.AccessibleDescription = null;
			this.label4.AccessibleName = null;
			resources.ApplyResources(this.label4, "label4");
			this.label4.Font = null;
			this.label4.Name = "label4";
			// 
			// PeakWidthCB
			// 
			this.PeakWidthCB.AccessibleDescription = null;
			this.PeakWidthCB.AccessibleName = null;
			resources.ApplyResources(this.PeakWidthCB, "PeakWidthCB");
			this.PeakWidthCB.BackgroundImage = null;
			this.PeakWidthCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.PeakWidthCB.Font = null;
			this.PeakWidthCB.FormattingEnabled = true;
			this.PeakWidthCB.Name = "PeakWidthCB";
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
			// DetermFactorEB
			// 
			this.DetermFactorEB.AccessibleDescription = null;
			this.DetermFactorEB.AccessibleName = null;
			resources.ApplyResources(this.DetermFactorEB, "DetermFactorEB");
			this.DetermFactorEB.BackgroundImage = null;
			this.DetermFactorEB.Font = null;
			this.DetermFactorEB.Name = "DetermFactorEB";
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
			// TitleLBL
			// 
			this.TitleLBL.AccessibleDescription = null;
			this.TitleLBL.AccessibleName = null;
			resources.ApplyResources(this.TitleLBL, "TitleLBL");
			this.TitleLBL.ForeColor = System.Drawing.Color.White;
			this.TitleLBL.Name = "TitleLBL";
			// 
			// label7
			// 
			this.label7.AccessibleDescription = null;
			this.label7.AccessibleName = null;
			resources.ApplyResources(this.label7, "label7");
			this.label7.Font = null;
			this.label7.ForeColor = System.Drawing.Color.SteelBlue;
			this.label7.Name = "label7";
			// 
			// label8
			// 
			this.label8.AccessibleDescription = null;
			this.label8.AccessibleName = null;
			resources.ApplyResources(this.label8, "label8");
			this.label8.Font = null;
			this.label8.ForeColor = System.Drawing.Color.SteelBlue;
			this.label8.Name = "label8";
			// 
			// label9
			// 
			this.label9.AccessibleDescription = null;
			this.label9.AccessibleName = null;
			resources.ApplyResources(this.label9, "label9");
			this.label9.Font = null;
			this.label9.ForeColor = System.Drawing.Color.SteelBlue;
			this.label9.Name = "label9";
			// 
			// label10
			// 
			this.label10.AccessibleDescription = null;
			this.label10.AccessibleName = null;
			resources.ApplyResources(this.label10, "label10");
			this.label10.Font = null;
			this.label10.ForeColor = System.Drawing.Color.SteelBlue;
			this.label10.Name = "label10";
			// 
			// label11
			// 
			this.label11.AccessibleDescription = null;
			this.label11.AccessibleName = null;
			resources.ApplyResources(this.label11, "label11");
			this.label11.Font = null;
			this.label11.ForeColor = System.Drawing.Color.SteelBlue;
			this.label11.Name = "label11";
			// 
			// label12
			// 
			this.label12.AccessibleDescription = null;
			this.label12.AccessibleName = null;
			resources.ApplyResources(this.label12, "label12");
			this.label12.Font = null;
			this.label12.ForeColor = System.Drawing.Color.SteelBlue;
			this.label12.Name = "label12";
			// 
			// label13
			// 
			this.label13.AccessibleDescription = null;
			this.label13.AccessibleName = null;
			resources.ApplyResources(this.label13, "label13");
			this.label13.Font = null;
			this.label13.ForeColor = System.Drawing.Color.SteelBlue;
			this.label13.Name = "label13";
			// 
			// label14
			// 
			this.label14.AccessibleDescription = null;
			this.label14.AccessibleName = null;
			resources.ApplyResources(this.label14, "label14");
			this.label14.Font = null;
			this.label14.ForeColor = System.Drawing.Color.SteelBlue;
			this.label14.Name = "label14";
			// 
			// PeakAreaCalculationPropertie
			// 
			this.PeakAreaCalculationPropertie.AccessibleDescription = null;
			this.PeakAreaCalculationPropertie.AccessibleName = null;
			resources.ApplyResources(this.PeakAreaCalculationPropertie, "PeakAreaCalculationPropertie");
			this.PeakAreaCalculationPropertie.BackgroundImage = null;
			this.PeakAreaCalculationPropertie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.PeakAreaCalculationPropertie.Font = null;
			this.PeakAreaCalculationPropertie.FormattingEnabled = true;
			this.PeakAreaCalculationPropertie.Name = "PeakAreaCalculationPropertie";
			// 
			// label15
			// 
			this.label15.AccessibleDescription = null;
			this.label15.AccessibleName = null;
			resources.ApplyResources(this.label15, "label15");
			this.label15.Font = null;
			this.label15.Name = "label15";
			// 
			// label16
			// 
			this.label16.AccessibleDescription = null;
			this.label16.AccessibleName = null;
			resources.ApplyResources(this.label16, "label16");
			this.label16.Font = null;
			this.label16.Name = "label16";
			// 
			// MethodDocumentationCB
			// 
			this.MethodDocumentationCB.AccessibleDescription = null;
			this.MethodDocumentationCB.AccessibleName = null;
			resources.ApplyResources(this.MethodDocumentationCB, "MethodDocumentationCB");
			this.MethodDocumentationCB.BackgroundImage = null;
			this.MethodDocumentationCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.MethodDocumentationCB.DropDownWidth = 150;
			this.MethodDocumentationCB.Font = null;
			this.MethodDocumentationCB.FormattingEnabled = true;
			this.MethodDocumentationCB.Name = "MethodDocumentationCB";
			// 
			// label17
			// 
			this.label17.AccessibleDescription = null;
			this.label17.AccessibleName = null;
			resources.ApplyResources(this.label17, "label17");
			this.label17.Font = null;
			this.label17.ForeColor = System.Drawing.Color.SteelBlue;
			this.label17.Name = "label17";
			// 
			// label18
			// 
			this.label18.AccessibleDescription = null;
			this.label18.AccessibleName = null;
			resources.ApplyResources(this.label18, "label18");
			this.label18.ForeColor = System.Drawing.Color.SteelBlue;
			this.label18.Name = "label18";
			// 
			// label19
			// 
			this.label19.AccessibleDescription = null;
			this.label19.AccessibleName = null;
			resources.ApplyResources(this.label19, "label19");
			this.label19.Font = null;
			this.label19.ForeColor = System.Drawing.Color.SteelBlue;
			this.label19.Name = "label19";
			// 
			// PeakDetectionModeCB
			// 
			this.PeakDetectionModeCB.AccessibleDescription = null;
			this.PeakDetectionModeCB.AccessibleName = null;
			resources.ApplyResources(this.PeakDetectionModeCB, "PeakDetectionModeCB");
			this.PeakDetectionModeCB.BackgroundImage = null;
			this.PeakDetectionModeCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.PeakDetectionModeCB.DropDownWidth = 150;
			this.PeakDetectionModeCB.Font = null;
			this.PeakDetectionModeCB.FormattingEnabled = true;
			this.PeakDetectionModeCB.Name = "PeakDetectionModeCB";
			// 
			// label20
			// 
			this.label20.AccessibleDescription = null;
			this.label20.AccessibleName = null;
			resources.ApplyResources(this.label20, "label20");
			this.label20.Font = null;
			this.label20.Name = "label20";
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
			// CalculationPropertie
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.label19);
			this.Controls.Add(this.PeakDetectionModeCB);
			this.Controls.Add(this.label20);
			this.Controls.Add(this.label18);
			this.Controls.Add(this.label17);
			this.Controls.Add(this.MethodDocumentationCB);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.PeakAreaCalculationPropertie);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.ExitButton);
			this.Controls.Add(this.TitleLBL);
			this.Controls.Add(this.OKButt);
			this.Controls.Add(this.DetermFactorEB);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.PeakWidthCB);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.ColumnCoeffCB);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.ListPeaksCB);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.PeakWindowCB);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.PeakTableParameterCB);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.CalibrationModeCB);
			this.Controls.Add(this.CalibrationModeLBL);
			this.DoubleBuffered = true;
			this.Font = null;
			this.Name = "CalculationPropertie";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
