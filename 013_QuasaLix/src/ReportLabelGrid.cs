/*
 * Lays out pairs of labels as a two-column list inside a report box and exports them as CSV.
 * AddRow creates a text label and an optional value label, gives them the grid's current column
 * font and brush, and registers them as child reports. AlignElements places every row below the
 * caption using the offsets, row height and margins, and grows the box downward when the rows no
 * longer fit. The constructor, OnReSize and OnLayoutPointMoved call AlignElements; AddRow and the
 * property setters do not, so their changes show only on the next alignment. Two layout points let
 * a graphical designer drag the left offset and the column split, and the moves are written back
 * into the same fields.
 */
using System.Drawing;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace QuasaLix
{
    /// <summary>
    /// Baut aus Texten und deren Werte in Paaren ein Documentationsfeld aus.
    /// </summary>
    [XmlInclude(typeof(ReportDADParameter))]
    [XmlInclude(typeof(ReportDocumentation))]
    [XmlInclude(typeof(ReportFileDocumentation))]
    [XmlInclude(typeof(ReportAuditTrail))]
    [XmlInclude(typeof(ReportSpectrumParameter))]
    public class ReportLabelGrid : ReportBox, GraficLayouter, CSVExportable
    {

        #region public Methoden

        /// <summary>
        /// The row list is created before AlignElements runs; with no rows yet, that call only
        /// recalculates the top margin list.
        /// </summary>
        public ReportLabelGrid()
        {
            _Rows = new List<DocumentRow>();

            _fLeftOffset = 0; 
            _fTopOffset = 0;
            _fItemMargin = 0; // Abstand zwischen Zeilen
            _fColumnMargin = 0; // Abstand zwischen Text und Value
            _fItemHeight = 6;

            _TextColumnFont = new Font("Arial", 10.0f);
            _ValueColumnFont = new Font("Arial", 10.0f);
            _TextColumnBrush = new SolidBrush(Color.Black);
            _ValueColumnBrush = new SolidBrush(Color.Black);
            
            AlignElements();

            // Layoutpoints definieren
            _LayoutPoints = new List<LayoutPoint>();
            // The order of this list matters: LayoutPoints and OnLayoutPointMoved treat index 0 as
            // the left offset and index 1 as the column split.
            _LayoutPoints.Add(new LayoutPoint(this, LayoutPoint.Dock.Top, 0, 0, null));
            _LayoutPoints.Add(new LayoutPoint(this, LayoutPoint.Dock.Top, 1, 0, null));
        }

        /// <summary>
        /// Prüft ob der Report Werte enthält.
        /// </summary>
        public override bool Printable
        {
            get
            {
                // True only when at least one row was added, whether or not it has a value.
                return (_Rows.Count == 0 ? false : true);
            }
        }

        /// <summary>
        /// Fügt eine neue Zeile an.
        /// </summary>
        /// <param name="Text">Text</param>
        /// <param name="Value">Wert</param>
        public void AddRow(string Text, string Value)
        {
            // Each row gets its own label objects, but they take the font and brush the grid holds
            // at this moment; later font changes reach them only through UpdateFont.
            DocumentRow NewRow = new DocumentRow();
            NewRow.Text = new ReportLabel();
            NewRow.Text.IsSaveable = false;
            NewRow.Text.IsSelectable = false;
            NewRow.Text.Text = Text;
            NewRow.Text.TextAligment.Alignment = StringAlignment.Near;
            NewRow.Text.Font = _TextColumnFont;
            NewRow.Text.FontBrush = _TextColumnBrush;
            
            // A null value makes a one-column row with no value label, which ToCSV writes without
            // a separator.
            if (Value != null)
            {
                NewRow.Value = new ReportLabel();
                NewRow.Value.IsSaveable = false;
                NewRow.Value.IsSelectable = false;
                NewRow.Value.Text = Value;
                NewRow.Value.TextAligment.Alignment = StringAlignment.Near;
                NewRow.Value.Font = _ValueColumnFont;
                NewRow.Value.FontBrush = _ValueColumnBrush;
            }

            // The row's index in _Rows becomes its vertical slot in AlignElements, so rows are
            // shown in the order they were added.
            _Rows.Add(NewRow); // Paar speichern

            // The new labels keep their default position until AlignElements runs again, for
            // example on a resize.
            AddReport(NewRow.Text, true);
            if (NewRow.Value != null)
                AddReport(NewRow.Value, true);
        }

        /// <summary>
        /// Löscht alle Zeilen
        /// </summary>
        public void Reset()
        {
            // Both labels of each row are taken out of SubReports before the rows are dropped; the
            // grid's height is left as AlignElements last grew it.
            foreach(DocumentRow r in _Rows)
            {
                SubReports.Remove(r.Text);
                SubReports.Remove(r.Value);
            }
            _Rows.Clear();
        }

        protected override void MoreDisignerLoadings()
        {
            base.MoreDisignerLoadings();
 
            // The previous designer control's property objects are disposed before the control is
            // replaced, so they are not left behind.
            if (ReportControl != null)
            {
                if (ReportControl.OnlinePropertie != null)
                    ReportControl.OnlinePropertie.Dispose();
                if (ReportControl.Propertie != null)
                    ReportControl.Propertie.Dispose();
            }
            
            // Designer-Control mit den Dispositionsdaten umschalten
            ReportControl = new ReportLabelGridControl(this);
        }

        #endregion


        #region gefüllen bzw abgelehnte Methoden

        /// <summary>
        /// Druck des Dokumentationsfeldes.
        /// </summary>
        /// <param name="g">Zeichenfeld</param>
        /// <param name="CorrectedPrintLocation">Position des Reportes ohne benutzerdefinierten Abstand</param>
        /// <param name="ContinuePrintData">Daten der letzten Druckunterbrechung</param>
        /// <param name="fPrintEnd">Position des unteren Randes</param>
        /// <returns>Daten der letzten Druckunterbrechung</returns>
        public override object Print(Graphics g, PointF CorrectedPrintLocation, object ContinuePrintData, float fPrintEnd)
        {
            // The top margin list of the child labels is recomputed right before printing, so rows
            // added since the last alignment are included; the base class does the actual drawing
            // and continuation.
            BaseReport.CalculateTopMarginList(ref _SubReports);
            return base.Print(g, CorrectedPrintLocation, ContinuePrintData, fPrintEnd);
        }

        #endregion


        #region public Eigenschaften

        /// <summary>
        /// Richtet die inneren Elemente an ihr Position aus.
        /// </summary>
        public void AlignElements()
        {
            RectangleF TextBounds = _CaptionText.Bounds;

            float TitleOffset = 0;
            // Intern takes half the caption height as the title offset and Extern the full height;
            // any other caption style starts rows directly at the top. With a caption 8 high,
            // Intern gives 4.
            if (_CaptionPosition == CaptionStyle.Intern)
                TitleOffset = TextBounds.Height / 2;
            else if (_CaptionPosition == CaptionStyle.Extern)
                TitleOffset = TextBounds.Height;

            if (_Rows != null)
            {
                for (int i = 0; i < _Rows.Count; i++)
                {
                    // Row i is placed at Y = Location.Y + title offset + TopOffset + (ItemHeight +
                    // ItemMargin) * i. With the defaults (height 6, margin 0) and a title offset
                    // of 4, row 2 starts 16 below the box top.
                    _Rows[i].Text.Location = new PointF(Location.X + _fLeftOffset, Location.Y + TitleOffset + _fTopOffset + (_fItemHeight + _fItemMargin) * i);
                    // The text column takes half the width minus the left offset and the column
                    // margin: with width 100, LeftOffset 5 and ColumnMargin 3 it is 42 wide.
                    _Rows[i].Text.Size = new SizeF(Size.Width / 2 - _fLeftOffset - _fColumnMargin, _fItemHeight);

                    if (_Rows[i].Value != null)
                    {
                        // The value label starts where the text label ends, at Location.X + 47 in
                        // the example above, and is given the width minus the text width, 58.
                        _Rows[i].Value.Location = new PointF(Location.X + _fLeftOffset + _Rows[i].Text.Size.Width, Location.Y + TitleOffset + _fTopOffset + (_fItemHeight + _fItemMargin) * i);
                        _Rows[i].Value.Size = new SizeF(Size.Width - _Rows[i].Text.Size.Width, _fItemHeight);
                    }
                }

                // Report anpassen
                if (_Rows.Count > 0 && (_Rows[_Rows.Count - 1] != null) && (_Rows[_Rows.Count - 1].Text != null))
                {
                    // Only the last row's text label is checked, because rows are stacked and it
                    // is the lowest.
                    RectangleF b = _Rows[_Rows.Count - 1].Text.Bounds;
                    if (b.Bottom > Bounds.Bottom)
                    {
                        // The box only ever grows here: if that label ends at 120 and the box at
                        // 110, the height increases by 10. It never shrinks when rows are removed.
                        _Size = new SizeF(Size.Width, Size.Height + b.Bottom - this.Bounds.Bottom);
                    }
                }
            }

            // Runs after the positions change so the margin list matches the new layout.
            BaseReport.CalculateTopMarginList(ref _SubReports);
        }

        /// <summary>
        /// Verarbeitet die Anpassung der Größe.
        /// </summary>
        /// <param name="fDeltaW">Relativer Größenzuwachs in der Breite</param>
        /// <param name="fDeltaH">Relativer Größenzuwachs in der Höhe</param>
        public override void OnReSize(float fDeltaW, float fDeltaH)
        {
            // The base call comes first so that the new Size is in place before the rows are
            // recomputed from it.
            base.OnReSize(fDeltaW, fDeltaH);
            AlignElements();
        }

        /// <summary>
        /// Seitenrand
        /// </summary>
        public float LeftOffset
        {
            get
            {
                return _fLeftOffset;
            }
            // Only stores the value. The labels move on the next AlignElements call; the other
            // spacing setters below behave the same way.
            set
            {
                _fLeftOffset = value;
            }
        }

        /// <summary>
        /// Überschriftsabstand
        /// </summary>
        public float TopOffset
        {
            get
            {
                return _fTopOffset;
            }
            set
            {
                _fTopOffset = value;
            }
        }

        /// <summary>
        /// Abstand der Listenzeilen
        /// </summary>
        public float ItemMargin
        {
            get
            {
                return _fItemMargin;
            }
            set
            {
                _fItemMargin = value;
            }
        }

        /// <summary>
        /// Abstand der Spalten
        /// </summary>
        public float ColumnMargin
        {
            get
            {
                return _fColumnMargin;
            }
            set
            {
                _fColumnMargin = value;
            }
        }

        /// <summary>
        /// Zeilenhöhe
        /// </summary>
        public float ItemHeight
        {
            get
            {
                return _fItemHeight;
            }
            set
            {
                _fItemHeight = value;
            }
        }

        /// <summary>
        /// Kann nicht durch Webcontrol als Quelle verwendet werden.
        /// </summary>
        [XmlIgnore]
        public override bool CanHandeDrag
        {
            // Always false, whatever the content.
            get { return false; }
        }

        #endregion


        #region Schriften

        /// <summary>
        /// Spalte 1 Schrift
        /// </summary>
        [XmlElement("TextColumnFont")]
        public FontSerializer XmlSerialTextColumnFont
        {
            get
            {
                // For XML the current font is wrapped in a serializer object; on load, MakeFont
                // rebuilds a Font from it. None of the font and brush setters update existing
                // rows.
                return new FontSerializer(_TextColumnFont);
            }
            set
            {
                _TextColumnFont = value.MakeFont();
            }
        }

        /// <summary>
        /// Spalte 1 Pinsel
        /// </summary>
        [XmlElement("TextColumnFontFill")]
        public BrushSerializer XmlSerialTextColumnFontBrush
        {
            get
            {
                // Same pattern for the brush: CreateBrush turns the stored data back into a Brush
                // on load.
                return new BrushSerializer(_TextColumnBrush, 0);
            }
            set
            {
                _TextColumnBrush = value.CreateBrush();
            }
        }

        /// <summary>
        /// Spalte 2 Schrift
        /// </summary>
        [XmlElement("ValueColumnFont")]
        public FontSerializer XmlSerialValueColumnFont
        {
            get
            {
                return new FontSerializer(_ValueColumnFont);
            }
            set
            {
                _ValueColumnFont = value.MakeFont();
            }
        }

        /// <summary>
        /// Spalte 2 Pinsel
        /// </summary>
        [XmlElement("ValueColumnFontFill")]
        public BrushSerializer XmlSerialValueColumnFontBrush
        {
            get
            {
                return new BrushSerializer(_ValueColumnBrush, 0);
            }
            set
            {
                _ValueColumnBrush = value.CreateBrush();
            }
        }

        /// <summary>
        /// Spalte 1 Schrift
        /// </summary>
        [XmlIgnore]
        public Font TextColumnFont
        {
            get
            {
                return _TextColumnFont;
            }
            set
            {
                _TextColumnFont = value;
            }
        }

        /// <summary>
        /// Spalte 1 Pinsel
        /// </summary>
        [XmlIgnore]
        public Brush TextColumnBrush
        {
            get
            {
                return _TextColumnBrush;
            }
            set
            {
                _TextColumnBrush = value;
            }
        }

        /// <summary>
        /// Spalte 2 Schrift
        /// </summary>
        [XmlIgnore]
        public Font ValueColumnFont
        {
            get
            {
                return _ValueColumnFont;
            }
            set
            {
                _ValueColumnFont = value;
            }
        }

        /// <summary>
        /// Spalte 2 Pinsel
        /// </summary>
        [XmlIgnore]
        public Brush ValueColumnBrush
        {
            get
            {
                return _ValueColumnBrush;
            }
            set
            {
                _ValueColumnBrush = value;
            }
        }

        /// <summary>
        /// Aktualisiert die Werte-Schriften um die neuen Schrifteigenschaften zu übernehmen.
        /// </summary>
        public void UpdateFont()
        {
            // Pushes the current column fonts and brushes onto every existing row; rows without a
            // value label only get the text column settings.
            foreach (DocumentRow r in _Rows)
            {
                r.Text.Font = _TextColumnFont;
                r.Text.FontBrush = _TextColumnBrush;
                if (r.Value != null)
                {
                    r.Value.Font = ValueColumnFont;
                    r.Value.FontBrush = ValueColumnBrush;
                }
            }
        }
        #endregion

        #region GraficLayouter Member

        /// <summary>
        /// Liste der Grafischen Layoutpunkte
        /// </summary>
        [XmlIgnore]
        public List<LayoutPoint> LayoutPoints
        {
            get
            {
                // Positions are refreshed from the fields on every read. Point 1 equals the text
                // column's right edge relative to the box (LeftOffset + Width/2 − LeftOffset −
                // ColumnMargin): with width 100 and margin 3 it is 47.
                _LayoutPoints[0].Position = _fLeftOffset;
                _LayoutPoints[1].Position = Size.Width / 2 - _fColumnMargin;
                return _LayoutPoints;
            }
        }

        /// <summary>
        /// Report hinter der Eigenschaftserweiterung
        /// </summary>
        [XmlIgnore] 
        public BaseReport Report { get { return this; } }

        /// <summary>
        /// Übernimmt die Position eines verschobenen Layoutpunktes und richtet die Elemente neu aus.
        /// </summary>
        /// <param name="p">Layoutpunkt mit den neuen Daten</param>
        public void OnLayoutPointMoved(LayoutPoint p)
        {
            // The new position is read from the stored list entry, so p only selects which field
            // changes. This is the inverse of the getter: dragging point 1 to 40 in a box 100 wide
            // gives a column margin of 10.
            if (p.ID == 0)
                _fLeftOffset = _LayoutPoints[0].Position;
            else if (p.ID == 1)
                _fColumnMargin = Size.Width / 2 - _LayoutPoints[1].Position;

            AlignElements();
        }

        #endregion

        #region CSVExportable Member

        /// <summary>
        /// Each row becomes one line: the text, then the separator and the value if there is one,
        /// then CRLF. Rows ("Name","X") and ("Note",null) with ";" give "Name;X\r\nNote\r\n"; no
        /// rows give an empty string.
        /// </summary>
        public string ToCSV(string Seperator)
        {
            string strCSV = "";
            foreach (DocumentRow r in _Rows)
            {
                if (r.Text != null)
                    strCSV += r.Text.Text;
                if (r.Value != null)
                    strCSV += Seperator + r.Value.Text;
                strCSV += "\r\n";
            }
            return strCSV;
        }

        #endregion

        #region private Elemente

        /// <summary>
        /// Beschreibt eine Zeile der Dokumentation
        /// </summary>
        private class DocumentRow
        {
            /// <summary>
            /// AddRow always sets Text; Value stays null when AddRow got a null value.
            /// </summary>
            public ReportLabel Text; // Eigenschaft
            public ReportLabel Value; // Wert
        }

        #endregion

        #region Member

        /// <summary>
        /// Spacing values are in the same units as Location and Size and feed AlignElements and the
        /// layout points.
        /// </summary>
        protected float _fLeftOffset;
        protected float _fTopOffset;
        protected float _fItemMargin;
        protected float _fColumnMargin;
        protected float _fItemHeight;

        /// <summary>
        /// The order of this list is the display order and the CSV line order.
        /// </summary>
        private List<DocumentRow> _Rows;
        protected Font _TextColumnFont;
        protected Brush _TextColumnBrush;
        protected Font _ValueColumnFont;
        protected Brush _ValueColumnBrush;

        private List<LayoutPoint> _LayoutPoints;
        #endregion
    }
}
