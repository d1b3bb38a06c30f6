/*
 * Sets up acquisition channels for the current method, creates the device control panel and its
 * window-menu entries, and handles shutdown and user re-authentication for the main form.
 * MethodInitDevice is the central path: it stops the ADC channels, builds a new channel list from
 * the method and BaseChannelSet, restarts the DAD when the slice width changed, then either
 * rebuilds the acquisition views or only updates their ranges, and finally starts the channels and
 * a start/stop poller. ChannelSet, DataControl, the ReadIntervall timer, DADAquiForm and
 * _FormStates are shared with the rest of the form. On shutdown, OnFormClosing asks the user and
 * disposes the child windows, and OnFormClosed then releases the channels, plug-ins and temporary
 * files.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

using LicensData;
using SolbeVo;
using EvtaVan;
using QuasaLix;
using ChrRemote;
using LorsaRia;
using RALRONEX;
using ChrRuntime.Properties;
using ChrRuntime.DeviceControl;
using ChrPlug;
using ChannelConfiguration = SolbeVo.Method.ChannelConfiguration;

namespace ChrRuntime
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		#region Method Chanel Handling
		/// <summary>
		/// nSlirt is the slice width handed to set_draw_para_n for each ADC channel and to MmsStart
		/// for the DAD. Returns StartAllChannels' result, and throws when the DAD restart fails.
		/// The old ChannelSet must stay in place until the new list has been compared with it, so
		/// it is replaced only after the change check.
		/// </summary>
		private bool MethodInitDevice( int nSlirt )
		{
			bool bRet = false;
			int StsChannelSet = 0;
			float MaxIntensity = 0;
			float MinIntensity = 0;
			List<AquiDataControl> _DataControl = null;

			List<MethodProcess.ChannelSettings> UsedChannel = ProcessControl.CurrentMethodProcess.GetUsedChannelInformation();
			// Collects the new channel list; it becomes ChannelSet only after CloseUnusedChannels
			// and the change detection have read the old list.
			List<ChannelDisplayInfo> _ChannelSet = new List<ChannelDisplayInfo>(); //contorls all working channels

            ChannelConfiguration curChannel;
		    if ( InstrumentConfig.GetADC() != null )
		    {
				// Stops the ADC timers and ReadIntervall before any draw parameter or channel
				// status changes.
				StopAllChannels();
				foreach ( MethodProcess.ChannelSettings _Channel in UsedChannel )
				{
					// WasChannelSet returns the channel's index in BaseChannelSet, or -1 when the
					// channel is not there.
					StsChannelSet = WasChannelSet(_Channel.ChannelNumber);

					if (StsChannelSet >= 0)
					{
                        // Only ADC-type channels are configured and listed here; DAD channels are
                        // added by the DAD block below.
                        if (_Channel.ChannelInformation.Type == SolbeVo.Method.ChannelConfiguration.ADCONVERTER)
                        {
                            set_draw_para_n((short)_Channel.ChannelNumber, (ushort)nSlirt);
                            _ChannelSet.Add(new ChannelDisplayInfo(_Channel.ChannelNumber,
                                    _Channel.ChannelInformation.MaxIntensity, _Channel.ChannelInformation.MinIntensity, nSlirt,
                                    _Channel.ChannelInformation.Normalization, _Channel.ChannelInformation.Type, 0, 0 ));
						}
						
					}
					else 
					{
						// A channel missing from BaseChannelSet raises an error box, except DAD
						// channels, which the later DAD block adds regardless of BaseChannelSet.
						if ( _Channel.ChannelInformation.Type != ChannelConfiguration.DAD )
						{
							MessageBox.Show(this, ResourceControl.GetString("WrongUsedChannelInTheMethod"), ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
				}
				// Runs while ChannelSet still holds the previous list, so ADC channels that the
				// new method does not use are switched off.
				CloseUnusedChannels( _ChannelSet );			
			}

            // This block is independent of the ADC block, so _ChannelSet can hold both ADC and DAD
            // entries.
            if (bDADInitSuccesfull == true) //check if channels where already set
            {
				// MmsStart is rerun only when the slice width differs from the cached one. A
				// return of 0 is treated as failure; ActualSliceWidthDAD is then left unchanged,
				// so the next call tries again.
				if(nSlirt != ActualSliceWidthDAD)
				{
					if(0 == MmsStart(InstrumentConfig.GetDAD().nIntegration, nSlirt))
					{
						throw new Exception("Can not restart the DAD: MMSStart failed.");
					}
					ActualSliceWidthDAD = nSlirt;
				}

				foreach (MethodProcess.ChannelSettings _Channel in UsedChannel)
				{
					if ( ChannelConfiguration.DAD == _Channel.ChannelInformation.Type )
					{
						// DAD entries carry the wavelength and resolution, where ADC entries pass
						// 0 and 0.
						_ChannelSet.Add(new ChannelDisplayInfo( _Channel.ChannelNumber,
							_Channel.ChannelInformation.MaxIntensity, _Channel.ChannelInformation.MinIntensity, nSlirt,
							_Channel.ChannelInformation.Normalization, _Channel.ChannelInformation.Type, _Channel.ChannelInformation.Wave, _Channel.ChannelInformation.Resulotion ));
					}
				}
			}


			#region Save Changes
			//Check if Devices differ
			bool bChanged = false;

			// The set counts as changed when the counts differ or an old channel number is missing
			// from the new list. For example, old {1,2} and new {1,3} gives changed, because 2 is
			// not found. Only channel numbers are compared, so new ranges on the same channels go
			// to the re-range branch.
			if ( ChannelSet.Count != _ChannelSet.Count )
			{
				bChanged = true;
			}
			else
			{
                for (int i = 0; i < ChannelSet.Count; i++)
                {
                    bool bFound = false;

                    for (int j = 0; j < _ChannelSet.Count; j++)
                    {
                        if (_ChannelSet[j].Channel == ChannelSet[i].Channel)
                        {
                            bFound = true;
                            break;
                        }
                    }

                    if (bFound == false)
                    {
                        bChanged = true;
                        break;
                    }
                }
			}

			ChannelSet = _ChannelSet;

            // With no channels at all, the existing views are left as they are.
            if ( ChannelSet.Count > 0 ) //if we need a new viewing pane
            {
                // Views are rebuilt when the configured ADC slice width differs from nSlirt, when
                // the channel set changed, or whenever the DAD is active. Otherwise only ranges
                // and normalization are updated.
                if (( InstrumentConfig.GetADC() != null && ( InstrumentConfig.GetADC().nSlicewidth != nSlirt || bChanged ) ) || ( bDADInitSuccesfull ) )
                {
                    if (_ADCEmulator != null)
                    {
                        // The emulator gets the configured ADC slice width, not nSlirt.
                        _ADCEmulator.SliceWidth = InstrumentConfig.GetADC().nSlicewidth;
                    }

					// create a intensity container
					switch(CurDisplayMode)
					{
						// If CurDisplayMode matches neither case, _DataControl stays null and
						// DataControl becomes null; DisplayAllAcquisitonViews tolerates that.
						case DisplayMode.DISPLAYMODE_SPLIT:
							_DataControl = GetSplittedChannelForm(20, 10);
							break;
						case DisplayMode.DISPLAYMODE_STACK:
							_DataControl = GetStackedChannelForm(20, 10);
							break;
					}
                    
                    // Remove all references will be created meanwhile
                    RemoveWindowReferentInMenu();

                    // Dispose the old forms if they are no longer needed....
                    DisposeAllAquisitionForms();

                    // Set the new control...
                    DataControl = _DataControl;

                    // Show alls views...
                    DisplayAllAcquisitonViews();

                    // refresh the window menus
                    InsertWindowReferentInMenu();
                }
                else
				{
					// The views are kept, and only their intensity ranges and normalization
					// parameters are refreshed from the method.
					switch(CurDisplayMode)
					{
						case DisplayMode.DISPLAYMODE_SPLIT:
							// In split mode each view is keyed by its first channel, which
							// supplies its range. Every used channel's normalization and delay are
							// then pushed to every view.
							foreach(AquiDataControl ACD in DataControl)
							{
								curChannel = ProcessControl.CurrentMethodProcess.GetRawChannelInformation(ACD.Channels[0].Channel);
								if(curChannel != null)
								{
									ACD.AquiView.SetRange(curChannel.MinIntensity, curChannel.MaxIntensity, 0.0f);
									for(int i = 0; i < UsedChannel.Count; i++)
									{	
                                        ACD.RefreshNormalizationParameter(UsedChannel[i].ChannelNumber, UsedChannel[i].ChannelInformation.Normalization, UsedChannel[i].ChannelInformation.DelayTime);
									}
								}
							}
							break;
						case DisplayMode.DISPLAYMODE_STACK:
							// In stacked mode the single view DataControl[0] gets the widest range
							// across all channels, with 10.0f as the third SetRange argument
							// instead of the 0.0f used in split mode.
							ProcessControl.CurrentMethodProcess.GetHighestChannelRange(out MaxIntensity, out MinIntensity);
	
							DataControl[0].AquiView.SetRange(MinIntensity, MaxIntensity, 10.0f);
							for(int i = 0; i < UsedChannel.Count; i++)
							{	
								DataControl[0].RefreshNormalizationParameter(UsedChannel[i].ChannelNumber, UsedChannel[i].ChannelInformation.Normalization, UsedChannel[i].ChannelInformation.DelayTime);
							}
							break;
					}
				}
            }
			#endregion

			//start the idiot channels
			bRet = StartAllChannels();


			// The manual start/stop poller is used only without an autosampler. Any existing
			// poller is stopped before it is replaced. With an autosampler, the old poller is
			// stopped but the field keeps the reference.
			if ( false == ProcessControl.CurrentMethodProcess.Autosampler )
			{
				if ( StartStopPoller != null )
				{
					StartStopPoller.StopPolling();
				}
				
				if ( InstrumentConfig.GetADC() != null )
				{
					// External stop comes from the ADC configuration; without an ADC it is false.
					StartStopPoller = new AquisitionStartStopPoller(ChannelSet, InstrumentConfig.GetADC().ExternalStop);
				}
				else
				{
					StartStopPoller = new AquisitionStartStopPoller(ChannelSet, false); 
				}

				// The handlers are attached before StartPolling so the first start or stop can be
				// delivered.
				StartStopPoller.OnStart += new AquisitionStartStopPoller.Start(OnStartMethod);
				StartStopPoller.OnStop += new AquisitionStartStopPoller.Stop(OnStopMethod);
				StartStopPoller.StartPolling();
			}
			else if ( StartStopPoller != null )
			{
				StartStopPoller.StopPolling();
			}
	
			if ( bDADInitSuccesfull == true )
			{
                // The DAD acquisition form is rebuilt on every call, so the previous one is
                // disposed first.
                if (DADAquiForm != null)
				{
                    DADAquiForm.Dispose();
				}
                
                if ( InstrumentConfig.GetDAD().bRecordDADData )
				{
					DADAquiForm = new AquiFormDAD(InstrumentConfig, nSlirt, ProcessControl.CurrentMethodProcess.GetBiggestRuntime(), InstrumentConfig.GetDAD().nMin, InstrumentConfig.GetDAD().nMax,
								ProcessControl.CurrentMethodProcess.GetMethod().DADConfig.RangeMin, ProcessControl.CurrentMethodProcess.GetMethod().DADConfig.RangeMax);
                
					DADAquiForm.MdiParent = this;
					if(_FormStates.DADVisible)
					{
						DADAquiForm.Show();
						// Saved bounds are applied only after Show, and only when they are not
						// Rectangle.Empty.
						if ( _FormStates.DADBounds != Rectangle.Empty )
						{
							DADAquiForm.Location = _FormStates.DADBounds.Location;
							DADAquiForm.Size = _FormStates.DADBounds.Size;
						}
					}
					
                    AddDADToMenu();

					AquisitionDADFile = DADAquiForm.DADData;
				}
    
				// The reference spectrum is saved whenever the DAD is initialized, whether or not
				// DAD data is recorded.
				SaveRefSpectrum();
            }

			return bRet;
		}

		private void DisplayAllAcquisitonViews()
		{
            if (DataControl != null)
            {
                foreach (AquiDataControl it in DataControl)
                {
                    it.AquiView.Show();
                }
            }
		}

		/// <summary>
		/// Switches off (status 0) each ADC entry in ChannelSet whose channel number is absent from
		/// UsedChannels. Non-ADC entries are never touched.
		/// </summary>
		private void CloseUnusedChannels( List<ChannelDisplayInfo> UsedChannels )
		{
			for ( int j=0; j < ChannelSet.Count; j++ )
			{
				bool bFind = false;

				for( int i=0; i < UsedChannels.Count; i++)
				{
					if ( UsedChannels[i].Channel == ChannelSet[j].Channel )
					{
						bFind = true;
					}
				}

				if ( false == bFind && ( ChannelSet[j].Typ == ChannelConfiguration.ADCONVERTER ) )
				{
					set_channel_status( (short)(ChannelSet[j].Channel), (short)0 );
				}
			}
		}

		private int WasChannelSet( int Channel )
		{
			// Linear search that returns the first matching index into BaseChannelSet, or -1.
			for(int i=0; i < BaseChannelSet.Count; i ++)
			{
				if ( BaseChannelSet[i].Channel == Channel )
				{
					return i;
				}
			}

			return -1;
		}

		/*
		 * Start all used channels
		 * \return bool true on sucess
		 */
		private bool StartAllChannels()
		{
			// A start_draw result greater than 0 counts as failure, but the loop still starts the
			// remaining channels. ReadIntervall starts only if every channel succeeded and at
			// least one exists, so an empty set returns true without starting the timer.
			bool bRet = true;

			for ( int i=0; i < ChannelSet.Count; i ++ )
			{
				if ( 0 < start_draw( (short)(ChannelSet[i].Channel) ) )
				{
					bRet = false;
				}
			}

			if ( bRet == true && ChannelSet.Count > 0 )
			{
				ReadIntervall.Start();
			}

			return bRet;
		}

		/*
		 * Activate the channel and add it to the channel set
		 * \param short sChannel index of the ADC channel
		 */
		private void AddNewChannel( short sChannel )
		{
			// sChannel indexes the ADC's anChannel array. The channel is enabled with status 1 and
			// listed with default max 1000, min -10, no normalization and the configured slice
			// width.
			set_channel_status( (short)(InstrumentConfig.GetADC().anChannel[sChannel]), 1 );
			ChannelSet.Add( new ChannelDisplayInfo( InstrumentConfig.GetADC().anChannel[sChannel], 1000,-10, 
				InstrumentConfig.GetADC().nSlicewidth, false, ChannelConfiguration.ADCONVERTER, 0, 0  ));

			set_draw_para_n( (short)InstrumentConfig.GetADC().anChannel[sChannel], 
							(ushort)InstrumentConfig.GetADC().nSlicewidth );
		}
		#endregion

		//a new control form need to be created
		private void InitDevices()
		{
			// A control panel is built only when a pump, sampler, detector, valve block or plug-in
			// device controller exists and the licence version is not QASRuntime. Otherwise method
			// loading is enabled at once; with a panel, OnDeviceInitReady enables it later.
			if ( InstrumentConfig.GetPump() != null 
				|| InstrumentConfig.GetSampler() != null 
				|| InstrumentConfig.GetDetector() != null 
				|| InstrumentConfig.GetValves() != null 
				|| PlugInControler.DeviceControlerOnBoard )
			{
				if ( _Licens.Version != LicensData.Licens.ChromStar7Version.QASRuntime )
				{
					//create form
					HPLCDisplayCont.HPLCDisplay = new ControlForm(LoggedUser, InstrumentConfig, 
						new ControlForm.AddStringToAuditTrail(ChromatogrammGenerator.AddStringToCurrentAuditTrail),
						PlugInControler);

					HPLCDisplayCont.HPLCDisplay.MdiParent = this;
			
					if( InstrumentConfig.GetPump() != null )
					{
						if ( InstrumentConfig.GetPump().bRecordPressure == true)
						{
							_AdditionalTrackControler.RecordPumpPressure();
						}
					}

					// Saved placement is restored. The size is set only when the panel has a
					// visualization, and any failure while restoring visualization size or FPS is
					// ignored.
					if ( _FormStates.ControlPanelBounds != Rectangle.Empty )
					{
						HPLCDisplayCont.HPLCDisplay.Location = _FormStates.ControlPanelBounds.Location;
						if ( HPLCDisplayCont.HPLCDisplay.Visualization != null )
						{
							HPLCDisplayCont.HPLCDisplay.Size = _FormStates.ControlPanelBounds.Size;
						}
						try
						{
							if ( _FormStates.ControlPanenVisBounds != Rectangle.Empty )
							{
								HPLCDisplayCont.HPLCDisplay.VisualizationSize = _FormStates.ControlPanenVisBounds.Size;
								HPLCDisplayCont.HPLCDisplay.VisualizationFPS = _FormStates.VisualizationFPS;
							}
						}
						catch(Exception)
						{
						}
					}

					if(_FormStates.ControlPanelShow)
					{
						HPLCDisplayCont.HPLCDisplay.Show();
					}

					AddHPLCDisplayToMenu();

					// Both handlers are attached before StartDeviceControling is called.
					HPLCDisplayCont.HPLCDisplay.OnIniReady += new DeviceControl.DeviceControl.InitReady(OnDeviceInitReady);
					HPLCDisplayCont.HPLCDisplay.OnNewPumpStatusArrived += new ControlForm.RefreshPumpAnwser(OnNewPumpAnswerArrived);
					HPLCDisplayCont.HPLCDisplay.StartDeviceControling();

					// The direct-command menu and debug window exist only when the device control
					// reports debug printing.
					if ( HPLCDisplayCont.HPLCDisplay.GetDeviceControl().IsDebugPrintAvailable )
					{
						SetupDebugOutput();
					}
				}
				else
				{
					HPLCDisplayCont.HPLCDisplay = null;
					EnableMethodLoading();
				}
			}
			else
			{
				HPLCDisplayCont.HPLCDisplay = null;
				EnableMethodLoading();
			}
		}

		private void SetupDebugOutput()
		{
			// Creates the direct-command menu item and the debug window. VisibleChanged keeps the
			// item's check mark in step with the window.
			DeviceCommands = new System.Windows.Forms.ToolStripMenuItem(ResourceControl.GetString("DirectDeviceCommand"));
			DeviceCommands.Click += new System.EventHandler(OnDeviceDebugOutputChanged);

			DLLDebugOutput = new DebugDLLCommunication();
			DLLDebugOutput.VisibleChanged += new System.EventHandler(DLLDebugOutput_VisibleChanged);

			windowToolStripMenuItem.DropDownItems.Add(DeviceCommands);
		}

		private void DLLDebugOutput_VisibleChanged(object sender, System.EventArgs e)
		{
			if ( DLLDebugOutput != null && DeviceCommands != null ) 
			{
				// Hiding the window unchecks the item and unregisters the native callback.
				DeviceCommands.Checked = DLLDebugOutput.Visible;
				ConnectDLLDebugData(DeviceCommands.Checked);
			}
		}

		private void OnDeviceDebugOutputChanged(object sender, System.EventArgs e)
		{
			if ( DLLDebugOutput != null && DeviceCommands != null ) 
			{
				// Toggles the check mark and the callback registration. The window is shown when
				// the item becomes checked; unchecking does not hide it here.
				DeviceCommands.Checked = !DeviceCommands.Checked;
				ConnectDLLDebugData(DeviceCommands.Checked);
			
				if ( ((ToolStripMenuItem)sender).Checked == true )
				{
					DLLDebugOutput.Show();
				}
			}
		}

		private void ConnectDLLDebugData( bool Connect )
		{
			if ( DLLDebugOutput != null )
			{
				if ( Connect )
				{
					// The delegate is kept in a field so the garbage collector cannot reclaim it
					// while native code holds the function pointer. Passing IntPtr.Zero
					// unregisters the callback.
					DebugOutputConnectionHolder = new BaseMultComDLLDevice.DebugOutput( DLLDebugOutput.WriteOutput );

					HPLCDisplayCont.HPLCDisplay.GetDeviceControl().RegisterDebugOutput(Marshal.GetFunctionPointerForDelegate(DebugOutputConnectionHolder));
				}
				else
				{
					HPLCDisplayCont.HPLCDisplay.GetDeviceControl().RegisterDebugOutput(IntPtr.Zero);
				}
			}
		}
	
		/*
		 * stop all channels to close it
		 */
		private void StopAllChannels()
		{
			// Only ADC channels get stop_timer, and a null ChannelSet is tolerated.
			ReadIntervall.Stop();

			if ( ChannelSet != null )
			{
				foreach(ChannelDisplayInfo it in ChannelSet )
				{
					if ( it.Typ  == ChannelConfiguration.ADCONVERTER )
					{
						stop_timer( (short)(it.Channel) );
					}
				}
			}
		}

		private void OnDeviceInitReady()
		{
			// Invoke runs these calls on the form's UI thread and waits for them. Method loading
			// is enabled before the start-up method loads, and the plug-in idle notice comes last.
			this.Invoke(new DelegateCallVoidVoidFunktion(EnableMethodLoading));
			this.Invoke(new DelegateCallVoidVoidFunktion(LoadStartUpMethod));
			PlugInControler.FirstIdle();
		}

		private void OnNewPumpAnswerArrived(BaseDevice.PumpStatusAnwser anw)
		{
			if ( _AdditionalTrackControler != null ) 
			{
				_AdditionalTrackControler.AddPumpPressurePoint(anw.press);
			}
		}

		private void LoadStartUpMethod()
		{
			try
			{
				// A missing start-up file is skipped, and load errors are swallowed.
				if ( StartUpMet != null && File.Exists(StartUpMet) )
				{
					LoadMethod(StartUpMet);
				}
			}
			catch(Exception)
			{
			}
		}

		private void EnableMethodLoading()
		{
			toolStripRescue.Enabled = true;
			toolStripLoadMethod.Enabled = true;
			loadMethodToolStripMenuItem.Enabled = true;		
			recentSequencesToolStripMenuItem.Enabled = true;		
			// Enabling method loading also disables the abort button, which DisableMethodLoading
			// leaves alone.
			EnableAboardButton(false);
		}

		private void DisableMethodLoading()
		{
			toolStripRescue.Enabled = false;
			toolStripLoadMethod.Enabled = false;
			loadMethodToolStripMenuItem.Enabled = false;		
			recentSequencesToolStripMenuItem.Enabled = false;
		}

		private void AddHPLCDisplayToMenu()
		{
			// Each menu helper creates a new item checked by the window's visibility and appends
			// it, so calling it twice adds two entries.
			HPLCDisplayCont.myMenuEntry = new ToolStripMenuItem(ResourceControl.GetString("ControlPanelName"));
			HPLCDisplayCont.myMenuEntry.Checked = HPLCDisplayCont.HPLCDisplay.Visible;
			HPLCDisplayCont.myMenuEntry.Click += new EventHandler(OnClickedWindowMenuItem);

			windowToolStripMenuItem.DropDownItems.Add(HPLCDisplayCont.myMenuEntry);
		}

		private void AddHardwareAnalysisToMenu()
		{
			_HardwareAnalysis.MyMenuEntry = new ToolStripMenuItem(ResourceControl.GetString("HardwareAnalysisWndMenuCaption"));
			_HardwareAnalysis.MyMenuEntry.Checked = _HardwareAnalysis.Visible;
			_HardwareAnalysis.MyMenuEntry.Click += new EventHandler(OnHardwareAnalysisMenuItemClicked);

			windowToolStripMenuItem.DropDownItems.Add(_HardwareAnalysis.MyMenuEntry);
		}

		private void AddSpecToMenu()
		{
			SpecAquiForm.MyMenuItem = new ToolStripMenuItem(ResourceControl.GetString("SpectrumFormName"));
			SpecAquiForm.MyMenuItem.Checked = SpecAquiForm.Visible;
			SpecAquiForm.MyMenuItem.Click += new EventHandler(OnClickedWindowMenuItem);

			windowToolStripMenuItem.DropDownItems.Add(SpecAquiForm.MyMenuItem);
		}

		private void AddDADToMenu()
		{
			DADAquiForm.MyMenuItem = new ToolStripMenuItem(ResourceControl.GetString("DADFormName"));
			DADAquiForm.MyMenuItem.Checked = DADAquiForm.Visible;
			DADAquiForm.MyMenuItem.Click += new EventHandler(OnClickedWindowMenuItem);

			windowToolStripMenuItem.DropDownItems.Add(DADAquiForm.MyMenuItem);
		}

		private void CloseReservesChannels()
		{
			// After stopping, ADC channels are switched off (status 0), and the DAD is shut down
			// with MmsExit only if it was initialized.
			ReadIntervall.Stop();
			StopAllChannels();

			if ( ChannelSet != null )
			{
				foreach(ChannelDisplayInfo it in ChannelSet )
				{
					if ( it.Typ  == ChannelConfiguration.ADCONVERTER )
					{
						set_channel_status( (short)(it.Channel), (short)0 );
					}
				}
			}

			if ( bDADInitSuccesfull == true )
			{
				MmsExit();
			}
		}

		private String GetChannelname( int channel )
		{
			// ADC channel names are looked up by channel number first. Method channel numbers are
			// 1-based, so ChannelConfig[channel-1] is used. For example, DAD channel 3 with wave
			// 254 gives "DAD-254nm"; anything else gives "Channel 3".
			if ( InstrumentConfig != null )
			{
				if ( InstrumentConfig.GetADC() != null )
				{
					for ( int i=0; i < InstrumentConfig.GetADC().anChannel.Length; i ++ )
					{
						if ( InstrumentConfig.GetADC().anChannel[i] == channel )
						{
							return InstrumentConfig.GetADC().astrName[i];
						}
					}
				}

				if ( ProcessControl != null )
				{
					if ( ProcessControl.CurrentMethodProcess.GetMethod().ChannelConfig[channel-1].Type == ChannelConfiguration.DAD )
					{
						return "DAD-" + ProcessControl.CurrentMethodProcess.GetMethod().ChannelConfig[channel-1].Wave.ToString() + "nm";
					}
				}
			}

			return "Channel " + channel.ToString();
		}

		public string GetChannelUnit( int channel )
		{
			// Returns the ADC unit string for the channel, or null when no ADC lists that channel.
			if (   InstrumentConfig != null 
				&& InstrumentConfig.GetADC() != null  )
			{
				for ( int i=0; i < InstrumentConfig.GetADC().anChannel.Length; i ++ )
				{
					if ( InstrumentConfig.GetADC().anChannel[i] == channel )
					{
						return InstrumentConfig.GetADC().strDimension[i];
					}
				}
			}

			return null; 
		}

		private void OnFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			bool bClosed = false;
			DialogResult buts = DialogResult.None;

			// The first pass asks the user; it then sets bIsClosing, so the nested this.Close()
			// below skips all prompts.
			if ( true != bIsClosing)
			{
				// Window state is saved before the checks, so it is stored even when closing is
				// refused.
				SaveWindowState();

				// Exit is refused while collecting or while an autosampler controller exists.
				if ( true == bIsCollectiong || null != AutoSContoler )
				{
					e.Cancel = true;
					MessageBox.Show(this, ResourceControl.GetString("CantExitAquiIsRunning"), ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				if (HPLCDisplayCont.HPLCDisplay != null && true == HPLCDisplayCont.HPLCDisplay.IsPumpRunning())
				{
					buts = MessageBox.Show(this, ResourceControl.GetString("ExitStopPump"), ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				}

				// No pump prompt was shown, so the plain exit question is asked. With a running
				// pump, Yes stops the pump, No leaves it running, and Cancel aborts the exit.
				if (DialogResult.None == buts)
				{
					buts = MessageBox.Show(this, ResourceControl.GetString("ReallyExit"), ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

					if (buts == DialogResult.No)
					{
						e.Cancel = true;
						return;
					}
				}
				else
				{
					switch (buts)
					{
						case DialogResult.Cancel:
							e.Cancel = true;
							return;

						case DialogResult.Yes:
							HPLCDisplayCont.HPLCDisplay.GetDeviceControl().CancelAllCommands();
							HPLCDisplayCont.HPLCDisplay.GetDeviceControl().StopPump();

							// 125 rounds of DoEvents plus a 1 ms sleep, at least about 125 ms,
							// keep the UI pumping while the pump stop is processed.
							for(int i=0; i < 125; i ++)
							{
								Application.DoEvents();
								Thread.Sleep(1);
							}

							break;

						case DialogResult.No:
							break;
					}
				}

				bIsClosing = true;
			}
			

			if(ProcessControl != null)
			{
				ProcessControl.CurrentMethodProcess.Close();
			}

			if ( HPLCDisplayCont.HPLCDisplay != null )
			{
				HPLCDisplayCont.HPLCDisplay.GetDeviceControl().Dispose();
			}

            // The control panel is told to ignore events before it is disposed. bClosed is true
            // only if at least one MDI child existed, and only then are the spectrum and DAD forms
            // disposed and Close called again.
            foreach (Form it in MdiChildren)
			{
				if(HPLCDisplayCont.HPLCDisplay == it)
				{
					((ControlForm)it).IgnoreAllEvents();
				}
				it.Dispose();
				bClosed = true;
			}

			if(bClosed == true)
			{
				if(SpecAquiForm != null)
					SpecAquiForm.Dispose();

                if (DADAquiForm != null)
					DADAquiForm.Dispose();

				this.Close();
			}

			if ( HPLCDisplayCont.HPLCDisplay != null )
			{
				HPLCDisplayCont.HPLCDisplay.SaveFormState();
			}

			RecentSequences.Save();
			SetRegKeyLastFoulder();
		}

		private void SaveWindowState()
		{
			_FormStates.MainBounds = new Rectangle( this.Location, this.Size );

			// The stacked view's bounds are stored only in stack mode with at least one view.
			if ( CurDisplayMode == DisplayMode.DISPLAYMODE_STACK && DataControl.Count > 0 )
			{
				_FormStates.StackedAcquisitionBounds = new Rectangle( DataControl[0].AquiView.Location, DataControl[0].AquiView.Size );
			}
			
			try
			{
				// Throwing when the panel is hidden sends it into the same catch as a null panel,
				// so both record ControlPanelShow as false.
				if ( HPLCDisplayCont.HPLCDisplay.Visible == true )
				{
					_FormStates.ControlPanelShow = true;
					_FormStates.ControlPanelBounds = new Rectangle(HPLCDisplayCont.HPLCDisplay.Location, HPLCDisplayCont.HPLCDisplay.Size);
					try
					{
						_FormStates.ControlPanenVisBounds = new Rectangle(0, 0, HPLCDisplayCont.HPLCDisplay.VisualizationSize.Width, HPLCDisplayCont.HPLCDisplay.VisualizationSize.Height);
						_FormStates.VisualizationFPS = HPLCDisplayCont.HPLCDisplay.VisualizationFPS;
					}
					catch(Exception)
					{
					}
				}
				else
				{
					throw new Exception();
				}
			}
			catch(Exception)
			{
				_FormStates.ControlPanelShow = false;
			}

			if ( _AdditionalTrackControler != null  )
			{
				if ( _AdditionalTrackControler.View != null )
				{
					_FormStates.AdditionalTrackBounds = new Rectangle( _AdditionalTrackControler.View.Location, _AdditionalTrackControler.View.Size );
				}
			}

			if ( TimeTableView != null )
			{
				_FormStates.TimeTableBounds = TimeTableView.ShowLastBounds;
				_FormStates.TimTableVisible = TimeTableView.Visible;
			}

			if ( DADAquiForm != null )
			{
				_FormStates.DADVisible = DADAquiForm.Visible;

				if( _FormStates.DADVisible )
				{
					_FormStates.DADBounds = new Rectangle(DADAquiForm.Location, DADAquiForm.Size);
				}
			}

			if ( SpecAquiForm != null )
			{
				_FormStates.SpectrumVisible = SpecAquiForm.Visible;

				if ( _FormStates.SpectrumVisible )
				{
					_FormStates.SpectrumBounds = new Rectangle(SpecAquiForm.Location, SpecAquiForm.Size);
				}
			}

			// State is saved under a configuration name derived from the instrument file name.
			_FormStates.Save( StateControler.GetConfigurationNameByFileName( InstrumentConfig.Filename ) );
		}
		    
		private void OnFormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// Channels and the DAD are released first, then the command listener, the plug-ins and
			// the data source.
			CloseReservesChannels();

			if(CommandReciever != null)
			{
                ((ChrCommandListener)CommandReciever).StopService();
			}

			if(PlugInControler != null)
			{
				PlugInControler.Unload();
			}

			UnloadDataSource();

			try{
				// Deletion failures are ignored, and the field is cleared only after a successful
				// delete.
				if ( _ConfigurationStateCopy != null )
				{
					File.Delete(_ConfigurationStateCopy);
					_ConfigurationStateCopy = null;
				}
			}
			catch(Exception)
			{
			}

			try{
				// Each flagged file is cleaned in its own try, so one failure does not stop the
				// rest.
				foreach( string Inhalt in FlaggedFiles )
				{
					try
					{
						FlagFile.CleanFlagFile( Inhalt );
					}
					catch(Exception )
					{
					}
				}
    		}
			catch(Exception)
			{
			}

			// _bClosed ensures the module-closed audit entry is written only once.
			if ( false == _bClosed )
			{
				GeneralAuditTrail.ModuleClosed( LoggedUser.Username, 
					ResourceControl.GetString("AuditTrailModuleName") + " [" + Path.GetFileName(InstrumentConfig.Filename) + "]",
					_CloseReason );
			}
			_bClosed = true;
		}

		private void OnChangeUser(object sender, System.EventArgs e)
		{
			// The dialog repeats until a user with record permission authenticates or the dialog
			// is cancelled. Bad credentials or missing record rights show an error and reopen it.
			ChromLogIn newUser = new ChromLogIn();
			ChromUser 		  cUser = null;
			newUser.StartPosition = FormStartPosition.CenterParent;

			while(cUser == null)
			{
				if(newUser.ShowDialog() != DialogResult.OK)
					break;

				cUser = new UserCtrl().AuthUser(newUser.Username, newUser.Passwort);

				if(cUser != null)
				{
					if(true == cUser.UserLevel.bCanRecord)
					{
						LoggedUser = cUser;

						// The user change is logged in the audit trail only while a chromatogram
						// is being collected.
						if(bIsCollectiong)
						{
							ChromatogrammGenerator.AddStringToCurrentAuditTrail(ResourceControl.GetString("AuditNewUser") + LoggedUser.Username);
						}

						SetLoggedUserLabelText();
						ChromatogrammGenerator.Username = LoggedUser.Username;
					}
					else
					{
						cUser = null;
						MessageBox.Show(this, ResourceControl.GetString("NoPermissionToRecord"), ResourceControl.GetString("GeneralMessageBoxTitle"),MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				else
				{
					MessageBox.Show(this, ResourceControl.GetString("LogInError"), ResourceControl.GetString("GeneralMessageBoxTitle"),MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}			
		}

		private void OnUserLock(object sender, System.EventArgs e)
		{
			Lock();
		}

		private void Lock()
		{
			// The lock dialog is prefilled with the current user. Cancelling reopens it, so it
			// repeats until a user with record rights authenticates.
			ChromLogIn newUser = new ChromLogIn();
			ChromUser 		  cUser = null;
			newUser.StartPosition = FormStartPosition.CenterParent;
			newUser.Username = LoggedUser.Username;

			while(cUser == null)
			{
				if(newUser.ShowDialog() != DialogResult.OK)
				{
				}
				else
				{

					try
					{
						cUser = new UserCtrl().AuthUser(newUser.Username, newUser.Passwort);
						if(cUser != null)
						{
							if(true == cUser.UserLevel.bCanRecord)
							{
								// The audit entry is written before LoggedUser is replaced, and it
								// names the new user.
								if(cUser != LoggedUser)
								{
									if(bIsCollectiong)
									{
										ChromatogrammGenerator.AddStringToCurrentAuditTrail(ResourceControl.GetString("AuditNewUser") + cUser.Username);
									}

									LoggedUser = cUser;
									SetLoggedUserLabelText();
								}
							}
							else
							{
								cUser = null;
								MessageBox.Show(this, ResourceControl.GetString("NoPermissionToRecord"), ResourceControl.GetString("GeneralMessageBoxTitle"),MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
						}
						else
						{
							MessageBox.Show(this, ResourceControl.GetString("LogInError"), ResourceControl.GetString("GeneralMessageBoxTitle"),MessageBoxButtons.OK, MessageBoxIcon.Error);
						}

					}
					catch(Exception C)
					{
						// Authentication exceptions are shown, and the lock dialog then reopens.
						MessageBox.Show( C.Message, "Administration", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}
	

	}
}
