/*
 * Keeps a method's change history as an XML document whose root element is "MethodHistory", and
 * stores it in a file as record type 15 through FileIOWrapped. Callers add entries to the
 * document: a diff of two MethodContainer objects, comments, export marks, signatures,
 * calibrations and a clean-up marker. Each entry is a child element of the root with a tick
 * timestamp "t" and usually a user "u"; Save then writes it out, and Load replaces the in-memory
 * document with the stored one. GetMethodChanges compares the two containers into a list of
 * TemporaryChange records, which ApendMethodChanged turns into "ci" elements, and Changed reuses
 * the same comparison as a yes/no test. ApendCalibration is a static load, append and save round
 * trip on one file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;

namespace SolbeVo.Method
{
    public class MethodAuditTrail
    {
        /// <summary>
        /// One detected difference: the action, the values written as p1, p2, … attributes in list
        /// order, and an index written as the "c" attribute only when it is 0 or more.
        /// </summary>
        private class TemporaryChange
        {
            public MethodAktion Aktion;
            public List<object> Parameter;
            /// <summary>
            /// -1 means the entry has no channel or calculation index, and ApendMethodChanged then
            /// leaves out the "c" attribute; for calculation and peak-table entries this field
            /// holds the calculation index.
            /// </summary>
            public int nChannelIndex;

            /// <summary>
            /// Leaves Parameter empty. A second argument of type int binds to this overload rather
            /// than to the (aktion, object) one, so calls such as new
            /// TemporaryChange(IntegrationParameterChanged, i) land here and yield an entry with
            /// only "a" and "c".
            /// </summary>
            public TemporaryChange(MethodAktion aktion, int nChannelIndex)
            {
                Aktion = aktion;
                Parameter = new List<object>();
                this.nChannelIndex = nChannelIndex;
            }
            /// <summary>
            /// Used for amount changes, where the three values are the peak name, the level index
            /// and the new amount, becoming p1, p2 and p3.
            /// </summary>
            public TemporaryChange(MethodAktion aktion, object parameter, object parameter2, object parameter3, int nChannelIndex)
            {
                Aktion = aktion;
                Parameter = new List<object>();
                Parameter.Add(parameter);
                Parameter.Add(parameter2);
                Parameter.Add(parameter3);
                this.nChannelIndex = nChannelIndex;
            }
            public TemporaryChange(MethodAktion aktion, object parameter, object parameter2, int nChannelIndex)
            {
                Aktion = aktion;
                Parameter = new List<object>();
                Parameter.Add(parameter);
                Parameter.Add(parameter2);
                this.nChannelIndex = nChannelIndex;
            }
            public TemporaryChange(MethodAktion aktion, object parameter, int nChannelIndex)
            {
                Aktion = aktion;
                Parameter = new List<object>();
                Parameter.Add(parameter);
                this.nChannelIndex = nChannelIndex;
            }
            /// <summary>
            /// Fixes the index at -1. It serves method-wide settings and time-table rows; the
            /// time-table code appends more values to Parameter after construction.
            /// </summary>
            public TemporaryChange(MethodAktion aktion, object parameter)
            {
                Aktion = aktion;
                Parameter = new List<object>();
                Parameter.Add(parameter);
                this.nChannelIndex = -1;
            }
        }

        /// <summary>
        /// Each member's integer value is stored as the "a" attribute, so saved histories depend on
        /// these numbers staying fixed. The hundreds group them: 0–14 method info, 100–110 channel
        /// settings, 200s time-table rows, and 300s calculation and peak-table settings, matching
        /// the order in which GetMethodChanges checks them.
        /// </summary>
        public enum MethodAktion
        {
            AuthorChanged = 0,
            NotesChanged = 1,
            AutosamplerUseChanged = 2,
            TimeTableUseChanged = 3,
            ReportFileChanged = 4,
            ResultNameUseChanged = 6,
            ResultNameChanged = 7,
            ResultDateChanged = 8,
            ResultAuthorChanged = 9,
            ResultTimeChanged = 10,
            ResultSampleIDChanged = 11,
            ResultMethodNameChanged = 12,
            ResultAutoIncrementChanged = 13,
            ResultAutosamplerRowChanged = 14,
            RuntimeChanged = 100,
            SliceWidthChanged = 101,
            ChannelTypChanged = 102,
            NormalizationChanged = 103,
            DelayChanged = 104,
            MinIntensityChanged = 105,
            MaxIntensityChanged = 106,
            WaveLengthChanged = 107,
            ResoulutionChanged = 108,
            IntegrationParameterChanged = 110,
            TimeTableRowAdd = 200,
            TimeTableRowDelete = 201,
            TimeTableRowChange = 202,
            CalculationBaseChanged = 300,
            CalculationMethodChanged = 301,
            ColumnLengthChanged = 302,
            ColumnDeadtimeChanged = 303,
            MinimalAreaHightChanged = 304,
            CalculationUnitChanged = 305,
            ConcentrationLevelChanged = 306,
            PeakWindowsMove = 307,
            PeakTableRowAdd = 308,
            PeakTableRowDeleted = 309,
            PeakTableRowStartChanged = 310,
            PeakTableRowEndChanged = 311,
            PeakTableRowAmountInStdChanged = 312,
            PeakTableRowResponseChanged = 313,
            PeakTableRowAreaChanged = 314,
            PeakTableRowCodeChanged = 315,
            PeakTableRowSetValueChanged = 316,
            PeakTableRowNegDeviationChanged = 317,
            PeakTableRowPosDeviationChanged = 318
        }
        /// <summary>
        /// Selects the element name ApendPartSignum writes: "sg", "spt" or "stt".
        /// </summary>
        public enum SignumPart
        {
            General = 0,
            PeakTable = 1,
            TimeTable = 2
        }

        /// <summary>
        /// Every entry is a direct child of the single root element "MethodHistory"; CleanUp and
        /// ApendMethodChanged rely on that flat layout.
        /// </summary>
        private XmlDocument _AuditTrail;

        public MethodAuditTrail()
        {
            _AuditTrail = new XmlDocument();
            // A new history starts with a "created" element carrying the construction time;
            // CleanUp never removes it.
            XmlNode Root = _AuditTrail.AppendChild(_AuditTrail.CreateElement("MethodHistory"));
            Root.AppendChild(_AuditTrail.CreateElement("created")).Attributes.Append(_AuditTrail.CreateAttribute("t")).InnerText = DateTime.Now.Ticks.ToString();
        }
        /// <summary>
        /// Reads the file's stored history. Only the first entry returned by FileIOWrapped.History
        /// for record type 15 is loaded. An empty list throws NoAuditTrailAvailable, which
        /// ApendCalibration catches to start a fresh history.
        /// </summary>
        public void Load(string FileName)
        {
            byte[] Data = null;

            FileIOWrapped.CheckCStarFile(FileName, FileAccess.Read);
            List<FileIOWrapped.cstar_history_entry_wr> List = FileIOWrapped.History(FileName, 15);
            if (List.Count == 0)
                throw new NoAuditTrailAvailable();
            ValueType Header = null;
            int pnSizeOfData = 0;

            // Data, Header and the size are filled by reference; only Data is parsed below.
            if (!FileIOWrapped.LoadCStarData(FileName, 15, (int)List[0].unPos, ref Data, ref Header, ref pnSizeOfData))
                throw new Exception("Load Failed");

            MemoryStream Stream = new MemoryStream(Data);
            // The loaded XML replaces the whole in-memory history, including the "created" element
            // made by the constructor.
            _AuditTrail.RemoveAll();
            _AuditTrail.Load(Stream);
        }
        /// <summary>
        /// Serialises the whole document and stores it as record type 15. If the file already has
        /// such a record, the first one is replaced in place, so repeated saves keep one history
        /// record. Otherwise a new record is written and tagged with UserName.
        /// </summary>
        public void Save(string FileName, string UserName)
        {
            int reval = FileIOWrapped.NewCStarFile(FileName);
            // When NewCStarFile returns 2 nothing is written and no error is raised.
            if (reval == 2)
                return;

            FileIOWrapped.CheckCStarFile(FileName, FileAccess.ReadWrite);
            List<FileIOWrapped.cstar_history_entry_wr> list = FileIOWrapped.History(FileName, 15);

            byte[] arrData;
            MemoryStream Stream = new MemoryStream();
            // These bytes are exactly what Load later parses back.
            _AuditTrail.Save(Stream);
            arrData = Stream.ToArray();

            if (list.Count > 0)
            {
                if (!FileIOWrapped.Replace(FileName, 15, (int)list[0].unPos, arrData, (uint)arrData.Length))
                    throw new Exception("Save failed");
            }
            else
            {
                if (!FileIOWrapped.SaveCStarData(FileName, arrData, 15, 0, UserName, "", 0))
                    throw new Exception("Save failed");
            }
        }

        /// <summary>
        /// Adds one "cr" entry per call, with one "ci" child for each difference between Original
        /// and Changed. When there is no difference, or either container is null, nothing is added.
        /// </summary>
        public void ApendMethodChanged(MethodContainer Original, MethodContainer Changed, string UserName)
        {
            List<TemporaryChange> Parameter = GetMethodChanges(Original, Changed, UserName);

            if (Parameter.Count > 0)
            {
                // The name is resolved from the document node, so this finds the root only when it
                // is named MethodHistory. XmlDocument accepts a single root element, so the
                // AppendChild fallback can only succeed on an empty document.
                XmlNode Node = _AuditTrail.SelectSingleNode("MethodHistory");
                if (Node == null)
                {
                    Node = _AuditTrail.AppendChild(_AuditTrail.CreateElement("MethodHistory"));
                    if (Node == null)
                        return;
                }
                XmlNode EntryNode = _AuditTrail.CreateElement("cr");
                EntryNode.Attributes.Append(_AuditTrail.CreateAttribute("t")).InnerText = DateTime.Now.Ticks.ToString();
                EntryNode.Attributes.Append(_AuditTrail.CreateAttribute("u")).InnerText = UserName;

                for (int i = 0; i < Parameter.Count; i++)
                {
                    XmlNode SubNode = _AuditTrail.CreateElement("ci");
                    // "a" holds the numeric action, for example 307 for PeakWindowsMove.
                    SubNode.Attributes.Append(_AuditTrail.CreateAttribute("a")).InnerText = ((int)Parameter[i].Aktion).ToString();
                    // Values are written with ToString, which formats numbers in the current
                    // culture. For an amount change this gives p1 = peak name, p2 = level index
                    // and p3 = new amount.
                    for (int j = 0; j < Parameter[i].Parameter.Count; j++)
                        SubNode.Attributes.Append(_AuditTrail.CreateAttribute("p" + (j + 1).ToString())).InnerText = Parameter[i].Parameter[j].ToString();
                    if (Parameter[i].nChannelIndex >= 0)
                        SubNode.Attributes.Append(_AuditTrail.CreateAttribute("c")).InnerText = Parameter[i].nChannelIndex.ToString();
                    // Integration changes carry no values in Parameter. Instead the whole
                    // integration table of the changed channel is written as "i" children (p1
                    // Time, p2 FunctionTyp, p3 Value), so the entry shows the new table rather
                    // than the single edits. The lookup uses nChannelIndex, which GetMethodChanges
                    // only sets for channels present in both containers.
                    if (Parameter[i].Aktion == MethodAktion.IntegrationParameterChanged)
                    {
                        for (int j = 0; j < Changed.ChannelConfig[Parameter[i].nChannelIndex].Integration.Count; j++)
                        {
                            XmlNode Integration = _AuditTrail.CreateElement("i");
                            Integration.Attributes.Append(_AuditTrail.CreateAttribute("p" + "1")).InnerText = Changed.ChannelConfig[Parameter[i].nChannelIndex].Integration[j].Time.ToString();
                            Integration.Attributes.Append(_AuditTrail.CreateAttribute("p" + "2")).InnerText = Changed.ChannelConfig[Parameter[i].nChannelIndex].Integration[j].FunctionTyp.ToString();
                            Integration.Attributes.Append(_AuditTrail.CreateAttribute("p" + "3")).InnerText = Changed.ChannelConfig[Parameter[i].nChannelIndex].Integration[j].Value.ToString();
                            SubNode.AppendChild(Integration);
                        }
                    }
                    EntryNode.AppendChild(SubNode);
                }
                // Entries are appended at the end, so document order is the order in which the
                // entries were added.
                Node.AppendChild(EntryNode);
            }
        }

        /// <summary>
        /// Compares the containers field by field and returns the differences in a fixed order:
        /// method info, per-channel settings, run time and slice width, time table, then
        /// per-calculation settings and peak tables. Each recorded value is the new value from
        /// Changed, except deletions, which carry data of the original row. A null container gives
        /// an empty list.
        /// </summary>
        private static List<TemporaryChange> GetMethodChanges(MethodContainer Original, MethodContainer Changed, string UserName)
        {
            List<TemporaryChange> Parameter = new List<TemporaryChange>();
            if (Original == null || Changed == null)
                return Parameter;
            if (Original.Info.Author != Changed.Info.Author)
                Parameter.Add(new TemporaryChange(MethodAktion.AuthorChanged, Changed.Info.Author));
            if (Original.Info.Notes != Changed.Info.Notes)
                Parameter.Add(new TemporaryChange(MethodAktion.NotesChanged, Changed.Info.Notes));
            // Each flag is recorded as its new boolean value.
            bool bTmp = Changed.Info.ASFlag;
            if (Original.Info.ASFlag != bTmp)
                Parameter.Add(new TemporaryChange(MethodAktion.AutosamplerUseChanged, bTmp));
            bTmp = Changed.Info.LCFlag;
            if (Original.Info.LCFlag != bTmp)
                Parameter.Add(new TemporaryChange(MethodAktion.TimeTableUseChanged, bTmp));
            if (Original.Info.ReportFile != Changed.Info.ReportFile)
                Parameter.Add(new TemporaryChange(MethodAktion.ReportFileChanged, Changed.Info.ReportFile));
            bTmp = Changed.Info.UseCostumFileName;
            if (Original.Info.UseCostumFileName != bTmp)
                Parameter.Add(new TemporaryChange(MethodAktion.ResultNameUseChanged, bTmp));
            if (Original.Info.UserdefinedName != Changed.Info.UserdefinedName)
                Parameter.Add(new TemporaryChange(MethodAktion.ResultNameChanged, Changed.Info.UserdefinedName));
            bTmp = Changed.Info.DisplayFilenameDate;
            if (Original.Info.DisplayFilenameDate != bTmp)
                Parameter.Add(new TemporaryChange(MethodAktion.ResultDateChanged, bTmp));
            bTmp = Changed.Info.DisplayFilenameAuthor;
            if (Original.Info.DisplayFilenameAuthor != bTmp)
                Parameter.Add(new TemporaryChange(MethodAktion.ResultAuthorChanged, bTmp));
            bTmp = Changed.Info.DisplayFilenameTime;
            if (Original.Info.DisplayFilenameTime != bTmp)
                Parameter.Add(new TemporaryChange(MethodAktion.ResultTimeChanged, bTmp));
            bTmp = Changed.Info.DisplayFilenameSampleID;
            if (Original.Info.DisplayFilenameSampleID != bTmp)
                Parameter.Add(new TemporaryChange(MethodAktion.ResultSampleIDChanged, bTmp));
            bTmp = Changed.Info.DisplayFilenameMethodFile;
            if (Original.Info.DisplayFilenameMethodFile != bTmp)
                Parameter.Add(new TemporaryChange(MethodAktion.ResultMethodNameChanged, bTmp));
            bTmp = Changed.Info.DisplayFilenameAutoInc;
            if (Original.Info.DisplayFilenameAutoInc != bTmp)
                Parameter.Add(new TemporaryChange(MethodAktion.ResultAutoIncrementChanged, bTmp));
            bTmp = Changed.Info.DisplayFilenameASLineNo;
            if (Original.Info.DisplayFilenameASLineNo != bTmp)
                Parameter.Add(new TemporaryChange(MethodAktion.ResultAutosamplerRowChanged, bTmp));
            double ddTmp;
            // Only channels present in both containers are compared, so an added or removed
            // channel produces no entry.
            for (int i = 0; i < Math.Min(Original.ChannelConfig.Count, Changed.ChannelConfig.Count); i++)
            {
                if (Original.ChannelConfig[i].Type != Changed.ChannelConfig[i].Type)
                    Parameter.Add(new TemporaryChange(MethodAktion.ChannelTypChanged, Changed.ChannelConfig[i].Type, i));
                if (Original.ChannelConfig[i].Normalization != Changed.ChannelConfig[i].Normalization)
                    Parameter.Add(new TemporaryChange(MethodAktion.NormalizationChanged, Changed.ChannelConfig[i].Normalization, i));
                ddTmp = Original.ChannelConfig[i].DelayTime;
                if (ddTmp != Changed.ChannelConfig[i].DelayTime)
                    Parameter.Add(new TemporaryChange(MethodAktion.DelayChanged, Changed.ChannelConfig[i].DelayTime, i));
                ddTmp = Original.ChannelConfig[i].MinIntensity;
                if (ddTmp != Changed.ChannelConfig[i].MinIntensity)
                    Parameter.Add(new TemporaryChange(MethodAktion.MinIntensityChanged, Changed.ChannelConfig[i].MinIntensity, i));
                ddTmp = Original.ChannelConfig[i].MaxIntensity;
                if (ddTmp != Changed.ChannelConfig[i].MaxIntensity)
                    Parameter.Add(new TemporaryChange(MethodAktion.MaxIntensityChanged, Changed.ChannelConfig[i].MaxIntensity, i));
                if (Original.ChannelConfig[i].Wave != Changed.ChannelConfig[i].Wave)
                    Parameter.Add(new TemporaryChange(MethodAktion.WaveLengthChanged, Changed.ChannelConfig[i].Wave, i));
                ddTmp = Original.ChannelConfig[i].Resulotion;
                if (ddTmp != Changed.ChannelConfig[i].Resulotion)
                    Parameter.Add(new TemporaryChange(MethodAktion.ResoulutionChanged, Changed.ChannelConfig[i].Resulotion, i));
                // A count mismatch, or the first differing row, gives a single
                // IntegrationParameterChanged for the channel; the break stops further entries.
                // Example: rows differing at j = 0 and j = 2 give one entry.
                if (Original.ChannelConfig[i].Integration.Count != Changed.ChannelConfig[i].Integration.Count)
                    Parameter.Add(new TemporaryChange(MethodAktion.IntegrationParameterChanged, i));
                else
                {
                    for (int j = 0; j < Original.ChannelConfig[i].Integration.Count; j++)
                    {
                        if ((Original.ChannelConfig[i].Integration[j].Time != Changed.ChannelConfig[i].Integration[j].Time) | (Original.ChannelConfig[i].Integration[j].FunctionTyp != Changed.ChannelConfig[i].Integration[j].FunctionTyp) | (Original.ChannelConfig[i].Integration[j].Value != Changed.ChannelConfig[i].Integration[j].Value))
                        {
                            Parameter.Add(new TemporaryChange(MethodAktion.IntegrationParameterChanged, i));
                            break;
                        }
                    }
                }
            }
            // Run time and slice width are read from channel 0 only and recorded without "c". Both
            // containers need at least one channel here, otherwise the indexing throws, which
            // Changed reports as true.
            ddTmp = Original.ChannelConfig[0].RunTime;
            if (ddTmp != Changed.ChannelConfig[0].RunTime)
                Parameter.Add(new TemporaryChange(MethodAktion.RuntimeChanged, Changed.ChannelConfig[0].RunTime));
            if (Original.ChannelConfig[0].SliceWidth != Changed.ChannelConfig[0].SliceWidth)
                Parameter.Add(new TemporaryChange(MethodAktion.SliceWidthChanged, Changed.ChannelConfig[0].SliceWidth));
            // Original time-table rows are matched by Time and FunctionType together. An unmatched
            // row becomes TimeTableRowDelete with p1 = Time, p2 = FunctionType, then its values in
            // order.
            for (int i = 0; i < Original.LCPrud.Count; i++)
            {
                int t = 0;
                for (; t < Changed.LCPrud.Count; t++)
                {
                    if ((Original.LCPrud[i].Time == Changed.LCPrud[t].Time) && (Original.LCPrud[i].FunctionType == Changed.LCPrud[t].FunctionType))
                        break;
                }
                if (t == Changed.LCPrud.Count)
                {
                    Parameter.Add(new TemporaryChange(MethodAktion.TimeTableRowDelete, Original.LCPrud[i].Time));
                    Parameter[Parameter.Count - 1].Parameter.Add(Original.LCPrud[i].FunctionType);
                    for (int j = 0; j < Original.LCPrud[i].Value.Count; j++)
                    {
                        Parameter[Parameter.Count - 1].Parameter.Add(Original.LCPrud[i].Value[j]);
                    }
                    continue;
                }
                // A matched row with a different number of values is reported as
                // TimeTableRowChange carrying the changed row's time, type and full value list.
                if ((Original.LCPrud[i].FunctionType != Changed.LCPrud[t].FunctionType) || (Original.LCPrud[i].Value.Count != Changed.LCPrud[t].Value.Count))
                {
                    Parameter.Add(new TemporaryChange(MethodAktion.TimeTableRowChange, Changed.LCPrud[t].Time));
                    Parameter[Parameter.Count - 1].Parameter.Add(Changed.LCPrud[t].FunctionType);
                    for (int j = 0; j < Changed.LCPrud[t].Value.Count; j++)
                        Parameter[Parameter.Count - 1].Parameter.Add(Changed.LCPrud[t].Value[j]);
                    continue;
                }
                // Otherwise the first differing value reports the whole changed row once, and the
                // break prevents duplicates.
                for (int j = 0; j < Original.LCPrud[i].Value.Count; j++)
                {
                    Double tmp = Original.LCPrud[i].Value[j];
                    if (tmp != Changed.LCPrud[t].Value[j])
                    {
                        Parameter.Add(new TemporaryChange(MethodAktion.TimeTableRowChange, Changed.LCPrud[t].Time));
                        Parameter[Parameter.Count - 1].Parameter.Add(Changed.LCPrud[t].FunctionType);
                        for (int k = 0; k < Changed.LCPrud[t].Value.Count; k++)
                            Parameter[Parameter.Count - 1].Parameter.Add(Changed.LCPrud[t].Value[k]);
                        break;
                    }
                }
            }
            // Additions are found by Time alone. Example: a row at time 2 whose FunctionType goes
            // from A to B yields a Delete for the A row in the first pass but no Add here, because
            // time 2 still exists in Original.
            for(int i = 0; i < Changed.LCPrud.Count; i++)
            {
                int t = 0;
                for (; t < Original.LCPrud.Count; t++)
                {
                    if (Changed.LCPrud[i].Time == Original.LCPrud[t].Time)
                        break;
                }
                if (t == Original.LCPrud.Count)
                {
                    Parameter.Add(new TemporaryChange(MethodAktion.TimeTableRowAdd, Changed.LCPrud[i].Time));
                    Parameter[Parameter.Count - 1].Parameter.Add(Changed.LCPrud[i].FunctionType);
                    for (int j = 0; j < Changed.LCPrud[i].Value.Count; j++)
                        Parameter[Parameter.Count - 1].Parameter.Add(Changed.LCPrud[i].Value[j]);
                }
            }
            // Calculation blocks are compared pairwise up to the shorter count, and each entry
            // stores the block index i as "c".
            for (int i = 0; i < Math.Min(Original.Calc.Count, Changed.Calc.Count); i++)
            {
                if (Original.Calc[i].CalcBase != Changed.Calc[i].CalcBase)
                    Parameter.Add(new TemporaryChange(MethodAktion.CalculationBaseChanged, Changed.Calc[i].CalcBase, i));
                if (Original.Calc[i].CalcMethod != Changed.Calc[i].CalcMethod)
                    Parameter.Add(new TemporaryChange(MethodAktion.CalculationMethodChanged, Changed.Calc[i].CalcMethod, i));
                Double dd = Original.Calc[i].ColumnLength;
                if (dd != Changed.Calc[i].ColumnLength)
                    Parameter.Add(new TemporaryChange(MethodAktion.ColumnLengthChanged, Changed.Calc[i].ColumnLength, i));
                dd = Original.Calc[i].DeadTime;
                if (dd != Changed.Calc[i].DeadTime)
                    Parameter.Add(new TemporaryChange(MethodAktion.ColumnDeadtimeChanged, Changed.Calc[i].DeadTime, i));
                dd = Original.Calc[i].MinumumAreaHeight;
                if (dd != Changed.Calc[i].MinumumAreaHeight)
                    Parameter.Add(new TemporaryChange(MethodAktion.MinimalAreaHightChanged, Changed.Calc[i].MinumumAreaHeight, i));
                if (Original.Calc[i].CalculationUnits != Changed.Calc[i].CalculationUnits)
                    Parameter.Add(new TemporaryChange(MethodAktion.CalculationUnitChanged, Changed.Calc[i].CalculationUnits, i));
                if (Original.Calc[i].NumOfConcLevels != Changed.Calc[i].NumOfConcLevels)
                    Parameter.Add(new TemporaryChange(MethodAktion.ConcentrationLevelChanged, Changed.Calc[i].NumOfConcLevels, i));
                if (Original.Calc[i].RelativeWindowUpate != Changed.Calc[i].RelativeWindowUpate)
                    Parameter.Add(new TemporaryChange(MethodAktion.PeakWindowsMove, Changed.Calc[i].RelativeWindowUpate, i));
                // Only original rows with IsLineUsed are checked for changes or deletion, and rows
                // are matched by Peakname rather than by position.
                for (int j = 0; j < Original.Calc[i].PeakTable.Count; j++)
                {
                    if (Original.Calc[i].PeakTable[j].IsLineUsed)
                    {
                        // If the name occurs more than once in Changed, the row is skipped and
                        // produces neither a change nor a delete entry. Zero matches fall through
                        // to the deletion check below.
                        int nCounter = 0;
                        for (int m = 0; m < Changed.Calc[i].PeakTable.Count; m++)
                        {
                            if (Original.Calc[i].PeakTable[j].Peakname == Changed.Calc[i].PeakTable[m].Peakname)
                            {
                                nCounter++;
                                if (nCounter > 1)
                                    break;
                            }
                        }
                        if (nCounter > 1)
                            continue;
                        int k = 0;
                        for (; k < Changed.Calc[i].PeakTable.Count; k++)
                        {
                            if (Original.Calc[i].PeakTable[j].Peakname == Changed.Calc[i].PeakTable[k].Peakname)
                            {
                                // Each field change becomes its own entry with p1 = peak name and
                                // p2 = new value, so one edited row can produce several entries.
                                dd = Original.Calc[i].PeakTable[j].timeStart;
                                if (dd != Changed.Calc[i].PeakTable[k].timeStart)
                                    Parameter.Add(new TemporaryChange(MethodAktion.PeakTableRowStartChanged, Changed.Calc[i].PeakTable[k].Peakname, Changed.Calc[i].PeakTable[k].timeStart, i));
                                dd = Original.Calc[i].PeakTable[j].timeEnd;
                                if (dd != Changed.Calc[i].PeakTable[k].timeEnd)
                                    Parameter.Add(new TemporaryChange(MethodAktion.PeakTableRowEndChanged, Changed.Calc[i].PeakTable[k].Peakname, Changed.Calc[i].PeakTable[k].timeEnd, i));
                                dd = Original.Calc[i].PeakTable[j].setValue;
                                if (dd != Changed.Calc[i].PeakTable[k].setValue)
                                    Parameter.Add(new TemporaryChange(MethodAktion.PeakTableRowSetValueChanged, Changed.Calc[i].PeakTable[k].Peakname, Changed.Calc[i].PeakTable[k].setValue, i));
                                dd = Original.Calc[i].PeakTable[j].negDeviation;
                                if (dd != Changed.Calc[i].PeakTable[k].negDeviation)
                                    Parameter.Add(new TemporaryChange(MethodAktion.PeakTableRowNegDeviationChanged, Changed.Calc[i].PeakTable[k].Peakname, Changed.Calc[i].PeakTable[k].negDeviation, i));
                                dd = Original.Calc[i].PeakTable[j].posDeviation;
                                if (dd != Changed.Calc[i].PeakTable[k].posDeviation)
                                    Parameter.Add(new TemporaryChange(MethodAktion.PeakTableRowPosDeviationChanged, Changed.Calc[i].PeakTable[k].Peakname, Changed.Calc[i].PeakTable[k].posDeviation, i));
                                // Amounts are compared only for levels present in both rows.
                                // Example: 3 original levels and 2 changed levels compare l = 0
                                // and l = 1 only.
                                for (int l = 0; l < Math.Min(Original.Calc[i].PeakTable[j].amount.Count, Changed.Calc[i].PeakTable[k].amount.Count); l++)
                                {
                                    dd = Original.Calc[i].PeakTable[j].amount[l];
                                    if (dd != Changed.Calc[i].PeakTable[k].amount[l])
                                        Parameter.Add(new TemporaryChange(MethodAktion.PeakTableRowAmountInStdChanged, Changed.Calc[i].PeakTable[k].Peakname, l, Changed.Calc[i].PeakTable[k].amount[l], i));
                                }
                                // Only response[1] is compared, so both rows need at least two
                                // response elements.
                                dd = Original.Calc[i].PeakTable[j].response[1];
                                if (dd != Changed.Calc[i].PeakTable[k].response[1])
                                    Parameter.Add(new TemporaryChange(MethodAktion.PeakTableRowResponseChanged, Changed.Calc[i].PeakTable[k].Peakname, Changed.Calc[i].PeakTable[k].response[1], i));
                                dd = Original.Calc[i].PeakTable[j].area0;
                                if (dd != Changed.Calc[i].PeakTable[k].area0)
                                    Parameter.Add(new TemporaryChange(MethodAktion.PeakTableRowAreaChanged, Changed.Calc[i].PeakTable[k].Peakname, Changed.Calc[i].PeakTable[k].area0, i));
                                if (Original.Calc[i].PeakTable[j].Code != Changed.Calc[i].PeakTable[k].Code)
                                    Parameter.Add(new TemporaryChange(MethodAktion.PeakTableRowCodeChanged, Changed.Calc[i].PeakTable[k].Peakname, Changed.Calc[i].PeakTable[k].Code, i));
                                break;
                            }
                        }
                        // k reaches the count only when no row of Changed had this name.
                        if (k == Changed.Calc[i].PeakTable.Count)
                            Parameter.Add(new TemporaryChange(MethodAktion.PeakTableRowDeleted, Original.Calc[i].PeakTable[j].Peakname, i));
                    }
                }
                // Additions are rows of Changed whose name does not occur in Original, whether or
                // not IsLineUsed is set. Rows with an empty name are ignored, so blank rows never
                // count as added.
                for (int j = 0; j < Changed.Calc[i].PeakTable.Count; j++)
                {
                    int k = 0;
                    for (; k < Original.Calc[i].PeakTable.Count; k++)
                    {
                        if (Changed.Calc[i].PeakTable[j].Peakname == Original.Calc[i].PeakTable[k].Peakname)
                            break;
                    }
                    if (k == Original.Calc[i].PeakTable.Count && Changed.Calc[i].PeakTable[j].Peakname != "")
                        Parameter.Add(new TemporaryChange(MethodAktion.PeakTableRowAdd, Changed.Calc[i].PeakTable[j].Peakname, i));
                }
            }
            return Parameter;
        }


        /// <summary>
        /// Adds a "comment" entry stamped with the caller's Time rather than the current time;
        /// CleanUp judges the entry by this value.
        /// </summary>
        public void ApendComment(string Text, string UserName, DateTime Time)
        {
            XmlNode Node = _AuditTrail.SelectSingleNode("MethodHistory");
            if (Node == null)
            {
                Node = _AuditTrail.AppendChild(_AuditTrail.CreateElement("MethodHistory"));
                if (Node == null)
                    return;
            }
            XmlNode NewComment = _AuditTrail.CreateElement("comment");
            NewComment.Attributes.Append(_AuditTrail.CreateAttribute("t")).InnerText =  Time.Ticks.ToString();
            NewComment.Attributes.Append(_AuditTrail.CreateAttribute("u")).InnerText = UserName;
            NewComment.Attributes.Append(_AuditTrail.CreateAttribute("txt")).InnerText = Text;
            Node.AppendChild(NewComment);

        }
        /// <summary>
        /// Stamps the comment with the current time.
        /// </summary>
        public void ApendComment(string Text, string UserName)
        {
            ApendComment(Text, UserName, DateTime.Now);
        }
        /// <summary>
        /// Adds an "extract" entry whose "f" attribute holds SourceFileName verbatim; the entry is
        /// stamped with the current time.
        /// </summary>
        public void ApendExportAuditTrailEntry(string SourceFileName, string UserName)
        {
            XmlNode Node = _AuditTrail.SelectSingleNode("MethodHistory");
            if (Node == null)
            {
                Node = _AuditTrail.AppendChild(_AuditTrail.CreateElement("MethodHistory"));
                if (Node == null)
                    return;
            }
            XmlNode NewExport = _AuditTrail.CreateElement("extract");
            NewExport.Attributes.Append(_AuditTrail.CreateAttribute("t")).InnerText = DateTime.Now.Ticks.ToString();
            NewExport.Attributes.Append(_AuditTrail.CreateAttribute("u")).InnerText = UserName;
            NewExport.Attributes.Append(_AuditTrail.CreateAttribute("f")).InnerText = SourceFileName;
            Node.AppendChild(NewExport);

        }
        /// <summary>
        /// Records a signature for a part of the method. SourceFileName is not written; Signum is
        /// stored verbatim in "sgnm".
        /// </summary>
        public void ApendPartSignum(string SourceFileName, SignumPart part, string UserName, string Signum)
        {
            XmlNode Node = _AuditTrail.SelectSingleNode("MethodHistory");
            if (Node == null)
            {
                Node = _AuditTrail.AppendChild(_AuditTrail.CreateElement("MethodHistory"));
                if (Node == null)
                    return;
            }
            XmlNode EntryNode;
            // Any value other than General or PeakTable, including TimeTable, produces "stt".
            if (part == SignumPart.General)
                EntryNode = _AuditTrail.CreateElement("sg");
            else if (part == SignumPart.PeakTable)
                EntryNode = _AuditTrail.CreateElement("spt");
            else
                EntryNode = _AuditTrail.CreateElement("stt");
            EntryNode.Attributes.Append(_AuditTrail.CreateAttribute("t")).InnerText = DateTime.Now.Ticks.ToString();
            EntryNode.Attributes.Append(_AuditTrail.CreateAttribute("u")).InnerText = UserName;
            EntryNode.Attributes.Append(_AuditTrail.CreateAttribute("sgnm")).InnerText = Signum;
            Node.AppendChild(EntryNode);
        }

        /// <summary>
        /// Static round trip: loads the history of FileName into a fresh instance, appends a
        /// "calib" entry and saves it back to the same file. If the file has no history record, the
        /// constructor's document with its "created" element is used, so this save starts a new
        /// history. Other load errors propagate to the caller.
        /// </summary>
        public static void ApendCalibration(string FileName, string UserName, byte CalibrationType, List<string> AffiliationFiles)
        {
            MethodAuditTrail AuditTrail = new MethodAuditTrail();
            XmlNode Root = null;
            try
            {
                AuditTrail.Load(FileName);
                Root = AuditTrail._AuditTrail.SelectSingleNode("MethodHistory");
            }
            catch (NoAuditTrailAvailable)
            {
                Root = AuditTrail._AuditTrail.SelectSingleNode("MethodHistory");
            }
            // The root is missing only when the stored XML has a differently named root element.
            if (Root == null)
                throw new Exception("No root not available");
            XmlNode Node = AuditTrail._AuditTrail.CreateElement("calib");
            Node.Attributes.Append(AuditTrail._AuditTrail.CreateAttribute("t")).InnerText = DateTime.Now.Ticks.ToString();
            Node.Attributes.Append(AuditTrail._AuditTrail.CreateAttribute("u")).InnerText = UserName;
            // The calibration type is written as its decimal byte value.
            Node.Attributes.Append(AuditTrail._AuditTrail.CreateAttribute("typ")).InnerText = CalibrationType.ToString();
            // Each affiliated file name becomes the text of an "aff" child, kept in list order.
            for (int i = 0; i < AffiliationFiles.Count; i++)
            {
                XmlNode AffNode = AuditTrail._AuditTrail.CreateElement("aff");
                AffNode.InnerText = AffiliationFiles[i];
                Node.AppendChild(AffNode);
            }
            Root.AppendChild(Node);
            // UserName is also passed to Save, which uses it only when it creates a new record.
            AuditTrail.Save(FileName, UserName);
        }

        /// <summary>
        /// Removes the entries made before the day of CleanTo, keeping the
        /// "created" entry, and records the clean-up as a "d" entry (p1 the cut-off, t the time, u the user).
        /// Returns the number of entries removed; Save writes the result.
        /// </summary>
        public int CleanUp(DateTime CleanTo, string UserName)
        {
            // If the root is missing, an empty MethodHistory is created so the "d" marker below
            // still has a parent.
            XmlNode Root = _AuditTrail.SelectSingleNode("MethodHistory");
            if (Root == null)
                Root = _AuditTrail.AppendChild(_AuditTrail.CreateElement("MethodHistory"));
            int nCount = 0;
            // The snapshot list is needed because ChildNodes is live; removing nodes while
            // enumerating it directly would skip the sibling after each removal.
            foreach (XmlNode Entry in Root.ChildNodes.Cast<XmlNode>().ToList())
            {
                // Non-element children such as text nodes have no attribute collection, and
                // entries without "t" cannot be dated, so both are kept.
                if (Entry.Name == "created" || Entry.Attributes == null || Entry.Attributes["t"] == null)
                    continue;
                // "t" holds DateTime.Ticks, and FromBinary of those ticks gives the same moment
                // with Unspecified kind, so only calendar dates are compared. Example: an entry
                // from earlier on CleanTo's own day is kept, and one from the previous day is
                // removed. A non-numeric "t" makes Int64.Parse throw, and removals already done
                // stay done.
                if (DateTime.FromBinary(Int64.Parse(Entry.Attributes["t"].InnerText)).Date < CleanTo.Date)
                {
                    Root.RemoveChild(Entry);
                    nCount++;
                }
            }
            // The marker is appended after the loop, so it is never counted or removed by this
            // call.
            XmlNode Node = Root.AppendChild(_AuditTrail.CreateElement("d"));
            Node.Attributes.Append(_AuditTrail.CreateAttribute("t")).InnerText = DateTime.Now.Ticks.ToString();
            Node.Attributes.Append(_AuditTrail.CreateAttribute("p1")).InnerText = CleanTo.Ticks.ToString();
            Node.Attributes.Append(_AuditTrail.CreateAttribute("u")).InnerText = UserName;
            return nCount;
        }


        /// <summary>
        /// Returns true when the comparison finds any difference, and also when it throws (for
        /// example with no channels), so a failed comparison counts as a change. A null container
        /// gives false because the list is empty.
        /// </summary>
        public static bool Changed(MethodContainer Original, MethodContainer Changed)
        {
            try
            {
                return GetMethodChanges(Original, Changed, "Test").Count != 0;
            }
            catch (Exception) { }
            return true;
        }
        /// <summary>
        /// Returns the live document itself, so edits made through it are included in the next
        /// Save.
        /// </summary>
        public XmlDocument AuditTrail
        {
            get { return _AuditTrail; }
        }
    }
}
