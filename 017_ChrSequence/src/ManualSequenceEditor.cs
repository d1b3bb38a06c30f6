/*
 * Provides the editor for a manual injection list: a grid with one row per injection, a method
 * selector and a report template selector. The SampleData setter loads the first manual part of a
 * Sequence into the grid, and the getter rebuilds a Sequence from every row that holds data. Typed
 * values pass through OnSampleTableParsing, which converts and clamps them, stores any problem in
 * _DisplayError for OnSampleTableCellEndEdit to show, and records undo levels, grouping a whole
 * paste into one level between the paste start and end events. A floating InfoInputForm follows
 * the selected Info cell and writes its text back into it, while _bChanged tracks edits until the
 * data is loaded or read out again.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using RALRONEX;
using SolbeVo.Sequence;

namespace ChrSequence
{
    public partial class ManualSequenceEditor : UserControl,ISeqence
    {
        /// <summary>
        /// One undo step. It holds every cell change of that step, so a typed edit gives one entry
        /// and a paste may give many; DoUndo writes the old values back and DoRedo writes the new
        /// ones.
        /// </summary>
        private class UndoLevel
        {
            /// <summary>
            /// Cells are addressed by plain grid column and row indices taken when the cell was
            /// parsed; undo and redo write back to those same indices.
            /// </summary>
            public class CellStore
            {
                public int nColumnIndex;
                public int nRowIndex;
                /// <summary>
                /// OldCellValue is read from the grid during CellParsing, before the grid stores
                /// the parsed value, and NewCellValue is the parsed value itself.
                /// </summary>
                public object OldCellValue;
                public object NewCellValue;

                public CellStore(int nColumn,int nRow,object OldValue,object NewValue)
                {
                    nColumnIndex = nColumn;
                    nRowIndex = nRow;
                    OldCellValue    = OldValue;
                    NewCellValue = NewValue;
                }
            }

            public List<CellStore> UpdatedCells = new List<CellStore>();
        }
        /// <summary>
        /// Cached frame image, rebuilt by CreateBackground on construction and resize and drawn by
        /// OnPaint; it stays null when building it failed.
        /// </summary>
        private Bitmap _Background;
        /// <summary>
        /// Set by the parsing handler when a value was clamped or could not be parsed;
        /// OnSampleTableCellEndEdit shows it and resets it to null, and the grid's Paint handler
        /// outlines its cell while Show is true.
        /// </summary>
        private ASSequenceInput.DataGridViewInputError _DisplayError;
        private InfoInputForm _InfoInput;
        private string _DataDirectory;
        /// <summary>
        /// Dirty flag: set by edits, deletes and method selection changes, and cleared whenever
        /// SampleData is set or read.
        /// </summary>
        private bool _bChanged;
        /// <summary>
        /// DoUndo and DoRedo turn this off while they write values back, and the parsing handler
        /// records no undo entry while it is off.
        /// </summary>
        private bool _bWatchChanged = true;
        private ToolTip _ToolTip;
        /// <summary>
        /// Not null only between the paste start and paste end events; while set, the parsing
        /// handler adds every change to it instead of pushing a level of its own.
        /// </summary>
        private UndoLevel _PushingLevel;
        private Stack<UndoLevel> _UndoStack;
        private Stack<UndoLevel> _RedoStack;

        /// <summary>
        /// Backing delegate for the OnOpenMethod event; it is raised both when the method combo
        /// asks to open a method and when the open button is clicked.
        /// </summary>
        private MainForm.OpenMethod _OpenMethodHandler;
        public event MainForm.OpenMethod OnOpenMethod
        {
            add
            {
                _OpenMethodHandler += value;
            }
            remove
            {
                _OpenMethodHandler -= value;
            }
        }
#region Konstruktoren/Destruktoren
        /// <summary>
        /// Designer controls must exist before the handlers below are attached, so
        /// InitializeComponent runs first.
        /// </summary>
        public ManualSequenceEditor()
        {
            InitializeComponent();
            RALRONEX.MonoCellParsing.Raise(SampleTableDGV);
            this.DoubleBuffered = true;
            MethodCB.OnOpenMethod += new MainForm.OpenMethod(OnMethodCBOpen);
            MethodCB.OnSelectionChanged += new MethodComboBox.SelectionChanged(MethodCB_OnSelectionChanged);
            _bWatchChanged = true;
            _PushingLevel = null;
            // Paste is switched on here although the designer leaves it off; the three paste
            // events hooked next drive the grouping of pasted cells into one undo level.
            SampleTableDGV.EnablePaste = true;
            SampleTableDGV.OnPasteStart += new EventHandler(SampleTableDGV_OnPasteStart);
            SampleTableDGV.OnPasteEnd += new EventHandler(SampleTableDGV_OnPasteEnd);
            SampleTableDGV.OnPasteReadOnlyCell += new ExtendedDataGridView.PasteReadOnlyCell(SampleTableDGV_OnPasteReadOnlyCell);

            // Uses ClientSize as it is at construction; OnResize rebuilds the image at the real
            // size.
            CreateBackground();

            _DataDirectory = null;
            _bChanged = false;

            // die Berichtsvorlagen aus Chromeleon holen
            ReportCB.Items.Add(new ASSequenceInput.ReportCBItem(null));
            // Index 0 is the item built from null, the entry for no report; template files from
            // the Templates folder under the startup path follow it. Any exception while listing
            // the folder, for example when it does not exist, is swallowed, leaving only that
            // first entry.
            try 
            {
                // Alle Dateinamen holen
                string[] sFiles = System.IO.Directory.GetFiles(Application.StartupPath + "\\System\\Templates");
                for (int i = 0; i < sFiles.Length; i++)
                {
                    ReportCB.Items.Add(new ASSequenceInput.ReportCBItem(sFiles[i]));
                }
            }
            catch (Exception)
            {
                // ignore exception
            }
            // The null entry was added before the try block, so index 0 exists even when listing
            // the folder failed.
            ReportCB.SelectedIndex = 0;

            // The Info editor is created once and reused; its text changes flow back into the grid
            // through OnInfoTextChanged.
            _InfoInput = new InfoInputForm();
            _InfoInput.InputTextChanged += new EventHandler(OnInfoTextChanged);

            // Starts with rows numbered 1 to 100.
            GrowTable(100);

            _ToolTip = new ToolTip();
            _ToolTip.IsBalloon = true;
            _ToolTip.BackColor = System.Drawing.Color.White;
            _ToolTip.SetToolTip(OpenMethodButt, ChrSequence.Properties.Resources.OpenMethod);

            // Danach beide Stacks anlegen
            _UndoStack = new Stack<UndoLevel>();
            // Both stacks start empty; the parsing handler fills the undo stack and DoUndo moves
            // levels to the redo stack.
            _RedoStack = new Stack<UndoLevel>();
        }

        //
        // Aufrufen nach erfolgreicher Erstellung
        public void MakeRepocessView()
        {
            // Switches to a read-only view: the grid, method and report selectors and the open
            // button are disabled and the Info column is hidden; nothing in this control turns
            // them back on.
            SampleTableDGV.ReadOnly = true;

            MethodCB.Enabled = false;
            OpenMethodButt.Enabled = false;
            ReportCB.Enabled = false;

            InfoColumn.Visible = false;
        }

        void MethodCB_OnSelectionChanged(object sender, EventArgs e)
        {
            // Any method selection counts as an unsaved change.
            _bChanged = true;
        }

        private void OnMethodCBOpen(UserControl c, string Method)
        {
            // Forwards the combo's open request, with the combo's own control argument, to
            // subscribers of OnOpenMethod; nothing happens when none is subscribed.
            if (_OpenMethodHandler != null)
            {
                _OpenMethodHandler(c,Method);
            }
        }

        public void SetConfiguration(ConfigFileReader cfg)
        {
            MethodCB.SetConfiguration(cfg);
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // Only a direct Form parent is hooked, so the floating Info editor follows window
            // moves; inside another container no Move handler is attached.
            Form p = this.Parent as Form;

            if (p != null)
            {
                p.Move += new EventHandler(OnParentMove);
            }
        }

        /// <summary>
        /// Builds a framed background: the four corner images at the corners, the edge images
        /// stretched between them, and the middle filled with a solid colour. Any exception, such
        /// as the ArgumentException a Bitmap throws for a zero width or height, leaves _Background
        /// null so nothing is drawn.
        /// </summary>
        private void CreateBackground()
        {
            try
            {
                if (_Background != null)
                {
                    // The old bitmap is released before it is replaced, because this runs on every
                    // resize.
                    _Background.Dispose();
                }
                _Background = new Bitmap(ClientSize.Width, ClientSize.Height);
                Graphics gd = Graphics.FromImage(_Background);

                // Nearest-neighbour scaling keeps the stretched edge images from blending
                // neighbouring pixels.
                gd.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                gd.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                // Zur Darstellung die 4 Ecken des Hintergrundbildes ermitteln
                Rectangle TopLeft = new Rectangle(0, 0, ChrSequence.Properties.Resources.MJ_TopLeft.Width, ChrSequence.Properties.Resources.MJ_TopLeft.Height);
                Rectangle TopRight = new Rectangle(ClientRectangle.Width - ChrSequence.Properties.Resources.MJ_TopRight.Width, 0, ChrSequence.Properties.Resources.MJ_TopRight.Width, ChrSequence.Properties.Resources.MJ_TopRight.Height);
                Rectangle DownLeft = new Rectangle(0, ClientRectangle.Height - ChrSequence.Properties.Resources.MJ_DownLeft.Height, ChrSequence.Properties.Resources.MJ_DownLeft.Width, ChrSequence.Properties.Resources.MJ_DownLeft.Height);
                Rectangle DownRight = new Rectangle(ClientRectangle.Width - ChrSequence.Properties.Resources.MJ_BottomRight.Width, ClientRectangle.Height - ChrSequence.Properties.Resources.MJ_BottomRight.Height, ChrSequence.Properties.Resources.MJ_BottomRight.Width, ChrSequence.Properties.Resources.MJ_BottomRight.Height);
                // Each edge spans the gap between its two corners: with a 400 pixel wide client
                // and 20 pixel wide top corners, Top starts at x 20 and is 360 wide.
                Rectangle Top = new Rectangle(TopLeft.Right, TopLeft.Y, TopRight.Left - TopLeft.Right, ChrSequence.Properties.Resources.MJ_Top.Height);
                Rectangle Left = new Rectangle(0, TopLeft.Bottom, ChrSequence.Properties.Resources.MJ_Left.Width, DownLeft.Top - TopLeft.Bottom);
                Rectangle Right = new Rectangle(ClientRectangle.Right - ChrSequence.Properties.Resources.MJ_Right.Width, TopRight.Bottom, ChrSequence.Properties.Resources.MJ_Right.Width, DownRight.Top - TopRight.Bottom);
                Rectangle Bottom = new Rectangle(DownLeft.Right, ClientRectangle.Height - ChrSequence.Properties.Resources.MJ_Bottom.Height, DownRight.Left - DownLeft.Right, ChrSequence.Properties.Resources.MJ_Bottom.Height);
                // The middle is the area inside all four corners and is filled flat rather than
                // drawn from an image.
                Rectangle Middle = new Rectangle(TopLeft.Right, TopLeft.Bottom, TopRight.Left - TopLeft.Right, DownLeft.Top - TopLeft.Bottom);

                // erstmal die Ecken und die Ränder malen
                gd.DrawImage(ChrSequence.Properties.Resources.MJ_TopLeft, TopLeft);
                gd.DrawImage(ChrSequence.Properties.Resources.MJ_Top, Top);
                gd.DrawImage(ChrSequence.Properties.Resources.MJ_TopRight, TopRight);
                gd.DrawImage(ChrSequence.Properties.Resources.MJ_Left, Left);
                gd.DrawImage(ChrSequence.Properties.Resources.MJ_Right, Right);
                gd.DrawImage(ChrSequence.Properties.Resources.MJ_DownLeft, DownLeft);
                gd.DrawImage(ChrSequence.Properties.Resources.MJ_Bottom, Bottom);
                gd.DrawImage(ChrSequence.Properties.Resources.MJ_BottomRight, DownRight);

                gd.FillRectangle(new SolidBrush(Color.FromArgb(102, 190, 231)), Middle);
            }

            catch (Exception)
            {
                _Background = null;
            }

        }

        //
        // jeden double buffer mit 100 Injektionen default belegen
        private void GrowTable(int nEndCount)
        {
            // Appends rows until RowCount reaches nEndCount and does nothing when it is already at
            // or above it. The post-increment makes n the new row's 1-based number: from 98 rows
            // to 100, n becomes 99 for the first added row and 100 for the second.
            int n = SampleTableDGV.RowCount;
            while (n++ < nEndCount)
            {
                SampleTableDGV.Rows.Add();

                SampleTableDGV[InjectionColumn.Name, SampleTableDGV.RowCount - 1].Value = n;
                // Rows with an even injection number, which sit at odd row indices, get a
                // WhiteSmoke background; n - 1 is the index of the row just added.
                if (n % 2 == 0)
                {
                    for (int j = 0; j < SampleTableDGV.Columns.Count; j++)
                    {
                        SampleTableDGV[j, n - 1].Style.BackColor = Color.WhiteSmoke;
                    }
                }
            }
        }
        #endregion 

        #region EventHandler
        //
        // zeichnet den Rahmen/Background des Formulars
        //
        private void OnPaint(object sender, PaintEventArgs e)
        {
            Graphics gd = e.Graphics;
            // Draws the cached frame at its own size; if building it failed, nothing is drawn and
            // the control keeps its back colour.
            if (_Background != null)
            {
                gd.DrawImage(_Background, 0, 0, _Background.Width, _Background.Height);
            }
        }

        //
        // Auf Änderung der Groesse reagieren
        //
        private void OnResize(object sender, EventArgs e)
        {
            bool bDraw = true;
            //
            // Wenn das Ding minimiert wird kommt es zu undefinierten Effekten
            //
            if (this.Parent is Form && (this.Parent as Form).WindowState == FormWindowState.Minimized)
            {
                bDraw = false;
            }

            if (bDraw)
            {
                CreateBackground();
                // The Info cell moves on screen when the control changes size, so the floating
                // editor is placed again.
                ProcessInfoInputLayout();

                Invalidate();
            }
        }

        //
        // denn Tastendruecken auf der Sample Table reagieren
        // Die Zellen aendern nur ihren Wert.
        // Eingabefehler werden schon im ParsingEvent abgefangen.
        // Hier wird das Reingeschriebene dann ggfs. korrigiert wenn noetig.
        //
        private void OnSampleTableKeyUp(object sender, KeyEventArgs e)
        {
            //
            // Wenn Loeschen dann alle markierten Zellen leeren, ausser in der
            // Reihenfolge
            //
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                // Every selected cell except those in the Injection column is cleared, so row
                // numbers stay. The values are written straight to Value, not through CellParsing,
                // so these clears add no undo level.
                foreach (DataGridViewCell c in SampleTableDGV.SelectedCells)
                {
                    if (SampleTableDGV.Columns[c.ColumnIndex] != InjectionColumn)
                    {
                        c.Value = null;
                        _bChanged = true;
                    }
                }
            }
            
        }

        //
        // Dieses Event wird ausgefuehrt nachdem jede Zelle editiert wurde.
        // Hier koennen Berechnungen wie verschieben und Promills berechnen durchgefuehrt werden
        // wenn noetig.
        //
        private void OnSampleTableParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            // Converts the typed text for each column, clamps values that are out of range and
            // leaves any message in _DisplayError. Null input, or input that is the same object as
            // the style's NullValue, returns before ParsingApplied is set, so the grid parses it
            // itself and no change flag or undo entry is recorded.
            DataGridViewColumn c = SampleTableDGV.Columns[e.ColumnIndex];
            string TestRes = null;

            if (e.Value == null)
            {
                return;
            }

            if (e.Value == e.InheritedCellStyle.NullValue)
            {
                return;
            }

            // Any value that gets this far marks the editor changed, even if it equals the old
            // one.
            _bChanged = true;


            if (c == InjectionColumn)
            {
                try
                {
                    // Injection numbers are clamped to 1 to 20: "25" becomes 20 and "0" becomes 1,
                    // each with a range message. Text that cannot be parsed, such as "abc", or a
                    // number too large for int, throws, becomes 1 and the exception message is
                    // kept.
                    e.Value = int.Parse(e.Value.ToString());
                    if ((int)e.Value < 1)
                    {
                        e.Value = 1;
                        _DisplayError = new ASSequenceInput.DataGridViewInputError(SampleTableDGV.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true),
                            "Injections Range : 1 - 20");
                    }

                    if ((int)e.Value > 20)
                    {
                        e.Value = 20;
                        _DisplayError = new ASSequenceInput.DataGridViewInputError(SampleTableDGV.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true),
                            "Injections Range : 1 - 20");
                    }
                }
                catch (Exception ee)
                {
                    e.Value = 1;
                    TestRes = ee.Message;
                }
            }
            else if (c == SampleIDColumn)
            {
                // The sample ID is kept as a string, which is what the getter casts it to.
                e.Value = e.Value.ToString();
            }
            else if (c == FactorColumn || c == WeightColumn || c == InternalStandardColumn)
            {
                try
                {
                    // Stored as float so the getter's float unboxing matches. When parsing fails,
                    // Factor becomes 1.0 and Weight or internal standard becomes 0.0, with the
                    // exception message kept.
                    e.Value = float.Parse(e.Value.ToString());
                }
                catch (Exception ee)
                {
                    if (c == FactorColumn)
                    {
                        e.Value = 1.0F;
                    }

                    if (c == WeightColumn || c == InternalStandardColumn)
                    {
                        e.Value = 0.0F;
                    }

                    TestRes = ee.Message;
                }
            }
            else if (c == LevelColumn)
            {
                //
                // Int mit 3 Stellen
                //
                try
                {
                    // Levels are clamped to 0 to 999: "1000" becomes 999 and "-3" becomes 0.
                    // Unlike the clamping, a parse failure sets 1, not 0.
                    e.Value = int.Parse(e.Value.ToString());
                    if ((int)e.Value < 0)
                    {
                        e.Value = 0;
                        _DisplayError = new ASSequenceInput.DataGridViewInputError(SampleTableDGV.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true),
                            "Concentration Level Range : 0 - 999");
                    }

                    if ((int)e.Value > 999)
                    {
                        e.Value = 999;
                        _DisplayError = new ASSequenceInput.DataGridViewInputError(SampleTableDGV.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true),
                            "Concentration Level : 0 - 999");
                    }
                }
                catch (Exception ee)
                {
                    e.Value = 1;
                    TestRes = ee.Message;
                }
            }
            //
            // Andere Zellen werden nicht abgefangen
            //

            if (TestRes != null)
            {
                // An exception message replaces the range error; each catch branch runs before any
                // clamping in its try block, so at most one of the two is set per column.
                _DisplayError = new ASSequenceInput.DataGridViewInputError(SampleTableDGV.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true),
                            TestRes);
            }

            //
            // Hier wird vom Grid vorgeschrieben das alles geparst wird Value = ParsedValue
            // Wenn keine Fehler aufgetreten sind wird der zweite SDarstellungswert eingetragen
            //
            e.ParsingApplied = true;

            //
            // Die Änderungen der Daten speichern, damit die letzte Änderung wieder rückgängig 
            // gemacht werden kann
            //
            if (_bWatchChanged)
            {
                // ParsingApplied set above makes the grid store e.Value exactly as set here. The
                // old value is still the cell's current value at this point, which is why it can
                // be read from the grid for the undo entry.
                UndoLevel l;

                if (_PushingLevel != null)
                {
                    // During a paste every parsed cell joins the same level, which the paste end
                    // handler pushes.
                    l = _PushingLevel;		// Bei PasteClipboard wird ein UndoLevel angelegt, der für alle Änderungen reicht!
                }
                else
                {
                    l = new UndoLevel();
                }
                l.UpdatedCells.Add(new UndoLevel.CellStore(e.ColumnIndex, e.RowIndex, SampleTableDGV[e.ColumnIndex, e.RowIndex].Value, e.Value));

                // UndoLevel nur anlegen, wenn kein PasteClipboard!
                if (_PushingLevel == null)
                {
                    // A single typed edit becomes its own level and discards any redo history.
                    _UndoStack.Push(l);
                    _RedoStack.Clear();
                }
            }
        }

        //
        // wenn der Eintrag endgueltig ist.
        // Die Zeile kontolliert ob ein Fehler aufgetreten ist und zeigt ihn gegebenenfalls an.
        //
        private void OnSampleTableCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Shows the error left by parsing once the edit is committed. Show makes the grid's
            // Paint handler outline the cell in red, and the selection colour is turned red and
            // DrawCopyGrap turned off while ShowErrorForm displays the message at the cell's
            // top-right corner in screen coordinates.
            if (_DisplayError != null)
            {
                _DisplayError.Show = true;
                SampleTableDGV.DrawCopyGrap = false;
                Color TransCol = SampleTableDGV.DefaultCellStyle.SelectionBackColor;
                SampleTableDGV.DefaultCellStyle.SelectionBackColor = Color.Red;
                SampleTableDGV.Invalidate();
                _DisplayError.ShowErrorForm(SampleTableDGV, SampleTableDGV.PointToScreen(new Point(_DisplayError.CellBounds.Right, _DisplayError.CellBounds.Top)));
                SampleTableDGV.DrawCopyGrap = true;
                // The saved selection colour and DrawCopyGrap are restored as soon as
                // ShowErrorForm returns, and the error is reset to null so the red outline goes
                // away on the next repaint.
                SampleTableDGV.DefaultCellStyle.SelectionBackColor = TransCol;
                _DisplayError = null;
                SampleTableDGV.Invalidate();
            }
        }

        
        //
        // Muss die Groesse des Grids zum Editieren noch vergroessert werden?
        // Vergroesserung um eine Zeile
        //
        private void OnSampleTableCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Starting an edit in the last row appends one more row numbered RowCount, so there is
            // always a row below: editing row index 99 of 100 adds row 101. This row gets no
            // alternating shade.
            if (e.RowIndex == SampleTableDGV.RowCount - 1)
            {
                SampleTableDGV.Rows.Add();

                SampleTableDGV[InjectionColumn.Name, SampleTableDGV.RowCount - 1].Value = SampleTableDGV.RowCount;
            }
        }

        private void OnSampleTableSelectionChanged(object sender, EventArgs e)
        {
            // Selection, scrolling, parent moves and visibility changes all change where or
            // whether the Info editor must appear, so each simply calls ProcessInfoInputLayout.
            ProcessInfoInputLayout();
        }

        private void OnSampleTableScroll(object sender, ScrollEventArgs e)
        {
            ProcessInfoInputLayout();
        }

        private void OnParentMove(object sender, EventArgs e)
        {
            ProcessInfoInputLayout();
        }

        private void OnVisibleChange(object sender, EventArgs e)
        {
            ProcessInfoInputLayout();
        }

        //
        // Info Input Editor wird erstellt und angezeigt an der entsprechenden Tablellenpostion
        //
        private void ProcessInfoInputLayout()
        {
            Rectangle r;
            Point a;
            bool bFound = false;

            // The editor appears only when exactly one cell is selected, the control is visible
            // and that cell is in the Info column; in every other case it is hidden.
            if (SampleTableDGV.SelectedCells.Count == 1 && this.Visible
                && SampleTableDGV.SelectedCells[0].ColumnIndex == InfoColumn.Index)
            {
                r = SampleTableDGV.GetCellDisplayRectangle(SampleTableDGV.SelectedCells[0].ColumnIndex, SampleTableDGV.SelectedCells[0].RowIndex, true);
                // GetCellDisplayRectangle gives an empty rectangle for a cell scrolled out of
                // view, which hides the editor.
                if (r != Rectangle.Empty)
                {
                    bFound = true;
                    a = SampleTableDGV.PointToScreen(new Point(r.Right, r.Top));

                    // If the editor would pass the right edge of the virtual screen, it moves to
                    // the left of the cell: with the cell's right edge at 1900, cell width 200,
                    // editor width 300 and screen width 1920, 2200 is too far, so x becomes 1400
                    // and the editor ends at the cell's left edge.
                    if (SystemInformation.VirtualScreen.Width < a.X + _InfoInput.Width)
                    {
                        a = new Point(a.X - (r.Width + _InfoInput.Width), a.Y);
                    }

                    _InfoInput.Location = a;
                    if (!_InfoInput.Visible)
                    {
                        // Shown with this control as owner, then focus goes back to the grid so
                        // typing and arrow keys keep working in the table.
                        _InfoInput.Show(this);
                        SampleTableDGV.Focus();
                    }
                    // The editor is reloaded with the cell's current text every time the layout
                    // runs.
                    _InfoInput.InputText = (string)SampleTableDGV.SelectedCells[0].Value;
                }
            }
            if (!bFound)
            {
                _InfoInput.Hide();
            }
        }

        private void OnInfoTextChanged(object sender, EventArgs e)
        {
            // Writes the editor's text into the selected Info cell through Value, not through
            // parsing, so it adds no undo entry and does not set the change flag here.
            if (SampleTableDGV.SelectedCells.Count == 1 && SampleTableDGV.SelectedCells[0].ColumnIndex == InfoColumn.Index)
            {
                SampleTableDGV.SelectedCells[0].Value = _InfoInput.InputText;
            }
        }

        private void OnSampleTablePaint(object sender, PaintEventArgs e)
        {
            Graphics gd = e.Graphics;
            // The red outline appears only while OnSampleTableCellEndEdit has Show set, because
            // _DisplayError is cleared right after the message.
            if (_DisplayError != null && _DisplayError.Show)
            {
                gd.DrawRectangle(Pens.Red, _DisplayError.CellBounds);
            }
        }
        #endregion

        #region Public Methods
        //
        // Dier Sequenz darstellen.
        //
        public Sequence SampleData
        {
            set
            {
                ManualSequence m = null;

                // Only the first part of type ManualSequencePart is used; other parts are ignored.
                // Without one, the method and report selections stay as they were and the table is
                // reset to 100 empty rows.
                for (int i = 0; i < value.Sequences.Count; i++)
                {
                    if (value.Sequences[i].Typ == SeqencePartTyp.ManualSequencePart)
                    {
                        m = value.Sequences[i] as ManualSequence;
                        break;
                    }
                }

                //
                // Haben wir eine Manuelle Sequenz
                //
                if (m != null)
                {
                    MethodCB.Method = m.Method;

                    ASSequenceInput.ReportCBItem cbi = null;

                    for (int i = 0; i < ReportCB.Items.Count; i++)
                    {
                        // Reports are matched by file name, so a null report selects the first
                        // entry.
                        if ((ReportCB.Items[i] is ASSequenceInput.ReportCBItem) && (ReportCB.Items[i] as ASSequenceInput.ReportCBItem).FileName == m.Report)
                        {
                            ReportCB.SelectedItem = ReportCB.Items[i];
                            cbi = ReportCB.Items[i] as ASSequenceInput.ReportCBItem;
                            break;
                        }
                    }
                    // A report file not found among the templates gets its own entry, which is
                    // then selected, so the getter returns the same report name.
                    if (cbi == null)
                    {
                        // Notfalltabelle aufmachen...
                        cbi = new ASSequenceInput.ReportCBItem(m.Report);
                        ReportCB.Items.Add(cbi);
                        ReportCB.SelectedItem = cbi;
                    }
                }

                // Erstmal die komplette SampleTable loeschen und wieder auf Standardlaenge aufbereiten
                SampleTableDGV.Rows.Clear();
                // Clearing drops all old values and shading before the rows are rebuilt.
                GrowTable(100);

                // Notfallgrow... Höchste Injektion suchen...
                if (m != null && m.Injections.Count > 0)
                {
                    // Grows to the number of the last injection in the list; the GrowTable call
                    // inside the loop below also covers lists that are not sorted by number.
                    GrowTable(m.Injections[m.Injections.Count - 1].InjectionNumber);
                }

                // Die Einspritzungen darstellen
                // Sind im Array nicht alle vorhanden wird der Wert ignoriert
                int nRowIndex;
                for (int i = 0; m != null && i < m.Injections.Count; i++)
                {
                    nRowIndex = m.Injections[i].InjectionNumber - 1;	// ID geht von 1 .. 20
                    GrowTable(nRowIndex + 1);					// Notfall

                    // After the grow call above, every non-negative index falls inside the table.
                    if (nRowIndex < SampleTableDGV.RowCount)
                    {
                        // Hier ist der Wert
                        SampleTableDGV[InjectionColumn.Name, nRowIndex].Value = m.Injections[i].InjectionNumber;
                        // Each injection is cast to SampleData to reach its sample fields; the
                        // injection number itself comes straight from the list entry.
                        SampleTableDGV[SampleIDColumn.Name, nRowIndex].Value = ((SampleData)m.Injections[i]).SampleID;
                        SampleTableDGV[FactorColumn.Name, nRowIndex].Value = ((SampleData)m.Injections[i]).Factor;
                        SampleTableDGV[WeightColumn.Name, nRowIndex].Value = ((SampleData)m.Injections[i]).Weight;
                        SampleTableDGV[InternalStandardColumn.Name, nRowIndex].Value = ((SampleData)m.Injections[i]).IntStd;
                        SampleTableDGV[LevelColumn.Name, nRowIndex].Value = ((SampleData)m.Injections[i]).ConcentrationLevel;
                        SampleTableDGV[InfoColumn.Name, nRowIndex].Value = ((SampleData)m.Injections[i]).Info;
                    }
                }
                // A freshly loaded sequence counts as unchanged.
                _bChanged = false;
            }

            get
            {
                Sequence f = new Sequence();
                ManualSequence m = new ManualSequence();
                // Commits an open edit first, so a half-typed cell goes through parsing and is
                // included.
                SampleTableDGV.EndEdit();

                f.Typ = SeqenceTyp.ManualInjection;

                m.Method = MethodCB.Method;
                // FileName is null when the first, empty report entry is selected.
                m.Report = (ReportCB.SelectedItem as ASSequenceInput.ReportCBItem).FileName;

                ManualInjection a;
                for (int i = 0; i < SampleTableDGV.Rows.Count; i++)
                {
                    a = new ManualInjection();
                    // The Injection cell is unboxed as int; rows added by this control always get
                    // an int there.
                    a.InjectionNumber = (int)SampleTableDGV[InjectionColumn.Name, i].Value;

                    // Only rows with a value in at least one data column become injections; empty
                    // rows are skipped, so the numbers in the result can have gaps.
                    if (SampleTableDGV[SampleIDColumn.Name, i].Value != null ||
                        SampleTableDGV[FactorColumn.Name, i].Value != null ||
                        SampleTableDGV[WeightColumn.Name, i].Value != null ||
                        SampleTableDGV[InternalStandardColumn.Name, i].Value != null ||
                        SampleTableDGV[LevelColumn.Name, i].Value != null ||
                        SampleTableDGV[InfoColumn.Name, i].Value != null)
                    {
                        try
                        {
                            // Each field falls back to a default when its cell is empty or the
                            // unboxing cast fails: "" for texts, 1.0 for Factor, 0.0 for Weight
                            // and internal standard, and 1 for the level.
                            if (SampleTableDGV[SampleIDColumn.Name, i].Value != null)
                            {
                                a.SampleID = (string)SampleTableDGV[SampleIDColumn.Name, i].Value;
                            }
                            else
                            {
                                a.SampleID = "";
                            }
                        }
                        catch (Exception)
                        {
                            a.SampleID = "";
                        }

                        try
                        {
                            if (SampleTableDGV[FactorColumn.Name, i].Value != null)
                            {
                                a.Factor = (float)SampleTableDGV[FactorColumn.Name, i].Value;
                            }
                            else
                            {
                                a.Factor = 1.0f;
                            }
                        }
                        catch (Exception)
                        {
                            a.Factor = 1.0f;
                        }

                        try
                        {
                            if (SampleTableDGV[WeightColumn.Name, i].Value != null)
                            {
                                a.Weight = (float)SampleTableDGV[WeightColumn.Name, i].Value;
                            }
                            else
                            {
                                a.Weight = 0.0f;
                            }
                        }
                        catch(Exception)
                        {
                            a.Weight = 0.0f;
                        }

                        try
                        {
                            if (SampleTableDGV[InternalStandardColumn.Name, i].Value != null)
                            {
                                a.IntStd = (float)SampleTableDGV[InternalStandardColumn.Name, i].Value;
                            }
                            else
                            {
                                a.IntStd = 0.0f;
                            }
                        }
                        catch(Exception)
                        {
                            a.IntStd = 0.0f;
                        }

                        try
                        {
                            if (SampleTableDGV[LevelColumn.Name, i].Value != null)
                            {
                                a.ConcentrationLevel = (int)SampleTableDGV[LevelColumn.Name, i].Value;
                            }
                            else
                            {
                                a.ConcentrationLevel = 1;
                            }
                        }
                        catch(Exception)
                        {
                            a.ConcentrationLevel = 1;
                        }

                        try
                        {
                            if(SampleTableDGV[InfoColumn.Name,i].Value != null)
                            {
                                a.Info = (string)SampleTableDGV[InfoColumn.Name, i].Value;
                            }
                            else
                            {
                                a.Info = "";
                            }
                        }
                        catch(Exception)
                        {
                            a.Info = "";
                        }
                        m.Injections.Add(a);
                    }
                }
                f.Sequences.Add(m);
                // Reading the sequence also clears the change flag, so reading counts as saving.
                _bChanged = false;
                return f;
            }
        }

        public bool Changed
        {
            get
            {
                return _bChanged;
            }
            // Lets the owner clear the flag after saving or force it on.
            set	// Damit mann leichter editieren kann
            {
                _bChanged = value;
            }
        }

        public string DataDirectory
        {
            get
            {
                return _DataDirectory;
            }
            set
            {
                _DataDirectory = value;
                // Only a non-null directory is passed to the method combo; null just clears the
                // field.
                if(_DataDirectory != null)
                {
                    MethodCB.SetDirectory(_DataDirectory);
                }
            }
        }
        #endregion

        #region Control Event Handler
        private void OnPreviewMethodClicked(object sender, EventArgs e)
        {
            // Raises OnOpenMethod with this control and the method currently in the combo.
            if (_OpenMethodHandler != null)
            {
                _OpenMethodHandler(this, MethodCB.Method);
            }
        }

        /*
         *
         * Annulieren der letzten Aenderung in der Manuellen Sequenz
         */
        public void DoUndo()
        {
            // Pops the newest level, writes its old values back in list order and moves it to the
            // redo stack. If a write throws, for example when a stored index no longer exists
            // after rows were removed, the exception is swallowed, cells written before it keep
            // their restored values, and the popped level goes onto neither stack.
            if (_UndoStack.Count <= 0) return;

            _bWatchChanged = false;
            try
            {
                UndoLevel ul = (UndoLevel)_UndoStack.Pop();

                for (int nIndex = 0; nIndex < ul.UpdatedCells.Count; nIndex++)
                {
                    SampleTableDGV[ul.UpdatedCells[nIndex].nColumnIndex, ul.UpdatedCells[nIndex].nRowIndex].Value = ul.UpdatedCells[nIndex].OldCellValue;
                }

                _RedoStack.Push(ul);
            }
            catch (Exception)
            {

            }
            // Placed after the catch block so undo recording resumes even when the restore failed.
            _bWatchChanged = true;
        }

        /*
         *
         * Wiederherstellen der letzten Operation, die mit UNDO annullliert worden war.
         */
        public void DoRedo()
        {
            // Mirror of DoUndo: the newest redo level's new values are written again and the level
            // returns to the undo stack, with the same handling of a failing write.
            if (_RedoStack.Count <= 0) return;

            _bWatchChanged = false;
            try
            {
                UndoLevel ul = (UndoLevel)_RedoStack.Pop();

                for (int nIndex = 0; nIndex < ul.UpdatedCells.Count; nIndex++)
                {
                    SampleTableDGV[ul.UpdatedCells[nIndex].nColumnIndex, ul.UpdatedCells[nIndex].nRowIndex].Value = ul.UpdatedCells[nIndex].NewCellValue;
                }

                _UndoStack.Push(ul);
            }
            catch (Exception)
            {

            }
            _bWatchChanged = true;
        }
        /*
         *
         * PasteClipboard beginnt:
         * Vor dem Einfuellen eine UndoBox anlegen, die alle Aenderungen ueberdauert.
         */
        void SampleTableDGV_OnPasteStart(object sender, EventArgs e)
        {
            // Opens the shared level that every cell parsed during the paste is added to.
            _PushingLevel = new UndoLevel();
        }

        /*
         * PasteClipboard endet:
         * Die UndoBox auf den StapelSpeicher legen.
         */
        void SampleTableDGV_OnPasteEnd(object sender, EventArgs e)
        {
            // Pushed whether or not any cell was recorded; undoing an empty level changes nothing
            // but still moves it to the redo stack.
            _UndoStack.Push(_PushingLevel);
            _PushingLevel = null;
        }

        /*
         *
         * PasteClipboard beim Einfuegen gefunden:
         * ACHTUNG: Nur die ReadOnly-Zellen der Info-Spalte werden gesetzt
         */
        void SampleTableDGV_OnPasteReadOnlyCell(int nRow, int nColumn, object Value)
        {
            // Only pasted values for the Info column are taken, so read-only Injection cells keep
            // their row numbers. The value is written directly to Value and is not added to the
            // paste undo level.
            if (nColumn == InfoColumn.Index)
            {
                SampleTableDGV[nColumn, nRow].Value = Value;

            }
        }

        /*
         * Selektierter Bereich kopieren
         */
        private void copySelectedCellsIntoClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SampleTableDGV.DoCopy();
        }

        /*
         * Text aus der Zwischenablage holen
         */
        private void pasteClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SampleTableDGV.DoPaste();
        }

        /*
         *
         * Insert Row
         * Eine neue Zeile einfuegen
         */
        private void OnInsertRowIntoTable(object sender, EventArgs e)
        {
            // Collects the distinct rows of the selected cells and inserts one empty row after the
            // highest: with rows 3 and 5 selected, the new row goes to index 6. With nothing
            // selected k stays -1 and nothing happens.
            List<int> l = new List<int>();
            int i;

            for (i = 0; i < SampleTableDGV.SelectedCells.Count; i++)
            {
                if (!l.Contains(SampleTableDGV.SelectedCells[i].RowIndex))
                {
                    l.Add(SampleTableDGV.SelectedCells[i].RowIndex);
                }
            }

            l.Sort();

            int k = -1;
            if (l.Count > 0)
            {
                k = l[l.Count - 1] + 1;
            }

            if (k >= 0)
            {
                // When the highest selected row is the last one, k equals RowCount and Insert is
                // not used; GrowTable(k + 1) appends exactly one numbered row instead.
                if (k < SampleTableDGV.Rows.Count)
                {
                    SampleTableDGV.Rows.Insert(k, 1);

                    // Rows before k keep their numbers, so renumbering starts one row before the
                    // new row and gives every following row its index plus one. Shading is also
                    // reset: even indices get WhiteSmoke, odd ones White.
                    for (i = Math.Max(k - 1, 0); i < SampleTableDGV.Rows.Count; i++)
                    {
                        SampleTableDGV[InjectionColumn.Name, i].Value = i + 1;
                        if (i % 2 == 0)
                        {
                            for (int j = 0; j < SampleTableDGV.Columns.Count; j++)
                            {
                                SampleTableDGV[j, i].Style.BackColor = Color.WhiteSmoke;
                            }
                        }
                        else
                        {
                            for (int j = 0; j < SampleTableDGV.Columns.Count; j++)
                            {
                                SampleTableDGV[j, i].Style.BackColor = Color.White;
                            }
                        }
                    }
                }
                else
                {
                    GrowTable(k + 1);
                }
            }
        }

        /*
         * Allgemeine Vergleichsfunktion, die einen Ganzzahlenvergleich nach unten bewirkt...
         */
        private int CompareDec(int x, int y)
        {
            // The comparison is reversed so List.Sort orders descending: 2, 7, 4 becomes 7, 4, 2.
            if (x > y) return -1;
            if (x == y) return 0;
            return +1;
        }
        /*
         * Gewaehlte Zeilen loeschen
         */
        private void OnRemoveSelectedRows(object sender, EventArgs e)
        {
            // Collects the distinct rows of the selected cells, deletes them and renumbers what is
            // left. The table may shrink below 100 rows, and no rows are added back.
            List<int> l = new List<int>();
            int i;

            // Alle Zeilen der markierten Zellen zusammentragen
            for (i = 0; i < SampleTableDGV.SelectedCells.Count; i++)
            {
                if (!l.Contains(SampleTableDGV.SelectedCells[i].RowIndex))
                {
                    l.Add(SampleTableDGV.SelectedCells[i].RowIndex);
                }
            }

            // Höchste Indexzahlen zuerst. Dazu den Vergleicher nehmen
            l.Sort(new Comparison<int>(CompareDec));

            if (l.Count > 0)
            {
                foreach (int j in l)
                {
                    // Removing the highest index first keeps the indices still to remove valid:
                    // with rows 2 and 7 selected, deleting 2 first would move the old row 7 to
                    // index 6.
                    SampleTableDGV.Rows.RemoveAt(j);
                }

                // Jetzt die Zeilen neu belegen!
                for (i = 0; i < SampleTableDGV.Rows.Count; i++)
                {
                    // After removal every row is numbered by its position again, 1 to RowCount,
                    // and the alternating shading is reset the same way as after an insert.
                    SampleTableDGV[InjectionColumn.Name, i].Value = i + 1;
                    if (i % 2 == 0)
                    {
                        for (int j = 0; j < SampleTableDGV.Columns.Count; j++)
                        {
                            SampleTableDGV[j, i].Style.BackColor = Color.WhiteSmoke;
                        }
                    }
                    else
                    {
                        for (int j = 0; j < SampleTableDGV.Columns.Count; j++)
                        {
                            SampleTableDGV[j, i].Style.BackColor = Color.White;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
