using System;
using System.Windows.Forms;

namespace ChrRuntime
{
    /// <summary>
    /// Specialized Dialog for the manual mix of four different solvents
    /// </summary>
    public partial class SolventMix : Form
    {
        // Some public variables in which the inputed solvents will be written
        public float fSolventA;
        public float fSolventB;
        public float fSolventC;
        public float fSolventD;
       
        private bool bSolvBWasWritten;
        private bool bSolvCWasWritten;
        private bool bCanExit;
      
        /// <summary>
        /// Constructor. Gets the actual solvents as parameters to display
        /// </summary>
        /// <param name="fSolvA">actual value for solvent A in percent</param>
        /// <param name="fSolvB">actual value for solvent B in percent</param>
        /// <param name="fSolvC">actual value for solvent C in percent</param>
        /// <param name="fSolvD">actual value for solvent D in percent</param>
        public SolventMix(float fSolvA, float fSolvB, float fSolvC, float fSolvD)
        {
            InitializeComponent();
            
            this.AcceptButton = ButtonOK;
            // The OK button closes the dialog with DialogResult.OK; OnFormClosing cancels that
            // close while bCanExit is false.
            ButtonOK.DialogResult = DialogResult.OK;
         
            // The inputs
            fSolventA = fSolvA;
            fSolventB = fSolvB;
            fSolventC = fSolvC;
            fSolventD = fSolvD;
            
            // show the inputs
            ShowSolvents();
            
            // ShowSolvents fills the textboxes, whose TextChanged handlers mark B and C as
            // written; clear the flags so the initial display does not count as input.
            bSolvBWasWritten = false;
            bSolvCWasWritten = false;
            bCanExit = true;
        }
        
        /// <summary>
        /// Shows the actual solvent values in the textboxes of the form
        /// </summary>
        private void ShowSolvents()
        {
            // A remainder goes negative when the entries exceed 100, e.g. A = 120 gives B = -20,
            // which is shown as 0.
            if (fSolventA < 0) fSolventA = 0;
            if (fSolventB < 0) fSolventB = 0;
            if (fSolventC < 0) fSolventC = 0;
            if (fSolventD < 0) fSolventD = 0;

            //Round them to two decimal places
            fSolventA = (float)Math.Round(fSolventA, 2);
            fSolventB = (float)Math.Round(fSolventB, 2);
            fSolventC = (float)Math.Round(fSolventC, 2);
            fSolventD = (float)Math.Round(fSolventD, 2);
            
            // Each assignment raises TextChanged, which parses the value back into its field.
            ReadSolvA.Text = fSolventA.ToString();
            ReadSolvB.Text = fSolventB.ToString();
            ReadSolvC.Text = fSolventC.ToString();
            ReadSolvD.Text = fSolventD.ToString();
            
        }
        
        /// <summary>
        /// Calculates the other solvent values dependent of the entered value
        /// </summary>
        private void OnCalculateSolvents(object sender, EventArgs e)
        {
            // Missing values get the remainder, and D is recomputed in every branch: A = 30 gives
            // B = 70, C = 0, D = 0; with B = 50 as well, C = 20, D = 0.
            if (!bSolvBWasWritten)
            {
                //only A is known
                fSolventB = 100 - fSolventA;
                fSolventC = 100 - fSolventA - fSolventB;
                fSolventD = 100 - fSolventA - fSolventB - fSolventC;
            }
            else if (bSolvCWasWritten)
            {
                // only A,B and C are known
                fSolventD = 100 - fSolventA - fSolventB - fSolventC;
            }
            else
            {
                //only A and B are known
                fSolventC = 100 - fSolventA - fSolventB;
                fSolventD = 100 - fSolventA - fSolventB - fSolventC;
            }
            // Displaying the computed remainders raises TextChanged on B and C; keep the flags
            // as they were so only user input counts as written.
            bool bBWritten = bSolvBWasWritten;
            bool bCWritten = bSolvCWasWritten;
            ShowSolvents();
            bSolvBWasWritten = bBWritten;
            bSolvCWasWritten = bCWritten;
        }
               
        private void OnWirteA(object sender, EventArgs e)
        {
            try
            {
                // Empty or unparsable text throws; the last values are then written back into all
                // boxes.
                fSolventA = float.Parse(ReadSolvA.Text);
            }
            catch (Exception)
            {
                ShowSolvents();
            }
        }

        private void OnWriteB(object sender, EventArgs e)
        {
            try
            {
                // Set before parsing, so rejected text still counts as written.
                bSolvBWasWritten = true;
                fSolventB = float.Parse(ReadSolvB.Text);
            }
            catch (Exception)
            {
                ShowSolvents();
            }
        }
       
        private void OnWriteC(object sender, EventArgs e)
        {
            try
            {
                bSolvCWasWritten = true;
                fSolventC = float.Parse(ReadSolvC.Text);
            }
            catch (Exception)
            {
                ShowSolvents();
            }
        }
       
        private void OnWriteD(object sender, EventArgs e)
        {
            try
            {
                fSolventD = float.Parse(ReadSolvD.Text);
            }
            catch (Exception)
            {
                ShowSolvents();
            }
          
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // Loking for errors
            float ft = fSolventA + fSolventB + fSolventC + fSolventD;
            // Accepts totals from 99.5 to 100.5, with midpoints rounding to even, e.g. 33.33,
            // 33.33, 33.33 and 0 sum to 99.99 and pass.
            ft = (float) Math.Round(ft); // Round the float in order to erase rounding errors
            if (ft != 100)
            {
                // Can get messed up if the user mixes up the values, therefore show error
                MessageBox.Show(this, ResourceControl.GetString("WrongSolventInput"), "Solvent Mix", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                bCanExit = false;
                return;
            }
            bCanExit = true;
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // After a rejected OK this also blocks closing by other means until a valid OK.
            e.Cancel = !bCanExit;
        }

    }
}
