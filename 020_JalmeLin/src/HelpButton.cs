/*
 * A 24 by 24 button with a normal and a hover help image; a click opens ChromStar7.chm from the
 * application's startup folder.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.IO;

namespace JalmeLin
{
    public class HelpButton :TwoStateButton
    {
        private System.ComponentModel.IContainer components;

        public HelpButton()
            :base(Properties.Resources.Help, Properties.Resources.HelpHover, "ShowOnlineHelp")
        {
            InitializeComponent();
        }

        /// <summary>
        /// If the file is missing, a localized message is shown and nothing is opened; otherwise
        /// Help.ShowHelp displays the file.
        /// </summary>
        private void HelpButton_Click(object sender, EventArgs e)
        {
            string cHTMLFile = System.Windows.Forms.Application.StartupPath + "\\ChromStar7.chm";
            if (!File.Exists(cHTMLFile))
            {
                MessageBox.Show(this, _rm.GetString("NoHelpFileAvailable"), "ChrFusion", MessageBoxButtons.OK,
                                                     MessageBoxIcon.Question);
                return;
            }

            Help.ShowHelp(this, cHTMLFile);
        }

        /// <summary>
        /// Releases the designer container before the base class disposes the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.Name = "HelpButton";
            this.Size = new System.Drawing.Size(24, 24);
            this.Click += new System.EventHandler(this.HelpButton_Click);
            this.ResumeLayout(false);

        }

    }
}
