/*
 * Edits the acquisition settings of each channel for an instrument with an A/D converter, a DAD,
 * both or neither, as given by the ConfigFileReader. The constructor builds one tab per channel,
 * and each tab's Tag holds the zero-based channel index into the shared ChannelConfiguration list.
 * It also seeds every channel with the instrument's defaults. The form fields show one channel at
 * a time, and ChangedTabIndex records which tab that is. Switching tabs validates the fields
 * through GetChannelTabData, writes them back to that tab's channel and copies slice width and run
 * time to every channel. Callers collect the results with BroadcastSlirtAndRuntime and
 * GetDADConfiguration, both of which raise or report validation failures.
 */
using System.Data;

using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using SolbeVo.Method;
using System.Resources;
using System.Reflection;
using RALRONEX;
using SolbeVo;



namespace LorsaRia
{
    public partial class AcquisitionPage : UserControl
    {


        /// <summary>
        /// Tab index, not channel index, of the channel whose values sit in the fields. Saves write
        /// to the channel in this tab's Tag, and the tab-change handler compares against it to tell
        /// a real change from a rollback.
        /// </summary>
        int ChangedTabIndex;

        /// <summary>
        /// Looks up the localized captions, help texts and error messages. GetString yields null
        /// for a key that is not in the resources.
        /// </summary>
        ResourceManager rm = new ResourceManager("LorsaRia.Strings.Strings", Assembly.GetExecutingAssembly());

        /// <summary>
        /// The caller's list object, indexed by zero-based channel number. The page writes into it
        /// in place, so the caller sees the changes; only DisplayCurrentAcquisitionChannelData(ref
        /// …) replaces the reference.
        /// </summary>
        List<ChannelConfiguration> ChannelAcquisitonData;
        DADConfiguration DADConfig;        
        bool bReprocessView;
        ConfigFileReader Instrument;
        /// <summary>
        /// Every help tip created by AddToolTipHelp, kept so that ShowMouseOverHelps can toggle
        /// them all together.
        /// </summary>
        List<HelpToolTip> MoveOverHelps;

