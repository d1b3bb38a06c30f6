using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace SolbeVo.Method
{
    /// <summary>
    /// Save and Load of the method object: the blocks that the Get…Block methods build, each framed as a ushort
    /// block id, an int size and the block's bytes, in one container object (METHOD, or the type given).
    /// </summary>
    public unsafe partial class MethodContainer
    {
        const ushort BLOCK_TOP = 1, BLOCK_INFO = 2, BLOCK_CHANNELS = 3, BLOCK_DAD = 4, BLOCK_AUTOSAMPLER = 5,
            BLOCK_SAMPLETABLE = 6, BLOCK_DOCUMENTATION = 7, BLOCK_CALCULATION = 8, BLOCK_CALCULATION_V2 = 9, BLOCK_LCPROCEDURE = 10;

        /// <summary>Writes the method as object typ of the file (replacing the newest one of that type); 0 on success.</summary>
        public int Save(string Filename, [MarshalAs(UnmanagedType.U1)] bool CreateNewFile, string Username, int typ)
        {
            if (CreateNewFile && FileIOWrapped.NewCStarFile(Filename) == 2)
                return 2;
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            int nSize;
            AppendBlock(writer, BLOCK_TOP, GetTopDataBlock(&nSize), nSize);
            AppendBlock(writer, BLOCK_INFO, GetInformationBlock(&nSize), nSize);
            AppendBlock(writer, BLOCK_CHANNELS, GetChannelConfigurationBlock(&nSize), nSize);
            AppendBlock(writer, BLOCK_DAD, GetDADConfigurationBlock(&nSize), nSize);
            AppendBlock(writer, BLOCK_AUTOSAMPLER, GetAutosamplerBlock(&nSize), nSize);
            AppendBlock(writer, BLOCK_SAMPLETABLE, GetSampleTableBlock(&nSize), nSize);
            AppendBlock(writer, BLOCK_DOCUMENTATION, GetDocumentationBlock(&nSize), nSize);
            AppendBlock(writer, BLOCK_CALCULATION_V2, GetCalculationBlockV2(&nSize), nSize);
            writer.Write(BLOCK_LCPROCEDURE);
            long sizeAt = stream.Position;
            writer.Write(0);
            List<LCProcedure> lines = this.LCPrud.FindAll(l => l.IsLineUsed);
            writer.Write((short)lines.Count);
            foreach (LCProcedure line in lines)
            {
                writer.Write(line.Time);
                writer.Write(line.FunctionType);
                writer.Write((ushort)(line.Value == null ? 0 : line.Value.Count));
                if (line.Value != null)
                    foreach (float value in line.Value)
                        writer.Write(value);
            }
            stream.Position = sizeAt;
            writer.Write((int)(stream.Length - sizeAt - 4));
            byte[] data = stream.ToArray();

            List<FileIOWrapped.cstar_history_entry_wr> history = FileIOWrapped.History(Filename, typ);
            bool saved = history.Count > 0
                ? FileIOWrapped.Replace(Filename, (uint)typ, (int)history[0].unPos, data, (uint)data.Length)
                : FileIOWrapped.SaveCStarData(Filename, data, (uint)typ, 0, Username, "", 0);
            return saved ? 0 : 1;
        }

        private static void AppendBlock(BinaryWriter writer, ushort id, byte* block, int nSize)
        {
            byte[] bytes = new byte[nSize];
            Marshal.Copy((IntPtr)block, bytes, 0, nSize);
            global::Module1.gt(block);
            writer.Write(id);
            writer.Write(nSize);
            writer.Write(bytes);
        }

        /// <summary>Reads the newest object typ of the file into this method; 0 on success, 1 when there is none, 3 when it is malformed.</summary>
        public int Load(string Filename, int typ)
        {
            List<FileIOWrapped.cstar_history_entry_wr> history = FileIOWrapped.History(Filename, typ);
            byte[] data = null;
            ValueType affiliation = null;
            int nSize = 0;
            if (history.Count == 0 || !FileIOWrapped.LoadCStarData(Filename, (uint)typ, (int)history[0].unPos, ref data, ref affiliation, ref nSize))
                return 1;
            try
            {
                fixed (byte* pData = data)
                {
                    int position = 0;
                    while (position + 6 <= data.Length)
                    {
                        ushort id = *(ushort*)(pData + position);
                        int blockSize = *(int*)(pData + position + 2);
                        byte* block = pData + position + 6;
                        position += 6 + blockSize;
                        if (blockSize < 0 || position > data.Length)
                            return 3;
                        int offset = 0;
                        if (id == BLOCK_TOP)
                        {
                            this.Calibration = *block;
                            offset = 1;
                            this.BaseMethod = global::Module1.ReadString(block, ref offset);
                        }
                        else if (id == BLOCK_INFO)
                            ReadInformationBlock(block);
                        else if (id == BLOCK_CHANNELS)
                            this.ChannelConfig = GetChannelConfiguration(block, &offset);
                        else if (id == BLOCK_DAD)
                            this.DADConfig = GetDADConfigData(block, &offset);
                        else if (id == BLOCK_AUTOSAMPLER)
                            ReadAutosamplerBlock(block);
                        else if (id == BLOCK_SAMPLETABLE)
                            ReadSampleTableBlock(block);
                        else if (id == BLOCK_DOCUMENTATION)
                            ReadDocumentationBlock(block);
                        else if (id == BLOCK_CALCULATION || id == BLOCK_CALCULATION_V2)
                            ReadCalculationBlock(block, id == BLOCK_CALCULATION_V2);
                        else if (id == BLOCK_LCPROCEDURE)
                            ReadLCProcedureBlock(block);
                    }
                    if (position != data.Length)
                        return 3;
                }
            }
            catch (Exception)
            {
                return 3;
            }
            return 0;
        }

        private void ReadInformationBlock(byte* block)
        {
            this.Info.ASFlag = block[0] != 0;
            this.Info.LCFlag = block[1] != 0;
            this.Info.UseCostumFileName = block[2] != 0;
            this.Info.DisplayFilenameDate = block[3] != 0;
            this.Info.DisplayFilenameAuthor = block[4] != 0;
            this.Info.DisplayFilenameTime = block[5] != 0;
            this.Info.DisplayFilenameSampleID = block[6] != 0;
            this.Info.DisplayFilenameMethodFile = block[7] != 0;
            this.Info.DisplayFilenameAutoInc = block[8] != 0;
            this.Info.DisplayFilenameASLineNo = block[9] != 0;
            int offset = 10;
            this.Info.Author = global::Module1.ReadString(block, ref offset);
            this.Info.DateTime = global::Module1.ReadString(block, ref offset);
            this.Info.Notes = global::Module1.ReadString(block, ref offset);
            this.Info.ReportFile = global::Module1.ReadString(block, ref offset);
            this.Info.UserdefinedName = global::Module1.ReadString(block, ref offset);
        }

        private void ReadAutosamplerBlock(byte* block)
        {
            this.AutosamplerTable = new List<AutosamplerLine>();
            short count = *(short*)block;
            int offset = 2;
            for (int i = 0; i < count; i++)
            {
                AutosamplerLine line = new AutosamplerLine();
                line.FirstVial = *(int*)(block + offset);
                line.LastVial = *(int*)(block + offset + 4);
                line.Injections = *(int*)(block + offset + 8);
                line.Volume = *(int*)(block + offset + 12);
                line.RunTime = *(float*)(block + offset + 16);
                line.Calibration = block[offset + 20];
                offset += 21;
                line.ReportFile = global::Module1.ReadString(block, ref offset);
                line.IsLineUsed = true;
                this.AutosamplerTable.Add(line);
            }
        }

        private void ReadSampleTableBlock(byte* block)
        {
            this.SampleTable = new List<SampleTableLine>();
            short count = *(short*)block;
            int offset = 2;
            for (int i = 0; i < count; i++)
            {
                SampleTableLine line = new SampleTableLine();
                line.Vial_Injection = *(int*)(block + offset);
                offset += 4;
                line.SampleID = global::Module1.ReadString(block, ref offset);
                line.Factor = *(float*)(block + offset);
                line.Weight = *(float*)(block + offset + 4);
                line.intStd = *(float*)(block + offset + 8);
                line.Level = *(int*)(block + offset + 12);
                offset += 16;
                line.Info = global::Module1.ReadString(block, ref offset);
                line.IsLineUsed = true;
                AddSampleLineToSampleTable(line, this.SampleTable);
            }
        }

        private void ReadDocumentationBlock(byte* block)
        {
            this.DocumentTable = new List<DocumentGroup>();
            short count = *(short*)block;
            int offset = 2;
            for (int i = 0; i < count; i++)
            {
                DocumentGroup group = new DocumentGroup();
                group.GroupName = global::Module1.ReadString(block, ref offset);
                ushort entries = *(ushort*)(block + offset);
                offset += 2;
                for (int e = 0; e < entries; e++)
                {
                    DocumentEntry entry = new DocumentEntry();
                    entry.name = global::Module1.ReadString(block, ref offset);
                    entry.value = global::Module1.ReadString(block, ref offset);
                    group.GroupEntrys.Add(entry);
                }
                this.DocumentTable.Add(group);
            }
        }

        private static List<float> ReadFloats(byte* block, ref int offset)
        {
            List<float> values = new List<float>();
            ushort count = *(ushort*)(block + offset);
            offset += 2;
            for (int i = 0; i < count; i++, offset += 4)
                values.Add(*(float*)(block + offset));
            return values;
        }

        /// <summary>Reads GetCalculationBlock (V1) or GetCalculationBlockV2, which adds set value and deviations to each peak.</summary>
        private void ReadCalculationBlock(byte* block, bool bV2)
        {
            this.Calc = new List<Calculation>();
            short count = *(short*)block;
            int offset = 2;
            for (int i = 0; i < count; i++)
            {
                Calculation calc = new Calculation();
                calc.CalcBase = *(int*)(block + offset);
                calc.CalcMethod = *(int*)(block + offset + 4);
                calc.MinumumAreaHeight = *(float*)(block + offset + 8);
                offset += 12;
                calc.CalculationUnits = global::Module1.ReadString(block, ref offset);
                calc.NumOfConcLevels = *(int*)(block + offset);
                calc.RelativeWindowUpate = block[offset + 4] != 0;
                calc.ColumnLength = *(float*)(block + offset + 5);
                calc.DeadTime = *(float*)(block + offset + 9);
                short peaks = *(short*)(block + offset + 13);
                offset += 15;
                for (int p = 0; p < peaks; p++)
                {
                    CalculationPeakTableLine line = new CalculationPeakTableLine();
                    line.timeStart = *(float*)(block + offset);
                    line.timeEnd = *(float*)(block + offset + 4);
                    offset += 8;
                    if (bV2)
                    {
                        line.setValue = *(float*)(block + offset);
                        line.negDeviation = *(float*)(block + offset + 4);
                        line.posDeviation = *(float*)(block + offset + 8);
                        offset += 12;
                    }
                    line.amount = ReadFloats(block, ref offset);
                    line.response = ReadFloats(block, ref offset);
                    line.area0 = *(float*)(block + offset);
                    offset += 4;
                    line.Peakname = global::Module1.ReadString(block, ref offset);
                    line.Code = global::Module1.ReadString(block, ref offset);
                    bool hasCalibData = block[offset] != 0;
                    offset++;
                    if (hasCalibData)
                    {
                        ushort files = *(ushort*)(block + offset);
                        offset += 2;
                        CalculationPeakTableLineMultiCalibData calib = new CalculationPeakTableLineMultiCalibData(files);
                        for (int f = 0; f < files; f++)
                            calib.FileName[f] = global::Module1.ReadString(block, ref offset);
                        for (int f = 0; f < files; f++, offset += 4)
                            calib.Amount[f] = *(float*)(block + offset);
                        for (int f = 0; f < files; f++, offset += 4)
                            calib.AreaHight[f] = *(float*)(block + offset);
                        for (int f = 0; f < files; f++, offset += 4)
                            calib.RetTime[f] = *(float*)(block + offset);
                        for (int f = 0; f < files; f++, offset++)
                            calib.UsedFilesForCalc[f] = block[offset] != 0;
                        calib.C0 = *(float*)(block + offset);
                        calib.C1 = *(float*)(block + offset + 4);
                        calib.C2 = *(float*)(block + offset + 8);
                        offset += 12;
                        line.CalibPeakResults = calib;
                    }
                    line.IsLineUsed = true;
                    calc.PeakTable.Add(line);
                }
                this.Calc.Add(calc);
            }
        }

        private void ReadLCProcedureBlock(byte* block)
        {
            this.LCPrud = new List<LCProcedure>();
            short count = *(short*)block;
            int offset = 2;
            for (int i = 0; i < count; i++)
            {
                LCProcedure line = new LCProcedure();
                line.Time = *(float*)(block + offset);
                line.FunctionType = *(int*)(block + offset + 4);
                offset += 8;
                line.Value = ReadFloats(block, ref offset);
                line.IsLineUsed = true;
                this.LCPrud.Add(line);
            }
        }
    }
}
