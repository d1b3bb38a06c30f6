/*
 * Shows multi-peak calibration results read-only and lets the user open an included file from
 * them. The constructor builds a ChannelResultView from the peaks and calculation settings, docks
 * it in the panel and subscribes to its open-includes event. That handler restores the named
 * affiliation from the opened file into a temp file, then starts ChrReprocess2.exe with the user's
 * credentials and that path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SolbeVo.Calibration;
using MultiCalibView;
using EvtaVan;

namespace LorsaRia
{
    public class MultiCalibViewForm : Form
    {
        private const string ReprocessFilename = "ChrReprocess2.exe";
        private IContainer components;
        private Panel ViewPanel;
        private Button OkButt;
        private string OpenedFileName;
        private ChromUser User;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MultiCalibViewForm));
            this.ViewPanel = new System.Windows.Forms.Panel();
            this.OkButt = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ViewPanel
            // 
            resources.ApplyResources(this.ViewPanel, "ViewPanel");
            this.ViewPanel.Name = "ViewPanel";
            // 
            // OkButt
            // 
            resources.ApplyResources(this.OkButt, "OkButt");
            this.OkButt.Name = "OkButt";
            this.OkButt.UseVisualStyleBackColor = true;
            this.OkButt.Click += new System.EventHandler(this.OnCloseClicked);
            // 
            // MultiCalibViewForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.OkButt);
            this.Controls.Add(this.ViewPanel);
            this.Name = "MultiCalibViewForm";
            this.ResumeLayout(false);
        }

        public MultiCalibViewForm(List<MultiCalibPeakResult> Peaks, string OpenedFileName, ChromUser User, byte CalTyp, int nChannelIndex, int nCalcBase, int nCalculationMetod )
        {
            List<AverageCalibResults> AvResults1 = null;
            this.InitializeComponent();
            this.OpenedFileName = OpenedFileName;
            this.User = User;
            ChannelResultView view = new ChannelResultView(ref Peaks, CalTyp, ref AvResults1, nChannelIndex, nCalcBase, nCalculationMetod);
            view.Dock = DockStyle.Fill;
            view.ApplyReadOnly();
            this.ViewPanel.Controls.Add(view);
            view.OnOpenIncludesFile += new ChannelResultView.OpenIncludesFile(this.view_OnOpenIncludesFile);
        }

        private void view_OnOpenIncludesFile(string IncludesFileName)
        {
            // GetTempPath ends with a separator, so a temp dir "C:\T\" and include "a.cal" give
            // "C:\T\tmpa.cal".
            string tempFileName = Path.GetTempPath() + "tmp" + Path.GetFileName(IncludesFileName);
            try
            {
                // The affiliation is looked up by the include's name without extension, and the
                // tool is launched only when the restore returns 0.
                if (CalibDataStorer.ReStoreAffiliation(OpenedFileName, Path.GetFileNameWithoutExtension(IncludesFileName), tempFileName) == 0)
                {
                    // Each argument is quoted, and the credentials get a trailing '%'.
                    string arguments = "\"" + User.Username + "%\" ";
                    arguments = arguments + "\"" + User.Password + "%\" ";
                    // Spaces in the path become '%', so "C:\My T\tmpa.cal" is passed as
                    // "C:\My%T\tmpa.cal".
                    arguments = arguments + "\"" + tempFileName.Replace(" ", "%") + "\"";
                    Process.Start(Application.StartupPath + "\\ChrReprocess2.exe", arguments);
                }
            }
            catch (Exception exception)
            {
                // A failure in the restore or the launch is reported here instead of escaping the
                // event handler.
                MessageBox.Show(this, "Can not open the Affiliation: " + exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void OnCloseClicked(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
