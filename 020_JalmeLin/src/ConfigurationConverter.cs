/*
 * Converts an instrument configuration, read through ConfigFileReader, into a ConfigurationFile
 * saved at a new path. Each section the reader returns is copied field by field into a new section
 * object, and sections it returns as null stay unset in the output. Calculation settings always
 * start as a fresh default object. Plain documentation text is reparsed into titled entries.
 * Nothing is caught, so read or save failures reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALRONEX;
using SolbeVo.Configuration;
using System.Windows.Forms;

namespace JalmeLin
{
    class ConfigurationConverter
    {
        /// <summary>
        /// ReadFile has to run before any Get call on the reader. The output is written only by the
        /// final Save, after every section has been built.
        /// </summary>
        public static void ConvertToCCF(string OlfConfiguration, string NewConfiguirationOutput)
        {
            //Reading original olf file
            ConfigFileReader cfr = new ConfigFileReader(OlfConfiguration);
            ConfigurationFile cf = new ConfigurationFile();
            cfr.ReadFile();
            // No source section feeds this; it is always a new default object.
            cf.CalculationSettings = new ConfigurationCalculationSettings();

            #region ADCSOURCE
            //ADCSource
            if (cfr.GetADC() != null)
            {
                cf.ADCSource = new ConfigurationADCSource();
                cf.ADCSource.Board1Serial = cfr.GetADC().Board1;
                cf.ADCSource.Board2Serial = cfr.GetADC().Board2;
                cf.ADCSource.ExternalStop = cfr.GetADC().ExternalStop;
                cf.ADCSource.Filter = cfr.GetADC().nFilter;
                cf.ADCSource.Max = cfr.GetADC().fMax;
                cf.ADCSource.Maxbase = cfr.GetADC().nMaxbase;
                cf.ADCSource.Min = cfr.GetADC().fMin;
                cf.ADCSource.Skimratio = cfr.GetADC().nSkimratio;
                cf.ADCSource.Slicewidth = cfr.GetADC().nSlicewidth;
                cf.ADCSource.Slopesens = cfr.GetADC().nSlopesens;

                // The list is created only if the new section object does not already supply one.
                if (cf.ADCSource.Channels == null)
                {
                    cf.ADCSource.Channels = new List<ConfigurationChannel>();
                }

                // Channels come from parallel arrays indexed 0 to m_nElements - 1. Each index
                // gives the name, channel number, dimension, offset and factor of one channel, so
                // every array must hold at least m_nElements items.
                for (int i = 0; i < cfr.GetADC().m_nElements; i++)
                {
                    cf.ADCSource.Channels.Add(new ConfigurationChannel(cfr.GetADC().astrName[i],cfr.GetADC().anChannel[i],cfr.GetADC().strDimension[i],cfr.GetADC().anOffset[i],cfr.GetADC().afFactor[i]));
                }
            }
            #endregion

            #region DADSource
            //Dad settings
            if (cfr.GetDAD() != null)
            {
                cf.DADSource = new ConfigurationDADSource();
                cf.DADSource.Diodes = cfr.GetDAD().nDiodes;
                cf.DADSource.Filter = cfr.GetDAD().nFilter;
                cf.DADSource.Integration = cfr.GetDAD().nIntegration;
                cf.DADSource.Max = cfr.GetDAD().nMax;
                cf.DADSource.Maxbase = cfr.GetDAD().nMaxbase;
                cf.DADSource.Min = cfr.GetDAD().nMin;
                cf.DADSource.P0 = cfr.GetDAD().dP0;
                cf.DADSource.P1 = cfr.GetDAD().dP1;
                cf.DADSource.P2 = cfr.GetDAD().dP2;
                cf.DADSource.P3 = cfr.GetDAD().dP3;
                cf.DADSource.P4 = cfr.GetDAD().dP4;
                // DAD recording is always switched on in the output, whatever the source holds.
                cf.DADSource.RecordDADData = true;
                cf.DADSource.Resolution = cfr.GetDAD().dResolution;
                cf.DADSource.Skimratio = cfr.GetDAD().nSkimratio;
                cf.DADSource.Slicewidth = cfr.GetDAD().nSlicewidth;
                cf.DADSource.Slopesens = cfr.GetDAD().nSlopesens;
                cf.DADSource.WaveMax = cfr.GetDAD().fWaveMax;
                cf.DADSource.WaveMin = cfr.GetDAD().fWaveMin;
            }
            #endregion

            #region Detector
            //Detector settings
            if (cfr.GetDetector() != null)
            {
                cf.Detector = new ConfigurationDetector();
                cf.Detector.Adr = cfr.GetDetector().nAdr;
                cf.Detector.IsNetChannel = cfr.GetDetector().bIsNetChannel;
                // The output name is always empty; no name is taken from the source.
                cf.Detector.Name = "";
                cf.Detector.Port = cfr.GetDetector().nPort;
                cf.Detector.Range = cfr.GetDetector().nRange;
                cf.Detector.Wavelength = cfr.GetDetector().nWavelength;
                
                cf.Detector.OptinalPar = cfr.GetDetector().OptinalPar;
                // A null optional parameter list becomes an empty one, so the saved section always
                // carries a list. Pump and sampler follow the same rule.
                if (cf.Detector.OptinalPar == null)
                {
                    cf.Detector.OptinalPar = new List<ConfigurationOptionalParameter>();
                }
            }
            #endregion

            #region Directories
            //Directories
            if (cfr.GetDirectories() != null)
            {
                cf.Directories = new ConfigurationDirectories();
                cf.Directories.DataDirectory = cfr.GetDirectories().strDataDir;
            }
            #endregion

            #region DOC
            //Doc
            if (cfr.GetDoc() != null)
            {
                // doce holds the entry being built. Lines before the first header have no entry
                // and are dropped.
                ConfigurationDocEntry doce = null; ;
                cf.Documentation = new ConfigurationDoc();
                if (cf.Documentation.Documentation == null)
                {
                    cf.Documentation.Documentation = new List<ConfigurationDocEntry>();
                }

                //Process our format into the new format
                foreach (string s in cfr.GetDoc().Documentation.Split(new char[] { '\n' }))
                {
                    // The text is split on '\n' only, so a '\r' from CRLF text stays at line ends
                    // and in titles. A line containing "Header=" anywhere starts a new entry, and
                    // the previous entry is kept only if it gathered at least one line.
                    if (s.Contains("Header="))
                    {
                        //Check if we have got a element to store
                        if (doce != null && doce.Entrys != null && doce.Entrys.Count > 0)
                        {
                            cf.Documentation.Documentation.Add(doce);
                        }
                        doce = new ConfigurationDocEntry();
                        // Every "Header=" in the line is removed, so "Header=Column" gives the
                        // title "Column".
                        doce.Title = s.Replace("Header=", "");
                    }
                    else
                        if (doce!=null)
                        {
                            if (doce.Entrys == null)
                            {
                                doce.Entrys = new List<string>();
                            }
                            doce.Entrys.Add(s);
                        }
                }
                //Add the last frament
                if (doce!=null && doce.Entrys != null && doce.Entrys.Count > 0)
                {
                    // Flushes the last entry. For example, "Header=A\nx\nHeader=B\nHeader=C\ny"
                    // yields A with [x] and C with [y], while B is dropped because it has no
                    // lines.
                    cf.Documentation.Documentation.Add(doce);
                }
            }
            #endregion

            #region NetSource
            //Net Source
            if (cfr.GetNET() != null)
            {
                cf.NetSource = new ConfigurationNetSource();
                cf.NetSource.Url1 = cfr.GetNET().strUrl1;
                cf.NetSource.Url2 = cfr.GetNET().strUrl2;
            }
            #endregion

            #region Pump
            //Pump
            if (cfr.GetPump() != null)
            {
                cf.Pump = new ConfigurationPump();
                cf.Pump.Adr = cfr.GetPump().nAdr;
                cf.Pump.Cycle = cfr.GetPump().fCycle;
                cf.Pump.DriverDLL = cfr.GetPump().strDLL;
                cf.Pump.IsNetChannel = cfr.GetPump().bIsNetChannel;
                cf.Pump.Max = cfr.GetPump().nMax;
                cf.Pump.Min = cfr.GetPump().nMin;
                cf.Pump.Name = "";
                cf.Pump.OptinalPar = cfr.GetPump().OptinalPar;
                if (cf.Pump.OptinalPar == null)
                {
                    cf.Pump.OptinalPar = new List<ConfigurationOptionalParameter>();
                }
                cf.Pump.Port = cfr.GetPump().nPort;
                // Pressure recording is always off in the output.
                cf.Pump.RecordPressure = false;
                cf.Pump.Value = cfr.GetPump().fValue;            
            }
            #endregion

            #region Remoting
            //Remoting
            if (cfr.GetRemoting() != null)
            {
                cf.Remoting = new ConfigurationRemoting();
                cf.Remoting.EnableRemoting = cfr.GetRemoting().EnableRemoting;
            }
            #endregion

            #region Sampler
            //Sampler
            if (cfr.GetSampler() != null)
            {
                cf.Sampler = new ConfigurationSampler();
                cf.Sampler.Adr = cfr.GetSampler().nAdr;
                cf.Sampler.DriverDLL = cfr.GetSampler().strDLL;
                cf.Sampler.IsNetChannel = cfr.GetSampler().bIsNetChannel;
                cf.Sampler.Loop = cfr.GetSampler().nLoop;
                cf.Sampler.MaxInj = cfr.GetSampler().nMaxInj;
                cf.Sampler.MaxVol = cfr.GetSampler().fMaxVol;
                cf.Sampler.Name = "";
                cf.Sampler.OptinalPar = cfr.GetSampler().OptinalPar;
                if (cf.Sampler.OptinalPar == null)
                {
                    cf.Sampler.OptinalPar = new List<ConfigurationOptionalParameter>();
                }
                cf.Sampler.Port = cfr.GetSampler().nPort;
                cf.Sampler.Volume = cfr.GetSampler().nVolume;
            }
            #endregion

            #region View
            //View 
            if (cfr.GetView() != null)
            {
                cf.View = new ConfigurationView();
                // The path is copied unchanged. ConfigFileDisplay.Load later tries it as given and
                // then under the startup folder's System subfolder.
                cf.View.ImagePath = cfr.GetView().strPicture;
            }
            #endregion

            #region Visualization
            //Visulization
            if (cfr.GetVisualization() != null)
            {
                cf.Visualization = new ConfigurationVisualization();
                cf.Visualization.VisualizationPath = cfr.GetVisualization().File;
                
            }
            #endregion

            // Save runs only after every section is built, so an exception above means this call
            // writes no output.
            cf.Save(NewConfiguirationOutput);

        }
    }
}