        public AcquisitionPage(ref List<ChannelConfiguration> ChannelAcquisitonData, ref DADConfiguration DADConfig, ConfigFileReader Instrument)
        {
          
            // Must run first, because every later step reads or fills the designer controls.
            InitializeComponent();

            this.ChannelAcquisitonData = ChannelAcquisitonData;
            this.DADConfig = DADConfig;
            // Created before the AddToolTipHelp calls further down, which add to it.
            MoveOverHelps = new List<HelpToolTip>();
            this.Instrument = Instrument;            
            //Channeltabs einfügen
            InsertChannelTabs();
            //Daten in Textboxen einfüllen
            if (Instrument.GetADC() != null)
            {
                // When an A/D converter is present, its defaults win and the DAD branch below is
                // skipped, even if a DAD also exists.
                txtSliceWidth.Text = Instrument.GetADC().nSlicewidth.ToString();
                txtMaxIntensity.Text = Instrument.GetADC().fMax.ToString();
                txtMinIntensity.Text = Instrument.GetADC().fMin.ToString();
                // The box shows the same run time of 5 that the loop below writes into every
                // channel.
                txtRunTime.Text = "5";

                for (int i = 0; i < ChannelAcquisitonData.Count; i++)
                {
                    ChannelAcquisitonData[i].RunTime = 5;
                    ChannelAcquisitonData[i].MaxIntensity = Instrument.GetADC().fMax;
                    ChannelAcquisitonData[i].MinIntensity = Instrument.GetADC().fMin;
                    ChannelAcquisitonData[i].SliceWidth = Instrument.GetADC().nSlicewidth;
                }

                // Three integration entries are appended to each channel's existing Integration
                // list, with time 0 and the instrument's slope sensitivity, skim ratio and maximum
                // baseline level.
                for (int i = 0; i < ChannelAcquisitonData.Count; i++)
                {
                    ChannelAcquisitonData[i].Integration.Add(new Integration(0, Integration.SLOPESENSITIVITY, Instrument.GetADC().nSlopesens));
                    ChannelAcquisitonData[i].Integration.Add(new Integration(0, Integration.SKIMRATIO, Instrument.GetADC().nSkimratio));
                    ChannelAcquisitonData[i].Integration.Add(new Integration(0, Integration.MAXBASELINELEVEL, Instrument.GetADC().nMaxbase));
                }



            }
            else if (Instrument.GetDAD() != null)
            {
                txtSliceWidth.Text = Instrument.GetDAD().nSlicewidth.ToString();
                txtMaxIntensity.Text = Instrument.GetDAD().nMax.ToString();
                txtMinIntensity.Text = Instrument.GetDAD().nMin.ToString();
                txtRunTime.Text = "5";

                for (int i = 0; i < ChannelAcquisitonData.Count; i++)
                {
                    ChannelAcquisitonData[i].RunTime = 5;
                    ChannelAcquisitonData[i].MaxIntensity = Instrument.GetDAD().nMax;
                    ChannelAcquisitonData[i].MinIntensity = Instrument.GetDAD().nMin;
                    ChannelAcquisitonData[i].SliceWidth = Instrument.GetDAD().nSlicewidth;
                }

                for (int i = 0; i < ChannelAcquisitonData.Count; i++)
                {
                    ChannelAcquisitonData[i].Integration.Add(new Integration(0, Integration.SLOPESENSITIVITY, Instrument.GetDAD().nSlopesens));
                    ChannelAcquisitonData[i].Integration.Add(new Integration(0, Integration.SKIMRATIO, Instrument.GetDAD().nSkimratio));
                    ChannelAcquisitonData[i].Integration.Add(new Integration(0, Integration.MAXBASELINELEVEL, Instrument.GetDAD().nMaxbase));
                }




            }
            // Runs on its own, not as part of the chain above, so a DAD range is set up even when
            // the A/D converter supplied the other defaults.
            if (Instrument.GetDAD() != null)
            {
                // A range counts as already set only when both ends are nonzero. With RangeMin 0
                // and RangeMax 600, for example, both ends are replaced by the instrument's
                // wavelength limits.
                if (DADConfig.RangeMin != 0 && DADConfig.RangeMax != 0)
                {
                    txtMinDADRange.Text = DADConfig.RangeMin.ToString();
                    txtMaxDADRange.Text = DADConfig.RangeMax.ToString();
                }
                else
                {
                    txtMinDADRange.Text = Instrument.GetDAD().fWaveMin.ToString();
                    txtMaxDADRange.Text = Instrument.GetDAD().fWaveMax.ToString();

                    DADConfig.RangeMin = Instrument.GetDAD().fWaveMin;
                    DADConfig.RangeMax = Instrument.GetDAD().fWaveMax;
                  
                }

                for (int i = 0; i < ChannelAcquisitonData.Count; i++)
                {
                    ChannelAcquisitonData[i].Resulotion = (float)Instrument.GetDAD().dResolution;
                    // The cast truncates the instrument's minimum wavelength, so 190.7 becomes a
                    // start wave of 190.
                    ChannelAcquisitonData[i].Wave =(int) Instrument.GetDAD().fWaveMin;
                }


            }
            else
            {
                // Without a DAD the wavelength range has no meaning, so the whole group is hidden.
                DADRangeGB.Hide();
            }

            // If a resource lookup or a tip creation throws, a localized error is shown instead.
            // If even that fails, the nested catch falls back to a fixed English text.
            try
            {

                AddToolTipHelp(txtDelayTime, rm.GetString("HelpDelayTimeText"), rm.GetString("HelpDelayTimeCaption"));
                AddToolTipHelp(txtMaxIntensity, rm.GetString("HelpMaxIntensityText"), rm.GetString("HelpMaxIntensityCaption"));
                AddToolTipHelp(txtMinIntensity, rm.GetString("HelpMinIntensityText"), rm.GetString("HelpMinIntensityCaption"));
                AddToolTipHelp(txtStartWave, rm.GetString("HelpWaveText"), rm.GetString("HelpWaveCaption"));
                AddToolTipHelp(txtResolution, rm.GetString("HelpResolutionText"), rm.GetString("HelpResolutionCaption"));
                AddToolTipHelp(cboxNormalisation, rm.GetString("HelpNormalizationText"), rm.GetString("HelpNormalizationCaption"));
                AddToolTipHelp(txtRunTime, rm.GetString("HelpRuntimeText"), rm.GetString("HelpRuntimeCaption"));
                AddToolTipHelp(txtSliceWidth, rm.GetString("HelpSliceWidthText"), rm.GetString("HelpSliceWidthCaption"));
            }
            catch (Exception)
            {
                try
                {
                    MessageBox.Show(this, rm.GetString("ErrorWhileLoadingHelpTextes"), "ChrMethod", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception)
                {
                    MessageBox.Show(this, "Failure while loading the Recource data.", "ChrMethod", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
           
            // Fills the fields from the first tab's channel, which also sets ChangedTabIndex for
            // later saves. With no tabs, the fields keep their designer values.
            if (ChannelTab.Controls.Count > 0)
            {
                DisplayChannelTabData((int)ChannelTab.Controls[0].Tag);
            }
            
        }



        /// <summary>
        /// Builds the channel tabs. With both devices there are always four tabs, each named after
        /// its A/D element if one maps to that channel, or "Channel n" otherwise. With the A/D
        /// converter only, there is one tab per element. With the DAD only, there are four numbered
        /// tabs. With neither, the channel panel is hidden and no tab is added.
        /// </summary>
        private void InsertChannelTabs()
        {
            bool bIsChannelActive;
            TabPage t = null;
            if (Instrument.GetADC() != null)
            {
                if (Instrument.GetDAD() != null)
                {

                    //Adc und DAD vorhanden
                    for (int i = 0; i < 4; i++)
                    {
                        // The ADC channel numbers in anChannel are one-based, so element u maps to
                        // tab i when anChannel[u] - 1 == i. For example, anChannel 3 names the tab
                        // with Tag 2.
                        bIsChannelActive = false;
                        //Sind Kanaldaten ADC vorhanden
                        for (int u = 0; u < Instrument.GetADC().m_nElements; u++)
                        {
                            if (Instrument.GetADC().anChannel[u] - 1 == i)
                            {
                                bIsChannelActive = true;
                                t = new TabPage(Instrument.GetADC().astrName[u]);
                                break;
                            }

                        }
                        //Keine Adc - Kanaldten  das also Dad Kanal einfügen
                        if (!bIsChannelActive)
                        {

                            t = new TabPage(rm.GetString("Channel") + (i + 1).ToString());


                        }
                        if (t != null)
                        {
                            t.Tag = i;
                            ChannelTab.Controls.Add(t);
                        }
                    }
                    return;

                }
                else
                {

                    //Adc ohne DAD
                    for (int i = 0; i < Instrument.GetADC().m_nElements; i++)
                    {

                        t = new TabPage(Instrument.GetADC().astrName[i]);
                        // Here the tab order and the channel index can differ. Elements with
                        // anChannel {2, 4} give tabs 0 and 1 with Tags 1 and 3, which is why every
                        // lookup goes through Tag.
                        t.Tag = Instrument.GetADC().anChannel[i] - 1;
                        ChannelTab.Controls.Add(t);

                    }
                    return;

                }
            }
            else if (Instrument.GetDAD() != null)
            {

                //DAD ohne ADC

                for (int i = 0; i < 4; i++)
                {
                    t = new TabPage(rm.GetString("Channel") + (i + 1).ToString());
                    t.Tag = i;                    
                    ChannelTab.Controls.Add(t);
                }
                return;

            }
            else
            {
                //Kein DAD und ADC
                ChannelPannel.Hide();
            }
        }

        /// <summary>
        /// Raised on every change of selection, including the rollback in the catch below. The
        /// guard makes that rollback a no-op, because after it SelectedIndex equals ChangedTabIndex
        /// again.
        /// </summary>
        private void OnTabControlIndexChanged(object sender, EventArgs e)
        {

            if (ChannelTab.SelectedIndex != ChangedTabIndex)
            {
                //Die Auswahl hat sich geändert

                try
                {
                    //Neue Datensätze eintragen

                    ChannelConfiguration ConfigAcquisition = GetChannelTabData();

                    // Stores the fields under the channel of the previously shown tab, so this
                    // must run before the new tab's data overwrites the fields.
                    ChannelAcquisitonData[(int)ChannelTab.Controls[ChangedTabIndex].Tag] = ConfigAcquisition;


                    // Slice width and run time are shared by all channels, so the values just
                    // entered are copied to every entry.
                    for (int i = 0; i < ChannelAcquisitonData.Count; i++)
                    {
                        ChannelAcquisitonData[i].SliceWidth = ConfigAcquisition.SliceWidth;
                        ChannelAcquisitonData[i].RunTime = ConfigAcquisition.RunTime;
                    }

                    // Shows the newly selected tab, and through DisplayChannelTabData moves
                    // ChangedTabIndex to it.
                    DisplayCurrentAcquisitionChannelData();

                }
                catch (Exception ex)
                {
                    // On a parse or range error, returns to the tab whose invalid values are still
                    // in the fields, so the user can correct them.
                    ChannelTab.SelectedIndex = ChangedTabIndex;
                    MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                }


            }

        }

        /// <summary>
        /// Saves the tab on screen and then copies the slice width and run time boxes to every
        /// channel. Returns null if the current fields fail validation. Otherwise it returns the
        /// same list object the page holds; an exception in the copy loop is swallowed and the list
        /// is still returned.
        /// </summary>
        public List<ChannelConfiguration> BroadcastSlirtAndRuntime()
        {

            try
            {
                if (UpdateChannelTabData())
                {
                    for (int i = 0; i < ChannelAcquisitonData.Count; i++)
                    {
                        ChannelAcquisitonData[i].SliceWidth = int.Parse(txtSliceWidth.Text);
                        ChannelAcquisitonData[i].RunTime = float.Parse(txtRunTime.Text);
                    }

                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {

            }



            return ChannelAcquisitonData;

        }

        /// <summary>
        /// Reads the range boxes into DADConfig and checks them when a DAD exists: the minimum must
        /// lie in [fWaveMin, fWaveMax) and the maximum must be above the minimum and no higher than
        /// fWaveMax. With limits 190 to 800, the range 200 to 900 is rejected. The fields are
        /// written before the check, so after an exception DADConfig may hold the parsed values.
        /// </summary>
        public DADConfiguration GetDADConfiguration()
        {
            try
            {
             
                DADConfig.RangeMin = float.Parse(txtMinDADRange.Text);
                DADConfig.RangeMax = float.Parse(txtMaxDADRange.Text);
                if (Instrument.GetDAD() != null)
                {
                    if (DADConfig.RangeMin < Instrument.GetDAD().fWaveMin || DADConfig.RangeMin >= Instrument.GetDAD().fWaveMax || DADConfig.RangeMax > Instrument.GetDAD().fWaveMax || DADConfig.RangeMax <= DADConfig.RangeMin)
                    {
                        throw new Exception("False DAD Range");
                    }
                }

                return DADConfig;
            }
            catch (Exception)
            {
                // Any failure, whether parsing or range, becomes one exception that quotes the
                // allowed limits when a DAD exists. Without a DAD, a parse failure resets the
                // range to 0 and 0 instead of throwing.
                if (Instrument.GetDAD() != null)
                {
                    throw new Exception("False DAD Range. Please insert only values between " + Instrument.GetDAD().fWaveMin + " and " + Instrument.GetDAD().fWaveMax + "!");
                }
                else
                {
                    DADConfig.RangeMin = 0;
                    DADConfig.RangeMax = 0;
                    return DADConfig;
                }

            }           
        }

        /// <summary>
        /// Takes a one-based channel number and selects the tab whose Tag is that number minus one.
        /// The selection change saves the tab shown before it. If no tab matches, nothing happens;
        /// exceptions are swallowed.
        /// </summary>
        public void SelectChannel(int nChannel)
        {
            try
            {

                foreach (TabPage t in ChannelTab.TabPages)
                {
                    if ((int)t.Tag == nChannel - 1)
                    {
                        ChannelTab.SelectedTab = t;
                        break;
                    }


                }


            }
            catch (Exception)
            {




            }

        }

        /// <summary>
        /// Writes the fields into the channel of the tab in ChangedTabIndex and reports success.
        /// Any validation error, or a ChangedTabIndex of -1, gives false instead of an exception.
        /// </summary>
        private bool UpdateChannelTabData()
        {
            try
            {
                ChannelConfiguration ConfigAcquisition = GetChannelTabData();
                ChannelAcquisitonData[(int)ChannelTab.Controls[ChangedTabIndex].Tag] = ConfigAcquisition;
                return true;
            }
            catch (Exception)
            {


            }
            return false;
        }

        /// <summary>
        /// Swaps in a new list and configuration from the caller and redraws the selected tab. The
        /// DAD group is shown when a DAD is present or when both range ends are nonzero, because
        /// &amp;&amp; binds tighter than ||.
        /// </summary>
        public void DisplayCurrentAcquisitionChannelData(ref List<ChannelConfiguration> ChannelAcquisitonData, ref DADConfiguration DADConfig)
        {

            this.ChannelAcquisitonData = ChannelAcquisitonData;
            this.DADConfig = DADConfig;


            DisplayCurrentAcquisitionChannelData();

            if (DADConfig.RangeMax != 0 && DADConfig.RangeMin != 0 || Instrument.GetDAD() != null)
            {
                DADRangeGB.Show();
             }
            else
            {
                DADRangeGB.Hide();
            }
        }

        /// <summary>
        /// Shows the selected tab's channel and then overwrites the range boxes with the values
        /// held in DADConfig.
        /// </summary>
        private void DisplayCurrentAcquisitionChannelData()
        {
            if (ChannelTab.SelectedIndex < ChannelTab.Controls.Count)
            {


                DisplayChannelTabData((int)ChannelTab.Controls[ChannelTab.SelectedIndex].Tag);
                 txtMinDADRange.Text = this.DADConfig.RangeMin.ToString();
                txtMaxDADRange.Text = this.DADConfig.RangeMax.ToString();

            }
            return;

        }


        //Returns the index of the tab for the channel index; 0 if no channel tab exists, otherwise -1 if no tab belongs to the channel
        private int GetTabIndexFromChanelIndex(int nChannelIndex)
        {

            // Tags that are not an int are skipped. With Tags {1, 3}, channel 3 gives tab index 1.
            for (int i = 0; i < ChannelTab.Controls.Count; i++)
            {
                if (ChannelTab.Controls[i].Tag is int)
                {
                    if ((int)ChannelTab.Controls[i].Tag == nChannelIndex)
                    {
                        return i;
                    }
                }
            }
            if (ChannelTab.Controls.Count == 0)
            {
                return 0;
            }
            else
            {
                return -1;
            }

        }

        /// <summary>
        /// ChannelIndex is the zero-based channel, the same as a tab Tag, not a tab position.
        /// </summary>
        public void DisplayChannelTabData(int ChannelIndex)
        {
            // Set before the try, so ChangedTabIndex moves to this channel's tab even if the list
            // lookup below fails.
            ChangedTabIndex = GetTabIndexFromChanelIndex(ChannelIndex);
           
            try
            {
                // An index past the end of the list throws ArgumentOutOfRangeException, which the
                // catch below turns into a message box.
                ChannelConfiguration ConfigAcquisition = ChannelAcquisitonData[ChannelIndex];

                ResetIntegrationList();

                // Sets the radio buttons and enables or disables fields for the type. The
                // resulting CheckedChanged events run OnChannelTypChanged.
                SetChannelTyp(ConfigAcquisition.Type);
                //DAD-Wellenlänge
                txtStartWave.Text = ConfigAcquisition.Wave.ToString();

                //DAD-Resulotion
                txtResolution.Text = ConfigAcquisition.Resulotion.ToString();

                //AD-Zeitscheibenbreite
                txtSliceWidth.Text = ConfigAcquisition.SliceWidth.ToString();

                //AD-Delay
                txtDelayTime.Text = ConfigAcquisition.DelayTime.ToString();

                //AD-Laufzeit
                txtRunTime.Text = ConfigAcquisition.RunTime.ToString();

                //Min Intensity
                txtMinIntensity.Text = ConfigAcquisition.MinIntensity.ToString();

                //Max Intensity
                txtMaxIntensity.Text = ConfigAcquisition.MaxIntensity.ToString();

                //Normalization
                cboxNormalisation.Checked = ConfigAcquisition.Normalization;
                

                //Integration list
                for (int i = 0; i < ConfigAcquisition.Integration.Count; i++)
                {
                }
                // When both devices exist, the A/D option is offered only on a channel that some
                // ADC element maps to; DAD-only channels cannot be switched to the A/D converter.
                if (Instrument.GetADC() != null && Instrument.GetDAD() != null)
                {
                    bool bChannelUsed = false;
                    for (int i = 0; i < Instrument.GetADC().m_nElements; i++)
                    {
                        if (Instrument.GetADC().anChannel[i] - 1 == ChannelIndex)
                        {
                            bChannelUsed = true;
                            break;
                        }
                    }
                    optADBoard.Enabled = bChannelUsed;

                }
            }
            catch (ArgumentOutOfRangeException)
            {
                MessageBox.Show(this, "Falscher Index");
            }

        }

    

        /// <summary>
        /// Builds a new ChannelConfiguration from the fields. Every box is parsed even when it is
        /// disabled for the channel type, so a disabled box with unparsable text still blocks
        /// saving. Each parse error becomes a localized message, and the range checks follow only
        /// after all parses succeed.
        /// </summary>
        private ChannelConfiguration GetChannelTabData()
        {

            ChannelConfiguration Config = new ChannelConfiguration();


            //Signaltyp
            Config.Type = GetChannelTyp();

            //DAD-Wellenlänge
            try
            {
                // int.Parse and float.Parse use the current culture, so the decimal separator the
                // user must type depends on the system settings.
                Config.Wave = int.Parse(txtStartWave.Text);
            }
            catch (Exception)
            {
                throw new Exception(rm.GetString("AcquiPageErrorWaveLengthFormat"));
            }


            try
            {
                Config.Resulotion = float.Parse(txtResolution.Text);
            }
            catch (Exception)
            {
                throw new Exception(rm.GetString("AcquiPageErrorResolutionFormat"));
            }


            //AD-Zeitscheibenbreite
            try
            {
                Config.SliceWidth = int.Parse(txtSliceWidth.Text);
            }
            catch (Exception)
            {
                throw new Exception(rm.GetString("AcquiPageErrorSliceWidthFormat"));
            }

            //AD-Delay
            try
            {
                Config.DelayTime = float.Parse(txtDelayTime.Text);
            }
            catch (Exception)
            {
                throw new Exception(rm.GetString("AcquiPageErrorDelayTimeFormat"));
            }


            //AD-Laufzeit
            try
            {
                Config.RunTime = float.Parse(txtRunTime.Text);
            }
            catch (Exception)
            {
                throw new Exception(rm.GetString("AcquiPageErrorRuntimeFormat"));
            }
            try
            {
                Config.MinIntensity = float.Parse(txtMinIntensity.Text);
            }
            catch (Exception)
            {
                throw new Exception(rm.GetString("AcquiPageMinIntensityFormat"));
            }
            try
            {
                Config.MaxIntensity = float.Parse(txtMaxIntensity.Text);
            }
            catch (Exception)
            {
                throw new Exception(rm.GetString("AcquiPageMaxIntensityFormat"));
            }


            // Takes the integration list from GetIntegrationListData, which returns a new empty
            // list, so a saved channel carries an empty Integration list.
            Config.Integration = GetIntegrationListData();

            Config.Normalization = cboxNormalisation.Checked;



            //SliceWidth prüfen
            if ((Config.SliceWidth >= 10) && (Config.SliceWidth <= 10000))
            {
            }
            else
            {
                // Reached when the slice width lies outside 10 to 10000 inclusive; for example,
                // "5" parses but is rejected here.
                throw new Exception(rm.GetString("AcquiPageErrorSliceWidthRange"));
            }

            //Prüfen ob Laufzeit im gültigen Bereich  steht
            if ((Config.RunTime > 0) && (Config.RunTime <= 10080))
            {
            }
            else
            {
                // Reached when the run time is not above 0 or is greater than 10080.
                throw new Exception(rm.GetString("AcquiPageErrorRuntimeRange"));

            }
            // The wavelength limits apply only when a DAD exists and the channel type is DAD; an
            // A/D channel may keep any start wave.
            if (Instrument.GetDAD() != null)
            {
                //Prüfen ob Startwellenlänge im erlaubten Bereich liegt
                if ((Config.Wave < Instrument.GetDAD().fWaveMin) || (Config.Wave > Instrument.GetDAD().fWaveMax))
                {
                    if (Config.Type == ChannelConfiguration.DAD)
                    {
                        throw new Exception(rm.GetString("AcquiPageErrorWaveLengthRange"));

                    }
                }
            }

            // A resolution of zero or less is rejected only for DAD channels.
            if (Config.Resulotion <= 0 && Config.Type == ChannelConfiguration.DAD)
            {
                throw new Exception(rm.GetString("AcquiPageErrorResolutionRange"));
            }





                return Config;
        }



        /// <summary>
        /// Returns a new empty list on each call.
        /// </summary>
        private List<Integration> GetIntegrationListData()
        {
            List<Integration> Config = new List<Integration>();

           
            int u = 0;
            try
            {
                return Config;
            }
            catch (Exception ex)
            {
                throw new Exception("Integration Parameter Error in line " + (u + 1).ToString() + ": " + ex.Message + ".");

            }
        }
        
        /// <summary>
        /// Maps a displayed integration function name to its Integration constant, and throws a
        /// plain Exception for any other text. It must stay the inverse of
        /// FunctionIntToFunctionString, so that "Skim Ratio" leads to SKIMRATIO and back to "Skim
        /// Ratio".
        /// </summary>
        private int FunctionStringToFunctionInt(string Function)
        {

            switch (Function)
            {
                case "Slope Sensitivity":

                    return Integration.SLOPESENSITIVITY;
                case "Max Baseline Level":
                    return Integration.MAXBASELINELEVEL;
                case "Skim Ratio":
                    return Integration.SKIMRATIO;
                case "Valley Valley":
                    return Integration.VALLEYVALLEY;
                case "Horizontal":
                    return Integration.HORIZONTAL;
                case "Integrate Inhibit":
                    return Integration.INTEGRATEINHIBIT;
                case "Negative Peak":
                    return Integration.NEGATIVPEAK;
                case "Filter Factor":
                    return Integration.PEAKPARAMETER;

                default:
                    throw new Exception();
            }

        }

        /// <summary>
        /// Reverse of FunctionStringToFunctionInt; a code without a name throws a plain Exception.
        /// </summary>
        private string FunctionIntToFunctionString(int Function)
        {

            if (Function == Integration.SLOPESENSITIVITY)
            {
                return "Slope Sensitivity";

            }
            else if (Function == Integration.MAXBASELINELEVEL)
            {
                return "Max Baseline Level";
            }
            else if (Function == Integration.SKIMRATIO)
            {
                return "Skim Ratio";
            }
            else if (Function == Integration.VALLEYVALLEY)
            {
                return "Valley Valley";
            }
            else if (Function == Integration.HORIZONTAL)
            {
                return "Horizontal";
            }
            else if (Function == Integration.INTEGRATEINHIBIT)
            {
                return "Integrate Inhibit";
            }
            else if (Function == Integration.NEGATIVPEAK)
            {
                return "Negative Peak";
            }
            else if (Function == Integration.PEAKPARAMETER)
            {
                return "Filter Factor";
            }
            else
            {
                throw new Exception();
            }






        }
        /// <summary>
        /// Wired to CheckedChanged of both the DAD and the A/D radio buttons, so one switch fires
        /// it twice: once for the button losing its check and once for the button gaining it. Each
        /// call applies the state the buttons currently show.
        /// </summary>
        private void OnChannelTypChanged(object sender, EventArgs e)
        {
            if (optDAD.Checked == true)
            {
                SetChannelTypDAD();
            }
            else if (optADBoard.Checked == true)
            {
                SetChannelTypADConverter();
            }
            else
            {
                SetChannelTypNothing();
            }


        }

        /// <summary>
        /// When more than one button is checked, DAD wins over the A/D converter, and anything else
        /// counts as NOTHING.
        /// </summary>
        private int GetChannelTyp()
        {
            if (optDAD.Checked == true)
            {
                return ChannelConfiguration.DAD;
            }
            else if (optADBoard.Checked == true)
            {
                return ChannelConfiguration.ADCONVERTER;
            }
            else
            {
                return ChannelConfiguration.NOTHING;
            }
        }

        /// <summary>
        /// Any code other than ADCONVERTER or DAD is shown as NOTHING.
        /// </summary>
        private void SetChannelTyp(int typ)
        {
            if (typ == ChannelConfiguration.ADCONVERTER)
            {
                SetChannelTypADConverter();

            }
            else if (typ == ChannelConfiguration.DAD)
            {
                SetChannelTypDAD();
            }
            else
            {
                SetChannelTypNothing();
            }
        }

        /// <summary>
        /// Setting Checked raises CheckedChanged, which calls back into these setters. The
        /// assignments repeat the same state, so that re-entry ends without a further change.
        /// </summary>
        private void SetChannelTypDAD()
        {
            optDAD.Checked = true;
            optADBoard.Checked = false;
            txtStartWave.Enabled = true;
            txtResolution.Enabled = true;
            lblWave.Enabled = true;
            txtDelayTime.Enabled = true;
            txtMinIntensity.Enabled = true;
            txtMaxIntensity.Enabled = true;
            lblResolution.Enabled = true;
            lblDelayTime.Enabled = true;
            lblMinIntensity.Enabled = true;
            lblMaxIntensity.Enabled = true;
            cboxNormalisation.Enabled = true;

        }
        /// <summary>
        /// Only wavelength and resolution are disabled for the A/D converter; the slice width and
        /// run time boxes are never touched by these setters.
        /// </summary>
        private void SetChannelTypADConverter()
        {
            optADBoard.Checked = true;
            optDAD.Checked = false;
            txtStartWave.Enabled = false;
            txtResolution.Enabled = false;
            lblWave.Enabled = false;
            txtDelayTime.Enabled = true;
            txtMinIntensity.Enabled = true;
            txtMaxIntensity.Enabled = true;
            lblResolution.Enabled = false;
            lblDelayTime.Enabled = true;
            lblMinIntensity.Enabled = true;
            lblMaxIntensity.Enabled = true;
            cboxNormalisation.Enabled = true;

        }

        /// <summary>
        /// Disables every channel-specific field. Their text is still parsed when the tab is saved.
        /// </summary>
        private void SetChannelTypNothing()
        {
            optADBoard.Checked = false;
            optDAD.Checked = false;
            optNothing.Checked = true;
            txtStartWave.Enabled = false;
            txtResolution.Enabled = false;
            lblWave.Enabled = false;
            txtDelayTime.Enabled = false;
            txtMinIntensity.Enabled = false;
            txtMaxIntensity.Enabled = false;
            lblResolution.Enabled = false;
            lblDelayTime.Enabled = false;
            lblMinIntensity.Enabled = false;
            lblMaxIntensity.Enabled = false;
            cboxNormalisation.Enabled = false;

        }

        private void ResetIntegrationList()
        {
        }

        /// <summary>
        /// Stored inverted: the getter negates the field, so it reads back the value last assigned.
        /// </summary>
        public bool ReprocessView
        {
            get
            {
                return !bReprocessView;
            }
            set
            {
                this.bReprocessView = !value;
                // Setting true disables the DAD range, channel data and general parameter groups
                // together.
                DADRangeGB.Enabled = DataFrame.Enabled = this.gbGeneralParameter.Enabled = this.bReprocessView;

            }
        }

        

        private void OnLoad(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// Puts a hidden help tip 5 pixels to the right of the control and centers it vertically.
        /// With Right 120, Top 40 and Height 20 for the control and a tip 16 high, it lands at
        /// (125, 42). It is added to the control's parent so that both share one coordinate space.
        /// </summary>
        private void AddToolTipHelp(Control c, string text, string caption)
        {

            HelpToolTip h = new HelpToolTip(text, caption);

            MoveOverHelps.Add(h);
            h.Location = new Point(c.Right + 5, c.Top + c.Height / 2 - h.Height / 2);
            c.Parent.Controls.Add(h);
            h.BringToFront();
            h.Hide();

        }

        /// <summary>
        /// Shows or hides every help tip created by AddToolTipHelp at once.
        /// </summary>
        public void ShowMouseOverHelps(bool bState)
        {
            foreach (HelpToolTip h in MoveOverHelps)
            {
                h.Visible = bState;
            }
        }


      
    }
}
