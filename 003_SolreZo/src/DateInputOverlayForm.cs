using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolreZo
{
    /// <summary>
    /// Borderless month calendar over a date box of the audit trail view: OK or Return takes the
    /// picked day into SelectedTime, Cancel or Escape leaves it. SolreZo's own form, beside the one
    /// of the same name in ChrMethod; this one also limits the days to a SelectionRange.
    /// </summary>
    public class DateInputOverlayForm : Form
    {
        private MonthCalendar DateInput;
        private Button OKButt;
        private Button CancelButt;

        public DateInputOverlayForm()
        {
            InitializeComponent();
            this.DoubleBuffered = true;
        }

        private void InitializeComponent()
        {
            this.DateInput = new MonthCalendar();
            this.OKButt = new Button();
            this.CancelButt = new Button();
            this.SuspendLayout();
            // 
            // DateInput
            // 
            this.DateInput.Location = new Point(1, 1);
            this.DateInput.MaxSelectionCount = 1;
            this.DateInput.TabIndex = 0;
            this.DateInput.PreviewKeyDown += new PreviewKeyDownEventHandler(this.OnPreviewKeyDown);
            // 
            // OKButt
            // 
            this.OKButt.DialogResult = DialogResult.OK;
            this.OKButt.Location = new Point(4, 166);
            this.OKButt.Size = new Size(75, 23);
            this.OKButt.TabIndex = 1;
            this.OKButt.Text = "OK";
            // 
            // CancelButt
            // 
            this.CancelButt.DialogResult = DialogResult.Cancel;
            this.CancelButt.Location = new Point(85, 166);
            this.CancelButt.Size = new Size(75, 23);
            this.CancelButt.TabIndex = 2;
            this.CancelButt.Text = "Cancel";
            // 
            // DateInputOverlayForm
            // 
            this.ClientSize = new Size(230, 194);
            this.Controls.Add(this.DateInput);
            this.Controls.Add(this.OKButt);
            this.Controls.Add(this.CancelButt);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Paint += new PaintEventHandler(this.OnPaint);
            this.ResumeLayout(false);
        }

        /// <summary>The picked day.</summary>
        public DateTime SelectedTime
        {
            get { return DateInput.SelectionStart; }
            set { DateInput.SetDate(Limit(value)); }
        }

        /// <summary>The days that can be picked (the days of the entries found).</summary>
        public SelectionRange SelectionRange
        {
            get { return new SelectionRange(DateInput.MinDate, DateInput.MaxDate); }
            set
            {
                DateInput.MinDate = DateTimePicker.MinimumDateTime;
                DateInput.MaxDate = Limit(value.End);
                DateInput.MinDate = Limit(value.Start);
            }
        }

        /// <summary>The day within what the calendar can show.</summary>
        static DateTime Limit(DateTime Day)
        {
            if (Day < DateTimePicker.MinimumDateTime) return DateTimePicker.MinimumDateTime;
            if (Day > DateTimePicker.MaximumDateTime) return DateTimePicker.MaximumDateTime;
            return Day.Date;
        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
            // With no border this line is the form's frame.
            e.Graphics.DrawRectangle(Pens.Black, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
        }

        private void OnPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else if (e.KeyCode == Keys.Return)
            {
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
