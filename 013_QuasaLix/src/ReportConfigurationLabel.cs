/*
 * Shows one configuration value of a pump, sampler or detector as label text, chosen by an integer
 * code stored as a ConfigurationDockValue. LoadData remembers the configuration it receives.
 * Setting ConfigurationDisplayValue re-runs LoadData with that configuration, so once a
 * configuration has been loaded, a changed code takes effect at once. The constants split the
 * codes into ranges: above 0 and below 1000 for the pump, 1000 to 1999 for the sampler, and 2000
 * to 2999 for the detector. Inside each range, codes from offsets 100, 200 and 300 select, by
 * position, the name, parameter or units of an optional parameter entry.
 */
using System;
using QuasaLix;

namespace QuasaLix
{
    public class ReportConfigurationLabel : ReportLabel
    {
        /// <summary>
        /// Range bounds for the codes. Each section's no-value constant starts its range, and the
        /// offsets 100, 200 and 300 above it start the optional parameter blocks for name,
        /// parameter and units.
        /// </summary>
        private const int PumpNoValue = 0;
        private const int PumpOptionalParSpecificationFirst = 100;
        private const int PumpOptionalParParameterFirst = 200;
        private const int PumpOptionalParUnitsFirst = 300;
        private const int SamplerNoValue = 1000;
        private const int SamplerOptionalParSpecificationFirst = 1100;
        private const int SamplerOptionalParParameterFirst = 1200;
        private const int SamplerOptionalParUnitsFirst = 1300;
        private const int DetectorNoValue = 2000;
        private const int DetectorOptionalParSpecificationFirst = 2100;
        private const int DetectorOptionalParParameterFirst = 2200;
        private const int DetectorOptionalParUnitsFirst = 2300;
        /// <summary>
        /// Used only as the upper bound of the detector range. Codes of 3000 and above match no
        /// section and leave the text unchanged.
        /// </summary>
        private const int MethodNoValue = 3000;

        private ConfigurationDockValue _ConfigurationDockValue;
        /// <summary>
        /// Configuration from the last LoadData call, kept so that a later code change can
        /// redisplay without the caller loading again. It is null until the first LoadData.
        /// </summary>
        private RALRONEX.ConfigFileReader _LastConfiguration;

        public ReportConfigurationLabel()
            : base()
        {
            _ConfigurationDockValue = ConfigurationDockValue.Nothing;
            _LastConfiguration = null;
        }

        public int ConfigurationDisplayValue
        {
            get
            {
           
                // Exposes the code as a plain int, so it can be set as a number.
                return (int)_ConfigurationDockValue;
            }
            set
            {
                
                // C# accepts any int in this cast, so codes without a named member still reach the
                // range arithmetic in LoadData.
                _ConfigurationDockValue = (ConfigurationDockValue)value;
                // Before the first LoadData there is no configuration to read, so only the code is
                // stored and the text stays as it is.
                if (_LastConfiguration != null)
                {
                    LoadData(_LastConfiguration);
                }
            }
        }

        protected override void MoreDisignerLoadings()
        {
            // Creates the control with this label passed as its owner.
            ReportControl = new ReportConfigurationLabelControl(this);
        }

