/*
 * Builds a chromatography method editor as a tabbed user control and moves a MethodContainer
 * between its pages in both directions. The constructor reads the instrument configuration,
 * creates one Analysis page and one PeakTable page per detector channel, and adds the general,
 * channel and optional time-table tabs to a NodeTab. Plug-ins are loaded last; they can add or
 * remove their own tabs and are notified on tab change, method load, save and open. The Method
 * setter spreads a container across the pages, and the getter gathers the page contents back into
 * the same container before handing it to plug-ins and returning it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using ChrPlug;
using SolbeVo.Method;

using RALRONEX;

using EvtaVan;
using MultiCalibView;

namespace LorsaRia
{
    public partial class MethodCtrl : UserControl
    {
        /// <summary>
        /// Holds the method that the Method setter last received; the Method getter writes page
        /// contents back into this same object, and BaseMethod and RejectLCProcedure act on it
        /// directly.
        /// </summary>
        private MethodContainer MetData;
        private RALRONEX.ConfigFileReader Instrument;
        private ChromUser LoggedUser;

        /// <summary>
        /// Stored negated: the ReprocessView setter saves !value and the getter returns
        /// !bReprocessView, so reading gives back the value last set.
        /// </summary>
        private bool bReprocessView;
        private bool _bIsOnlyView;

        private List<ChrPlugIn> _PlugIns;

        #region Navigation

        /// <summary>
        /// The only child control after construction; every page is placed in one of its tabs, and
        /// each AddTab returns an opaque ID object used later to select or remove that tab.
        /// </summary>
        private NodeTab _MainTab;

        #endregion Navigation

        #region Pages

        private GeneralPage _GeneralPage;
        private DocumentatipnPage2 _DocumentationPage;
        /// <summary>
        /// Eight slots indexed by channel number minus one, so channel 1 is slot 0; slots with no
        /// configured channel stay null, and every loop over this array skips them.
        /// </summary>
        private ChannelData[] _ChannelProperties;
        private class ChannelData
        {
            public string ChannelName;
            public ChannelProperties Analysis;
            public PeakTablePage PeakTable;
            /// <summary>
            /// ID returned by NodeTab.AddTab for this channel's tab; FocusOnAcqiPage selects it and
            /// GetSelectedChannel compares it by reference.
            /// </summary>
            public object TabID;
        }

        private LCProcedurePage2 _TimeTable;
        /// <summary>
        /// Set only while the time table is in use, and passed to RemoveTab when the general page
        /// reports that it is no longer used.
        /// </summary>
        private object _TimeTableTabID;

        #endregion Pages

        #region Events
        /// <summary>
        /// Raised with this control as sender whenever any channel's Analysis page raises
        /// IntegrationParameterEdited.
        /// </summary>
        public event EventHandler IntegrationParameterChanged;

        #endregion Events

        #region Konstruktor

        public MethodCtrl(ConfigFileReader Instrument)
        {
            InitializeComponent();

            SuspendLayout();

            MetData = new MethodContainer();
            this.Instrument = Instrument;
            // The file is read before any page is built, because every page and
            // CreateChannelControls query the instrument configuration.
            Instrument.ReadFile();

            LoggedUser = new ChromUser();

            // Leaves the NodeTab as the only child, so the docked tab control fills the whole
            // control.
            Controls.Clear();

            // Add Tabs -- Main Structure
            _MainTab = new NodeTab();
            _MainTab.Dock = DockStyle.Fill;
            _MainTab.OnTabPageChanged += new NodeTab.TabPageChanged(_MainTab_OnTabPageChanged);
            Controls.Add(_MainTab);

            _GeneralPage = new GeneralPage(Instrument);
            _GeneralPage.OnTimeTableUsageChanged += new GeneralPage.TimeTableUsageChanged(OnTimeTableUsageChanged);
            _GeneralPage.OnAnalysisTimeChanged += new GeneralPage.AnalysisTimeChanged(OnAnalysisTimeChanged);
            _DocumentationPage = new DocumentatipnPage2(Instrument);

            // Sized to eight slots; CreateChannelControls fills only the slots that the ADC or DAD
            // configuration calls for.
            _ChannelProperties = new ChannelData[8];
            CreateChannelControls();

            _TimeTable = new LCProcedurePage2(Instrument);

            // add Page Parts
            _GeneralPage.Dock = DockStyle.Fill;
            _DocumentationPage.Dock = DockStyle.Fill;

            _TimeTable.Dock = DockStyle.Fill;

            // Add channel controls
            for (int i = 0; i < _ChannelProperties.Length; i++)
                if (_ChannelProperties[i] != null)
                {
                    _ChannelProperties[i].Analysis.Dock = DockStyle.Fill;
                    _ChannelProperties[i].PeakTable.Dock = DockStyle.Fill;
                }

            // The information tab carries two sub-pages, General and Documentation, and is added
            // before the channel tabs so it comes first in the tab order.
            object tmp = _MainTab.AddTab(-1, ResourceControl.GetString("TabCaptionInformation"), ResourceControl.GetString("TabCaptionGeneral"), new Control[] { _GeneralPage }, ResourceControl.GetString("TabCaptionDocumentation"), new Control[] { _DocumentationPage });
            NodeTab.SetTabImage(tmp, Bitmaps.InfoTransparent, Bitmaps.InfoTransparent.Width - 10, 5);

            for (int i = 0; i < _ChannelProperties.Length; i++)
                if (_ChannelProperties[i] != null)
                    _ChannelProperties[i].TabID = _MainTab.AddTab(-1, _ChannelProperties[i].ChannelName, ResourceControl.GetString("TabCaptionAnalysis"), new Control[] { _ChannelProperties[i].Analysis }, ResourceControl.GetString("TabCaptionPeakTable"), new Control[] { _ChannelProperties[i].PeakTable });

            // Lets a peak table be pushed from one channel to all the others; see
            // OnBroadCastPeakTable.
            for (int i = 0; i < _ChannelProperties.Length; i++)
                if (_ChannelProperties[i] != null)
                    _ChannelProperties[i].PeakTable.OnBroadcastPeakTableToOtherChannels += new PeakTablePage.BroadcastPeakTable(OnBroadCastPeakTable);

            // Channel types for A/D converter and DAD detectors
            for (int i = 0; i < _ChannelProperties.Length; i++)
                if (_ChannelProperties[i] != null)
                {
                    // The configuration is read from the page, its Type changed, and then assigned
                    // back through the property below.
                    ChannelConfiguration ccNew = _ChannelProperties[i].Analysis.ChannelConfiguration;

                    // With an ADC, every slot whose 1-based number appears in anChannel becomes an
                    // AD converter channel; for example, anChannel {1, 3} marks slots 0 and 2. The
                    // DAD type is given to slot 0 only when there is no ADC.
                    if (Instrument.GetADC() != null)
                    {
                        int[] anChannel = Instrument.GetADC().anChannel;
                        foreach (int nChannel in anChannel)
                            if (nChannel == i + 1)
                                ccNew.Type = ChannelConfiguration.ADCONVERTER;
                    }
                    else if (Instrument.GetDAD() != null && i == 0)
                        ccNew.Type = ChannelConfiguration.DAD;

                    _ChannelProperties[i].Analysis.ChannelConfiguration = ccNew;
                }

            _bIsOnlyView = false;
            _PlugIns = new List<ChrPlugIn>();
            // Plug-ins load after every page and tab exists, because they may add their own tabs
            // through MethodPlugInPart_OnRegisterMethodPage.
            LoadPlugIns();

            ResumeLayout(true);
        }

        /// <summary>
        /// Passes the ID of the newly selected tab on to every loaded plug-in, so a plug-in can
        /// tell whether one of its own registered tabs is now active.
        /// </summary>
        void _MainTab_OnTabPageChanged(object ID)
        {
            if (_PlugIns != null)
                foreach (ChrPlugIn cpiLoop in _PlugIns)
                    cpiLoop.MethodPlugInPart.OnTabPageChanged(ID);
        }

        public void ActualizeDocumentation()
        {
            _DocumentationPage.MergeWithBase();
        }

        /// <summary>
        /// Chooses the channel layout. ADC plus DAD gives four fixed slots. ADC alone gives one
        /// slot per ADC entry. DAD alone gives four slots named from the "Channel" resource string.
        /// With neither, no channel pages are created. Each PeakTablePage is created first, because
        /// the ChannelProperties page takes it in its constructor.
        /// </summary>
        private void CreateChannelControls()
        {
            if (Instrument.GetADC() != null)
            {
                if (Instrument.GetDAD() != null)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        _ChannelProperties[i] = new ChannelData();
                        _ChannelProperties[i].PeakTable = new PeakTablePage(Instrument, i);
                        _ChannelProperties[i].Analysis = new ChannelProperties(Instrument, _ChannelProperties[i].PeakTable, i);
                        // Belegungsstatus dieses Kanals überprüfen.
                        bool bUsedFlag = false;
                        // Finds the ADC entry that maps to this slot and uses its name. For
                        // example, if no entry has channel number 3, slot 2 gets the "Channel"
                        // resource string followed by "3".
                        for (int j = 0; j < Instrument.GetADC().m_nElements; j++)
                        {
                            if (Instrument.GetADC().anChannel[j] - 1 == i)
                            {
                                bUsedFlag = true;
                                _ChannelProperties[i].ChannelName = Instrument.GetADC().astrName[j];
                                break;
                            }
                        }
                        if (!bUsedFlag)
                            _ChannelProperties[i].ChannelName = ResourceControl.GetString("Channel") + (i + 1).ToString();
                    }
                }
                else
                {
                    for (int i = 0; i < Instrument.GetADC().m_nElements; i++)
                    {
                        // ADC channel numbers are 1-based and must be between 1 and 8, or this
                        // index falls outside the eight-slot array. For example, anChannel {2, 5}
                        // fills slots 1 and 4 and leaves the others null.
                        _ChannelProperties[Instrument.GetADC().anChannel[i] - 1] = new ChannelData();
                        _ChannelProperties[Instrument.GetADC().anChannel[i] - 1].ChannelName = Instrument.GetADC().astrName[i];
                        _ChannelProperties[Instrument.GetADC().anChannel[i] - 1].PeakTable = new PeakTablePage(Instrument, Instrument.GetADC().anChannel[i] - 1);
                        _ChannelProperties[Instrument.GetADC().anChannel[i] - 1].Analysis = new ChannelProperties(Instrument, _ChannelProperties[Instrument.GetADC().anChannel[i] - 1].PeakTable, Instrument.GetADC().anChannel[i] - 1);
                    }
                }
            }
            else if (Instrument.GetDAD() != null)
            {
                for (int i = 0; i < 4; i++)
                {
                    _ChannelProperties[i] = new ChannelData();
                    _ChannelProperties[i].ChannelName = ResourceControl.GetString("Channel") + (i + 1).ToString();
                    _ChannelProperties[i].PeakTable = new PeakTablePage(Instrument, i);
                    _ChannelProperties[i].Analysis = new ChannelProperties(Instrument, _ChannelProperties[i].PeakTable, i);
                }
            }

            // Register Event for Integration

            for (int i = 0; i < _ChannelProperties.Length; i++)
                if (_ChannelProperties[i] != null)
                    _ChannelProperties[i].Analysis.IntegrationParameterEdited += new EventHandler(Analysis_IntegrationParameterEdited);
        }

        /// <summary>
        /// Turns the edit notice from any one channel into a single control-level event whose
        /// sender is this control.
        /// </summary>
        void Analysis_IntegrationParameterEdited(object sender, EventArgs e)
        {
            if (this.IntegrationParameterChanged != null)
                this.IntegrationParameterChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Creates one ChrPlugIn for each configured path. Only plug-ins that expose a
        /// MethodPlugInPart get their four callbacks wired and are kept. A plug-in whose
        /// construction throws is skipped, and loading continues with the next path.
        /// </summary>
        private void LoadPlugIns()
        {
            if (Instrument.GetPlugIns() != null && Instrument.GetPlugIns().PlugIns != null)
            {
                for (int i = 0; i < Instrument.GetPlugIns().PlugIns.Count; ++i)
                {
                    try
                    {
                        ChrPlugIn cpiNew = new ChrPlugIn(Instrument.GetPlugIns().PlugIns[i].PlugInPath);

                        if (cpiNew.MethodPlugInPart != null)
                        {
                            cpiNew.MethodPlugInPart.OnOverriderMethodPageContent += new ChrPlug.MethodPlugIn.OverriderMethodPageContent(MethodPlugInPart_OnOverriderMethodPageContent);
                            cpiNew.MethodPlugInPart.OnRegisterMethodPage += new ChrPlug.MethodPlugIn.RegisterMethodPage(MethodPlugInPart_OnRegisterMethodPage);
                            cpiNew.MethodPlugInPart.OnDeRegisterMethodPage += new ChrPlug.MethodPlugIn.DeRegisterMethodPage(MethodPlugInPart_OnDeRegisterMethodPage);
                            cpiNew.MethodPlugInPart.OnGetMethodControl += new ChrPlug.MethodPlugIn.GetMethodControl(MethodPlugInPart_OnGetMethodControl);

                            _PlugIns.Add(cpiNew);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // Initialization runs only after the whole list has been built, so every kept plug-in
            // receives the instrument's current XML document.
            foreach (ChrPlugIn cpiLoop in _PlugIns)
                cpiLoop.MethodPlugInPart.OnInitialize(Instrument.CurrentXmlDocument);
        }

        #endregion Konstruktor

        #region public Ereigniss Funktionen

        /// <summary>
        /// Adds the time-table tab when use is switched on and removes the tab by its stored ID
        /// when use is switched off.
        /// </summary>
        private void OnTimeTableUsageChanged(bool bTimeTableUsed)
        {
            if (bTimeTableUsed)
            {
                _TimeTableTabID = _MainTab.AddTab(-1, ResourceControl.GetString("TabCaptionTimeTable"), new Control[] { _TimeTable });
                NodeTab.SetTabImage(_TimeTableTabID, Bitmaps.TimeTable, Bitmaps.TimeTable.Width - 5, 5);
            }
            else
            {
                _MainTab.RemoveTab(_TimeTableTabID);
            }
        }

        /// <summary>
        /// Passes the new analysis time to the peak table of every existing channel.
        /// </summary>
        private void OnAnalysisTimeChanged(float fTime)
        {
            for (int i = 0; i < _ChannelProperties.Length; i++)
                if (_ChannelProperties[i] != null)
                    _ChannelProperties[i].PeakTable.SetAnalysisTime(fTime);
        }

        private Control MethodPlugInPart_OnGetMethodControl()
        {
            return this;
        }

        /// <summary>
        /// Removes the tab whose ID a plug-in obtained earlier from
        /// MethodPlugInPart_OnRegisterMethodPage.
        /// </summary>
        private void MethodPlugInPart_OnDeRegisterMethodPage(object ID)
        {
            _MainTab.RemoveTab(ID);
        }

        /// <summary>
        /// Returns the new tab's ID to the plug-in, which needs it for a later deregistration;
        /// nPosition is passed straight to AddTab.
        /// </summary>
        private object MethodPlugInPart_OnRegisterMethodPage(string TabName, IEnumerable<Control> Content, int nPosition)
        {
            return _MainTab.AddTab(nPosition, TabName, Content);
        }

        /// <summary>
        /// Gives each loaded plug-in the saved file name so it can save its own extension data.
        /// </summary>
        public void OnMethodeSaved(string Filename)
        {
            foreach (ChrPlugIn cpiLoop in _PlugIns)
                cpiLoop.MethodPlugInPart.OnSaveMethodExtension(Filename);
        }

        /// <summary>
        /// Gives each loaded plug-in the opened file name so it can load its own extension data.
        /// </summary>
        public void OnMethodeOpened(string Filename)
        {
            foreach (ChrPlugIn cpiLoop in _PlugIns)
                cpiLoop.MethodPlugInPart.OnOpenMethodExtension(Filename);
        }

        private void MethodPlugInPart_OnOverriderMethodPageContent(ChrPlug.MethodPlugIn.MethodPageTyp TargetPage, Control Content)
        {
            throw new Exception("Not Implemented by LorsaRia");
        }
        #endregion public Ereigniss Funktionen

        #region private Funktionen

        /// <summary>
        /// Berechtigungsmanager
        /// </summary>
        private void ApplyPermission()
        {
            for (int i = 0; i < _ChannelProperties.Length; i++)
                if (_ChannelProperties[i] != null)
                {
                    // Editing of the peak table also depends on the integration-parameter right,
                    // which is passed along as the second argument.
                    _ChannelProperties[i].Analysis.SetPermisson(LoggedUser.UserLevel.bCanEditIntegrationParameter);
                    _ChannelProperties[i].PeakTable.SetPermisson(LoggedUser.UserLevel.bCanEditPeakTable, LoggedUser.UserLevel.bCanEditIntegrationParameter);
                }

            _TimeTable.SetPermission(LoggedUser.UserLevel.bCanEditTimeTable);
            // The user-level flags for the general and documentation pages are negative
            // ("CanNot"), so they are inverted before being passed on.
            _GeneralPage.SetPermission(LoggedUser.UserLevel.bCanNotEditGeneralMethodPage == false);
            _DocumentationPage.SetPermission(LoggedUser.UserLevel.bCanNotEditMethodDocumentation == false);
        }

        #endregion private Funktionen

        #region public Funktionen

        #region Eigenschaften

        /// <summary>
        /// Setting the user applies that user's rights to every page at once; the getter only
        /// returns the stored user.
        /// </summary>
        public ChromUser CurrentUser
        {
            set
            {
                LoggedUser = value;
                ApplyPermission();
            }
            get
            {
                return LoggedUser;
            }
        }

        /// <summary>
        /// The setter needs at least one ChannelConfig entry, because run time and slice width are
        /// read from entry 0. A channel slot receives config and calculation data only if the
        /// container has an entry at that index; the rest keep their current contents.
        /// </summary>
        public MethodContainer Method
        {
            set
            {
                MetData = value;
                _GeneralPage.MethodInformation = value.Info;
                _GeneralPage.Runtime = value.ChannelConfig[0].RunTime;
                _GeneralPage.SliceWidth = value.ChannelConfig[0].SliceWidth;
                _GeneralPage.DADMin = value.DADConfig.RangeMin;
                _GeneralPage.DADMax = value.DADConfig.RangeMax;

                for (int i = 0; i < _ChannelProperties.Length; i++)
                    if (_ChannelProperties[i] != null)
                    {
                        if (i < value.ChannelConfig.Count)
                            _ChannelProperties[i].Analysis.ChannelConfiguration = value.ChannelConfig[i];

                        if (i < value.Calc.Count)
                        {
                            _ChannelProperties[i].Analysis.Calculation = value.Calc[i];
                            _ChannelProperties[i].Analysis.SetCalibration(value.Calibration);
                            // The peak table is assigned before the calibration is set and the
                            // graphic table is reset, so the reset works on the new table.
                            _ChannelProperties[i].PeakTable.PeakTable = value.Calc[i].PeakTable;
                            _ChannelProperties[i].PeakTable.SetCalibration(value.Calibration);
                            _ChannelProperties[i].PeakTable.ResetGrafikPeakTable();
                        }
                    }

                _DocumentationPage.Documentation = value.DocumentTable;
                _TimeTable.TimeTable = value.LCPrud;

                if (_PlugIns != null)
                    foreach (ChrPlugIn cpiLoop in _PlugIns)
                        cpiLoop.MethodPlugInPart.OnMethodLoaded(MetData);
            }
            get
            {
                // The getter copies page contents into the stored MetData and returns that same
                // object, not a new one.
                MetData.Info = _GeneralPage.MethodInformation;
                MetData.DADConfig.RangeMin = _GeneralPage.DADMin;
                MetData.DADConfig.RangeMax = _GeneralPage.DADMax;

                // Run time and slice width from the general page are written to every
                // ChannelConfig entry, including entries that have no channel page.
                for (int i = 0; i < MetData.ChannelConfig.Count; i++)
                {
                    if (i < _ChannelProperties.Length && _ChannelProperties[i] != null)
                        MetData.ChannelConfig[i] = _ChannelProperties[i].Analysis.ChannelConfiguration;
                    MetData.ChannelConfig[i].RunTime = _GeneralPage.Runtime;
                    MetData.ChannelConfig[i].SliceWidth = _GeneralPage.SliceWidth;
                }

                for (int i = 0; i < MetData.Calc.Count; i++)
                {
                    if (i < _ChannelProperties.Length && _ChannelProperties[i] != null)
                    {
                        MetData.Calc[i] = _ChannelProperties[i].Analysis.Calculation;
                        // The peak table is taken from the PeakTable page and written over the one
                        // held by the Calculation just copied from the Analysis page.
                        MetData.Calc[i].PeakTable = _ChannelProperties[i].PeakTable.PeakTable;
                    }
                }

                MetData.DocumentTable = _DocumentationPage.Documentation;
                MetData.LCPrud = _TimeTable.TimeTable;

                // Plug-ins get a last chance to change the gathered method before it is returned.
                if (_PlugIns != null)
                    foreach (ChrPlugIn cpiLoop in _PlugIns)
                        cpiLoop.MethodPlugInPart.OnEditMethodBeforSave(MetData);

                return MetData;
            }

        }

        /// <summary>
        /// Setting the name passes it to the Analysis page of every existing channel; the getter
        /// always returns null.
        /// </summary>
        public string LoadedFileName
        {
            set
            {
                for (int i = 0; i < _ChannelProperties.Length; i++)
                    if (_ChannelProperties[i] != null)
                        _ChannelProperties[i].Analysis.LoadedMethod = value;
            }
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gives every other existing channel the sender's peak-table list and its number of
        /// concentration levels; the sender's own channel is left as it is.
        /// </summary>
        private void OnBroadCastPeakTable(PeakTablePage sender)
        {
            List<CalculationPeakTableLine> ptlt = sender.PeakTable;

            for (int i = 0; i < _ChannelProperties.Length; i++)
            {
                if (_ChannelProperties[i] != null && _ChannelProperties[i].PeakTable != sender)
                {
                    Calculation calcNew = _ChannelProperties[i].Analysis.Calculation;
                    calcNew.NumOfConcLevels = sender.ConcentrationLevels;
                    _ChannelProperties[i].Analysis.Calculation = calcNew;
                    _ChannelProperties[i].PeakTable.PeakTable = ptlt;
                }
            }
        }

        /// <summary>
        /// Takes a 1-based channel number; for example, 3 selects slot 2's tab. Numbers outside
        /// 1–8, and empty slots, do nothing.
        /// </summary>
        public void FocusOnAcqiPage(int nChannel)
        {
            int nChannelIndex = nChannel - 1;
            if (nChannelIndex >= 0 && nChannelIndex < _ChannelProperties.Length)
                if (_ChannelProperties[nChannelIndex] != null)
                    _MainTab.SelectTab(_ChannelProperties[nChannelIndex].TabID);
        }

        public void SetGraficPeakTableChromatogram(string Chromatogram, string DisplayName)
        {
            for (int i = 0; i < _ChannelProperties.Length; i++)
                if (_ChannelProperties[i] != null)
                    _ChannelProperties[i].PeakTable.InsertMeChromatogram(Chromatogram, DisplayName);
        }

        public bool IsOnlyView
        {
            get
            {
                return _bIsOnlyView;
            }
            set
            {
                _bIsOnlyView = value;
            }
        }

        /// <summary>
        /// The setter passes the flag to every page. The channel Analysis pages also receive the
        /// current IsOnlyView value, so IsOnlyView must be set before this for it to take effect.
        /// </summary>
        public bool ReprocessView
        {
            get
            {
                return !bReprocessView;
            }
            set
            {
                bReprocessView = !value;

                _GeneralPage.SetReprocessView(value);
                _DocumentationPage.ReprocessView = value;

                _TimeTable.ReprocessView = value;
                for (int i = 0; i < _ChannelProperties.Length; i++)
                    if (_ChannelProperties[i] != null)
                        _ChannelProperties[i].Analysis.SetReprocessView(value, _bIsOnlyView);
            }
        }

        public void EnableIntegrationparamterEditing(bool bEnabled)
        {
            for (int i = 0; i < _ChannelProperties.Length; i++)
                if (_ChannelProperties[i] != null)
                    _ChannelProperties[i].Analysis.EnableIntegratonParameterEditing(bEnabled);
        }

        public string BaseMethod
        {
            get
            {
                return MetData.BaseMethod;
            }
            set
            {
                MetData.BaseMethod = value;
            }
        }

        #endregion Eigenschaften

        /// <summary>
        /// Disposing the control also disposes the designer's components container through the
        /// Dispose override.
        /// </summary>
        public void Destroy()
        {
            Dispose();
        }

        public void ShowMouseOverHelps(bool bState)
        {
            _GeneralPage.ShowInformation(bState);
            for (int i = 0; i < _ChannelProperties.Length; i++)
                if (_ChannelProperties[i] != null)
                    _ChannelProperties[i].Analysis.ShowInformation(bState);
        }

        /// <summary>
        /// Marks every line whose FunctionType is 0 as unused. It acts directly on MetData.LCPrud
        /// and does not touch _TimeTable.
        /// </summary>
        public void RejectLCProcedure()
        {
            for (int i = 0; i < MetData.LCPrud.Count; ++i)
            {
                if (MetData.LCPrud[i].FunctionType == 0)
                    MetData.LCPrud[i].IsLineUsed = false;
            }
        }

        public void NewInformationTime(string t)
        {
            _GeneralPage.SetTime(t);
        }

        /// <summary>
        /// Draws a dotted line at height nY from nX1 to nX2, with a 3-pixel filled dot centred on
        /// its left end. The caller's smoothing mode is saved at the start and restored after
        /// drawing.
        /// </summary>
        public static void DrawSeperator(Graphics g, int nY, int nX1, int nX2)
        {
            try
            {
                SmoothingMode tmp = g.SmoothingMode;
                using (Pen pen = new Pen(Color.FromArgb(23, 111, 179), 1.0f))
                {
                    pen.DashStyle = DashStyle.Dot;
                    g.SmoothingMode = SmoothingMode.HighSpeed;
                    g.DrawLine(pen, nX1, nY, nX2, nY);

                    g.SmoothingMode = SmoothingMode.HighQuality;
                    using (Brush brush = new SolidBrush(pen.Color))
                        g.FillEllipse(brush, nX1 - 1.5f, nY - 1.5f, 3.0f, 3.0f);
                }

                g.SmoothingMode = tmp;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the 1-based number of the channel whose tab is selected, matched by reference to
        /// the stored tab IDs. It returns -1 when a non-channel tab, such as the information or
        /// time-table tab, is selected.
        /// </summary>
        public int GetSelectedChannel()
        {
            object objSelectedTabID = _MainTab.GetSelectedID();
            for (int i = 0; i < _ChannelProperties.Length; i++)
                if (_ChannelProperties[i] != null)
                    if (_ChannelProperties[i].TabID == objSelectedTabID)
                        return i + 1;

            return -1;
        }

        #endregion public Funktionen
    }
}
