/*
 * Edits one part of an autosampler sequence: a vial range, a method, calibration, report and
 * extra-calculation choices, and a grid with one row for each vial in the range. The SequenceData
 * getter reads all of these into an AutosamplerSequence, and the setter fills them back in. Each
 * change to the vial range rebuilds the grid through SetSampleTableRows, which keeps the values of
 * vials that are still in range. The _bFireChangeTrigger flag mutes the Changed event while rows
 * are rebuilt or a paste runs. Cell parsing clamps values and stores an error, and the error is
 * shown when the edit ends. The Info column is edited in a floating InfoInputForm that tracks the
 * selected cell.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Collections.Generic;
using static ChrSequence.AutosamplerSequenceEditor;
using System.Runtime.CompilerServices;

using SolbeVo.Sequence;
using SolbeVo.Method;

namespace ChrSequence
{
	/// <summary>
	/// Input control for one autosampler sequence part
	/// </summary>
	public class ASSequenceInput : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Frame picture rebuilt by CreateBackground at the current client size; null if building
		/// it failed, and OnPaint then skips it.
		/// </summary>
		Bitmap _Background;
		/// <summary>
		/// Lower frame area below the top strip; HideSampleTable uses its height as the amount to
		/// shrink the control.
		/// </summary>
		Rectangle _SampleTableRect;
		bool _bShowSampleTable;
		/// <summary>
		/// MinimumSize captured right after InitializeComponent, so ShowSampleTable can restore it
		/// after HideSampleTable sets the minimum to zero.
		/// </summary>
		Size _DisignerMinimumSize;
		/// <summary>
		/// Height removed by the last HideSampleTable, added back by ShowSampleTable.
		/// </summary>
		int _nMinimizedSize;

		ToolTip _ToolTip;
		/// <summary>
		/// Error recorded by OnSampleTableCellParse and shown, then cleared, in
		/// OnSampleTableCellEndEdit; a paste end also clears it.
		/// </summary>
		DataGridViewInputError _DisplayError;
		/// <summary>
		/// Small borderless modal form that shows a parse error message next to the cell it belongs
		/// to.
		/// </summary>
		public class DataGridViewInputError
		{
			/// <summary>
			/// Display rectangle of the failing cell, moved one pixel up and left, so the red
			/// outline from OnSampleTablePaint sits on the cell border.
			/// </summary>
			public Rectangle CellBounds;
			/// <summary>
			/// Set only in OnSampleTableCellEndEdit; the grid paints the red outline only while
			/// this is true.
			/// </summary>
			public bool Show;
			public Form ErrorForm;
			public DataGridViewInputError(Rectangle r,string s)
			{
				CellBounds = r;
				Show = false;
				CellBounds.Offset(-1,-1);
				
	
				// The form is fixed at 200 by 60, has no border and stays out of the taskbar, so
				// it looks like a callout rather than a window.
				ErrorForm = new Form();
                ErrorForm.BackColor = System.Drawing.Color.WhiteSmoke;
				ErrorForm.Paint+=new PaintEventHandler(ErrorForm_Paint);
				ErrorForm.Size = new System.Drawing.Size(200,60);
				ErrorForm.FormBorderStyle = FormBorderStyle.None;
				ErrorForm.ControlBox = false;
				ErrorForm.ShowInTaskbar = false;
				

				Button OkButton = new Button();
				ErrorForm.Controls.Add(OkButton);
				// The OK button is both accept and cancel button, so Enter or Escape closes the
				// dialog with DialogResult.OK.
				ErrorForm.AcceptButton = OkButton;
				ErrorForm.CancelButton = OkButton;
				ErrorForm.AcceptButton.DialogResult =DialogResult.OK;
				OkButton.Text = "OK";
				OkButton.Size = new System.Drawing.Size(30,OkButton.Height);				
				// The button is pinned to the bottom-right corner, one pixel in from the edges.
				OkButton.Location = new Point(ErrorForm.Width - OkButton.Size.Width -1 ,ErrorForm.Height - OkButton.Size.Height -1 );

				Label ErrorLabel = new Label();
				ErrorForm.Controls.Add(ErrorLabel);
				ErrorLabel.Text = s;
				ErrorLabel.Location = new Point(1,1);
				// The label fills the width above the button, and its text is centred in that
				// space.
				ErrorLabel.Size = new Size(ErrorForm.Width -2 ,OkButton.Top);
				ErrorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
				
				ErrorForm.Focus();
			}

			/// <summary>
			/// Outlines the borderless form in red, since it has no window frame of its own.
			/// </summary>
			private void ErrorForm_Paint(object sender, PaintEventArgs e)
			{
				// Draw Border
				Graphics g = e.Graphics;
				g.DrawRectangle(Pens.Red ,new Rectangle(0,0,ErrorForm.ClientRectangle.Width-1 ,ErrorForm.ClientRectangle.Height-1));
			}
			/// <summary>
			/// Places the form at the given screen point and shows it modally, so the caller waits
			/// until OK is pressed.
			/// </summary>
			public void ShowErrorForm(IWin32Window owner,Point Location)
			{
				ErrorForm.StartPosition = FormStartPosition.Manual;
				ErrorForm.Location = Location;

				ErrorForm.ShowDialog(owner);
			}
		}

		/// <summary>
		/// Combo box entry for one calibration mode constant; the constant itself is read back in
		/// SequenceData.
		/// </summary>
		private class CalibrationCBItem
		{
			public int CalibrationMode;
			public CalibrationCBItem(int nMode)
			{
				CalibrationMode = nMode;
			}
			/// <summary>
			/// Maps the mode to its localised text; any value other than the four known constants
			/// shows as "Unknown".
			/// </summary>
			public override string ToString()
			{
				if (CalibrationMode == AutosamplerLine.CALCTYP_NONE) return Properties.Resources.CalibrationModeNone;
				if (CalibrationMode == AutosamplerLine.CALCTYP_ONEPOINT) return Properties.Resources.CalibrationModeOnePoint;
				if (CalibrationMode == AutosamplerLine.CALCTYP_AVERAGE) return Properties.Resources.CalibrationModeAverage;
				if (CalibrationMode == AutosamplerLine.CALCTYP_MULTI) return Properties.Resources.CalibrationModMulti;
				return "Unknown";
			}
		}

		/// <summary>
		/// Combo box entry for an Additional value; the entry object is matched by value when
		/// SequenceData is set.
		/// </summary>
		private class AdditionalCBItem
		{
			private Additional _Additional;
			public AdditionalCBItem(Additional a)
			{
				_Additional = a;
			}
			public Additional AdditionalCalculation
			{
				get
				{
					return _Additional;
				}
			}
			/// <summary>
			/// Only ScatteringCalculation has its own text; every other value shows the "nothing"
			/// text.
			/// </summary>
			public override string ToString()
			{
				if (_Additional == Additional.ScatteringCalculation) return Properties.Resources.AdditionaScattering;
				return Properties.Resources.AdditionalNothing;
			}
		}

		/// <summary>
		/// Report template entry; a null FileName is the "no print" choice that is always the first
		/// item.
		/// </summary>
		public class ReportCBItem
		{
			public string FileName;
			public ReportCBItem(string ReportFileName)
			{
				FileName = ReportFileName;
			}
			public override string ToString()
			{
				// A null file name means no report, so it shows the localised no-print text.
				if (FileName == null) return Properties.Resources.NoPrint;
				// Shows only the file name without folder or extension; if Path rejects the
				// string, the full string is shown instead.
				try
				{
					return Path.GetFileNameWithoutExtension(FileName);
				}
				catch (Exception) {}
				return FileName;
			}
		}

		/// <summary>
		/// Resolves the position of a sequence part
		/// </summary>
		public delegate int ResolveMyPosition(ASSequenceInput sender);

		/// <summary>
		/// When false, edits, range changes and method changes do not raise Changed;
		/// SetSampleTableRows and the paste handlers turn it off around bulk changes.
		/// </summary>
		private bool _bFireChangeTrigger = true;

		/// <summary>
		/// Floating editor for the Info column; ProcessInfoInputLayout moves, shows and hides it,
		/// and OnInfoTextChanged writes its text back into the cell.
		/// </summary>
		InfoInputForm _InfoInput;
		
		/// <summary>
		/// True while OnSampleTableCellParse runs; the SequenceData getter then skips EndEdit, so
		/// it does not commit the edit being parsed.
		/// </summary>
		bool _bIsParsing;

        /// <summary>
        /// Centred format, large bold font and half-transparent white fill used by OnPaint to draw
        /// this part's position number.
        /// </summary>
        StringFormat _CenterFormat;
        Font _DisplayFont;
        Brush _DisplayFill;

		/// <summary>
		/// Remove control Event Handling
		/// </summary>
		public event Remove OnRemoveMe;
		/// <summary>
		/// Handles Sequence Data Changed Evnets
		/// </summary>
		public event System.EventHandler Changed;
		/// <summary>
		/// Open a Method event Handler
		/// </summary>
		public event MainForm.OpenMethod OnOpenMethod;
		/// <summary>
		/// Handles resolves the control´s position event
		/// </summary>
		public event ResolveMyPosition OnResolveMyPosition;
       

        private System.Windows.Forms.NumericUpDown StartVialNUD;
        private System.Windows.Forms.Label VialLBL;
        private System.Windows.Forms.Label ToLBL;
        private System.Windows.Forms.NumericUpDown EndVialNUD;
        private System.Windows.Forms.Label CalibrationLBL;
        private System.Windows.Forms.ComboBox CalibrationModeCB;
        private System.Windows.Forms.ComboBox ReportCB;
        private System.Windows.Forms.Label ReportLBL;
		private System.Windows.Forms.Label MethodeLBL;
        private RALRONEX.ExtendedDataGridView SampleTableDGV;
		private System.Windows.Forms.PictureBox DeleteButt;
		private System.Windows.Forms.PictureBox SampleTableDisplayStatisPB;
		private MethodComboBox MethodCB;
		private System.Windows.Forms.DataGridViewTextBoxColumn VialColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn InjectionsColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn VolumnColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn RuntimeColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn SampleIDColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn FactorColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn WeightColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn IntStdColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn LevelColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn InfoColumn;
		private System.Windows.Forms.Button OpenMethodButt;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ContextMenuStrip SampleTableContextMenu;
		private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem DeleteToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem InsertVialMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ComboBox SummaryReportCB;
		private System.Windows.Forms.Label SummaryReportLBL;
		private System.Windows.Forms.ComboBox AdditionalCB;
		private System.Windows.Forms.Label AdditionalLBL;


		/// <summary>
		/// Default constructor of class
		/// </summary>
		public ASSequenceInput()
		{
			// The grid must exist before anything below sets it up, so InitializeComponent runs
			// first.
			InitializeComponent();
			RALRONEX.MonoCellParsing.Raise(SampleTableDGV);
			
			DoubleBuffered = true;

			// Handle Method Open Events
			MethodCB.OnOpenMethod += new MainForm.OpenMethod(OnMethodCBOpen);

			// Setting up SampleGrid
			this.SampleTableDGV.EnablePaste = true; // Enabling Paste features from Excel
			// Paste start and end switch _bFireChangeTrigger off and on, so a paste raises a
			// single Changed at its end.
			this.SampleTableDGV.OnPasteStart += new EventHandler(SampleTableDGV_OnPasteStart);
			this.SampleTableDGV.OnPasteEnd += new EventHandler(SampleTableDGV_OnPasteEnd);

			_bShowSampleTable = true;
			// Captured before any hide can change MinimumSize.
			_DisignerMinimumSize = MinimumSize;
			_nMinimizedSize = 0;
			CreateBackground();

			CalibrationModeCB.Items.Add(new CalibrationCBItem(AutosamplerLine.CALCTYP_NONE));
			CalibrationModeCB.Items.Add(new CalibrationCBItem(AutosamplerLine.CALCTYP_ONEPOINT));
			CalibrationModeCB.Items.Add(new CalibrationCBItem(AutosamplerLine.CALCTYP_AVERAGE));
			CalibrationModeCB.Items.Add(new CalibrationCBItem(AutosamplerLine.CALCTYP_MULTI));
			CalibrationModeCB.SelectedIndex = 0;

			AdditionalCB.Items.Add( new AdditionalCBItem(Additional.Nothing));
			AdditionalCB.Items.Add( new AdditionalCBItem(Additional.ScatteringCalculation));
			AdditionalCB.SelectedIndex = 0;

			

			// The null entry is added first, so index 0 in both report boxes is always "no print".
			ReportCB.Items.Add(new ReportCBItem(null));
			SummaryReportCB.Items.Add(new ReportCBItem(null));
			try 
			{
				// Every file in System\Templates under the startup folder is offered in both the
				// report and summary report boxes; if the folder cannot be read, only the no-print
				// entry remains.
				string [] Reports = Directory.GetFiles(Application.StartupPath + "\\System\\Templates");
				foreach (string s in Reports) 
				{
					ReportCB.Items.Add(new ReportCBItem(s));
					SummaryReportCB.Items.Add(new ReportCBItem(s));
				}
			} 
			catch (Exception) {}
			ReportCB.SelectedIndex = 0;
			SummaryReportCB.SelectedIndex = 0;

			// Builds the first grid from the designer range, 1 to 1, which gives one row for vial
			// 1.
			SetSampleTableRows((int)StartVialNUD.Value,(int)EndVialNUD.Value);

			_ToolTip = new ToolTip();
			_ToolTip.IsBalloon = true;
            _ToolTip.BackColor = System.Drawing.Color.White;
			_ToolTip.SetToolTip(DeleteButt,Properties.Resources.DeleteSequencePart);
			_ToolTip.SetToolTip(SampleTableDisplayStatisPB,Properties.Resources.ShowHideSampleTable);
			_ToolTip.SetToolTip(OpenMethodButt,Properties.Resources.OpenMethod);

			// Created once and reused; its text changes flow back through OnInfoTextChanged.
			_InfoInput = new InfoInputForm();
			_InfoInput.InputTextChanged +=new EventHandler(OnInfoTextChanged);

			MethodCB.OnSelectionChanged += new MethodComboBox.SelectionChanged(MethodCB_OnSelectionChanged);
            _CenterFormat = new StringFormat();
            _CenterFormat.Alignment = StringAlignment.Center;
            _CenterFormat.LineAlignment = StringAlignment.Center;
            // Bold Arial at 36 points for one-digit positions; OnPaint shrinks it for larger
            // numbers.
            _DisplayFont = new Font("Arial",36.0f,FontStyle.Bold);
            // White with alpha 80 of 255, so the frame shows through the position number.
            _DisplayFill = new SolidBrush(Color.FromArgb(80,Color.White));
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Designer layout. Both vial boxes are limited to 1 to 999, the Vial and Info columns are
		/// read-only, and the grid takes no user-added rows.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ASSequenceInput));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			this.StartVialNUD = new System.Windows.Forms.NumericUpDown();
			this.VialLBL = new System.Windows.Forms.Label();
			this.ToLBL = new System.Windows.Forms.Label();
			this.EndVialNUD = new System.Windows.Forms.NumericUpDown();
			this.CalibrationLBL = new System.Windows.Forms.Label();
			this.CalibrationModeCB = new System.Windows.Forms.ComboBox();
			this.ReportCB = new System.Windows.Forms.ComboBox();
			this.ReportLBL = new System.Windows.Forms.Label();
			this.MethodeLBL = new System.Windows.Forms.Label();
			this.DeleteButt = new System.Windows.Forms.PictureBox();
			this.SampleTableDisplayStatisPB = new System.Windows.Forms.PictureBox();
			this.OpenMethodButt = new System.Windows.Forms.Button();
			this.SampleTableDGV = new RALRONEX.ExtendedDataGridView();
			this.VialColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.InjectionsColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.VolumnColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.RuntimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.SampleIDColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.FactorColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.WeightColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.IntStdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.LevelColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.InfoColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.SampleTableContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.InsertVialMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.DeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SummaryReportCB = new System.Windows.Forms.ComboBox();
			this.SummaryReportLBL = new System.Windows.Forms.Label();
			this.AdditionalCB = new System.Windows.Forms.ComboBox();
			this.AdditionalLBL = new System.Windows.Forms.Label();
			this.MethodCB = new MethodComboBox();
			((System.ComponentModel.ISupportInitialize)(this.StartVialNUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.EndVialNUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DeleteButt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SampleTableDisplayStatisPB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SampleTableDGV)).BeginInit();
			this.SampleTableContextMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// StartVialNUD
			// 
			this.StartVialNUD.AccessibleDescription = null;
			this.StartVialNUD.AccessibleName = null;
			resources.ApplyResources(this.StartVialNUD, "StartVialNUD");
			this.StartVialNUD.Font = null;
			this.StartVialNUD.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.StartVialNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.StartVialNUD.Name = "StartVialNUD";
			this.StartVialNUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.StartVialNUD.ValueChanged += new System.EventHandler(this.OnVialRangeChanged);
			// 
			// VialLBL
			// 
			this.VialLBL.AccessibleDescription = null;
			this.VialLBL.AccessibleName = null;
			resources.ApplyResources(this.VialLBL, "VialLBL");
			this.VialLBL.BackColor = System.Drawing.Color.Transparent;
			this.VialLBL.Font = null;
			this.VialLBL.Name = "VialLBL";
			// 
			// ToLBL
			// 
			this.ToLBL.AccessibleDescription = null;
			this.ToLBL.AccessibleName = null;
			resources.ApplyResources(this.ToLBL, "ToLBL");
			this.ToLBL.BackColor = System.Drawing.Color.Transparent;
			this.ToLBL.Font = null;
			this.ToLBL.Name = "ToLBL";
			// 
			// EndVialNUD
			// 
			this.EndVialNUD.AccessibleDescription = null;
			this.EndVialNUD.AccessibleName = null;
			resources.ApplyResources(this.EndVialNUD, "EndVialNUD");
			this.EndVialNUD.Font = null;
			this.EndVialNUD.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.EndVialNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.EndVialNUD.Name = "EndVialNUD";
			this.EndVialNUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.EndVialNUD.ValueChanged += new System.EventHandler(this.OnVialRangeChanged);
			// 
			// CalibrationLBL
			// 
			this.CalibrationLBL.AccessibleDescription = null;
			this.CalibrationLBL.AccessibleName = null;
			resources.ApplyResources(this.CalibrationLBL, "CalibrationLBL");
			this.CalibrationLBL.BackColor = System.Drawing.Color.Transparent;
			this.CalibrationLBL.Font = null;
			this.CalibrationLBL.Name = "CalibrationLBL";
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
			this.CalibrationModeCB.SelectedIndexChanged += new System.EventHandler(this.OnCalibrationModeChanged);
			// 
			// ReportCB
			// 
			this.ReportCB.AccessibleDescription = null;
			this.ReportCB.AccessibleName = null;
			resources.ApplyResources(this.ReportCB, "ReportCB");
			this.ReportCB.BackgroundImage = null;
			this.ReportCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ReportCB.Font = null;
			this.ReportCB.FormattingEnabled = true;
			this.ReportCB.MaximumSize = new System.Drawing.Size(450, 0);
			this.ReportCB.Name = "ReportCB";
			this.ReportCB.SelectionChangeCommitted += new System.EventHandler(this.OnReportSelectionChangeCommitted);
			// 
			// ReportLBL
			// 
			this.ReportLBL.AccessibleDescription = null;
			this.ReportLBL.AccessibleName = null;
			resources.ApplyResources(this.ReportLBL, "ReportLBL");
			this.ReportLBL.BackColor = System.Drawing.Color.Transparent;
			this.ReportLBL.Font = null;
			this.ReportLBL.Name = "ReportLBL";
			// 
			// MethodeLBL
			// 
			this.MethodeLBL.AccessibleDescription = null;
			this.MethodeLBL.AccessibleName = null;
			resources.ApplyResources(this.MethodeLBL, "MethodeLBL");
			this.MethodeLBL.BackColor = System.Drawing.Color.Transparent;
			this.MethodeLBL.Font = null;
			this.MethodeLBL.Name = "MethodeLBL";
			// 
			// DeleteButt
			// 
			this.DeleteButt.AccessibleDescription = null;
			this.DeleteButt.AccessibleName = null;
			resources.ApplyResources(this.DeleteButt, "DeleteButt");
			this.DeleteButt.BackColor = System.Drawing.Color.Transparent;
			this.DeleteButt.BackgroundImage = null;
			this.DeleteButt.Font = null;
			this.DeleteButt.Image = Properties.Resources.Delete;
			this.DeleteButt.ImageLocation = null;
			this.DeleteButt.Name = "DeleteButt";
			this.DeleteButt.TabStop = false;
			this.DeleteButt.MouseLeave += new System.EventHandler(this.OnDeleteButtonLeave);
			this.DeleteButt.Click += new System.EventHandler(this.OnDeleteClick);
			this.DeleteButt.MouseEnter += new System.EventHandler(this.OnDeleteButtonEnter);
			// 
			// SampleTableDisplayStatisPB
			// 
			this.SampleTableDisplayStatisPB.AccessibleDescription = null;
			this.SampleTableDisplayStatisPB.AccessibleName = null;
			resources.ApplyResources(this.SampleTableDisplayStatisPB, "SampleTableDisplayStatisPB");
			this.SampleTableDisplayStatisPB.BackColor = System.Drawing.Color.Transparent;
			this.SampleTableDisplayStatisPB.BackgroundImage = null;
			this.SampleTableDisplayStatisPB.Font = null;
			this.SampleTableDisplayStatisPB.Image = Properties.Resources.HideSampleTable;
			this.SampleTableDisplayStatisPB.ImageLocation = null;
			this.SampleTableDisplayStatisPB.Name = "SampleTableDisplayStatisPB";
			this.SampleTableDisplayStatisPB.TabStop = false;
			this.SampleTableDisplayStatisPB.MouseLeave += new System.EventHandler(this.OnSampleTableStatusLeave);
			this.SampleTableDisplayStatisPB.Click += new System.EventHandler(this.OnSampleTableDisplayClick);
			this.SampleTableDisplayStatisPB.MouseEnter += new System.EventHandler(this.OnSampleTableStatusEnter);
			// 
			// OpenMethodButt
			// 
			this.OpenMethodButt.AccessibleDescription = null;
			this.OpenMethodButt.AccessibleName = null;
			resources.ApplyResources(this.OpenMethodButt, "OpenMethodButt");
			this.OpenMethodButt.BackgroundImage = null;
			this.OpenMethodButt.Font = null;
			this.OpenMethodButt.Image = Properties.Resources.Foulder16;
			this.OpenMethodButt.Name = "OpenMethodButt";
			this.OpenMethodButt.UseVisualStyleBackColor = true;
			this.OpenMethodButt.Click += new System.EventHandler(this.OnOpenPreviewMethod);
			// 
			// SampleTableDGV
			// 
			this.SampleTableDGV.AccessibleDescription = null;
			this.SampleTableDGV.AccessibleName = null;
			this.SampleTableDGV.AllowUserToAddRows = false;
			this.SampleTableDGV.AllowUserToDeleteRows = false;
			this.SampleTableDGV.AllowUserToResizeRows = false;
			resources.ApplyResources(this.SampleTableDGV, "SampleTableDGV");
			this.SampleTableDGV.BackgroundImage = null;
			this.SampleTableDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.SampleTableDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.VialColumn,
            this.InjectionsColumn,
            this.VolumnColumn,
            this.RuntimeColumn,
            this.SampleIDColumn,
            this.FactorColumn,
            this.WeightColumn,
            this.IntStdColumn,
            this.LevelColumn,
            this.InfoColumn});
			this.SampleTableDGV.ContextMenuStrip = this.SampleTableContextMenu;
			this.SampleTableDGV.DrawCopyGrap = true;
			this.SampleTableDGV.EnablePaste = false;
			this.SampleTableDGV.Font = null;
			this.SampleTableDGV.Name = "SampleTableDGV";
			this.SampleTableDGV.RowHeadersVisible = false;
			this.SampleTableDGV.RowTemplate.Height = 20;
			this.SampleTableDGV.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.SampleTableDGV.Scroll += new System.Windows.Forms.ScrollEventHandler(this.OnSampleTableScroll);
			this.SampleTableDGV.CellParsing += new System.Windows.Forms.DataGridViewCellParsingEventHandler(this.OnSampleTableCellParse);
			this.SampleTableDGV.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnSampleTableCellEndEdit);
			this.SampleTableDGV.Paint += new System.Windows.Forms.PaintEventHandler(this.OnSampleTablePaint);
			this.SampleTableDGV.SelectionChanged += new System.EventHandler(this.OnSampleTableSelectionChanged);
			this.SampleTableDGV.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnSampleTableKeyUp);
			// 
			// VialColumn
			// 
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.VialColumn.DefaultCellStyle = dataGridViewCellStyle1;
			resources.ApplyResources(this.VialColumn, "VialColumn");
			this.VialColumn.Name = "VialColumn";
			this.VialColumn.ReadOnly = true;
			this.VialColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// InjectionsColumn
			// 
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.InjectionsColumn.DefaultCellStyle = dataGridViewCellStyle2;
			resources.ApplyResources(this.InjectionsColumn, "InjectionsColumn");
			this.InjectionsColumn.Name = "InjectionsColumn";
			this.InjectionsColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// VolumnColumn
			// 
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.VolumnColumn.DefaultCellStyle = dataGridViewCellStyle3;
			resources.ApplyResources(this.VolumnColumn, "VolumnColumn");
			this.VolumnColumn.Name = "VolumnColumn";
			this.VolumnColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// RuntimeColumn
			// 
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle4.Format = "N3";
			dataGridViewCellStyle4.NullValue = null;
			this.RuntimeColumn.DefaultCellStyle = dataGridViewCellStyle4;
			resources.ApplyResources(this.RuntimeColumn, "RuntimeColumn");
			this.RuntimeColumn.Name = "RuntimeColumn";
			this.RuntimeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// SampleIDColumn
			// 
			this.SampleIDColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(this.SampleIDColumn, "SampleIDColumn");
			this.SampleIDColumn.Name = "SampleIDColumn";
			this.SampleIDColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// FactorColumn
			// 
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle5.Format = "N4";
			this.FactorColumn.DefaultCellStyle = dataGridViewCellStyle5;
			resources.ApplyResources(this.FactorColumn, "FactorColumn");
			this.FactorColumn.Name = "FactorColumn";
			this.FactorColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// WeightColumn
			// 
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle6.Format = "N4";
			this.WeightColumn.DefaultCellStyle = dataGridViewCellStyle6;
			resources.ApplyResources(this.WeightColumn, "WeightColumn");
			this.WeightColumn.Name = "WeightColumn";
			this.WeightColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// IntStdColumn
			// 
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle7.Format = "N4";
			this.IntStdColumn.DefaultCellStyle = dataGridViewCellStyle7;
			resources.ApplyResources(this.IntStdColumn, "IntStdColumn");
			this.IntStdColumn.Name = "IntStdColumn";
			this.IntStdColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// LevelColumn
			// 
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.LevelColumn.DefaultCellStyle = dataGridViewCellStyle8;
			resources.ApplyResources(this.LevelColumn, "LevelColumn");
			this.LevelColumn.Name = "LevelColumn";
			this.LevelColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// InfoColumn
			// 
			resources.ApplyResources(this.InfoColumn, "InfoColumn");
			this.InfoColumn.Name = "InfoColumn";
			this.InfoColumn.ReadOnly = true;
			this.InfoColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// SampleTableContextMenu
			// 
			this.SampleTableContextMenu.AccessibleDescription = null;
			this.SampleTableContextMenu.AccessibleName = null;
			resources.ApplyResources(this.SampleTableContextMenu, "SampleTableContextMenu");
			this.SampleTableContextMenu.BackgroundImage = null;
			this.SampleTableContextMenu.Font = null;
			this.SampleTableContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pasteToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.toolStripSeparator1,
            this.InsertVialMenuItem,
            this.DeleteToolStripMenuItem});
			this.SampleTableContextMenu.Name = "SampleTableContextMenu";
			// 
			// pasteToolStripMenuItem
			// 
			this.pasteToolStripMenuItem.AccessibleDescription = null;
			this.pasteToolStripMenuItem.AccessibleName = null;
			resources.ApplyResources(this.pasteToolStripMenuItem, "pasteToolStripMenuItem");
			this.pasteToolStripMenuItem.BackgroundImage = null;
			this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
			this.pasteToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
			// 
			// copyToolStripMenuItem
			// 
			this.copyToolStripMenuItem.AccessibleDescription = null;
			this.copyToolStripMenuItem.AccessibleName = null;
			resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
			this.copyToolStripMenuItem.BackgroundImage = null;
			this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
			this.copyToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.AccessibleDescription = null;
			this.toolStripSeparator1.AccessibleName = null;
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// InsertVialMenuItem
			// 
			this.InsertVialMenuItem.AccessibleDescription = null;
			this.InsertVialMenuItem.AccessibleName = null;
			resources.ApplyResources(this.InsertVialMenuItem, "InsertVialMenuItem");
			this.InsertVialMenuItem.BackgroundImage = null;
			this.InsertVialMenuItem.Name = "InsertVialMenuItem";
			this.InsertVialMenuItem.ShortcutKeyDisplayString = null;
			this.InsertVialMenuItem.Click += new System.EventHandler(this.InsertVialMenuItem_Click);
			// 
			// DeleteToolStripMenuItem
			// 
			this.DeleteToolStripMenuItem.AccessibleDescription = null;
			this.DeleteToolStripMenuItem.AccessibleName = null;
			resources.ApplyResources(this.DeleteToolStripMenuItem, "DeleteToolStripMenuItem");
			this.DeleteToolStripMenuItem.BackgroundImage = null;
			this.DeleteToolStripMenuItem.Name = "DeleteToolStripMenuItem";
			this.DeleteToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.DeleteToolStripMenuItem.Click += new System.EventHandler(this.DeleteToolStripMenuItem_Click);
			// 
			// SummaryReportCB
			// 
			this.SummaryReportCB.AccessibleDescription = null;
			this.SummaryReportCB.AccessibleName = null;
			resources.ApplyResources(this.SummaryReportCB, "SummaryReportCB");
			this.SummaryReportCB.BackgroundImage = null;
			this.SummaryReportCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.SummaryReportCB.Font = null;
			this.SummaryReportCB.FormattingEnabled = true;
			this.SummaryReportCB.MaximumSize = new System.Drawing.Size(450, 0);
			this.SummaryReportCB.Name = "SummaryReportCB";
			// 
			// SummaryReportLBL
			// 
			this.SummaryReportLBL.AccessibleDescription = null;
			this.SummaryReportLBL.AccessibleName = null;
			resources.ApplyResources(this.SummaryReportLBL, "SummaryReportLBL");
			this.SummaryReportLBL.BackColor = System.Drawing.Color.Transparent;
			this.SummaryReportLBL.Font = null;
			this.SummaryReportLBL.Name = "SummaryReportLBL";
			// 
			// AdditionalCB
			// 
			this.AdditionalCB.AccessibleDescription = null;
			this.AdditionalCB.AccessibleName = null;
			resources.ApplyResources(this.AdditionalCB, "AdditionalCB");
			this.AdditionalCB.BackgroundImage = null;
			this.AdditionalCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.AdditionalCB.Font = null;
			this.AdditionalCB.FormattingEnabled = true;
			this.AdditionalCB.Name = "AdditionalCB";
			// 
			// AdditionalLBL
			// 
			this.AdditionalLBL.AccessibleDescription = null;
			this.AdditionalLBL.AccessibleName = null;
			resources.ApplyResources(this.AdditionalLBL, "AdditionalLBL");
			this.AdditionalLBL.BackColor = System.Drawing.Color.Transparent;
			this.AdditionalLBL.Font = null;
			this.AdditionalLBL.Name = "AdditionalLBL";
			// 
			// MethodCB
			// 
			this.MethodCB.AccessibleDescription = null;
			this.MethodCB.AccessibleName = null;
			resources.ApplyResources(this.MethodCB, "MethodCB");
			this.MethodCB.BackgroundImage = null;
			this.MethodCB.Font = null;
			this.MethodCB.Method = "";
			this.MethodCB.Name = "MethodCB";
			// 
			// ASSequenceInput
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.BackgroundImage = null;
			this.Controls.Add(this.AdditionalCB);
			this.Controls.Add(this.SummaryReportCB);
			this.Controls.Add(this.OpenMethodButt);
			this.Controls.Add(this.AdditionalLBL);
			this.Controls.Add(this.MethodCB);
			this.Controls.Add(this.DeleteButt);
			this.Controls.Add(this.SampleTableDisplayStatisPB);
			this.Controls.Add(this.SampleTableDGV);
			this.Controls.Add(this.SummaryReportLBL);
			this.Controls.Add(this.ReportCB);
			this.Controls.Add(this.MethodeLBL);
			this.Controls.Add(this.CalibrationModeCB);
			this.Controls.Add(this.ToLBL);
			this.Controls.Add(this.CalibrationLBL);
			this.Controls.Add(this.EndVialNUD);
			this.Controls.Add(this.StartVialNUD);
			this.Controls.Add(this.ReportLBL);
			this.Controls.Add(this.VialLBL);
			this.DoubleBuffered = true;
			this.Font = null;
			this.MinimumSize = new System.Drawing.Size(464, 192);
			this.Name = "ASSequenceInput";
			this.Load += new System.EventHandler(this.OnLoad);
			this.VisibleChanged += new System.EventHandler(this.OnVisibleChanged);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
			this.Resize += new System.EventHandler(this.OnResize);
			((System.ComponentModel.ISupportInitialize)(this.StartVialNUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EndVialNUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DeleteButt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SampleTableDisplayStatisPB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SampleTableDGV)).EndInit();
			this.SampleTableContextMenu.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Changes the Sequence Input into a reprocess view
		/// </summary>
		public void MakeReprocessView()
		{
			// Locks every input for reprocessing: the grid becomes read-only, the selectors are
			// disabled, and the open-method and delete buttons are hidden.
			this.SampleTableDGV.ReadOnly = true;
			this.StartVialNUD.Enabled = false;
			this.EndVialNUD.Enabled = false;
			this.MethodCB.Enabled = false;
			this.OpenMethodButt.Visible = false;
			this.DeleteButt.Visible = false;
			this.CalibrationModeCB.Enabled = false;
			this.ReportCB.Enabled = false;
			this.AdditionalCB.Enabled = false;
			this.SummaryReportCB.Enabled = false;
			this.InfoColumn.Visible = false;
			// The Info column is hidden just above, so this call hides the floating Info editor if
			// it was open.
			this.ProcessInfoInputLayout();
		}



		/// <summary>
		/// Forwards a method-open request from the method combo box to this control's own
		/// OnOpenMethod subscribers.
		/// </summary>
		private void OnMethodCBOpen(UserControl c, string Method)
		{
			if (OnOpenMethod != null)
			{
				OnOpenMethod(c, Method);
			}
		}

		/// <summary>
		/// Paints the frame into an off-screen bitmap from image pieces. Three pieces make the top
		/// strip, and eight border pieces with a filled centre make the lower area. The result is
		/// redrawn only on resize.
		/// </summary>
		private void CreateBackground()
		{
			try 
			{
				// Frees the previous bitmap before replacing it, since this runs on every resize.
				if (_Background != null) _Background.Dispose();
				// A zero client size makes the Bitmap constructor throw; the catch below then
				// leaves _Background null.
				_Background = new Bitmap(this.ClientSize.Width,this.ClientSize.Height);
				Graphics g = Graphics.FromImage(_Background);
			
				//Setup Image settings
				g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
				g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality ;

				Rectangle drUpLeft = new Rectangle(0,0,Properties.Resources.TopFrameLeft.Width,Properties.Resources.TopFrameLeft.Height);
				Rectangle drUpRight = new Rectangle(this.ClientRectangle.Right - Properties.Resources.TopFrameRight.Width,0,Properties.Resources.TopFrameRight.Width,Properties.Resources.TopFrameRight.Height);
				// The middle top piece is stretched to fill the gap between the left and right
				// corner pieces.
				Rectangle drUpMid = new Rectangle(drUpLeft.Right,0,drUpRight.Left-drUpLeft.Right,Properties.Resources.TopFrameMid.Height);

				g.DrawImage(Properties.Resources.TopFrameLeft,drUpLeft);
				g.DrawImage(Properties.Resources.TopFrameMid,drUpMid);
				g.DrawImage(Properties.Resources.TopFrameRight,drUpRight);
			
				// The lower area starts one pixel below the top-left piece and takes the rest of
				// the client height.
				Rectangle drDown = new Rectangle(0,drUpLeft.Bottom +1 ,ClientSize.Width,ClientSize.Height - ( drUpLeft.Bottom +1));

				Rectangle drDownTopLeft = new Rectangle(drDown.X,drDown.Y,Properties.Resources.DownTopLeft.Width,Properties.Resources.DownTopLeft.Height);
				Rectangle drDownTopRight = new Rectangle(drDown.Right - Properties.Resources.DownTopRight.Width,drDown.Y,Properties.Resources.DownTopRight.Width,Properties.Resources.DownTopRight.Height);
				Rectangle drDownBottLeft = new Rectangle(drDown.X,drDown.Bottom - Properties.Resources.DownBottLeft.Height,Properties.Resources.DownBottLeft.Width,Properties.Resources.DownBottLeft.Height);
				Rectangle drDownBottRight = new Rectangle(drDown.Right - Properties.Resources.DownBottRight.Width,drDown.Bottom - Properties.Resources.DownBottRight.Height,Properties.Resources.DownBottRight.Width,Properties.Resources.DownBottRight.Height);
				Rectangle drDownTopMid = new Rectangle(drDownTopLeft.Right,drDownTopLeft.Y,drDownTopRight.Left - drDownTopLeft.Right,Properties.Resources.DownTopMid.Height);
				Rectangle drDownMidLeft = new Rectangle(drDown.X, drDownTopLeft.Bottom,Properties.Resources.DownMidLeft.Width,drDownBottLeft.Top - drDownTopLeft.Bottom);
				Rectangle drDownMidRight = new Rectangle(drDown.Right -Properties.Resources.DownMidRight.Width, drDownTopRight.Bottom,Properties.Resources.DownMidRight.Width,drDownBottRight.Top -  drDownTopRight.Bottom);
				Rectangle drDownBottMid = new Rectangle(drDownBottLeft.Right, drDown.Bottom - Properties.Resources.DownBottMid.Height, drDownBottRight.Left - drDownBottLeft.Right, Properties.Resources.DownBottMid.Height);

				// The centre rectangle lies inside the corner pieces and is filled with a flat
				// colour rather than an image.
				Rectangle drDownMid = new Rectangle(drDownTopLeft.Right, drDownTopLeft.Bottom ,drDownTopRight.Left - drDownTopLeft.Right , drDownBottLeft.Top - drDownTopLeft.Bottom);

				
				// With the sample table hidden, only the top strip is drawn; the lower area stays
				// the control's back colour.
				if (_bShowSampleTable)
				{
					g.DrawImage(Properties.Resources.DownTopLeft,drDownTopLeft);
					g.DrawImage(Properties.Resources.DownTopRight,drDownTopRight);
					g.DrawImage(Properties.Resources.DownBottLeft,drDownBottLeft);
					g.DrawImage(Properties.Resources.DownBottRight,drDownBottRight);
					g.DrawImage(Properties.Resources.DownTopMid,drDownTopMid);
					g.DrawImage(Properties.Resources.DownMidLeft,drDownMidLeft);
					g.DrawImage(Properties.Resources.DownMidRight,drDownMidRight);
					g.DrawImage(Properties.Resources.DownBottMid,drDownBottMid);
					g.FillRectangle(new SolidBrush(Color.FromArgb(102, 190, 231)),drDownMid);
				}

				// Stored even when the table is hidden, so HideSampleTable and ShowSampleTable can
				// use its height.
				_SampleTableRect = drDown;
			} 
			catch (Exception)
			{
				_Background = null;
			}
		}
		

		/// <summary>
		/// Hooks the grandparent form's Move and the parent's VisibleChanged, so the floating Info
		/// editor follows the window and hides with the editor.
		/// </summary>
		private void OnLoad(object sender, System.EventArgs e)
		{
			if (Parent.Parent is Form)
			{
				(Parent.Parent as Form).Move += new System.EventHandler (this.OnParentMove);
				Parent.VisibleChanged  += new EventHandler(OnEditorVisibleChanged);
			}
		}

		/// <summary>
		/// Runs when the parent container is shown or hidden; the Info editor is re-laid out or
		/// hidden with it.
		/// </summary>
		private void OnEditorVisibleChanged(object sender,EventArgs e)
		{
			this.ProcessInfoInputLayout();
		}


		private void OnVisibleChanged(object sender, System.EventArgs e)
		{
			ProcessInfoInputLayout();
		}

        /// <summary>
        /// Scrolling moves the selected Info cell, so the floating editor is placed again.
        /// </summary>
        private void OnSampleTableScroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			ProcessInfoInputLayout();
		}
		
		private void OnParentMove(object sender, System.EventArgs e)
		{
			ProcessInfoInputLayout();
		}

		private void OnSampleTableSelectionChanged(object sender, EventArgs e)
		{
			ProcessInfoInputLayout();
		}

		/// <summary>
		/// Shows the Info editor only when exactly one cell is selected, that cell is in the Info
		/// column, both this control and the grid are visible, and the cell is on screen. In every
		/// other case it hides the editor.
		/// </summary>
		private void ProcessInfoInputLayout()
		{
			bool ShowInfo = false;
			if (SampleTableDGV.SelectedCells.Count == 1 && this.Visible && SampleTableDGV.Visible && SampleTableDGV.SelectedCells[0].ColumnIndex == InfoColumn.Index)
			{
				// The cell rectangle is relative to the grid; it is Empty when the cell is
				// scrolled out of view.
				Rectangle r = this.SampleTableDGV.GetCellDisplayRectangle(SampleTableDGV.SelectedCells[0].ColumnIndex,SampleTableDGV.SelectedCells[0].RowIndex,true);

				if(r!=Rectangle.Empty)
				{
					ShowInfo = true;
					Point pt = SampleTableDGV.PointToScreen(new Point(r.Right,r.Top));
					// Opens to the right of the cell by default; if it would pass the screen
					// width, it opens to the left of the cell. For example, with the cell's right
					// edge at 1900, a cell width of 100, an editor width of 300 and a screen width
					// of 1920, x becomes 1900 - 400 = 1500, so the editor ends at the cell's left
					// edge.
					if ( SystemInformation.VirtualScreen.Width < pt.X + _InfoInput.Width)
					{
						pt = new Point(pt.X - (r.Width+_InfoInput.Width) ,pt.Y);
					}


					_InfoInput.Location = pt;
					
					if (!_InfoInput.Visible)
					{
						// Showing the editor owned by this control takes focus away, so focus goes
						// back to the grid and keyboard navigation still works.
						_InfoInput.Show(this);
						this.SampleTableDGV.Focus();    
					}
					

					// Loads the current cell text into the editor on every layout pass; the cell
					// value must be a string or null.
					_InfoInput.InputText = (String)SampleTableDGV.SelectedCells[0].Value;

				}
			}
			if (!ShowInfo)
			{
				if (_InfoInput != null) 
				{
					_InfoInput.Hide();
				}
			}
		}



		/// <summary>
		/// Copies editor text into the cell only while a single Info cell is still selected, so
		/// typing never lands in another column.
		/// </summary>
		private void OnInfoTextChanged(object sender, EventArgs e)
		{
			if (SampleTableDGV.SelectedCells.Count == 1 && SampleTableDGV.SelectedCells[0].ColumnIndex == InfoColumn.Index)
			{
				SampleTableDGV.SelectedCells[0].Value = _InfoInput.InputText;
			}
		}


		/// <summary>
		/// Calibration mode changes raise no Changed event; the mode is read only when SequenceData
		/// is fetched.
		/// </summary>
		private void OnCalibrationModeChanged(object sender, System.EventArgs e)
		{
			// ignored
		}

		/// <summary>
		/// Draws the cached frame, then this part's position number, as given by the
		/// OnResolveMyPosition subscriber, in the top-left corner.
		/// </summary>
		private void OnPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g;
			g = e.Graphics;
            // Fixed 43 by 43 box near the top-left corner in which the number is centred.
            Rectangle textDrawRect = new Rectangle(2, 5, 43, 43);
			if (_Background != null) g.DrawImage(_Background,0,0,_Background.Width,_Background.Height);
			if (OnResolveMyPosition != null) 
			{
				// No number is drawn when nobody subscribes to OnResolveMyPosition.
				int nPos = OnResolveMyPosition(this);

                // Set a smooth drawing mode
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                // A GrahicsPath object draws the Text with an outline
                System.Drawing.Drawing2D.GraphicsPath gpath = new System.Drawing.Drawing2D.GraphicsPath();
                // The text is added as a path, so it can be filled semi-transparent and then
                // outlined in black. Numbers above 9 use 36 / 1.5 = 24 points, so two digits fit
                // the box.
                gpath.AddString(
                    nPos.ToString(),
                    _DisplayFont.FontFamily,    
                    (int)_DisplayFont.Style,
                    nPos > 9 ? _DisplayFont.Size / 1.5f : _DisplayFont.Size,   // Reduce font size for numbers > 9
                    textDrawRect,                    
                    _CenterFormat);
                // Draw filled path
                g.FillPath(_DisplayFill, gpath);
                // Draw path outline
                g.DrawPath(Pens.Black, gpath);
                gpath.Dispose();
            }


		}

		/// <summary>
		/// The frame bitmap depends on the client size, and the Info editor depends on cell
		/// positions, so both are rebuilt before repainting.
		/// </summary>
		private void OnResize(object sender, System.EventArgs e)
		{
			CreateBackground();
			ProcessInfoInputLayout();
			Invalidate();
		}

		/// <summary>
		/// Handles both vial boxes and keeps start at or below end.
		/// </summary>
		private void OnVialRangeChanged(object sender, System.EventArgs e)
		{
			// If start passes end, end is raised to match and the handler returns. That change
			// fires this handler again, and the second run rebuilds the grid once. For example,
			// with a range of 1 to 3 and start set to 5, end becomes 5 and the grid holds only
			// vial 5.
			if (StartVialNUD.Value > EndVialNUD.Value)
			{
				EndVialNUD.Value = StartVialNUD.Value;
				return;
			}
			SetSampleTableRows((int)StartVialNUD.Value,(int)EndVialNUD.Value);
			// Raised only after the rows have been rebuilt, so listeners reading SequenceData see
			// the new range.
			if (Changed != null &&_bFireChangeTrigger  )
			{
				Changed(this,null);
			}
		}

		/// <summary>
		/// Method selection changes are reported like any other edit, unless change firing is
		/// muted.
		/// </summary>
		private void MethodCB_OnSelectionChanged(object sender, EventArgs e)
		{
			if (Changed != null && this._bFireChangeTrigger)
			{
				Changed(this,null);
			}
		}


		/// <summary>
		/// Updates SampleTable table row array to reflects changments to StartVial/EndVial
		/// </summary>
		private void SetSampleTableRows(int Start, int End)
		{
			// Rebuilds the grid to hold one row for each vial from Start to End inclusive, keeping
			// the values of vials that exist in both the old and new range. Changed is muted for
			// the whole rebuild, because the cell writes below would otherwise look like user
			// edits.
			_bFireChangeTrigger = false;
			// Takes a snapshot of the current rows as column-to-value maps before the rows are
			// cleared; the old values are restored from it by vial number.
			List<Dictionary<DataGridViewColumn,Object>> lTemp = this.SampleTableDGV.GetLayer();
            this.SampleTableDGV.Rows.Clear();

			for (int nRow = Start ; nRow <= End ; nRow  ++ )
			{
                this.SampleTableDGV.Rows.Add(); 
                // Each row carries its vial number both in Tag and in the read-only Vial column.
                this.SampleTableDGV.Rows[this.SampleTableDGV.RowCount-1].Tag= nRow;	// Object Data can be used to store additional row information
                this.SampleTableDGV["VialColumn",this.SampleTableDGV.RowCount-1].Value = nRow;
   
			}
			
			// Restores the saved values by matching vial numbers. For example, moving the range
			// from 3..5 to 4..6 keeps the data for vials 4 and 5, leaves vial 6 empty and drops
			// vial 3.
			if (lTemp !=null)
			{
				for (int i = 0 ; i < lTemp.Count; i++ )
				{
					for (int nRow = 0 ; nRow<this.SampleTableDGV.RowCount ; nRow ++ )
					{
						
						// Both sides are unboxed as Int32, so the Vial column must always hold int
						// values, as the row loop above writes them.
						if ((Int32)this.SampleTableDGV[VialColumn.Index,nRow].Value == (Int32)lTemp[i][VialColumn] )
						{
							this.SampleTableDGV[InjectionsColumn.Index,nRow].Value = lTemp[i][InjectionsColumn];
							this.SampleTableDGV[VolumnColumn.Index,nRow].Value = lTemp[i][VolumnColumn];
							this.SampleTableDGV[RuntimeColumn.Index,nRow].Value = lTemp[i][RuntimeColumn];
							this.SampleTableDGV[SampleIDColumn.Index,nRow].Value = lTemp[i][SampleIDColumn];
							this.SampleTableDGV[FactorColumn.Index,nRow].Value = lTemp[i][FactorColumn];
							this.SampleTableDGV[WeightColumn.Index,nRow].Value = lTemp[i][WeightColumn];
							this.SampleTableDGV[IntStdColumn.Index,nRow].Value = lTemp[i][IntStdColumn];
							this.SampleTableDGV[LevelColumn.Index,nRow].Value = lTemp[i][LevelColumn];
							this.SampleTableDGV[InfoColumn.Index,nRow].Value = lTemp[i][InfoColumn];
							break;
						}
					}
				}
			}

			// Gives every even row index a WhiteSmoke background, so rows 0, 2, 4 and so on are
			// shaded.
			for (int i = 0 ; i <  this.SampleTableDGV.Rows.Count ; i++ )
			{
				if (i%2 == 0)
				{
					for (int j = 0 ; j  < this.SampleTableDGV.Columns.Count ; j ++ )
					{
						this.SampleTableDGV[j,i].Style.BackColor = Color.WhiteSmoke;
					}
				}
			}

			// Grows the control by one row height for each row after the first. With a minimum
			// height of 192, a row height of 20 and 5 rows, Height becomes 192 + 4 × 20 = 272.
			// This is skipped while the table is hidden.
			if (this._bShowSampleTable)
			{
				Height = this.MinimumSize.Height + (this.SampleTableDGV.Rows.Count-1)*this.SampleTableDGV.RowTemplate.Height;
			}
			_bFireChangeTrigger = true;
		}

		private void OnDeleteButtonEnter(object sender, System.EventArgs e)
		{
			DeleteButt.Image = Properties.Resources.DeleteHover;
		}

		private void OnDeleteButtonLeave(object sender, System.EventArgs e)
		{
			DeleteButt.Image = Properties.Resources.Delete;
		}

		/// <summary>
		/// Asks the owner to remove this part; the control does not remove itself.
		/// </summary>
		private void OnDeleteClick(object sender, System.EventArgs e)
		{
			if (OnRemoveMe != null) 
			{
				OnRemoveMe.Invoke(this,new EventArgs());
			}
		}

		/// <summary>
		/// Hover image for the show/hide button: it offers "hide" while the grid is visible and
		/// "show" while it is hidden.
		/// </summary>
		private void OnSampleTableStatusEnter(object sender, System.EventArgs e)
		{
			if (this.SampleTableDGV.Visible)
			{
				this.SampleTableDisplayStatisPB.Image = Properties.Resources.HideSampleTableHover;
			}
			else
			{
				this.SampleTableDisplayStatisPB.Image = Properties.Resources.ShowSampleTableHover;
			}
		}

		private void OnSampleTableStatusLeave(object sender, System.EventArgs e)
		{
			if (this.SampleTableDGV.Visible)
			{
				this.SampleTableDisplayStatisPB.Image = Properties.Resources.HideSampleTable;
			}
			else
			{
				this.SampleTableDisplayStatisPB.Image = Properties.Resources.ShowSampleTable;
			}
		}

		/// <summary>
		/// Toggles the sample table between shown and hidden.
		/// </summary>
		private void OnSampleTableDisplayClick(object sender, System.EventArgs e)
		{
			if (this._bShowSampleTable)
			{
				this.HideSampleTable();
			}
			else
			{
				this.ShowSampleTable();
			}
		}

		/// <summary>
		/// Hides the grid and shrinks the control by the height of the lower frame area.
		/// </summary>
		public void HideSampleTable()
		{
			_bShowSampleTable = false;
			this.SampleTableDGV.Visible = false;
			// The minimum size is cleared first; otherwise the designer minimum would stop the
			// height from shrinking.
			MinimumSize = new Size(0,0);
			// Saves the removed height for ShowSampleTable; the value comes from the last
			// CreateBackground.
			_nMinimizedSize = _SampleTableRect.Height;
			Height -= this._nMinimizedSize;
			// Picks the hover or plain "show" image, depending on whether the mouse is still over
			// the button after the resize.
			Rectangle r = new Rectangle(this.PointToClient(Control.MousePosition),new System.Drawing.Size(1,1));
			if ( this.SampleTableDisplayStatisPB.Bounds.IntersectsWith( r) )
			{
				this.SampleTableDisplayStatisPB.Image = Properties.Resources.ShowSampleTableHover;
			}
			else
			{
				this.SampleTableDisplayStatisPB.Image = Properties.Resources.ShowSampleTable;
			}
			ProcessInfoInputLayout();
		}
		/// <summary>
		/// Shows the grid and restores the height and minimum size saved by HideSampleTable.
		/// </summary>
		public void ShowSampleTable()
		{
			_bShowSampleTable = true;
			this.SampleTableDGV.Visible = true;
			Height += _nMinimizedSize;
			MinimumSize = _DisignerMinimumSize;
			Rectangle r = new Rectangle(this.PointToClient(Control.MousePosition),new System.Drawing.Size(1,1));
			if ( this.SampleTableDisplayStatisPB.Bounds.IntersectsWith( r) )
			{
				this.SampleTableDisplayStatisPB.Image = Properties.Resources.HideSampleTableHover;
			}
			else
			{
				this.SampleTableDisplayStatisPB.Image = Properties.Resources.HideSampleTable;
			}
			ProcessInfoInputLayout();
			// Rebuilding the rows also recalculates the height from the row count, which may
			// differ from the height saved before hiding.
			SetSampleTableRows((int)StartVialNUD.Value,(int)EndVialNUD.Value);
		}

        /// <summary>
        /// Turns the typed text into a typed value for each column, clamps it to its allowed range
        /// and records any problem in _DisplayError. The problem is shown later by
        /// OnSampleTableCellEndEdit. Columns not handled here keep the raw value.
        /// </summary>
        private void OnSampleTableCellParse(object sender, DataGridViewCellParsingEventArgs e)
		{
			_bIsParsing = true;
			DataGridViewColumn cItem= this.SampleTableDGV.Columns[e.ColumnIndex];
			String sError = null;

			// A null value or the style's NullValue passes through unchanged, so a cleared cell
			// stays empty.
			if (e.Value == null) { _bIsParsing = false; return; }
			if (e.Value==e.InheritedCellStyle.NullValue) { _bIsParsing = false; return; }
			// Injections must be an integer from 1 to 20. Typing 25 stores 20 with a range
			// message, and typing "abc" stores 1 with the parse exception's message.
			if (cItem == this.InjectionsColumn) // Parse Vial Injections
			{
				try
				{
					e.Value = Int32.Parse((String)e.Value.ToString());
					if ((int)e.Value<1) 
					{
						e.Value = 1;
						_DisplayError = new DataGridViewInputError(this.SampleTableDGV.GetCellDisplayRectangle(e.ColumnIndex,e.RowIndex,true),"Injections Range : 1 - 20");
					}
					if ((int)e.Value>20) 
					{
						e.Value = 20;
						_DisplayError = new DataGridViewInputError(this.SampleTableDGV.GetCellDisplayRectangle(e.ColumnIndex,e.RowIndex,true),"Injections Range : 1 - 20");
					}
				}
				catch (Exception ex)
				{
					// A parse failure stores a fallback value, and its message replaces any range
					// message at the end of the method.
					e.Value = 1;
					sError = ex.Message;
				}
			}
			else if (cItem == this.VolumnColumn) // Parse Columns
			{
				try
				{
					e.Value = Int32.Parse((String)e.Value.ToString());
					if ((int)e.Value<0) 
					{
						e.Value = 1;
						_DisplayError = new DataGridViewInputError(this.SampleTableDGV.GetCellDisplayRectangle(e.ColumnIndex,e.RowIndex,true),"Volumne Range : 0 - 5000");
						
					}
					if ((int)e.Value>5000) 
					{
						e.Value = 5000;
						_DisplayError = new DataGridViewInputError(this.SampleTableDGV.GetCellDisplayRectangle(e.ColumnIndex,e.RowIndex,true),"Volumne Range : 0 - 5000");
					}
				}
				catch (Exception ex)
				{
					e.Value = 1;
					sError = ex.Message;
				}
			}
			else if (cItem == this.SampleIDColumn) // Parse Columns
			{
				e.Value = ((String)e.Value.ToString());
			}
			else if (cItem == this.RuntimeColumn) // Parse Columns
			{
				try
				{
					// Runtime is a float from 0.25 to 10080. Typing 0.1 stores 0.25, and typing
					// 20000 stores 10080.
					e.Value =Single.Parse((String)e.Value.ToString());
					if ((Single)e.Value<0.25f) 
					{
						e.Value = 0.25f;
						_DisplayError = new DataGridViewInputError(this.SampleTableDGV.GetCellDisplayRectangle(e.ColumnIndex,e.RowIndex,true),"Runtime Range : 0.25 - 10080 min");
						
					}
					if ((Single)e.Value>10080f) 
					{
						e.Value = 10080f;
						_DisplayError = new DataGridViewInputError(this.SampleTableDGV.GetCellDisplayRectangle(e.ColumnIndex,e.RowIndex,true),"Runtime Range : 0.25 - 10080 min");
					}
				}
				catch (Exception ex)
				{
					e.Value = 1F;
					sError = ex.Message;
				}
			}


			else if (cItem == this.FactorColumn || cItem == this.WeightColumn || cItem == this.IntStdColumn ) // Parse Factor,Weight and IS
			{
				try
				{
					e.Value =Single.Parse((String)e.Value.ToString());
				}
				catch (Exception ex)
				{
					// Unparsable input falls back to 1 for Factor and to 0 for Weight and internal
					// standard.
					if (cItem == this.FactorColumn)
					{
						e.Value = 1F;
					}
					if (cItem == this.WeightColumn || cItem == this.IntStdColumn)
					{
						e.Value = 0F;
					}
					sError = ex.Message;
				}
			}
			else if (cItem == this.LevelColumn) // Parse Level
			{
				try
				{
					e.Value = Int32.Parse((String)e.Value.ToString());
					if ((int)e.Value<0) 
					{
						e.Value = 0;
						_DisplayError = new DataGridViewInputError(this.SampleTableDGV.GetCellDisplayRectangle(e.ColumnIndex,e.RowIndex,true),"Concentration Level Range : 0 - 999");
						
					}
					if ((int)e.Value>999) 
					{
						e.Value = 999;
						_DisplayError = new DataGridViewInputError(this.SampleTableDGV.GetCellDisplayRectangle(e.ColumnIndex,e.RowIndex,true),"Concentration Level : 0 - 999");
					}
				}
				catch (Exception ex)
				{
					e.Value = 1;
					sError = ex.Message;
				}
			}
			// A parse exception message takes the place of a range message, since it is assigned
			// last.
			if (sError != null) 
			{
				_DisplayError = new DataGridViewInputError(this.SampleTableDGV.GetCellDisplayRectangle(e.ColumnIndex,e.RowIndex,true),sError);
			}
			// Tells the grid to use e.Value as it is, instead of running its own parsing on the
			// text.
			e.ParsingApplied =true;
			_bIsParsing = false;
		}

		/// <summary>
		/// After each finished cell edit, shows any recorded parse error as a modal callout beside
		/// the cell, then raises Changed.
		/// </summary>
		private void OnSampleTableCellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			if (this._DisplayError != null)
			{
			
				_DisplayError.Show = true;
				this.SampleTableDGV.DrawCopyGrap = false;
				// The selection colour turns red while the dialog is open, and the saved colour is
				// restored afterwards.
				Color bc = this.SampleTableDGV.DefaultCellStyle.SelectionBackColor;
				this.SampleTableDGV.DefaultCellStyle.SelectionBackColor = Color.Red;
				this.SampleTableDGV.Invalidate();
				// Blocks until OK is pressed. The callout is placed at the cell's top-right corner
				// in screen coordinates, and while it is open the grid's Paint outlines the cell
				// in red.
				this._DisplayError.ShowErrorForm(this.SampleTableDGV,this.SampleTableDGV.PointToScreen(new Point(this._DisplayError.CellBounds.Right,this._DisplayError.CellBounds.Top)));
				this.SampleTableDGV.DrawCopyGrap  = true;
				this.SampleTableDGV.DefaultCellStyle.SelectionBackColor = bc;
				// Clearing the error stops the red outline on the next repaint, which the
				// Invalidate below forces.
				_DisplayError = null;
				this.SampleTableDGV.Invalidate();
			}
			if (Changed != null && this._bFireChangeTrigger)
			{
				Changed(this,null);
			}
		}

		

		/// <summary>
		/// Draws the red outline around the failing cell, only while its error dialog is showing.
		/// </summary>
		private void OnSampleTablePaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			if (this._DisplayError != null && this._DisplayError.Show)
			{
				g.DrawRectangle(System.Drawing.Pens.Red,_DisplayError.CellBounds);
			}
		}

        /// <summary>
        /// Delete or Backspace resets every selected cell to its style's NullValue, except cells in
        /// the Vial column; this path raises no Changed event.
        /// </summary>
        private void OnSampleTableKeyUp(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back))
            {
                /*
                 * resets the values where the deleted cells are
                 */
                foreach (DataGridViewCell Cell in this.SampleTableDGV.SelectedCells)
                {
                    if (this.SampleTableDGV.Columns[Cell.ColumnIndex] != this.VialColumn)
                    {
                        Cell.Value = Cell.Style.NullValue;
                    }
                }
            }
        }

		#region Public Properties ///////////////////////////////////////////////////////////
		/// <summary>
		/// Gets and sets general Sequence Data
		/// </summary>
		public SolbeVo.Sequence.AutosamplerSequence SequenceData
		{
			// Builds a new AutosamplerSequence from the current inputs and one AutosamplerVial per
			// grid row, in row order. Empty cells, or cells that cannot be cast to the expected
			// type, fall back to defaults: 1 injection, volume 10, runtime 0, empty sample ID,
			// factor 1, weight 0, internal standard 0, level 1 and empty info.
			get
			{
                AutosamplerVial av;
				SolbeVo.Sequence.AutosamplerSequence ret = new SolbeVo.Sequence.AutosamplerSequence();
				// Commits a pending cell edit, so the value being typed is included; this is
				// skipped while parsing is running.
				if (!_bIsParsing) this.SampleTableDGV.EndEdit(); // Commit Changes
				// general settings
				
				ret.CalibrationMode = (Byte)(this.CalibrationModeCB.SelectedItem as CalibrationCBItem).CalibrationMode;
				// A null FileName from the no-print entry passes through as a null report.
				ret.Report =  (this.ReportCB.SelectedItem as ReportCBItem).FileName;
				ret.Method = MethodCB.Method;
				ret.SummaryReport =  (this.SummaryReportCB.SelectedItem as ReportCBItem).FileName;
				ret.AdditionalOptions = (this.AdditionalCB.SelectedItem as AdditionalCBItem).AdditionalCalculation;
				
				
			


			
				for (int i = 0 ; i < this.SampleTableDGV.Rows.Count ; i++ )
				{
					av = new AutosamplerVial();
					// The Vial column always holds an int, so this cast has no fallback.
					av.VialNo = (int)(this.SampleTableDGV[VialColumn.Name,i].Value);
					// A cell holding the wrong type, such as the empty strings
					// InsertVialMenuItem_Click writes, fails the cast, and the catch stores the
					// default.
					try
					{
						if (this.SampleTableDGV[InjectionsColumn.Name,i].Value != null)
						{
							av.Injections = (int)(this.SampleTableDGV[InjectionsColumn.Name,i].Value);
						}
						else
						{
							av.Injections = 1;
						}
					}
					catch (Exception) {av.Injections = 1;}
					try
					{
						if (this.SampleTableDGV[VolumnColumn.Name,i].Value != null)
						{
							av.Volumne = (int)(this.SampleTableDGV[VolumnColumn.Name,i].Value);
						}
						else
						{
							av.Volumne = 10;
						}
					}
					catch (Exception) {av.Volumne= 10;}

					try
					{
						if (this.SampleTableDGV[RuntimeColumn.Name,i].Value != null)
						{
							av.Runtime = (Single)(this.SampleTableDGV[RuntimeColumn.Name,i].Value);
						}
						else
						{
							av.Runtime = 0F;
						}
					}
					catch (Exception) {av.Runtime= 0F;}



					try
					{
						if (this.SampleTableDGV[SampleIDColumn.Name,i].Value != null)
						{
							av.SampleID = (String)(this.SampleTableDGV[SampleIDColumn.Name,i].Value);
						}
						else
						{
							av.SampleID = "";
						}
					}
					catch (Exception) {av.SampleID = "";}
					try
					{
						if (this.SampleTableDGV[FactorColumn.Name,i].Value != null)
						{
							av.Factor = (float)(this.SampleTableDGV[FactorColumn.Name,i].Value);
						}
						else
						{
							av.Factor = 1f;
						}
					}
					catch (Exception) {av.Factor= 1f ;}
					try
					{
						if (this.SampleTableDGV[WeightColumn.Name,i].Value != null)
						{
							av.Weight = (float)(this.SampleTableDGV[WeightColumn.Name,i].Value);
						}
						else
						{
							av.Weight = 0f;
						}
					}
					catch (Exception) {}
					try
					{
						if (this.SampleTableDGV[IntStdColumn.Name,i].Value != null)
						{
							av.IntStd = (float)(this.SampleTableDGV[IntStdColumn.Name,i].Value);
						}
						else
						{
							av.IntStd = 0f;
						}
					}
					catch (Exception) {av.IntStd = 0f ;}
					try
					{
						if (this.SampleTableDGV[LevelColumn.Name,i].Value != null)
						{
							av.ConcentrationLevel = (int)(this.SampleTableDGV[LevelColumn.Name,i].Value);
						}
						else
						{
							av.ConcentrationLevel = 1;
						}
					}
					catch (Exception) {av.ConcentrationLevel = 1  ;}
					try
					{
						if (this.SampleTableDGV[InfoColumn.Name,i].Value != null)
						{
							av.Info = (String)(this.SampleTableDGV[InfoColumn.Name,i].Value);
						}
						else
						{
							av.Info = "" ;
						}
					}
					catch (Exception) {av.Info = "" ;}

					// Adds one vial entry per grid row, so the vial count equals the range length.
					ret.Vials.Add(av);
				}
				return ret;
			}

			// Loads a stored sequence part. Setting the range fires OnVialRangeChanged, which
			// rebuilds the rows and raises Changed. The selector boxes are then matched by value,
			// and the vial values are written into the rows their vial numbers map to.
			set
			{
				// Start is set before end. If the new start is above the current end, end is first
				// raised to the start, then set to LastVial. Values outside 1 to 999 make the
				// NumericUpDown throw.
				this.StartVialNUD.Value = value.FirstVial;
				this.EndVialNUD.Value = value.LastVial;
				MethodCB.Method = value.Method;
				// Calibration and additional options are matched by value; if nothing matches, the
				// current selection stays.
				for (int i = 0 ; i < this.CalibrationModeCB.Items.Count ; i ++ ) 
				{
					if (CalibrationModeCB.Items[i] is CalibrationCBItem && (CalibrationModeCB.Items[i] as CalibrationCBItem).CalibrationMode ==  value.CalibrationMode)
					{
						this.CalibrationModeCB.SelectedItem = CalibrationModeCB.Items[i] as CalibrationCBItem;
						break;
					}
				}
				for (int i = 0; i < AdditionalCB.Items.Count; i++)
				{
					if (AdditionalCB.Items[i] is AdditionalCBItem && (AdditionalCB.Items[i] as AdditionalCBItem).AdditionalCalculation == value.AdditionalOptions)
					{
						AdditionalCB.SelectedItem = AdditionalCB.Items[i] as AdditionalCBItem;
						break;
					}
				}


                // Report files are matched by full path; a report not found among the templates is
                // added as a new entry and selected, so a stored choice is never lost.
                ReportCBItem rcb = null;
				for (int i = 0 ; i < this.ReportCB.Items.Count ; i ++ ) 
				{
					if (ReportCB.Items[i] is ReportCBItem && (ReportCB.Items[i] as ReportCBItem).FileName == ((BasicSequence)value).Report)
					{
                        ReportCB.SelectedItem = ReportCB.Items[i];
						rcb =ReportCB.Items[i] as ReportCBItem;
						break;
					}
				}
				if (rcb == null)
				{
					rcb = new ReportCBItem(((BasicSequence)value).Report);
					ReportCB.Items.Add(rcb);
					ReportCB.SelectedItem = rcb;
				}
				// The same lookup, repeated for the summary report box.
				rcb = null;
				for (int i = 0 ; i < this.SummaryReportCB.Items.Count ; i ++ ) 
				{
					if (SummaryReportCB.Items[i] is ReportCBItem && (SummaryReportCB.Items[i] as ReportCBItem).FileName == value.SummaryReport)
					{
						SummaryReportCB.SelectedItem = SummaryReportCB.Items[i];
						rcb =SummaryReportCB.Items[i] as ReportCBItem;
						break;
					}
				}
				if (rcb == null)
				{
					rcb = new ReportCBItem(value.SummaryReport);
					SummaryReportCB.Items.Add(rcb);
					SummaryReportCB.SelectedItem = rcb;
				}
				



				// The row index is VialNo minus FirstVial: with FirstVial 5, vial 7 goes to row 2.
				// Vials before the first vial, or past the last row, are skipped.
				for (int i = 0 ; i < value.Vials.Count;i ++ )
				{
					if ( (value.Vials[i].VialNo - value.FirstVial) >= 0 && (value.Vials[i].VialNo - value.FirstVial) < this.SampleTableDGV.RowCount) // Hide Entries located in front of start row
					{

						this.SampleTableDGV[InjectionsColumn.Name,value.Vials[i].VialNo-value.FirstVial  ].Value = value.Vials[i].Injections;
						this.SampleTableDGV[VolumnColumn.Name,value.Vials[i].VialNo-value.FirstVial  ].Value = (int)value.Vials[i].Volumne;
						this.SampleTableDGV[RuntimeColumn.Name,value.Vials[i].VialNo-value.FirstVial  ].Value = (Single)value.Vials[i].Runtime;
						this.SampleTableDGV[SampleIDColumn.Name,value.Vials[i].VialNo-value.FirstVial  ].Value = value.Vials[i].SampleID ;
						this.SampleTableDGV[FactorColumn.Name,value.Vials[i].VialNo-value.FirstVial  ].Value = (float)value.Vials[i].Factor;
						this.SampleTableDGV[WeightColumn.Name,value.Vials[i].VialNo-value.FirstVial  ].Value = (float)value.Vials[i].Weight;
						this.SampleTableDGV[IntStdColumn.Name,value.Vials[i].VialNo-value.FirstVial  ].Value = (float)value.Vials[i].IntStd;
						this.SampleTableDGV[LevelColumn.Name,value.Vials[i].VialNo-value.FirstVial  ].Value = value.Vials[i].ConcentrationLevel;
						this.SampleTableDGV[InfoColumn.Name,value.Vials[i].VialNo-value.FirstVial  ].Value = value.Vials[i].Info ;

					}
				}
			}
		}

		/// <summary>
		/// Defines the Sequence Editors current working directory
		/// </summary>
		public String DataDirectory
		{
			// Passes the working directory to the method combo box; null is ignored.
			set
			{
				if (value != null) this.MethodCB.SetDirectory(value);
			}
		}
		#endregion

		/// <summary>
		/// Asks subscribers to open the method now selected in the combo box.
		/// </summary>
		private void OnOpenPreviewMethod(object sender, System.EventArgs e)
		{
			if ( OnOpenMethod != null ) OnOpenMethod ( this,MethodCB.Method);
		}

		/// <summary>
		/// Returns the localised "Vial &lt;start&gt; To &lt;end&gt;" text for this part.
		/// </summary>
		public override String ToString()
		{
			return Properties.Resources.Vial + " " + StartVialNUD.Value.ToString() +" " + Properties.Resources.To +" " + EndVialNUD.Value.ToString();
		}

		/// <summary>
		/// Fires only on a committed user choice in the report box, not on programmatic selection.
		/// The summary report box has no such handler.
		/// </summary>
		private void OnReportSelectionChangeCommitted(object sender, System.EventArgs e)
		{
			if (Changed != null &&this._bFireChangeTrigger)
			{
				Changed(this,null);
			}
		}

		/// <summary>
		/// A Method that will inform the sequence about the current working directory
		/// </summary>
		/// <param name="cfg">The main configuration file</param>
		public void SetConfiguration(RALRONEX.ConfigFileReader cfg) 
		{
			// Hands the configuration through to the method combo box.
			MethodCB.SetConfiguration(cfg);
		}

		private void SampleTableDGV_OnPasteStart(object sender, EventArgs e)
		{
			this._bFireChangeTrigger = false;
		}

		private void SampleTableDGV_OnPasteEnd(object sender, EventArgs e)
		{
			this._bFireChangeTrigger = true;
			// Drops any parse error left by pasted cells, so a paste opens no error dialogs, then
			// raises one Changed for the whole paste.
			this._DisplayError= null;
			if (Changed != null && this._bFireChangeTrigger)
			{
				Changed(this,null);
			}
		}

		
		/// <summary>
		/// Copy and paste run through the grid's own clipboard routines.
		/// </summary>
		private void copyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SampleTableDGV.DoCopy();
		}

		private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SampleTableDGV.DoPaste();
		}

		/// <summary>
		/// Removes the selected rows' data by shifting the values of later rows up, then shortens
		/// the range by the number of rows removed.
		/// </summary>
		private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Collects each selected row index once, however many cells of that row are selected,
			// then sorts them.
			List<Int32> Rows = new List<Int32>();
			for (int i = 0 ; i < this.SampleTableDGV.SelectedCells.Count; i ++ )
			{
				if (! Rows.Contains(this.SampleTableDGV.SelectedCells[i].RowIndex)) Rows.Add(this.SampleTableDGV.SelectedCells[i].RowIndex);
			}
			Rows.Sort();
			if (Rows.Count > 0)
			{
				// For example, with vials 1 to 5 and rows 1 and 2 selected, the count is 2: row 1
				// takes row 3's values, row 2 takes row 4's, and rows 3 and 4 stay unchanged.
				// Column 0, the vial number, is never copied.
				for (int r = Rows[0] ; r < this.SampleTableDGV.Rows.Count ; r ++ )
				{
					if (r +Rows.Count < this.SampleTableDGV.Rows.Count)
					{
						for (int c = 1 ; c < this.SampleTableDGV.Columns.Count ; c ++ )
						{
							this.SampleTableDGV[c,r].Value = this.SampleTableDGV[c,r+Rows.Count].Value;
							this.SampleTableDGV.Rows[r].Tag = this.SampleTableDGV.Rows[r+Rows.Count].Tag;
						}
					}
				}
				// Lowering the end vial fires OnVialRangeChanged. The rebuild keeps values by vial
				// number, so the shifted values stay and the trailing rows are dropped. In the
				// example, end goes from 5 to 3, and vials 1 to 3 then hold the old values of 1, 4
				// and 5. End never goes below the box minimum.
				this.EndVialNUD.Value = Math.Max(this.EndVialNUD.Value - Rows.Count, this.EndVialNUD.Minimum);
			}
		}

		/// <summary>
		/// Inserts an empty vial at the first selected cell's row by extending the range by one and
		/// shifting later values down.
		/// </summary>
		private void InsertVialMenuItem_Click(object sender, System.EventArgs e)
		{
			if (this.SampleTableDGV.SelectedCells.Count > 0)
			{
				int Row =this.SampleTableDGV.SelectedCells[0].RowIndex;
				// This fires OnVialRangeChanged, which rebuilds the grid with one more row at the
				// end, before any values are shifted.
				this.EndVialNUD.Value ++;
				// Works from the last row upwards, so no value is overwritten before it is copied.
				// With vials 1 to 3 and row 1 selected, the range becomes 1 to 4, row 3 takes row
				// 2's values and row 2 takes row 1's.
				for (int r = this.SampleTableDGV.Rows.Count-1 ; r > Row ; r -- )
				{
					
						for (int c = 1 ; c < this.SampleTableDGV.Columns.Count ; c ++ )
						{
							this.SampleTableDGV[c,r].Value = this.SampleTableDGV[c,r-1].Value;
						}
					
				}
				// The selected row's data columns are blanked with empty strings, and the Vial
				// column keeps its number.
				for (int c = 1 ; c < this.SampleTableDGV.Columns.Count ; c ++ )
				{
					this.SampleTableDGV[c,Row].Value = "";
				}
			}
		}
    }
}
