/*
 * A wizard window that hosts one WizardSheetControler and drives it with the First, Previous,
 * Next, Finish and Exit buttons. Each navigation handler moves the controller, then enables or
 * disables buttons based on IsFirstSheet and IsLastSheet. Opening and closing the window are both
 * written to the general audit trail under the logged-in user's name.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using SolbeVo;

namespace ChrCalib
{
    public partial class WizradForm : Form
    {
        #region private properties

        private WizardSheetControler Sheets;
        private EvtaVan.ChromUser _LoggedUser;
        private EvtaVan.ModuleCloseReason  _CloseReason;
        #endregion

        #region Constructor
        public WizradForm(EvtaVan.ChromUser user,String DefaultFoulder)
        {
            InitializeComponent();            
            _LoggedUser = user;
            // Nothing else in this class changes this value, so OnClosed reports it.
            _CloseReason = EvtaVan.ModuleCloseReason.No_Error;
            EvtaVan.GeneralAuditTrail.ModuleOpend(user.Username, "Batch-Wizard");
            Sheets = new WizardSheetControler(user,this,DefaultFoulder);
            Sheets.OnAddMoreFiles += new WizardSheetControler.CallVoidVoidFunc(Sheets_OnAddMoreFiles);
            SheetPageHolder.Controls.Add(Sheets);
            Sheets.Location = new Point(5, 5);
            // Previous and Finish start disabled while Next stays enabled.
            PrevSheetButton.Enabled = false;
            FinischButton.Enabled = false;
        }
        #endregion
        
        #region private event Handler
        /// <summary>
        /// This handles the controller's OnAddMoreFiles event. It reopens back and forward
        /// navigation and locks Finish again.
        /// </summary>
        private void Sheets_OnAddMoreFiles()
        {          
            PrevSheetButton.Enabled = true;
            FinischButton.Enabled = false;
            NextSheetButton.Enabled = true;            
        }
        #endregion

        #region private event Handler NAviagationsbuttons
        
        private void OnNextSheet(object sender, EventArgs e)
        {
            Sheets.StartMoveingPanelToNextPosition(true);
            PrevSheetButton.Enabled = true;
            // This is checked right after the move starts. On the last sheet, Finish replaces
            // Next.
            if (Sheets.IsLastSheet()== true)
            {
                FinischButton.Enabled = true;
                this.NextSheetButton.Enabled = false;
            }
            else
            {
                this.FinischButton.Enabled = false;
            }
        }
        private void OnFirstSheet(object sender, EventArgs e)
        {
            Sheets.MoveToFirstElement();
            NextSheetButton.Enabled = true;
            FinischButton.Enabled = false;
            PrevSheetButton.Enabled = false;
            
        }
        private void OnPrevSheet(object sender, EventArgs e)
        {
            Sheets.StartMoveingPanelToNextPosition(false);
            NextSheetButton.Enabled = true;
            FinischButton.Enabled = false;
            if (Sheets.IsFirstSheet())
            {
                PrevSheetButton.Enabled = false;
            }
        }
        #region doing work
        private void OnFinisch(object sender, EventArgs e)
        {
            // Both buttons stay disabled until Finisch returns, so they cannot be pressed again
            // during the run.
            FinischButton.Enabled = false;
            PrevSheetButton.Enabled = false;
            Sheets.Finisch();
            FinischButton.Enabled = true;
            PrevSheetButton.Enabled = true;
        }
        #endregion

        #endregion

        #region private event Handler Menue



        private void OnExit(object sender, EventArgs e)
        {
            Close();
        }
        private void OnClosed(object sender, FormClosedEventArgs e)
        {
            // This pairs with the ModuleOpend call in the constructor and uses the same module
            // name.
            EvtaVan.GeneralAuditTrail.ModuleClosed(_LoggedUser.Username, "Batch-Wizard", _CloseReason);
        }
        #endregion
    }
}
