/*
 * Implements a toolbar control with five image check boxes that act as mutually exclusive modes,
 * plus Delete All, Undo and Redo push buttons, and turns clicks on them into public events. Each
 * check box click raises its own event with an InregrationParameterEventArgs flag and then clears
 * the other four boxes. The push buttons pass on the click's plain EventArgs and then clear every
 * box. Pressing Escape while one of four mode boxes has focus raises a cancel event for each
 * checked mode before clearing all boxes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ChrReprocess2
{
	public class IntegrationToolBarManual : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Each event is raised only if it has a subscriber, so a toolbar with no handlers still
        /// updates its boxes.
        /// </summary>
        public event EventHandler NewBaseline;
        public event EventHandler NewLot;
        public event EventHandler NewExpSkim;
        public event EventHandler NewTanSkim;
        public event EventHandler DeleteCurrentSelection;
        public event EventHandler DeleteAll;
        public event EventHandler Undo;
        public event EventHandler Redo;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button RedoButt;
		private System.Windows.Forms.Button UndoButt;
		private System.Windows.Forms.Button DelAllButt;
		private System.Windows.Forms.CheckBox BaselineCB;
		private System.Windows.Forms.CheckBox LotCB;
		private System.Windows.Forms.CheckBox ExpSkimCB;
		private System.Windows.Forms.CheckBox TanSkimCB;
		private System.Windows.Forms.CheckBox DeleleteSelectionCB;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        public IntegrationToolBarManual()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Setting Checked from code does not raise Click, so this clears the toolbar without
		/// raising any events.
		/// </summary>
		public void UncheckAllButtons() {
			this.BaselineCB.Checked = false;
			this.LotCB.Checked = false;
			this.ExpSkimCB.Checked = false;
			this.TanSkimCB.Checked = false;
			this.DeleleteSelectionCB.Checked = false;
		}

		/// <summary>
		/// With the default AutoCheck the box has already toggled when Click fires, so Cancel is
		/// true exactly when this click left the box unchecked.
		/// </summary>
		private void NewBaselineButt_Click(object sender, System.EventArgs e)
		{
		
			if (NewBaseline != null) {
				NewBaseline(sender,new InregrationParameterEventArgs(!BaselineCB.Checked));
			}
			// The other modes are cleared after the event is raised, without raising their events,
			// which keeps at most one mode box checked.
			LotCB.Checked = false;
			ExpSkimCB.Checked = false;
			TanSkimCB.Checked = false;
			DeleleteSelectionCB.Checked = false;
		}

		private void NewLotButt_Click(object sender, System.EventArgs e)
		{
			if (NewLot != null) {
				NewLot(sender,new InregrationParameterEventArgs(!LotCB.Checked));			
			}
			BaselineCB.Checked = false;
			ExpSkimCB.Checked = false;
			TanSkimCB.Checked = false;
			DeleleteSelectionCB.Checked = false;
		}

		private void NewExpSkimButt_Click(object sender, System.EventArgs e)
		{
			if (NewExpSkim != null) {
				NewExpSkim(sender,new InregrationParameterEventArgs(!ExpSkimCB.Checked));			
			}
			BaselineCB.Checked = false;
			LotCB.Checked = false;
			TanSkimCB.Checked = false;
			DeleleteSelectionCB.Checked = false;
		}

		private void NewTanSkimButt_Click(object sender, System.EventArgs e)
		{
			if (NewTanSkim != null) {
				NewTanSkim(sender,new InregrationParameterEventArgs(!TanSkimCB.Checked));			
			}
			BaselineCB.Checked = false;
			LotCB.Checked = false;
			ExpSkimCB.Checked = false;
			DeleleteSelectionCB.Checked = false;
		}

		private void DelCurSelButt_Click(object sender, System.EventArgs e)
		{
			if (DeleteCurrentSelection != null) {
				DeleteCurrentSelection(sender,new InregrationParameterEventArgs(!DeleleteSelectionCB.Checked));			
			}
			BaselineCB.Checked = false;
			LotCB.Checked = false;
			ExpSkimCB.Checked = false;
			TanSkimCB.Checked = false;
		}

		/// <summary>
		/// Unlike the mode handlers, this handler and the Undo and Redo handlers forward the
		/// original EventArgs, so their subscribers must not cast the argument to
		/// InregrationParameterEventArgs.
		/// </summary>
		private void DelAllButt_Click(object sender, System.EventArgs e)
		{
			if (DeleteAll != null) {
				DeleteAll(sender,e);			
			}
			this.UncheckAllButtons();
		}

		private void UndoButt_Click(object sender, System.EventArgs e)
		{
			if (Undo != null) {
				Undo(sender,e);			
			}
			this.UncheckAllButtons();
		}

		private void RedoButt_Click(object sender, System.EventArgs e)
		{
			if (Redo != null) {
				Redo(sender,e);			
			}
			this.UncheckAllButtons();
		}

		/// <summary>
		/// Wired to PreviewKeyDown on the Baseline, Lot, ExpSkim and TanSkim boxes only, so Escape
		/// does nothing while the delete-selection box has focus.
		/// </summary>
		public void OnFunctionButtonKeyDown(object sender,PreviewKeyDownEventArgs e)
		{

			if (e.KeyCode == Keys.Escape) {
				if (BaselineCB.Checked) {
					// We need to unflag the selection. This means send another newBaseline
					// event
					if (NewBaseline != null) {
						// Checked is true inside this branch, so the handler receives Cancel true,
						// the same flag a click that unchecks the box would send.
						NewBaseline(sender,new InregrationParameterEventArgs(BaselineCB.Checked));
					}
				}
				if (LotCB.Checked) {
					if (NewLot != null) {
						NewLot(sender,new InregrationParameterEventArgs(LotCB.Checked));
					}
				}
				if (ExpSkimCB.Checked) {
					if (NewExpSkim != null) {
						NewExpSkim(sender,new InregrationParameterEventArgs(ExpSkimCB.Checked));
					}
				}
				if (TanSkimCB.Checked) {
					if (NewTanSkim != null) {
						NewTanSkim(sender,new InregrationParameterEventArgs(TanSkimCB.Checked));
					}
				}

				// Clearing happens after every event has been raised, because each test above
				// reads the current Checked state.
				BaselineCB.Checked = false;
				LotCB.Checked = false;
				ExpSkimCB.Checked = false;
				TanSkimCB.Checked = false;
				DeleleteSelectionCB.Checked = false;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IntegrationToolBarManual));
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.DeleleteSelectionCB = new System.Windows.Forms.CheckBox();
			this.TanSkimCB = new System.Windows.Forms.CheckBox();
			this.ExpSkimCB = new System.Windows.Forms.CheckBox();
			this.LotCB = new System.Windows.Forms.CheckBox();
			this.BaselineCB = new System.Windows.Forms.CheckBox();
			this.RedoButt = new System.Windows.Forms.Button();
			this.UndoButt = new System.Windows.Forms.Button();
			this.DelAllButt = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label8
			// 
			this.label8.AccessibleDescription = null;
			this.label8.AccessibleName = null;
			resources.ApplyResources(this.label8, "label8");
			this.label8.Font = null;
			this.label8.Name = "label8";
			// 
			// label7
			// 
			this.label7.AccessibleDescription = null;
			this.label7.AccessibleName = null;
			resources.ApplyResources(this.label7, "label7");
			this.label7.Font = null;
			this.label7.Name = "label7";
			// 
			// label6
			// 
			this.label6.AccessibleDescription = null;
			this.label6.AccessibleName = null;
			resources.ApplyResources(this.label6, "label6");
			this.label6.Font = null;
			this.label6.Name = "label6";
			// 
			// label5
			// 
			this.label5.AccessibleDescription = null;
			this.label5.AccessibleName = null;
			resources.ApplyResources(this.label5, "label5");
			this.label5.Font = null;
			this.label5.Name = "label5";
			// 
			// label2
			// 
			this.label2.AccessibleDescription = null;
			this.label2.AccessibleName = null;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Font = null;
			this.label2.Name = "label2";
			// 
			// label4
			// 
			this.label4.AccessibleDescription = null;
			this.label4.AccessibleName = null;
			resources.ApplyResources(this.label4, "label4");
			this.label4.Font = null;
			this.label4.Name = "label4";
			// 
			// label3
			// 
			this.label3.AccessibleDescription = null;
			this.label3.AccessibleName = null;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Font = null;
			this.label3.Name = "label3";
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Font = null;
			this.label1.Name = "label1";
			// 
			// DeleleteSelectionCB
			// 
			this.DeleleteSelectionCB.AccessibleDescription = null;
			this.DeleleteSelectionCB.AccessibleName = null;
			resources.ApplyResources(this.DeleleteSelectionCB, "DeleleteSelectionCB");
			this.DeleleteSelectionCB.BackgroundImage = null;
			this.DeleleteSelectionCB.Font = null;
			this.DeleleteSelectionCB.Image = global::ChrReprocess2.Properties.Resources.DeleteSelection;
			this.DeleleteSelectionCB.Name = "DeleleteSelectionCB";
			this.DeleleteSelectionCB.UseVisualStyleBackColor = true;
			this.DeleleteSelectionCB.Click += new System.EventHandler(this.DelCurSelButt_Click);
			// 
			// TanSkimCB
			// 
			this.TanSkimCB.AccessibleDescription = null;
			this.TanSkimCB.AccessibleName = null;
			resources.ApplyResources(this.TanSkimCB, "TanSkimCB");
			this.TanSkimCB.BackgroundImage = null;
			this.TanSkimCB.Font = null;
			this.TanSkimCB.Image = global::ChrReprocess2.Properties.Resources.TanSkim;
			this.TanSkimCB.Name = "TanSkimCB";
			this.TanSkimCB.UseVisualStyleBackColor = true;
			this.TanSkimCB.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.OnFunctionButtonKeyDown);
			this.TanSkimCB.Click += new System.EventHandler(this.NewTanSkimButt_Click);
			// 
			// ExpSkimCB
			// 
			this.ExpSkimCB.AccessibleDescription = null;
			this.ExpSkimCB.AccessibleName = null;
			resources.ApplyResources(this.ExpSkimCB, "ExpSkimCB");
			this.ExpSkimCB.BackgroundImage = null;
			this.ExpSkimCB.Font = null;
			this.ExpSkimCB.Image = global::ChrReprocess2.Properties.Resources.ExpSkim;
			this.ExpSkimCB.Name = "ExpSkimCB";
			this.ExpSkimCB.UseVisualStyleBackColor = true;
			this.ExpSkimCB.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.OnFunctionButtonKeyDown);
			this.ExpSkimCB.Click += new System.EventHandler(this.NewExpSkimButt_Click);
			// 
			// LotCB
			// 
			this.LotCB.AccessibleDescription = null;
			this.LotCB.AccessibleName = null;
			resources.ApplyResources(this.LotCB, "LotCB");
			this.LotCB.BackgroundImage = null;
			this.LotCB.Font = null;
			this.LotCB.Image = global::ChrReprocess2.Properties.Resources.Lot;
			this.LotCB.Name = "LotCB";
			this.LotCB.UseVisualStyleBackColor = true;
			this.LotCB.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.OnFunctionButtonKeyDown);
			this.LotCB.Click += new System.EventHandler(this.NewLotButt_Click);
			// 
			// BaselineCB
			// 
			this.BaselineCB.AccessibleDescription = null;
			this.BaselineCB.AccessibleName = null;
			resources.ApplyResources(this.BaselineCB, "BaselineCB");
			this.BaselineCB.BackgroundImage = null;
			this.BaselineCB.Font = null;
			this.BaselineCB.Image = global::ChrReprocess2.Properties.Resources.Baseline;
			this.BaselineCB.Name = "BaselineCB";
			this.BaselineCB.UseVisualStyleBackColor = true;
			this.BaselineCB.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.OnFunctionButtonKeyDown);
			this.BaselineCB.Click += new System.EventHandler(this.NewBaselineButt_Click);
			// 
			// RedoButt
			// 
			this.RedoButt.AccessibleDescription = null;
			this.RedoButt.AccessibleName = null;
			resources.ApplyResources(this.RedoButt, "RedoButt");
			this.RedoButt.BackgroundImage = null;
			this.RedoButt.Font = null;
			this.RedoButt.Image = global::ChrReprocess2.Properties.Resources.Redo;
			this.RedoButt.Name = "RedoButt";
			this.RedoButt.UseVisualStyleBackColor = true;
			this.RedoButt.Click += new System.EventHandler(this.RedoButt_Click);
			// 
			// UndoButt
			// 
			this.UndoButt.AccessibleDescription = null;
			this.UndoButt.AccessibleName = null;
			resources.ApplyResources(this.UndoButt, "UndoButt");
			this.UndoButt.BackgroundImage = null;
			this.UndoButt.Font = null;
			this.UndoButt.Image = global::ChrReprocess2.Properties.Resources.Undo;
			this.UndoButt.Name = "UndoButt";
			this.UndoButt.UseVisualStyleBackColor = true;
			this.UndoButt.Click += new System.EventHandler(this.UndoButt_Click);
			// 
			// DelAllButt
			// 
			this.DelAllButt.AccessibleDescription = null;
			this.DelAllButt.AccessibleName = null;
			resources.ApplyResources(this.DelAllButt, "DelAllButt");
			this.DelAllButt.BackgroundImage = null;
			this.DelAllButt.Font = null;
			this.DelAllButt.Image = global::ChrReprocess2.Properties.Resources.DeleteAll;
			this.DelAllButt.Name = "DelAllButt";
			this.DelAllButt.UseVisualStyleBackColor = true;
			this.DelAllButt.Click += new System.EventHandler(this.DelAllButt_Click);
			// 
			// IntegrationToolBarManual
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.DeleleteSelectionCB);
			this.Controls.Add(this.TanSkimCB);
			this.Controls.Add(this.ExpSkimCB);
			this.Controls.Add(this.LotCB);
			this.Controls.Add(this.BaselineCB);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.RedoButt);
			this.Controls.Add(this.UndoButt);
			this.Controls.Add(this.DelAllButt);
			this.Font = null;
			this.Name = "IntegrationToolBarManual";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}

	/// <summary>
	/// Carries one read-only flag fixed at construction; Cancel is true when the selected mode is
	/// being switched off.
	/// </summary>
	public class InregrationParameterEventArgs : EventArgs {
		public InregrationParameterEventArgs(bool bCancel)
		{
			_bCancel = bCancel;
		}

		public bool Cancel {
			get { return _bCancel;}
		}

		private bool _bCancel;

	}
}
