using System.Drawing;
using SolbeVo.Method;
using RALRONEX;

namespace QuasaLix
{
    /// <summary>
    /// The calibration regression of each used peak of the docked channel: name and the response
    /// coefficients (y = a + b*x + c*x²).
    /// </summary>
    public class RegressionTabelle : MethodGrid
    {
        private bool _bPrintable;

        public RegressionTabelle() : base()
        {
            _ColumnSet = GetBaseColumns();
            _ItemFont = new Font("Arial", 8);
            _bPrintable = false;
        }

        public override bool Printable
        {
            get { return _bPrintable; }
        }

        public override DataColumn[] GetBaseColumns()
        {
            DataColumn[] Columns =
                {
                    new DataColumn(GetResourceString("RegressionColumnPeak"), 40, 0),
                    new DataColumn(GetResourceString("RegressionColumnA"), 25, 1, "E4"),
                    new DataColumn(GetResourceString("RegressionColumnB"), 25, 2, "E4"),
                    new DataColumn(GetResourceString("RegressionColumnC"), 25, 3, "E4"),
                };
            return Columns;
        }

        public override void LoadGridData(MethodContainer m, ConfigFileReader cfg, int nChannel)
        {
            base.LoadGridData(m, cfg, nChannel);
            _bPrintable = false;
            if (m == null || nChannel < 1 || nChannel > m.Calc.Count)
                return;

            Reset();
            for (int n = 0; n < _ColumnSet.Length; n++)
                AddColumn(_ColumnSet[n].Text, _ColumnSet[n].Width, _ColumnSet[n].nValueIndex);

            int row = 0;
            foreach (CalculationPeakTableLine line in m.Calc[nChannel - 1].PeakTable)
            {
                if (!line.IsLineUsed)
                    continue;
                AddRow();
                for (int j = 0; j < _ColumnSet.Length; j++)
                {
                    int k = _ColumnSet[j].nValueIndex;
                    if (k == 0)
                        SetCell(j, row, line.Peakname);
                    else if (line.response != null && k - 1 < line.response.Count)
                        SetCell(j, row, line.response[k - 1].ToString(_ColumnSet[j].Format));
                }
                row++;
            }
            _bPrintable = row > 0;
            CalcultateReportSize();
        }
    }

    /// <summary>
    /// The method's autosampler table: vials, injections, volume, run time, calibration and report.
    /// </summary>
    public class AutosamplerTableGrid : MethodGrid
    {
        private bool _bPrintable;

        public AutosamplerTableGrid() : base()
        {
            _ColumnSet = GetBaseColumns();
            _ItemFont = new Font("Arial", 8);
            _bPrintable = false;
        }

        public override bool Printable
        {
            get { return _bPrintable; }
        }

        public override DataColumn[] GetBaseColumns()
        {
            DataColumn[] Columns =
                {
                    new DataColumn(GetResourceString("AutosamplerColumnFirstVial"), 15, 0, "N0"),
                    new DataColumn(GetResourceString("AutosamplerColumnLastVial"), 15, 1, "N0"),
                    new DataColumn(GetResourceString("AutosamplerColumnInjections"), 15, 2, "N0"),
                    new DataColumn(GetResourceString("AutosamplerColumnVolume"), 15, 3, "N0"),
                    new DataColumn(GetResourceString("AutosamplerColumnRunTime"), 15, 4, "N2"),
                    new DataColumn(GetResourceString("AutosamplerColumnCalibration"), 20, 5),
                    new DataColumn(GetResourceString("AutosamplerColumnReport"), 40, 6),
                };
            return Columns;
        }

        public override void LoadGridData(MethodContainer m, ConfigFileReader cfg, int nChannel)
        {
            base.LoadGridData(m, cfg, nChannel);
            _bPrintable = false;
            if (m == null || m.AutosamplerTable == null)
                return;

            Reset();
            for (int n = 0; n < _ColumnSet.Length; n++)
                AddColumn(_ColumnSet[n].Text, _ColumnSet[n].Width, _ColumnSet[n].nValueIndex);

            int row = 0;
            foreach (AutosamplerLine line in m.AutosamplerTable)
            {
                if (!line.IsLineUsed)
                    continue;
                AddRow();
                for (int j = 0; j < _ColumnSet.Length; j++)
                {
                    string s = null;
                    switch (_ColumnSet[j].nValueIndex)
                    {
                        case 0: s = line.FirstVial.ToString(_ColumnSet[j].Format); break;
                        case 1: s = line.LastVial.ToString(_ColumnSet[j].Format); break;
                        case 2: s = line.Injections.ToString(_ColumnSet[j].Format); break;
                        case 3: s = line.Volume.ToString(_ColumnSet[j].Format); break;
                        case 4: s = line.RunTime.ToString(_ColumnSet[j].Format); break;
                        case 5: s = CalibrationName(line.Calibration); break;
                        case 6: s = line.ReportFile; break;
                    }
                    SetCell(j, row, s == null ? "" : s);
                }
                row++;
            }
            _bPrintable = row > 0;
            CalcultateReportSize();
        }

        private string CalibrationName(byte nCalibration)
        {
            if (nCalibration == MethodContainer.CALIBRATION_ONEPOINT) return GetResourceString("AuditCalibrationOnePoint");
            if (nCalibration == MethodContainer.CALIBRATION_AVERAGE) return GetResourceString("AuditCalibrationAverage");
            if (nCalibration == MethodContainer.CALIBRATION_MULTI) return GetResourceString("AuditCalibrationMulti");
            return "";
        }
    }
}
