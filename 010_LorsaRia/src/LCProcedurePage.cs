/*
 * Hosts an LCProcControl filling a group box and keeps it in step with a list of LCProcedure rows
 * shared with the caller. When the control reports a changed procedure, the shared list is cleared
 * and refilled in place, so the caller's reference sees the new rows. RefreshLCProcedureData swaps
 * in another list and repaints, and UpdateLCTable ends any edit in progress before returning the
 * list.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic ;
using SolbeVo.Method;

namespace LorsaRia
{
	/// <summary>
	/// Summary description for LCProcedurePage.
	/// </summary>
	public class LCProcedurePage : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        internal System.Windows.Forms.GroupBox LCFrame;      
		
		// table from main form the information contains since the start of ChromCenter
		private List <LCProcedure> LCTable;
		private RALRONEX.ConfigFileReader Instrument;	//device dependant parameter
		private bool bReprocessView;

        private LCProcControl _LCDisplay;
        private System.Resources.ResourceManager rm;
      
		public LCProcedurePage(ref List <LCProcedure> LCTable, RALRONEX.ConfigFileReader Instrument)
		{			
			InitializeComponent();

            rm = new System.Resources.ResourceManager("LorsaRia.Strings.Strings", typeof(LCProcedurePage).Assembly);
           
            // Keeps the caller's list object itself; it is changed in place later, never copied.
            this.LCTable = LCTable;
            this.Instrument = Instrument;
            _LCDisplay = new LCProcControl(Instrument);
            _LCDisplay.OnLCProcedureChanged += new LCProcControl.LCProcedureChanged(_LCDisplay_OnLCProcedureChanged);
            _LCDisplay.BorderStyle = BorderStyle.FixedSingle;
            _LCDisplay.Dock = DockStyle.Fill;
            _LCDisplay.LCTable = LCTable;
            LCFrame.Controls.Add(_LCDisplay);
		} 

        #region events

        /// <summary>
        /// Every row taken from the control is marked as used before it goes into the shared list.
        /// </summary>
        private void _LCDisplay_OnLCProcedureChanged(List<LCProcedure> LC)
        {
            this.LCTable.Clear();
            foreach (LCProcedure lcp in LC)
            {
                lcp.IsLineUsed = true;
                LCTable.Add(lcp);
            }
        }

        #endregion events
        #region public functions
        /// <summary>
		/// refresh the LC procedure page only, no need to refresh all pages again
		/// </summary>
		public void RefreshLCProcedureData (ref List<LCProcedure> LCTable)
		{
            // Replaces the stored list, so later changes reported by the control go into this new
            // list.
            this.LCTable = LCTable;
            RefreshLCProcedureData();
		}
        private void RefreshLCProcedureData()
        {
            _LCDisplay.LCTable = LCTable;
            // Passing true repaints the display's child controls as well.
            _LCDisplay.Invalidate(true);
        }
        #endregion public functions

        #region Properties
        /// <summary>
        /// The flag is stored negated and negated again on read, so after a set the getter returns
        /// the value that was set.
        /// </summary>
        public bool ReprocessView
		{
            get
            {
                return !bReprocessView;
            }
            set
            {
                bReprocessView = !value;
                _LCDisplay.SetReprocessView ();
            }
        }

        public List<LCProcedure> UpdateLCTable()
        {
            // Ends any editing in progress in the control before the list is returned.
            _LCDisplay.EndEdit();
            return LCTable;
        }
        #endregion Properties

        #region Vom Designer erzeugter Code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Frees the designer components only on an explicit dispose.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LCProcedurePage));
            this.LCFrame = new System.Windows.Forms.GroupBox();
            this.SuspendLayout();
            // 
            // LCFrame
            // 
            resources.ApplyResources(this.LCFrame, "LCFrame");
            this.LCFrame.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.LCFrame.Name = "LCFrame";
            this.LCFrame.TabStop = false;
            // 
            // LCProcedurePage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LCFrame);
            this.Name = "LCProcedurePage";
            this.ResumeLayout(false);

        }
			#endregion Vom Designer erzeugter Code
		}
	}
