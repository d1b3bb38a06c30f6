/*
 * Builds and starts the main MDI window of the runtime module. The designer method lays out the
 * menus, the status bar and the toolbar and wires their handlers. The constructor then sets the
 * starting state: a one-second read timer, data buffers, the chromatogram generator, the
 * calibrator hooks and a recent-sequence list stored in the registry. On load, a user without
 * recording permission gets the form logged as force-closed and disposed. Otherwise the recent
 * files, skins, printers and export templates are filled in, and the chosen export template is
 * saved per user in the registry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using RALRONEX;

using SolbeVo;
using LorsaRia;
using ChrPlug;
using QuasaLix;
using EvtaVan;
using DADView;
using Visualization;
using System.Text;
using System.Drawing.Printing;
using Microsoft.Win32;

namespace ChrRuntime
{
    public partial class MainForm : Form
    {            
            /// <summary>
            /// Captions, sizes and positions come from the form's resource file through
            /// ApplyResources, so visible text is changed there. Each strip's layout stays
            /// suspended until all its items are added. ExportNoneTSMenuItem starts checked, so it
            /// is the initial export choice.
            /// </summary>
            private void InitializeComponent()
      {
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
          this.MainMenu = new System.Windows.Forms.MenuStrip();
          this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.loadMethodToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.recentSequencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.SepStartToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
          this.AdditionalExportMenu = new System.Windows.Forms.ToolStripMenuItem();
          this.ExportNoneTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.ExportTemplateSeperator = new System.Windows.Forms.ToolStripSeparator();
          this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
          this.setNextTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.PrinterMenu = new System.Windows.Forms.ToolStripMenuItem();
          this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.analysisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.menuStartMethod = new System.Windows.Forms.ToolStripMenuItem();
          this.menuStopMethod = new System.Windows.Forms.ToolStripMenuItem();
          this.menuAboardMethod = new System.Windows.Forms.ToolStripMenuItem();
          this.windowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.setStyleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.arrangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.verticalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.horizontalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.cascToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.viewModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.splitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.stackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
          this.DADTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.takeRefSpecTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.userToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.changeUserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.lockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.HelpContentTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.AboutBoxTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.MainStatus = new System.Windows.Forms.StatusStrip();
          this.runtimeStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
          this.InjectionLabel = new System.Windows.Forms.ToolStripStatusLabel();
          this.SolventStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
          this.PressureStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
          this.AcqStateStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
          this.UsernameStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
          this.MainToolStrip = new ChrRuntime.CustomDrawToolStrip();
          this.toolStripLoadMethod = new System.Windows.Forms.ToolStripSplitButton();
          this.toolStripStartMethod = new System.Windows.Forms.ToolStripButton();
          this.toolStripStopMethod = new System.Windows.Forms.ToolStripButton();
          this.toolStripAbort = new System.Windows.Forms.ToolStripButton();
          this.toolStripUnlimitedRuntime = new System.Windows.Forms.ToolStripButton();
          this.TemporaryIntegrationTSItem = new System.Windows.Forms.ToolStripButton();
          this.toolStripRescue = new System.Windows.Forms.ToolStripButton();
          this.toolStripUpdateMethod = new System.Windows.Forms.ToolStripButton();
          this.MainMenu.SuspendLayout();
          this.MainStatus.SuspendLayout();
          this.MainToolStrip.SuspendLayout();
          this.SuspendLayout();
          // 
          // MainMenu
          // 
          this.MainMenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(237)))), ((int)(((byte)(250)))));
          this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.analysisToolStripMenuItem,
            this.windowToolStripMenuItem,
            this.DADTSMenuItem,
            this.userToolStripMenuItem,
            this.helpToolStripMenuItem});
          resources.ApplyResources(this.MainMenu, "MainMenu");
          this.MainMenu.Name = "MainMenu";
          // 
          // fileToolStripMenuItem
          // 
          this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadMethodToolStripMenuItem,
            this.recentSequencesToolStripMenuItem,
            this.SepStartToolStripMenuItem,
            this.AdditionalExportMenu,
            this.toolStripSeparator2,
            this.setNextTSMenuItem,
            this.PrinterMenu,
            this.exitToolStripMenuItem});
          this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
          resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
          // 
          // loadMethodToolStripMenuItem
          // 
          resources.ApplyResources(this.loadMethodToolStripMenuItem, "loadMethodToolStripMenuItem");
          this.loadMethodToolStripMenuItem.Image = global::ChrRuntime.Properties.Resources.LoadSequence;
          this.loadMethodToolStripMenuItem.Name = "loadMethodToolStripMenuItem";
          this.loadMethodToolStripMenuItem.Click += new System.EventHandler(this.OnLoadMethod);
          // 
          // recentSequencesToolStripMenuItem
          // 
          resources.ApplyResources(this.recentSequencesToolStripMenuItem, "recentSequencesToolStripMenuItem");
          this.recentSequencesToolStripMenuItem.Name = "recentSequencesToolStripMenuItem";
          // 
          // SepStartToolStripMenuItem
          // 
          this.SepStartToolStripMenuItem.Name = "SepStartToolStripMenuItem";
          resources.ApplyResources(this.SepStartToolStripMenuItem, "SepStartToolStripMenuItem");
          this.SepStartToolStripMenuItem.Tag = "Start";
          // 
          // AdditionalExportMenu
          // 
          this.AdditionalExportMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ExportNoneTSMenuItem,
            this.ExportTemplateSeperator});
          this.AdditionalExportMenu.Name = "AdditionalExportMenu";
          resources.ApplyResources(this.AdditionalExportMenu, "AdditionalExportMenu");
          // 
          // ExportNoneTSMenuItem
          // 
          this.ExportNoneTSMenuItem.Checked = true;
          this.ExportNoneTSMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
          this.ExportNoneTSMenuItem.Name = "ExportNoneTSMenuItem";
          resources.ApplyResources(this.ExportNoneTSMenuItem, "ExportNoneTSMenuItem");
          this.ExportNoneTSMenuItem.Click += new System.EventHandler(this.OnExportTemplateClicked);
          // 
          // ExportTemplateSeperator
          // 
          this.ExportTemplateSeperator.Name = "ExportTemplateSeperator";
          resources.ApplyResources(this.ExportTemplateSeperator, "ExportTemplateSeperator");
          // 
          // toolStripSeparator2
          // 
          this.toolStripSeparator2.Name = "toolStripSeparator2";
          resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
          // 
          // setNextTSMenuItem
          // 
          resources.ApplyResources(this.setNextTSMenuItem, "setNextTSMenuItem");
          this.setNextTSMenuItem.Name = "setNextTSMenuItem";
          this.setNextTSMenuItem.Click += new System.EventHandler(this.OnSetNextInjectionClicked);
          // 
          // PrinterMenu
          // 
          this.PrinterMenu.Image = global::ChrRuntime.Properties.Resources.Printer;
          this.PrinterMenu.Name = "PrinterMenu";
          resources.ApplyResources(this.PrinterMenu, "PrinterMenu");
          // 
          // exitToolStripMenuItem
          // 
          this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
          resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
          this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
          // 
          // analysisToolStripMenuItem
          // 
          this.analysisToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuStartMethod,
            this.menuStopMethod,
            this.menuAboardMethod});
          this.analysisToolStripMenuItem.Name = "analysisToolStripMenuItem";
          resources.ApplyResources(this.analysisToolStripMenuItem, "analysisToolStripMenuItem");
          // 
          // menuStartMethod
          // 
          resources.ApplyResources(this.menuStartMethod, "menuStartMethod");
          this.menuStartMethod.Image = global::ChrRuntime.Properties.Resources.start11;
          this.menuStartMethod.Name = "menuStartMethod";
          this.menuStartMethod.Click += new System.EventHandler(this.OnStartMethod);
          // 
          // menuStopMethod
          // 
          resources.ApplyResources(this.menuStopMethod, "menuStopMethod");
          this.menuStopMethod.Image = global::ChrRuntime.Properties.Resources.Stop;
          this.menuStopMethod.Name = "menuStopMethod";
          this.menuStopMethod.Click += new System.EventHandler(this.OnStopMethod);
          // 
          // menuAboardMethod
          // 
          resources.ApplyResources(this.menuAboardMethod, "menuAboardMethod");
          this.menuAboardMethod.Image = global::ChrRuntime.Properties.Resources.abort;
          this.menuAboardMethod.Name = "menuAboardMethod";
          this.menuAboardMethod.Click += new System.EventHandler(this.OnAbortMethod);
          // 
          // windowToolStripMenuItem
          // 
          this.windowToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setStyleToolStripMenuItem,
            this.arrangeToolStripMenuItem,
            this.viewModeToolStripMenuItem,
            this.toolStripSeparator1});
          this.windowToolStripMenuItem.Name = "windowToolStripMenuItem";
          resources.ApplyResources(this.windowToolStripMenuItem, "windowToolStripMenuItem");
          // 
          // setStyleToolStripMenuItem
          // 
          this.setStyleToolStripMenuItem.Name = "setStyleToolStripMenuItem";
          resources.ApplyResources(this.setStyleToolStripMenuItem, "setStyleToolStripMenuItem");
          // 
          // arrangeToolStripMenuItem
          // 
          this.arrangeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.verticalToolStripMenuItem,
            this.horizontalToolStripMenuItem,
            this.cascToolStripMenuItem});
          this.arrangeToolStripMenuItem.Name = "arrangeToolStripMenuItem";
          resources.ApplyResources(this.arrangeToolStripMenuItem, "arrangeToolStripMenuItem");
          // 
          // verticalToolStripMenuItem
          // 
          this.verticalToolStripMenuItem.Image = global::ChrRuntime.Properties.Resources.TileWindowsVertikallyHS;
          resources.ApplyResources(this.verticalToolStripMenuItem, "verticalToolStripMenuItem");
          this.verticalToolStripMenuItem.Name = "verticalToolStripMenuItem";
          this.verticalToolStripMenuItem.Click += new System.EventHandler(this.verticalToolStripMenuItem_Click);
          // 
          // horizontalToolStripMenuItem
          // 
          this.horizontalToolStripMenuItem.Image = global::ChrRuntime.Properties.Resources.TileWindowsHorizontallyHS;
          resources.ApplyResources(this.horizontalToolStripMenuItem, "horizontalToolStripMenuItem");
          this.horizontalToolStripMenuItem.Name = "horizontalToolStripMenuItem";
          this.horizontalToolStripMenuItem.Click += new System.EventHandler(this.horizontalToolStripMenuItem_Click);
          // 
          // cascToolStripMenuItem
          // 
          this.cascToolStripMenuItem.Image = global::ChrRuntime.Properties.Resources.CascadeWindowsHS;
          resources.ApplyResources(this.cascToolStripMenuItem, "cascToolStripMenuItem");
          this.cascToolStripMenuItem.Name = "cascToolStripMenuItem";
          this.cascToolStripMenuItem.Click += new System.EventHandler(this.iconsToolStripMenuItem_Click);
          // 
          // viewModeToolStripMenuItem
          // 
          this.viewModeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.splitToolStripMenuItem,
            this.stackToolStripMenuItem});
          this.viewModeToolStripMenuItem.Name = "viewModeToolStripMenuItem";
          resources.ApplyResources(this.viewModeToolStripMenuItem, "viewModeToolStripMenuItem");
          // 
          // splitToolStripMenuItem
          // 
          this.splitToolStripMenuItem.Name = "splitToolStripMenuItem";
          resources.ApplyResources(this.splitToolStripMenuItem, "splitToolStripMenuItem");
          this.splitToolStripMenuItem.Click += new System.EventHandler(this.splitToolStripMenuItem_Click);
          // 
          // stackToolStripMenuItem
          // 
          this.stackToolStripMenuItem.Name = "stackToolStripMenuItem";
          resources.ApplyResources(this.stackToolStripMenuItem, "stackToolStripMenuItem");
          this.stackToolStripMenuItem.Click += new System.EventHandler(this.stackToolStripMenuItem_Click);
          // 
          // toolStripSeparator1
          // 
          this.toolStripSeparator1.Name = "toolStripSeparator1";
          resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
          // 
          // DADTSMenuItem
          // 
          this.DADTSMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.takeRefSpecTSMenuItem});
          this.DADTSMenuItem.Name = "DADTSMenuItem";
          resources.ApplyResources(this.DADTSMenuItem, "DADTSMenuItem");
          // 
          // takeRefSpecTSMenuItem
          // 
          this.takeRefSpecTSMenuItem.Name = "takeRefSpecTSMenuItem";
          resources.ApplyResources(this.takeRefSpecTSMenuItem, "takeRefSpecTSMenuItem");
          this.takeRefSpecTSMenuItem.Click += new System.EventHandler(this.OnClickTakeRefSpec);
          // 
          // userToolStripMenuItem
          // 
          this.userToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.changeUserToolStripMenuItem,
            this.lockToolStripMenuItem});
          this.userToolStripMenuItem.Name = "userToolStripMenuItem";
          resources.ApplyResources(this.userToolStripMenuItem, "userToolStripMenuItem");
          // 
          // changeUserToolStripMenuItem
          // 
          this.changeUserToolStripMenuItem.Image = global::ChrRuntime.Properties.Resources.userAccounts;
          resources.ApplyResources(this.changeUserToolStripMenuItem, "changeUserToolStripMenuItem");
          this.changeUserToolStripMenuItem.Name = "changeUserToolStripMenuItem";
          this.changeUserToolStripMenuItem.Click += new System.EventHandler(this.OnChangeUser);
          // 
          // lockToolStripMenuItem
          // 
          this.lockToolStripMenuItem.Image = global::ChrRuntime.Properties.Resources.SecurityLock;
          this.lockToolStripMenuItem.Name = "lockToolStripMenuItem";
          resources.ApplyResources(this.lockToolStripMenuItem, "lockToolStripMenuItem");
          this.lockToolStripMenuItem.Click += new System.EventHandler(this.OnUserLock);
          // 
          // helpToolStripMenuItem
          // 
          this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HelpContentTSMenuItem,
            this.AboutBoxTSMenuItem});
          this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
          resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
          // 
          // HelpContentTSMenuItem
          // 
          this.HelpContentTSMenuItem.Name = "HelpContentTSMenuItem";
          resources.ApplyResources(this.HelpContentTSMenuItem, "HelpContentTSMenuItem");
          this.HelpContentTSMenuItem.Click += new System.EventHandler(this.OnShowHelp);
          // 
          // AboutBoxTSMenuItem
          // 
          this.AboutBoxTSMenuItem.Name = "AboutBoxTSMenuItem";
          resources.ApplyResources(this.AboutBoxTSMenuItem, "AboutBoxTSMenuItem");
          this.AboutBoxTSMenuItem.Click += new System.EventHandler(this.OnClickAboutBox);
          // 
          // MainStatus
          // 
          this.MainStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.runtimeStatusLabel,
            this.InjectionLabel,
            this.SolventStatusLabel,
            this.PressureStatusLabel,
            this.AcqStateStatusLabel,
            this.UsernameStatusLabel});
          resources.ApplyResources(this.MainStatus, "MainStatus");
          this.MainStatus.Name = "MainStatus";
          this.MainStatus.Stretch = false;
          // 
          // runtimeStatusLabel
          // 
          this.runtimeStatusLabel.Name = "runtimeStatusLabel";
          resources.ApplyResources(this.runtimeStatusLabel, "runtimeStatusLabel");
          // 
          // InjectionLabel
          // 
          this.InjectionLabel.Name = "InjectionLabel";
          resources.ApplyResources(this.InjectionLabel, "InjectionLabel");
          this.InjectionLabel.Spring = true;
          // 
          // SolventStatusLabel
          // 
          resources.ApplyResources(this.SolventStatusLabel, "SolventStatusLabel");
          this.SolventStatusLabel.Name = "SolventStatusLabel";
          // 
          // PressureStatusLabel
          // 
          resources.ApplyResources(this.PressureStatusLabel, "PressureStatusLabel");
          this.PressureStatusLabel.Margin = new System.Windows.Forms.Padding(5, 3, 0, 2);
          this.PressureStatusLabel.Name = "PressureStatusLabel";
          // 
          // AcqStateStatusLabel
          // 
          this.AcqStateStatusLabel.Name = "AcqStateStatusLabel";
          resources.ApplyResources(this.AcqStateStatusLabel, "AcqStateStatusLabel");
          this.AcqStateStatusLabel.Spring = true;
          // 
          // UsernameStatusLabel
          // 
          this.UsernameStatusLabel.Image = global::ChrRuntime.Properties.Resources.user;
          resources.ApplyResources(this.UsernameStatusLabel, "UsernameStatusLabel");
          this.UsernameStatusLabel.Name = "UsernameStatusLabel";
          // 
          // MainToolStrip
          // 
          this.MainToolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
          this.MainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLoadMethod,
            this.toolStripStartMethod,
            this.toolStripStopMethod,
            this.toolStripAbort,
            this.toolStripUnlimitedRuntime,
            this.TemporaryIntegrationTSItem,
            this.toolStripRescue,
            this.toolStripUpdateMethod});
          resources.ApplyResources(this.MainToolStrip, "MainToolStrip");
          this.MainToolStrip.Name = "MainToolStrip";
          // 
          // toolStripLoadMethod
          // 
          this.toolStripLoadMethod.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          resources.ApplyResources(this.toolStripLoadMethod, "toolStripLoadMethod");
          this.toolStripLoadMethod.Image = global::ChrRuntime.Properties.Resources.LoadSequence;
          this.toolStripLoadMethod.Margin = new System.Windows.Forms.Padding(0, 2, 15, 2);
          this.toolStripLoadMethod.Name = "toolStripLoadMethod";
          this.toolStripLoadMethod.ButtonClick += new System.EventHandler(this.OnLoadMethod);
          // 
          // toolStripStartMethod
          // 
          this.toolStripStartMethod.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          resources.ApplyResources(this.toolStripStartMethod, "toolStripStartMethod");
          this.toolStripStartMethod.Image = global::ChrRuntime.Properties.Resources.start11;
          this.toolStripStartMethod.Name = "toolStripStartMethod";
          this.toolStripStartMethod.Click += new System.EventHandler(this.OnStartMethod);
          // 
          // toolStripStopMethod
          // 
          this.toolStripStopMethod.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          resources.ApplyResources(this.toolStripStopMethod, "toolStripStopMethod");
          this.toolStripStopMethod.Image = global::ChrRuntime.Properties.Resources.Stop;
          this.toolStripStopMethod.Name = "toolStripStopMethod";
          this.toolStripStopMethod.Click += new System.EventHandler(this.OnStopMethod);
          // 
          // toolStripAbort
          // 
          this.toolStripAbort.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          resources.ApplyResources(this.toolStripAbort, "toolStripAbort");
          this.toolStripAbort.Image = global::ChrRuntime.Properties.Resources.abort;
          this.toolStripAbort.Name = "toolStripAbort";
          this.toolStripAbort.Click += new System.EventHandler(this.OnAbortMethod);
          // 
          // toolStripUnlimitedRuntime
          // 
          this.toolStripUnlimitedRuntime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this.toolStripUnlimitedRuntime.Image = global::ChrRuntime.Properties.Resources.UnlimitRuntime;
          resources.ApplyResources(this.toolStripUnlimitedRuntime, "toolStripUnlimitedRuntime");
          this.toolStripUnlimitedRuntime.Margin = new System.Windows.Forms.Padding(15, 1, 0, 2);
          this.toolStripUnlimitedRuntime.Name = "toolStripUnlimitedRuntime";
          this.toolStripUnlimitedRuntime.Click += new System.EventHandler(this.OnUnlimitedRuntime);
          // 
          // TemporaryIntegrationTSItem
          // 
          this.TemporaryIntegrationTSItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          resources.ApplyResources(this.TemporaryIntegrationTSItem, "TemporaryIntegrationTSItem");
          this.TemporaryIntegrationTSItem.Image = global::ChrRuntime.Properties.Resources.IntegrateOnFly;
          this.TemporaryIntegrationTSItem.Name = "TemporaryIntegrationTSItem";
          this.TemporaryIntegrationTSItem.Click += new System.EventHandler(this.OnTemporaryIntegrationClicked);
          // 
          // toolStripRescue
          // 
          this.toolStripRescue.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this.toolStripRescue.Image = global::ChrRuntime.Properties.Resources.RescueBaseline;
          resources.ApplyResources(this.toolStripRescue, "toolStripRescue");
          this.toolStripRescue.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
          this.toolStripRescue.Name = "toolStripRescue";
          this.toolStripRescue.Click += new System.EventHandler(this.OnRescueBaselineDataClicked);
          // 
          // toolStripUpdateMethod
          // 
          this.toolStripUpdateMethod.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
          this.toolStripUpdateMethod.Image = global::ChrRuntime.Properties.Resources.ReloadMet;
          resources.ApplyResources(this.toolStripUpdateMethod, "toolStripUpdateMethod");
          this.toolStripUpdateMethod.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
          this.toolStripUpdateMethod.Name = "toolStripUpdateMethod";
          this.toolStripUpdateMethod.Click += new System.EventHandler(this.OnUpdateMethodeClicked);
          // 
          // MainForm
          // 
          resources.ApplyResources(this, "$this");
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.BackColor = System.Drawing.SystemColors.Control;
          this.Controls.Add(this.MainToolStrip);
          this.Controls.Add(this.MainStatus);
          this.Controls.Add(this.MainMenu);
          this.ForeColor = System.Drawing.SystemColors.ControlText;
          this.IsMdiContainer = true;
          this.MainMenuStrip = this.MainMenu;
          this.Name = "MainForm";
          this.Load += new System.EventHandler(this.OnLoad);
          this.Shown += new System.EventHandler(this.OnShown);
          this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
          this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
          this.MainMenu.ResumeLayout(false);
          this.MainMenu.PerformLayout();
          this.MainStatus.ResumeLayout(false);
          this.MainStatus.PerformLayout();
          this.MainToolStrip.ResumeLayout(false);
          this.MainToolStrip.PerformLayout();
          this.ResumeLayout(false);
          this.PerformLayout();

      }

      public MainForm(
            string InstumentFile, ChromUser User, StartScreen Splash, string StartUpMethod,
            bool bGRPMode, bool bGLPConform)
        {
            // This must run first, because later lines set lockToolStripMenuItem and
            // toolStripUpdateMethod, which exist only after it.
            InitializeComponent();

            _bGLPConform = bGLPConform;
            _bIsGRPMode = bGRPMode;


            _Licens = new LicensData.Licens();
            _ADCEmulator = null;

            StartUpMet = StartUpMethod;

            _IQOperator = null;
            _OQOperator = null;

            ReadIntervall = new System.Windows.Forms.Timer();
            ReadBuffer = new float[16];
            ReadBufferDAD = new float[1];

            DataControl = new List<AquiDataControl>();
            _AdditionalTrackControler = new AdditionalTracksControler();

            HPLCDisplayCont = new HPLCDisplayContainer();

            ChromatogrammGenerator = new ChromGenerator(User.Username);
            ChromatogrammGenerator.OnSaveIntervall +=
                new ChromGenerator.SaveIntervall(this.OnChramogrammSaved);

            // The timer fires OnReadData every 1000 ms. It is a Windows Forms timer, so ticks run
            // on the UI thread. It is not started here.
            ReadIntervall.Interval = 1000;
            ReadIntervall.Tick += new System.EventHandler(OnReadData);

            // All pending triggers and busy flags start cleared, so the first tick sees an idle
            // form.
            _StopTriggerReady = false;
            AddPointInTimer = true;

            bIsCollectiong = false;
            bIsClosing = false;
            bReadTimerProceeding = false;
            bIsStopping = false;
            bDisplayInjectionFormTrigger = false;
            bStopMethodTrigger = false;
            bOnInjectionTrigger = false;

            CurrentLayout = MdiLayout.Cascade;

            StartScreenToClose = Splash;
            _CurrentTimeBase = DateTime.Now;

            InstrumentFileParameter = InstumentFile;

            this.LoggedUser = User;
            // A user whose password is empty gets the lock menu item disabled.
            if (User.Password == "")
            {
                lockToolStripMenuItem.Enabled = false;
            }
            this.Calibrator = new AutoCalibrator(LoggedUser);
            this.Calibrator.OnDoAdditionalSequenceStuff +=
                new AutoCalibrator.DoAdditionalSequenceStuff(Calibrator_OnDoAdditionalSequenceStuff);
           
            bIsValidReferenceSpecc = false;
            _CurrentReportShape = null;
            _Printer = null;
            StartASLine = 0;

            bMethodRunning = false;

            toolStripUpdateMethod.Visible = false;
            bShowNextASInjectionLabel = true;

            TimeTableView = null;
            CurrentInjectionVolume = 0f;
            DeviceCommands = null;

            _FormStates = new StateControler();

            FlaggedFiles = new List<string>();

            // The list is only created here; its entries are read from the registry in OnLoad.
            RecentSequences = new RALRONEX.RecentFileControler(
                    "Software\\BRIDEDEX GmbH\\ChrSquence");
        }

      /// <summary>
      /// Returns the user's bCanRecord flag unchanged. When it is false, the splash screen is
      /// disposed before the error box is shown, and the caller decides what to do next.
      /// </summary>
      private bool ApplyPermission(ChromUser user)
      {

          if (user.UserLevel.bCanRecord == false)
          {
              if (StartScreenToClose != null)
              {
                  StartScreenToClose.Dispose();
              }

              MessageBox.Show(this,
                      ResourceControl.GetString("NoPermissionToRecord"),
                      ResourceControl.GetString("GeneralMessageBoxTitle"),
                      MessageBoxButtons.OK,
                      MessageBoxIcon.Error);
          }
          return user.UserLevel.bCanRecord;
      }

        private void SetLoggedUserLabelText()
        {
            if (LoggedUser != null)
            {
                this.UsernameStatusLabel.Text = LoggedUser.Username;
            }
        }

        /// <summary>
        /// Each file in the System\Skins folder under the startup path becomes a menu item. Its
        /// text is the file name without extension, and its Tag is the full path for
        /// OnCostumSkinClicked. Any exception, such as a missing folder, ends the loop silently,
        /// and items already added stay.
        /// </summary>
        private void LoadSkinFilesIntoMenu()
        {
            try
            {
                string[] Files = Directory.GetFiles(Application.StartupPath + "\\System\\Skins");
                ToolStripMenuItem Item;
                foreach (string name in Files)
                {
                    Item = new ToolStripMenuItem();
                    Item.Text = Path.GetFileNameWithoutExtension(name);
                    Item.Tag = name;

                    Item.Click += new EventHandler(OnCostumSkinClicked);
                    this.setStyleToolStripMenuItem.DropDownItems.Add(Item);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// When permission is denied, the audit trail gets both an open and a forced close entry.
        /// The form is then disposed, and the method returns before any menu is filled.
        /// </summary>
        private void OnLoad(object sender, System.EventArgs e)
        {

            if (ApplyPermission(LoggedUser) == false)
            {
                _CloseReason = ModuleCloseReason.ForceClose;
                GeneralAuditTrail.ModuleOpend(
                    LoggedUser.Username,
                    ResourceControl.GetString("AuditTrailModuleName"));
                GeneralAuditTrail.ModuleClosed(
                    LoggedUser.Username,
                    ResourceControl.GetString("AuditTrailModuleName"),
                    _CloseReason);
                base.Dispose();
                return;
            }

            // The stored list must be loaded before the menu is rebuilt from it.
            RecentSequences.Load();
            RefreshRecentFiles();

            this.SetLoggedUserLabelText();
            this.SetAquiStateLabelBaseline();

            this.PressureStatusLabel.Image = null;
            this.SolventStatusLabel.Image = null;
            this.SolventStatusLabel.Text = "";
            PressureStatusLabel.Text = "";

            DADTSMenuItem.Visible = false;

            this.UpdateInjectionStatusLabel("");

            LoadSkinFilesIntoMenu();
            FillPrinterMenu();
            FillExportTemplateMenu();
        }

        /// <summary>
        /// Makes the export submenu behave like a radio group. Every menu item is unchecked first,
        /// so toggling the sender always leaves it, and only it, checked. The sender's Tag holds
        /// the template value; a null Tag, as on the initial none item, stores an empty string. For
        /// example, clicking an item tagged "A" writes "A" to ExportTemplate. Registry or cast
        /// errors are swallowed, and the check marks may already have changed.
        /// </summary>
        private void OnExportTemplateClicked(object sender, EventArgs e)
        {
            try
            {
                foreach (ToolStripItem Item in this.AdditionalExportMenu.DropDownItems)
                {
                    // Separators are skipped because only menu items can be checked.
                    if (Item is ToolStripMenuItem)
                    {
                        (Item as ToolStripMenuItem).Checked = false;
                    }
                }

                (sender as ToolStripMenuItem).Checked = !(sender as ToolStripMenuItem).Checked;


                RegistryKey Chromatogramm;
                try
                {
                    String Text = "";
                    if ((sender as ToolStripMenuItem).Tag != null)
                    {
                        Text = ((string)(sender as ToolStripMenuItem).Tag);
                    }
                    // CreateSubKey opens the key if it exists and creates it otherwise.
                    Chromatogramm = Registry.CurrentUser.CreateSubKey("Software\\BRIDEDEX GmbH\\ChrRuntime");
                    Chromatogramm.SetValue("ExportTemplate", Text,
                            Microsoft.Win32.RegistryValueKind.String);
                    Chromatogramm.Close();
                }
                catch (Exception ee)
                {

                }
            }
            catch (Exception ee)
            {
            }
        }  
    }
}
