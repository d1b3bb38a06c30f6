/*
 * Runs the main form's acquisition display and method loading. The timer handler OnReadData drains
 * the ADC channels and the DAD spectra. ADC samples are scaled per channel and DAD values are cut
 * out of a log spectrum built against a saved reference. Both are then pushed into every
 * AquiDataControl in DataControl, and the latest values go to the HPLC display and hardware
 * analysis. ChannelSet, DataControl, AddPointInTimer and the spectrum buffers SpecBuff,
 * RefSpecBuff and LogSpecBuff are shared; the read methods lock the form, and view rebuilds clear
 * AddPointInTimer while DataControl is swapped. Window, skin and layout menu handlers sit
 * alongside the loading of a method from a dialog, a recent file or a remote call.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;
using RALRONEX;
using SolbeVo;
using SolbeVo.Method;
using EvtaVan;
using QuasaLix;
using LicensData;

namespace ChrRuntime
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Dispatches a Window menu click by comparing sender with each known menu entry and
        /// toggles the visibility of the matching form. The HPLC and per-channel entries are driven
        /// by CheckState, so an Indeterminate entry is left untouched; the spectrum and DAD forms
        /// flip their Checked flag and show or hide to match.
        /// </summary>
        private void OnClickedWindowMenuItem(object sender, EventArgs e)
        {
            //Open or hide the hplsDisplayForm
            if (sender == HPLCDisplayCont.myMenuEntry)
            {
                // The check state is changed in the same branch as Show/Hide, so the menu mark
                // always describes the state the form is being put into.
                switch (HPLCDisplayCont.myMenuEntry.CheckState)
                {
                    case CheckState.Checked:
                        HPLCDisplayCont.myMenuEntry.CheckState = CheckState.Unchecked;
                        HPLCDisplayCont.HPLCDisplay.Hide();
                        break;
                    case CheckState.Unchecked:
                        HPLCDisplayCont.myMenuEntry.CheckState = CheckState.Checked;
                        HPLCDisplayCont.HPLCDisplay.Show();
                        break;
                }
            }
            else if (SpecAquiForm != null && SpecAquiForm.MyMenuItem == sender)
            {
                SpecAquiForm.MyMenuItem.Checked = !SpecAquiForm.MyMenuItem.Checked;
                if (SpecAquiForm.MyMenuItem.Checked)
                    SpecAquiForm.Show();
                else
                    SpecAquiForm.Hide();
            }
            else if (DADAquiForm != null && DADAquiForm.MyMenuItem == sender)
            {
                DADAquiForm.MyMenuItem.Checked = !DADAquiForm.MyMenuItem.Checked;
                if (DADAquiForm.MyMenuItem.Checked)
                    DADAquiForm.Show();
                else
                    DADAquiForm.Hide();
            }
            else
            {
                // Any sender not matched above is searched among the acquisition views; if none
                // matches, the click does nothing.
                foreach (AquiDataControl item in DataControl)
                {
                    if (sender == item.myMenuEntry)
                    {
                        if (item.myMenuEntry.CheckState == CheckState.Checked)
                        {
                            item.AquiView.Hide();
                            item.myMenuEntry.CheckState = CheckState.Unchecked;
                        }
                        else if (item.myMenuEntry.CheckState == CheckState.Unchecked)
                        {
                            item.AquiView.Show();
                            item.myMenuEntry.CheckState = CheckState.Checked;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Toggles the hardware analysis window, then copies its actual Visible state into the menu
        /// check instead of inverting the check, so the two cannot drift apart.
        /// </summary>
        private void OnHardwareAnalysisMenuItemClicked(object sender, EventArgs e)
        {
            if (_HardwareAnalysis.Visible)
            {
                _HardwareAnalysis.Hide();
            }
            else
            {
                _HardwareAnalysis.Show();
            }
            _HardwareAnalysis.MyMenuEntry.Checked = _HardwareAnalysis.Visible;
        }

        /// <summary>
        /// Applies the skin file stored in the clicked menu item's Tag; items without a string Tag
        /// are ignored. The file is stored through SetRegKeySkinFile so that views built later by
        /// GetStackedChannelForm and GetSplittedChannelForm pick it up through GetRegKeySkinFile.
        /// Existing acquisition views, the spectrum form and the additional track view are reloaded
        /// immediately.
        /// </summary>
        private void OnCostumSkinClicked(object sender, EventArgs e)
        {
            string SkinFile = null;
            if (sender is ToolStripMenuItem && (sender as ToolStripMenuItem).Tag is string)
            {
                SkinFile = (string)(sender as ToolStripMenuItem).Tag;
            }
            if (SkinFile != null)
            {
                SetRegKeySkinFile(SkinFile);
                foreach (AquiDataControl item in DataControl)
                {
                    item.AquiView.LoadSkin(SkinFile);
                    // Invalidate forces a repaint so the new skin is visible without waiting for
                    // the next data update.
                    item.AquiView.Invalidate();
                }
                if (SpecAquiForm != null)
                {
                    SpecAquiForm.LoadSkin(SkinFile);
                }
                if (_AdditionalTrackControler != null && _AdditionalTrackControler.View != null)
                {
                    _AdditionalTrackControler.View.LoadSkin(SkinFile);
                }
                // Moves the check mark in the Style menu to the item just applied.
                SelectSkinItem(SkinFile);
            }
        }

        /// <summary>
        /// Checks every Style menu item whose Tag equals the given file name and unchecks the rest.
        /// Items whose Tag is not a string compare as null, so they are checked only when
        /// SkinFileName is null.
        /// </summary>
        private void SelectSkinItem(string SkinFileName)
        {
            try
            {
                // The foreach casts each drop-down item to ToolStripMenuItem, so a non-menu item
                // throws at that point and the items after it keep their previous check state.
                foreach (ToolStripMenuItem item in this.setStyleToolStripMenuItem.DropDownItems)
                {
                    item.Checked = (item.Tag as string) == SkinFileName;
                }
            }
            catch (Exception)
            {
                //will happen if one of the dropdown items isn't a menu item...
            }
        }

        //Read the inremnt
        private ConfigFileReader GetConfigFile(string ConfigFile)
        {
            // With no file given, the instrument selection dialog is asked for a configuration
            // restricted to the logged-in user's allowed list.
            if (ConfigFile == null)
            {
                InstrumentSelection InstSelDialog = new InstrumentSelection();
                ConfigFile = InstSelDialog.LoadInstruments(Application.StartupPath + "\\System\\", LoggedUser.AllowedConfigFileList);
                if (ConfigFile == null)
                {
                    // When LoadInstruments yields no file, the dialog is shown modally and its
                    // selection is returned directly, without the path resolution and reading
                    // below.
                    InstSelDialog.ShowDialog();
                    return InstSelDialog.GetSelInstrument();
                }

            }
            if (ConfigFile != null)
            {
                try
                {
                    // Relative names are resolved against the System folder under the application
                    // start path, the same folder the selection dialog scans.
                    if (!System.IO.Path.IsPathRooted(ConfigFile))
                    {
                        ConfigFile = Application.StartupPath + "\\System\\" + ConfigFile;
                    }
                    ConfigFileReader ConfigReader = new ConfigFileReader(ConfigFile);
                    // The reader is returned only after ReadFile succeeds; any read error is shown
                    // to the user and turns into a null result.
                    ConfigReader.ReadFile();
                    return ConfigReader;
                }
                catch (Exception Exp)
                {
                    MessageBox.Show(this, Exp.Message, ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }
            return null;
        }


        /// <summary>
        /// Timer tick that reads all hardware, then refreshes the views. bReadTimerProceeding makes
        /// a tick that arrives while a previous one is still running return immediately instead of
        /// reading twice.
        /// </summary>
        private void OnReadData(object sender, EventArgs e)
        {
            if (!bReadTimerProceeding)
            {
                bReadTimerProceeding = true;
                ReadADC();
                // ADC data is read before DAD data on every tick, and both finish before any view
                // is redrawn.
                ReadDAD();

                //Displays the input
                if (DataControl != null && !bIsStopping)
                {
                    foreach (AquiDataControl item in DataControl)
                    {
                        // ViewBuffer is skipped while stopping so views are not redrawn during
                        // teardown.
                        item.AquiView.ViewBuffer();
                    }
                }
                bReadTimerProceeding = false;
                // End-of-acquisition by time is only checked here when ChannelSet is empty; when
                // channels exist, completion is signalled through the AquiDataControl
                // OnChannelAcquisitionComplete event wired to OnAcquisitionComplete.
                if(System.DateTime.Now >= _NextAcquisitionEnd && ChannelSet.Count == 0)
                {
                    if (_StopTriggerReady && IsCollecting)
                    {
                        // The null sender and -1 passed here are the same handler arguments used
                        // for channel completion, but with no specific channel.
                        OnAcquisitionComplete(null, -1);
                    }
                }

            }
        }

        /// <summary>
        /// Drains every ADC channel in ChannelSet, applies per-channel scaling, and fans each
        /// sample out to all acquisition controls. Nothing happens while AddPointInTimer is false,
        /// which is how view rebuilds keep samples out of a DataControl list that is being
        /// replaced.
        /// </summary>
        private void ReadADC()
        {
            lock (this)
            {
                short stDataResult;
                Int16 nStatus = 0, nIndex;
                // Holds the newest sample for channels 1 to 4, indexed by channel number minus
                // one, for the HPLC display.
                float[] Values = new float[4];

                if (ChannelSet != null && AddPointInTimer)
                {
                    for (int nChannel = 0; nChannel < ChannelSet.Count; nChannel++)
                    {
                        if (ChannelSet[nChannel].Typ == ChannelConfiguration.ADCONVERTER)
                        {
                            // Repeats the read while the driver reports a non-zero status, so a
                            // backlog larger than ReadBuffer is emptied in several passes on one
                            // tick.
                            do //loop while there is data at the adc
                            {
                                try
                                {
                                    // Licensed builds read from the hardware through ReadData; the
                                    // demo version uses _ADCEmulator when one exists, and
                                    // otherwise produces zero samples.
                                    if (_Licens.Version != Licens.ChromStar7Version.DemoVersion)
                                    {
                                        stDataResult = ReadData((short)ChannelSet[nChannel].Channel, ReadBuffer, (Int16)ReadBuffer.Length, ref nStatus, 0);
                                    }
                                    else if (_ADCEmulator != null)
                                    {
                                        stDataResult = (short)_ADCEmulator.Read(ChannelSet[nChannel].Channel, ReadBuffer, out nStatus);
                                    }
                                    else
                                    {
                                        stDataResult = 0;
                                    }
                                }
                                catch
                                {
                                    // A failing read counts as zero samples, so the scaling loop
                                    // below is skipped; nStatus is cleared so the do-loop ends.
                                    stDataResult = 0;
                                    nStatus = 0;
                                }
                                try
                                {
                                    // Plug-ins get the raw, unscaled samples and the sample count
                                    // before scaling; a plug-in failure is reported in a non-modal
                                    // box so the timer keeps running.
                                    PlugInControler.EditDataPoints(ChannelSet[nChannel].Channel, ReadBuffer, stDataResult);
                                }
                                catch (Exception execPlgIn) {
                                    UnModalMessageBox msgBox = new UnModalMessageBox("EditDataPoints PlugIn Error: " + execPlgIn.Message, "PlugIn Error");
                                    msgBox.Show();
                                }

                                //Add new Count-Value to HardwareAnalysis
                                try { _HardwareAnalysis.SetChannelCount(ChannelSet[nChannel].Channel, stDataResult); }
                                catch (Exception Exp) { }

                                for (nIndex = 0; nIndex < stDataResult; nIndex++)
                                {
                                    // Scaling is gain then offset, using the position nChannel in
                                    // ChannelSet, not the channel number, to index the ADC factor
                                    // and offset arrays. With factor 2 and offset 5, a raw 100
                                    // becomes 205.
                                    ReadBuffer[nIndex] = ReadBuffer[nIndex] * InstrumentConfig.GetADC().afFactor[nChannel];
                                    ReadBuffer[nIndex] = ReadBuffer[nIndex] + InstrumentConfig.GetADC().anOffset[nChannel];                                    
                                    // Each scaled sample goes to every acquisition control; each
                                    // control takes only the points for channels it watches.
                                    foreach(AquiDataControl aquidata in DataControl)
                                    {
                                         aquidata.AddPoinToChannel(ReadBuffer[nIndex], ChannelSet[nChannel].Channel);
                                    }
                                }
                                //remember the last value for hplc display
                                if (((ChannelSet[nChannel].Channel - 1) < Values.Length) && (stDataResult >= 1) && (stDataResult <= ReadBuffer.Length))
                                {
                                    // Only the last sample of the pass is kept, and only when the
                                    // pass returned between one and ReadBuffer.Length samples.
                                    Values[ChannelSet[nChannel].Channel - 1] = ReadBuffer[stDataResult - 1];
                                }
                            } while (nStatus != 0);
                        } //if (ChannelSet[nChannel].Typ == ChannelConfiguration.ADCONVERTER)
                    }
                    if (HPLCDisplayCont != null && HPLCDisplayCont.HPLCDisplay != null)
                    {
                        for (int i = 0; i < Values.Length; i++)
                        {
                            // A value of exactly 0.0 is treated as no data and not forwarded, so a
                            // channel that truly reads zero leaves the display at its previous
                            // value.
                            if (Values[i] != 0.0f)
                            {
                                HPLCDisplayCont.HPLCDisplay.SetChannelInput(i + 1, Values[i]);
                            }
                        }
                    }
                    // The runtime status bar is refreshed only on ticks where ADC reading was
                    // active.
                    UpdateRuntime();
                }
            }
        }

        /// <summary>
        /// Reads all pending DAD spectra and, when a reference spectrum exists, converts each one
        /// to a log spectrum. From it one value per DAD channel is extracted and fed to the
        /// acquisition controls like an ADC sample. After the loop, the spectrum form shows the
        /// last buffers in its selected mode, and the DAD view and HPLC display are updated.
        /// Nothing runs unless DAD initialisation succeeded.
        /// </summary>
        private void ReadDAD()
        {
            lock (this)
            {
                float[] Values = new float[4]; //Values store for hplcform
                Int16 stdata;
                Int16 nStatus = 0;
                if (bDADInitSuccesfull)
                {
                    do
                    {
                        // Each call fills SpecBuff with one spectrum; a zero return means no
                        // spectrum was waiting and ends the loop at once.
                        stdata = MmsGetSpec(SpecBuff, (UInt16)SpecBuff.Length, ref nStatus);
                        if (0 == stdata)
                        {
                            break;
                        }
                        if (ChannelSet != null && AddPointInTimer)
                        {
                            // CalcLogSpec returns false until a reference spectrum has been saved,
                            // so DAD channels receive no points before SaveRefSpectrum has run.
                            if (CalcLogSpec())
                            {
                                for (int nChannel = 0; nChannel < ChannelSet.Count; nChannel++)
                                {
                                    if (ChannelSet[nChannel].Typ == ChannelConfiguration.DAD)
                                    {
                                        // Only element 0 of ReadBufferDAD is filled, one value per
                                        // spectrum per channel, yet its full length is passed to
                                        // the plug-in.
                                        ReadBufferDAD[0] = ExtractWaveFromSpec(ChannelSet[nChannel].Wave, ChannelSet[nChannel].Resolution);
                                        PlugInControler.EditDataPoints(ChannelSet[nChannel].Channel, ReadBufferDAD, ReadBufferDAD.Length);
                                        foreach (AquiDataControl aquidata in DataControl)
                                        {
                                            aquidata.AddPoinToChannel(ReadBufferDAD[0], ChannelSet[nChannel].Channel);
                                        }
                                        if (ChannelSet[nChannel].Channel - 1 < Values.Length)
                                        {
                                            Values[ChannelSet[nChannel].Channel - 1] = ReadBufferDAD[0];
                                        }
                                        //Add new Count-Value to HardwareAnalysis
                                        try { _HardwareAnalysis.SetChannelCount(ChannelSet[nChannel].Channel, 1); }
                                        catch (Exception Exp) { }
                                    }
                                } //end chanelset.length
                                if (DADAquiForm != null && bIsCollectiong)
                                {
                                    // While collecting, every computed log spectrum is also handed
                                    // to the DAD view, not only the extracted wavelengths.
                                    DADAquiForm.AddSpec(LogSpecBuff);
                                }
                            }//end calclogspec
                        }//end channelset
                    } while (nStatus > 0);
                    //Shows the Spec
                    switch (SpecAquiForm.DisplayMode)
                    {
                        case AquiFormSpectrum.DisplayTyp.CalculatedSpec:
                            SpecAquiForm.ShowSpec(LogSpecBuff, false);
                            break;
                        case AquiFormSpectrum.DisplayTyp.DarkSpec:
                            // Dark mode copies the stored dark data into SpecBuff before showing
                            // it, replacing the last raw spectrum in that buffer.
                            LoadDarkData();
                            SpecAquiForm.ShowSpec(SpecBuff, true);
                            break;
                        case AquiFormSpectrum.DisplayTyp.RefSpec:
                            SpecAquiForm.ShowSpec(RefSpecBuff, false);
                            break;
                        case AquiFormSpectrum.DisplayTyp.InputSpec:
                            SpecAquiForm.ShowSpec(SpecBuff, false);
                            break;
                        default:
                            break;
                    }
                    if (DADAquiForm != null)
                    {
                        if (DADAquiForm.Visible && bIsCollectiong && !bIsStopping)
                        {
                            // The DAD view is redrawn only while visible and collecting, and not
                            // during a stop.
                            DADAquiForm.UpdateView();
                        }
                    }
                    if (HPLCDisplayCont != null && HPLCDisplayCont.HPLCDisplay != null)
                    {
                        for (int i = 0; i < Values.Length; i++)
                        {
                            if (Values[i] != 0.0f)
                            {
                                HPLCDisplayCont.HPLCDisplay.SetChannelInput(i + 1, Values[i]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the absorbance at wavelength nWave averaged over bandwidth fRes from
        /// LogSpecBuff. dResolution is the mean wavelength step per diode, taken from the
        /// calibration polynomial dP0..dP4 evaluated at the last diode index nDiodes-1, minus dP0,
        /// divided by nDiodes-1. dDAD is the diode position of nWave under that linear step.
        /// Returns 0 when no log spectrum exists yet.
        /// </summary>
        private float ExtractWaveFromSpec(int nWave, float fRes)
        {
            if (LogSpecBuff == null)
            {
                return 0.0f;
            }

            //extract data out of spectrum
            float dResolution;
            double dWave,dRes,dDAD;
            dResolution = (float)(InstrumentConfig.GetDAD().dP0+InstrumentConfig.GetDAD().dP1*(InstrumentConfig.GetDAD().nDiodes-1)+
                        InstrumentConfig.GetDAD().dP2*System.Math.Pow(InstrumentConfig.GetDAD().nDiodes-1,2)+
                        InstrumentConfig.GetDAD().dP3*System.Math.Pow(InstrumentConfig.GetDAD().nDiodes-1,3)+
                        InstrumentConfig.GetDAD().dP4*System.Math.Pow(InstrumentConfig.GetDAD().nDiodes-1,4)-
                        InstrumentConfig.GetDAD().dP0)/(InstrumentConfig.GetDAD().nDiodes-1);

            // Bandwidth in diodes, at least 1. For example fRes 8 with a step of 2 gives dRes 4.
            dRes = System.Math.Max(1,fRes/dResolution);

            dWave = nWave;
            dDAD = (dWave-InstrumentConfig.GetDAD().dP0)/dResolution;

            // The window has 2*(int)dRes+1 taps: 9 taps for dRes 4.
            double[] dFilter = new double[(int)dRes*2+1];
            double dA,dStep;
            int i;
            // A bandwidth of one diode or less skips the window and returns the single diode at
            // dDAD, clamped below at index 0.
            if(dRes > 1)
            {
                dA = dRes - (int)dRes;
                dStep = Math.PI / dRes;
                for(i=0;i<dFilter.Length;i++)
                {
                    // Raised-cosine taps. With dRes 4 and dA 0, the step is pi/4, so tap 0 is
                    // (cos(pi)+1)/2 = 0, tap 4 is (cos(2pi)+1)/2 = 1 and tap 8 is 0 again. A
                    // fractional dRes shifts the phase by dA.
                    dFilter[i] = (System.Math.Cos(dStep*(i+dA)+Math.PI)+1.0)/2.0;
                }
            }
            else
            {
                return LogSpecBuff[(int)System.Math.Max(0,dDAD)];
            }
            double filtersum = 0.0;
            double expectation = 0.0;
            // The window is centred on the diode index (int)dDAD and clipped to the buffer. With
            // dDAD 32 and dRes 4, diodes 28 to 36 are used. The first tap always lines up with
            // start, so clipping at index 0 drops taps from the end of the window rather than the
            // start.
            int start = System.Math.Max((int)dDAD - (int)dRes, 0);
            int end = System.Math.Min((int)dDAD + (int)dRes + 1, LogSpecBuff.Length);
            for (i = start; i < end; i++)
            {
                filtersum += dFilter[i - start];
                expectation += LogSpecBuff[i] * dFilter[i - start];
            }
            // Dividing by the sum of the taps actually used turns the sum into a weighted mean,
            // which keeps edge values comparable when the window is clipped; a zero sum leaves the
            // raw sum.
            if (filtersum != 0.0)
            {
                expectation /= filtersum;
            }
            return (float)expectation;
        }

        /// <summary>
        /// Copies the dark spectrum into SpecBuff through a pinned pointer, for at most nDiodes
        /// values and never more than 2048.
        /// </summary>
        private unsafe void LoadDarkData()
        {
            fixed (float* Data = SpecData.f_darkdata)
            {
                for (int i = 0; i < InstrumentConfig.GetDAD().nDiodes && i < 2048; i++)
                {
                    SpecBuff[i] = Data[i];
                }
            }
        }

        /// <summary>
        /// Builds LogSpecBuff as 1000 times the base-10 log ratio of reference to signal, for each
        /// index of RefSpecBuff. For example, a reference of 1000 and a signal of 100 give
        /// (3-2)*1000 = 1000. SpecBuff and LogSpecBuff must be at least as long as RefSpecBuff.
        /// </summary>
        private bool CalcLogSpec()
        {
            if (RefSpecBuff == null)
            {
                return false;
            }
            else
            {
                double LogRef;
                double LogSig;
                for (int i = 0; i < RefSpecBuff.Length; i++)
                {
                    if (RefSpecBuff[i] <= 0f)
                    {
                        // Non-positive intensities are treated as log 0, so a zero reference or
                        // signal contributes 0 rather than an infinite or NaN result.
                        LogRef = 0.0f;
                    }
                    else
                    {
                        LogRef = Math.Log10(RefSpecBuff[i]);
                    }

                    if (SpecBuff[i] <= 0f)
                    {
                        LogSig = 0.0f;
                    }
                    else
                    {
                        LogSig = Math.Log10(SpecBuff[i]);
                    }

                    LogSpecBuff[i] = (float)((LogRef - LogSig) * 1000);
                }
            }
            return true;
        }

        /// <summary>
        /// Stores the current raw spectrum as the reference that CalcLogSpec divides by; the buffer
        /// is allocated on first use with the length of SpecBuff and reused afterwards.
        /// </summary>
        private void SaveRefSpectrum()
        {
            if (RefSpecBuff == null)
            {
                RefSpecBuff = new float[SpecBuff.Length];
            }
            for (int i = 0; i < SpecBuff.Length; i++)
            {
                RefSpecBuff[i] = SpecBuff[i];
            }
        }

        /// <summary>
        /// Shows the time elapsed since _CurrentTimeBase in the status bar, plus pressure and
        /// solvent mix from the HPLC display. Seconds are padded to two digits but minutes are not,
        /// and hours appear only when non-zero. For example, 65 minutes and 7 seconds is shown as
        /// 1:5:07.
        /// </summary>
        private void UpdateRuntime()
        {
            TimeSpan ts;
            ts = DateTime.Now.Subtract(_CurrentTimeBase);
            string m = ((int)ts.Minutes).ToString();
            string s = ((int)ts.Seconds).ToString();
            if (s.Length < 2)
            {
                s = "0" + s;
            }
            runtimeStatusLabel.Text = ResourceControl.GetString("RuntimeStatusLabel") + " ";
            if (ts.Hours > 0)
            {
                runtimeStatusLabel.Text += ts.Hours.ToString() + ":";
            }
            runtimeStatusLabel.Text += m + ":" + s;

            if (HPLCDisplayCont.HPLCDisplay != null)
            {
                // Status is copied to the main status bar only while the HPLC display window is
                // unchecked, that is hidden; when it is shown, the labels and icons are cleared
                // once.
                if (!HPLCDisplayCont.myMenuEntry.Checked)
                {
                    ControlForm.StatusData result = HPLCDisplayCont.HPLCDisplay.GetStatus();
                    if (result != null)
                    {
                        PressureStatusLabel.Text = result.fPressure.ToString();
                        SolventStatusLabel.Text = "";
                        SolventStatusLabel.Text += "A:" + result.Solvents.SolventA.ToString() + "% ";
                        SolventStatusLabel.Text += "B:" + result.Solvents.SolventB.ToString() + "% ";
                        SolventStatusLabel.Text += "C:" + result.Solvents.SolventC.ToString() + "% ";
                        SolventStatusLabel.Text += "D:" + result.Solvents.SolventD.ToString() + "%";
                        // The icons are assigned only when missing, so repeated ticks do not
                        // reload the resources.
                        if (SolventStatusLabel.Image == null)
                        {
                            SolventStatusLabel.Image = global::ChrRuntime.Properties.Resources.Mix;
                        }
                        if (PressureStatusLabel.Image == null)
                        {
                            PressureStatusLabel.Image = global::ChrRuntime.Properties.Resources.Pressure;
                        }
                    }
                }
                else
                {
                    if (SolventStatusLabel.Image != null || PressureStatusLabel.Image != null)
                    {
                        PressureStatusLabel.Image = null;
                        SolventStatusLabel.Image = null;
                        SolventStatusLabel.Text = "";
                        PressureStatusLabel.Text = "";
                    }
                }
            }
        }

        /// <summary>
        /// Each layout handler stores the chosen layout in CurrentLayout, which is reapplied after
        /// the views are split or stacked.
        /// </summary>
        private void verticalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileVertical);
            CurrentLayout = MdiLayout.TileVertical;
        }

        private void horizontalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileHorizontal);
            CurrentLayout = MdiLayout.TileHorizontal;
        }

        private void iconsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
            CurrentLayout = MdiLayout.Cascade;
        }

        /// <summary>
        /// Only acts when changing from stack to split mode. The old views' menu entries are
        /// removed while DataControl still holds them, the views are rebuilt, and the new entries
        /// are added before relaying the windows.
        /// </summary>
        private void splitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurDisplayMode == DisplayMode.DISPLAYMODE_STACK)
            {
                CurDisplayMode = DisplayMode.DISPLAYMODE_SPLIT;
                RemoveWindowReferentInMenu();
                SplitChannelForms();
                InsertWindowReferentInMenu();
                LayoutMdi(CurrentLayout);
            }
        }

        /// <summary>
        /// Mirror of the split handler: only acts when changing from split to stack mode, and keeps
        /// the same order of menu removal, rebuild and menu insertion.
        /// </summary>
        private void stackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurDisplayMode == DisplayMode.DISPLAYMODE_SPLIT)
            {
                CurDisplayMode = DisplayMode.DISPLAYMODE_STACK;
                RemoveWindowReferentInMenu();
                StackChannelForm();
                InsertWindowReferentInMenu();
                LayoutMdi(CurrentLayout);
            }
        }

        /// <summary>
        /// Number of points needed to hold nMin minutes at one point every nSlirt milliseconds. For
        /// example (20, 10) gives 20*60*1000/10 = 120000. nSlirt must be non-zero, or the integer
        /// division throws.
        /// </summary>
        private int GetBufferSize(int nMin, int nSlirt)
        {
            return (nMin * 60 * 1000) / nSlirt;
        }

        /// <summary>
        /// Builds one acquisition view that watches every channel in ChannelSet, sized from saved
        /// bounds when any were stored. An empty ChannelSet yields an empty list.
        /// </summary>
        private List<AquiDataControl> GetStackedChannelForm(int nMaxRuntime, int WindowSize)
        {
            List<AquiDataControl> NewControl = new List<AquiDataControl>();
            AquiDataControl TempControl;
            if (ChannelSet.Count > 0)
            {
                TempControl = new AquiDataControl();
                TempControl.AquiView = new AquiForm();
                TempControl.AquiView.MdiParent = this;
                if (_FormStates.StackedAcquisitionBounds != Rectangle.Empty)
                {
                    TempControl.AquiView.Location = _FormStates.StackedAcquisitionBounds.Location;
                    TempControl.AquiView.Size = _FormStates.StackedAcquisitionBounds.Size;
                }
                // Completion of any watched channel is routed to OnAcquisitionComplete, the same
                // handler the timer uses for a timed end.
                TempControl.OnChannelAcquisitionComplete += new AquiDataControl.ChannelAcquisitionComplete(OnAcquisitionComplete);
                TempControl.AquiView.LoadSkin(GetRegKeySkinFile());
                // The single view is initialised with the slice width of the first channel for all
                // channels.
                TempControl.AquiView.InitAcusition(ChannelSet, ChannelSet[0].SliceWitdh, 10, 20);
                foreach (ChannelDisplayInfo info in ChannelSet)
                {
                    // Each channel buffer is sized for nMaxRuntime minutes at that channel's own
                    // slice width.
                    TempControl.WatchNewChannel(info.Channel,
                                                GetBufferSize(nMaxRuntime, info.SliceWitdh),
                                                GetChannelname(info.Channel),
                                                GetChannelUnit(info.Channel),
                                                info.Normalize,
                                                0.0F);

                }
                NewControl.Add(TempControl);
                TempControl.SetFormText();
            }
            return NewControl;
        }

        /// <summary>
        /// The new views are built before anything is disposed. AddPointInTimer is cleared while
        /// the old forms are disposed and DataControl is replaced, so the timer read methods do not
        /// add points to a list that is being swapped.
        /// </summary>
        private void StackChannelForm()
        {
            List<AquiDataControl> NewControl = GetStackedChannelForm(20, 10);
            AddPointInTimer = false;
            DisposeAllAquisitionForms();
            DataControl = NewControl;
            AddPointInTimer = true;
            DisplayAllAcquisitonViews();
        }

        /// <summary>
        /// Disposes the views of the current DataControl entries without clearing the list; callers
        /// replace DataControl right after.
        /// </summary>
        private void DisposeAllAquisitionForms()
        {
            foreach (AquiDataControl item in DataControl)
            {
                item.AquiView.Dispose();
            }
        }

        /// <summary>
        /// Builds one acquisition view per channel, each initialised with a one-element channel
        /// list and its own slice width and buffer.
        /// </summary>
        private List<AquiDataControl> GetSplittedChannelForm(int nMaxRuntime, int WindowSize)
        {
            List<AquiDataControl> NewControl = new List<AquiDataControl>();
            AquiDataControl TempControl;
            List<ChannelDisplayInfo> NewChannelSet = new List<ChannelDisplayInfo>();
            if (ChannelSet.Count > 0)
            {
                foreach (ChannelDisplayInfo info in ChannelSet)
                {
                    NewChannelSet.Clear();
                    NewChannelSet.Add(info);
                    TempControl = new AquiDataControl();
                    TempControl.OnChannelAcquisitionComplete += new AquiDataControl.ChannelAcquisitionComplete(OnAcquisitionComplete);
                    TempControl.AquiView = new AquiForm();
                    TempControl.AquiView.LoadSkin(GetRegKeySkinFile());
                    TempControl.AquiView.MdiParent = this;

                    TempControl.AquiView.InitAcusition(NewChannelSet, info.SliceWitdh, 10, 20);
                    TempControl.WatchNewChannel(info.Channel,
                                                GetBufferSize(nMaxRuntime, info.SliceWitdh),
                                                GetChannelname(info.Channel),
                                                GetChannelUnit(info.Channel),
                                                info.Normalize,
                                                0.0F);
                    TempControl.SetFormText();
                    NewControl.Add(TempControl);
                }
            }
            return NewControl;
        }

        /// <summary>
        /// Same swap sequence as StackChannelForm, using one view per channel.
        /// </summary>
        private void SplitChannelForms()
        {

            List<AquiDataControl> NewControl = GetSplittedChannelForm(20, 10);
            if (NewControl != null)
            {
                AddPointInTimer = false;
                DisposeAllAquisitionForms();
                DataControl = NewControl;
                AddPointInTimer = true;
                DisplayAllAcquisitonViews();
            }
            else
            {
                DisposeAllAquisitionForms();
            }
        }

        /// <summary>
        /// Takes the current views' entries out of the Window menu; it must run before DataControl
        /// is replaced, or the old entries stay in the menu.
        /// </summary>
        private void RemoveWindowReferentInMenu()
        {
            foreach (AquiDataControl item in DataControl)
            {
                windowToolStripMenuItem.DropDownItems.Remove(item.myMenuEntry);
            }
        }

        /// <summary>
        /// Adds each current view to the Window menu, marked checked because the views are shown,
        /// with clicks routed to OnClickedWindowMenuItem.
        /// </summary>
        private void InsertWindowReferentInMenu()
        {
            foreach (AquiDataControl item in DataControl)
            {
                item.myMenuEntry.CheckState = CheckState.Checked;
                item.myMenuEntry.Click += new EventHandler(OnClickedWindowMenuItem);
                windowToolStripMenuItem.DropDownItems.Add(item.myMenuEntry);
            }
        }

        /// <summary>
        /// Saves the window layout, then asks for a method and its start vial, injection and
        /// sequence line. The file is recorded in the recent list before loading and so stays there
        /// even if loading fails. Nothing is loaded while the load button is disabled.
        /// </summary>
        private void OnLoadMethod(object sender, EventArgs e)
        {
            string methFileName;
            Int32 VialStart = 0, InjectionStart = 0, SequenceStart = 0;
            try
            {
                SaveWindowState();
                if (this.toolStripLoadMethod.Enabled)
                {
                    methFileName = GetMethodToLoad(ref VialStart, ref InjectionStart, ref SequenceStart);
                    if (methFileName != null)
                    {
                        this.RecentSequences.AddRecentFiles(methFileName);
                        RefreshRecentFiles();
                        this.LoadMethod(methFileName, VialStart, InjectionStart, SequenceStart);
                    }
                }
            }
            catch (MethodProcess.NoChannelUsedException Exp)
            {
                MessageBox.Show(this,
                                ResourceControl.GetString("NoChannelUsedInMethod"),
                                ResourceControl.GetString("GeneralMessageBoxTitle"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);

            }
        }

        /// <summary>
        /// Runs Lock on the UI thread through a synchronous Invoke and always reports success.
        /// </summary>
        private bool OnRemoteLock()
        {
            Invoke(new ThreadStart(Lock));
            return true;
        }

        /// <summary>
        /// Remote load request: runs LoadMethod on the UI thread through a synchronous Invoke and
        /// returns its result. It returns false when loading is disabled or any exception occurs.
        /// </summary>
        private bool OnRemoteLoadMethod(string Filename)
        {
            try
            {
                if (this.toolStripLoadMethod.Enabled)
                {
                    return (bool)this.Invoke(new CallBoolStringFunc(LoadMethod), new object[] { Filename });
                }
            }
            catch (Exception Exp)
            {
            }
            return false;
        }

        /// <summary>
        /// Loads the path stored in the recent-file menu item's Tag with no start position; unlike
        /// the remote entry points it does not check whether loading is enabled.
        /// </summary>
        private void OnRecentFileClicked(object sender, EventArgs args)
        {
            if (sender is ToolStripMenuItem && (sender as ToolStripMenuItem).Tag is String)
            {
                LoadMethod((String)(sender as ToolStripMenuItem).Tag);
            }
        }

        /// <summary>
        /// Same as OnRemoteLoadMethod, but a NoChannelUsedException reaching this frame is reported
        /// to the user; other exceptions propagate to the caller.
        /// </summary>
        private bool OnRecentFileLoadMethod(string Filename)
        {
            try
            {
                if (this.toolStripLoadMethod.Enabled)
                {
                    if ((bool)this.Invoke(new CallBoolStringFunc(LoadMethod), new object[] { Filename }))
                    {
                        return true;
                    }
                }
            }
            catch (MethodProcess.NoChannelUsedException Exp)
            {
                MessageBox.Show(this,
                                ResourceControl.GetString("NoChannelUsedInMethod"),
                                ResourceControl.GetString("GeneralMessageBoxTitle"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);

            }
            return false;
        }

        private bool LoadMethod(string Filename)
        {
            // Minus one for vial, injection and sequence line fails the start-position checks
            // below, so the autosampler starts at the first row of its table.
            return LoadMethod(Filename, -1, -1, -1);
        }

        /// <summary>
        /// Load a method given by nStartVialInjection, nStartInjection and nStartSequenceLine
        /// if th sequencecommand 
        /// "Rererence Vial" : shows of nStartInjection is first or last vial (=vialno.)
        /// "vialno." in the next two rows if nStartVialInjection is reference or vialno.
        /// "Reference and vialno." in the next three rows: shows reference or vialno. if nStartInjection=0 or 1 in
        ///                                                if not the correct vialno. in row 2
        /// </summary>
        /// <param name="Filename">The method filename</param>
        /// <param name="nStartVialInjection">The Vialnumber of first measuring</param>
        /// <param name="nStartInjection">the index of first measuring</param>
        /// <param name="nStartSequenceLine">The line in the sequence where to start</param>
        /// <returns>the succes o the function</returns>
        private bool LoadMethod(string Filename,
                                int nStartVialInjection,
                                int nStartInjection,
                                int nStartSequenceLine)
        {
            bool Autosampler;
            try
            {
                // A missing file is reported through the outer catch, which shows the
                // MethodCantBeLoaded message with the details.
                if (!System.IO.File.Exists(Filename))
                {
                    throw new Exception("File Not Found...");
                }
                else
                {
                    try
                    {                        
                        ProcessControl.LoadSequence(Filename, nStartVialInjection, nStartInjection, nStartSequenceLine);
                    }
                    catch (SequenceCanceledException Exp)
                    {
                        // A user cancel during sequence loading returns false without any message.
                        return false;//user canceled
                    }
                    catch (Exception Exp)
                    {
                        MessageBox.Show(this,
                                        ResourceControl.GetString("SequenceLoadError") + Exp.Message,
                                        ResourceControl.GetString("GeneralMessageBoxTitle"),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                        return false;
                    }
                    if (ProcessControl.CurrentMethodProcess.Autosampler)
                    {
                        try
                        {
                            //search for the line with the selted vial... in a autosampler method one vialno frequently
                            //is used in more lines -> first determine the start in the method with the nxt reference vial,
                            //then its number of injection
                            //last is to set the current sequencepart to nStartSequenceLine
                            try
                            {
                                // An autosampler is detected first from the HPLC display, where
                                // any exception counts as none, and then from the plug-ins.
                                Autosampler = this.HPLCDisplayCont.HPLCDisplay.AutosamplerAvaliabe;
                            }
                            catch (Exception Exp)
                            {
                                 Autosampler = false;
                            }
                            if (!Autosampler && (PlugInControler != null))
                            {
                                if(PlugInControler.IsAutosampler)
                                {
                                    Autosampler =  true;
                                }
                            }
                            if (!Autosampler)
                            {
                                // Thrown only to reach the catch below, which replaces this and
                                // any other error in the block with the MethodNeedAutosampler
                                // message.
                                throw new Exception();
                            }

                            Int32 i;
                            // An explicit start needs vial and injection of 1 or more and a
                            // sequence line of 0 or more. The start row is the first table row
                            // whose vial range contains the vial, and stays 0 if no row does. For
                            // example, rows 1-5 and 6-10, vial 7 and injection 2 give StartASLine
                            // 1 and StartASInjecton 1, since the injection is stored zero-based.
                            if (nStartVialInjection >= 1 && nStartInjection >= 1 && nStartSequenceLine >= 0)
                            {
                                if (nStartSequenceLine != ProcessControl.CurrentSequencePart)//no need to reset current line, but current vial
                                {
                                    ProcessControl.CurrentSequencePart = nStartSequenceLine;
                                }
                                StartASLine = 0;
                                StartASVial = nStartVialInjection;
                                for (i = 0; i < ProcessControl.CurrentMethodProcess.GetMethod().AutosamplerTable.Count; i++)
                                {
                                    if ((ProcessControl.CurrentMethodProcess.GetMethod().AutosamplerTable[i].FirstVial <= StartASVial) &&
                                        (ProcessControl.CurrentMethodProcess.GetMethod().AutosamplerTable[i].LastVial >= StartASVial))
                                    {
                                        StartASLine = i;
                                        break;
                                    }
                                }

                                StartASInjecton = nStartInjection - 1;
                            }
                            else
                            {
                                // Without a valid start the run begins at injection 0 of the first
                                // row's first vial, or vial 0 when the table is empty.
                                StartASLine = 0;
                                StartASInjecton = 0;
                                //start with FirstVial of first row
                                if (ProcessControl.CurrentMethodProcess.GetMethod().AutosamplerTable.Count > 0)
                                {
                                    StartASVial = ProcessControl.CurrentMethodProcess.GetMethod().AutosamplerTable[0].FirstVial;
                                }
                                else
                                {
                                    StartASVial = 0;
                                }
                            }
                        }
                        catch
                        {
                            throw new Exception(ResourceControl.GetString("MethodNeedAutosampler"));
                        }
                    }
                }
                // The time table view is created once and reused for later methods; saved bounds
                // and visibility are restored only on that first creation.
                if (TimeTableView == null)
                {
                    TimeTableView = new ProcessDisplay(InstrumentConfig);
                    TimeTableView.ViewForm(this, windowToolStripMenuItem);
                    try
                    {
                        if(_FormStates.TimeTableBounds != Rectangle.Empty)
                        {
                            TimeTableView.ShowLastBounds = _FormStates.TimeTableBounds;
                        }
                        if(_FormStates.TimTableVisible)
                        {
                            TimeTableView.DisplayForm();
                        }
                    }
                    catch (Exception Exp)
                    {
                        //is the form has ever been shown before?
                    }
                }
                TimeTableView.Method = ProcessControl.CurrentMethodProcess;
                TimeTableView.Sequence = ProcessControl.CurrentSequenceProcess;
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    // The hardware is set up for the method's slice width; a method with no
                    // channels in use still loads, with device setup skipped.
                    MethodInitDevice(ProcessControl.CurrentMethodProcess.GetUsedSliceWitdh());
                }
                catch (MethodProcess.NoChannelUsedException Exp)
                {
                    //there aren't used channels
                }
                this.Cursor = Cursors.Arrow;
                PlugInControler.MethodLoaded(ProcessControl.CurrentMethodProcess.LoadedFileName, ProcessControl.CurrentMethodProcess.GetMethod());
                // After a load, start is enabled and stop, abort, temporary integration and update
                // are disabled, which puts the toolbar in the ready-to-start state.
                toolStripStartMethod.Enabled = true;
                menuStartMethod.Enabled = true;
                toolStripStopMethod.Enabled = false;
                menuStopMethod.Enabled = false;
                TemporaryIntegrationTSItem.Enabled = false;
                toolStripUpdateMethod.Visible = false;
                EnableAboardButton(false);
                setNextTSMenuItem.Enabled = true;
                InjectionNoVial = ProcessControl.CurrentMethodProcess.GetFurtherInjectionNo();
                if (ProcessControl.CurrentMethodProcess.Autosampler)
                {
                    // Only autosampler methods are handed to the calibrator.
                    Calibrator.SetCalibrationMethod(ProcessControl.CurrentMethodProcess);
                }
                //LoadPeakWindows!!
                System.Windows.Forms.Form[] ChildForms = this.MdiChildren;
                // Peak windows from the method are loaded into every open acquisition view, split
                // or stacked.
                foreach (System.Windows.Forms.Form item in ChildForms)
                {
                    if (item is AquiForm)
                    {
                        LoadPeakWndFromMethod(item as AquiForm);
                    }
                }

                this.SetTitel(Filename);

                SetAquiStateLabelBaseline();

                // Unlimited runtime is offered only for methods that do not use the autosampler.
                this.toolStripUnlimitedRuntime.Enabled = !this.ProcessControl.CurrentMethodProcess.Autosampler;

                GeneralAuditTrail.AcquisitionSequenceLoaded(LoggedUser.Username, Filename);

                return true;
            }
            catch (Exception Exp)
            {
                MessageBox.Show(this,
                                ResourceControl.GetString("MethodCantBeLoaded") + "\nDatails: " + Exp.Message,
                                ResourceControl.GetString("GeneralMessageBoxTitle"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            // Reached only after a failure; it restores the cursor in case the error occurred
            // after the wait cursor was set.
            this.Cursor = Cursors.Arrow;
            return false;
        }

        /// <summary>
        /// Replaces the peak windows of View with those of every calculation in the loaded method,
        /// numbering calculations from 1. Nothing changes when no method is loaded.
        /// </summary>
        private void LoadPeakWndFromMethod(AquiForm View)
        {
            if (ProcessControl.CurrentMethodProcess.GetMethod() == null)
            {
                return;
            }
            View.CleanPeakWnd();
            for (int calcno = 0; calcno < ProcessControl.CurrentMethodProcess.GetMethod().Calc.Count; calcno++)
            {
                foreach (CalculationPeakTableLine peakline in ProcessControl.CurrentMethodProcess.GetMethod().Calc[calcno].PeakTable)
                {
                    View.LoadPeakWindow(peakline.timeStart, peakline.timeEnd, peakline.Peakname, calcno + 1);
                }
            }
        }

        /// <summary>
        /// Starts the method on the UI thread unless collection is already running; unlike the
        /// remote path it does not check whether the start button is enabled.
        /// </summary>
        private void OnStartMethod(object sender, EventArgs e)
        {
            if (!bIsCollectiong)
            {
                Invoke(new DelegateCallVoidVoidFunktion(this.StartMethod));
            }
        }

        /// <summary>
        /// Remote start: returns true only when the method was actually started, which requires no
        /// collection in progress and an enabled start button.
        /// </summary>
        private bool OnRemoteStartMethod()
        {
            if (!bIsCollectiong)
            {
                if (toolStripStartMethod.Enabled)
                {
                    Invoke(new DelegateCallVoidVoidFunktion(this.StartMethod));
                    return true;
                }
            }
            return false;
        }
    }
}
