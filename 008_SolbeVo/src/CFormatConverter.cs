/*
 * Exports stored chromatography data to files: a method container becomes comma-separated section
 * text, one chromatogram channel becomes a plain value list or a semicolon-separated
 * time/intensity table, and a sequence becomes an XHTML report with one table per sequence block.
 * Each static method opens its own StreamWriter, writes from top to bottom and closes it at the
 * end, and the methods share no state. MethodToText catches every exception and turns it into an
 * EXPORT_ERROR code. ChromatogramToText throws when the chromatogram cannot be loaded, and the CSV
 * and HTML exporters let exceptions reach the caller.
 */
using SolbeVo.Method;

using System;
using System.IO;
using System.Collections.Generic;

using SolbeVo.Chromatogramm;
using System.Globalization;


namespace SolbeVo
{
    public partial class CFormatConverter
    {


        /// <summary>
        /// Loads the method container from Container and writes its sections as comma-separated
        /// text. Returns ERROR_LOAD_METHOD when loading fails and ERROR_WRITE_FILE when the export
        /// file cannot be opened or written.
        /// </summary>
        static public int MethodToText(string Container, string ExportOutputFile)
        {
            StreamWriter sw;
            // methObj starts empty and is filled only by Load; every section below reads its Info,
            // ChannelConfig, AutosamplerTable, SampleTable, LCPrud and DocumentTable.
            MethodContainer methObj = new MethodContainer();


            // The try covers both loading and writing, so an exception from Load, from opening the
            // output file or from any write produces the same ERROR_WRITE_FILE result.
            try
            {




                //Datei anlegen
                int nResult = methObj.Load(Container);
                // Any code other than FILE_ERROR_NO_ERROR returns before the export file is
                // opened, so a load failure leaves an existing file at ExportOutputFile untouched.
                if (nResult != (int)FILE_ERROR.FILE_ERROR_NO_ERROR)
                {
                    return(int)EXPORT_ERROR.ERROR_LOAD_METHOD;
                }
                // FileMode.Create overwrites an existing output file or creates a new one.
                sw = new StreamWriter(new FileStream(ExportOutputFile, FileMode.Create));


                // Each record is a label followed by comma-separated values, and blank lines
                // separate the sections: information, channels, autosampler rows, samples, LC
                // lines and document groups.
                sw.WriteLine("Information;");
                Information info = methObj.Info;
                sw.WriteLine("Autor," + info.Author + ";");
                sw.WriteLine("Date," + info.DateTime + ";");
                sw.WriteLine("Notes," + info.Notes + ";");
                sw.Write("Autosampler,");
                if (info.ASFlag)
                    sw.WriteLine("Yes");
                else sw.WriteLine("NO" + ";");
                sw.Write("LC.Procedure,");
                if (info.LCFlag)
                    sw.WriteLine("Yes");
                else sw.WriteLine("NO" + ";");
                sw.WriteLine("ReportFile," + info.ReportFile + ";");
                // Only the parts whose flags are set are added, each followed by '+'; for example
                // UserdefinedName "Run" with only the date and sample ID flags set gives
                // "Generated Filename,Run+Date+SampleID+".
                sw.Write("Generated Filename,");
                if (info.UserdefinedName != null)
                    sw.Write(info.UserdefinedName + "+");
                if (info.DisplayFilenameDate)
                    sw.Write("Date+");
                if (info.DisplayFilenameAuthor)
                    sw.Write("Autor+");
                if (info.DisplayFilenameTime)
                    sw.Write("Time+");
                if (info.DisplayFilenameSampleID)
                    sw.Write("SampleID+");
                if (info.DisplayFilenameMethodFile)
                    sw.Write("Methodname+");
                if (info.DisplayFilenameAutoInc)
                    sw.Write("Autoincrement+");

                // Ends the Generated Filename line; the next WriteLine adds the blank separator
                // before the channel records.
                sw.WriteLine("");


                sw.WriteLine("");
                // ChannelConfigs
                for (int zeile = 0; zeile < (methObj.ChannelConfig).Count; zeile++)
                {
                    // Channels of type TYP_NONE are skipped, but ChannelNo is still built from the
                    // list index, so numbering keeps gaps: if only the second entry is used, its
                    // record reads "ChannelNo,2".
                    if (methObj.ChannelConfig[zeile].Type != (int)SolbeVo.Method.TYP.TYP_NONE)
                    {
                        sw.Write("ChannelNo,");
                        sw.WriteLine((zeile + 1));
                        sw.Write("Typ,");
                        // Every type other than TYP_ADCONVERTER that got past the TYP_NONE check
                        // is written as DAD, with an extra line of wavelength and resolution; for
                        // example Wave 254 and resolution 4 give "Wavelength,254,4".
                        if (methObj.ChannelConfig[zeile].Type == (int)SolbeVo.Method.TYP.TYP_ADCONVERTER)
                            sw.WriteLine("ADConverter");
                        else
                        {
                            sw.WriteLine("DAD");
                            sw.Write("Wavelength,");
                            int temp = methObj.ChannelConfig[zeile].Wave;
                            sw.Write(temp + ",");
                            float ftemp = methObj.ChannelConfig[zeile].Resulotion;
                            // Floats are turned into text with the current thread culture, so
                            // under a culture whose decimal separator is a comma, a resolution of
                            // 4.5 is written as "4,5" inside a comma-separated line.
                            sw.WriteLine(ftemp);
                        }
                        sw.Write("Normalization,");
                        if (methObj.ChannelConfig[zeile].Normalization)
                            sw.WriteLine("YES");
                        else
                            sw.WriteLine("NO");
                        // SliceWidth is an int and RunTime a float, and each is written as its own
                        // label/value line.
                        int nSliceWidth = methObj.ChannelConfig[zeile].SliceWidth;
                        sw.WriteLine("SliceWidth," + nSliceWidth);
                        float fTemp = methObj.ChannelConfig[zeile].RunTime;
                        sw.WriteLine("Runtime," + fTemp);
                        sw.WriteLine("Min Intesity," + methObj.ChannelConfig[zeile].MinIntensity);
                        sw.WriteLine("Max Intesit,y" + methObj.ChannelConfig[zeile].MaxIntensity);
                        sw.WriteLine("");
                    }
                }
                sw.WriteLine("");
                // Autosampler
                if (methObj.Info.ASFlag)
                {
                    // Autosampler rows are written only when ASFlag is set. The cast to
                    // List<AutosamplerLine> is used only to read Count.
                    for (int zeile = 0; zeile < ((List<AutosamplerLine>)methObj.AutosamplerTable).Count; zeile++)
                    {
                        // The label and the 1-based row number are joined without a separator, so
                        // index 0 gives "AutosampleRow1,".
                        sw.Write("AutosampleRow");
                        int temp = (zeile + 1);
                        // The row number is written as digits.
                        sw.Write(temp);
                        sw.Write(",");
                        // temp is reused for the four int fields. Each row's column order is
                        // FirstVial, LastVial, Injections, Volume, RunTime, the calibration flag
                        // and the report file.
                        temp = methObj.AutosamplerTable[zeile].FirstVial;
                        sw.Write(temp.ToString() + ",");
                        temp = methObj.AutosamplerTable[zeile].LastVial;
                        sw.Write(temp.ToString() + ",");
                        temp = methObj.AutosamplerTable[zeile].Injections;
                        sw.Write(temp.ToString() + ",");
                        temp = methObj.AutosamplerTable[zeile].Volume;
                        sw.Write(temp.ToString() + ",");
                        float fTemp = methObj.AutosamplerTable[zeile].RunTime;
                        sw.Write(fTemp.ToString() + ",");

                        // Every calibration mode other than NON_CALIBRATION, whichever it is, is
                        // reduced to "YES".
                        if (methObj.AutosamplerTable[zeile].Calibration != (int)CALMODE.NON_CALIBRATION)
                        {
                            sw.Write("YES,");

                        }
                        else
                        {
                            sw.Write("NO,");
                        }

                        sw.WriteLine(methObj.AutosamplerTable[zeile].ReportFile);
                    }
                }

                sw.WriteLine("");
                // The sample table is written whether or not ASFlag is set; only entries with
                // IsLineUsed true produce a line.
                for (int zeile = 0; zeile < (methObj.SampleTable).Count; zeile++)
                {
                    if (methObj.SampleTable[zeile].IsLineUsed == true)
                    {
                        int temp = methObj.SampleTable[zeile].Vial_Injection;
                        // As with the other row labels, the number follows the label directly:
                        // Vial_Injection 3 gives "Vial3,".
                        sw.Write("Vial" + temp + ",");
                        sw.Write(methObj.SampleTable[zeile].SampleID + ",");
                        float ftemp = methObj.SampleTable[zeile].Factor;
                        sw.Write(ftemp.ToString() + ",");
                        ftemp = methObj.SampleTable[zeile].Weight;
                        sw.Write(ftemp.ToString() + ",");
                        // intStd is read into the same float variable as Factor and Weight, and
                        // its text comes from float.ToString with the current culture.
                        ftemp = methObj.SampleTable[zeile].intStd;
                        sw.Write(ftemp.ToString() + ",");
                        temp = methObj.SampleTable[zeile].Level;
                        sw.Write(temp.ToString() + ",");
                        sw.WriteLine(methObj.SampleTable[zeile].Info);
                    }
                }

                sw.WriteLine("");
                // LC-Procedure

                if (methObj.Info.LCFlag)
                {
                    // LC lines are written only when LCFlag is set.
                    for (int zeile = 0; zeile < (methObj.LCPrud).Count; zeile++)
                    {
                        sw.Write("LCLine");

                        // As with autosampler rows, the line number is written as digits.
                        sw.Write(zeile + 1);
                        sw.Write(",");
                        float temp = methObj.LCPrud[zeile].Time;

                        sw.Write(temp + ",");
                        int type = methObj.LCPrud[zeile].FunctionType;
                        sw.Write(type.ToString());

                        // Each value goes out through WriteLine with a leading comma, so the
                        // values of one LC line end up on separate text lines. For example time
                        // 0.5, function type 2 and values 10 and 20 give "LCLine1,0.5,2,10", then
                        // ",20", then a blank line from the WriteLine below.
                        for (int i = 0; i < methObj.LCPrud[zeile].Value.Count; i++)
                        {
                            float value = methObj.LCPrud[zeile].Value[i];
                            sw.WriteLine("," + value);
                        }
                        sw.WriteLine("");
                    }
                }

                sw.WriteLine("");

                // Each document group writes a Groupname line followed by one "name,value" line
                // per entry, with no blank line between groups.
                for (int i = 0; i < (methObj.DocumentTable).Count; i++)
                {
                    // This WriteLine overload treats the first argument as a format string; the
                    // group name fills its placeholder.
                    sw.WriteLine("Groupname,{0}", methObj.DocumentTable[i].GroupName);
                    for (int z = 0; z < methObj.DocumentTable[i].GroupEntrys.Count; z++)
                    {
                        sw.Write(methObj.DocumentTable[i].GroupEntrys[z].name + ",");
                        sw.WriteLine(methObj.DocumentTable[i].GroupEntrys[z].value);
                    }
                }

                sw.WriteLine("TODO: Calculation");
                // Close flushes the buffered text to the file; the NO_ERROR return below is
                // reached only after this succeeds.
                sw.Close();


            }
            catch (Exception ex)
            {
                // The exception itself is not inspected; every failure inside the try, including
                // failures during loading, is reported as ERROR_WRITE_FILE.
                return (int)EXPORT_ERROR.ERROR_WRITE_FILE;
            }


            return (int)EXPORT_ERROR.NO_ERROR;

        }

