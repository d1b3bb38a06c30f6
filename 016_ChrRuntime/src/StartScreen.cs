using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace ChrRuntime
{
    /// <summary>
    /// The splash window shown while the runtime starts; the main window closes it once it is
    /// shown (CloseScreen), or disposes it before an error message.
    /// </summary>
    public class StartScreen : Form
    {
        private DateTime _Created = DateTime.Now;

        public StartScreen()
        {
            Label TitleLBL = new Label();
            TitleLBL.Dock = DockStyle.Fill;
            TitleLBL.TextAlign = ContentAlignment.MiddleCenter;
            TitleLBL.Text = Application.ProductName + "\r\nVersion " + Application.ProductVersion;
            this.Controls.Add(TitleLBL);
            this.ClientSize = new Size(360, 160);
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
        }

        /// <summary>Closes the screen once it has stood Constants.MinStartScreenLiveTime seconds.</summary>
        public void CloseScreen()
        {
            TimeSpan rest = TimeSpan.FromSeconds(Constants.MinStartScreenLiveTime) - (DateTime.Now - _Created);
            if (rest > TimeSpan.Zero)
                Thread.Sleep(rest);
            Close();
        }
    }
}
