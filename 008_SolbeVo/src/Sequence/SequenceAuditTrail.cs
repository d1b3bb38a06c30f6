/*
 * Keeps an ordered list of audit groups for a sequence, each holding a user name, a timestamp, a
 * group type and a list of individual changes. Groups are added when a trail is created
 * (NewAuditTrail), when a signature or comment is appended, or by GetMethodChanges, which compares
 * two Sequence objects field by field and produces SequenceChange entries. Save writes the list to
 * XML, storing enum values as integers and each parameter as a type name plus a string. It passes
 * the bytes to FileIOWrapped. Load reads the same layout back and replaces the in-memory list, so
 * both methods must agree on element names, attribute names and parameter types.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
using System.IO;

namespace SolbeVo.Sequence
{
    public class SequenceAuditTrail
    {
        #region Enums

        /// <summary>
        /// Group kinds. The integer value is stored in the ct attribute, so renumbering these
        /// breaks reading files that are already saved.
        /// </summary>
        public enum SequenceChangeGroupType
        {
            Change = 0,
            SequenceStarted = 1,
            SequenceStopped = 2,
            SequqnceAborted = 3,
            Signum = 10,
            Comment = 11
        }

        /// <summary>
        /// Change kinds, in numeric bands: below 20 whole-sequence changes, 20 to 26 per
        /// autosampler line, 100 to 105 per manual sample, 200 to 208 per autosampler vial, 300 and
        /// 301 manual samples removed or added, 1000 and up signatures and comments. The integer is
        /// saved in the a attribute, so existing members must keep their numbers.
        /// </summary>
        public enum SequenceAktion
        {
            SequenceCreated = 0,
            TypeChangedToManual = 1,
            TypeChangedToAutosampler = 2,
            NewSequenceLine = 3,
            OutputDirectoryChanged = 4,
            ProgressionChanged = 5,
            SequenceLineDeleted = 6,
            MethodeChanged = 10,
            TemplateChanged = 11,

            FirstVialChanged = 20,
            LastVialChanged = 21,
            CalibrationChanged = 22,
            AdditionalChanged = 23,
            TotalReportChanged = 24,
            AutosamplerMethodeChanged = 25,
            AutosamplerTemplateChanged = 26,

            SampleIDChanged = 100,
            SampleFactorChanged = 101,
            SampleWeightChanged = 102,
            SampleInternalStandardChanged = 103,
            SamplerLevelChanged = 104,
            SampleInfoChanged = 105,

            AutosamplerInjectionNumberChanged = 200,
            AutosamplerVolumeChanged = 201,
            AutosamplerRuntimeChanged = 202,
            AutosamplerSampleIDChanged = 203,
            AutosamplerSampleFactorChanged = 204,
            AutosamplerSampleWeightChanged = 205,
            AutosamplerSampleInternalStandardChanged = 206,
            AutosamplerSamplerLevelChanged = 207,
            AutosamplerSampleInfoChanged = 208,

            ManualSampleDeleted = 300,
            ManualSampleAdded = 301,
                        
            SignatureSignumText = 1000,
            Comment = 1001,
        }

        #endregion

        #region Classes

        /// <summary>
        /// One audit entry: who made it, when, what kind it is, and the individual changes recorded
        /// together.
        /// </summary>
        public class SequenceChangeGroup
        {
            private SequenceChangeGroupType _Type;
            private List<SequenceChange> _Changed;
            private String _UserName;
            private DateTime _TimeOfChange;

            /// <summary>
            /// Stores the given list itself, not a copy. Type is left at its default of 0, which is
            /// Change.
            /// </summary>
            public SequenceChangeGroup(List<SequenceChange> Changes, String UserName, DateTime time)
            {
                _Changed = Changes;
                _UserName = UserName;
                _TimeOfChange = time;
            }

            /// <summary>
            /// Starts with an empty change list and type Change. The user name stays null and the
            /// time stays at DateTime's default until they are set.
            /// </summary>
            public SequenceChangeGroup()
            {
                _Changed = new List<SequenceChange>();
                _Type = SequenceChangeGroupType.Change;
            }

            /// <summary>
            /// Builds a marker group with the current time and no change entries, for types such as
            /// SequenceStarted. Save writes it as a cr element with no c children.
            /// </summary>
            public static SequenceChangeGroup GetGroupTypeEntry(SequenceChangeGroupType type, String UserName)
            {
                SequenceChangeGroup change = new SequenceChangeGroup();
                change._UserName = UserName;
                change._TimeOfChange = DateTime.Now;
                change._Type = type;
                return change;
            }

            public List<SequenceChange> Changed
            {
                get
                {
                    return _Changed;
                }

                set
                {
                    _Changed = value;
                }
            }

            public string UserName
            {
                get { return _UserName; }
                set { _UserName = value; }
            }

            public DateTime TimeOfChange
            {
                get { return _TimeOfChange; }
                set { _TimeOfChange = value; }
            }

            public SequenceChangeGroupType Type
            {
                get
                {
                    return _Type;
                }
                set
                {
                    _Type = value;
                }
            }
        }


        /// <summary>
        /// One change: an action code plus a positional parameter list whose meaning depends on the
        /// action, as filled in by GetMethodChanges.
        /// </summary>
        public class SequenceChange
        {
            public SequenceAktion Aktion;
            public List<object> Parameter;

            /// <summary>
            /// The three-, two- and one-argument constructors add their arguments to Parameter in
            /// order and keep nulls. Save later skips the null entries.
            /// </summary>
            public SequenceChange(SequenceAktion aktion, object parameter, object parameter2, object parameter3)
            {
                Aktion = aktion;
                Parameter = new List<object>();
                Parameter.Add(parameter);
                Parameter.Add(parameter2);
                Parameter.Add(parameter3);
            }

            public SequenceChange(SequenceAktion aktion, object parameter, object parameter2)
            {
                Aktion = aktion;
                Parameter = new List<object>();
                Parameter.Add(parameter);
                Parameter.Add(parameter2);
            }

            public SequenceChange(SequenceAktion aktion, object parameter)
            {
                Aktion = aktion;
                Parameter = new List<object>();
                Parameter.Add(parameter);
            }

            /// <summary>
            /// Leaves Aktion at 0 (SequenceCreated) with an empty parameter list. Load,
            /// NewAuditTrail and the Apend methods fill it in afterwards.
            /// </summary>
            public SequenceChange()
            {
                Parameter = new List<object>();
            }


            /// <summary>
            /// Compares two sequences and returns one entry per differing field, each carrying the
            /// new value taken from Changed. An empty list means no difference was recorded.
            /// Whole-sequence fields are checked first. Then either a type change is recorded or,
            /// when the type is unchanged, the lines are compared according to that type.
            /// </summary>
            public static List<SequenceChange> GetMethodChanges(Sequence Original, Sequence Changed)
            {
                List<SequenceChange> Changes = new List<SequenceChange>();
                
                // The enum is cast to int so that Save stores the type name Int32, which Load can
                // rebuild by prefixing System.
                if (Original.ChromatogramGeneration != Changed.ChromatogramGeneration)
                    Changes.Add(new SequenceChange(SequenceAktion.OutputDirectoryChanged, (int)Changed.ChromatogramGeneration));

                // When the type differs, only the new type is recorded, and the contents of the
                // lines are not compared.
                if (Original.Typ != Changed.Typ)
                {
                    if(Changed.Typ == SeqenceTyp.ManualInjection)
                        Changes.Add(new SequenceChange(SequenceAktion.TypeChangedToManual, null));
                    else 
                        Changes.Add(new SequenceChange(SequenceAktion.TypeChangedToAutosampler, null));
                }
                else if (Original.Typ == SeqenceTyp.ManualInjection)
                {
                    // Manual sequences are compared through Sequences[0] only. Method and report
                    // differences carry the new value.
                    if (((ManualSequence)Original.Sequences[0]).Method != ((ManualSequence)Changed.Sequences[0]).Method)
                        Changes.Add(new SequenceChange(SequenceAktion.MethodeChanged, ((ManualSequence)Changed.Sequences[0]).Method));
                    if (((ManualSequence)Original.Sequences[0]).Report != ((ManualSequence)Changed.Sequences[0]).Report)
                        Changes.Add(new SequenceChange(SequenceAktion.TemplateChanged, ((ManualSequence)Changed.Sequences[0]).Report));
                    //Original steht immer für den Bestehenden Zustand
                    for (int i = 0; i < ((ManualSequence)Original.Sequences[0]).Injections.Count; i++)
                    {
                        // First pass: each original injection is looked up in Changed by
                        // InjectionNumber, not by position. Field changes carry i, the index in
                        // Original's list, plus the new value. An injection with no match becomes
                        // ManualSampleDeleted with its InjectionNumber. Example: original numbers
                        // 1, 2, 3 and changed numbers 1, 3, 4 give field comparisons for 1 and 3,
                        // ManualSampleDeleted for 2 here, and ManualSampleAdded for 4 in the
                        // second pass.
                        bool found = false;
                        for (int j = 0; j < ((ManualSequence)Changed.Sequences[0]).Injections.Count; j++)
                        {
                            if (((ManualSequence)Original.Sequences[0]).Injections[i].InjectionNumber == ((ManualSequence)Changed.Sequences[0]).Injections[j].InjectionNumber)
                            {
                                if (((ManualSequence)Original.Sequences[0]).Injections[i].SampleID != ((ManualSequence)Changed.Sequences[0]).Injections[j].SampleID)
                                    Changes.Add(new SequenceChange(SequenceAktion.SampleIDChanged, i, ((ManualSequence)Changed.Sequences[0]).Injections[j].SampleID));

                                // The comparisons use exact equality, so any difference in the
                                // stored double, however small, is recorded.
                                double ori = ((ManualSequence)Original.Sequences[0]).Injections[i].Factor;
                                if (ori != ((ManualSequence)Changed.Sequences[0]).Injections[j].Factor)
                                    Changes.Add(new SequenceChange(SequenceAktion.SampleFactorChanged, i, ((ManualSequence)Changed.Sequences[0]).Injections[j].Factor));

                                double ori1 = ((ManualSequence)Original.Sequences[0]).Injections[i].Weight;
                                if (ori1 != ((ManualSequence)Changed.Sequences[0]).Injections[j].Weight)
                                    Changes.Add(new SequenceChange(SequenceAktion.SampleWeightChanged, i, ((ManualSequence)Changed.Sequences[0]).Injections[j].Weight));

                                if (((ManualSequence)Original.Sequences[0]).Injections[i].ConcentrationLevel != ((ManualSequence)Changed.Sequences[0]).Injections[j].ConcentrationLevel)
                                    Changes.Add(new SequenceChange(SequenceAktion.SamplerLevelChanged, i, ((ManualSequence)Changed.Sequences[0]).Injections[j].ConcentrationLevel));

                                double oro = ((ManualSequence)Original.Sequences[0]).Injections[i].IntStd;
                                if (oro != ((ManualSequence)Changed.Sequences[0]).Injections[j].IntStd)
                                    Changes.Add(new SequenceChange(SequenceAktion.SampleInternalStandardChanged, i, ((ManualSequence)Changed.Sequences[0]).Injections[j].IntStd));

                                if (((ManualSequence)Original.Sequences[0]).Injections[i].Info != ((ManualSequence)Changed.Sequences[0]).Injections[j].Info)
                                    Changes.Add(new SequenceChange(SequenceAktion.SampleInfoChanged, i, ((ManualSequence)Changed.Sequences[0]).Injections[j].Info));

                                // The search stops at the first match, so if Changed holds the
                                // same InjectionNumber twice, only the first one is compared.
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                            Changes.Add(new SequenceChange(SequenceAktion.ManualSampleDeleted, ((ManualSequence)Original.Sequences[0]).Injections[i].InjectionNumber));
                    }

                    //Changed steht Immer für den neuen Zustand
                    for (int i = 0; i < ((ManualSequence)Changed.Sequences[0]).Injections.Count; i++)
                    {
                        // Second pass: each changed injection with no original of the same
                        // InjectionNumber becomes ManualSampleAdded. Matched injections were
                        // already handled by the first pass.
                        bool found = false;
                        for (int j = 0; j < ((ManualSequence)Original.Sequences[0]).Injections.Count; j++)
                        {
                            if (((ManualSequence)Original.Sequences[0]).Injections[j].InjectionNumber == ((ManualSequence)Changed.Sequences[0]).Injections[i].InjectionNumber)
                            {
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                            Changes.Add(new SequenceChange(SequenceAktion.ManualSampleAdded, ((ManualSequence)Changed.Sequences[0]).Injections[i].InjectionNumber));
                    }
                }
                else if (Original.Typ == SeqenceTyp.Autosampler)
                {
                    // Autosampler lines are paired by position, so line i of Original is compared
                    // with line i of Changed. Lines that exist only in Original become
                    // SequenceLineDeleted with their index.
                    for (int i = 0; i < Original.Sequences.Count; i++)
                    {
                        if (i < Changed.Sequences.Count)
                        {
                            AutosamplerSequence or = (AutosamplerSequence)Original.Sequences[i];
                            AutosamplerSequence ch = (AutosamplerSequence)Changed.Sequences[i];

                            // The pair counts as the same line only if Changed's first or last
                            // vial falls inside Original's vial range, ends included. Example:
                            // original 1 to 10 and changed 5 to 15 match, because 5 lies in the
                            // range. Changed 11 to 20 does not match, and neither does 0 to 20,
                            // since neither end lies in 1 to 10. Both of those are logged as a
                            // deletion plus a new line at index i.
                            if ((ch.LastVial >= or.FirstVial && ch.LastVial <= or.LastVial) ||
                                (ch.FirstVial >= or.FirstVial && ch.FirstVial <= or.LastVial))
                            {
                                // Line-level differences carry the line index i and the new value.
                                // Enum fields are cast to int for the same storage reason as
                                // above.
                                if (or.FirstVial != ch.FirstVial)
                                    Changes.Add(new SequenceChange(SequenceAktion.FirstVialChanged, i, ch.FirstVial));
                                if (or.LastVial != ch.LastVial)
                                    Changes.Add(new SequenceChange(SequenceAktion.LastVialChanged, i, ch.LastVial));
                                if (or.SummaryReport != ch.SummaryReport)
                                    Changes.Add(new SequenceChange(SequenceAktion.TotalReportChanged, i, ch.SummaryReport));
                                if (or.AdditionalOptions != ch.AdditionalOptions)
                                    Changes.Add(new SequenceChange(SequenceAktion.AdditionalChanged, i, (int)ch.AdditionalOptions));
                                if (or.CalibrationMode != ch.CalibrationMode)
                                    Changes.Add(new SequenceChange(SequenceAktion.CalibrationChanged, i, (int)ch.CalibrationMode));
                                if (or.Method != ch.Method)
                                    Changes.Add(new SequenceChange(SequenceAktion.AutosamplerMethodeChanged, i, ch.Method));
                                if (or.Report != ch.Report)
                                    Changes.Add(new SequenceChange(SequenceAktion.AutosamplerTemplateChanged, i, ch.Report));


                                // Vials are matched by VialNo across the two lines, and each
                                // difference carries the line index, the VialNo and the new value.
                                // A vial present on only one side produces no entry.
                                for (int j = 0; j < or.Vials.Count; j++)
                                {
                                    for (int k = 0; k < ch.Vials.Count; k++)
                                    {
                                        if (or.Vials[j].VialNo == ch.Vials[k].VialNo)
                                        {
                                            AutosamplerVial orV = or.Vials[j];
                                            AutosamplerVial chV = ch.Vials[k];

                                            if (orV.Injections != chV.Injections)
                                                Changes.Add(new SequenceChange(SequenceAktion.AutosamplerInjectionNumberChanged, i, chV.VialNo, chV.Injections));
                                            if (orV.Volumne != chV.Volumne)
                                                Changes.Add(new SequenceChange(SequenceAktion.AutosamplerVolumeChanged, i, chV.VialNo, chV.Volumne));
                                            if (orV.Runtime != chV.Runtime)
                                                Changes.Add(new SequenceChange(SequenceAktion.AutosamplerRuntimeChanged, i, chV.VialNo, chV.Runtime));
                                            if(orV.SampleID != chV.SampleID)
                                                Changes.Add(new SequenceChange(SequenceAktion.AutosamplerSampleIDChanged, i, chV.VialNo, chV.SampleID));
                                            if(orV.Factor != chV.Factor)
                                                Changes.Add(new SequenceChange(SequenceAktion.AutosamplerSampleFactorChanged, i, chV.VialNo, chV.Factor));
                                            if(orV.Weight != chV.Weight)
                                                Changes.Add(new SequenceChange(SequenceAktion.AutosamplerSampleWeightChanged, i, chV.VialNo, chV.Weight));
                                            if(orV.IntStd != chV.IntStd)
                                                Changes.Add(new SequenceChange(SequenceAktion.AutosamplerSampleInternalStandardChanged, i, chV.VialNo, chV.IntStd));
                                            if (orV.ConcentrationLevel != chV.ConcentrationLevel)
                                                Changes.Add(new SequenceChange(SequenceAktion.AutosamplerSamplerLevelChanged, i, chV.VialNo, chV.ConcentrationLevel));
                                            if(orV.Info != chV.Info)
                                                Changes.Add(new SequenceChange(SequenceAktion.AutosamplerSampleInfoChanged, i, chV.VialNo, chV.Info));

                                            // Ends the inner search after the first vial with the
                                            // same number.
                                            break;
                                        }
                                    }
                                }

                            }
                            else
                            {
                                // The line was replaced rather than edited, so it is logged as a
                                // deletion followed by a new line at the same index.
                                Changes.Add(new SequenceChange(SequenceAktion.SequenceLineDeleted, i));
                                Changes.Add(new SequenceChange(SequenceAktion.NewSequenceLine, i));
                            }
                            
                        }
                        else
                            Changes.Add(new SequenceChange(SequenceAktion.SequenceLineDeleted, i));
                    }


                    // Adds one NewSequenceLine for each line Changed has beyond Original's count.
                    // When Changed has no more lines than Original, the loop body does not run.
                    for (int i = 0; i < Changed.Sequences.Count - Original.Sequences.Count; i++)
                      Changes.Add(new SequenceChange(SequenceAktion.NewSequenceLine, Changed.Sequences.Count - i));
                }

                return Changes;
            }

            
        }

        #endregion

        #region Member

        /// <summary>
        /// Groups in the order they were added or loaded. Save writes them in this order.
        /// </summary>
        private List<SequenceChangeGroup> _Changes;

        #endregion


        /// <summary>
        /// Starts empty. NewAuditTrail is the factory that also records the creation entry.
        /// </summary>
        public SequenceAuditTrail()
        {
            _Changes = new List<SequenceChangeGroup>();
        }


        #region statische Methoden

        /// <summary>
        /// Creates a trail whose first group is a Change group, timestamped now, holding a single
        /// SequenceCreated entry with no parameters.
        /// </summary>
        public static SequenceAuditTrail NewAuditTrail(String UserName)
        {
            SequenceAuditTrail audit = new SequenceAuditTrail();

            SequenceChangeGroup group;

            group = new SequenceChangeGroup();
            group.TimeOfChange = DateTime.Now;
            group.UserName = UserName;

            group.Changed.Add(new SequenceChange());
            group.Changed[0].Aktion = SequenceAktion.SequenceCreated;
            audit._Changes.Add(group);

            return audit;
        }

        #endregion


        #region Methoden

        /// <summary>
        /// Appends a Signum group, stamped with the current time, holding one SignatureSignumText
        /// entry whose only parameter is the given text.
        /// </summary>
        public void ApendSignature(String Signum, String UserName)
        {
            SequenceChangeGroup group = new SequenceChangeGroup();
            
            group.TimeOfChange = DateTime.Now;
            group.UserName = UserName;
            group.Type = SequenceChangeGroupType.Signum;
            group.Changed.Add(new SequenceChange());

            group.Changed[0].Aktion = SequenceAktion.SignatureSignumText;
            group.Changed[0].Parameter.Add(Signum);

            _Changes.Add(group);
        }

        /// <summary>
        /// Appends a Comment group with one Comment entry carrying the text as its single
        /// parameter. The caller supplies the time here, while the two-argument overload uses the
        /// current time.
        /// </summary>
        public void ApendComment(String Text, String UserName, DateTime Time)
        {
            SequenceChangeGroup group = new SequenceChangeGroup();
            group.TimeOfChange = Time;
            group.UserName = UserName;
            group.Type = SequenceChangeGroupType.Comment;
            group.Changed.Add(new SequenceChange());

            group.Changed[0].Aktion = SequenceAktion.Comment;
            group.Changed[0].Parameter.Add(Text);

            _Changes.Add(group);
        }

        public void ApendComment(String Text, String UserName)
        {
            ApendComment(Text, UserName, DateTime.Now);
        }


        /// <summary>
        /// Runs the comparison and appends a Change group only when at least one difference was
        /// found, so saving an unchanged sequence adds nothing.
        /// </summary>
        public void ApendSequenceChanged(Sequence Original, Sequence Changed, String UserName)
        {
            List<SequenceChange> Changes = SequenceChange.GetMethodChanges(Original, Changed);
            if (Changes.Count > 0)
                _Changes.Add(new SequenceChangeGroup(Changes, UserName, DateTime.Now));
        }



        /// <summary>
        /// Replaces the in-memory groups with those stored in the file. Throws
        /// NoSequenceAuditTrailAvailable when History returns no items, and a general exception
        /// when LoadCStarData reports failure.
        /// </summary>
        public void Load(String FileName)
        {
            XmlDocument doc = new XmlDocument();
            // Stops the XML parser from resolving external references, such as DTDs, while it
            // reads the stored bytes.
            doc.XmlResolver = null;

            NumberFormatInfo format;
            // Numbers are parsed with en-US formatting to match Save, independent of the machine's
            // culture.
            format = new CultureInfo("en-US").NumberFormat;

            FileIOWrapped.CheckCStarFile(FileName, FileAccess.Read);
            // The value 20 is passed the same way to History, LoadCStarData, Replace and
            // SaveCStarData, so Load and Save address the same data. Only the position of the
            // first history item is used.
            List<FileIOWrapped.cstar_history_entry_wr> hstring = FileIOWrapped.History(FileName, 20);

            if (hstring.Count == 0)
            {
                throw new NoSequenceAuditTrailAvailable();
            }

            ValueType pointer = null;
            int uLenNew = 0;
            byte[] ByteData=null;
            if (!FileIOWrapped.LoadCStarData(FileName, 20u, (int)hstring[0].unPos, ref ByteData, ref pointer, ref uLenNew))
            {
                throw new Exception("Load Failed");
            }

            MemoryStream ms = new MemoryStream(ByteData);
            doc.Load(ms);


            // The list is cleared only after the XML has been parsed, so an unreadable file leaves
            // the current list untouched. A bad attribute value below throws with the list partly
            // rebuilt. If the root is not SequenceAuditTrail, the list ends up empty.
            _Changes.Clear();
            if(doc["SequenceAuditTrail"] != null)
            {

                XmlNodeList nds = doc["SequenceAuditTrail"].SelectNodes("cr");
                if (nds != null)
                    for (int i = 0; i < nds.Count; i++)
                    {
                        SequenceChangeGroup group = new SequenceChangeGroup();
                        _Changes.Add(group);

                        // t holds DateTime ticks as written by Save. A missing attribute leaves
                        // the default time.
                        if (nds[i].Attributes["t"] != null)
                        {
                            DateTime DTime = new DateTime(long.Parse(nds[i].Attributes["t"].InnerText, format));
                            group.TimeOfChange = DTime;
                        }
                        if (nds[i].Attributes["n"] != null)
                        {
                            group.UserName = nds[i].Attributes["n"].InnerText;
                        }

                        // ct is written only for groups that are not Change groups, so when it is
                        // absent the type stays at the constructor's Change.
                        if (nds[i].Attributes["ct"] != null)
                        {
                            group.Type = (SequenceChangeGroupType)int.Parse(nds[i].Attributes["ct"].InnerText);
                        }



                        XmlNodeList cs = nds[i].SelectNodes("c");

                        if (cs != null)
                            for (int j = 0; j < cs.Count; j++)
                            {
                                SequenceChange change = new SequenceChange();
                                group.Changed.Add(change);

                                if (cs[j].Attributes["a"] != null)
                                {
                                    change.Aktion = (SequenceAktion)int.Parse(cs[j].Attributes["a"].InnerText, format);
                                }
                                // Parameters are read in order p0, p1 and so on, at most ten,
                                // stopping at the first index that lacks its pt or p attribute.
                                // The stored type name is prefixed with System. and resolved, so
                                // pt0 Int32 with p0 3 yields the boxed int 3. This is why
                                // GetMethodChanges casts enums to int before storing them.
                                for (int k = 0; k < 10; k++)
                                {
                                    if (cs[j].Attributes["pt" + k] == null) break;
                                    if (cs[j].Attributes["p" + k] == null) break;
                                    string type = "System." +(string)cs[j].Attributes["pt" + k].InnerText;
                                   
                                    string value;
                                    
                                    value = (string)cs[j].Attributes["p" + k].InnerText;

                                    change.Parameter.Add(Convert.ChangeType(value, Type.GetType(type), format));
                                }
                            }
                    }

            }
            
            
        }


        /// <summary>
        /// Writes every group to XML and passes it to FileIOWrapped. It replaces the data at the
        /// first existing history item, or creates new data when there is none. UserName is used
        /// only in the creating case.
        /// </summary>
        public void Save(String FileName, String UserName)
        {
            XmlDocument Doc = new XmlDocument();
            XmlNode node = Doc.CreateElement("SequenceAuditTrail");
            NumberFormatInfo format = new CultureInfo("en-US").NumberFormat;

            Doc.AppendChild(node);

            XmlNode change, parameter;

            for (int i = 0; i < _Changes.Count; i++)
            {
                change = Doc.CreateElement("cr");
                // Time is stored as ticks in en-US format, so Load can rebuild the same DateTime
                // value.
                change.Attributes.Append(Doc.CreateAttribute("t")).InnerText = _Changes[i].TimeOfChange.Ticks.ToString(format);
                change.Attributes.Append(Doc.CreateAttribute("n")).InnerText = _Changes[i].UserName;

                // ct is omitted for Change groups, and Load falls back to Change when it is
                // absent.
                if (_Changes[i].Type != SequenceChangeGroupType.Change)
                    change.Attributes.Append(Doc.CreateAttribute("ct")).InnerText = ((int)(_Changes[i].Type)).ToString();

                for (int j = 0; j < _Changes[i].Changed.Count; j++)
                {
                    parameter = Doc.CreateElement("c");
                    change.AppendChild(parameter);
                    // The action is stored as its integer value.
                    parameter.Attributes.Append(Doc.CreateAttribute("a")).InnerText = ((int)(_Changes[i].Changed[j].Aktion)).ToString(format);

                    if (_Changes[i].Changed[j].Parameter != null)
                    {
                        for (int k = 0; k < _Changes[i].Changed[j].Parameter.Count; k++)
                        {
                            // Null parameters write no attributes. For example, the single null
                            // parameter of TypeChangedToManual leaves its c element with only the
                            // a attribute.
                            if (_Changes[i].Changed[j].Parameter[k] != null)
                            {
                                // Each parameter is written as pt plus its index, holding the
                                // runtime type name without namespace, and p plus its index,
                                // holding the string value, for example pt1 Double and p1 2.5.
                                parameter.Attributes.Append(Doc.CreateAttribute("pt" + k.ToString(format))).InnerText = _Changes[i].Changed[j].Parameter[k].GetType().Name;
                                parameter.Attributes.Append(Doc.CreateAttribute("p" + k.ToString(format))).InnerText = 
                                    (string)Convert.ChangeType(_Changes[i].Changed[j].Parameter[k], typeof(string), format);
                            }
                        }
                    }
                }

                node.AppendChild(change);
            }
            
            // Writing happens only when NewCStarFile does not return 2. Otherwise Save returns
            // without writing and without throwing.
            if (FileIOWrapped.NewCStarFile(FileName) != 2)
            {
                FileIOWrapped.CheckCStarFile(FileName, FileAccess.ReadWrite);

                List<FileIOWrapped.cstar_history_entry_wr> hstring = FileIOWrapped.History(FileName, 20);


                MemoryStream ms = new MemoryStream();
                Doc.Save(ms);
                byte[] saveData = (byte[])ms.ToArray();

                // When a history item exists, the data at its position is replaced. Otherwise new
                // data is saved under the value 20 with the given user name.
                if (hstring.Count > 0)
                {
                    if (!FileIOWrapped.Replace(FileName, 20u, (int)hstring[0].unPos, saveData, (uint)saveData.Length))
                        throw new Exception("Save failed");
                }
                else
                {
                    if(!FileIOWrapped.SaveCStarData(FileName, saveData, 20u, 0, UserName, "", 0))
                        throw new Exception("Save failed");
                }

            }
        }
        #endregion



        /// <summary>
        /// Exposes the live list itself. Whatever it holds, including a list assigned through the
        /// setter, is what Save writes next.
        /// </summary>
        public List<SequenceChangeGroup> Changes
        {
            get { return _Changes; }
            set { _Changes = value; }
        }
    }


}