        /// <summary>
        /// Exports one channel as a text header followed by one intensity value per line. The
        /// culture argument affects only the runtime and the data values; the header integers use
        /// the default formatting.
        /// </summary>
        static public int ChromatogramToText(string InputFilename, int nChannel, string ExportFile, string culture)
        {
            StreamWriter sw;
            // The culture name is resolved first, so an unknown name throws from the CultureInfo
            // constructor before anything is loaded or written.
            CultureInfo cultureInfo = new CultureInfo(culture);

            // On a null result this method throws instead of returning an EXPORT_ERROR code, and
            // the export file is not created.
            Chromatogram Chrom = ChromContainerControl.LoadChromato(InputFilename, nChannel);
            if (Chrom == null)
            {
                throw new Exception("Can not load the Chromatogramm.");
            }

            // append is false, so an existing file at ExportFile is overwritten.
            sw = new StreamWriter(ExportFile, false);
            sw.WriteLine("Sample ID: " + Chrom.Header.SampleID);
            sw.WriteLine("Dimension: " + Chrom.Header.dimension);
            sw.WriteLine("Channel: " + Chrom.Header.channel);
            sw.WriteLine("Slice Width [ms]: " + Chrom.Header.slirt);
            sw.WriteLine("Datapoints: " + Chrom.Header.no);
            sw.WriteLine("Runtime [min]: " + Chrom.Header.runtime.ToString(cultureInfo));
            sw.WriteLine("");

            // The values are written in array order with no time column, so a reader must rebuild
            // the time axis from the slice width and datapoint count in the header.
            for (int i = 0; i < Chrom.Data.Length; i++)
            {
                float fTemp = Chrom.Data[i];
                sw.WriteLine(fTemp.ToString(cultureInfo));
            }
            sw.Close();

            return (int)EXPORT_ERROR.NO_ERROR;
        }

