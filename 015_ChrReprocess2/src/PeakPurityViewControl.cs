/*
 * Shows the entries of a peak purity file as a vertical, scrolling stack of entry controls, and
 * keeps the file in step when the user deletes one. LoadPeakPurity fills the container from disk
 * and builds one PeakPurityEntryControl per entry, each wired to the delete handler. That handler
 * removes both the control and the entry, then writes the container back to the path remembered at
 * load. Load errors and save errors are shown in a message box rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using ZedGraph;
using SolbeVo.PeakPurity;
using SolbeVo.DADContainer;
using SolbeVo;

namespace ChrReprocess2
{
    public class PeakPurityViewControl
        : UserControl
    {
        #region Class member
        /// <summary>
        /// Created once in the constructor and shared by loading, deleting and the PeakPurity
        /// property, so callers see every entry removal.
        /// </summary>
        private PeakPurityContainer _PeakPurity;

        /// <summary>
        /// Assigned before the load is attempted, so it holds the path even when loading fails;
        /// while it is null the delete handler skips saving.
        /// </summary>
        private string _LoadedFile;

        private IContainer components;

        private FlowLayoutPanel PeakPurityViewFLP;
        #endregion
        #region Local resource manager
        /// <summary>
        /// Supplies the localized message prefixes that the error boxes put in front of the
        /// exception text.
        /// </summary>
        System.Resources.ResourceManager rm = new System.Resources.ResourceManager(@"ChrReprocess2.Strings.Strings", typeof(ChrReprocess2.FileViewControl).Assembly);
        #endregion
        public PeakPurityViewControl()
        {
            InitializeComponent();
            this._PeakPurity = new PeakPurityContainer();
        }
        
        /// <summary>
        /// An exception from Load or from building any entry control ends the loop; controls added
        /// before it stay in the panel and the error is shown, not rethrown.
        /// </summary>
        public void LoadPeakPurity(String FileName,DADFile DADData)
        {
            this._LoadedFile = FileName;
            try
            {
                this._PeakPurity.Load(FileName);
                PeakPurityEntryControl tmpControl;
                foreach (PeakPurityEntry ppe in this._PeakPurity._PeakPurityData)
                {
                   tmpControl= new PeakPurityEntryControl(ppe,DADData);
                   tmpControl.OnDeleteMe += new PeakPurityEntryControl.DeleteMe(tmpControl_OnDeleteMe);
                    this.PeakPurityViewFLP.Controls.Add(tmpControl);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(rm.GetString("PeakPuriyViewCantLoad") + ex.Message, "ChrReprocess", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The entry is removed from the container's list before Save, so the rewritten file no
        /// longer holds it; removal matches on the entry object the event passed in.
        /// </summary>
        void tmpControl_OnDeleteMe(PeakPurityEntryControl sender,PeakPurityEntry ppe)
        {
            this.PeakPurityViewFLP.Controls.Remove(sender);
            this._PeakPurity._PeakPurityData.Remove(ppe);
            try
            {
                if (this._LoadedFile!=null)
                {
                    this._PeakPurity.Save(_LoadedFile, "PeakPurity");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(rm.GetString("PeakPuriyViewCanNotUpdate") + ex.Message, "ChrReprocess", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        public PeakPurityContainer PeakPurity
        {
            get { return this._PeakPurity; }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify

        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.PeakPurityViewFLP = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // PeakPurityViewFLP
            // 
            this.PeakPurityViewFLP.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PeakPurityViewFLP.AutoScroll = true;
            this.PeakPurityViewFLP.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.PeakPurityViewFLP.Location = new System.Drawing.Point(0, 0);
            this.PeakPurityViewFLP.Name = "PeakPurityViewFLP";
            this.PeakPurityViewFLP.Size = new System.Drawing.Size(611, 375);
            this.PeakPurityViewFLP.TabIndex = 0;
            this.PeakPurityViewFLP.WrapContents = false;
            // 
            // PeakPurityViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PeakPurityViewFLP);
            this.DoubleBuffered = true;
            this.Name = "PeakPurityViewControl";
            this.Size = new System.Drawing.Size(627, 375);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
