/*
 * Hosts an LCProcControl inside the LCFrame panel and keeps the list of LCProcedure entries that
 * the control edits. The constructor gives the child the same list instance and subscribes to its
 * change event. The change handler refills that list in place. Setting TimeTable or calling the
 * ref overload replaces the list reference, pushes it to the child and repaints it. Reading
 * TimeTable first calls EndEdit on the child.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

using RALRONEX;
using SolbeVo.Method;

namespace LorsaRia {
	public class LCProcedurePage2 : UserControl {
		public LCProcedurePage2(ConfigFileReader Instrument) {
			InitializeComponent();
			
			LCTable = new List<LCProcedure>();
			this.Instrument = Instrument;
			_LCDisplay = new LCProcControl(Instrument);
			
			_LCDisplay.OnLCProcedureChanged += new LCProcControl.LCProcedureChanged(
				_LCDisplay_OnLCProcedureChanged
				);
			_LCDisplay.BorderStyle = BorderStyle.FixedSingle;
			_LCDisplay.Dock = DockStyle.Fill;
			_LCDisplay.LCTable = LCTable;
			
			LCFrame.Controls.Add( _LCDisplay);
		}

		/// <summary>
		/// Clears and refills the existing list, marking each entry as used, so the reference the
		/// child holds stays the same.
		/// </summary>
		void _LCDisplay_OnLCProcedureChanged(List<LCProcedure> LC) {
			LCTable.Clear();

			foreach (LCProcedure lc in LC) {
				lc.IsLineUsed = true;
				LCTable.Add(lc);
			}
		}

		public List<LCProcedure> TimeTable {
			get {
				return UpdateLCTable();
			}
			set {
				LCTable = value;
				RefreshLCProcedureData();
			}
		}

		public void RefreshLCProcedureData( ref List<LCProcedure> LCTable ) {
			this.LCTable = LCTable;
			RefreshLCProcedureData();
		}

		private void RefreshLCProcedureData() {
			_LCDisplay.LCTable = LCTable;
			// Passing true also invalidates the child's own child controls.
			_LCDisplay.Invalidate(true);
		}

		public bool ReprocessView {
			get {
				// The value is stored inverted: setting true stores false, and the getter negates
				// it back to true.
				return !bReprocessView;
			}
			set {
				bReprocessView = !value;
				_LCDisplay.SetReprocessView();
			}
		}

		public void SetPermission(bool bCanEditTimeTable) {
			_LCDisplay.Enabled = bCanEditTimeTable;
		}

		public List<LCProcedure> UpdateLCTable() {
			_LCDisplay.EndEdit();
			return LCTable;
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		private void OnPaint(object sender, PaintEventArgs e) {
			try {
				// Draws a separator at the label's vertical middle plus one pixel, from 3 pixels
				// right of the label to the panel's right edge; any drawing exception is ignored.
				MethodCtrl.DrawSeperator(e.Graphics, 
					TimeTableLBL.Top + TimeTableLBL.Height / 2 + 1,
					TimeTableLBL.Right + 3, LCFrame.Right
				);
			} catch(Exception) {
			}
		}

		private System.Collections.Generic.List<LCProcedure> LCTable;
		private ConfigFileReader Instrument;
		private bool bReprocessView;

		private LCProcControl _LCDisplay;

		private IContainer components;
		private Panel LCFrame;
		internal Label TimeTableLBL;

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LCProcedurePage2));
			this.LCFrame = new System.Windows.Forms.Panel();
			this.TimeTableLBL = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// LCFrame
			// 
			resources.ApplyResources(this.LCFrame, "LCFrame");
			this.LCFrame.Name = "LCFrame";
			// 
			// TimeTableLBL
			// 
			resources.ApplyResources(this.TimeTableLBL, "TimeTableLBL");
			this.TimeTableLBL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(111)))), ((int)(((byte)(179)))));
			this.TimeTableLBL.Name = "TimeTableLBL";
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.TimeTableLBL);
			this.Controls.Add(this.LCFrame);
			this.DoubleBuffered = true;
			this.Name = "LCProcedurePage2";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

	}
} 