        /// <summary>
        /// Takes an already loaded chromatogram and writes semicolon-separated header fields, then
        /// a two-column time/intensity table. The floats use the current thread culture.
        /// </summary>
        static public void ChromatogramCSV(Chromatogram Chrom, string OutputFile)
        {
            StreamWriter sw = new StreamWriter(OutputFile, false);
            sw.WriteLine("Sample ID;" + Chrom.Header.SampleID);
            sw.WriteLine("Dimension;" + Chrom.Header.dimension);
            sw.WriteLine("Channel;" + Chrom.Header.channel);
            sw.WriteLine("Datapoints;" + Chrom.Header.no);
            sw.WriteLine("Runtime[min];" + Chrom.Header.runtime);
            sw.WriteLine("");
            sw.WriteLine("");
            sw.WriteLine("Time [min];Intensity");
            for (int i = 0; i < Chrom.Data.Length; i++)
            {
                float fTemp = Chrom.Data[i];
                // The time in minutes is the sample index times the slice width in milliseconds,
                // divided by 60 × 1000; for example a slice width of 200 ms at index 300 gives
                // 60000 / 60000, written as 1.000 through the "N3" format.
                float time = (float)(((uint)(Chrom.Header.slirt) * i) / (60.0 * 1000));
                sw.WriteLine(time.ToString("N3") + ";" + fTemp.ToString());
            }
            sw.Close();
        }

