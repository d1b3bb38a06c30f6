/*
 * Renders one analysis method, held in a MethodContainer, as a single XHTML page, using a
 * ConfigFileReader for channel names, the DAD check and the pump, detector, sampler and LC
 * extension function definitions. WriteHTML owns the output file: it writes the page frame and, in
 * a fixed order, the strings built by the information, per-channel and time-table builders. Each
 * builder only reads the two stored objects and returns a string. Three flags, exposed as
 * properties, decide which sections are written. They must be set before WriteHTML is called.
 */
using System;
using System.IO;

using SolbeVo.Method;
using SolbeVo.Configuration;

using EvtaVan;


using RALRONEX;

namespace LorsaRia
{
    /// <summary>
    /// Holds a method and its configuration and turns them into an HTML report. Construct it,
    /// optionally clear section flags through the properties, then call WriteHTML once per output
    /// file.
    /// </summary>
    public class MethodToHTMLConverter
    {
        /// <summary>
        /// Configuration source, read for ADC channel names, whether a DAD is configured, and the
        /// pump, detector, sampler and LC extension function definitions used in the time table.
        /// </summary>
        ConfigFileReader _Config;
        /// <summary>
        /// Source of every value shown in the report: info block, channel configs, calculation
        /// settings per channel, calibration mode and the time table.
        /// </summary>
        MethodContainer _Method;

        /// <summary>
        /// Section switches, all on by default. They are read only inside WriteHTML, so a change
        /// takes effect on the next call.
        /// </summary>
        private bool _bWriteInformation = true;
        private bool _bWriteChannel = true;
        private bool _bWriteTimeTable = true;

        /// <summary>
        /// Stores both references as given, without null checks. A null argument surfaces only
        /// later, when WriteHTML dereferences it.
        /// </summary>
        public MethodToHTMLConverter(MethodContainer Method, ConfigFileReader cfg)
        {
            _Method = Method;
            _Config = cfg;
        }

