namespace ChrReprocess2
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip MainMenu;
        private System.Windows.Forms.ToolStrip MainToolbar;
        private System.Windows.Forms.TabControl MainTab;
        private System.Windows.Forms.StatusStrip MainStatus;        

        private System.Windows.Forms.ToolStripMenuItem FileMenu;
        private System.Windows.Forms.ToolStripMenuItem ExitMenuItem;        
        private System.Windows.Forms.ToolStripMenuItem OpenMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CloseFileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ExtraMenu;
        private System.Windows.Forms.ToolStripMenuItem OptionMenu;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;        
        private System.Windows.Forms.ToolStripMenuItem HelpMenu;
        private System.Windows.Forms.ToolStripButton OpenTSMenuItem;
        private System.Windows.Forms.ToolStripButton SaveTSMenuItem;
        private System.Windows.Forms.ToolStripButton PrevTSMenuItem;
        private System.Windows.Forms.ToolStripButton NextTSMenuItem;
        private System.Windows.Forms.ToolStripButton SCViewChromTSMenuItem;
        private System.Windows.Forms.ToolStripButton SCViewResultsTSMenuItem;
        private System.Windows.Forms.ToolStripButton SCChromStyleStdTSMenuItem;
        private System.Windows.Forms.ToolStripButton SCChromStylePointTSMenuItem;
        private System.Windows.Forms.ToolStripButton SCViewGradientTSMenuItem;
        private System.Windows.Forms.ToolStripButton TSChromStyleDashTSMenuItem;
        private System.Windows.Forms.ToolStripButton SCAnnoNrTSMenuItem;
        private System.Windows.Forms.ToolStripButton SCAnnoRetTimeNrTSMenuItem;
        private System.Windows.Forms.ToolStripButton SCAnnoNameTSMenuItem;
        private System.Windows.Forms.ToolStripButton IntegrationTSMenuItem;
        private System.Windows.Forms.ToolStrip DisplayChannelOptionsTS;
        private System.Windows.Forms.ToolStrip DADOptionMenuTS;
        private System.Windows.Forms.ToolStripButton DADViewPlanTSMenuItem;
        private System.Windows.Forms.ToolStripButton DADViewSplitTSMenuItem;
        private System.Windows.Forms.ToolStripButton DADView3DTSMenuItem;
        private System.Windows.Forms.ToolStripButton DADGetChromTSMenuItem;
        private System.Windows.Forms.ToolStripButton DADGetSpecTSMenuItem;
        private System.Windows.Forms.ToolStripButton DADRangeTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ViewMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem SkinSubMenu;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel LoggedUserStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel ToolBarSpaceUser;
        private System.Windows.Forms.ToolStripStatusLabel CalMethodStatusLabel;        
        private System.Windows.Forms.ContextMenuStrip MainTabContextMenu;
        private System.Windows.Forms.ToolStripMenuItem CloseContextMItem;
        private System.Windows.Forms.ToolStripMenuItem PrintTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CompareTSItem;
        private System.Windows.Forms.ToolStripMenuItem ExportConfigurationTSItem;
        private System.Windows.Forms.ToolStripMenuItem ImportConfigurationTSItem;
        private System.Windows.Forms.ToolStripMenuItem SaveTSItem;
        private System.Windows.Forms.ToolStripMenuItem BatchWizardTSItem;
        private System.Windows.Forms.ToolStripSeparator speratorToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton TransformationTSMenuItem;
        private System.Windows.Forms.ToolStripSplitButton SCRangeTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AutoScaleMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CostumScaleMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DisplayLiveHelpTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ImportTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem chromStar6ChromatogramToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ImportChromStar6DAD;
        private System.Windows.Forms.ToolStripMenuItem HelpContentTSMenuItem;
        private System.Windows.Forms.ToolStripButton SpecForPeakTSMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem ExportTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem spectrumToolStripMenuItem;
        private System.Windows.Forms.ToolStrip SpectrumOptionTS;
        private System.Windows.Forms.ToolStripButton SpectrumSearchTSMenuIt;
        private System.Windows.Forms.ToolStripButton SearchDADSpectraTSMenuItem;
        private System.Windows.Forms.ToolStripSplitButton SpectrumIntensityTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SpectrumAutoScaleTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SpectrumCustomScaleTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CompareSpectraTSMenuItem;
        private System.Windows.Forms.ToolStripButton CompareOpenedSpectrumTSMenuItem;
        private System.Windows.Forms.ToolStripButton CompareSelectedSpectrumTSMenuItem;
        private System.Windows.Forms.ToolStripSplitButton PeakPurityTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ManuellPeakPurityTSMenuItem;
        private System.Windows.Forms.ToolStripSplitButton DADIntensityColorTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DisplayIntensityColorsTSMenuIem;
        private System.Windows.Forms.ToolStripButton SCViewPeakWindows;
        private System.Windows.Forms.ToolStripSplitButton SCResultoptionTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem StdResultTableTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem StdCalibResultTableTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem StdColumnResultTableTSMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel InjectionVialStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel ToolBarSpaceVialInjSam;
        private System.Windows.Forms.ToolStripButton PrintTSItem;
        private System.Windows.Forms.ToolStripButton CloseTSItem;
        private System.Windows.Forms.ToolStripMenuItem RecentFilesMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem RecentAnalysesMenuItem;
        private System.Windows.Forms.ToolStripButton CompareChannelTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ExportChromatogramTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ExportResultsTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ExportChromatogramResultTSMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem LoadMethodEvuParamTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SaveMethodExternallyTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SaveIntegrationParameterExternTSItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem SeriesOverviewTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ReferenceChromatogramMenu;
        private System.Windows.Forms.ToolStripMenuItem DisplayReferenceTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem BrowseForReferenceTSMenuItem;
        private System.Windows.Forms.ToolStripButton SCKeepScalingTSMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem rowAccentTSMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton DirectoryOverviewTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem signToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripButton SignTSMenuItem;
        private System.Windows.Forms.ToolStripButton AuditCommentTSMenuItem;
        private System.Windows.Forms.ToolStripButton SCAnnoAreaTSMenuItem;
        private System.Windows.Forms.ToolStripButton ShowAuditTrailTSMenuItem;    

        /// <summary>
        /// Disposes resources used by the form.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
