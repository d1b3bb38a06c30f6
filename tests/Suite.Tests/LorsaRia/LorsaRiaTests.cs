using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using LorsaRia;
using RALRONEX;
using SolbeVo.Configuration;
using SolbeVo.Method;
using Xunit;

namespace LorsaRiaTests
{
    public class LorsaRiaTests : IDisposable
    {
        readonly string _Dir = Path.Combine(Path.GetTempPath(), "LorsaRia" + Guid.NewGuid().ToString("N"));

        public LorsaRiaTests() { Directory.CreateDirectory(_Dir); }

        public void Dispose() { Directory.Delete(_Dir, true); }

        /// <summary>An instrument with two A/D channels, UV on 1 and RI on 2.</summary>
        ConfigFileReader Instrument()
        {
            ConfigurationFile config = new ConfigurationFile();
            config.ADCSource = new ConfigurationADCSource();
            config.ADCSource.Channels.Add(new ConfigurationChannel("UV", 1, "mV", 0, 1));
            config.ADCSource.Channels.Add(new ConfigurationChannel("RI", 2, "mV", 0, 1));
            string ccf = Path.Combine(_Dir, "i.ccf");
            config.Save(ccf);
            return new ConfigFileReader(ccf);
        }

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static DataGridView Grid(Control page, string name)
        {
            return (DataGridView)page.Controls.Find(name, true)[0];
        }

        [Fact]
        public void EventAndPeakLineEnteredInThePagesAreInTheMethodAndSurviveSaveAndLoad()
        {
            MethodCtrl ctrl = new MethodCtrl(Instrument());
            MethodContainer method = new MethodContainer();
            method.Info.Author = "ann";
            ctrl.Method = method;

            // One analysis and one peak table page for each configured channel.
            Array channels = Field<Array>(ctrl, "_ChannelProperties");
            object uv = channels.GetValue(0);
            Assert.NotNull(uv);
            Assert.NotNull(channels.GetValue(1));
            Assert.Null(channels.GetValue(2));
            Assert.Equal("UV", (string)uv.GetType().GetField("ChannelName").GetValue(uv));
            ChannelProperties analysis = (ChannelProperties)uv.GetType().GetField("Analysis").GetValue(uv);
            PeakTablePage peaks = (PeakTablePage)uv.GetType().GetField("PeakTable").GetValue(uv);

            Grid(analysis, "IntegrationGrid").Rows.Add(1.5f, ChannelProperties.FunctionIntToFunctionString(Integration.HORIZONTAL), null, 1f);
            DataGridView table = Grid(peaks, "CalcPeakTable");
            int row = table.Rows.Add(1);
            table[0, row].Value = "1.2";
            table[1, row].Value = "1.8";
            table.Rows[row].Cells["CalcPeakPeakname"].Value = "Caffeine";

            string met = Path.Combine(_Dir, "m.met");
            Assert.Equal(0, ctrl.Method.Save(met, true, "ann"));
            MethodContainer loaded = new MethodContainer();
            Assert.Equal(0, loaded.Load(met));

            Integration ev = Assert.Single(loaded.ChannelConfig[0].Integration);
            Assert.Equal(Integration.HORIZONTAL, ev.FunctionTyp);
            Assert.Equal(1.5f, ev.Time);
            CalculationPeakTableLine line = Assert.Single(loaded.Calc[0].PeakTable);
            Assert.Equal("Caffeine", line.Peakname);
            Assert.Equal(1.2f, line.timeStart);
            Assert.Equal(1.8f, line.timeEnd);
            Assert.Empty(loaded.Calc[1].PeakTable);

            // Bound to the loaded method, the pages show it again.
            MethodCtrl again = new MethodCtrl(Instrument());
            again.Method = loaded;
            object uv2 = Field<Array>(again, "_ChannelProperties").GetValue(0);
            PeakTablePage peaks2 = (PeakTablePage)uv2.GetType().GetField("PeakTable").GetValue(uv2);
            Assert.Equal("Caffeine", Assert.Single(peaks2.PeakTable).Peakname);
        }

