/*
 * Provides the properties dialog for the calibration curve grid report element. Check boxes and
 * numeric fields map straight to public properties. Fonts, colors and the bar fill brush are held
 * in fields and change only through modal pickers. The constructor sets the font and color
 * defaults, so a picker never receives an unset font. Each click handler hands the current value
 * to its dialog and writes back only on OK, so Cancel leaves the stored value unchanged.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms;


namespace QuasaLix
{
    /// <summary>
    /// Eigenschaftsbearbeitung für die kalibrierte Bemessungen 
    /// ReportCalibrationCurveGrid
    /// </summary>
    public partial class ReportCalibrationCurveGridPropertie : ReportCalibrationGridPropertie
    {
        /// <summary>
        /// Konstruktor für das Propertie-Dialog-Objekt
        /// </summary>
        public ReportCalibrationCurveGridPropertie()
        {
            InitializeComponent();
            // _BarFillBrush is not set here, so it stays null until the brush dialog returns OK.
            _BarFillGradientRotationAngel = 0f;
            _AxeLabelFont = new Font("Arial", 10f, FontStyle.Bold);
            _AxeLabelColor = Color.Black;
            _AxeScaleFont = new Font("Arial", 10F, FontStyle.Regular);
            _AxeScaleColor = Color.Black;
            _LegendFont = new Font("Arial", 12F, FontStyle.Bold);
            _LegendFontColor = Color.Black;
           }





        /// <summary>
        /// Handel ereigniss änder der Erscheinen des Blockes
        /// Dialog Ändere den Abfülbarstil der Blocke
        /// </summary>
        private void OnBarFillingClicked(object sender, EventArgs e)
        {
            BrushSelectDialog dialog = new BrushSelectDialog();
            dialog.CreatedBrush = _BarFillBrush;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                _BarFillBrush = dialog.CreatedBrush;
                // The angle is copied together with the brush so that both describe the same fill.
                _BarFillGradientRotationAngel = dialog.GradientRotationAngel;
            }

        }


        /// <summary>
        /// Label, scale and legend font handlers follow the same steps; only the pair of fields
        /// they read and write differs.
        /// </summary>
        private void OnLabelFontClicked(object sender, EventArgs e)
        {
            FontSelectDialog dialog = new FontSelectDialog();
            dialog.TextFont = _AxeLabelFont;
            dialog.TextColor = _AxeLabelColor;
            dialog.OnlySolidFill = true;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                _AxeLabelFont = dialog.TextFont;
                _AxeLabelColor = dialog.TextColor;
            }

        }

        private void OnScaleFontClicked(object sender, EventArgs e)
        {
            FontSelectDialog dialog = new FontSelectDialog();
            dialog.TextFont = _AxeScaleFont;
            dialog.TextColor = _AxeScaleColor;
            dialog.OnlySolidFill = true;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                _AxeScaleFont = dialog.TextFont;
                _AxeScaleColor = dialog.TextColor;
            }
        }

        private void OnCurveColorClicker(object sender, EventArgs e)
        {
            ColorDialog dialog = new ColorDialog();
            // The button's back color is itself the stored curve color that CurveColor reads, so
            // no separate field is kept.
            dialog.Color = CalibCurveColorButt.BackColor;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                CalibCurveColorButt.BackColor = dialog.Color;
            }
        }

        private void OnLegendFontClicked(object sender, EventArgs e)
        {
           FontSelectDialog dialog = new FontSelectDialog();
            dialog.TextFont = _LegendFont;
            dialog.TextColor = _LegendFontColor;
            dialog.OnlySolidFill = true;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                _LegendFont = dialog.TextFont;
               _LegendFontColor = dialog.TextColor;
            }
        }
    }
}