        public void LoadData(RALRONEX.ConfigFileReader config)
        {
            // Stored before any lookup, so later code changes use this configuration even when the
            // selected component is missing from it.
            _LastConfiguration = config;
            int nIndex;
            // Each section runs only when its component exists and the code lies in its range. A
            // missing component, or an index beyond the optional list, leaves Text with its
            // previous value.
            if (config.GetPump() != null)
            {
                // The lower bound is exclusive, so code 0 shows nothing.
                if ((int)_ConfigurationDockValue > PumpNoValue &&
                    (int)_ConfigurationDockValue < SamplerNoValue)
                {
                    switch (_ConfigurationDockValue)
                    {
                        case ConfigurationDockValue.PumpCycle:
                            // Named pump codes each show one field, converted with ToString in the
                            // current culture.
                            this.Text = config.GetPump().fCycle.ToString();
                            break;
                        case ConfigurationDockValue.PumpIsocratic:
                            this.Text = config.GetPump().bIsIsocratic.ToString();
                            break;
                        case ConfigurationDockValue.PumpMax:
                            this.Text = config.GetPump().nMax.ToString();
                            break;
                        case ConfigurationDockValue.PumpMin:
                            this.Text = config.GetPump().nMin.ToString();
                            break;
                        case ConfigurationDockValue.PumpValue:
                            this.Text = config.GetPump().fValue.ToString();
                            break;
                        default:
                            // Codes without a named case fall through to the block checks.
                            // Example: code 205 lies in the range from 200 up to 300 and gives
                            // nIndex 5, which shows the Paramter of the sixth optional entry if
                            // the list has at least six.
                            nIndex = -1;
                            if ((int)_ConfigurationDockValue >= PumpOptionalParSpecificationFirst &&
                                (int)_ConfigurationDockValue < PumpOptionalParParameterFirst)
                            {
                                nIndex=(int)_ConfigurationDockValue-PumpOptionalParSpecificationFirst;
                                if ((nIndex >= 0) && (nIndex < config.GetPump().OptinalPar.Count))
                                {
                                    this.Text = config.GetPump().OptinalPar[nIndex].Name;
                                }
                            }
                            if ((int)_ConfigurationDockValue >= PumpOptionalParParameterFirst &&
                                (int)_ConfigurationDockValue < PumpOptionalParUnitsFirst )
                            {
                                nIndex =(int)_ConfigurationDockValue - PumpOptionalParParameterFirst;
                                if ((nIndex >= 0) && (nIndex < config.GetPump().OptinalPar.Count))
                                {
                                    this.Text = config.GetPump().OptinalPar[nIndex].Paramter;
                                }
                            }
                            // No upper bound is needed here because the outer check keeps the code
                            // below 1000, so units indices run from 0 to 699.
                            if ((int)_ConfigurationDockValue >= PumpOptionalParUnitsFirst )
                            {
                                nIndex = (int)_ConfigurationDockValue - PumpOptionalParUnitsFirst;
                                if ((nIndex >= 0) && (nIndex < config.GetPump().OptinalPar.Count))
                                {
                                    this.Text = config.GetPump().OptinalPar[nIndex].Units;
                                }
                            }
                
                            break;
                    }

                }

            }
            if (config.GetSampler() != null)
            {
                // Unlike the pump range, this lower bound is inclusive. If code 1000 has no named
                // case, it lies below every block and sets no text.
                if ((int)_ConfigurationDockValue >= SamplerNoValue
                    && (int)_ConfigurationDockValue < DetectorNoValue)
                {
                    switch (_ConfigurationDockValue)
                    {
                        case ConfigurationDockValue.AutosamplerLoopVolume:
                            this.Text = config.GetSampler().nLoop.ToString();
                            break;
                        case ConfigurationDockValue.AutosamplerInjectionVolume:
                            this.Text = config.GetSampler().nVolume.ToString();
                            break;
                        case ConfigurationDockValue.AutosamplerMaxVolume:
                            this.Text = config.GetSampler().fMaxVol.ToString();
                            break;
                        case ConfigurationDockValue.AutosamplerMaxInjections:
                            this.Text = config.GetSampler().nMaxInj.ToString();
                            break;
                        default:
                            nIndex = -1;
                            if ((int)_ConfigurationDockValue >= SamplerOptionalParSpecificationFirst &&
                                (int)_ConfigurationDockValue < SamplerOptionalParParameterFirst)
                            {
                                // Example: code 1103 gives nIndex 3, which shows the Name of the
                                // fourth optional sampler entry.
                                nIndex = (int)_ConfigurationDockValue - SamplerOptionalParSpecificationFirst;
                                if ((nIndex >= 0) && (nIndex < config.GetSampler().OptinalPar.Count))
                                {
                                    this.Text = config.GetSampler().OptinalPar[nIndex].Name;
                                }
                            }
                            if ((int)_ConfigurationDockValue >= SamplerOptionalParParameterFirst &&
                                (int)_ConfigurationDockValue < SamplerOptionalParUnitsFirst)
                            {
                                nIndex = (int)_ConfigurationDockValue - SamplerOptionalParParameterFirst;
                                if ((nIndex >= 0) && (nIndex < config.GetSampler().OptinalPar.Count))
                                {
                                    this.Text = config.GetSampler().OptinalPar[nIndex].Paramter;
                                }
                            }
                            // Capped by DetectorNoValue through the outer check, so sampler units
                            // indices run from 0 to 699.
                            if ((int)_ConfigurationDockValue >= SamplerOptionalParUnitsFirst)
                            {
                                nIndex = (int)_ConfigurationDockValue - SamplerOptionalParUnitsFirst;
                                if ((nIndex >= 0) && (nIndex < config.GetSampler().OptinalPar.Count))
                                {
                                    this.Text = config.GetSampler().OptinalPar[nIndex].Units;
                                }
                            }

                            break;
                    }
                }
            }
            if (config.GetDetector() != null)
            {
                // Detector codes run from 2000 to 2999, with the blocks starting at 2100, 2200 and
                // 2300 as in the other sections.
                if ((int)_ConfigurationDockValue >= DetectorNoValue &&
                    (int)_ConfigurationDockValue < MethodNoValue)
                {
                    switch (_ConfigurationDockValue)
                    {
                        case ConfigurationDockValue.DetectorWaveLength:
                            this.Text = config.GetDetector().nWavelength.ToString();
                            break;
                        case ConfigurationDockValue.DetectorRange:
                            this.Text = config.GetDetector().nRange.ToString();
                            break;
                        case ConfigurationDockValue.DetectorRangeUnit:
                            // The range unit is already a string and is shown as is.
                            this.Text = config.GetDetector().strRangeUnits;
                            break;
                        default:
                            nIndex = -1;
                            if ((int)_ConfigurationDockValue >= DetectorOptionalParSpecificationFirst &&
                                (int)_ConfigurationDockValue < DetectorOptionalParParameterFirst)
                            {
                                nIndex = (int)_ConfigurationDockValue - DetectorOptionalParSpecificationFirst;
                                if ((nIndex >= 0) && (nIndex < config.GetDetector().OptinalPar.Count))
                                {
                                    this.Text = config.GetDetector().OptinalPar[nIndex].Name;
                                }
                            }
                            if ((int)_ConfigurationDockValue >= DetectorOptionalParParameterFirst &&
                                (int)_ConfigurationDockValue < DetectorOptionalParUnitsFirst)
                            {
                                nIndex = (int)_ConfigurationDockValue - DetectorOptionalParParameterFirst;
                                if ((nIndex >= 0) && (nIndex < config.GetDetector().OptinalPar.Count))
                                {
                                    this.Text = config.GetDetector().OptinalPar[nIndex].Paramter;
                                }
                            }
                            if ((int)_ConfigurationDockValue >= DetectorOptionalParUnitsFirst)
                            {
                                // Example: code 2302 gives nIndex 2 and shows the Units of the
                                // third optional detector entry, provided the list has three or
                                // more entries.
                                nIndex = (int)_ConfigurationDockValue - DetectorOptionalParUnitsFirst;
                                if ((nIndex >= 0) && (nIndex < config.GetDetector().OptinalPar.Count))
                                {
                                    this.Text = config.GetDetector().OptinalPar[nIndex].Units;
                                }
                            }

                            break;
                    }

                }

            }
        }

    }
}
