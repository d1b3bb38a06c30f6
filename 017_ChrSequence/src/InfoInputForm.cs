using System;
using System.Drawing;
using System.Windows.Forms;

namespace ChrSequence
{
    /// <summary>
    /// Floating editor for the Info text of the selected table cell. The sequence editors place it
    /// beside the cell, show it while an Info cell is selected and copy its text into the cell on
    /// every change.
    /// </summary>
    public class InfoInputForm : Form
    {
        public event EventHandler InputTextChanged;

        private TextBox _Text;
        private bool _bSetting;

        public InfoInputForm()
        {
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Info";
            this.Size = new Size(240, 120);
            _Text = new TextBox();
            _Text.Multiline = true;
            _Text.ScrollBars = ScrollBars.Vertical;
            _Text.Dock = DockStyle.Fill;
            _Text.TextChanged += new EventHandler(OnTextChanged);
            this.Controls.Add(_Text);
        }

        /// <summary>
        /// Setting the text from the cell raises no InputTextChanged.
        /// </summary>
        public string InputText
        {
            get { return _Text.Text; }
            set
            {
                _bSetting = true;
                _Text.Text = value == null ? "" : value;
                _bSetting = false;
            }
        }

        private void OnTextChanged(object sender, EventArgs e)
        {
            if (!_bSetting && InputTextChanged != null)
            {
                InputTextChanged(this, e);
            }
        }

        /// <summary>
        /// Closing only hides the form; the editor keeps using it.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