        [Fact]
        public void TimeTableRowAddedThenUndoneIsGoneAndRedoneIsBack()
        {
            LCProcControl lc = new LCProcControl(Instrument());
            lc.LCTable = new List<LCProcedure>();
            // What a click on the "new line" row does.
            object table = Field<object>(lc, "_Table");
            table.GetType().GetMethod("AddNewRow", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(table, null);
            Assert.Single(Field<IList>(lc, "_Rows"));

            lc.Undo();
            Assert.Empty(Field<IList>(lc, "_Rows"));
            lc.Redo();
            Assert.Single(Field<IList>(lc, "_Rows"));
        }

        // The time box is shared by all rows: a row clicked again while selected, or deleted while
        // selected, must not take the times entered for the row chosen after it.
        [Fact]
        public void TimeEnteredReachesOnlyTheSelectedRow()
        {
            LCProcControl lc = new LCProcControl(Instrument());
            lc.LCTable = new List<LCProcedure> {
                new LCProcedure { Time = 1f, FunctionType = 3, Value = new List<float> { 1f } },
                new LCProcedure { Time = 2f, FunctionType = 3, Value = new List<float> { 1f } },
                new LCProcedure { Time = 3f, FunctionType = 3, Value = new List<float> { 1f } } };
            List<LCProcControl.LCRow> rows = new List<LCProcControl.LCRow>(Field<List<LCProcControl.LCRow>>(lc, "_Rows"));
            NumericUpDown time = Field<NumericUpDown>(lc, "_TimeInput");

            rows[0].Selected = true;
            rows[0].Selected = true;
            rows[0].Selected = false;
            rows[1].Selected = true;
            time.Value = 5;
            Assert.Equal(1f, rows[0].RowData.Time);
            Assert.Equal(5f, rows[1].RowData.Time);

            object table = Field<object>(lc, "_Table");
            table.GetType().GetMethod("DeleteRow", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(table, new object[] { rows[1] });
            rows[2].Selected = true;
            time.Value = 7;
            Assert.Equal(5f, rows[1].RowData.Time);
            Assert.Equal(7f, rows[2].RowData.Time);
        }

        // A row switched to solvents holds only A = 100 and is shown while B still holds 30. C
        // raised then is cut back, and the parsed solvents make 100 % with none below zero.
        [Fact]
        public void SolventsShownOverHundredAreParsedWithoutNegativeParts()
        {
            ParseableLCValue solvents = Field<ParseableLCValue>(new LCProcControl(Instrument()), "_SolventParameter");
            solvents.Display(new List<float> { 70f, 30f, 0f, 0f });
            solvents.Display(new List<float> { 100f });
            List<float> parsed = null;
            solvents.OnValeChanged += () => parsed = solvents.Parse();
            Field<NumericUpDown>(solvents, "_SolventC").Value = 5;
            Assert.Equal(new List<float> { 100f, 0f, 0f, 0f }, parsed);
        }

        [Fact]
        public void HtmlExportHoldsAuthorChannelsAndTimeTableRows()
        {
            MethodContainer method = new MethodContainer();
            method.Info.Author = "ann";
            method.ChannelConfig[0].Type = ChannelConfiguration.ADCONVERTER;
            method.ChannelConfig[1].Type = ChannelConfiguration.ADCONVERTER;
            method.LCPrud = new List<LCProcedure> {
                new LCProcedure { Time = 2.5f, FunctionType = 3, Value = new List<float> { 1.25f }, IsLineUsed = true } };
            ConfigFileReader cfg = Instrument();
            cfg.ReadFile();
            string html = Path.Combine(_Dir, "m.html");

            new MethodToHTMLConverter(method, cfg).WriteHTML(html);

            string page = File.ReadAllText(html);
            Assert.Contains("<td>ann</td>", page);
            Assert.Contains("UV", page);
            Assert.Contains("RI", page);
            Assert.Contains("Pump Flow Rate", page);
            Assert.Contains(">2.5<", page);
            Assert.Contains(">1.25 ml<", page);
        }
    }
}
