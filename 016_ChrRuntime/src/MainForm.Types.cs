namespace ChrRuntime
{
    using System;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// The nested types, delegates and handlers of the main form that its other parts use.
    /// </summary>
    public partial class MainForm
    {
        /// <summary>The display parameters of one acquisition channel (A/D channel or DAD wavelength).</summary>
        public class ChannelDisplayInfo
        {
            public int Channel;
            public float MaxIntesity;
            public float MinIntensity;
            public int SliceWitdh;
            public bool Normalize;
            public int Typ;
            public int Wave;
            public float Resolution;

            public ChannelDisplayInfo(int nChannel, float fMax, float fMin, int nSliceWidth, bool bNormalize, int nTyp, int nWave, float fResolution)
            {
                Channel = nChannel;
                MaxIntesity = fMax;
                MinIntensity = fMin;
                SliceWitdh = nSliceWidth;
                Normalize = bNormalize;
                Typ = nTyp;
                Wave = nWave;
                Resolution = fResolution;
            }
        }

        /// <summary>All channels in one acquisition window (stack) or one window per channel (split).</summary>
        public enum DisplayMode
        {
            DISPLAYMODE_SPLIT,
            DISPLAYMODE_STACK
        }

        /// <summary>What a stop ends: the whole method, the current acquisition, or the autosampler sequence.</summary>
        public enum AcquisitionStopMode
        {
            StopMethod,
            StopCurrentAcquisition,
            StopAutosampler
        }

        /// <summary>The device control panel and its entry in the window menu.</summary>
        public class HPLCDisplayContainer
        {
            public ControlForm HPLCDisplay;
            public ToolStripMenuItem myMenuEntry;
        }

        /// <summary>The spectrometer's set-up as MMSNT.dll's MmsInit fills it.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public unsafe struct spec_data
        {
            public UInt16 us_scanlength;
            public fixed float f_darkdata[2048];
        }

        private delegate bool CallBoolStringFunc(string Filename);
        private delegate bool DelegateCallBoolVoidFunktion();
        private delegate void DelegateCallVoidASReasonFunction(BaseAutosamplerControl.AutosamplerErrorReason Reason);

        /// <summary>dwData of the WM_COPYDATA by which a second start hands its sequence (run script) over.</summary>
        private const int RuntimeScriptCopyData = 42;

        /// <summary>
        /// Receives the sequence that a second start of the runtime for this configuration sends
        /// (Program.Main, WM_COPYDATA with dwData 42) and loads it as a start-up sequence is loaded.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == Program.WM_COPYDATA && m.LParam != IntPtr.Zero)
            {
                Program.COPYDATASTRUCT cd = (Program.COPYDATASTRUCT)Marshal.PtrToStructure(m.LParam, typeof(Program.COPYDATASTRUCT));
                if (cd.dwData == (UIntPtr)RuntimeScriptCopyData)
                {
                    LoadRuntimeScript(cd.lpData);
                }
            }
            base.WndProc(ref m);
        }

        /// <summary>Loads a sequence handed over by another start, when loading is possible now.</summary>
        internal void LoadRuntimeScript(string Script)
        {
            if (string.IsNullOrEmpty(Script) || !toolStripLoadMethod.Enabled)
                return;
            StartUpMet = Script;
            BeginInvoke(new DelegateCallVoidVoidFunktion(LoadStartUpMethod));
        }

        /// <summary>
        /// Saves what is recorded so far of the running acquisition, integrates it and opens it in
        /// the reprocessing program; the run goes on.
        /// </summary>
        private void OnTemporaryIntegrationClicked(object sender, EventArgs e)
        {
            if (!bIsCollectiong || CurrentFile == null)
                return;
            ChromatogrammGenerator.Save();
            if (IntegrateContainer(CurrentFile))
            {
                try
                {
                    Process.Start(Application.StartupPath + "\\ChrReprocess2.exe", "\"" + CurrentFile + "\"");
                }
                catch (Exception ex)
                {
                    ShowUnModalErrorMessage(ex.Message, ResourceControl.GetString("GeneralMessageBoxTitle"));
                }
            }
        }

        /// <summary>
        /// Saves the baseline that the acquisition windows hold (recorded while no run was started)
        /// as a chromatogram file, so that a run whose start was missed is not lost.
        /// </summary>
        private void OnRescueBaselineDataClicked(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Data files (*.cfd)|*.cfd";
            dlg.FileName = "Baseline_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".cfd";
            if (dlg.ShowDialog(this) != DialogResult.OK)
                return;
            ChromGenerator Rescue = new ChromGenerator(LoggedUser.Username);
            foreach (AquiDataControl ctrl in DataControl)
            {
                foreach (AquiData data in ctrl.Channels)
                {
                    int nIndex = GetADCInstrumentIndexFromChannel(data.Channel);
                    if (nIndex < 0 || data.AcqData == null)
                        continue;
                    Rescue.AddChromatogramm((int)data.AcqData.SliceWidth, InstrumentConfig.GetADC().strDimension[nIndex], 0f, 0f,
                        data.Channel, InstrumentConfig.GetADC().anOffset[nIndex], InstrumentConfig.GetADC().afFactor[nIndex],
                        1, 1, "Baseline", 1f, 1f, 1f, 0, 0, data, dlg.FileName);
                    Rescue.StartToSave(data.Channel);
                }
            }
            Rescue.Save();
        }

        /// <summary>Whether an acquisition records now (the autosampler skips injections meanwhile).</summary>
        public bool IsCollecting
        {
            get { return bIsCollectiong; }
        }

        /// <summary>The runtime's device control panel (null without device control).</summary>
        public ControlForm GetMyDeviceControlForm()
        {
            return HPLCDisplayCont != null ? HPLCDisplayCont.HPLCDisplay : null;
        }

        /// <summary>Shows the peak windows of the (next) loaded method in the acquisition windows.</summary>
        private void UpdatePeakWindow()
        {
            foreach (Form item in this.MdiChildren)
            {
                if (item is AquiForm)
                    LoadPeakWndFromMethod(item as AquiForm);
            }
        }

        /// <summary>The running method took over the changed method file (MethodProcess.OnMethodActualized).</summary>
        private void OnActualizedMethod()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new DelegateCallVoidVoidFunktion(OnActualizedMethod));
                return;
            }
            UpdatePeakWindow();
            PlugInControler.MethodLoaded(ProcessControl.CurrentMethodProcess.LoadedFileName, ProcessControl.CurrentMethodProcess.GetMethod());
        }

        /// <summary>Reads the changed method file into the running method (update-method button).</summary>
        private void DoMethodActualization()
        {
            try
            {
                ProcessControl.CurrentMethodProcess.ActualizeMethod();
                if (!bMethodRunning)
                    ProcessControl.CurrentMethodProcess.UpdateMethodIsNessesary();
                toolStripUpdateMethod.Visible = false;
            }
            catch (Exception e)
            {
                MessageBox.Show(this, e.Message, ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>Reads the changed sequence file; it replaces the current one at the next line.</summary>
        private void DoSequenceActualization()
        {
            try
            {
                ProcessControl.ActualizeSequence();
                if (!bMethodRunning)
                    ProcessControl.UpdateSequenceIfNessesary();
                toolStripUpdateMethod.Visible = false;
            }
            catch (Exception e)
            {
                MessageBox.Show(this, e.Message, ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
