using System;
using System.Drawing;
using System.Windows.Forms;

namespace ChrReflect
{
    /// <summary>
    /// The error dialog that the programs show from their unhandled-exception handlers: the
    /// exception's message and stack. OK goes on; while the runtime is not terminating, Quit
    /// (DialogResult.Abort) lets the caller end the application.
    /// </summary>
    public class UnhandledException : Form
    {
        private Label MessageLBL;
        private TextBox DetailsTB;
        private Button OKButt;
        private Button QuitButt;

        public UnhandledException(Exception e, bool bIsTerminating)
        {
            InitializeComponent();
            MessageLBL.Text = e.Message;
            DetailsTB.Text = e.ToString();
            // A terminating runtime ends the program anyway: the dialog only informs.
            QuitButt.Visible = !bIsTerminating;
        }

        private void InitializeComponent()
        {
            this.MessageLBL = new Label();
            this.DetailsTB = new TextBox();
            this.OKButt = new Button();
            this.QuitButt = new Button();
            this.SuspendLayout();
            // 
            // MessageLBL
            // 
            this.MessageLBL.Location = new Point(12, 9);
            this.MessageLBL.Size = new Size(456, 40);
            this.MessageLBL.Name = "MessageLBL";
            // 
            // DetailsTB
            // 
            this.DetailsTB.Location = new Point(12, 52);
            this.DetailsTB.Size = new Size(456, 180);
            this.DetailsTB.Multiline = true;
            this.DetailsTB.ReadOnly = true;
            this.DetailsTB.ScrollBars = ScrollBars.Both;
            this.DetailsTB.WordWrap = false;
            this.DetailsTB.Name = "DetailsTB";
            this.DetailsTB.TabIndex = 1;
            // 
            // OKButt
            // 
            this.OKButt.DialogResult = DialogResult.OK;
            this.OKButt.Location = new Point(312, 240);
            this.OKButt.Size = new Size(75, 23);
            this.OKButt.Name = "OKButt";
            this.OKButt.TabIndex = 0;
            this.OKButt.Text = "OK";
            // 
            // QuitButt
            // 
            this.QuitButt.DialogResult = DialogResult.Abort;
            this.QuitButt.Location = new Point(393, 240);
            this.QuitButt.Size = new Size(75, 23);
            this.QuitButt.Name = "QuitButt";
            this.QuitButt.TabIndex = 2;
            this.QuitButt.Text = "Quit";
            // 
            // UnhandledException
            // 
            this.AcceptButton = this.OKButt;
            this.ClientSize = new Size(480, 275);
            this.Controls.Add(this.MessageLBL);
            this.Controls.Add(this.DetailsTB);
            this.Controls.Add(this.OKButt);
            this.Controls.Add(this.QuitButt);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "UnhandledException";
            this.Text = "Unhandled exception";
            this.ResumeLayout(false);
        }
    }
}
