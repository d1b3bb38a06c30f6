/*
 * Ends acquisition runs on the main form and handles the related menus. User, remote and
 * channel-completion stops all lead to StopMethod, which ends the current acquisition through
 * StopAcquisition and then drops the autosampler controller when the stop mode or its finished
 * state calls for it. StopAcquisition writes the document, sequence, method, chromatograms,
 * additional tracks, integration results, audit trail and configuration in that order, then
 * recalibrates, stops the data controls, prints, exports and records the file as recent.
 * AbortMethod instead discards the current file without saving. The flags bStopMethodTrigger and
 * bIsStopping block re-entry, and bIsCollectiong, AutoSContoler and bMethodRunning together decide
 * which start and stop items are enabled.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using CustomControls.Controls;
using RALRONEX;
using System.IO;
using EvtaVan;
using QuasaLix;
using System.Collections.Generic;
using System.Drawing.Printing;
using SolbeVo.SummaryCalculation;
using SolbeVo.AuditTrail;
using LicensData;

namespace ChrRuntime
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		#region Event Menu
		/// <summary>
		/// With an autosampler controller present, the user picks the stop mode in a dialog and
		/// cancelling leaves everything running. Otherwise only the current acquisition is stopped
		/// after a yes/no question. Nothing happens when there is neither an acquisition being
		/// collected nor an autosampler controller.
		/// </summary>
		private void OnStopMethod(object sender, System.EventArgs e)
		{
			bool CheckADC = true;
			if (bIsCollectiong || (AutoSContoler != null))
			{
				if (AutoSContoler != null)
				{
					var Form = new AutosamplerStopMethodForm();
					if (Form.ShowDialog(this) == DialogResult.OK)
						StopMode = Form.ReturnValue;
					else
						return;
				}
				else
				{
					StopMode = AcquisitionStopMode.StopCurrentAcquisition;
					// When the ADC is configured for external stop, the confirmation question is
					// skipped and the stop goes ahead directly.
					if ((InstrumentConfig.GetADC() != null) && (InstrumentConfig.GetADC().ExternalStop))
						CheckADC = false;

					if (CheckADC)
					{
						if (MessageBox.Show(this, ResourceControl.GetString("StopMethodeQuestion"), ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
							return;
					}
				}
				// Invoke runs StopMethod on the thread that owns the form, so the same stop path
				// serves UI events and callbacks from other threads.
				Invoke(new DelegateCallVoidVoidFunktion(this.StopMethod));
			}
		}
		/// <summary>
		/// Toggles the menu check and pushes the new state to every data control. When unlimited
		/// runtime is switched off during collection, the method stops at once only if every
		/// control's base buffer is already full; a single control with buffer space left returns
		/// without stopping.
		/// </summary>
		private void OnUnlimitedRuntime(object sender, System.EventArgs e)
		{
			toolStripUnlimitedRuntime.Checked = !toolStripUnlimitedRuntime.Checked;
			for (int i = 0; i < DataControl.Count; i++)
				DataControl[i].UnlimitedRuntime = toolStripUnlimitedRuntime.Checked;

			if (!toolStripUnlimitedRuntime.Checked && bIsCollectiong)
			{
				for (int i = 0; i < DataControl.Count; i++)
				{
					if (!DataControl[i].IsBaseBufferFull)
						return;
				}
				Invoke(new DelegateCallVoidVoidFunktion(this.StopMethod));
			}
		}
		#endregion
		#region Stop-Acquisition
		/// <summary>
		/// Stops in StopMethod mode, which also ends the autosampler regardless of its finished
		/// state. It returns true only when the stop button is enabled and either collection or an
		/// autosampler controller is active; false tells the remote caller that nothing was
		/// stopped.
		/// </summary>
		private bool OnRemoteStopMethod()
		{
			if ((bIsCollectiong && toolStripStopMethod.Enabled) || (toolStripStopMethod.Enabled && (AutoSContoler != null)))
			{
				StopMode = AcquisitionStopMode.StopMethod;
				Invoke(new DelegateCallVoidVoidFunktion(this.StopMethod));
				return true;
			}
			return false;
		}
		private void StopMethod()
		{
			// bStopMethodTrigger makes nested or repeated calls return at once while a stop is
			// already in progress.
			if (bStopMethodTrigger)
				return;

			bStopMethodTrigger = true;
			try
			{
				if (bIsCollectiong)
				{
					// In StopAutosampler mode the running acquisition is left to finish and only
					// the autosampler is ended.
					if (StopMode != AcquisitionStopMode.StopAutosampler)
						StopAcquisition();
				}

				// Autosampler
				if (AutoSContoler != null)
				{
					// With StopCurrentAcquisition the controller is kept unless it reports
					// finished, so the autosampler can go on with its next injection; any other
					// mode ends it.
					if (AutoSContoler.IsFinisch || (StopMode != AcquisitionStopMode.StopCurrentAcquisition))
					{
						AutoSContoler.StopAutosampler();
						AutoSContoler = null;
					}
				}

				// The form only returns to idle when no autosampler controller remains and no
				// acquisition is collecting. After a StopCurrentAcquisition with a still-running
				// autosampler this block is skipped and the run-state buttons stay as they are.
				if ((AutoSContoler == null) && !bIsCollectiong)
				{
					Invoke(new DelegateCallVoidVoidFunktion(SetAquiStateLabelBaseline));
					Invoke(new DelegateCallVoidVoidFunktion(this.EnableMethodLoading));
					toolStripStartMethod.Enabled = true;
					menuStartMethod.Enabled = true;
					toolStripStopMethod.Enabled = false;
					menuStopMethod.Enabled = false;
					TemporaryIntegrationTSItem.Enabled = false;
					setNextTSMenuItem.Enabled = true;
					Invoke(new DelegateCallVoidVoidFunktion(this.HideInjectedWaitingForm)); 
					bMethodRunning = false;

					// The stop is recorded both in the general audit trail and in the sequence
					// audit trail.
					GeneralAuditTrail.AcquisitionSequenceStopped(LoggedUser.Username, ProcessControl.LoadedSequenceFileName);
					AddSequqnceAuditTrailEntry(SolbeVo.Sequence.SequenceAuditTrail.SequenceChangeGroupType.SequenceStopped);
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(this, "Failuire in \"StopMethod\": " + e.Message, ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// Cleared after the try/catch so that an exception inside the stop does not block
			// later stop attempts.
			bStopMethodTrigger = false;
		}
		// Stoppt die Peakdetection
		private void StopAcquisition()
		{
			// _StopTriggerReady is cleared even when the re-entry guard returns. Each save step
			// below has its own try/catch and reports through a non-modal message, so one failed
			// step does not prevent the following ones.
			_StopTriggerReady = false;
			if (bIsStopping) // Stop-Routine noch nicht Beendet?
				return;
			bIsStopping = true;
			try
			{
				// Channel-Objecte beenden
				ChromatogrammGenerator.StopCycle();
				// Stop-Plug-Calls
				try
				{
					// Each chromatogram queued for saving is handed to the plugins for final
					// editing before the plugin acquisition stop; plugin errors here are swallowed
					// so saving continues.
					for (int i = 0; i < ChromatogrammGenerator.ChromatogramToSave.Count; i++)
						PlugInControler.EditChromatogramOnFinisch(ChromatogrammGenerator.ChromatogramToSave[i].channel,
							ChromatogrammGenerator.ChromatogramToSave[i].slirt,
							ChromatogrammGenerator.ChromatogramToSave[i].ChromData.AcqData.Data);
				}
				catch (Exception)
				{
				}
				PlugInControler.StopAquisition();

				try
				{
					// The closing audit line carries the current pressure from the HPLC display
					// when one exists, otherwise a note that no device control is present.
					if ((HPLCDisplayCont != null) && (HPLCDisplayCont != null) && (HPLCDisplayCont.HPLCDisplay != null))
						ChromatogrammGenerator.AddStringToCurrentAuditTrail(ResourceControl.GetString("AuditFin") + HPLCDisplayCont.HPLCDisplay.GetPressure());
					else
						ChromatogrammGenerator.AddStringToCurrentAuditTrail(ResourceControl.GetString("AuditFin") + ResourceControl.GetString("AuditNoDeviceControl"));
				}
				catch (Exception)
				{
				}
				// Datei Sichern
				try
				{
					// A false return is turned into an exception so it is reported through the
					// same error message as a thrown failure.
					if (!ChromatogrammGenerator.SaveDocu())
						throw new Exception("Save failed");
				}
				catch (Exception e)
				{
					ShowUnModalErrorMessage(ResourceControl.GetString("CannotSaveDoc") + e.Message, ResourceControl.GetString("GeneralMessageBoxTitle"));
				}
				// Sequence Sichern
				if (_bIsGRPMode)
				{
					try
					{
						// In GRP mode the sequence is saved against the new chromatogram file
						// name; failures are ignored.
						ProcessControl.CurrentSequenceProcess.Save(ChromatogrammGenerator.CurrentFileName, true);
					}
					catch (Exception)
					{
					}
				}
				// Method Sichern
				try
				{
					// The second argument says whether the method is documented at all. It is
					// false only for MethodDocumentationMode.None.
					if (!ChromatogrammGenerator.AddMethodToFiles(ProcessControl.CurrentMethodProcess.GetMethod()
						, InstrumentConfig.ConfigurationCalculationSettings.MethodDocumentation != SolbeVo.Configuration.ConfigurationCalculationSettings.MethodDocumentationMode.None))
						throw new Exception("Save failed");

					// Save MethodeExtensionStorage
					if (ProcessControl.CurrentMethodProcess.MethodExtensionStorage != null)
					{
						// Each method extension block is written with the METHOD_EXTENSION block
						// type and its own nAffiliation value.
						for (int i = 0; i < ProcessControl.CurrentMethodProcess.MethodExtensionStorage.Count; i++)
							ChromatogrammGenerator.AddBlockToFiles(ProcessControl.CurrentMethodProcess.MethodExtensionStorage[i].Data,
								SolbeVo.FileIOWrapped.METHOD_EXTENSION, ProcessControl.CurrentMethodProcess.MethodExtensionStorage[i].nAffiliation);
					}

					// For calibrated methods the calibration data is copied from the loaded method
					// file into the acquired file; the extra documentation copy is made only in
					// MethodAndCalibration mode.
					if (ProcessControl.CurrentMethodProcess.GetMethod().Calibration != SolbeVo.Method.MethodContainer.CALIBRATION_NONE)
					{
						SolbeVo.Calibration.CalibDataStorer.CopyAffiliation(ProcessControl.CurrentMethodProcess.LoadedFileName, CurrentFile);
						
						if(InstrumentConfig.ConfigurationCalculationSettings.MethodDocumentation == SolbeVo.Configuration.ConfigurationCalculationSettings.MethodDocumentationMode.MethodAndCalibration)
							SolbeVo.Calibration.CalibDataStorer.CopyAffiliation(ProcessControl.CurrentMethodProcess.LoadedFileName, CurrentFile, SolbeVo.FileIOWrapped.CALIBDATA_DOCUMENTATION);
					}
				}
				catch (Exception e)
				{
					ShowUnModalErrorMessage(ResourceControl.GetString("CannotSaveMethod") + e.Message, ResourceControl.GetString("GeneralMessageBoxTitle"));
				}

				// Save Chromatograms
				try
				{
					ChromatogrammGenerator.Save();
				}
				catch (Exception e)
				{
					ShowUnModalErrorMessage(ResourceControl.GetString("CannotSaveChromatograms") + e.Message, ResourceControl.GetString("GeneralMessageBoxTitle"));
				}
				// Save AdditionalTracks
				try
				{
					// Additional tracks are finalized against the acquired file with the logged-in
					// user's name.
					if (_AdditionalTrackControler != null)
						_AdditionalTrackControler.StopAcquisition(CurrentFile, LoggedUser.Username);
				}
				catch (Exception e)
				{
					ShowUnModalErrorMessage("Error while saving the additional tracks:" + e.Message, ResourceControl.GetString("GeneralMessageBoxTitle"));
				}

				// Do Tempory-Integration if activated
				IntegrateContainer(CurrentFile);

				// Save AuditTrail
				try
				{
					// Integration has already run at this point, so the audit entry it adds on
					// success is part of the saved audit trail.
					if (!ChromatogrammGenerator.SaveAuditTrail())
						throw new Exception("Save failed");
				}
				catch (Exception e)
				{
					ShowUnModalErrorMessage(ResourceControl.GetString("CannotSaveAudit") + e.Message, ResourceControl.GetString("GeneralMessageBoxTitle"));
				}
				// Save Config

				if (_ConfigurationStateCopy != null)
					ChromatogrammGenerator.SaveConfigFile(_ConfigurationStateCopy);
				else
					ChromatogrammGenerator.SaveConfigFile(InstrumentConfig.Filename);

				// ClearAll is reached only after every file write made through the chromatogram
				// generator; the configuration above comes from _ConfigurationStateCopy when set,
				// otherwise from the instrument configuration file.
				ChromatogrammGenerator.ClearAll();

				ProcessControl.UpdateSequenceIfNessesary();

				// Method-change watching is stopped around the calibration and restarted after it,
				// so the watcher is not active while DoCalibration runs.
				ProcessControl.CurrentMethodProcess.StopWatchMethodForChanged();

				try
				{
					Calibrator.DoCalibration(true);
				}
				catch (Exception e)
				{
					ShowUnModalErrorMessage(ResourceControl.GetString("CalibrationFailed") + e.Message, ResourceControl.GetString("GeneralMessageBoxTitle"));
				}

				ProcessControl.CurrentMethodProcess.StartWatchMethodForChanged();

				// Start/stop polling resumes once the run's files are written.
				if (StartStopPoller != null)
					StartStopPoller.StartPolling();

				// Stop Aqui-Control


				for (int i = 0; i < DataControl.Count; i++)
				{
					// Each data control and its view are stopped only after all files are written.
					DataControl[i].Stop();
					DataControl[i].AquiView.StopAcquisition();
				}
				// Druck-Vorgang
				try
				{
					// For manual methods the report shape is taken from ProcessControl.ReportFile;
					// with an autosampler _CurrentReportShape keeps its earlier value. Printing
					// needs both the shape and the acquired file on disk, and goes to _Printer,
					// which is null for the standard printer entry.
					if (!ProcessControl.CurrentMethodProcess.Autosampler)
						_CurrentReportShape = ProcessControl.ReportFile;
					if ((_CurrentReportShape != null) && File.Exists(_CurrentReportShape) && File.Exists(CurrentFile))
					{
						ReportPage Report = new ReportPage();
						Report.Load(_CurrentReportShape);
						Report.LoggedUser = LoggedUser.Username;
						Report.LoadValues(CurrentFile);

						Report.PrintOnPrinter(_Printer, CurrentFile);
					}
				}
				catch (Exception e)
				{
					this.ShowUnModalErrorMessage("Printing failed. More Details: " + e.Message, ResourceControl.GetString("GeneralMessageBoxTitle"));
				}

				String ReportFile;
				ReportPage ExportReport;

				//Template for export
				try
				{
					// The CSV export runs only when an export template is checked, and lands
					// beside the acquired file with the same base name, so a file Run1 in folder
					// Data with any extension gives Data\Run1.csv.
					ReportFile = this.GetExportTemplate();

					if (ReportFile != null)
					{
						ExportReport = new ReportPage();
						ExportReport.Load(ReportFile);
						ExportReport.LoggedUser = LoggedUser.Username;
						ExportReport.LoadValues(CurrentFile);
						
						ExportReport.ToCSV(Path.Combine(Path.GetDirectoryName(CurrentFile), Path.GetFileNameWithoutExtension(CurrentFile)+".csv"));

					}

				}catch(Exception e)
				{
					this.ShowUnModalErrorMessage("Export failed. More Details: " + e.Message, ResourceControl.GetString("GeneralMessageBoxTitle"));
				}

				// History-Eintrag
				try
				{
					// Adds the file to the recent-analyses list kept under the current user's
					// registry; failures are ignored.
					RecentFileControler Contl = new RecentFileControler("Software\\BRIDEDEX GmbH\\RecentAnalyses");
					Contl.Load();
					Contl.AddRecentFiles(CurrentFile);
					Contl.Save();
				}
				catch (Exception) { }

				// Flag Löschen
				try
				{
					// The flag is kept for scatter calculation and for multi or average
					// calibration; in every other case the flag file is cleaned and the file
					// leaves FlaggedFiles.
					if(!ProcessControl.ExecuteScatterCalculation 
						&& !(ProcessControl.CalibrationMode == SolbeVo.Method.MethodContainer.CALIBRATION_MULTI || ProcessControl.CalibrationMode == SolbeVo.Method.MethodContainer.CALIBRATION_AVERAGE)) 
					{
						SolbeVo.FlagFile.CleanFlagFile(CurrentFile);
						FlaggedFiles.Remove(CurrentFile);
					}
				}catch(Exception){}

				// Statusszeile rücksetzen
				bIsCollectiong = false;
				// Resets the status line only after every save, print and export step above has
				// run.
				SetAquiStateLabelBaseline();

				if (HPLCDisplayCont != null && HPLCDisplayCont.HPLCDisplay != null)
					HPLCDisplayCont.HPLCDisplay.SetAcquisitionStatus(false);

			}
			catch (Exception e)
			{
				ShowUnModalErrorMessage("Failuir in \"StopAcquisition\": " + e.Message, ResourceControl.GetString("GeneralMessageBoxTitle"));
			}
			// Runs after the outer try/catch, so the time table is told and the flags are reset
			// even when a step threw. CurrentFile becomes null here, so anything that needs the
			// acquired file name has to run before this point.
			TimeTableView.StopAnalysis(ProcessControl.CurrentSequencePart, InjectionNoVial, InjectionProVial, CurrentFile);
			bIsCollectiong = false;
			bIsStopping = false;
			CurrentFile = null;
		}

		/// <summary>
		/// With scatter calculation on, the summary is computed over all sequence files and a
		/// scattering-calculation entry is appended to each file's audit container; one exception
		/// in that loop silently ends it for the remaining files. Then, if the summary report shape
		/// exists, the report is loaded with every sequence file and printed to the chosen printer.
		/// </summary>
		private void Calibrator_OnDoAdditionalSequenceStuff(List<string> SequenceFiles)
		{
			try
			{
				if (ProcessControl.ExecuteScatterCalculation)
				{
					SummaryTableControl.CalculateSummary(SequenceFiles);
					try
					{
						AuditContainerControl Controler = new AuditContainerControl();
						foreach(string File in SequenceFiles)
						{
							Controler.Load(File);
							Controler.AuditTrialEntrys.Add(new AuditTrailEntry(ResourceControl.GetString("ScatteringCalculation"), LoggedUser.Username));
							Controler.Save(File, LoggedUser.Username);
						}
					}
					catch (Exception) { }
					
				}
			}
			catch (Exception e) 
			{
				new UnModalMessageBox("Summary Calculation Error: " + e.Message, "Error").Show();
			}

			try
			{

					string ReportShape = ProcessControl.SummaryReportShape;

					if ((ReportShape != null) && File.Exists(ReportShape))
					{
						ReportPage Report = new ReportPage();
						Report.Load(ReportShape);
						Report.LoggedUser = LoggedUser.Username;
						Report.LoadValues(SequenceFiles);

						Report.PrintOnPrinter(_Printer, CurrentFile);
					}

			}
			catch (Exception) { }
		}

		private String GetExportTemplate()
		{

			try
			{
				// Returns the Tag of the first checked menu item whose Tag is a string; null when
				// none matches or the menu throws.
				foreach(ToolStripItem Item in AdditionalExportMenu.DropDownItems)
				{
					if(Item is ToolStripMenuItem && (Item as ToolStripMenuItem).Checked && (Item as ToolStripMenuItem).Tag is String)
					{
						return ((String)(Item as ToolStripMenuItem).Tag);

					}
				}

			}
			catch (Exception) { }
			return null;				
		}
		private void ShowUnModalErrorMessage(string Text, string Caption)
		{
			// Used by the stop steps to report each failure and carry on with the next step.
			UnModalMessageBox UM = new UnModalMessageBox(Text, Caption);
			UM.Show();
		}
		private bool IntegrateContainer(string Filename)
		{
			// With no channels configured nothing is integrated and true is returned.
			if (ChannelSet.Count > 0)
			{
				try
				{
					SolbeVo.PeakDataControl.PeakDataContainer Container = new SolbeVo.PeakDataControl.PeakDataContainer(Filename, InstrumentConfig.Filename);
					var Defaults = new SolbeVo.Peak.PeakIntegrationDefaults();
					// Integration parameters come from the DAD when present, else from the ADC;
					// with neither, the exception ends up in the error message below and false is
					// returned.
					if (InstrumentConfig.GetDAD() != null)
					{
						Defaults.SkimRatio = InstrumentConfig.GetDAD().nSkimratio;
						Defaults.MaxBaselineLevel = InstrumentConfig.GetDAD().nMaxbase;
						Defaults.SlopeSensitivity = InstrumentConfig.GetDAD().nSlopesens;
						Defaults.PeakParameter = InstrumentConfig.GetDAD().nFilter;
					}
					else
						if (InstrumentConfig.GetADC() != null)
						{
							Defaults.SkimRatio = InstrumentConfig.GetADC().nSkimratio;
							Defaults.MaxBaselineLevel = InstrumentConfig.GetADC().nMaxbase;
							Defaults.SlopeSensitivity = InstrumentConfig.GetADC().nSlopesens;
							Defaults.PeakParameter = InstrumentConfig.GetADC().nFilter;
						}
						else
						{
							throw new Exception(ResourceControl.GetString("NoADCorDADAvailable"));
						}
					if (InstrumentConfig.ConfigurationCalculationSettings != null)
					{						
						// Both flags derive from one mode value, so at most one is true; without
						// calculation settings the compatibility flag keeps its default.
						Defaults.SliceIndependendAreaCalculation = InstrumentConfig.ConfigurationCalculationSettings.PeakAreaCalculationMode == SolbeVo.Configuration.ConfigurationCalculationSettings.PeakAreaCalculation.SliceIndependend;
						Defaults.ChromStar6Compliant = InstrumentConfig.ConfigurationCalculationSettings.PeakAreaCalculationMode == SolbeVo.Configuration.ConfigurationCalculationSettings.PeakAreaCalculation.ChromStar6Compatible;
					}
					else
					{
						Defaults.SliceIndependendAreaCalculation = false;
					}

					uint Result = Container.DoIntegration(Defaults, LoggedUser.Username);
					if (Result != 0) // try one if it was to early
					{
						Thread.Sleep(200);
						Result = Container.DoIntegration(Defaults, LoggedUser.Username);
					}


					// Codes 1 to 6 get fixed texts; any other code is appended as a number, so 9
					// gives "Return Code: 9". The thrown message is shown with the file name by
					// the catch below.
					if (Result != 0)
					{
						string ErrorMessage = ResourceControl.GetString("IntegrationFuncCallFailed");
						switch (Result)
						{
							case 6:
								ErrorMessage += " Unkown Error.";
								break;
							case 5:
								ErrorMessage += " History Exception";
								break;
							case 4:
								ErrorMessage += " Can not Write the PeakData.";
								break;
							case 3:
								ErrorMessage += " Can not Write the Results.";
								break;
							case 2:
								ErrorMessage += " Failure while detecting the peaks.";
								break;
							case 1:
								ErrorMessage += "No Chromatograms where found.";
								break;
							default:
								ErrorMessage += "Return Code: " + Result.ToString();
								break;
						}
						throw new Exception(ErrorMessage);
					}
					//Method neu laden und Peakliste updaten
					ProcessControl.CurrentMethodProcess.UpdatePeakWindoIfNessesary(Container.GetIntegrationMethod());
					// On success the peak window is refreshed from the container's integration
					// method and the first integration is noted in the current audit trail.
					ChromatogrammGenerator.AddStringToCurrentAuditTrail(ResourceControl.GetString("AuditFirstIntegrationCalculation"));
				}
				catch (Exception e)
				{
					ShowUnModalErrorMessage(ResourceControl.GetString("IntegrationFailed") + e.Message + "(" + Filename + ")", ResourceControl.GetString("GeneralMessageBoxTitle"));
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// During a running method the abort needs confirmation. Otherwise the same command works
		/// as a manual stop of all devices: pending commands are cancelled, autosampler and pump
		/// stopped, plugin devices and the method process stopped, and the manual stop is audited.
		/// </summary>
		private void OnAbortMethod(object sender, System.EventArgs e)
		{
			if (bMethodRunning)
			{
				if (MessageBox.Show(this, ResourceControl.GetString("ReallyAbordAcquisition"), ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					this.AbortMethod();
			}
			else // Manul Stop all devices after Aquisition finished
			{
				if (HPLCDisplayCont != null && HPLCDisplayCont.HPLCDisplay != null)
				{
					HPLCDisplayCont.HPLCDisplay.GetDeviceControl().CancelAllCommands();
					HPLCDisplayCont.HPLCDisplay.GetDeviceControl().AutosamplerStop();
					HPLCDisplayCont.HPLCDisplay.GetDeviceControl().StopPump();
				}
				PlugInControler.StopDevices();
				if (ProcessControl.CurrentMethodProcess != null)
					ProcessControl.CurrentMethodProcess.StopMethod();

				GeneralAuditTrail.AllDevicesManuallyStopped(LoggedUser.Username);


			}
		}
		/// <summary>
		/// Unlike StopAcquisition nothing is saved: the generator is cleared, the acquired file and
		/// its flag are removed and the autosampler controller is dropped. Polling is stopped first
		/// and restarted near the end, and the abort is recorded in both audit trails.
		/// </summary>
		private void AbortMethod()
		{
			// Stop-Polling
			if (StartStopPoller != null)
				StartStopPoller.StopPolling();
			// Channel-Objecte beenden
			ChromatogrammGenerator.StopCycle();
			// Alles geclared
			ChromatogrammGenerator.ClearAll();
			//Set InjectionNr to number of injections without aboarted
			ProcessControl.CurrentMethodProcess.UpdateMethodIsNessesary();


			// Stop-Aqui-Control

			for (int i = 0; i < DataControl.Count; i++)
			{
				DataControl[i].Stop();
				DataControl[i].AquiView.StopAcquisition();
			}
			Invoke(new DelegateCallVoidVoidFunktion(this.HideInjectedWaitingForm)); 

			if (AutoSContoler != null)
			{
				AutoSContoler.StopAutosampler();
				AutoSContoler = null;
			}
			// Datei Löschen
			try
			{
				// Deleting the file and cleaning its flag share one try, so a failed delete also
				// skips the flag cleanup.
				if(CurrentFile != null && File.Exists(CurrentFile))
					File.Delete(CurrentFile);
				// Flag Löschen
				SolbeVo.FlagFile.CleanFlagFile(CurrentFile);
				FlaggedFiles.Remove(CurrentFile);
			}
			catch(Exception){}
			GeneralAuditTrail.AcquisitionSequenceAborted(LoggedUser.Username, ProcessControl.LoadedSequenceFileName);
			AddSequqnceAuditTrailEntry(SolbeVo.Sequence.SequenceAuditTrail.SequenceChangeGroupType.SequqnceAborted);

			EnableMethodLoading();
			// With an autosampler, start stays disabled; for manual injections InjectionNoVial is
			// lowered by one so the aborted injection number is used again.
			if (ProcessControl.CurrentMethodProcess.Autosampler)
			{
				menuStartMethod.Enabled = false;
				toolStripStartMethod.Enabled = false;
			}
			else
			{
				toolStripStartMethod.Enabled = true;
				menuStartMethod.Enabled = true;
				InjectionNoVial--;
			}
			if (StartStopPoller != null)
				StartStopPoller.StartPolling();

			// Abfrage async auslösen
			PlugInControler.AboartMethod();

			toolStripStopMethod.Enabled = false;
			menuStopMethod.Enabled = false;

			TemporaryIntegrationTSItem.Enabled = false;
			EnableAboardButton(false);

			bIsCollectiong = false;
			SetAquiStateLabelBaseline();
			SetTitel(null);
			bMethodRunning = false;
			if (HPLCDisplayCont != null && HPLCDisplayCont.HPLCDisplay != null)
				HPLCDisplayCont.HPLCDisplay.SetAcquisitionStatus(false);
		
		}
		#endregion

        /// <summary>
        /// A null argument builds the label from the counters: manual mode shows only the injection
        /// number, autosampler mode shows vial InjectionNoVial and the 1-based injection
        /// InjectionProVial + 1, so vial 3 with InjectionProVial 0 shows vial 3, injection 1. The
        /// sample ID of table line InjectionNoVial - 1 is appended when the lookup succeeds. Any
        /// other string replaces the label text as given.
        /// </summary>
        private void UpdateInjectionStatusLabel(string s)
        {
            
            if (s == null)
            {
                string VialLabel;
                if (AutoSContoler == null)
                    InjectionLabel.Text = ResourceControl.GetString("Injection") + ": " + (InjectionNoVial).ToString();
                else
                    InjectionLabel.Text = ResourceControl.GetString("Vial") + ": " + (InjectionNoVial).ToString() + "  " + ResourceControl.GetString("Injection") + ": " + (InjectionProVial + 1).ToString();

                try
                {
                    VialLabel = " (" + ProcessControl.CurrentMethodProcess.GetSampleTableLine(InjectionNoVial - 1).SampleID + ")";
                    InjectionLabel.Text += VialLabel;
                }
                catch (Exception) { }
            }
            else
                InjectionLabel.Text = s;
        }

		// Return the Name of the Method to Open or fail





        private string GetMethodToLoad(ref int nStartVialInjection, ref int nStartInjectionPerVial, ref int nSequenceLine)
        {
            // Opens the sequence dialog filtered to .csq, starting in the last used folder if it
            // still exists. On OK it remembers the folder, writes start vial, injection and
            // sequence line into the ref arguments and returns the path; on cancel it returns null
            // and leaves the ref arguments unchanged.
            OpenSequenceDialog OpenMethodDlg = new OpenSequenceDialog();
            OpenMethodDlg.OpenDialog.Filter = ResourceControl.GetString("MethodFileOpenDlg") + " (*.csq)|*.csq";
            if (OpenFileDlgStartUpPath != null)
            {
                if (Directory.Exists(OpenFileDlgStartUpPath))
                    OpenMethodDlg.OpenDialog.InitialDirectory = OpenFileDlgStartUpPath;
            }
            if (OpenMethodDlg.ShowDialog(this) == DialogResult.OK)
            {
                OpenFileDlgStartUpPath = Path.GetDirectoryName(OpenMethodDlg.OpenDialog.FileName);
                nStartVialInjection = OpenMethodDlg.StartVial;
                nStartInjectionPerVial = OpenMethodDlg.Injection;
                nSequenceLine = OpenMethodDlg.SequenceLine;
                return OpenMethodDlg.OpenDialog.FileName;

            }
            return null;
        }

		/// <summary>
		/// For manual methods the dialog is prefilled with InjectionNoVial + 1 and the entered
		/// value is stored one lower, so entering 5 sets InjectionNoVial to 4. For autosampler
		/// sequences the sequence part may change and StartASLine becomes the first table row whose
		/// FirstVial to LastVial range holds the chosen vial, or 0 if none does; with rows 1–10 and
		/// 11–20, vial 12 gives StartASLine 1.
		/// </summary>
		private void OnSetNextInjectionClicked(object sender, System.EventArgs e)
		{
			// Start-Nummer setzen
			SetNextInjecionForm NextInjectionForm = new SetNextInjecionForm(ProcessControl.CurrentSequenceProcess);
			if (!ProcessControl.CurrentMethodProcess.Autosampler)
				NextInjectionForm.Injection = InjectionNoVial + 1;
			if (NextInjectionForm.ShowDialog(this) == DialogResult.OK)
			{
				if (ProcessControl.CurrentSequenceProcess.Typ == SolbeVo.Sequence.SeqenceTyp.Autosampler)
				{
					if (NextInjectionForm.SequenceIndex != ProcessControl.CurrentSequencePart)
                        ProcessControl.CurrentSequencePart = NextInjectionForm.SequenceIndex;
					StartASLine = 0;
					for (int i = 0; i < ProcessControl.CurrentMethodProcess.GetMethod().AutosamplerTable.Count; i++)
					{
						if ((ProcessControl.CurrentMethodProcess.GetMethod().AutosamplerTable[i].FirstVial <= NextInjectionForm.ASVial) &&
							(ProcessControl.CurrentMethodProcess.GetMethod().AutosamplerTable[i].LastVial >= NextInjectionForm.ASVial))
						{
							StartASLine = i;
							break;
						}
					}
					StartASVial = NextInjectionForm.ASVial;
					StartASInjecton = NextInjectionForm.ASInjection;
				}
				else
				{
					InjectionNoVial = NextInjectionForm.Injection - 1;
				}
				if (!bIsCollectiong)
					SetAquiStateLabelBaseline();
			}
		}
		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// ChannelAcquisitionCount counts channels still running. Each finishing channel is marked
		/// for saving; channels that finish earlier save their own data, and the one that brings
		/// the count to zero or below runs the full stop, so with three channels the first two save
		/// individually and the third stops the run.
		/// </summary>
		private void OnAcquisitionComplete(object sender, int Channel)
		{
			ChromatogrammGenerator.StopToSave(Channel);
            if ((--ChannelAcquisitionCount) <= 0)
                AcquisitionComplete();
            else
                ChromatogrammGenerator.Save(Channel);
		}

		private void AcquisitionComplete()
		{
			// Completion uses StopCurrentAcquisition, so an active autosampler continues unless it
			// reports finished.
			StopMode = AcquisitionStopMode.StopCurrentAcquisition;
			Invoke(new DelegateCallVoidVoidFunktion(StopMethod));
		}
		#region Reference-Information
		private void OnClickTakeRefSpec(object sender, System.EventArgs e)
		{
			// The reference spectrum is marked valid only after it has been saved.
			SaveRefSpectrum();
			bIsValidReferenceSpecc = true;
		}
		#endregion
		/// <summary>
		/// On Clicking of the About tool strip button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnClickAboutBox(object sender, System.EventArgs e)
		{
			AboutBox about = new AboutBox(_Licens);
			about.ShowDialog();
		}

		// Soll Auf jediffall den Exe-Name von ChrDADLamp oder bei Analysesystemen den name des zu beendenen Prozesses vom Namen des Executables getrennt werden
		//besonderheit; Problem des Namen : ChromStar_7.exe
		private void CloseDADLampShutterProgramm()
		{
			// Kills every running process whose name equals the file name without its extension.
			// The catch is outside the loop, so one process that cannot be read or killed ends the
			// search.
			try
			{
				string name = Path.GetFileNameWithoutExtension("ChrDADLamp.exe");
				System.Diagnostics.Process[] allproc = System.Diagnostics.Process.GetProcesses();
				foreach (System.Diagnostics.Process p in allproc)
				{
					if (p.ProcessName == name)
						p.Kill();
				}
			}
			catch (Exception)
			{
			}
		}
		public void SetRegKeyLastFoulder()
		{
			// Writes the last used folder to the current user's registry only when a folder has
			// been recorded; CreateSubKey also creates the key when missing.
			if (OpenFileDlgStartUpPath != null)
			{
				Microsoft.Win32.RegistryKey RegKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\BRIDEDEX GmbH\ChrReprocess");
				RegKey.SetValue("RecentFoulder", OpenFileDlgStartUpPath, Microsoft.Win32.RegistryValueKind.String);
				RegKey.Close();
			}
		}
		/// <summary>
		/// The value name is suffixed with the configuration file's base name, so each instrument
		/// configuration keeps its own skin; a configuration Lab1.cfg stores value
		/// ChrRuntimeSkinLab1. A null skin writes nothing.
		/// </summary>
		public void SetRegKeySkinFile(string SkinFile)
		{
			// Instrument Params

			string CfgFile = Path.GetFileNameWithoutExtension(InstrumentConfig.Filename);
			if (SkinFile != null)
			{
				Microsoft.Win32.RegistryKey RegKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\BRIDEDEX GmbH\ChrView");
				RegKey.SetValue("ChrRuntimeSkin" + CfgFile, SkinFile, Microsoft.Win32.RegistryValueKind.String);
				RegKey.Close();
			}
		}
		public string GetRegKeySkinFile()
		{
			// Reads the per-configuration value written by SetRegKeySkinFile, giving an empty
			// string when it is absent, and selects it in the skin menu before returning it; any
			// exception returns null.
			string CfgFile = Path.GetFileNameWithoutExtension(InstrumentConfig.Filename);
			try
			{
				Microsoft.Win32.RegistryKey RegKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\BRIDEDEX GmbH\ChrView");
				string Skin = (string)RegKey.GetValue(@"ChrRuntimeSkin" + CfgFile, "");
                RegKey.Close();
				SelectSkinItem(Skin);
				return Skin;
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Fills the printer menu during load.
		/// </summary>
		public void FillPrinterMenu()
		{
			// The standard entry comes first, checked and without a Tag, so choosing it sets
			// _Printer to null; each installed printer gets its name as Tag. An exception during
			// enumeration keeps the entries added so far.
			try
			{
				//Default printer
				ToolStripMenuItem Printer = new ToolStripMenuItem(ResourceControl.GetString("StandardPrinter"));
				Printer.Checked = true;
				PrinterMenu.DropDownItems.Add(Printer);
				
				Printer.Click +=new System.EventHandler(OnPrintItemClicked);
				//Rest
                foreach (string PrinterName in PrinterSettings.InstalledPrinters)
                {
					Printer = new ToolStripMenuItem(PrinterName);
					Printer.Tag = PrinterName;
					
					Printer.Click +=new System.EventHandler(OnPrintItemClicked);
					PrinterMenu.DropDownItems.Add(Printer);
				}
			}
			catch (Exception)
			{ //Do nothing - No Printers could be found
			}

			
		}

		/// <summary>
		/// Called when a different Printer was chosen
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnPrintItemClicked(object sender, EventArgs e)
		{
			// All entries are unchecked first, so only the clicked printer ends up checked; only a
			// string Tag becomes _Printer.
			if (sender is ToolStripMenuItem)
			{
				for (int i = 0; i < PrinterMenu.DropDownItems.Count; i++)
				{
					if (PrinterMenu.DropDownItems[i] is ToolStripMenuItem)
						(PrinterMenu.DropDownItems[i] as ToolStripMenuItem).Checked = false;
				}
				(sender as ToolStripMenuItem).Checked = true;
				if ((sender as ToolStripMenuItem).Tag is String)
					_Printer = (sender as ToolStripMenuItem).Tag as String;
				else
					_Printer = null;

			}
		}

		/// <summary>
		/// Shows the applications help file
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnShowHelp(object sender, EventArgs e)
		{ // Opens the help file
			// The help file is expected in the application's startup folder; when it is missing a
			// message is shown and nothing is opened.
			string HelpFileName = Application.StartupPath + "\\ChromStar7.chm";
			if (!File.Exists(HelpFileName))
			{
				MessageBox.Show(this, ResourceControl.GetString("NoHelpFileAvailable"), ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Question);
				return;
			}
			Help.ShowHelp(this, HelpFileName);
		}
		/// <summary>
		/// Triggerd if a process control detected a change of the method
		/// </summary>
		public void OnMethodChanged()
		{			
			// Invoke runs MethodChanged on the thread that owns the form, so the toolbar item is
			// changed there even when the change notification comes from another thread.
			Invoke(new ThreadStart(this.MethodChanged));
		}

		private void MethodChanged()
		{
			toolStripUpdateMethod.Visible = true;	
		}


		/// <summary>
		/// Triggered by button or menu entry
		/// for updating a changed method during an run.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnUpdateMethodeClicked(object sender, EventArgs e)
		{
			//Cache existing Injection number
			int CurrentInjectionNoVial = InjectionNoVial;

			// The sequence is refreshed before the method, and each only when its changed flag is
			// set.
			if (ProcessControl.SequenceChanged)
				DoSequenceActualization();
			
			if (ProcessControl.CurrentMethodProcess.MethodChanged)
				DoMethodActualization();

			// When no method is running, InjectionNoVial is restored to the value cached before
			// the refresh and the baseline label is redrawn.
			if (!bMethodRunning)
			{
				InjectionNoVial = CurrentInjectionNoVial;
				SetAquiStateLabelBaseline();
			}
		}

	}
}
