/*
 * Property editor for DeviationWarningLabel, using a DeviationWarningLabelPropertie page. When the
 * page is shown, it is filled from the label's two texts and two display switches. When the dialog
 * is confirmed, the edited values are written back to the label.
 */
using System.Windows.Forms;
using SolbeVo;

namespace QuasaLix
{
    public class DeviationWarningLabelControl : ReportLabelControl
    {
        #region Constructors
        public DeviationWarningLabelControl(DeviationWarningLabel report)
            : base(report)   
        {

            // This label has no online property page; only the dialog page is provided.
            this._OnlinePropertie = null;
            this._Propertie = new DeviationWarningLabelPropertie();
        }

        #endregion

        #region Overrides

        protected override void OnPropertieDialogOK()
        {
            // The base handling runs first, then the four label-specific values are copied back.
            // The type check skips the copy if BaseReport is another report type.
            base.OnPropertieDialogOK();

            if (this.BaseReport is DeviationWarningLabel)
            {
                ((DeviationWarningLabel)this.BaseReport).DeviationTextOK = ((DeviationWarningLabelPropertie)this._Propertie).ValidDeviationText;
                ((DeviationWarningLabel)this.BaseReport).DeviationTextInvalid = ((DeviationWarningLabelPropertie)this._Propertie).InvalidDeviationText;
                
                ((DeviationWarningLabel)this.BaseReport).DsiplayValid = ((DeviationWarningLabelPropertie)this._Propertie).ShowValidDeviation;
                ((DeviationWarningLabel)this.BaseReport).DsiplayInvalid = ((DeviationWarningLabelPropertie)this._Propertie).ShowInvalidDeviation;
            }
        }

        protected override void OnPropertieShow()
        {   
            // Mirrors OnPropertieDialogOK: the label's current values are copied into the page
            // before the user edits them.
            base.OnPropertieShow();

            if (this.BaseReport is DeviationWarningLabel)
            {
                ((DeviationWarningLabelPropertie)this._Propertie).ValidDeviationText = ((DeviationWarningLabel)this.BaseReport).DeviationTextOK;
                ((DeviationWarningLabelPropertie)this._Propertie).InvalidDeviationText = ((DeviationWarningLabel)this.BaseReport).DeviationTextInvalid;

                ((DeviationWarningLabelPropertie)this._Propertie).ShowValidDeviation = ((DeviationWarningLabel)this.BaseReport).DsiplayValid;
                ((DeviationWarningLabelPropertie)this._Propertie).ShowInvalidDeviation = ((DeviationWarningLabel)this.BaseReport).DsiplayInvalid;
            }
        }

        #endregion
    }
}
