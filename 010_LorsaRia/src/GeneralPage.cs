/*
 * Shows and edits a method's general settings: author, date, notes, report file name options,
 * runtime, slice width, time table use and, when the instrument has a DAD, a wavelength range. The
 * constructor builds the designer controls, then reads limits and defaults from the instrument
 * configuration and adds hidden help popups that ShowInformation toggles. MethodInformation moves
 * the text and check box state in and out as one Information object, while Runtime, SliceWidth,
 * DADMin and DADMax clamp values into each spinner's range. SetReprocessView disables the editing
 * controls, and the runtime spinner and time table box raise events for listeners.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic ;

using SolbeVo.Method;

namespace LorsaRia
{	
	/// <summary>
	/// Summary description for GeneralPage.
	/// </summary>
	public class GeneralPage : System.Windows.Forms.UserControl
	{
		//delegate functions to allow to change the method
		public delegate void  TimeTableUsageChanged (bool bTimeTableUsed);
		public delegate void  AnalysisTimeChanged (float fTime);
		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		private System.Windows.Forms.CheckBox CheckAutoSequenceNo;
		private System.Windows.Forms.CheckBox CheckAutoInkr;
		private System.Windows.Forms.CheckBox CheckMethodFilename;
		private System.Windows.Forms.CheckBox CheckSampleID;
		private System.Windows.Forms.CheckBox CheckCurrentTime;
		private System.Windows.Forms.CheckBox CheckAddAutorName;
		private System.Windows.Forms.CheckBox CheckCurrentData;
		private System.Windows.Forms.CheckBox CheckCostumReportFilename;
		internal System.Windows.Forms.TextBox txtUserdefinedName;
		internal System.Windows.Forms.TextBox txtAuthor;
		internal System.Windows.Forms.TextBox txtDate;
		internal System.Windows.Forms.Label Label2;
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.TextBox txtNotes;
		internal System.Windows.Forms.Label Label;
		internal System.Windows.Forms.Label InformationLBL;
		internal System.Windows.Forms.Label ResultFileNameLBL;
        internal System.Windows.Forms.Label AcquisitionParameterLBL;
        private Label label4;
        private DoubleBufferedNumericUpDown RuntimeNUD;
        private Label label5;
        private Label label6;
        private DoubleBufferedNumericUpDown SliceWidthNUD;
        private Label label7;
        internal System.Windows.Forms.Label DADRangeLBL;
        private Label NMLBL2;
        private DoubleBufferedNumericUpDown EndWaveNUD;
        private Label EndWaveLBL;
        private Label NMLBL1;
        private DoubleBufferedNumericUpDown StartWaveNUD;
        private Label StartWaveLBL;
        private CheckBox TimeTableCB;
        private Label TimeTableLBL;
        private PictureBox pictureBox1;
 
		/// <summary>
		/// Instrument configuration that supplies the DAD and ADC limits; it is read only in the
		/// constructor.
		/// </summary>
		private RALRONEX.ConfigFileReader _Instrument;
		/// <summary>
		/// Help popups created by AddToolTipHelp, shown or hidden together by ShowInformation.
		/// </summary>
		private List <Control > _MoveOverHelps ;

		
		public event TimeTableUsageChanged  OnTimeTableUsageChanged;
		public event AnalysisTimeChanged  OnAnalysisTimeChanged;
		/// <summary>
		/// True while the page is read only; it also keeps txtUserdefinedName disabled even when
		/// the custom name box is ticked.
		/// </summary>
		private bool _bIsReprocessView;

		public GeneralPage(RALRONEX.ConfigFileReader Instrument)
		{			
			// Must run first, because every control used below is created here.
			InitializeComponent();

			_Instrument = Instrument;
			_MoveOverHelps = new List <Control >();
			// With a DAD, both wavelength spinners get the device's range and start at its full
			// span, from minimum to maximum; without one the wavelength controls are hidden and
			// keep their designer values.
			if (_Instrument.GetDAD () != null)
			{
				EndWaveNUD.Minimum  = StartWaveNUD.Minimum  = (decimal )_Instrument.GetDAD ().fWaveMin;
				EndWaveNUD.Maximum = StartWaveNUD.Maximum = (decimal )_Instrument.GetDAD ().fWaveMax;
				EndWaveNUD.Value = EndWaveNUD.Maximum ;
				StartWaveNUD.Value  = StartWaveNUD.Minimum;
			}
			else
			{
				// no DAD rights to differentiat the spectrum!
				// hide GUI elements! ( no lower and upper wavelength)
				DADRangeLBL.Hide ();
				StartWaveLBL.Hide ();
				EndWaveLBL.Hide ();
				StartWaveNUD.Hide ();
				EndWaveNUD.Hide ();
				NMLBL1.Hide  ();
				NMLBL2.Hide ();
			}
			_bIsReprocessView = false;
			// The ADC slice width is used when both devices exist; with neither, the spinner keeps
			// its designer default. The setter clamps the value into the spinner range.
			if (_Instrument.GetADC () != null)
			{
				SliceWidth  = _Instrument.GetADC().nSlicewidth;
			}
			else if (_Instrument.GetDAD () != null)
			{
				SliceWidth = _Instrument.GetDAD().nSlicewidth;
			}

			DisplayCurrentDate(txtDate);
			// Stays disabled until the custom file name box is ticked, see OnCheckCostumFilename.
			txtUserdefinedName.Enabled = false;
			AddToolTipHelp(RuntimeNUD, ResourceControl.GetString("HelpRuntimeText"), ResourceControl.GetString("HelpRuntimeCaption"));
			AddToolTipHelp(SliceWidthNUD , ResourceControl.GetString("HelpSliceWidthText"), ResourceControl.GetString("HelpSliceWidthCaption"));
		}

		/// <summary>
		/// Once the reprocess view is on, passing true here does not turn it off, because
		/// _bIsReprocessView is still true; only a direct call to SetReprocessView(false) clears
		/// it.
		/// </summary>
		public void SetPermission(bool bCanEdit)
		{
			// bCanEdit is true when we have write access
			if (!bCanEdit || _bIsReprocessView)
				SetReprocessView(true);
			else
				SetReprocessView(false);
		}
		#region Help Controls 
		/// <summary>
		/// Places a hidden help popup 30 pixels right of the control, centred on it vertically: a
		/// control at Top 100 with Height 20 and a popup of Height 30 gives y = 100 + 10 - 15 = 95.
		/// The popup joins the control's parent so it shares its coordinates, and BringToFront
		/// keeps it above neighbouring controls.
		/// </summary>
		private void AddToolTipHelp(Control c, string text , string caption)
		{
			HelpControl h = new HelpControl();
			h.AddToolStrip(caption, text);
			_MoveOverHelps.Add(h);
		
			h.Location = new Point(c.Right + 30, c.Top + c.Height / 2 - h.Height / 2);
			c.Parent.Controls.Add(h);
			h.BringToFront();	
			h.Hide();
		}
		public void ShowInformation(bool bShow)
		{
			for (int i = 0; i < _MoveOverHelps.Count; i++)
			{
				_MoveOverHelps [i].Visible  =bShow;
			}
		}

		#endregion Help Controls
		
		/// <summary>
		/// Fills the box with today's date in the current culture's short date format.
		/// </summary>
		private void DisplayCurrentDate(TextBox box)
		{
			System.DateTime timeNow = System.DateTime.Now;
			box.Text = timeNow.ToShortDateString();
		}
		
		/// <summary>
		/// Draws a separator after each section label, one pixel below its middle, from 3 pixels
		/// right of the label to 30 pixels short of the page's right edge; the acquisition line
		/// stops 10 pixels before the DAD label so the two don't meet, and the DAD line is drawn
		/// only while that label is visible. Any drawing error is swallowed so painting goes on.
		/// </summary>
		private void OnPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			try
			{
				Graphics g = e.Graphics;
				MethodCtrl.DrawSeperator(g, (InformationLBL.Top+InformationLBL.Height/2)+1 ,InformationLBL.Right +3 , this.Width-30);
				MethodCtrl.DrawSeperator(g, (ResultFileNameLBL.Top+ResultFileNameLBL.Height/2)+1,ResultFileNameLBL.Right +3 , this.Width-30);
				MethodCtrl.DrawSeperator(g, (AcquisitionParameterLBL.Top+AcquisitionParameterLBL.Height/2)+1,AcquisitionParameterLBL.Right+3 , DADRangeLBL.Left - 10);
				
				if (DADRangeLBL.Visible )
					MethodCtrl.DrawSeperator(g, (DADRangeLBL.Top+DADRangeLBL.Height/2)+1,DADRangeLBL.Right+3 , this.Width-30);
			}
			catch (System.Exception)
			{
			}
		}
		#region Get Set
		/// <summary>
		/// The getter builds a new Information from the current control state on every call; the
		/// setter writes every field back, so setting LCFlag can raise OnTimeTableUsageChanged and
		/// setting the custom name flag re-runs OnCheckCostumFilename.
		/// </summary>
		public	Information  MethodInformation
		{			
			get
			{
				Information info = new Information ();				
				info.Author = txtAuthor.Text;
				info.DateTime = txtDate.Text;
				info.Notes = txtNotes.Text;
				info.LCFlag = TimeTableCB.Checked;
				info.UserdefinedName = txtUserdefinedName.Text;
				info.UseCostumFileName = CheckCostumReportFilename.Checked;
				info.DisplayFilenameDate = CheckCurrentData.Checked;
				info.DisplayFilenameAuthor = CheckAddAutorName.Checked;
				info.DisplayFilenameTime = CheckCurrentTime.Checked;
				info.DisplayFilenameSampleID = CheckSampleID.Checked;
				info.DisplayFilenameMethodFile = CheckMethodFilename.Checked;
				info.DisplayFilenameAutoInc = CheckAutoInkr.Checked;
				info.DisplayFilenameASLineNo = CheckAutoSequenceNo.Checked;
				return info;
			}
			set
			{
				txtAuthor.Text = value.Author;
				txtDate.Text =  value.DateTime;
				txtNotes.Text =  value.Notes;
				TimeTableCB.Checked =  value.LCFlag;
				txtUserdefinedName.Text = value.UserdefinedName;
				CheckCostumReportFilename.Checked =  value.UseCostumFileName;
				CheckCurrentData.Checked = value.DisplayFilenameDate;
				CheckAddAutorName.Checked = value.DisplayFilenameAuthor;
				CheckCurrentTime.Checked = value.DisplayFilenameTime;
				CheckSampleID.Checked = value.DisplayFilenameSampleID;
				CheckMethodFilename.Checked = value.DisplayFilenameMethodFile;
				CheckAutoInkr.Checked = value.DisplayFilenameAutoInc;
				CheckAutoSequenceNo.Checked = value.DisplayFilenameASLineNo;
			}
		}
		#endregion 

		
		/// <summary>
		/// The name box is editable only while the custom file name box is ticked and the page is
		/// not in reprocess view.
		/// </summary>
		private void OnCheckCostumFilename(object sender, System.EventArgs e)
		{
			if (CheckCostumReportFilename.Checked == true && _bIsReprocessView == false)
				txtUserdefinedName.Enabled = true;
			else
				txtUserdefinedName.Enabled = false;
		}

        /// <summary>
        /// The setter clamps into the spinner's range because assigning an out of range Value to a
        /// NumericUpDown throws; for example any value above Maximum becomes Maximum. Each change
        /// raises OnAnalysisTimeChanged through OnRuntimeChanged.
        /// </summary>
        public float Runtime
        {       
            get
            {
                return (float)RuntimeNUD.Value;
            }
            set
            {
                if ((decimal)value < RuntimeNUD.Minimum)
                    RuntimeNUD.Value = RuntimeNUD.Minimum;
                else if ((decimal)value > RuntimeNUD.Maximum)
                    RuntimeNUD.Value = RuntimeNUD.Maximum;
                else
                    RuntimeNUD.Value = (decimal)value;
            }
        }

        /// <summary>
        /// Whole number view of the slice width spinner, clamped on set in the same way as Runtime.
        /// </summary>
        public int SliceWidth
        {
            get
            {
                return (int)SliceWidthNUD.Value;
           }
            set
            {
                if ((decimal)value < SliceWidthNUD.Minimum)                
                    SliceWidthNUD.Value = SliceWidthNUD.Minimum;
                else if ((decimal)value > SliceWidthNUD.Maximum)
                    SliceWidthNUD.Value = SliceWidthNUD.Maximum;
                else
                    SliceWidthNUD.Value = (decimal)value;
            }
        }

        /// <summary>
        /// Lower wavelength bound from the start spinner, clamped on set into that spinner's range.
        /// </summary>
        public float DADMin
        {
			get
			{
                return (float)StartWaveNUD.Value;				
			}
			set
			{
                if ((decimal)value < StartWaveNUD.Minimum)
                    StartWaveNUD.Value = StartWaveNUD.Minimum;
                else if ((decimal)value > StartWaveNUD.Maximum)
                    StartWaveNUD.Value = StartWaveNUD.Maximum;
                else
                    StartWaveNUD.Value = (decimal)value;
			}
		}

        /// <summary>
        /// Upper wavelength bound from the end spinner; the setter clamps the value before
        /// assigning it.
        /// </summary>
        public float DADMax
        {
            get
            {
                return (float)EndWaveNUD.Value;
            }
            set
            {
                if ((decimal)value < EndWaveNUD.Minimum)
                    EndWaveNUD.Value = EndWaveNUD.Minimum;
                else if ((decimal)value > StartWaveNUD.Maximum)
                    EndWaveNUD.Value = EndWaveNUD.Maximum;
                else
                    EndWaveNUD.Value = (decimal)value;
            }
        }

        /// <summary>
        /// Runs on every change of the check box, including changes made through MethodInformation.
        /// </summary>
        private void OnTimeTableChanged(object sender, System.EventArgs e)
		{			
			if (this.OnTimeTableUsageChanged != null)
				OnTimeTableUsageChanged (TimeTableCB.Checked);
		}
		

		/// <summary>
		/// True makes every editing control read only and remembers the state for SetPermission and
		/// OnCheckCostumFilename; false enables them all again.
		/// </summary>
		public void SetReprocessView(bool bIsReprocess)
		{
			_bIsReprocessView = bIsReprocess;
			txtAuthor.Enabled = !bIsReprocess ;
			txtNotes.Enabled = !bIsReprocess;
			CheckCostumReportFilename.Enabled = ! bIsReprocess ;
			txtUserdefinedName.Enabled = !bIsReprocess ;
			CheckCurrentData.Enabled = ! bIsReprocess ;
			CheckCurrentTime.Enabled =! bIsReprocess ;
			CheckMethodFilename.Enabled = !bIsReprocess ;
			CheckAutoSequenceNo.Enabled = !bIsReprocess ;
			CheckAddAutorName.Enabled=! bIsReprocess ;
			CheckSampleID.Enabled = ! bIsReprocess ;
			CheckAutoInkr.Enabled = !bIsReprocess ;
			RuntimeNUD.Enabled= !bIsReprocess ;
			SliceWidthNUD.Enabled=!bIsReprocess ;
			TimeTableCB.Enabled =!bIsReprocess ;
			StartWaveNUD.Enabled =!bIsReprocess ;
			EndWaveNUD.Enabled = !bIsReprocess ;
			txtDate.Enabled = !bIsReprocess ;
		}
		/// <summary>
		/// Overwrites the date shown, which the constructor set to today.
		/// </summary>
		public void SetTime (string t)
		{
			this.txtDate.Text = t;
		}

        /// <summary>
        /// Passes each runtime change to listeners; exceptions thrown by them are swallowed so the
        /// spinner keeps working.
        /// </summary>
        private void OnRuntimeChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (OnAnalysisTimeChanged != null)
                    OnAnalysisTimeChanged((float)RuntimeNUD.Value);
            }
            catch (System.Exception)
            {
            }

        }

        #region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Frees the designer components only on an explicit dispose, not from the finalizer
			// path.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralPage));
            this.CheckAutoSequenceNo = new System.Windows.Forms.CheckBox();
            this.CheckAutoInkr = new System.Windows.Forms.CheckBox();
            this.CheckMethodFilename = new System.Windows.Forms.CheckBox();
            this.CheckSampleID = new System.Windows.Forms.CheckBox();
            this.CheckCurrentTime = new System.Windows.Forms.CheckBox();
            this.CheckAddAutorName = new System.Windows.Forms.CheckBox();
            this.CheckCurrentData = new System.Windows.Forms.CheckBox();
            this.CheckCostumReportFilename = new System.Windows.Forms.CheckBox();
            this.txtUserdefinedName = new System.Windows.Forms.TextBox();
            this.txtAuthor = new System.Windows.Forms.TextBox();
            this.txtDate = new System.Windows.Forms.TextBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.txtNotes = new System.Windows.Forms.TextBox();
            this.Label = new System.Windows.Forms.Label();
            this.InformationLBL = new System.Windows.Forms.Label();
            this.ResultFileNameLBL = new System.Windows.Forms.Label();
            this.AcquisitionParameterLBL = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.RuntimeNUD = new DoubleBufferedNumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.SliceWidthNUD = new DoubleBufferedNumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.DADRangeLBL = new System.Windows.Forms.Label();
            this.NMLBL2 = new System.Windows.Forms.Label();
            this.EndWaveNUD = new DoubleBufferedNumericUpDown();
            this.EndWaveLBL = new System.Windows.Forms.Label();
            this.NMLBL1 = new System.Windows.Forms.Label();
            this.StartWaveNUD = new DoubleBufferedNumericUpDown();
            this.StartWaveLBL = new System.Windows.Forms.Label();
            this.TimeTableCB = new System.Windows.Forms.CheckBox();
            this.TimeTableLBL = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.RuntimeNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SliceWidthNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndWaveNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StartWaveNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // CheckAutoSequenceNo
            // 
            resources.ApplyResources(this.CheckAutoSequenceNo, "CheckAutoSequenceNo");
            this.CheckAutoSequenceNo.Name = "CheckAutoSequenceNo";
            this.CheckAutoSequenceNo.UseVisualStyleBackColor = true;
            // 
            // CheckAutoInkr
            // 
            resources.ApplyResources(this.CheckAutoInkr, "CheckAutoInkr");
            this.CheckAutoInkr.Checked = true;
            this.CheckAutoInkr.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckAutoInkr.Name = "CheckAutoInkr";
            this.CheckAutoInkr.UseVisualStyleBackColor = true;
            // 
            // CheckMethodFilename
            // 
            resources.ApplyResources(this.CheckMethodFilename, "CheckMethodFilename");
            this.CheckMethodFilename.Checked = true;
            this.CheckMethodFilename.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckMethodFilename.Name = "CheckMethodFilename";
            this.CheckMethodFilename.UseVisualStyleBackColor = true;
            // 
            // CheckSampleID
            // 
            resources.ApplyResources(this.CheckSampleID, "CheckSampleID");
            this.CheckSampleID.Name = "CheckSampleID";
            this.CheckSampleID.UseVisualStyleBackColor = true;
            // 
            // CheckCurrentTime
            // 
            resources.ApplyResources(this.CheckCurrentTime, "CheckCurrentTime");
            this.CheckCurrentTime.Name = "CheckCurrentTime";
            this.CheckCurrentTime.UseVisualStyleBackColor = true;
            // 
            // CheckAddAutorName
            // 
            resources.ApplyResources(this.CheckAddAutorName, "CheckAddAutorName");
            this.CheckAddAutorName.Name = "CheckAddAutorName";
            this.CheckAddAutorName.UseVisualStyleBackColor = true;
            // 
            // CheckCurrentData
            // 
            resources.ApplyResources(this.CheckCurrentData, "CheckCurrentData");
            this.CheckCurrentData.Name = "CheckCurrentData";
            this.CheckCurrentData.UseVisualStyleBackColor = true;
            // 
            // CheckCostumReportFilename
            // 
            resources.ApplyResources(this.CheckCostumReportFilename, "CheckCostumReportFilename");
            this.CheckCostumReportFilename.Name = "CheckCostumReportFilename";
            this.CheckCostumReportFilename.UseVisualStyleBackColor = true;
            this.CheckCostumReportFilename.CheckedChanged += new System.EventHandler(this.OnCheckCostumFilename);
            // 
            // txtUserdefinedName
            // 
            resources.ApplyResources(this.txtUserdefinedName, "txtUserdefinedName");
            this.txtUserdefinedName.Name = "txtUserdefinedName";
            // 
            // txtAuthor
            // 
            resources.ApplyResources(this.txtAuthor, "txtAuthor");
            this.txtAuthor.Name = "txtAuthor";
            // 
            // txtDate
            // 
            this.txtDate.AcceptsTab = true;
            resources.ApplyResources(this.txtDate, "txtDate");
            this.txtDate.Name = "txtDate";
            this.txtDate.ReadOnly = true;
            // 
            // Label2
            // 
            resources.ApplyResources(this.Label2, "Label2");
            this.Label2.ForeColor = System.Drawing.Color.Black;
            this.Label2.Name = "Label2";
            // 
            // Label1
            // 
            resources.ApplyResources(this.Label1, "Label1");
            this.Label1.ForeColor = System.Drawing.Color.Black;
            this.Label1.Name = "Label1";
            // 
            // txtNotes
            // 
            resources.ApplyResources(this.txtNotes, "txtNotes");
            this.txtNotes.Name = "txtNotes";
            // 
            // Label
            // 
            resources.ApplyResources(this.Label, "Label");
            this.Label.ForeColor = System.Drawing.Color.Black;
            this.Label.Name = "Label";
            // 
            // InformationLBL
            // 
            resources.ApplyResources(this.InformationLBL, "InformationLBL");
            this.InformationLBL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(111)))), ((int)(((byte)(179)))));
            this.InformationLBL.Name = "InformationLBL";
            // 
            // ResultFileNameLBL
            // 
            resources.ApplyResources(this.ResultFileNameLBL, "ResultFileNameLBL");
            this.ResultFileNameLBL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(111)))), ((int)(((byte)(179)))));
            this.ResultFileNameLBL.Name = "ResultFileNameLBL";
            // 
            // AcquisitionParameterLBL
            // 
            resources.ApplyResources(this.AcquisitionParameterLBL, "AcquisitionParameterLBL");
            this.AcquisitionParameterLBL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(111)))), ((int)(((byte)(179)))));
            this.AcquisitionParameterLBL.Name = "AcquisitionParameterLBL";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // RuntimeNUD
            // 
            this.RuntimeNUD.DecimalPlaces = 2;
            resources.ApplyResources(this.RuntimeNUD, "RuntimeNUD");
            this.RuntimeNUD.Maximum = new decimal(new int[] {
            10080,
            0,
            0,
            0});
            this.RuntimeNUD.Minimum = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.RuntimeNUD.Name = "RuntimeNUD";
            this.RuntimeNUD.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.RuntimeNUD.ValueChanged += new System.EventHandler(this.OnRuntimeChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // SliceWidthNUD
            // 
            this.SliceWidthNUD.Increment = new decimal(new int[] {
            25,
            0,
            0,
            0});
            resources.ApplyResources(this.SliceWidthNUD, "SliceWidthNUD");
            this.SliceWidthNUD.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.SliceWidthNUD.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.SliceWidthNUD.Name = "SliceWidthNUD";
            this.SliceWidthNUD.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // DADRangeLBL
            // 
            resources.ApplyResources(this.DADRangeLBL, "DADRangeLBL");
            this.DADRangeLBL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(111)))), ((int)(((byte)(179)))));
            this.DADRangeLBL.Name = "DADRangeLBL";
            // 
            // NMLBL2
            // 
            resources.ApplyResources(this.NMLBL2, "NMLBL2");
            this.NMLBL2.Name = "NMLBL2";
            // 
            // EndWaveNUD
            // 
            this.EndWaveNUD.DecimalPlaces = 2;
            resources.ApplyResources(this.EndWaveNUD, "EndWaveNUD");
            this.EndWaveNUD.Name = "EndWaveNUD";
            // 
            // EndWaveLBL
            // 
            resources.ApplyResources(this.EndWaveLBL, "EndWaveLBL");
            this.EndWaveLBL.Name = "EndWaveLBL";
            // 
            // NMLBL1
            // 
            resources.ApplyResources(this.NMLBL1, "NMLBL1");
            this.NMLBL1.Name = "NMLBL1";
            // 
            // StartWaveNUD
            // 
            this.StartWaveNUD.DecimalPlaces = 2;
            resources.ApplyResources(this.StartWaveNUD, "StartWaveNUD");
            this.StartWaveNUD.Name = "StartWaveNUD";
            // 
            // StartWaveLBL
            // 
            resources.ApplyResources(this.StartWaveLBL, "StartWaveLBL");
            this.StartWaveLBL.Name = "StartWaveLBL";
            // 
            // TimeTableCB
            // 
            resources.ApplyResources(this.TimeTableCB, "TimeTableCB");
            this.TimeTableCB.Name = "TimeTableCB";
            this.TimeTableCB.UseVisualStyleBackColor = true;
            this.TimeTableCB.CheckedChanged += new System.EventHandler(this.OnTimeTableChanged);
            // 
            // TimeTableLBL
            // 
            resources.ApplyResources(this.TimeTableLBL, "TimeTableLBL");
            this.TimeTableLBL.Name = "TimeTableLBL";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(Bitmaps.CandyClock21));
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // GeneralPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.TimeTableLBL);
            this.Controls.Add(this.TimeTableCB);
            this.Controls.Add(this.NMLBL2);
            this.Controls.Add(this.EndWaveNUD);
            this.Controls.Add(this.EndWaveLBL);
            this.Controls.Add(this.NMLBL1);
            this.Controls.Add(this.StartWaveNUD);
            this.Controls.Add(this.StartWaveLBL);
            this.Controls.Add(this.DADRangeLBL);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.SliceWidthNUD);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.RuntimeNUD);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.AcquisitionParameterLBL);
            this.Controls.Add(this.ResultFileNameLBL);
            this.Controls.Add(this.CheckAutoSequenceNo);
            this.Controls.Add(this.InformationLBL);
            this.Controls.Add(this.CheckAutoInkr);
            this.Controls.Add(this.txtNotes);
            this.Controls.Add(this.CheckMethodFilename);
            this.Controls.Add(this.CheckSampleID);
            this.Controls.Add(this.txtDate);
            this.Controls.Add(this.CheckCurrentTime);
            this.Controls.Add(this.txtAuthor);
            this.Controls.Add(this.CheckAddAutorName);
            this.Controls.Add(this.Label);
            this.Controls.Add(this.CheckCurrentData);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.CheckCostumReportFilename);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.txtUserdefinedName);
            this.DoubleBuffered = true;
            this.Name = "GeneralPage";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            ((System.ComponentModel.ISupportInitialize)(this.RuntimeNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SliceWidthNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndWaveNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StartWaveNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Component Designer generated code

	}
}
