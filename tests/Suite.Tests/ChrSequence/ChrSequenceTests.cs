using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChrSequence;
using EvtaVan;
using SolbeVo.Sequence;
using Xunit;

namespace Suite.Tests.ChrSequenceTests
{
    /// <summary>
    /// The sequence editor as its window joins it: MainForm hosts the editor, saves through
    /// SolbeVo and takes the CSV import's lines. Files go to a temporary folder.
    /// </summary>
    public class ChrSequenceTests : IDisposable
    {
        readonly string _Dir = Path.Combine(Path.GetTempPath(), "ChrSequenceTests" + Guid.NewGuid().ToString("N"));
        readonly MainForm _Form;

        public ChrSequenceTests()
        {
            Directory.CreateDirectory(_Dir);
            _Form = new MainForm(null, new ChromUser { Username = "Tester" }, null);
            _Form.Show();
        }

        public void Dispose()
        {
            _Form.Dispose();
            Directory.Delete(_Dir, true);
        }

        static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }

        UserControl Editor
        {
            get { return (UserControl)typeof(MainForm).GetField("_Editor", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_Form); }
        }

        static T Find<T>(Control c, string name) where T : Control
        {
            return (T)c.Controls.Find(name, true)[0];
        }

        [Fact]
        public void ManualSequenceOfThreeLinesSavedThroughMainFormLoadsBack()
        {
            DataGridView grid = Find<DataGridView>(Assert.IsType<ManualSequenceEditor>(Editor), "SampleTableDGV");
            for (int i = 0; i < 3; i++)
            {
                grid["SampleIDColumn", i].Value = "S" + (i + 1);
                grid["WeightColumn", i].Value = 1.5f * (i + 1);
            }
            string file = Path.Combine(_Dir, "manual.csq");

            Assert.True((bool)Call(_Form, "SaveSequence", file));

            Sequence back = new Sequence();
            back.Load(file);
            Assert.Equal(SeqenceTyp.ManualInjection, back.Typ);
            ManualSequence m = Assert.IsType<ManualSequence>(Assert.Single(back.Sequences));
            Assert.Equal(new[] { "S1", "S2", "S3" }, m.Injections.Select(x => x.SampleID));
            Assert.Equal(new[] { 1, 2, 3 }, m.Injections.Select(x => x.InjectionNumber));
            Assert.Equal(4.5f, m.Injections[2].Weight);
            // The save starts the file's audit trail.
            SequenceAuditTrail trail = new SequenceAuditTrail();
            trail.Load(file);
            Assert.NotEmpty(trail.Changes);
        }

        [Fact]
        public void AutosamplerBlockOverFiveVialsWithTwoInjectionsGivesTenInjections()
        {
            Call(_Form, "NewSequence", SeqenceTyp.Autosampler);
            AutosamplerSequenceEditor editor = Assert.IsType<AutosamplerSequenceEditor>(Editor);
            ASSequenceInput block = (ASSequenceInput)Assert.Single(editor.DataControl);
            Find<NumericUpDown>(block, "EndVialNUD").Value = 5;
            DataGridView grid = Find<DataGridView>(block, "SampleTableDGV");
            for (int i = 0; i < grid.Rows.Count; i++)
                grid["InjectionsColumn", i].Value = 2;
            string file = Path.Combine(_Dir, "auto.csq");

            Assert.True((bool)Call(_Form, "SaveSequence", file));

            Sequence back = new Sequence();
            back.Load(file);
            Assert.Equal(SeqenceTyp.Autosampler, back.Typ);
            AutosamplerSequence a = Assert.IsType<AutosamplerSequence>(Assert.Single(back.Sequences));
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, a.Vials.Select(v => v.VialNo));
            Assert.Equal(10, a.Vials.Sum(v => v.Injections));
        }

        /// <summary>
        /// Maps sample ID to column 1 and weight to column 2 and reads the file into the preview.
        /// </summary>
        ImportCSVSampleData Preview(string text)
        {
            string csv = Path.Combine(_Dir, "samples.csv");
            File.WriteAllText(csv, text);
            ImportCSVSampleData dlg = new ImportCSVSampleData(false);
            dlg.Show();
            Find<CheckBox>(dlg, "SampleIDCB").Checked = true;
            Find<NumericUpDown>(dlg, "SampleIDNUD").Value = 1;
            Find<CheckBox>(dlg, "WeightCB").Checked = true;
            Find<NumericUpDown>(dlg, "WeightNUD").Value = 2;
            Find<TextBox>(dlg, "CSVPathEB").Text = csv;
            return dlg;
        }

        [Fact]
        public void CsvWithTwoSamplesFillsTwoLinesWithTheirIDsAndWeights()
        {
            ImportCSVSampleData dlg = Preview("S1;12.5\nS2;7.25\n");
            Find<Button>(dlg, "OKButt").PerformClick();
            Assert.Equal(DialogResult.OK, dlg.DialogResult);

            Call(_Form, "InsertCSVData", dlg.CSVData);

            ManualSequence m = (ManualSequence)((ManualSequenceEditor)Editor).SampleData.Sequences[0];
            Assert.Equal(new[] { "S1", "S2" }, m.Injections.Select(x => x.SampleID));
            Assert.Equal(new[] { 12.5f, 7.25f }, m.Injections.Select(x => x.Weight));
        }

        [Fact]
        public void CsvLineWithAMissingColumnIsMarkedAndNotImported()
        {
            ImportCSVSampleData dlg = Preview("S1;12.5\nS2\n");

            DataGridView preview = Find<DataGridView>(dlg, "PreviewDGV");
            Assert.Equal("", preview.Rows[0].ErrorText);
            Assert.NotEqual("", preview.Rows[1].ErrorText);
            Find<Button>(dlg, "OKButt").PerformClick();
            ImportCSVSampleData.ConvertedLine line = Assert.Single(dlg.CSVData);
            Assert.Equal("S1", line.SampleID);
        }

        [Fact]
        public void UndoAfterARemovedVialRowBringsItBack()
        {
            Sequence s = new Sequence();
            s.Typ = SeqenceTyp.Autosampler;
            AutosamplerSequence part = new AutosamplerSequence();
            foreach (string id in new[] { "A", "B", "C" })
                part.Vials.Add(new AutosamplerVial { VialNo = part.Vials.Count + 1, Injections = 1, SampleID = id });
            s.Sequences.Add(part);
            Call(_Form, "ShowSequence", s, SeqenceTyp.Autosampler);
            AutosamplerSequenceEditor editor = (AutosamplerSequenceEditor)Editor;
            ASSequenceInput block = (ASSequenceInput)editor.DataControl[0];
            DataGridView grid = Find<DataGridView>(block, "SampleTableDGV");
            grid.ClearSelection();
            grid["SampleIDColumn", 1].Selected = true;

            Call(block, "DeleteToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "A", "C" }, block.SequenceData.Vials.Select(v => v.SampleID));

            Call(_Form, "OnUndo", null, EventArgs.Empty);
            AutosamplerSequence back = (AutosamplerSequence)editor.SampleData.Sequences[0];
            Assert.Equal(new[] { "A", "B", "C" }, back.Vials.Select(v => v.SampleID));
        }
    }
}
