using System;
using System.Collections.Generic;
using System.IO;
using SolbeVo.Method;
using SolbeVo.Sequence;

namespace ChrRuntime
{
    /// <summary>
    /// The sequence line's settings for the running method, and the check of a sequence's methods.
    /// </summary>
    public partial class SequenceProcess
    {
        /// <summary>
        /// Copies the current sequence line into the loaded method: the samples of a manual line
        /// into its sample table, the vials of an autosampler line into its autosampler and sample
        /// tables, which makes it an autosampler method, the line's report into the method's report.
        /// </summary>
        private void GenerateExecutableMethod(BasicSequence Line, MethodContainer Method)
        {
            if (Line.Report != null && Line.Report.Length > 0)
                Method.Info.ReportFile = Line.Report;
            if (Line is ManualSequence)
            {
                Method.SampleTable.Clear();
                List<ManualInjection> Injections = ((ManualSequence)Line).Injections;
                for (int i = 0; i < Injections.Count; i++)
                {
                    // SampleTable[n - 1] holds the sample of injection n (MainForm.StartAquisition).
                    int n = Injections[i].InjectionNumber > 0 ? Injections[i].InjectionNumber : i + 1;
                    while (Method.SampleTable.Count < n)
                        Method.SampleTable.Add(new SampleTableLine());
                    SampleTableLine s = ToSampleTableLine(Injections[i]);
                    s.Vial_Injection = n;
                    Method.SampleTable[n - 1] = s;
                }
            }
            else if (Line is AutosamplerSequence)
            {
                AutosamplerSequence AS = (AutosamplerSequence)Line;
                Method.Info.ASFlag = true;
                Method.AutosamplerTable.Clear();
                Method.SampleTable.Clear();
                foreach (AutosamplerVial vial in AS.Vials)
                {
                    AutosamplerLine a = new AutosamplerLine();
                    a.FirstVial = vial.VialNo;
                    a.LastVial = vial.VialNo;
                    a.Injections = vial.Injections;
                    a.Volume = (int)vial.Volumne;
                    a.RunTime = vial.Runtime;
                    a.Calibration = AS.CalibrationMode;
                    a.ReportFile = Method.Info.ReportFile;
                    a.IsLineUsed = true;
                    Method.AutosamplerTable.Add(a);
                    // SampleTable[vial - 1] holds the sample of vial n (MethodProcess.GetMethodConflicts).
                    while (Method.SampleTable.Count < vial.VialNo)
                        Method.SampleTable.Add(new SampleTableLine());
                    SampleTableLine s = ToSampleTableLine(vial);
                    s.Vial_Injection = vial.VialNo;
                    Method.SampleTable[vial.VialNo - 1] = s;
                }
            }
        }

        private static SampleTableLine ToSampleTableLine(SampleData Data)
        {
            SampleTableLine s = new SampleTableLine();
            s.SampleID = Data.SampleID;
            s.Factor = Data.Factor;
            s.Weight = Data.Weight;
            s.intStd = Data.IntStd;
            s.Level = Data.ConcentrationLevel;
            s.Info = Data.Info ?? "";
            s.IsLineUsed = true;
            return s;
        }

        private AutosamplerSequence CurrentASLine
        {
            get { return _Sequence.Sequences[_SequenceNo] as AutosamplerSequence; }
        }

        /// <summary>The calibration of the current autosampler line (MethodContainer.CALIBRATION_*), else none.</summary>
        public byte CalibrationMode
        {
            get { return CurrentASLine != null ? CurrentASLine.CalibrationMode : MethodContainer.CALIBRATION_NONE; }
        }

        /// <summary>Whether the current autosampler line asks for the FIA scattering calculation.</summary>
        public bool ExecuteScatterCalculation
        {
            get { return CurrentASLine != null && CurrentASLine.AdditionalOptions == Additional.ScatteringCalculation; }
        }

        /// <summary>The first vial of the current autosampler line (1 for a manual line).</summary>
        public int NextStartVial
        {
            get { return CurrentASLine != null && CurrentASLine.Vials.Count > 0 ? CurrentASLine.FirstVial : 1; }
        }

        /// <summary>The summary report of the current autosampler line (null: none).</summary>
        public string SummaryReportShape
        {
            get { return CurrentASLine != null ? CurrentASLine.SummaryReport : null; }
        }

        /// <summary>
        /// Reads the changed sequence file; it replaces the running sequence when
        /// UpdateSequenceIfNessesary is next called.
        /// </summary>
        public void ActualizeSequence()
        {
            Sequence s = new Sequence();
            s.Load(_LoadedSequenceFile);
            UpdateRelativeFilePathes(s, Path.GetDirectoryName(_LoadedSequenceFile));
            _UpdateSequence = s;
            _bSequenceChanged = false;
        }

        /// <summary>
        /// The conflicts of each line's method from nCheckStartSequenceLine on (all lines for -1):
        /// a method that can't be loaded, and what MethodProcess.GetMethodConflicts finds in it.
        /// </summary>
        public static List<SequenceConflicts> GetSequenceConflicts(string SequenceFile, Sequence Seq,
            int nCheckStartVialInjection, int nCheckStartInjection, int nCheckStartSequenceLine)
        {
            List<SequenceConflicts> Conflicts = new List<SequenceConflicts>();
            if (Seq.Sequences.Count == 0)
            {
                Conflicts.Add(new SequenceConflicts(ResourceControl.GetString("SequenceLoadError"), SequenceFile, SequenceConflictLevel.Error, null));
                return Conflicts;
            }
            UpdateRelativeFilePathes(Seq, Path.GetDirectoryName(SequenceFile));
            for (int i = Math.Max(0, nCheckStartSequenceLine); i < Seq.Sequences.Count; i++)
            {
                string MethodFile = Seq.Sequences[i].Method;
                MethodContainer m = new MethodContainer();
                if (!File.Exists(MethodFile) || m.Load(MethodFile) != 0)
                {
                    Conflicts.Add(new SequenceConflicts(ResourceControl.GetString("MethodCantBeLoaded"), MethodFile, SequenceConflictLevel.Error, MethodFile));
                    continue;
                }
                foreach (SequenceConflictedForm.MethodConflict c in MethodProcess.GetMethodConflicts(m, MethodFile))
                {
                    string Text = string.Format(ResourceControl.GetString("ConflictText" + c._Conflict.ToString()),
                        Path.GetFileName(MethodFile), c._ConflictParameter, c._ConflictParameter2);
                    Conflicts.Add(new SequenceConflicts(ResourceControl.GetString("Conflict" + c._Conflict.ToString()), Text,
                        c._Level == SequenceConflictedForm.MethodConflict.ConflictLevel.Error ? SequenceConflictLevel.Error : SequenceConflictLevel.Warning,
                        MethodFile));
                }
            }
            return Conflicts;
        }
    }
}