        /// <summary>
        /// Builds the report from s.Typ: manual injection writes one table taken from the first
        /// sequence entry, and autosampler writes one block per entry. Any other type produces only
        /// the heading inside the page skeleton.
        /// </summary>
        public static void SequenceToHTML(Sequence.Sequence s, string OutputHTMLFileName, string culture)
        {
            StreamWriter htmlfile;
            CultureInfo cultureInfo = new CultureInfo(culture);
            htmlfile = new StreamWriter(OutputHTMLFileName, false);
            htmlfile.WriteLine("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">");
            htmlfile.WriteLine("<html xmlns=\"http://www.w3.org/1999/xhtml\">");
            htmlfile.WriteLine("  <head>");
            htmlfile.WriteLine("  </head>");
            htmlfile.WriteLine("  <body>");
            htmlfile.WriteLine("    <h1>ChromStar Sequence Export</h1>");
            htmlfile.WriteLine("    </br>");
            if (s.Typ == Sequence.SeqenceTyp.ManualInjection)
            {
                // Only Sequences[0] is used and it is cast to ManualSequence, so the list must
                // hold at least one entry of that type. Null Method and Report values leave out
                // their lines.
                if (((Sequence.ManualSequence)(s.Sequences[0])).Method != null)
                {
                    htmlfile.WriteLine("    <b>Method: </b>" + ((Sequence.ManualSequence)(s.Sequences[0])).Method + "</br>");
                }
                if (((Sequence.ManualSequence)(s.Sequences[0])).Report != null)
                {
                    htmlfile.WriteLine("    <b>Report: </b>" + ((Sequence.ManualSequence)(s.Sequences[0])).Report + "</br>");
                }
                htmlfile.WriteLine("    </br>");

                // Seven columns: injection number, sample ID, factor, weight, concentration level,
                // internal standard and information. Every row below writes exactly seven cells.
                htmlfile.WriteLine("    <table width=\"100%\">");
                htmlfile.WriteLine("      <tr align=\"center\">");
                htmlfile.WriteLine("        <th>Injection</th>");
                htmlfile.WriteLine("        <th>Sample ID</th>");
                htmlfile.WriteLine("        <th>Factor</th>");
                htmlfile.WriteLine("        <th>Weight</th>");
                htmlfile.WriteLine("        <th>Concentration Level</th>");
                htmlfile.WriteLine("        <th>Internal Standard</th>");
                htmlfile.WriteLine("        <th>Information</td>");
                htmlfile.WriteLine("      </tr>");
                for (int i = 0; i < ((Sequence.ManualSequence)s.Sequences[0]).Injections.Count; i++)
                {
                    htmlfile.WriteLine("      <tr align=\"center\">");
                    int nInjection = ((Sequence.ManualSequence)s.Sequences[0]).Injections[i].InjectionNumber;
                    htmlfile.WriteLine("        <td>" + nInjection.ToString(cultureInfo) + "</td>");
                    // A null SampleID still writes an empty cell, so the later cells stay under
                    // their headers.
                    if (((Sequence.ManualSequence)s.Sequences[0]).Injections[i].SampleID != null)
                    {
                        htmlfile.WriteLine("        <td>" + ((Sequence.ManualSequence)s.Sequences[0]).Injections[i].SampleID + "</td>");
                    }
                    else
                    {
                        htmlfile.WriteLine("        <td></td>");
                    }
                    float fFactor = ((Sequence.ManualSequence)s.Sequences[0]).Injections[i].Factor;
                    // "E6" writes scientific notation with six decimals; a factor of 1.5 gives
                    // 1.500000E+006, with the decimal separator taken from the culture argument.
                    htmlfile.WriteLine("        <td>" + fFactor.ToString("E6", cultureInfo) + "</td>");
                    float fWeight = ((Sequence.ManualSequence)s.Sequences[0]).Injections[i].Weight;
                    htmlfile.WriteLine("        <td>" + fWeight.ToString("E6", cultureInfo) + "</td>");
                    int nConcetrationLevel = ((Sequence.ManualSequence)s.Sequences[0]).Injections[i].ConcentrationLevel;
                    htmlfile.WriteLine("        <td>" + nConcetrationLevel.ToString(cultureInfo) + "</td>");
                    float fISTD = ((Sequence.ManualSequence)s.Sequences[0]).Injections[i].IntStd;
                    htmlfile.WriteLine("        <td>" + fISTD.ToString("E6", cultureInfo) + "</td>");
                    if (((Sequence.ManualSequence)s.Sequences[0]).Injections[i].Info != null)
                    {
                        htmlfile.WriteLine("        <td>" + ((Sequence.ManualSequence)s.Sequences[0]).Injections[i].Info + "</td>");
                    }
                    else
                    {
                        htmlfile.WriteLine("        <td></td>");
                    }
                    htmlfile.WriteLine("      </tr>");
                }
                htmlfile.WriteLine("    </table>");
            }
            else if (s.Typ == Sequence.SeqenceTyp.Autosampler)
            {
                // Each autosampler entry becomes its own block with a 1-based line number, method,
                // report, vial range, calibration mode and vial table. From the second block on, a
                // horizontal rule goes first.
                for (int i = 0; i < s.Sequences.Count; i++)
                {
                    if (i > 0)
                    {
                        htmlfile.WriteLine("    <hr>");
                        htmlfile.WriteLine("    </br>");
                    }
                    int nline = i + 1;
                    htmlfile.WriteLine("    <b>Sequence Line: </b>" + nline.ToString() + "</br>");
                    if (((Sequence.AutosamplerSequence)s.Sequences[i]).Method != null)
                    {
                        htmlfile.WriteLine("    <b>Method: </b>" + ((Sequence.AutosamplerSequence)s.Sequences[i]).Method + "</br>");
                    }
                    if (((Sequence.AutosamplerSequence)s.Sequences[i]).Report != null)
                    {
                        htmlfile.WriteLine("    <b>Report: </b>" + ((Sequence.AutosamplerSequence)s.Sequences[i]).Report + "</br>");
                    }
                    int nFirstVial = ((Sequence.AutosamplerSequence)s.Sequences[i]).FirstVial;
                    htmlfile.WriteLine("    <b>First Vial: </b>" + nFirstVial + "</br>");
                    int nLastVial = ((Sequence.AutosamplerSequence)s.Sequences[i]).LastVial;
                    htmlfile.WriteLine("    <b>Last Vial: </b>" + nLastVial + "</br>");

                    htmlfile.Write("    <b>Calibration Mode: </b>");
                    // The numeric calibration mode is compared with each CALMODE value in turn; a
                    // value matching none of them is reported as "Unknown" and is not an error.
                    if (((Sequence.AutosamplerSequence)s.Sequences[i]).CalibrationMode == (int)SolbeVo.Method.CALMODE.NON_CALIBRATION)
                    {
                        htmlfile.WriteLine("None </br>");
                    }
                    else if (((Sequence.AutosamplerSequence)s.Sequences[i]).CalibrationMode == (int)SolbeVo.Method.CALMODE.ONE_POINT)
                    {
                        htmlfile.WriteLine("One Point </br>");
                    }
                    else if (((Sequence.AutosamplerSequence)s.Sequences[i]).CalibrationMode == (int)SolbeVo.Method.CALMODE.AVARAGE)
                    {
                        htmlfile.WriteLine("Average </br>");
                    }
                    else if (((Sequence.AutosamplerSequence)s.Sequences[i]).CalibrationMode == (int)SolbeVo.Method.CALMODE.MULTI_LEVEL)
                    {
                        htmlfile.WriteLine("Multi Level </br>");
                    }
                    else
                    {
                        htmlfile.WriteLine("Unknown </br>");
                    }


                    htmlfile.WriteLine("    </br>");

                    // This table has ten columns. The first four (vial, injections, volume,
                    // runtime) exist only for autosampler vials; the last six match the manual
                    // table.
                    htmlfile.WriteLine("    <table width=\"100%\">");
                    htmlfile.WriteLine("      <tr align=\"center\">");
                    htmlfile.WriteLine("        <th>Vial</th>");
                    htmlfile.WriteLine("        <th>Injections</th>");
                    htmlfile.WriteLine("        <th>Volumne [µl]</th>");
                    htmlfile.WriteLine("        <th>Runtime [min]</th>");
                    htmlfile.WriteLine("        <th>Sample ID</th>");
                    htmlfile.WriteLine("        <th>Factor</th>");
                    htmlfile.WriteLine("        <th>Weight</th>");
                    htmlfile.WriteLine("        <th>Concentration Level</th>");
                    htmlfile.WriteLine("        <th>Internal Standard</th>");
                    htmlfile.WriteLine("        <th>Information</td>");
                    htmlfile.WriteLine("      </tr>");
                    for (int j = 0; j < ((Sequence.AutosamplerSequence)s.Sequences[i]).Vials.Count; j++)
                    {
                        htmlfile.WriteLine("      <tr align=\"center\">");
                        int nVial = ((Sequence.AutosamplerSequence)s.Sequences[i]).Vials[j].VialNo;
                        htmlfile.WriteLine("        <td>" + nVial.ToString() + "</td>");
                        int nInjection = ((Sequence.AutosamplerSequence)s.Sequences[i]).Vials[j].Injections;
                        htmlfile.WriteLine("        <td>" + nInjection.ToString() + "</td>");
                        float fVolume = ((Sequence.AutosamplerSequence)s.Sequences[i]).Vials[j].Volumne;
                        // "N2" gives two decimals with the culture's group separator; for example,
                        // under an English culture 1234.5 becomes 1,234.50.
                        htmlfile.WriteLine("        <td>" + fVolume.ToString("N2", cultureInfo) + "</td>");
                        float fTime = ((Sequence.AutosamplerSequence)s.Sequences[i]).Vials[j].Runtime;
                        htmlfile.WriteLine("        <td>" + fTime.ToString("N2", cultureInfo) + "</td>");
                        if (((Sequence.AutosamplerSequence)s.Sequences[i]).Vials[j].SampleID != null)
                        {
                            htmlfile.WriteLine("        <td>" + ((Sequence.AutosamplerSequence)s.Sequences[i]).Vials[j].SampleID + "</td>");
                        }
                        else
                        {
                            htmlfile.WriteLine("        <td></td>");
                        }
                        float fFactor = ((Sequence.AutosamplerSequence)s.Sequences[i]).Vials[j].Factor;
                        htmlfile.WriteLine("        <td>" + fFactor.ToString("E6", cultureInfo) + "</td>");
                        float fWeight = ((Sequence.AutosamplerSequence)s.Sequences[i]).Vials[j].Weight;
                        htmlfile.WriteLine("        <td>" + fWeight.ToString("E6", cultureInfo) + "</td>");
                        int nConcetrationLevel = ((Sequence.AutosamplerSequence)s.Sequences[i]).Vials[j].ConcentrationLevel;
                        htmlfile.WriteLine("        <td>" + nConcetrationLevel.ToString(cultureInfo) + "</td>");
                        float fISTD = ((Sequence.AutosamplerSequence)s.Sequences[i]).Vials[j].IntStd;
                        htmlfile.WriteLine("        <td>" + fISTD.ToString("E6", cultureInfo) + "</td>");

                        if (((Sequence.AutosamplerSequence)s.Sequences[i]).Vials[j].Info != null)
                        {
                            htmlfile.WriteLine("        <td>" + ((Sequence.AutosamplerSequence)s.Sequences[i]).Vials[j].Info + "</td>");
                        }
                        else
                        {
                            htmlfile.WriteLine("        <td></td>");
                        }
                        htmlfile.WriteLine("      </tr>");

                    }
                    htmlfile.WriteLine("    </table>");
                    htmlfile.WriteLine("    </br>");
                }
            }
            // The closing body and html tags are written for every sequence type, including the
            // types that produce no table.
            htmlfile.WriteLine("  </body>");
            htmlfile.WriteLine("</html>");

            htmlfile.Close();
        }

    }
}