        /// <summary>
        /// Opens the file, writes the page head, then appends the enabled sections in order:
        /// information, channels, time table. Each of the first two is followed by a horizontal
        /// rule. An exception from any builder propagates to the caller.
        /// </summary>
        public void WriteHTML(string OutputFile)
        {
            string strHTML;
            // The false argument replaces an existing file instead of appending to it; a missing
            // file is created.
            StreamWriter hFile = new StreamWriter(OutputFile, false);

            hFile.WriteLine("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">");
            hFile.WriteLine("<html xmlns=\"http://www.w3.org/1999/xhtml\">");
            hFile.WriteLine("  <head>");
            hFile.WriteLine("  </head>");
            hFile.WriteLine("  <body>");
            hFile.WriteLine("    <h1>ChromStar Method Export</h1>");
            hFile.WriteLine("    </br>");

            if (_bWriteInformation)
            {
                hFile.Write(GetInformationHTML());
                hFile.WriteLine("    <hr>");
                hFile.WriteLine("    </br>");
            }

            // One block per ChannelConfig entry, in index order. The index is passed on so the
            // builder can pick the matching Calc entry and ADC name.
            if (_bWriteChannel)
            {
                for (int nChannelIndex = 0; nChannelIndex < _Method.ChannelConfig.Count; nChannelIndex++)
                {
                    strHTML = GetChannelHTML(nChannelIndex);
                    // GetChannelHTML returns an empty string for channels of type NOTHING. Such
                    // channels get neither a block nor a trailing rule.
                    if (strHTML != "")
                    {
                        hFile.Write(strHTML);
                        hFile.WriteLine("    <hr>");
                        hFile.WriteLine("    </br>");
                    }
                }
            }

            // The time table is the final block and, unlike the other sections, gets no trailing
            // rule.
            if (_bWriteTimeTable)
            {
                hFile.Write(GetLCProcedureHTML());

            }

            hFile.WriteLine("  </body>");
            hFile.WriteLine("</html>");

            // Closing flushes the writer's buffered text to disk; without it the end of the page
            // could be missing.
            hFile.Close();
        }

        /// <summary>
        /// Builds the information section as one string. It has three parts: author, date and
        /// notes; the result file name options as checkboxes; and the acquisition parameters. Run
        /// time and slice width come from ChannelConfig[0], so the method needs at least one
        /// channel entry.
        /// </summary>
        private string GetInformationHTML()
        {
            string strHTML = "";

            strHTML += "    </br>\n";
            strHTML += "    <b>Information</b>\n";
            strHTML += "    </br>\n";
            strHTML += "    <table width=\"100%\">\n";
            strHTML += "      <tr>\n";
            strHTML += "        <td>Autor:</td>\n";
            // Author text is HTML-encoded so characters such as < and & appear literally rather
            // than as markup.
            strHTML += "        <td>" + System.Net.WebUtility.HtmlEncode(_Method.Info.Author) + "</td>\n";
            strHTML += "        <td width=\"10%\"></td>\n";
            strHTML += "        <td>Date:</td>\n";
            strHTML += "        <td>" + _Method.Info.DateTime + "</td>\n";
            strHTML += "      </tr>\n";
            // The null check guards the Replace call below. HtmlEncode hands back a null input as
            // null, and calling Replace on it would throw.
            if (_Method.Info.Notes != null)
            {
                strHTML += "      <tr>\n";
                strHTML += "        <td valign=\"top\">Notes:</td>\n";
                // Encoding happens before the newline replacement, so the inserted <br> tags
                // survive as markup. For example, "a<b\nc" becomes "a&lt;b<br>c".
                strHTML += "        <td>" + System.Net.WebUtility.HtmlEncode(_Method.Info.Notes).Replace("\n", "<br>") + "</td>\n";
                strHTML += "      </tr>\n";
            }
            strHTML += "    </table width=\"100%\">\n";
            strHTML += "    </br>\n";
            strHTML += "    </br>\n";
            strHTML += "<b>Result File Name</b>\n";
            strHTML += "    </br>\n";
            strHTML += "    <table witdh=\"100%\">\n";
            strHTML += "      <tr>\n";
            strHTML += "        <td>Name:</td>\n";
            // Checkbox pattern used throughout: a true flag renders as "[X]" and a false one as "[
            // ]".
            strHTML += "        <td>[" + (_Method.Info.UseCostumFileName ? "X" : " ") + "]</td>\n";
            strHTML += "        <td width=\"5%\"></td>\n";
            // A null user-defined name yields an empty cell rather than a missing one, keeping the
            // row's column count.
            strHTML += "        <td>" + ((_Method.Info.UserdefinedName != null) ? _Method.Info.UserdefinedName : "") + "</td>\n";
            strHTML += "      </tr>\n";
            strHTML += "      <tr>\n";
            strHTML += "        <td>Date:</td>\n";
            strHTML += "        <td>[" + (_Method.Info.DisplayFilenameDate ? "X" : " ") + "]</td>\n";
            strHTML += "        <td width=\"5%\"></td>\n";
            strHTML += "        <td>Time:</td>\n";
            strHTML += "        <td>[" + (_Method.Info.DisplayFilenameTime ? "X" : " ") + "]</td>\n";
            strHTML += "        <td width=\"5%\"></td>\n";
            strHTML += "        <td>Method Name:</td>\n";
            strHTML += "        <td>[" + (_Method.Info.DisplayFilenameMethodFile ? "X" : " ") + "]</td>\n";
            strHTML += "        <td width=\"5%\"></td>\n";
            strHTML += "        <td>Sequence No.:</td>\n";
            strHTML += "        <td>[" + (_Method.Info.DisplayFilenameASLineNo ? "X" : " ") + "]</td>\n";
            strHTML += "      </tr>\n";
            strHTML += "      <tr>\n";
            strHTML += "        <td>Autor:</td>\n";
            strHTML += "        <td>[" + (_Method.Info.DisplayFilenameAuthor ? "X" : " ") + "]</td>\n";
            strHTML += "        <td width=\"5%\"></td>\n";
            strHTML += "        <td>Sample ID:</td>\n";
            strHTML += "        <td>[" + (_Method.Info.DisplayFilenameSampleID ? "X" : " ") + "]</td>\n";
            strHTML += "        <td width=\"5%\"></td>\n";
            strHTML += "        <td>Auto. Inc.:</td>\n";
            strHTML += "        <td>[" + (_Method.Info.DisplayFilenameAutoInc ? "X" : " ") + "]</td>\n";
            strHTML += "      </tr>\n";
            strHTML += "    </table>\n";
            strHTML += "    </br>\n";
            strHTML += "    </br>\n";
            strHTML += "    <table>\n";
            strHTML += "      <th align=\"left\">Acquisition Parameter</th>\n";
            strHTML += "      <th align=\"left\"></th>\n";
            // The third column header appears only when a DAD is configured. The header cell
            // itself is always written, so the table keeps three columns either way.
            strHTML += "      <th>" + ((_Config.GetDAD() != null) ? "DAD Wave Range" : "") + "</th>\n";
            strHTML += "      <tr>\n";
            strHTML += "        <td>\n";
            strHTML += "          <table>\n";
            strHTML += "            <tr>\n";
            strHTML += "              <td>Runtime:</td>\n";
            // Run time and slice width are taken from the first channel only and treated as
            // method-wide. N2 gives two decimals in the current culture, e.g. 12.5 becomes
            // "12.50".
            strHTML += "              <td>" + _Method.ChannelConfig[0].RunTime.ToString("N2") + "</td>\n";
            strHTML += "              <td>min</td>\n";
            strHTML += "            </tr>\n";
            strHTML += "            <tr>\n";
            strHTML += "              <td>Slice Width:</td>\n";
            strHTML += "              <td>" + _Method.ChannelConfig[0].SliceWidth.ToString() + "</td>\n";
            strHTML += "              <td>ms</td>\n";
            strHTML += "            </tr>\n";
            strHTML += "            <tr>\n";
            strHTML += "              <td>Time Table:</td>\n";
            strHTML += "              <td>[" + (_Method.Info.LCFlag ? "X" : " ") + "]</td>\n";
            strHTML += "              <td></td>\n";
            strHTML += "            </tr>\n";
            strHTML += "          </table>\n";
            strHTML += "        </td>\n";
            strHTML += "        <td width=\"10%\">\n";
            strHTML += "        </td>\n";
            strHTML += "        <td valign=\"top\">\n";
            // Uses the same GetDAD test as the header, so the range values appear only under the
            // "DAD Wave Range" heading. Otherwise the cell is left empty.
            if (_Config.GetDAD() != null)
            {
                strHTML += "          <table>\n";
                strHTML += "            <tr>\n";
                strHTML += "              <td>Start Wave:</td>\n";
                // Both DAD range values are formatted with N2, so 190 shows as "190.00".
                strHTML += "              <td>" + _Method.DADConfig.RangeMin.ToString("N2") + "</td>\n";
                strHTML += "              <td>nm</td>\n";
                strHTML += "            </tr>\n";
                strHTML += "            <tr>\n";
                strHTML += "              <td>Slice Width:</td>\n";
                strHTML += "              <td>" + _Method.DADConfig.RangeMax.ToString("N2") + "</td>\n";
                strHTML += "              <td>nm</td>\n";
                strHTML += "            </tr>\n";
                strHTML += "          </table>\n";
            }
            strHTML += "        </td>\n";
            strHTML += "      </tr>\n";
            strHTML += "    </table>\n";
            strHTML += "    </br>\n";

            return strHTML;
        }

        /// <summary>
        /// Builds one channel's block as a string: name, acquisition settings, integration events,
        /// calculation settings and peak table. It returns "" for a NOTHING channel, which
        /// WriteHTML uses to skip it. Calc is read at the same index as ChannelConfig, so each
        /// channel index needs a matching Calc entry.
        /// </summary>
        private string GetChannelHTML(int nChannelIndex)
        {
            string strHTML = "";
            string strName = null;

            // Checked first so unused channels cost no ADC lookup and produce no output at all.
            if (_Method.ChannelConfig[nChannelIndex].Type == ChannelConfiguration.NOTHING)
            {
                return "";
            }

            // ADC entries refer to channels by 1-based number. The first of the m_nElements
            // entries whose anChannel equals nChannelIndex + 1 supplies the display name, e.g.
            // index 0 matches anChannel 1.
            if (_Config.GetADC() != null)
            {
                for (int nADCIndex = 0; nADCIndex < _Config.GetADC().m_nElements; nADCIndex++)
                {
                    if (_Config.GetADC().anChannel[nADCIndex] == nChannelIndex+1)
                    {
                        strName = _Config.GetADC().astrName[nADCIndex];
                        break;
                    }
                }
            }
            // Fallback when no ADC configuration exists or no entry matched; index 2 becomes
            // "Channel 3".
            if (strName == null)
            {
                strName = "Channel " + (nChannelIndex + 1).ToString();
            }

            strHTML += "    </br>\n";
            strHTML += "    <b>" + strName + "</b>\n";
            strHTML += "    </br>\n";
            strHTML += "    <table width=\"100%\">\n";
            strHTML += "      <th align=\"left\">Acquisition</th>\n";
            strHTML += "      <th width=\"10%\"></th>\n";
            strHTML += "      <th align=\"left\">Integration</th>\n";


            strHTML += "      <tr>\n";
            strHTML += "        <td>\n";
            strHTML += "          <table>\n";
            strHTML += "          <tr>\n";
            strHTML += "            <td>Typ:</td>\n";
            // NOTHING was already filtered out above, so the final else covers only type values
            // other than ADCONVERTER and DAD.
            if (_Method.ChannelConfig[nChannelIndex].Type == ChannelConfiguration.ADCONVERTER)
            {
                strHTML += "            <td>A/D Converter</td>\n";
            }
            else if (_Method.ChannelConfig[nChannelIndex].Type == ChannelConfiguration.DAD)
            {
                strHTML += "            <td>DAD</td>\n";
            }
            else
            {
                strHTML += "            <td>Not Used</td>\n";
            }
            strHTML += "            <td></td>\n";
            strHTML += "          </tr>\n";
            strHTML += "          <tr>\n";
            strHTML += "            <td>Normalization:</td>\n";
            strHTML += "            <td>[" + (_Method.ChannelConfig[nChannelIndex].Normalization ? "X" : " ") + "]</td>\n";
            strHTML += "            <td></td>\n";
            strHTML += "          </tr>\n";
            strHTML += "          <tr>\n";
            strHTML += "            <td>Delay Time:</td>\n";
            strHTML += "            <td>" + _Method.ChannelConfig[nChannelIndex].DelayTime.ToString() + "</td>\n";
            strHTML += "            <td>min</td>\n";
            strHTML += "          </tr>\n";
            strHTML += "          <tr>\n";
            strHTML += "            <td>Min. Intensity:</td>\n";
            strHTML += "            <td>" + _Method.ChannelConfig[nChannelIndex].MinIntensity.ToString() + "</td>\n";
            strHTML += "            <td>mV</td>\n";
            strHTML += "          </tr>\n";
            strHTML += "          <tr>\n";
            strHTML += "            <td>Max. Intensity:</td>\n";
            strHTML += "            <td>" + _Method.ChannelConfig[nChannelIndex].MaxIntensity.ToString() + "</td>\n";
            strHTML += "            <td>mV</td>\n";
            strHTML += "          </tr>\n";
            // This depends on whether the configuration has a DAD, not on this channel's Type. An
            // A/D converter channel therefore also shows wavelength and resolution when a DAD is
            // configured.
            if (_Config.GetDAD() != null) // for DAD used only
            {
                strHTML += "          <tr>\n";
                strHTML += "            <td>Wave Length:</td>\n";
                strHTML += "            <td>" + _Method.ChannelConfig[nChannelIndex].Wave.ToString() + "</td>\n";
                strHTML += "            <td>nm</td>\n";
                strHTML += "          </tr>\n";
                strHTML += "          <tr>\n";
                strHTML += "            <td>Resolution:</td>\n";
                strHTML += "            <td>" + _Method.ChannelConfig[nChannelIndex].Resulotion.ToString() + "</td>\n";
                strHTML += "            <td></td>\n";
                strHTML += "          </tr>\n";
            }
            strHTML += "          </table>\n";
            strHTML += "        </td>\n";
            strHTML += "        <td>\n";
            strHTML += "        </td>\n";
            strHTML += "        <td>\n";

            // The integration table is written only when there is at least one event; with none,
            // the right-hand cell stays empty.
            if (_Method.ChannelConfig[nChannelIndex].Integration.Count > 0)
            {
                strHTML += "          <table>\n";
                strHTML += "            <th>Time</th>\n";
                strHTML += "            <th>Function</th>\n";
                strHTML += "            <th>Value/Time</th>\n";
                for (
                    int nIntegrationIndex = 0;
                    nIntegrationIndex < _Method.ChannelConfig[nChannelIndex].Integration.Count;
                    nIntegrationIndex++
                    )
                {
                    strHTML += "            <tr>\n";
                    strHTML += "              <td align=\"center\">" + _Method.ChannelConfig[nChannelIndex].Integration[nIntegrationIndex].Time.ToString() + "</td>\n";

                    // Any exception from the function-code lookup turns just this cell into
                    // "Unknown". One unmapped code therefore does not abort the whole export.
                    try
                    {
                        strHTML += "              <td align=\"center\">" + ChannelProperties.FunctionIntToFunctionString(_Method.ChannelConfig[nChannelIndex].Integration[nIntegrationIndex].FunctionTyp) + "</td>\n";
                    }
                    catch (Exception)
                    {
                        strHTML += "              <td align=\"center\">Unknown</td>\n";
                    }

                    strHTML += "              <td align=\"center\">" + _Method.ChannelConfig[nChannelIndex].Integration[nIntegrationIndex].Value.ToString() + "</td>\n";
                    strHTML += "            </tr>\n";
                }
                strHTML += "          </table>\n";
            }
            strHTML += "        </td>\n";
            strHTML += "      </tr>\n";
            strHTML += "    </table>\n";

            strHTML += "    </br>\n";
            strHTML += "    <b>Calculation</b>\n";
            strHTML += "    <table>\n";
            strHTML += "      <tr>\n";
            strHTML += "        <td>Calculation Base:</td>\n";
            // Only AREA is tested, so any other CalcBase value is shown as Height.
            if (_Method.Calc[nChannelIndex].CalcBase == Calculation.AREA)
            {
                strHTML += "        <td>Area</td>\n";
            }
            else
            {
                strHTML += "        <td>Height</td>\n";
            }
            strHTML += "        <td></td>\n";
            strHTML += "      </tr>\n";
            strHTML += "        <td>Calculation Method:</td>\n";
            // Each known CalcMethod constant gets its label; any other value is shown as
            // "Unknown".
            if (_Method.Calc[nChannelIndex].CalcMethod == Calculation.PERCENT)
            {
                strHTML += "        <td>Percent</td>\n";
            }
            else if (_Method.Calc[nChannelIndex].CalcMethod == Calculation.NORMALISATION)
            {
                strHTML += "        <td>Normalization</td>\n";
            }
            else if (_Method.Calc[nChannelIndex].CalcMethod == Calculation.INTERNAL_STANDARD)
            {
                strHTML += "        <td>Internal Standard</td>\n";
            }
            else if (_Method.Calc[nChannelIndex].CalcMethod == Calculation.EXTERNAL_STANDARD)
            {
                strHTML += "        <td>External Standard</td>\n";
            }
            else
            {
                strHTML += "        <td>Unknown</td>\n";
            }
            strHTML += "        <td></td>\n";
            strHTML += "      </tr>\n";
            // The unit row is optional. When present, its text is HTML-encoded like the other
            // free-text fields.
            if (_Method.Calc[nChannelIndex].CalculationUnits != null)
            {
                strHTML += "      <tr>\n";
                strHTML += "        <td>Calculation Unit:</td>\n";
                strHTML += "        <td>" + System.Net.WebUtility.HtmlEncode(_Method.Calc[nChannelIndex].CalculationUnits) + "</td>\n";
                strHTML += "        <td></td>\n";
                strHTML += "      </tr>\n";
            }
            strHTML += "      <tr>\n";
            strHTML += "        <td>Minimal Area/Height:</td>\n";
            strHTML += "        <td>" + _Method.Calc[nChannelIndex].MinumumAreaHeight.ToString() + "</td>\n";
            strHTML += "        <td></td>\n";
            strHTML += "      </tr>\n";
            strHTML += "      <tr>\n";
            strHTML += "        <td>Concentration Level:</td>\n";
            strHTML += "        <td>" + _Method.Calc[nChannelIndex].NumOfConcLevels.ToString() + "</td>\n";
            strHTML += "        <td></td>\n";
            strHTML += "      </tr>\n";
            strHTML += "      <tr>\n";
            strHTML += "        <td>Relative Window Update:</td>\n";
            strHTML += "        <td>[" + (_Method.Calc[nChannelIndex].RelativeWindowUpate ? "X" : " ") + "]</td>\n";
            strHTML += "        <td></td>\n";
            strHTML += "      </tr>\n";
            strHTML += "        <td>Column Length:</td>\n";
            strHTML += "        <td>" + _Method.Calc[nChannelIndex].ColumnLength.ToString() + "</td>\n";
            strHTML += "        <td>mm</td>\n";
            strHTML += "      </tr>\n";
            strHTML += "      </tr>\n";
            strHTML += "        <td>Dead Time:</td>\n";
            strHTML += "        <td>" + _Method.Calc[nChannelIndex].DeadTime.ToString() + "</td>\n";
            strHTML += "        <td>min</td>\n";
            strHTML += "      </tr>\n";
            strHTML += "      </tr>\n";
            strHTML += "        <td>Calibration:</td>\n";
            // Calibration is read from the method, not from Calc[nChannelIndex], so every channel
            // block repeats the same calibration mode. Unmatched values are shown as None.
            if (_Method.Calibration == MethodContainer.CALIBRATION_ONEPOINT)
            {
                strHTML += "        <td>One Point</td>\n";
            }
            else if (_Method.Calibration == MethodContainer.CALIBRATION_AVERAGE)
            {
                strHTML += "        <td>Average</td>\n";
            }
            else if (_Method.Calibration == MethodContainer.CALIBRATION_MULTI)
            {
                strHTML += "        <td>Multi Level</td>\n";
            }
            else
            {
                strHTML += "        <td>None\n";
            }
            strHTML += "        <td></td>\n";
            strHTML += "      </tr>\n";
            strHTML += "    </table>\n";

            strHTML += "    </br>\n";
            strHTML += "    <b>Peak Table</b>\n";
            strHTML += "    <table width=\"100%\">\n";
            strHTML += "      <th align=\"center\">Start [min]</th>\n";
            strHTML += "      <th align=\"center\">End [min]</th>\n";
            strHTML += "      <th align=\"center\">Amount in Std.</th>\n";
            strHTML += "      <th align=\"center\">Response Factor</th>\n";
            strHTML += "      <th align=\"center\">Area0</th>\n";
            strHTML += "      <th align=\"center\">Peak Name</th>\n";
            strHTML += "      <th align=\"center\">Code</th>\n";

            // One row per peak table entry, with seven cells matching the seven headers above.
            for (
                int nPeakTableIndex = 0;
                nPeakTableIndex < _Method.Calc[nChannelIndex].PeakTable.Count;
                nPeakTableIndex++
                )
            {
                strHTML += "      <tr>\n";
                strHTML += "        <td align=\"center\" valign=\"center\">" + _Method.Calc[nChannelIndex].PeakTable[nPeakTableIndex].timeStart.ToString() + "</td>\n";
                strHTML += "        <td align=\"center\" valign=\"center\">" + _Method.Calc[nChannelIndex].PeakTable[nPeakTableIndex].timeEnd.ToString() + "</td>\n";

                // Exactly one amount is shown plainly. Any other count, including zero, produces a
                // nested table with one "L1:", "L2:"… line per level in E4 format, e.g. 0.0125
                // becomes "1.2500E-002". An empty list gives an empty nested table.
                if (_Method.Calc[nChannelIndex].PeakTable[nPeakTableIndex].amount.Count == 1)
                {
                    strHTML += "        <td align=\"center\" valign=\"center\">" + _Method.Calc[nChannelIndex].PeakTable[nPeakTableIndex].amount[0].ToString() + "</td>\n";
                }
                else
                {
                    strHTML += "        <td>\n";
                    strHTML += "          <table>\n";
                    for (int nAmountIndex = 0; nAmountIndex < _Method.Calc[nChannelIndex].PeakTable[nPeakTableIndex].amount.Count; nAmountIndex++)
                    {
                        strHTML += "            <tr>\n";
                        strHTML += "              <td align=\"center\" valign=\"center\">L" + (nAmountIndex + 1).ToString() + ":</td>\n";
                        strHTML += "              <td align=\"center\" valign=\"center\">" + _Method.Calc[nChannelIndex].PeakTable[nPeakTableIndex].amount[nAmountIndex].ToString("E4") + "</td>\n";
                        strHTML += "            </tr>\n";
                    }
                    strHTML += "          </table>\n";
                    strHTML += "        </td>\n";
                }

                // The response factor shown is the entry at index 1, and only when at least two
                // entries exist. Index 0 is never displayed, and shorter lists give an empty cell.
                if (_Method.Calc[nChannelIndex].PeakTable[nPeakTableIndex].response.Count > 1)
                {
                    strHTML += "        <td align=\"center\" valign=\"center\">" + _Method.Calc[nChannelIndex].PeakTable[nPeakTableIndex].response[1].ToString("E4") + "</td>\n";
                }
                else
                {
                    strHTML += "        <td></td>\n";
                }

                strHTML += "        <td align=\"center\" valign=\"center\">" + _Method.Calc[nChannelIndex].PeakTable[nPeakTableIndex].area0.ToString() + "</td>\n";
                // The peak name is encoded when present; a null name still writes an empty cell so
                // the columns stay aligned.
                if (_Method.Calc[nChannelIndex].PeakTable[nPeakTableIndex].Peakname != null)
                {
                    strHTML += "        <td align=\"center\" valign=\"center\">" + System.Net.WebUtility.HtmlEncode(_Method.Calc[nChannelIndex].PeakTable[nPeakTableIndex].Peakname) + "</td>\n";
                }
                else
                {
                    strHTML += "        <td></td>\n";
                }
                if (_Method.Calc[nChannelIndex].PeakTable[nPeakTableIndex].Code != null)
                {
                    strHTML += "        <td align=\"center\" valign=\"center\">" + _Method.Calc[nChannelIndex].PeakTable[nPeakTableIndex].Code + "</td>\n";
                }
                else
                {
                    strHTML += "        <td></td>\n";
                }

                strHTML += "      </tr>\n";
            }

            strHTML += "    </table>\n";

            return strHTML;
        }

        /// <summary>
        /// Builds the time table with one row per LCPrud entry. Function codes 0 to 10 have fixed
        /// labels in the switch. Any other code is carried in TmpIndex to a second stage, which
        /// resolves it against pump, detector, sampler or LC extension definitions from the
        /// configuration.
        /// </summary>
        private string GetLCProcedureHTML()
        {
            string strHTML = "";

            string strPar;

            strHTML += "    </br>\n";
            strHTML += "    <b>Time Table</b>\n";
            strHTML += "    </br>\n";
            strHTML += "    <table width=\"100%\">\n";
            strHTML += "       <th align=\"center\">Time [min]</th>\n";
            strHTML += "       <th align=\"center\">Function</th>\n";
            strHTML += "       <th align=\"center\">Parameter</th>\n";
            for (int nIndex = 0; nIndex < _Method.LCPrud.Count; nIndex++)
            {
                strHTML += "       <tr>\n";
                // An entry whose time is exactly 0.0 is labelled "Initialization"; every other
                // time is printed as a number.
                strHTML += "         <td align=\"center\">" + ((_Method.LCPrud[nIndex].Time == 0.0f) ? "Initialization" : _Method.LCPrud[nIndex].Time.ToString()) + "</td>\n";
                // TmpIndex stays 0 for the built-in codes, so the second stage below is skipped
                // for them. Only the default branch sets it to the raw code.
                int TmpIndex = 0;
                switch (_Method.LCPrud[nIndex].FunctionType)
                {
                    // Code 0 writes two empty cells, keeping the row at three columns.
                    case 0:
                        strHTML += "         <td align=\"center\"></td>\n";
                        strHTML += "         <td align=\"center\"></td>\n";
                        break;

                    case 1:
                        strHTML += "         <td align=\"center\">Pump Stop</td>\n";
                        strHTML += "         <td align=\"center\"></td>\n";
                        break;

                    case 2:
                        strHTML += "         <td align=\"center\">Solvent Composition</td>\n";
                        // Solvent composition reads Value[0] through Value[3], so such an entry
                        // needs at least four values. Example output: "A:50% B: 30% C: 20% D: 0".
                        strPar = "         <td align=\"center\">A:";
                        strPar += _Method.LCPrud[nIndex].Value[0].ToString() + "% B: ";
                        strPar += _Method.LCPrud[nIndex].Value[1].ToString() + "% C: ";
                        strPar += _Method.LCPrud[nIndex].Value[2].ToString() + "% D: ";
                        strPar += _Method.LCPrud[nIndex].Value[3].ToString() + "</td>\n";
                        strHTML += strPar;
                        break;

                    case 3:
                        strHTML += "         <td align=\"center\">Pump Flow Rate</td>\n";
                        strHTML += "         <td align=\"center\">" + _Method.LCPrud[nIndex].Value[0].ToString() + " ml</td>\n";
                        break;

                    case 4:
                        strHTML += "         <td align=\"center\">Pump Min Pressure</td>\n";
                        strHTML += "         <td align=\"center\">" + _Method.LCPrud[nIndex].Value[0].ToString() + " Bar</td>\n";
                        break;

                    case 5:
                        strHTML += "         <td align=\"center\">Pump Max Pressure</td>\n";
                        strHTML += "         <td align=\"center\">" + _Method.LCPrud[nIndex].Value[0].ToString() + " Bar</td>\n";
                        break;
                    case 6:
                        strHTML += "         <td align=\"center\">Detector Range</td>\n";
                        strHTML += "         <td align=\"center\">" + _Method.LCPrud[nIndex].Value[0].ToString() + "</td>\n";
                        break;

                    case 7:
                        strHTML += "         <td align=\"center\">Datector Wave Length</td>\n";
                        strHTML += "         <td align=\"center\">" + _Method.LCPrud[nIndex].Value[0].ToString() + " nm</td>\n";
                        break;

                    case 8:
                        strHTML += "         <td align=\"center\">Detector Zero</td>\n";
                        strHTML += "         <td align=\"center\"></td>\n";
                        break;

                    case 9:
                        strHTML += "         <td align=\"center\">Event</td>\n";
                        // Event and valve rows each read two values: an identifier from Value[0]
                        // and a state or position from Value[1].
                        strHTML += "         <td align=\"center\">Event " +
                            _Method.LCPrud[nIndex].Value[0].ToString() + " Status: " +
                            _Method.LCPrud[nIndex].Value[1].ToString() +
                            "</td>\n";
                        break;

                    case 10:
                        strHTML += "         <td align=\"center\" >Valve</td>\n";
                        strHTML += "         <td align=\"center\">Valve ID " +
                            _Method.LCPrud[nIndex].Value[0].ToString() + " Position: " +
                            _Method.LCPrud[nIndex].Value[1].ToString() +
                            "</td>\n";
                        break;

                    default:
                        // Hands every code without a fixed label to the lookup stage after the
                        // switch.
                        TmpIndex = _Method.LCPrud[nIndex].FunctionType;
                        break;
                }

                // The try covers the whole lookup stage, and the empty catch swallows any
                // exception, for example from an index outside a parameter list. Cells already
                // appended for the row stay, and the row is still closed below.
                try
                {
                    // A negative code fails this test as well, so such a row ends up with only its
                    // time cell.
                    if (TmpIndex > 0)
                    {
                        // Codes 100 to 103 select pump optional parameters 0 to 3 by subtracting
                        // 100, e.g. 102 reads OptinalPar[2]. Without a pump configuration the code
                        // falls through to "Unknown".
                        if ((TmpIndex >= 100) && (TmpIndex <= 103) && (_Config.GetPump() != null))
                        { // Pump optional parameter
                            strHTML += "         <td align=\"center\" >" + _Config.GetPump().OptinalPar[TmpIndex - 100].Name + "</td>\n";
                            strHTML += "         <td align=\"center\" >" +
                                _Method.LCPrud[nIndex].Value[0].ToString() +
                                " " + _Config.GetPump().OptinalPar[TmpIndex - 100].Units + "</td>\n";
                        }
                        else if ((TmpIndex >= 200) && (TmpIndex <= 203) && (_Config.GetDetector() != null))
                        {// Detector optional parameter
                            strHTML += "         <td align=\"center\" >" + _Config.GetDetector().OptinalPar[TmpIndex - 200].Name + "</td>\n";
                            strHTML += "         <td align=\"center\" >" +
                                _Method.LCPrud[nIndex].Value[0].ToString() +
                                " " + _Config.GetDetector().OptinalPar[TmpIndex - 200].Units +
                                "</td>\n";
                        }
                        else if ((TmpIndex >= 300) && (TmpIndex <= 303) && (_Config.GetSampler() != null))
                        {// Sampler optional parameter
                            strHTML += "         <td align=\"center\" >" + _Config.GetSampler().OptinalPar[TmpIndex - 300].Name + "</td>\n";
                            strHTML += "         <td align=\"center\" >" +
                                _Method.LCPrud[nIndex].Value[0].ToString() +
                                " " + _Config.GetSampler().OptinalPar[TmpIndex - 300].Units +
                                "</td>\n";
                        }
                        else if ((TmpIndex > 1000) && (_Config.GetLCExtension() != null))
                        { // LC Extension optional parameter
                            for (int i = 0; i < _Config.GetLCExtension().LCExtension.Count; i++)
                            {
                                if (_Config.GetLCExtension().LCExtension[i].FunctionTyp == TmpIndex)
                                {
                                    strHTML += "         <td align=\"center\" >" + _Config.GetLCExtension().LCExtension[i].FunctionName + "</td>\n";
                                    strHTML += "         <td align=\"center\">\n";

                                    // Prints only as many parameter lines as both lists cover.
                                    // With 3 parameters and 2 values, for example, two lines are
                                    // written, separated by a break.
                                    for (int k = 0; k < System.Math.Min(_Config.GetLCExtension().LCExtension[i].Parameters.Count, _Method.LCPrud[nIndex].Value.Count); k++)
                                    {
                                        if (k != 0)
                                        {
                                            strHTML += "           </br>\n";
                                        }

                                        // For MultiChoose functions the stored value is an index
                                        // that selects the parameter label to show, e.g. a value
                                        // of 2.0 prints Parameters[2]. Other types print each
                                        // parameter label followed by its value.
                                        if (_Config.GetLCExtension().LCExtension[i].Typ == ConfigurationLCFunction.ParameterTyp.MultiChoose)
                                        {
                                            strHTML += "           " + _Config.GetLCExtension().LCExtension[i].Parameters[(int)_Method.LCPrud[nIndex].Value[k]] + "\n";
                                        }
                                        else
                                        {
                                            strHTML += "           " + _Config.GetLCExtension().LCExtension[i].Parameters[k] + " " + _Method.LCPrud[nIndex].Value[k].ToString() + "\n";
                                        }
                                    }
                                    strHTML += "         </td>\n";

                                    break;
                                }
                            }
                        }
                        else
                        {
                            strHTML += "         <td align=\"center\">Unknown</td>\n";
                            strHTML += "         <td align=\"center\"></td>\n";
                        }
                    }
                }
                catch (Exception)
                {
                }

                strHTML += "       </tr>\n";
            }
            strHTML += "    </table>\n";

            return strHTML;
        }

        /// <summary>
        /// Enables or disables the information section; read by WriteHTML.
        /// </summary>
        public bool WriteInformation
        {
            set
            {
                _bWriteInformation = value;
            }
            get
            {
                return _bWriteInformation;
            }
        }
        /// <summary>
        /// Enables or disables the per-channel blocks; read by WriteHTML.
        /// </summary>
        public bool WriteChannel
        {
            set
            {
                _bWriteChannel = value;
            }
            get
            {
                return _bWriteChannel;
            }
        }
        /// <summary>
        /// Enables or disables the time table; read by WriteHTML.
        /// </summary>
        public bool WriteTimeTable
        {
            set
            {
                _bWriteTimeTable = value;
            }
            get
            {
                return _bWriteTimeTable;
            }
        }
    }
}
