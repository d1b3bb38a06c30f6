using System.Drawing;
using System.Windows.Forms;

namespace QuasaLix
{
    /// <summary>
    /// The designer side of a report item (BaseReport.ReportControl): the item's settings dialog
    /// (Propertie) and an optional panel shown beside the selected item (OnlinePropertie).
    /// ShowPopertieDialog fills the dialog from the item, shows it, and on OK writes it back.
    /// </summary>
    public class BaseReportControl
    {
        private BaseReport _BaseReport;
        protected Form _Propertie;
        protected Control _OnlinePropertie;

        public BaseReportControl(BaseReport Report)
        {
            _BaseReport = Report;
            _Propertie = null;
            _OnlinePropertie = null;
        }

        public BaseReport BaseReport
        {
            get { return _BaseReport; }
            set { _BaseReport = value; }
        }

        public Form Propertie
        {
            get { return _Propertie; }
            set { _Propertie = value; }
        }

        public Control OnlinePropertie
        {
            get { return _OnlinePropertie; }
            set { _OnlinePropertie = value; }
        }

        /// <summary>
        /// Fills the dialog from the item before it is shown.
        /// </summary>
        protected virtual void OnPropertieShow()
        {
        }

        /// <summary>
        /// Writes the dialog's values to the item after OK.
        /// </summary>
        protected virtual void OnPropertieDialogOK()
        {
        }

        public virtual DialogResult ShowPopertieDialog(IWin32Window Owner)
        {
            if (_Propertie == null)
                return DialogResult.None;
            OnPropertieShow();
            DialogResult res = _Propertie.ShowDialog(Owner);
            if (res == DialogResult.OK)
                OnPropertieDialogOK();
            return res;
        }

        /// <summary>
        /// A plain OK/Cancel dialog around one settings control, for items without a dialog class.
        /// </summary>
        protected static Form MakeDialog(string Caption, Control Content)
        {
            Form f = new Form();
            f.Text = Caption;
            f.FormBorderStyle = FormBorderStyle.FixedDialog;
            f.MinimizeBox = false;
            f.MaximizeBox = false;
            f.StartPosition = FormStartPosition.CenterParent;
            Content.Location = new Point(8, 8);
            f.ClientSize = new Size(Content.Width + 16, Content.Height + 52);
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(f.ClientSize.Width - 170, Content.Bottom + 12);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(f.ClientSize.Width - 85, Content.Bottom + 12);
            f.Controls.Add(Content);
            f.Controls.Add(ok);
            f.Controls.Add(cancel);
            f.AcceptButton = ok;
            f.CancelButton = cancel;
            return f;
        }
    }
}
