/*
 * Holds a complete analysis method and turns each section into a flat binary block, and reads some
 * of those blocks back. The sections are general information, per-channel detector settings, the
 * DAD range, the autosampler and sample tables, documentation groups, calculation settings and a
 * calibration mode. Each Get...Block builder works in two passes. It first adds up the exact byte
 * size into *nSize, then allocates that many bytes with Module1.gs and writes the fields in a
 * fixed order while advancing an offset, and throws if the offset does not land exactly on the
 * computed size. Strings go through Module1.WriteString and are budgeted at two bytes per
 * character plus two, so each sizing formula must be changed together with its writing loop.
 * GetChannelConfiguration and GetDADConfigData walk the same layouts forward and report the bytes
 * they consumed through nSizeOut, while Save and Load forward to overloads with one extra fixed
 * argument.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Drawing;
using SolbeVo;

namespace SolbeVo.Method
{
    public unsafe partial class MethodContainer
    {
        /// <summary>
        /// Maximum Number of Analysis Channels
        /// </summary>
        public static int MAX_CHANNELS = 8;

        /// <summary>
        /// Indicator for none calibration method 
        /// </summary>
        public static byte CALIBRATION_NONE = 0;

        /// <summary>
        /// Indicator for One Point Calibration
        /// </summary>
        public static byte CALIBRATION_ONEPOINT = 1;

        /// <summary>
        /// Indicator for one point average calibration
        /// </summary>
        public static byte CALIBRATION_AVERAGE = 2;

        /// <summary>
        /// Indicator for multi point averag calibration
        /// </summary>
        public static byte CALIBRATION_MULTI = 3;

        /// <summary>
        /// Storage for general Information
        /// </summary>
        public Information Info;

        /// <summary>
        /// List with channel configurations
        /// </summary>
        public List<ChannelConfiguration> ChannelConfig;

        /// <summary>
        /// Confugration of the DAD detector
        /// </summary>
        public DADConfiguration DADConfig;

        /// <summary>
        /// List with autosampler configurations
        /// </summary>
        public List<AutosamplerLine> AutosamplerTable;

        /// <summary>
        /// List with sample configurations
        /// </summary>
        public List<SampleTableLine> SampleTable;

        /// <summary>
        /// List with LC Procedures
        /// </summary>
        public List<LCProcedure> LCPrud;

        /// <summary>
        /// List with documentation informations
        /// </summary>
        public List<DocumentGroup> DocumentTable;

        /// <summary>
        /// List with calculation configurations 
        /// </summary>
        public List<Calculation> Calc;

        /// <summary>
        /// Indicator if calibration should be made
        /// </summary>
        public byte Calibration;

        /// <summary>
        /// Name of the base method where all the information were taken from
        /// </summary>
        public string BaseMethod;


        /// <summary>
        /// Starts every list empty except ChannelConfig and Calc, which receive eight default
        /// entries each, and sets Calibration to 0, the value of CALIBRATION_NONE. The loop uses
        /// the literal 8, which equals MAX_CHANNELS but is not tied to it, so changing MAX_CHANNELS
        /// alone does not change how many entries are created here.
        /// </summary>
        public MethodContainer()
        {
            this.Info = new Information();
            this.ChannelConfig = new List<ChannelConfiguration>();
            this.DADConfig = new DADConfiguration();
            this.AutosamplerTable = new List<AutosamplerLine>();
            this.SampleTable = new List<SampleTableLine>();
            this.LCPrud = new List<LCProcedure>();
            this.DocumentTable = new List<DocumentGroup>();
            this.Calc = new List<Calculation>();
            // Counts down from 8. The do-while runs its body before testing, so exactly eight
            // passes append one Calculation and one ChannelConfiguration each, keeping both lists
            // the same length.
            uint remaining = 8;
            do
            {
                this.Calc.Add(new Calculation());
                this.ChannelConfig.Add(new ChannelConfiguration());
                remaining -= 1;
            }
            while (remaining > 0);
            this.Calibration = 0;
        }



        /// <summary>
        /// Forwards to the four-argument Save overload and supplies 108 as the last argument. The
        /// MarshalAs attribute requests a one-byte bool for CreateNewFile when the method is called
        /// through interop.
        /// </summary>
        public int Save(string Filename, [MarshalAs(UnmanagedType.U1)] bool CreateNewFile, string Username)
        {
            return this.Save(Filename, CreateNewFile, Username, 108);
        }

        /// <summary>
        /// Forwards to the two-argument Load overload with the same value 108 that Save passes, so
        /// saving and loading use the same extra argument.
        /// </summary>
        public int Load(string Filename)
        {
            return this.Load(Filename, 108);
        }


        /// <summary>
        /// Layout: ten one-byte flags at offsets 0 to 9, then Author, DateTime, Notes, ReportFile
        /// and UserdefinedName as five strings in that order. The size is 10 flag bytes plus, for
        /// each string, two bytes per character and two extra, which gives the constant 20 (10 + 5
        /// × 2). Example: Author "ab" with the other four strings empty gives (2 + 0) × 2 + 20 = 24
        /// bytes. A null Info string makes the Length access throw before anything is allocated.
        /// </summary>
        private unsafe byte* GetInformationBlock(int* nSize)
        {
            byte* block;
            // Sums four of the five string lengths. Author is added on the next line, so all five
            // are counted in the total.
            int textLength = ((this.Info.ReportFile.Length + this.Info.UserdefinedName.Length) + this.Info.Notes.Length) + this.Info.DateTime.Length;
            int blockSize = ((this.Info.Author.Length + textLength) * 2) + 20;
            *nSize = blockSize;

            // Allocates exactly blockSize bytes. Every write below must stay inside this length,
            // and the final offset comparison confirms it did.
            block = (byte*)global::Module1.gs((uint)blockSize);
            *((bool*)block) = this.Info.ASFlag;
            *((bool*)(block + 1)) = this.Info.LCFlag;
            *((bool*)(block + 2)) = this.Info.UseCostumFileName;
            *((bool*)(block + 3)) = this.Info.DisplayFilenameDate;
            *((bool*)(block + 4)) = this.Info.DisplayFilenameAuthor;
            *((bool*)(block + 5)) = this.Info.DisplayFilenameTime;
            *((bool*)(block + 6)) = this.Info.DisplayFilenameSampleID;
            *((bool*)(block + 7)) = this.Info.DisplayFilenameMethodFile;
            *((bool*)(block + 8)) = this.Info.DisplayFilenameAutoInc;
            *((bool*)(block + 9)) = this.Info.DisplayFilenameASLineNo;
            // WriteString returns the number of bytes it wrote. Adding 10 turns that into the
            // absolute offset just past Author, because the ten flag bytes come first.
            int offset = global::Module1.WriteString(this.Info.Author, block + 10) + 10;
            // Each later string starts where the previous one ended, so the order Author,
            // DateTime, Notes, ReportFile, UserdefinedName is part of the format.
            offset += global::Module1.WriteString(this.Info.DateTime, block + offset);
            offset += global::Module1.WriteString(this.Info.Notes, block + offset);
            offset += global::Module1.WriteString(this.Info.ReportFile, block + offset);
            offset += global::Module1.WriteString(this.Info.UserdefinedName, block + offset);
            // The sizing formula and the writes must agree. If one was changed without the other,
            // the method throws rather than returning a block whose length is wrong.
            if (*nSize != offset)
            {
                throw new Exception("Hard failure in GetInformationBlock");
            }
            return block;
        }

        /// <summary>
        /// Layout: a 16-bit channel count, then for every channel 37 fixed bytes: nine four-byte
        /// values followed by the one-byte Normalization flag. Next come a 16-bit integration count
        /// and 12 bytes per integration entry. Example: two channels, one with three entries and
        /// one with none, size to 2 + 2 × 37 + (3 × 12 + 2) + (0 + 2) = 116 bytes.
        /// GetChannelConfiguration reads this layout back.
        /// </summary>
        private unsafe byte* GetChannelConfigurationBlock(int* nSize)
        {
            *nSize = (this.ChannelConfig.Count * 0x25) + 2;

            int offset;
            byte* block;
            int entry;

            // Second sizing pass. Every channel, with no used-line filter, adds 2 bytes for its
            // integration count and 12 bytes per entry.
            int index = 0;
            // With an empty ChannelConfig both loops are skipped, and the result is a two-byte
            // block holding a count of zero.
            if (0 < this.ChannelConfig.Count)
            {
                do
                {
                    *nSize += (this.ChannelConfig[index].Integration.Count * 12) + 2;
                    index = index + 1;
                }
                while (index < this.ChannelConfig.Count);
            }
            // The block is allocated only after both sizing loops finish, so *nSize already holds
            // the full length here.
            block = (byte*)global::Module1.gs((uint)(*nSize));
            *((short*)block) = (short)this.ChannelConfig.Count;

            // Writing starts right after the two-byte channel count written above.
            offset = 2;
            int channel = 0;
            if (0 < this.ChannelConfig.Count)
            {
                do
                {
                    // The fields are written in exactly the order GetChannelConfiguration reads
                    // them: Type, Wave, Resulotion, SliceWidth, DADIntegrationTime, MinIntensity,
                    // MaxIntensity, DelayTime, RunTime. Reordering them here needs the same change
                    // in the reader.
                    int datatype = this.ChannelConfig[channel].Type;
                    *((int*)(block + offset)) = datatype; //type of channel
                    offset = offset + 4;

                    int wave = this.ChannelConfig[channel].Wave;
                    *((int*)(block + offset)) = wave; //Wavelength
                    offset = offset + 4;

                    float floatData = this.ChannelConfig[channel].Resulotion;
                    *((float*)(block + offset)) = floatData; //resulotion
                    offset = offset + 4;

                    int sliceWidth = this.ChannelConfig[channel].SliceWidth;
                    *((int*)(block + offset)) = sliceWidth; //slice width
                    offset = offset + 4;

                    int dadTime = this.ChannelConfig[channel].DADIntegrationTime;
                    *((int*)(block + offset)) = dadTime; //DAD Integration time
                    offset = offset + 4;

                    float minIntens = this.ChannelConfig[channel].MinIntensity;
                    *((float*)(block + offset)) = minIntens; //Minimum Intensity
                    offset = offset + 4;

                    float maxIntens = this.ChannelConfig[channel].MaxIntensity;
                    *((float*)(block + offset)) = maxIntens; //Maximum Intensity
                    offset = offset + 4;

                    float delayTime = this.ChannelConfig[channel].DelayTime;
                    *((float*)(block + offset)) = delayTime; //DelayTime
                    offset = offset + 4;

                    float run = this.ChannelConfig[channel].RunTime;
                    *((float*)(block + offset)) = run; //Run Time
                    offset = offset + 4;

                    *((bool*)(block + offset)) = this.ChannelConfig[channel].Normalization; //run Normalization
                    // Normalization takes a single byte, which is why the fixed part of a channel
                    // is 37 bytes rather than a multiple of four.
                    offset = offset + 1;

                    // The integration count is cast to 16 bits unsigned. The reader uses it to
                    // know how many 12-byte entries follow.
                    ushort item = (ushort)this.ChannelConfig[channel].Integration.Count;
                    *((ushort*)(block + offset)) = item; // integration count
                    offset = offset + 2;

                    entry = 0;
                    // Each entry is 12 bytes: float Time, int FunctionTyp and float Value, read
                    // back in the same order.
                    if (0 < this.ChannelConfig[channel].Integration.Count)
                    {
                        do
                        {
                            *((float*)(block + offset)) = this.ChannelConfig[channel].Integration[entry].Time; //time
                            offset += 4;

                            *((int*)(block + offset)) = this.ChannelConfig[channel].Integration[entry].FunctionTyp; //func time
                            offset += 4;

                            *((float*)(block + offset)) = this.ChannelConfig[channel].Integration[entry].Value; //value
                            offset += 4;

                            entry = entry + 1;
                        }
                        while (entry < this.ChannelConfig[channel].Integration.Count);
                    }
                    channel = channel + 1;
                }
                while (channel < this.ChannelConfig.Count);
            }
            // A mismatch means the 37, 2 or 12 constants in the sizing no longer match the fields
            // written. The method then throws instead of returning the block.
            if (*nSize != offset)
            {
                throw new Exception("Hard failure in GetChannelConfigurationBlock");
            }
            return block;
        }



        /// <summary>
        /// Fixed 8-byte block: RangeMin as a float at offset 0 and RangeMax as a float at offset 4.
        /// GetDADConfigData reads the same two positions. The size does not depend on the data, so
        /// the check below only fails if the writes themselves change.
        /// </summary>
        private unsafe byte* GetDADConfigurationBlock(int* nSize)
        {
            *nSize = 8;
            byte* block = (byte*)global::Module1.gs(8u);
            DADConfiguration config = this.DADConfig;
            *((float*)block) = config.RangeMin;
            float rangeMax = config.RangeMax;
            *((float*)(block + 4)) = rangeMax;
            if (*nSize != 8)
            {
                throw new Exception("Hard failure in GetDADConfigurationBlock");
            }
            return block;
        }

        /// <summary>
        /// Only lines with IsLineUsed set are written, and the leading 16-bit count holds the
        /// number of used lines, not AutosamplerTable.Count. Each used line takes 23 bytes plus two
        /// per ReportFile character. That is five four-byte values (FirstVial, LastVial,
        /// Injections, Volume, RunTime), one Calibration byte and the string's two extra bytes.
        /// Example: three lines, two of them used, with report file names of 4 and 0 characters,
        /// size to 2 + (8 + 23) + (0 + 23) = 56 bytes.
        /// </summary>
        private unsafe byte* GetAutosamplerBlock(int* nSize)
        {
            int offset;
            int index;
            byte* block;
            int lineIndex;
            int usedLines = 0;
            *nSize = 2;
            lineIndex = 0;
            // The first pass counts used lines and their sizes. The writing pass must apply the
            // same IsLineUsed test, or the offsets drift away from the budget.
            if (0 < this.AutosamplerTable.Count)
            {
                do
                {
                    if (this.AutosamplerTable[lineIndex].IsLineUsed)
                    {
                        usedLines++;
                        *nSize += (this.AutosamplerTable[lineIndex].ReportFile.Length * 2) + 0x17;
                    }
                    lineIndex = lineIndex + 1;
                }
                while (lineIndex < this.AutosamplerTable.Count);
            }
            // The count stored at offset 0 is usedLines cast to short, so it matches the number of
            // records that actually follow.
            block = (byte*)global::Module1.gs((uint)(*nSize));
            *((short*)block) = (short)usedLines;
            offset = 2;
            index = 0;
            // If the table is empty or no line is used, nothing follows the count and the block is
            // two bytes long.
            if (0 < this.AutosamplerTable.Count)
            {
                do
                {
                    if (this.AutosamplerTable[index].IsLineUsed)
                    {
                        *((int*)(block + offset)) = this.AutosamplerTable[index].FirstVial;
                        offset += 4;
                        *((int*)(block + offset)) = this.AutosamplerTable[index].LastVial;
                        offset += 4;
                        *((int*)(block + offset)) = this.AutosamplerTable[index].Injections;
                        offset += 4;
                        *((int*)(block + offset)) = this.AutosamplerTable[index].Volume;
                        offset += 4;
                        *((float*)(block + offset)) = this.AutosamplerTable[index].RunTime;
                        offset += 4;
                        *(block + offset) = this.AutosamplerTable[index].Calibration;
                        offset++;
                        // Adds the byte count returned by WriteString, which the sizing budgets as
                        // ReportFile.Length × 2 + 2.
                        offset = global::Module1.WriteString(this.AutosamplerTable[index].ReportFile, block + offset) + offset;
                    }
                    index = index + 1;
                }
                while (index < this.AutosamplerTable.Count);
            }
            // Any difference between the budget and the bytes written, for example from a changed
            // field width, ends in an exception here.
            if (*nSize != offset)
            {
                throw new Exception("Hard failure in GetAutosamplerBlock");
            }
            return block;
        }

        /// <summary>
        /// Uses the same used-lines-only scheme as the autosampler block. A used line holds
        /// Vial_Injection (4 bytes), the SampleID string, Factor, Weight and intStd (4 bytes each),
        /// Level (4 bytes) and the Info string. The constant 24 is therefore 20 fixed bytes plus 2
        /// for each of the two strings, with two bytes per character added on top. Example:
        /// SampleID "A1" and an empty Info give 24 + (0 + 2) × 2 = 28 bytes for that line.
        /// </summary>
        private unsafe byte* GetSampleTableBlock(int* nSize)
        {
            int offset;
            int index;
            byte* block;
            int lineIndex;
            int usedLines = 0;
            *nSize = 2;
            lineIndex = 0;
            if (0 < this.SampleTable.Count)
            {
                do
                {
                    // Unused lines add neither bytes nor count, matching the skip in the writing
                    // loop below.
                    if (this.SampleTable[lineIndex].IsLineUsed)
                    {
                        usedLines++;
                        *nSize += ((this.SampleTable[lineIndex].Info.Length + this.SampleTable[lineIndex].SampleID.Length) * 2) + 0x18;
                    }
                    lineIndex = lineIndex + 1;
                }
                while (lineIndex < this.SampleTable.Count);
            }
            // Allocation happens only after every used line has been sized, so the buffer covers
            // the whole table.
            block = (byte*)global::Module1.gs((uint)(*nSize));
            *((short*)block) = (short)usedLines;
            offset = 2;
            index = 0;
            if (0 < this.SampleTable.Count)
            {
                do
                {
                    if (this.SampleTable[index].IsLineUsed)
                    {
                        *((int*)(block + offset)) = this.SampleTable[index].Vial_Injection;
                        offset += 4;
                        // SampleID sits between Vial_Injection and Factor, so a reader has to
                        // decode this variable-length string before it can locate the floats that
                        // follow.
                        offset = global::Module1.WriteString(this.SampleTable[index].SampleID, block + offset) + offset;
                        *((float*)(block + offset)) = this.SampleTable[index].Factor;
                        offset += 4;
                        *((float*)(block + offset)) = this.SampleTable[index].Weight;
                        offset += 4;
                        *((float*)(block + offset)) = this.SampleTable[index].intStd;
                        offset += 4;
                        *((int*)(block + offset)) = this.SampleTable[index].Level;
                        offset += 4;
                        // Info is the last field of a line, so the next used line begins directly
                        // after its bytes.
                        offset = global::Module1.WriteString(this.SampleTable[index].Info, block + offset) + offset;
                    }
                    index = index + 1;
                }
                while (index < this.SampleTable.Count);
            }
            // Throws if the per-line constant 24 or the string budget no longer matches what was
            // written.
            if (*nSize != offset)
            {
                throw new Exception("Hard failure in GetSampleTableBlock");
            }
            return block;
        }

        /// <summary>
        /// Writes every group with no used-line filter: a 16-bit group count, then per group its
        /// name string, a 16-bit entry count, and each entry as a name string followed by a value
        /// string. The per-group constant 4 covers the name's two extra bytes and the two-byte
        /// entry count, and each entry string adds its own two. Example: one group "G" with a
        /// single entry named "k" whose value is "vv" sizes to 2 + (2 + 4) + (2 + 2) + (4 + 2) = 18
        /// bytes.
        /// </summary>
        private unsafe byte* GetDocumentationBlock(int* nSize)
        {
            int offset;
            int index;
            byte* block;
            int groupIndex;
            *nSize = 2;
            groupIndex = 0;
            if (0 < this.DocumentTable.Count)
            {
                do
                {
                    *nSize += (this.DocumentTable[groupIndex].GroupName.Length * 2) + 4;
                    // Every entry contributes two strings, each budgeted at two bytes per
                    // character plus two.
                    int entryIndex = 0;
                    if (0 < this.DocumentTable[groupIndex].GroupEntrys.Count)
                    {
                        do
                        {
                            *nSize += (this.DocumentTable[groupIndex].GroupEntrys[entryIndex].name.Length * 2) + 2;
                            *nSize += (this.DocumentTable[groupIndex].GroupEntrys[entryIndex].value.Length * 2) + 2;
                            entryIndex = entryIndex + 1;
                        }
                        while (entryIndex < this.DocumentTable[groupIndex].GroupEntrys.Count);
                    }
                    groupIndex = groupIndex + 1;
                }
                while (groupIndex < this.DocumentTable.Count);
            }
            // The buffer is sized from the totals above, and the group count below is written as a
            // 16-bit value.
            block = (byte*)global::Module1.gs((uint)(*nSize));
            *((short*)block) = (short)this.DocumentTable.Count;
            offset = 2;
            index = 0;
            if (0 < this.DocumentTable.Count)
            {
                do
                {
                    int entry;
                    // The group name comes first, so a reader must decode it before it can reach
                    // the entry count.
                    offset = global::Module1.WriteString(this.DocumentTable[index].GroupName, block + offset) + offset;

                    // The entry count is written as an unsigned 16-bit value straight after the
                    // group name, telling a reader how many name and value pairs follow.
                    int item = this.DocumentTable[index].GroupEntrys.Count;
                    *((ushort*)(block + offset)) = (ushort)item;
                    offset += 2;

                    entry = 0;
                    if (0 < this.DocumentTable[index].GroupEntrys.Count)
                    {
                        do
                        {
                            // Name and value alternate entry by entry. The value is written
                            // immediately after its own name.
                            offset = global::Module1.WriteString(this.DocumentTable[index].GroupEntrys[entry].name, block + offset) + offset;

                            offset = global::Module1.WriteString(this.DocumentTable[index].GroupEntrys[entry].value, block + offset) + offset;

                            entry = entry + 1;
                        }
                        while (entry < this.DocumentTable[index].GroupEntrys.Count);
                    }
                    index = index + 1;
                }
                while (index < this.DocumentTable.Count);
            }
            // Throws if the group or entry constants in the sizing drift away from the writes.
            if (*nSize != offset)
            {
                throw new Exception("Hard failure in GetDocumentationBlock");
            }
            return block;
        }

        /// <summary>
        /// Writes all Calc entries, which number eight after construction, behind a 16-bit count.
        /// Within each calculation only peaks with IsLineUsed set are written, behind their own
        /// 16-bit count. Per calculation the constant 29 covers CalcBase, CalcMethod,
        /// MinumumAreaHeight, NumOfConcLevels, ColumnLength and DeadTime (4 bytes each), the
        /// RelativeWindowUpate byte, the units string's two extra bytes and the two-byte peak
        /// count. Per used peak the constant 21 covers timeStart, timeEnd and area0 (4 each), the
        /// two 16-bit list counts, the two extra bytes each of Peakname and Code, and the
        /// calibration flag byte.
        /// </summary>
        private unsafe byte* GetCalculationBlock(int* nSize)
        {
            int offset;
            int calcIndex;
            int peakIndex;
            int valueIndex;
            int usedPeaks;
            int fileIndex;
            byte* block;
            *nSize = 2;
            calcIndex = 0;
            if (0 < this.Calc.Count)
            {
                do
                {
                    *nSize += (this.Calc[calcIndex].CalculationUnits.Length * 2) + 0x1d;
                    peakIndex = 0;
                    if (0 < this.Calc[calcIndex].PeakTable.Count)
                    {
                        do
                        {
                            if (this.Calc[calcIndex].PeakTable[peakIndex].IsLineUsed)
                            {
                                // Packs the variable size of a peak into one expression. Doubling
                                // (response + amount) × 2 + Code.Length + Peakname.Length gives 4
                                // bytes per float value and 2 bytes per string character. Example:
                                // 3 amounts, 3 responses, Code "C" and Peakname "Pk" give ((6 × 2
                                // + 1) + 2) × 2 = 30, plus the fixed 21 for 51 bytes.
                                int count = (this.Calc[calcIndex].PeakTable[peakIndex].response.Count + this.Calc[calcIndex].PeakTable[peakIndex].amount.Count) * 2;
                                count += this.Calc[calcIndex].PeakTable[peakIndex].Code.Length;
                                *nSize += (this.Calc[calcIndex].PeakTable[peakIndex].Peakname.Length + count) * 2;
                                *nSize += 0x15;
                                // Only peaks with calibration results carry an extra section. It
                                // holds a 16-bit file count, one string per file name, 4 bytes per
                                // Amount, AreaHight and RetTime element, 1 byte per
                                // UsedFilesForCalc element, and 12 bytes for C0, C1 and C2.
                                if (this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults != null)
                                {
                                    *nSize += 2;
                                    fileIndex = 0;
                                    if (0 < this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.FileName.Length)
                                    {
                                        do
                                        {
                                            // A null file name is still budgeted two bytes, so the
                                            // size check passes only if WriteString returns 2 for
                                            // a null string.
                                            if (this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.FileName[fileIndex] != null)
                                            {
                                                *nSize += (this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.FileName[fileIndex].Length * 2) + 2;
                                            }
                                            else
                                            {
                                                *nSize += 2;
                                            }
                                            fileIndex = fileIndex + 1;
                                        }
                                        while (fileIndex < this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.FileName.Length);
                                    }
                                    *nSize += this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.Amount.Length << 2;
                                    *nSize += this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.AreaHight.Length << 2;
                                    *nSize += this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.RetTime.Length << 2;
                                    *nSize += this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.UsedFilesForCalc.Length + 12;
                                }
                            }
                            peakIndex = peakIndex + 1;
                        }
                        while (peakIndex < this.Calc[calcIndex].PeakTable.Count);
                    }
                    calcIndex = calcIndex + 1;
                }
                while (calcIndex < this.Calc.Count);
            }
            // The count at offset 0 is Calc.Count cast to short. Every calculation is written, so
            // it equals the number of calculation records that follow.
            block = (byte*)global::Module1.gs((uint)(*nSize));
            *((short*)block) = (short)this.Calc.Count;
            offset = 2;
            calcIndex = 0;
            if (0 < this.Calc.Count)
            {
                do
                {
                    // The fields follow the order behind the constant 29: three four-byte values,
                    // the units string, NumOfConcLevels, the flag byte, ColumnLength and DeadTime,
                    // then the peak count.
                    int calcBase = this.Calc[calcIndex].CalcBase;
                    *((int*)(block + offset)) = calcBase;
                    offset += 4;
                    int calcMethod = this.Calc[calcIndex].CalcMethod;
                    *((int*)(block + offset)) = calcMethod;
                    offset += 4;
                    float minumumAreaHeight = this.Calc[calcIndex].MinumumAreaHeight;
                    *((float*)(block + offset)) = minumumAreaHeight;
                    offset += 4;
                    offset = global::Module1.WriteString(this.Calc[calcIndex].CalculationUnits, block + offset) + offset;
                    int numOfConcLevels = this.Calc[calcIndex].NumOfConcLevels;
                    *((int*)(block + offset)) = numOfConcLevels;
                    offset += 4;
                    *((bool*)(block + offset)) = this.Calc[calcIndex].RelativeWindowUpate;
                    offset++;
                    float columnLength = this.Calc[calcIndex].ColumnLength;
                    *((float*)(block + offset)) = columnLength;
                    offset += 4;
                    *((float*)(block + offset)) = this.Calc[calcIndex].DeadTime;
                    offset += 4;
                    // Used peaks are counted in a separate loop first, because their count has to
                    // be written before the peak records.
                    usedPeaks = 0;
                    peakIndex = 0;
                    if (0 < this.Calc[calcIndex].PeakTable.Count)
                    {
                        do
                        {
                            if (this.Calc[calcIndex].PeakTable[peakIndex].IsLineUsed)
                            {
                                usedPeaks++;
                            }
                            peakIndex = peakIndex + 1;
                        }
                        while (peakIndex < this.Calc[calcIndex].PeakTable.Count);
                    }
                    *((short*)(block + offset)) = (short)usedPeaks;
                    offset += 2;
                    peakIndex = 0;
                    if (0 < this.Calc[calcIndex].PeakTable.Count)
                    {
                        do
                        {
                            if (this.Calc[calcIndex].PeakTable[peakIndex].IsLineUsed)
                            {
                                float timeStart = this.Calc[calcIndex].PeakTable[peakIndex].timeStart;
                                *((float*)(block + offset)) = timeStart;
                                offset += 4;
                                float timeEnd = this.Calc[calcIndex].PeakTable[peakIndex].timeEnd;
                                *((float*)(block + offset)) = timeEnd;
                                offset += 4;
                                // The amount values are written count first, then the response
                                // values the same way. Each count is a 16-bit cast of its list's
                                // length.
                                ushort valueCount = (ushort)this.Calc[calcIndex].PeakTable[peakIndex].amount.Count;
                                *((ushort*)(block + offset)) = valueCount;
                                offset += 2;
                                valueIndex = 0;
                                if (0 < this.Calc[calcIndex].PeakTable[peakIndex].amount.Count)
                                {
                                    do
                                    {
                                        float amountValue = this.Calc[calcIndex].PeakTable[peakIndex].amount[valueIndex];
                                        *((float*)(block + offset)) = amountValue;
                                        offset += 4;
                                        valueIndex = valueIndex + 1;
                                    }
                                    while (valueIndex < this.Calc[calcIndex].PeakTable[peakIndex].amount.Count);
                                }
                                valueCount = (ushort)this.Calc[calcIndex].PeakTable[peakIndex].response.Count;
                                *((ushort*)(block + offset)) = valueCount;
                                offset += 2;
                                valueIndex = 0;
                                if (0 < this.Calc[calcIndex].PeakTable[peakIndex].response.Count)
                                {
                                    do
                                    {
                                        float responseValue = this.Calc[calcIndex].PeakTable[peakIndex].response[valueIndex];
                                        *((float*)(block + offset)) = responseValue;
                                        offset += 4;
                                        valueIndex = valueIndex + 1;
                                    }
                                    while (valueIndex < this.Calc[calcIndex].PeakTable[peakIndex].response.Count);
                                }
                                float area0 = this.Calc[calcIndex].PeakTable[peakIndex].area0;
                                *((float*)(block + offset)) = area0;
                                offset += 4;
                                // Peakname and then Code follow area0. Both are variable length,
                                // so everything after them is located by adding up offsets.
                                offset = global::Module1.WriteString(this.Calc[calcIndex].PeakTable[peakIndex].Peakname, block + offset) + offset;
                                offset = global::Module1.WriteString(this.Calc[calcIndex].PeakTable[peakIndex].Code, block + offset) + offset;
                                // This flag byte tells a reader whether a calibration section
                                // follows. When it is false, nothing more is written for this
                                // peak.
                                bool flag = this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults != null;
                                *((bool*)(block + offset)) = flag;
                                offset++;
                                if (this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults != null)
                                {
                                    *((ushort*)(block + offset)) = (ushort)this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.FileName.Length;
                                    offset += 2;
                                    fileIndex = 0;
                                    // All five per-file loops are bounded by FileName.Length,
                                    // while the sizing uses the Length of each array. Amount,
                                    // AreaHight, RetTime and UsedFilesForCalc therefore have to be
                                    // as long as FileName, or indexing throws, or the final size
                                    // check does.
                                    if (0 < this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.FileName.Length)
                                    {
                                        do
                                        {
                                            offset = global::Module1.WriteString(this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.FileName[fileIndex], block + offset) + offset;
                                            fileIndex = fileIndex + 1;
                                        }
                                        while (fileIndex < this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.FileName.Length);
                                    }
                                    // After all file names come the Amount values as raw floats,
                                    // one per file, followed by AreaHight in the same way.
                                    fileIndex = 0;
                                    if (0 < this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.FileName.Length)
                                    {
                                        do
                                        {
                                            *((float*)(block + offset)) = this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.Amount[fileIndex];
                                            offset += 4;
                                            fileIndex = fileIndex + 1;
                                        }
                                        while (fileIndex < this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.FileName.Length);
                                    }
                                    fileIndex = 0;
                                    if (0 < this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.FileName.Length)
                                    {
                                        do
                                        {
                                            *((float*)(block + offset)) = this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.AreaHight[fileIndex];
                                            offset += 4;
                                            fileIndex = fileIndex + 1;
                                        }
                                        while (fileIndex < this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.FileName.Length);
                                    }
                                    fileIndex = 0;
                                    if (0 < this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.FileName.Length)
                                    {
                                        do
                                        {
                                            // RetTime goes through Write4ByteVar, and its returned
                                            // byte count is added to the offset. The sizing
                                            // budgets four bytes per element.
                                            offset = global::Module1.Write4ByteVar(this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.RetTime[fileIndex], block + offset) + offset;
                                            fileIndex = fileIndex + 1;
                                        }
                                        while (fileIndex < this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.FileName.Length);
                                    }
                                    fileIndex = 0;
                                    if (0 < this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.FileName.Length)
                                    {
                                        do
                                        {
                                            *((bool*)(block + offset)) = this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.UsedFilesForCalc[fileIndex];
                                            offset++;
                                            fileIndex = fileIndex + 1;
                                        }
                                        while (fileIndex < this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.FileName.Length);
                                    }
                                    // The three coefficients end the section. They are the 12 in
                                    // the sizing's UsedFilesForCalc.Length + 12.
                                    offset = global::Module1.Write4ByteVar(this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.C0, block + offset) + offset;
                                    offset = global::Module1.Write4ByteVar(this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.C1, block + offset) + offset;
                                    offset = global::Module1.Write4ByteVar(this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.C2, block + offset) + offset;
                                }
                            }
                            peakIndex = peakIndex + 1;
                        }
                        while (peakIndex < this.Calc[calcIndex].PeakTable.Count);
                    }
                    calcIndex = calcIndex + 1;
                }
                while (calcIndex < this.Calc.Count);
            }
            // Throws if any calculation, peak or calibration constant no longer matches what was
            // written.
            if (*nSize != offset)
            {
                throw new Exception("Hard failure in GetDocumentationBlock");
            }
            return block;
        }



        /// <summary>
        /// Same layout as GetCalculationBlock, except that each used peak also carries setValue,
        /// negDeviation and posDeviation right after timeEnd. That raises the per-peak constant
        /// from 21 to 33, three more four-byte floats. The calibration section has the same size
        /// budget, but the file count goes through Write2ByteVar and the AreaHight values through
        /// Write4ByteVar, both advanced by their returned byte counts.
        /// </summary>
        private unsafe byte* GetCalculationBlockV2(int* nSize)
        {
            int offset;
            int calcIndex;
            int peakIndex;
            int valueIndex;
            int usedPeaks;
            int fileIndex;
            byte* block;
            *nSize = 2;
            calcIndex = 0;
            if (0 < this.Calc.Count)
            {
                do
                {
                    *nSize += (this.Calc[calcIndex].CalculationUnits.Length * 2) + 0x1d;
                    peakIndex = 0;
                    if (0 < this.Calc[calcIndex].PeakTable.Count)
                    {
                        do
                        {
                            // Unused peaks cost nothing here and are skipped when writing, so both
                            // passes must use the same IsLineUsed test.
                            if (this.Calc[calcIndex].PeakTable[peakIndex].IsLineUsed)
                            {
                                int count = (this.Calc[calcIndex].PeakTable[peakIndex].response.Count + this.Calc[calcIndex].PeakTable[peakIndex].amount.Count) * 2;
                                count += this.Calc[calcIndex].PeakTable[peakIndex].Code.Length;
                                *nSize += (this.Calc[calcIndex].PeakTable[peakIndex].Peakname.Length + count) * 2;
                                *nSize += 0x21;
                                if (this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults != null)
                                {
                                    *nSize += 2;
                                    fileIndex = 0;
                                    if (0 < this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.FileName.Length)
                                    {
                                        do
                                        {
                                            if (this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.FileName[fileIndex] != null)
                                            {
                                                *nSize += (this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.FileName[fileIndex].Length * 2) + 2;
                                            }
                                            else
                                            {
                                                *nSize += 2;
                                            }
                                            fileIndex = fileIndex + 1;
                                        }
                                        while (fileIndex < this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.FileName.Length);
                                    }
                                    *nSize += this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.Amount.Length << 2;
                                    *nSize += this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.AreaHight.Length << 2;
                                    *nSize += this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.RetTime.Length << 2;
                                    *nSize += this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.UsedFilesForCalc.Length + 12;
                                }
                            }
                            peakIndex = peakIndex + 1;
                        }
                        while (peakIndex < this.Calc[calcIndex].PeakTable.Count);
                    }
                    calcIndex = calcIndex + 1;
                }
                while (calcIndex < this.Calc.Count);
            }
            // As in GetCalculationBlock, the count written first is Calc.Count cast to short, and
            // every calculation follows.
            block = (byte*)global::Module1.gs((uint)(*nSize));
            *((short*)block) = (short)this.Calc.Count;
            offset = 2;
            calcIndex = 0;
            if (0 < this.Calc.Count)
            {
                do
                {
                    // The calculation header fields are identical to GetCalculationBlock, so the
                    // two formats differ only inside the peak records.
                    int calcBase = this.Calc[calcIndex].CalcBase;
                    *((int*)(block + offset)) = calcBase;
                    offset += 4;
                    int calcMethod = this.Calc[calcIndex].CalcMethod;
                    *((int*)(block + offset)) = calcMethod;
                    offset += 4;
                    float minumumAreaHeight = this.Calc[calcIndex].MinumumAreaHeight;
                    *((float*)(block + offset)) = minumumAreaHeight;
                    offset += 4;
                    offset = global::Module1.WriteString(this.Calc[calcIndex].CalculationUnits, block + offset) + offset;
                    int numOfConcLevels = this.Calc[calcIndex].NumOfConcLevels;
                    *((int*)(block + offset)) = numOfConcLevels;
                    offset += 4;
                    *((bool*)(block + offset)) = this.Calc[calcIndex].RelativeWindowUpate;
                    offset++;
                    float columnLength = this.Calc[calcIndex].ColumnLength;
                    *((float*)(block + offset)) = columnLength;
                    offset += 4;
                    *((float*)(block + offset)) = this.Calc[calcIndex].DeadTime;
                    offset += 4;
                    usedPeaks = 0;
                    peakIndex = 0;
                    if (0 < this.Calc[calcIndex].PeakTable.Count)
                    {
                        do
                        {
                            if (this.Calc[calcIndex].PeakTable[peakIndex].IsLineUsed)
                            {
                                usedPeaks++;
                            }
                            peakIndex = peakIndex + 1;
                        }
                        while (peakIndex < this.Calc[calcIndex].PeakTable.Count);
                    }
                    *((short*)(block + offset)) = (short)usedPeaks;
                    offset += 2;
                    peakIndex = 0;
                    if (0 < this.Calc[calcIndex].PeakTable.Count)
                    {
                        do
                        {
                            if (this.Calc[calcIndex].PeakTable[peakIndex].IsLineUsed)
                            {
                                float timeStart = this.Calc[calcIndex].PeakTable[peakIndex].timeStart;
                                *((float*)(block + offset)) = timeStart;
                                offset += 4;
                                float timeEnd = this.Calc[calcIndex].PeakTable[peakIndex].timeEnd;
                                *((float*)(block + offset)) = timeEnd;
                                offset += 4;
                                // These three floats are the only additions over
                                // GetCalculationBlock. A reader expecting that layout would
                                // misread everything after timeEnd.
                                float setValue = this.Calc[calcIndex].PeakTable[peakIndex].setValue;
                                *((float*)(block + offset)) = setValue;
                                offset += 4;
                                float negDeviation = this.Calc[calcIndex].PeakTable[peakIndex].negDeviation;
                                *((float*)(block + offset)) = negDeviation;
                                offset += 4;
                                float posDeviation = this.Calc[calcIndex].PeakTable[peakIndex].posDeviation;
                                *((float*)(block + offset)) = posDeviation;
                                offset += 4;
                                // From here on the peak record matches GetCalculationBlock: amount
                                // list, response list, area0, Peakname, Code and the calibration
                                // flag.
                                ushort valueCount = (ushort)this.Calc[calcIndex].PeakTable[peakIndex].amount.Count;
                                *((ushort*)(block + offset)) = valueCount;
                                offset += 2;
                                valueIndex = 0;
                                if (0 < this.Calc[calcIndex].PeakTable[peakIndex].amount.Count)
                                {
                                    do
                                    {
                                        float amountValue = this.Calc[calcIndex].PeakTable[peakIndex].amount[valueIndex];
                                        *((float*)(block + offset)) = amountValue;
                                        offset += 4;
                                        valueIndex = valueIndex + 1;
                                    }
                                    while (valueIndex < this.Calc[calcIndex].PeakTable[peakIndex].amount.Count);
                                }
                                valueCount = (ushort)this.Calc[calcIndex].PeakTable[peakIndex].response.Count;
                                *((ushort*)(block + offset)) = valueCount;
                                offset += 2;
                                valueIndex = 0;
                                if (0 < this.Calc[calcIndex].PeakTable[peakIndex].response.Count)
                                {
                                    do
                                    {
                                        float responseValue = this.Calc[calcIndex].PeakTable[peakIndex].response[valueIndex];
                                        *((float*)(block + offset)) = responseValue;
                                        offset += 4;
                                        valueIndex = valueIndex + 1;
                                    }
                                    while (valueIndex < this.Calc[calcIndex].PeakTable[peakIndex].response.Count);
                                }
                                float area0 = this.Calc[calcIndex].PeakTable[peakIndex].area0;
                                *((float*)(block + offset)) = area0;
                                offset += 4;
                                offset = global::Module1.WriteString(this.Calc[calcIndex].PeakTable[peakIndex].Peakname, block + offset) + offset;
                                offset = global::Module1.WriteString(this.Calc[calcIndex].PeakTable[peakIndex].Code, block + offset) + offset;
                                bool flag = this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults != null;
                                *((bool*)(block + offset)) = flag;
                                offset++;
                                if (this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults != null)
                                {
                                    // The file count is written through Write2ByteVar here. The
                                    // sizing still reserves two bytes for it.
                                    offset = global::Module1.Write2ByteVar((ushort)this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.FileName.Length, block + offset) + offset;
                                    fileIndex = 0;
                                    if (0 < this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.FileName.Length)
                                    {
                                        do
                                        {
                                            offset = global::Module1.WriteString(this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.FileName[fileIndex], block + offset) + offset;
                                            fileIndex = fileIndex + 1;
                                        }
                                        while (fileIndex < this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.FileName.Length);
                                    }
                                    fileIndex = 0;
                                    if (0 < this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.FileName.Length)
                                    {
                                        do
                                        {
                                            *((float*)(block + offset)) = this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.Amount[fileIndex];
                                            offset += 4;
                                            fileIndex = fileIndex + 1;
                                        }
                                        while (fileIndex < this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.FileName.Length);
                                    }
                                    fileIndex = 0;
                                    if (0 < this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.FileName.Length)
                                    {
                                        do
                                        {
                                            // AreaHight uses Write4ByteVar, budgeted at four bytes
                                            // per element like Amount and RetTime.
                                            offset = global::Module1.Write4ByteVar(this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.AreaHight[fileIndex], block + offset) + offset;
                                            fileIndex = fileIndex + 1;
                                        }
                                        while (fileIndex < this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.FileName.Length);
                                    }
                                    fileIndex = 0;
                                    if (0 < this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.FileName.Length)
                                    {
                                        do
                                        {
                                            offset = global::Module1.Write4ByteVar(this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.RetTime[fileIndex], block + offset) + offset;
                                            fileIndex = fileIndex + 1;
                                        }
                                        while (fileIndex < this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.FileName.Length);
                                    }
                                    fileIndex = 0;
                                    if (0 < this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.FileName.Length)
                                    {
                                        do
                                        {
                                            *((bool*)(block + offset)) = this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.UsedFilesForCalc[fileIndex];
                                            offset++;
                                            fileIndex = fileIndex + 1;
                                        }
                                        while (fileIndex < this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.FileName.Length);
                                    }
                                    // C0, C1 and C2 close the calibration section, matching the 12
                                    // bytes in the sizing.
                                    offset = global::Module1.Write4ByteVar(this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.C0, block + offset) + offset;
                                    offset = global::Module1.Write4ByteVar(this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.C1, block + offset) + offset;
                                    offset = global::Module1.Write4ByteVar(this.Calc[calcIndex].PeakTable[peakIndex].CalibPeakResults.C2, block + offset) + offset;
                                }
                            }
                            peakIndex = peakIndex + 1;
                        }
                        while (peakIndex < this.Calc[calcIndex].PeakTable.Count);
                    }
                    calcIndex = calcIndex + 1;
                }
                while (calcIndex < this.Calc.Count);
            }
            // Throws if the 33-byte peak constant or any calibration budget no longer matches the
            // writes.
            if (*nSize != offset)
            {
                throw new Exception("Hard failure in GetDocumentationBlock");
            }
            return block;
        }

        /// <summary>
        /// Builds one Calibration byte followed by the BaseMethod string. A null BaseMethod is
        /// replaced in the field itself before sizing, so calling this method changes the object's
        /// state. Example: BaseMethod "M1" gives 1 + 2 × 2 + 2 = 7 bytes.
        /// </summary>
        private unsafe byte* GetTopDataBlock(int* nSize)
        {
            *nSize = 1;
            if (this.BaseMethod == null)
            {
                // Without this assignment the Length access below would throw on a null
                // BaseMethod.
                this.BaseMethod = "";
            }
            *nSize += (this.BaseMethod.Length * 2) + 2;
            byte* block = (byte*)global::Module1.gs((uint)(*nSize));
            *block = this.Calibration;
            // WriteString starts at offset 1, after the Calibration byte, and adding the 1 back
            // gives the total length for the check.
            int offset = global::Module1.WriteString(this.BaseMethod, block + 1) + 1;
            if (*nSize != offset)
            {
                throw new Exception("Hard failure in GetTopDataBlock");
            }
            return block;
        }

        /// <summary>
        /// Reads the layout produced by GetChannelConfigurationBlock. That is a 16-bit channel
        /// count, then per channel nine four-byte fields, the Normalization byte, a 16-bit
        /// integration count and 12 bytes per entry. *nSizeOut serves as the running read offset,
        /// so on return it holds the number of bytes consumed and tells a caller where the next
        /// block starts.
        /// </summary>
        private unsafe List<ChannelConfiguration> GetChannelConfiguration(byte* pBlock, int* nSizeOut)
        {
            List<ChannelConfiguration> list = new List<ChannelConfiguration>();
            *nSizeOut = 0;
            // The count is read as unsigned 16 bits, while the writer stores a signed short. The
            // two agree for counts up to 32767.
            ushort channelCount = *((ushort*)pBlock);
            *nSizeOut = 2;
            for (int channel = 0; channel < channelCount; channel++)
            {
                ChannelConfiguration item = new ChannelConfiguration();
                // Reads in the same order the builder writes: Type, Wave, Resulotion, SliceWidth,
                // DADIntegrationTime, MinIntensity, MaxIntensity, DelayTime, RunTime.
                item.Type = *((int*)(pBlock + *nSizeOut));
                *nSizeOut += 4;
                item.Wave = *((int*)(pBlock + *nSizeOut));
                *nSizeOut += 4;
                item.Resulotion = *((float*)(pBlock + *nSizeOut));
                *nSizeOut += 4;
                item.SliceWidth = *((int*)(pBlock + *nSizeOut));
                *nSizeOut += 4;
                item.DADIntegrationTime = *((int*)(pBlock + *nSizeOut));
                *nSizeOut += 4;
                item.MinIntensity = *((float*)(pBlock + *nSizeOut));
                *nSizeOut += 4;
                item.MaxIntensity = *((float*)(pBlock + *nSizeOut));
                *nSizeOut += 4;
                item.DelayTime = *((float*)(pBlock + *nSizeOut));
                *nSizeOut += 4;
                item.RunTime = *((float*)(pBlock + *nSizeOut));
                *nSizeOut += 4;
                // Any nonzero byte reads as true, matching the one-byte bool the builder writes.
                item.Normalization = *(pBlock + *nSizeOut) > 0;
                *nSizeOut += 1;
                // This count decides how many 12-byte entries are read for this channel before the
                // next channel begins.
                ushort integrationCount = *((ushort*)(pBlock + *nSizeOut));
                *nSizeOut += 2;
                for (int entry = 0; entry < integrationCount; entry++)
                {
                    // The three values passed to the constructor are replaced by the fields read
                    // below.
                    Integration integration = new Integration(0f, 0, 0f);
                    integration.Time = *((float*)(pBlock + *nSizeOut));
                    *nSizeOut += 4;
                    integration.FunctionTyp = *((int*)(pBlock + *nSizeOut));
                    *nSizeOut += 4;
                    integration.Value = *((float*)(pBlock + *nSizeOut));
                    *nSizeOut += 4;
                    // Entries are appended in block order, so the list ends up in the order they
                    // were written.
                    item.Integration.Add(integration);
                }
                // Channels are added in block order, giving the result the same channel order as
                // the list that was saved.
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Reads the two floats of the DAD block in the order they were written, RangeMin then
        /// RangeMax, and leaves *nSizeOut at 8, the block's fixed length.
        /// </summary>
        private unsafe DADConfiguration GetDADConfigData(byte* pBlock, int* nSizeOut)
        {
            float value;
            DADConfiguration config = new DADConfiguration();
            *nSizeOut = 0;
            value = *((float*)pBlock);
            *nSizeOut = 4;
            config.RangeMin = value;
            value = *((float*)(pBlock + 4));
            *nSizeOut = 8;
            config.RangeMax = value;
            return config;
        }


        /// <summary>
        /// Add Line to to a sample table if the actual sample table is not filled sequential
        /// </summary>
        private void AddSampleLineToSampleTable(SampleTableLine line, List<SampleTableLine> Table)
        {
            // Treats Vial_Injection as a 1-based position, so a value already inside the table
            // overwrites that slot. Example: with 4 lines, Vial_Injection 3 replaces Table[2]. A
            // value of zero or less gives a negative index, which List indexing rejects with
            // ArgumentOutOfRangeException.
            if (line.Vial_Injection - 1 < Table.Count)
            {
                Table[line.Vial_Injection - 1] = line;
            }
            else
            {
                if (line.Vial_Injection - 1 >= Table.Count)
                {
                    // Pads the table with default lines until the target slot exists. Example:
                    // with 2 lines and Vial_Injection 5, lines numbered 3, 4 and 5 are added,
                    // Count becomes 5, and the loop stops.
                    do
                    {
                        Table.Add(new SampleTableLine());
                        // Right after the Add, Table.Count equals the new line's 1-based position,
                        // so each padding line gets its own number.
                        Table[Table.Count - 1].Vial_Injection = Table.Count;

                    } while (line.Vial_Injection - 1 >= Table.Count);
                }

                // Replaces the padding line made for this position, so the caller's line ends up
                // at index Vial_Injection − 1 and every earlier slot holds a line numbered for its
                // position.
                Table[line.Vial_Injection - 1] = line;
            }
        }
    }
}
