/*
 * Builds and reads the XML of a chromatography sequence file. Sequence holds a list of parts, each
 * an AutosamplerSequence of vials or a ManualSequence of injections, both derived from
 * BasicSequence, and every vial or injection inherits its per-sample fields from SampleData.
 * Saving runs top-down: Sequence.Save writes a ChromStarSequence root, each part writes its fields
 * into a SEQ element and then one L child per entry, and each entry writes its own fields flat
 * into that L. Loading walks the same tree; optional fields fall back to defaults on any failure,
 * while a missing root, root type or part type throws. The finished XML is stored and read through
 * FileIOWrapped under the number 18, with plain XML file loading as the fallback.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

namespace SolbeVo
{
    namespace Sequence
    {
        
        /// <summary>
        /// stores sample based information, like weight / factor
        /// </summary>
        public class SampleData
        {
            /// <summary>
            /// The six fields are written by SaveSampleData under the element names S, F, W, CL, IS
            /// and IN, in the same node as the subclass fields.
            /// </summary>
            private string _SampleID;
            private float _fFactor;
            private float _fWeight;
            private int _nConcentrationLevel;
            private float _fIntStd;
            private string _Info;

            /// <summary>
            /// A new object starts with Factor 1 and every other number 0, but when LoadSampleData
            /// finds a missing or unparsable CL it sets ConcentrationLevel to 1, not 0.
            /// </summary>
            public SampleData()
            {
                string str = "";
                _SampleID = str;
                _fFactor = 1;
                _fWeight = 0;
                _nConcentrationLevel = 0;
                _fIntStd = 0;
                _Info = str;
            }

            public string SampleID
            {
                get { return _SampleID; }
                set { _SampleID = value; }
            }
            public float Factor
            {
                get { return _fFactor; }
                set { _fFactor = value; }
            }
            public float Weight
            {
                get { return _fWeight; }
                set { _fWeight = value; }
            }
            public int ConcentrationLevel
            {
                get { return _nConcentrationLevel; }
                set { _nConcentrationLevel = value; }
            }
            public float IntStd
            {
                get { return _fIntStd; }
                set { _fIntStd = value; }
            }

            public string Info
            {
                get { return _Info; }
                set { _Info = value; }
            }


            /// <summary>
            /// Appends the elements directly to n rather than to a wrapper. Their names share n
            /// with the subclass elements VN, VI, V, R and I, so a new name must not repeat any of
            /// them. n must be an element: an XmlDocument's own OwnerDocument is null.
            /// </summary>
            public void SaveSampleData(XmlNode n)
            {
                XmlDocument doc = n.OwnerDocument;
                n.AppendChild(doc.CreateElement("S")).InnerText = _SampleID;
                // Numbers are written with the invariant culture so files load under any culture.
                n.AppendChild(doc.CreateElement("F")).InnerText = _fFactor.ToString(CultureInfo.InvariantCulture);
                n.AppendChild(doc.CreateElement("W")).InnerText = _fWeight.ToString(CultureInfo.InvariantCulture);
                n.AppendChild(doc.CreateElement("CL")).InnerText = _nConcentrationLevel.ToString(CultureInfo.InvariantCulture);
                n.AppendChild(doc.CreateElement("IS")).InnerText = _fIntStd.ToString(CultureInfo.InvariantCulture);
                n.AppendChild(doc.CreateElement("IN")).InnerText = _Info;
            }
            /// <summary>
            /// Tries the invariant culture first and then the current one. For example, "1.5"
            /// parses under the invariant culture, while "1,5" fails there (NumberStyles.Float has
            /// no thousands separator) and parses as 1.5 under a comma-decimal culture. If both
            /// fail, the FormatException reaches the caller's catch.
            /// </summary>
            protected static float ParseFloat(string s)
            {
                float f;
                if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
                return float.Parse(s, NumberStyles.Float, CultureInfo.CurrentCulture);
            }

            /// <summary>
            /// Each field is read on its own. A missing element makes SelectSingleNode return null
            /// and InnerText throw, and a bad number throws from the parse; either way only that
            /// one field takes its default, so a partly damaged node still loads.
            /// </summary>
            public void LoadSampleData(XmlNode n)
            {

                try { _SampleID = n.SelectSingleNode("S").InnerText; }
                catch (Exception) { _SampleID = ""; }
                try { _fFactor = ParseFloat(n.SelectSingleNode("F").InnerText); }
                catch (Exception) { _fFactor = 1; }
                try { _fWeight = ParseFloat(n.SelectSingleNode("W").InnerText); }
                catch (Exception) { _fWeight = 0; }
                // CL is parsed with the current culture and, unlike the other numbers here, falls
                // back to 1.
                try { _nConcentrationLevel = int.Parse(n.SelectSingleNode("CL").InnerText); }
                catch (Exception) { _nConcentrationLevel = 1; }
                try { _fIntStd = ParseFloat(n.SelectSingleNode("IS").InnerText); }
                catch (Exception) { _fIntStd = 0; }
                try { _Info = n.SelectSingleNode("IN").InnerText; }
                catch (Exception) { _Info = ""; }

            }
        }

        /// <summary>
        /// stores single vial information for autosampler sequence
        /// </summary>
        public class AutosamplerVial : SampleData
        {
            private int _nVialNo;
            private int _nInjections;
            private float _fVolumne;
            private float _fRuntime;

            public AutosamplerVial()
            {
                _nVialNo = 0;
                _nInjections = 0;
                _fVolumne = 0;
                _fRuntime = 0;
            }

            public int VialNo
            {
                get { return _nVialNo; }
                set { _nVialNo = value; }
            }
            public int Injections
            {
                get { return _nInjections; }
                set { _nInjections = value; }
            }
            public float Volumne
            {
                get { return _fVolumne; }
                set { _fVolumne = value; }
            }
            public float Runtime
            {
                get { return _fRuntime; }
                set { _fRuntime = value; }
            }

            /// <summary>
            /// Writes the vial's own elements before the inherited ones. LoadVial looks each
            /// element up by name, so the order inside the node doesn't matter.
            /// </summary>
            public void SaveVial(XmlNode n)
            {
                XmlDocument doc = n.OwnerDocument;
                n.AppendChild(doc.CreateElement("VN")).InnerText = _nVialNo.ToString();
                n.AppendChild(doc.CreateElement("VI")).InnerText = _nInjections.ToString();
                n.AppendChild(doc.CreateElement("V")).InnerText = _fVolumne.ToString(CultureInfo.InvariantCulture);
                n.AppendChild(doc.CreateElement("R")).InnerText = _fRuntime.ToString(CultureInfo.InvariantCulture);
                SaveSampleData(n);
            }
            /// <summary>
            /// Each vial field falls back to 0 on its own, and LoadSampleData then reads the
            /// inherited fields from the same node.
            /// </summary>
            public void LoadVial(XmlNode n)
            {

                try { _nVialNo = int.Parse(n.SelectSingleNode("VN").InnerText); }
                catch (Exception) { _nVialNo = 0; }
                try { _nInjections = int.Parse(n.SelectSingleNode("VI").InnerText); }
                catch (Exception) { _nInjections = 0; }
                try { _fVolumne = ParseFloat(n.SelectSingleNode("V").InnerText); }
                catch (Exception) { _fVolumne = 0; }
                try { _fRuntime = ParseFloat(n.SelectSingleNode("R").InnerText); }
                catch (Exception) { _fRuntime = 0; }
                LoadSampleData(n);
            }
        }

        /// <summary>
        /// stores single injection information for manual sequence
        /// </summary>
        public class ManualInjection : SampleData
        {
            private int _nInjectionNumber;

            public ManualInjection()
            {
                _nInjectionNumber = 0;
            }

            public int InjectionNumber
            {
                get { return _nInjectionNumber; }
                set { _nInjectionNumber = value; }
            }

            public void SaveInjection(XmlNode n)
            {
                XmlNode Desc = n.OwnerDocument.CreateElement("I");
                Desc.InnerText = _nInjectionNumber.ToString();
                n.AppendChild(Desc);
                SaveSampleData(n);
            }
            public void LoadInjection(XmlNode n)
            {
                try { _nInjectionNumber = int.Parse(n.SelectSingleNode("I").InnerText); }
                catch (Exception) { _nInjectionNumber = 1; }
                LoadSampleData(n);
            }
        }

        /// <summary>
        /// stores basic sequence informations
        /// </summary>
        public class BasicSequence
        {
            private string _Method;
            private string _Report;
            /// <summary>
            /// Protected so that derived constructors can set it; Typ has no setter. Sequence.Save
            /// writes it as the SEQ element's T attribute, and Sequence.Load uses that attribute to
            /// choose which class reads the part.
            /// </summary>
            protected SeqencePartTyp _Typ;

            public BasicSequence()
            {
                _Method = null;
                _Report = null;
                _Typ = SeqencePartTyp.Base;
            }

            public string Method
            {
                get { return _Method; }
                set { _Method = value; }
            }
            public string Report
            {
                get { return _Report; }
                set { _Report = value; }
            }
            public SeqencePartTyp Typ
            {
                get { return _Typ; }
            }

            /// <summary>
            /// Method and Report are written only when non-null, so a null value is left out of the
            /// file rather than saved as an empty element.
            /// </summary>
            virtual public void SaveSequence(XmlNode n)
            {
                XmlDocument doc = n.OwnerDocument;
                if (_Method != null) n.AppendChild(doc.CreateElement("MET")).InnerText = _Method;
                if (_Report != null) n.AppendChild(doc.CreateElement("Report")).InnerText = _Report;
            }
            /// <summary>
            /// A missing MET loads as an empty string while a missing Report loads as null, so
            /// after a save and load a null Method comes back as "" and a null Report stays null.
            /// </summary>
            virtual public void LoadSequence(XmlNode n)
            {

                try { _Method = n.SelectSingleNode("MET").InnerText; }
                catch (Exception) { _Method = ""; }
                try { _Report = n.SelectSingleNode("Report").InnerText; }
                catch (Exception) { _Report = null; }
            }
        }

        /// <summary>
        /// stores a sequence of vials / runs for the autosampler
        /// </summary>
        public class AutosamplerSequence : BasicSequence
        {
            /// <summary>
            /// Kept in list order; SaveSequence writes one L per entry in this order and
            /// LoadSequence reads them back in document order.
            /// </summary>
            private List<AutosamplerVial> _Vials;
            private string _SummaryReport;
            private Additional _Additional;
            /// <summary>
            /// Saved as CM; after an int parse it is narrowed to byte on load, and a missing or
            /// unparsable value gives 0.
            /// </summary>
            private byte _bCalibrationMode;

            public AutosamplerSequence()
            {
                _Typ = SeqencePartTyp.AutosamplerSequencePart;
                _bCalibrationMode = 0;
                _Vials = new List<AutosamplerVial>(16);
                _Additional = Additional.Nothing; 
                _SummaryReport = null;
            }

            public byte CalibrationMode
            {
                get { return _bCalibrationMode; }
                set { _bCalibrationMode = value; }
            }
            public Additional AdditionalOptions
            {
                get { return _Additional; }
                set { _Additional = value; }
            }
            public string SummaryReport
            {
                get { return _SummaryReport; }
                set { _SummaryReport = value; }
            }

            public List<AutosamplerVial> Vials
            {
                get { return _Vials; }
                set { _Vials = value; }
            }
            /// <summary>
            /// Returns the VialNo of the first list entry, not the smallest one: for vials 5, 3, 8
            /// FirstVial is 5 and LastVial is 8. Both return 0 for an empty list.
            /// </summary>
            public int FirstVial
            {
                get
                {
                    if (_Vials.Count > 0) return _Vials[0].VialNo;
                    return 0;
                }
            }
            public int LastVial
            {
                get
                {
                    if (_Vials.Count == 0) return 0;
                    return _Vials[_Vials.Count - 1].VialNo;
                }
            }

            /// <summary>
            /// Order inside SEQ: the base elements, then CM, SM only when set, ADD, and finally one
            /// L per vial.
            /// </summary>
            override public void SaveSequence(XmlNode n)
            {
                XmlDocument doc = n.OwnerDocument;

                base.SaveSequence(n); //Save method

                n.AppendChild(doc.CreateElement("CM")).InnerText = _bCalibrationMode.ToString();
                if (_SummaryReport != null) n.AppendChild(doc.CreateElement("SM")).InnerText = _SummaryReport.ToString();
                // The enum is stored as its integer value. On load the cast accepts any integer,
                // even one with no named Additional member.
                n.AppendChild(doc.CreateElement("ADD")).InnerText = ((int)_Additional).ToString();

                XmlNode nv;
                for (int i = 0; i < _Vials.Count; i++) //Save all vials
                {
                    nv = doc.CreateElement("L");
                    _Vials[i].SaveVial(nv);
                    n.AppendChild(nv);
                }
            }
            /// <summary>
            /// Loaded vials are added after any already in _Vials, so only a freshly constructed
            /// object ends up with exactly the file's vials.
            /// </summary>
            override public void LoadSequence(XmlNode n)
            {
                base.LoadSequence(n); //Load method

                try { _bCalibrationMode = (byte)int.Parse(n.SelectSingleNode("CM").InnerText); }
                catch (Exception) { _bCalibrationMode = 0; }
                try { _SummaryReport = n.SelectSingleNode("SM").InnerText; }
                catch (Exception) { _SummaryReport = null; }
                try { _Additional = (Additional)int.Parse(n.SelectSingleNode("ADD").InnerText); }
                catch (Exception) { _Additional = Additional.Nothing; }

                // The relative path "L" matches only direct L children of this SEQ, in document
                // order.
                XmlNodeList nl = n.SelectNodes("L");

                for (int i = 0; i < nl.Count; i++)
                {
                    AutosamplerVial v = new AutosamplerVial();
                    v.LoadVial(nl[i]);
                    _Vials.Add(v);
                }
            }

        }

        /// <summary>
        /// stores a sequence of manual injections
        /// </summary>
        public class ManualSequence : BasicSequence
        {
            List<ManualInjection> _Injections;

            public ManualSequence()
            {
                _Typ = SeqencePartTyp.ManualSequencePart;
                _Injections = new List<ManualInjection>(16);
            }

            public List<ManualInjection> Injections
            {
                get { return _Injections; }
                set { _Injections = value; }
            }

            /// <summary>
            /// Entries are also named L, as in AutosamplerSequence; the SEQ's T attribute, not the
            /// element name, tells Load which class reads them.
            /// </summary>
            override public void SaveSequence(XmlNode n)
            {
                XmlDocument doc = n.OwnerDocument;

                base.SaveSequence(n); //Save method

                XmlNode ni;
                for (int i = 0; i < _Injections.Count; i++)
                {
                    ni = doc.CreateElement("L");
                    _Injections[i].SaveInjection(ni);
                    n.AppendChild(ni);
                }
            }
            /// <summary>
            /// Like the autosampler version, this appends to _Injections after any entries already
            /// there.
            /// </summary>
            override public void LoadSequence(XmlNode n)
            {
                base.LoadSequence(n); //Load method

                XmlNodeList nl = n.SelectNodes("L");

                for (int i = 0; i < nl.Count; i++)
                {
                    ManualInjection mi = new ManualInjection();
                    mi.LoadInjection(nl[i]);
                    _Injections.Add(mi);
                }
            }
        }

        /// <summary>
        /// stores a complete sequence, as it can be stored in a sequence file
        /// </summary>
        public class Sequence
        {
            private List<BasicSequence> _Sequences; //List of alle sequences
            private SeqenceTyp _Typ;                //Type of sequence (and therefore of alle sequences)
            /// <summary>
            /// Written as the root's CO attribute; a missing or unparsable CO loads as ToMethod.
            /// </summary>
            private ChromatogramOutput _ChromatogramGeneration;

            /// <summary>
            /// A new Sequence has no parts, type ManualInjection and output ToMethod.
            /// </summary>
            public Sequence()
            {
                _Sequences = new List<BasicSequence>(1);
                _Typ = SeqenceTyp.ManualInjection;
                _ChromatogramGeneration = ChromatogramOutput.ToMethod;
            }
            /// <summary>
            /// Builds the whole XML in memory, then passes the bytes to FileIOWrapped.
            /// bRemoveWhitespave chooses compact or indented text. Throws "Save failed" when the
            /// library reports that writing failed.
            /// </summary>
            public void Save(string FileName, [MarshalAs(UnmanagedType.U1)] bool bRemoveWhitespave)
            {
                XmlDocument doc = new XmlDocument();

                //an existing file is only truncated if it is a plain xml file
                bool bXmlFile = System.IO.File.Exists(FileName);
                // bXmlFile starts as File.Exists. It is cleared only when the file opens and its
                // first character is not '<'; an empty file peeks -1 and is cleared too. If
                // opening throws, the Exists result stands.
                try
                {
                    StreamReader Reader = new StreamReader(System.IO.File.Open(FileName, FileMode.Open));
                    if (Reader.Peek() != '<')
                        bXmlFile = false;
                    Reader.Close();
                }
                catch (Exception)
                {
                }

                //Root Element
                XmlNode Root = doc.CreateElement("ChromStarSequence");
                doc.AppendChild(Root);
                // Load reads both attributes back: T is required there, while CO falls back to
                // ToMethod.
                Root.Attributes.Append(doc.CreateAttribute("T")).InnerText = ((int)_Typ).ToString();
                Root.Attributes.Append(doc.CreateAttribute("CO")).InnerText = ((int)_ChromatogramGeneration).ToString();

                MemoryStream Mem = new MemoryStream();

                //And add a sequence for each stored sequence
                XmlNode SEQ;
                for (int i = 0; i < _Sequences.Count; i++)
                {
                    SEQ = doc.CreateElement("SEQ");
                    // Load accepts only the autosampler and manual part types and throws for any
                    // other value. A part whose Typ is still Base is written here but makes Load
                    // fail.
                    SEQ.Attributes.Append(doc.CreateAttribute("T")).InnerText = ((int)_Sequences[i].Typ).ToString();
                    _Sequences[i].SaveSequence(SEQ);
                    Root.AppendChild(SEQ);
                }

                //Optionally remove the indentation and linefeeds between the xml elements
                doc.PreserveWhitespace = false;
                if (bRemoveWhitespave)
                {
                    StringWriter SW = new StringWriter();
                    XmlTextWriter XTW = new XmlTextWriter(SW); //Das passende XML-Dokument wird in den StringWriter geschrieben
                    doc.WriteTo(XTW);
                    string statementx = SW.ToString();
                    //die unformatierte Fassung wird in einem extra Stream geschrieben
                    statementx = System.Text.RegularExpressions.Regex.Replace(statementx, @"(>)\s+(<)", @"$1$2");
                    // Closing the writer also closes Mem, but MemoryStream.ToArray still returns
                    // the written bytes afterwards.
                    StreamWriter sw = new StreamWriter(Mem);
                    sw.Write(statementx);
                    sw.Close();
                }
                else
                {
                    // Because PreserveWhitespace is false, XmlDocument.Save writes the document
                    // indented.
                    doc.Save(Mem);
                }

                //and finalize the memory stream into a file
                if (FileIOWrapped.NewCStarFile(FileName) != 2) //let the FileIOLib take care of a new file
                {
                    // Reached only when NewCStarFile did not return 2; otherwise Save ends without
                    // writing the packet.
                    FileIOWrapped.CheckCStarFile(FileName, FileAccess.ReadWrite);

                    // Looks up entries under 18, the same number Load reads. If any exist, the
                    // packet replaces the one at the first entry's position instead of adding a
                    // new one.
                    List<FileIOWrapped.cstar_history_entry_wr> History = FileIOWrapped.History(FileName, 18);

                    byte[] packet = Mem.ToArray();
                    if (History.Count > 0) //if there is an data place available replace
                    {
                        if (!FileIOWrapped.Replace(FileName, 18u, (int)History[0].unPos, packet, (uint)packet.Length))
                        {
                            throw new System.Exception("Save failed");
                        }
                    }
                    else
                    {
                        if (bXmlFile) //since the file is locked by the file iolib being in multi-get_tic_data mode we cannot just delete the file
                            System.IO.File.Open(FileName, FileMode.Truncate).Close();

                        string Dummy = "";
                        if (!FileIOWrapped.SaveCStarData(FileName, packet, 18u, 0u, Dummy, Dummy, 0u))
                        {
                            throw new System.Exception("Save failed");
                        }
                    }
                }
            }

            /// <summary>
            /// Parts are appended to _Sequences. If an exception is thrown partway, the parts read
            /// before it stay in the list.
            /// </summary>
            public void Load(string FileName)
            {

                System.Xml.XmlDocument doc = new XmlDocument();

                //Loading sequences first with the filelib.dll is done to speed up multi-file, because a sequence file is often part of more than one tuple
                //and the file open of filelib.dll uses a lookup table
                FileIOWrapped.CheckCStarFile(FileName, FileAccess.Read);
                // Any exception in this block, including no entry under 18, a failed LoadCStarData
                // or bytes that are not valid XML, falls back to doc.Load(FileName).
                // CheckCStarFile runs before the try, so its exceptions reach the caller.
                try
                {
                    List<FileIOWrapped.cstar_history_entry_wr> History = FileIOWrapped.History(FileName, 18);
                    if (History.Count == 0) throw new System.Exception("No Squence Available");

                    int DummyI = 0;
                    ValueType DummyV = null;
                    Byte[] pData = null;
                    if (!FileIOWrapped.LoadCStarData(FileName, 18u, (int)History[0].unPos, ref pData, ref DummyV, ref DummyI))
                    {
                        throw new System.Exception("Load Failed");
                    }

                    MemoryStream mem = new MemoryStream(pData);
                    doc.Load(mem);

                }
                catch (Exception) //If that fails the usual way in 'non-library-format' which is a little bit slow...
                {
                    doc.Load(FileName);
                }

                //Root element must be ChromStarSequence
                XmlNode Root = doc.SelectSingleNode("ChromStarSequence");
                if (Root == null) throw new System.Exception("No Root-Element available");

                //The first attribute is the type of sequence
                SeqencePartTyp SPT;
                // The type is required: a missing or non-integer T throws "Sequence typ missing".
                try { _Typ = (SeqenceTyp)int.Parse(Root.Attributes["T"].InnerText); }
                catch (Exception) { throw new System.Exception("Sequence typ missing"); }

                try { _ChromatogramGeneration = (ChromatogramOutput)int.Parse(Root.Attributes["CO"].InnerText); }
                catch (Exception) { _ChromatogramGeneration = ChromatogramOutput.ToMethod; }

                XmlNodeList nl = Root.SelectNodes("SEQ");

                for (int i = 0; i < nl.Count; i++)
                {
                    // Each SEQ must carry its own T; a missing one aborts the load.
                    try { SPT = (SeqencePartTyp)int.Parse(nl[i].Attributes["T"].InnerText); }
                    catch (Exception) { throw new System.Exception("Missing part sequence type"); }
                    switch (SPT)
                    {
                        case SeqencePartTyp.AutosamplerSequencePart:
                            {
                                AutosamplerSequence PartS = new AutosamplerSequence();
                                PartS.LoadSequence(nl[i]);
                                _Sequences.Add(PartS);
                            }
                            break;
                        case SeqencePartTyp.ManualSequencePart:
                            {
                                ManualSequence PartS = new ManualSequence();
                                PartS.LoadSequence(nl[i]);
                                _Sequences.Add(PartS);

                            }
                            break;
                        // Any other part type, including Base, aborts the whole load.
                        default: throw new System.Exception("Invalid sequence type");
                    }

                }
            }

            public List<BasicSequence> Sequences
            {
                get { return _Sequences; }
                set { _Sequences = value; }
            }
            public SeqenceTyp Typ
            {
                get { return _Typ; }
                set { _Typ = value; }
            }

            public ChromatogramOutput ChromatogramGeneration
            {
                get { return _ChromatogramGeneration; }
                set { _ChromatogramGeneration = value; }
            }

        }
    }
}
