/*
 * Shows and edits a timed procedure table as a WinForms control. Each row holds a time, a function
 * code and a list of float values. One set of editors is shared by all rows: a time spinner, a
 * function combo box and one value editor chosen for the function. These editors are moved onto
 * the selected row, and that row subscribes to their change events and writes edits into its
 * LCProcedure. Most value edits, deletions and additions go through UpdateLCProcedure, which
 * pushes a deep copy of the rows onto an undo stack when they differ from the last copy and raises
 * OnLCProcedureChanged. Function codes 0 to 11 are built-in actions, 100+, 200+ and 300+ index the
 * pump, detector and sampler optional parameters from the configuration, and extension codes are
 * taken as configured.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using SolbeVo.Method;
using RALRONEX;
using SolbeVo.Configuration;
using System.Runtime.InteropServices;

namespace LorsaRia
{
    /// <summary>
    /// Owns the row list, the column widths, the undo and redo history and the shared editors. The
    /// nested Table draws the rows and handles the mouse, and OnPaint draws only the header strip
    /// above it.
    /// </summary>
    public class LCProcControl : UserControl
    {
        /// <summary>
        /// Listeners receive a new list holding each row's LCProcedure in display order, built by
        /// UpdateLCProcedure.
        /// </summary>
        public delegate void LCProcedureChanged(List<LCProcedure> LC);
        /// <summary>
        /// Raised by a value editor whenever its input changes; it carries no data, so the
        /// listening row reads the new values through Parse.
        /// </summary>
        public delegate void ValeChanged();

        /// <summary>
        /// Backing delegate of OnLCProcedureChanged; null while nobody is subscribed, which
        /// UpdateLCProcedure checks before building the list.
        /// </summary>
        private LCProcControl.LCProcedureChanged _LCProcedureChanged;
        /// <summary>
        /// The add and remove accessors are marked Synchronized, so subscribing and unsubscribing
        /// lock on this instance.
        /// </summary>
        public event LCProcControl.LCProcedureChanged OnLCProcedureChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this._LCProcedureChanged += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this._LCProcedureChanged -= value;
            }
        }

        /// <summary>
        /// Taken from the configured pump in the constructor; changes the combo text for code 2 and
        /// stops LCRow.Draw from drawing solvent percentages.
        /// </summary>
        bool _bIsIsocratic;

        //Control Data
        bool _bIsLoading;
        /// <summary>
        /// Height in pixels of the header strip, set to 23 by SetupLayout; the Table is placed
        /// directly below it.
        /// </summary>
        int _HeaderHeight;
        /// <summary>
        /// Width shared by header lines and Table: the control width minus 1, minus the scrollbar
        /// width while the scrollbar is shown.
        /// </summary>
        int _HeaderWidth;
        /// <summary>
        /// Time column width, fixed at 80 pixels by SetupLayout.
        /// </summary>
        int _TimeWidth;
        /// <summary>
        /// One third of the table width left after the time and delete columns, using integer
        /// division.
        /// </summary>
        int _FunctionWidth;
        /// <summary>
        /// Takes all remaining width so the four columns add up to the table width. With a 500 px
        /// table and a 23 px delete column, function gets (500 - 80 - 23) / 3 = 132 and value gets
        /// 500 - 80 - 132 - 23 = 265.
        /// </summary>
        int _ValueWidth;
        /// <summary>
        /// 23 pixels in edit mode and 0 in runtime view, which removes the trash column from layout
        /// and drawing.
        /// </summary>
        int _DeleteWidth;

        /// <summary>
        /// Child control that paints the rows and hosts every editor, so editors are positioned in
        /// Table coordinates.
        /// </summary>
        Table _Table;
        /// <summary>
        /// Docked right and shown by SetupLayout only when the rows are taller than the Table.
        /// </summary>
        VScrollBar _VScroll;

        /// <summary>
        /// Rows in display order; Undo and Redo replace the whole list with a snapshot list rather
        /// than editing it.
        /// </summary>
        List<LCRow> _Rows;
        /// <summary>
        /// Extra row drawn in green after the last row; a click on it adds a row. Set to null in
        /// reprocess and runtime views, which removes it from drawing, hit testing and height sums.
        /// </summary>
        LCRow _AddRow;

        /// <summary>
        /// Time of the last duplicate-row beep; SortRows beeps again only after more than 0.25
        /// seconds.
        /// </summary>
        System.DateTime _BeepTrigger;

        /// <summary>
        /// Each entry is a deep copy of _Rows; the top entry is normally the state shown after the
        /// latest recorded change.
        /// </summary>
        Stack<List<LCRow>> _UndoStack;
        /// <summary>
        /// Filled by Undo with the state it leaves and emptied by Redo; it is cleared only when
        /// LCTable loads a new table.
        /// </summary>
        Stack<List<LCRow>> _RedoStack;

        /// <summary>
        /// Pixel offset added to every row's y position; always zero or negative because it is the
        /// negated scrollbar value.
        /// </summary>
        int _ScrollOffset;

        /// <summary>
        /// Set by SetRuntimeView; gives a zero-width delete column and makes Table.OnMouseUp return
        /// before any selection, deletion or addition.
        /// </summary>
        bool _bRuntimeView;

        /// <summary>
        /// Caption of the time column, read once from resources in the constructor.
        /// </summary>
        string _TimeHeaderText;
        /// <summary>
        /// Caption of the function column.
        /// </summary>
        string _FunctionHeaderText;
        /// <summary>
        /// Caption of the parameter column.
        /// </summary>
        string _ParameterFunctionText;

        /// <summary>
        /// Centered in both directions and limited to whole lines; used for the header captions and
        /// for the time and function cells of every row.
        /// </summary>
        StringFormat _HeaderTextFormat;
        /// <summary>
        /// Tint for odd-numbered rows that are neither processed nor in conflict.
        /// </summary>
        Brush _2ColorLineBrush;
        /// <summary>
        /// Filled by LCRow.Draw over the row under the mouse.
        /// </summary>
        Brush _LineHoverBrush;
        /// <summary>
        /// Background of processed rows with an even index.
        /// </summary>
        Brush _ProcessLineBrush;
        /// <summary>
        /// Background of processed rows with an odd index.
        /// </summary>
        Brush _ProcessLine2Brush;
        /// <summary>
        /// Font of the header captions.
        /// </summary>
        Font _HeaderFont;
        /// <summary>
        /// Font for cell texts and value captions.
        /// </summary>
        Font _ItemFont;
        /// <summary>
        /// Font for the values themselves, so they stand out from their captions.
        /// </summary>
        Font _BoldItemFont;

        /// <summary>
        /// Left-aligned, vertically centered, no wrapping; used only when drawing function combo
        /// items.
        /// </summary>
        StringFormat m_ComboBoxString;

        /// <summary>
        /// Device configuration; the function list, function names, units and default values are
        /// all read from it.
        /// </summary>
        ConfigFileReader _Config;

        //Controls on speadsheet
        NumericUpDown _TimeInput;
        /// <summary>
        /// Function selector shared by all rows; every item is an LCFunctionComboBoxItem, and the
        /// group headers among them carry Function -1.
        /// </summary>
        ComboBox _FunctionInput;
        /// <summary>
        /// Editor for one float typed as text.
        /// </summary>
        SingleParameterInputCtrl _SingelParameter;
        /// <summary>
        /// Editor for four solvent percentages A to D.
        /// </summary>
        SolventParameterInputCtrl _SolventParameter;
        /// <summary>
        /// Editor for an event number and its On, Off or Pulse state.
        /// </summary>
        EventBoxParameterInputCtrl _EventParameter;
        /// <summary>
        /// Editor for a valve ID and a position.
        /// </summary>
        ValveParameterInputCtrl _ValveParameter;
        /// <summary>
        /// Editor that stores 0 or 1 from two radio buttons.
        /// </summary>
        DoubleChooseParameterInputCtrl _DoubleChooseParameter;
        /// <summary>
        /// Editor that stores the index chosen in a drop-down list.
        /// </summary>
        MultiChooseParameterInputCtrl _MultiChooseParameter;
        /// <summary>
        /// Editor that stores a file path, one float per character.
        /// </summary>
        FileLoadParamterInputCtrl _FileLoadParameter;

        /// <summary>
        /// Combo box item that either names a function code or shows a fixed group header. The same
        /// class also turns codes into text in LCRow.Draw.
        /// </summary>
        class LCFunctionComboBoxItem
        {
            /// <summary>
            /// Read by ToString to name the optional parameters and extension functions.
            /// </summary>
            ConfigFileReader _Config;
            /// <summary>
            /// Function code of the item; -1 for group headers, which FunctionChanged ignores and
            /// OnDrawFunctionItem draws as unselectable.
            /// </summary>
            int _Function;
            /// <summary>
            /// Read by ToString for the isocratic flag, so the text of code 2 follows the owner's
            /// current setting.
            /// </summary>
            LCProcControl _LCMain;
            /// <summary>
            /// Non-null only for group headers; when set, ToString returns it unchanged.
            /// </summary>
            string _DefinedText;

            /// <summary>
            /// Item for a selectable function code; its text is resolved later in ToString.
            /// </summary>
            public LCFunctionComboBoxItem(LCProcControl lc, ConfigFileReader cfg, int Function)
            {
                _Config = cfg;
                _Function = Function;
                _LCMain = lc;
                _DefinedText = null;
            }

            /// <summary>
            /// Header item: Function is -1 and the given text is always shown.
            /// </summary>
            public LCFunctionComboBoxItem(LCProcControl lc, ConfigFileReader cfg, string Text)
            {
                _Config = cfg;
                _Function = -1;
                _LCMain = lc;
                _DefinedText = Text;
            }

            /// <summary>
            /// LCRow.Draw sets this on its own converter item to get the name of codes that have no
            /// entry in the combo box.
            /// </summary>
            public int Function
            {
                get
                {
                    return _Function;
                }
                set
                {
                    _Function = value;
                }
            }

            /// <summary>
            /// Text lookup in this order: fixed header text, built-in codes 0 to 11 from resources,
            /// then the pump, detector and sampler optional-parameter ranges, then extensions by
            /// FunctionTyp. Anything else returns "Unknown Function (ID:n)".
            /// </summary>
            public override string ToString()
            {
                if (_DefinedText != null)
                    return _DefinedText;
                switch (_Function)
                {
                    case 0:
                        return ResourceControl.GetString("LCFuncNothing");
                    case 1:
                        return ResourceControl.GetString("LCFuncPumpStop");
                    case 2:
                        // For a gradient pump code 2 sets solvent percentages, for an isocratic
                        // pump it starts the pump, hence the two resource texts.
                        if (!_LCMain._bIsIsocratic)
                            return ResourceControl.GetString("LCFuncPumpSolvents");
                        return ResourceControl.GetString("LCFuncPumpStart");
                    case 3:
                        return ResourceControl.GetString("LCFuncPumpValue");
                    case 4:
                        return ResourceControl.GetString("LCFuncMin");
                    case 5:
                        return ResourceControl.GetString("LCFuncMax");
                    case 6:
                        return ResourceControl.GetString("LCFuncDetectorRange");
                    case 7:
                        return ResourceControl.GetString("LCFuncDetectorWave");
                    case 8:
                        return ResourceControl.GetString("LCFuncDetectorZero");
                    case 9:
                        return ResourceControl.GetString("LCFuncEvent");
                    case 10:
                        return ResourceControl.GetString("LCFuncValve");
                    case 11:
                        return ResourceControl.GetString("LCFuncValveNextPos");
                    // Codes outside 0 to 11 are looked up by their position in the
                    // optional-parameter lists of the configuration.
                    default:
                        {
                            // Pump option i has code 100 + i. Every option is counted,
                            // programmable or not, the same numbering FillFunctionComboBox and
                            // GetUnitsForFunktionTyp use; the third pump option is code 102.
                            int Counter = 100;
                            if (_Config.GetPump() != null)
                            {
                                if (_Config.GetPump().OptinalPar != null)
                                {
                                    foreach (ConfigurationOptionalParameter Option in _Config.GetPump().OptinalPar)
                                    {
                                        if (_Function == Counter)
                                        {
                                            // Uses the option's Name when it is set, otherwise its
                                            // Command; when both are missing the result is null,
                                            // which LCRow.Draw replaces with its own text.
                                            if (Option.Name != null && Option.Name.Length > 0)
                                                return Option.Name;
                                            return Option.Command;
                                        }
                                        Counter++;
                                    }
                                }
                            }
                            // Detector options are numbered from 200 in list order.
                            Counter = 200;
                            if (_Config.GetDetector() != null)
                            {
                                if (_Config.GetDetector().OptinalPar != null)
                                {
                                    foreach (ConfigurationOptionalParameter Option in _Config.GetDetector().OptinalPar)
                                    {
                                        if (_Function == Counter)
                                        {
                                            if (Option.Name != null && Option.Name.Length > 0)
                                                return Option.Name;
                                            return Option.Command;
                                        }
                                        Counter++;
                                    }
                                }
                            }
                            // Sampler options are numbered from 300 in list order.
                            Counter = 300;
                            if (_Config.GetSampler() != null)
                            {
                                if (_Config.GetSampler().OptinalPar != null)
                                {
                                    foreach (ConfigurationOptionalParameter Option in _Config.GetSampler().OptinalPar)
                                    {
                                        if (_Function == Counter)
                                        {
                                            if (Option.Name != null && Option.Name.Length > 0)
                                                return Option.Name;
                                            return Option.Command;
                                        }
                                        Counter++;
                                    }
                                }
                            }

                            // Extension functions are matched by their configured FunctionTyp, not
                            // by position, and the first match wins.
                            if (_Config.GetLCExtension() != null)
                            {
                                for (int i = 0; i < _Config.GetLCExtension().LCExtension.Count; i++)
                                {
                                    if (_Config.GetLCExtension().LCExtension[i].FunctionTyp == _Function)
                                    {
                                        return _Config.GetLCExtension().LCExtension[i].FunctionName;
                                    }
                                }
                            }

                            // Reached when no device option or extension has this code, so a
                            // stored row still shows its code.
                            return "Unknown Function (ID:" + _Function.ToString() + ")";
                        }
                }
            }
        }

        /// <summary>
        /// Owner-draw handler of the function combo box: headers appear in steel blue without
        /// selection highlight, and selectable functions are indented under them.
        /// </summary>
        private void OnDrawFunctionItem(object sender, DrawItemEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r;
            Brush text = Brushes.Black;
            g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            // DrawItem can report index -1, for example for an empty edit area; nothing is drawn
            // then.
            if (e.Index < 0)
                return;
            if (_FunctionInput.Items[e.Index] is LCFunctionComboBoxItem)
            {
                string t = _FunctionInput.Items[e.Index].ToString();
                r = e.Bounds;
                // Only items with a code of 0 or more count as functions; headers carry -1.
                bool Selectable = (_FunctionInput.Items[e.Index] as LCFunctionComboBoxItem).Function >= 0;
                if (Selectable)
                {
                    // Indents the text 15 px so functions appear under their header; background
                    // and focus rectangle follow the normal selection state.
                    r = new Rectangle(r.X + 15, r.Y, r.Width - 15, r.Height);
                    e.DrawBackground();
                    e.DrawFocusRectangle();
                }
                else
                {
                    // Headers get the plain combo background even when highlighted, so they never
                    // look selected.
                    g.FillRectangle(new SolidBrush(_FunctionInput.BackColor), e.Bounds);
                    text = Brushes.SteelBlue;
                }
                // Clipped to the row rectangle with no wrapping, so long option names are cut off
                // at the right.
                g.DrawString(t, _FunctionInput.Font, text, r, m_ComboBoxString);
            }
        }

        //Controlvairables
        ContextMenuStrip TableMenu;
        /// <summary>
        /// Enabled or disabled by OnTableMenuOpening according to the undo stack.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
        /// <summary>
        /// Enabled or disabled by OnTableMenuOpening according to the redo stack.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem redoToolStripMenuItem;
        /// <summary>
        /// Container created by InitializeComponent for the context menu and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Win32 loader call; FillFunctionComboBox uses it to test whether EventBox.dll can be
        /// loaded.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr LoadLibrary(String lpFileName);

        /// <summary>
        /// Win32 lookup of an exported function address in a loaded module.
        /// </summary>
        [DllImport("kernel32.dll", ExactSpelling = true, CharSet = CharSet.Ansi)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, String procName);

        /// <summary>
        /// Releases the module handle taken while testing for EventBox.dll.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>
        /// Konstrucotr des LCProcControls
        /// </summary>
        /// <param name="cfg">Configurationsdaten des Gerätes</param>
        public LCProcControl(ConfigFileReader cfg)
            : base()
        {
            // Must run first: it creates TableMenu, which the Table receives as its context menu
            // below.
            InitializeComponent();

            // Double buffering avoids flicker while the header strip is repainted.
            this.DoubleBuffered = true;

            _Config = cfg;
            _bIsLoading = false;
            _bRuntimeView = false;

            // Starts the beep throttle now, so a duplicate row within 0.25 s of construction gives
            // no beep.
            _BeepTrigger = System.DateTime.Now;

            _UndoStack = new Stack<List<LCRow>>();
            _RedoStack = new Stack<List<LCRow>>();

            // Created before any row, because LCRow and PushUndo both work on this list.
            _Rows = new List<LCRow>();
            // Built before the editors exist, so this row keeps null editor references and is only
            // drawn and hit-tested. Its constructor already runs UpdateLCProcedure, which pushes
            // an empty snapshot onto the fresh undo stack.
            _AddRow = new LCRow(this);
            // Marks the row so LCRow.Draw shows the hint text instead of cell contents.
            _AddRow.IsNewRowSelector = true;

            // The Table reads this control's private fields directly for rows, widths and brushes.
            _Table = new Table(this);
            // Wheel input over the table is turned into scrollbar movement by OnTableMouseWheel.
            _Table.MouseWheel += new MouseEventHandler(OnTableMouseWheel);
            // Right-clicking the table opens the undo and redo menu.
            _Table.ContextMenuStrip = TableMenu;
            this.Controls.Add(_Table);

            // Docked to the right edge; SetupLayout shrinks the Table by its width when it is
            // shown.
            _VScroll = new VScrollBar();
            _VScroll.Dock = DockStyle.Right;
            _VScroll.Scroll +=new ScrollEventHandler(OnScroll);
            this.Controls.Add(_VScroll);
            // Stays hidden until SetupLayout finds that the rows overflow the table.
            _VScroll.Visible = false;

            //Graphics
            _2ColorLineBrush = new SolidBrush(Color.FromArgb(231, 239, 245));
            // Hover background for the row under the mouse.
            _LineHoverBrush = new SolidBrush(Color.FromArgb(146, 195, 211));
            // First of the two processed-row backgrounds; Table.OnPaint alternates them by row
            // index.
            _ProcessLineBrush = new SolidBrush(Color.FromArgb(253, 191, 191));
            _ProcessLine2Brush = new SolidBrush(Color.FromArgb(249, 154, 154));

            // Header captions are one point larger than the row text.
            _HeaderFont = new Font("Microsoft Sans Serif", (float)9, FontStyle.Regular);
            _ItemFont = new Font("Microsoft Sans Serif", (float)8, FontStyle.Regular);
            _BoldItemFont = new Font("Microsoft Sans Serif", (float)8, FontStyle.Bold);

            // Resource lookups happen once; the captions do not change while the control lives.
            _TimeHeaderText = ResourceControl.GetString("LCHeaderTime");
            _FunctionHeaderText = ResourceControl.GetString("LCHeaderFunction");
            _ParameterFunctionText = ResourceControl.GetString("LCHeaderParameter");

            // Shared by the header captions and by the time and function cells of LCRow.Draw.
            _HeaderTextFormat = new StringFormat();
            _HeaderTextFormat.Alignment = StringAlignment.Center;
            _HeaderTextFormat.LineAlignment = StringAlignment.Center;
            _HeaderTextFormat.FormatFlags = StringFormatFlags.LineLimit;

            // Used only by OnDrawFunctionItem.
            m_ComboBoxString = new StringFormat();
            m_ComboBoxString.Alignment = StringAlignment.Near;
            m_ComboBoxString.LineAlignment = StringAlignment.Center;
            m_ComboBoxString.FormatFlags |= StringFormatFlags.NoWrap;

            //Create Controls
            _TimeInput = new NumericUpDown();
            // Time range is 0 to 10000 with three decimals and 0.5 steps. DisplayInputControls
            // sets Value from a row's time, so times outside this range cannot be displayed.
            _TimeInput.AutoSize = false;
            _TimeInput.TextAlign = HorizontalAlignment.Center;
            _TimeInput.DecimalPlaces = 3;
            _TimeInput.Minimum = 0;
            _TimeInput.Maximum = 10000;
            _TimeInput.Increment = (decimal)0.5;

            // DropDownList forbids typed text, so the selection is always one of the built items.
            _FunctionInput = new ComboBox();
            _FunctionInput.DropDownStyle = ComboBoxStyle.DropDownList;
            _FunctionInput.DropDownWidth = 200;
            _FunctionInput.DrawItem += new DrawItemEventHandler(OnDrawFunctionItem);
            // Owner draw lets headers and functions be drawn differently; the DrawItem handler is
            // attached just before.
            _FunctionInput.DrawMode = DrawMode.OwnerDrawFixed;

            // The items read the isocratic flag only when asked for their text, so filling the
            // list before the flag is set does not change the shown names.
            FillFunctionComboBox();

            // Only the single-value editor receives this control; the others need nothing from it.
            _SingelParameter = new SingleParameterInputCtrl(this);
            // Defaults to gradient when no pump is configured.
            _bIsIsocratic = false;
            if (cfg.GetPump() != null)
                _bIsIsocratic = cfg.GetPump().bIsIsocratic;
            // The solvent editor hides all four spinners for an isocratic pump.
            _SolventParameter = new SolventParameterInputCtrl(_bIsIsocratic);
            _EventParameter = new EventBoxParameterInputCtrl();
            _ValveParameter = new ValveParameterInputCtrl();
            _DoubleChooseParameter = new DoubleChooseParameterInputCtrl();
            _MultiChooseParameter = new MultiChooseParameterInputCtrl();
            _FileLoadParameter = new FileLoadParamterInputCtrl();

            // All editors are children of the Table, so the positions computed from row heights
            // and scroll offset are Table coordinates.
            _Table.Controls.Add(_TimeInput);
            _Table.Controls.Add(_FunctionInput);
            _Table.Controls.Add(_SingelParameter);
            _Table.Controls.Add(_SolventParameter);
            _Table.Controls.Add(_EventParameter);
            _Table.Controls.Add(_ValveParameter);
            _Table.Controls.Add(_DoubleChooseParameter);
            _Table.Controls.Add(_MultiChooseParameter);
            _Table.Controls.Add(_FileLoadParameter);

            // Every editor starts hidden and the Table takes the focus; DisplayInputControls shows
            // them for a selected row.
            HideAllInputControls();

            // Computes the header height and column widths before the first paint.
            SetupLayout();
        }

        /// <summary>
        /// Füllt das Funktionsauswahl-Combobox mit allen Funktionen, die das eingestellte Analysegerät unterstützt
        /// </summary>
        private void FillFunctionComboBox()
        {
            // The sampler and plug-in headers are added only once the first entry of their group
            // is added, so empty groups get no header.
            bool bIsSamplerHeaderIn = false;
            bool bIsPlugInsHeaderIn = false;
            //Nothing
            _FunctionInput.Items.Add(new LCFunctionComboBoxItem(this, _Config, 0));

            //Pump                  
            if (_Config.GetPump() != null)
            {
                // The pump header text depends on whether the pump is isocratic.
                if (!_Config.GetPump().bIsIsocratic)
                    _FunctionInput.Items.Add(new LCFunctionComboBoxItem(this, _Config, ResourceControl.GetString("LCFunctionHeaderPump")));
                else
                    _FunctionInput.Items.Add(new LCFunctionComboBoxItem(this, _Config, ResourceControl.GetString("LCFunctionHeaderPumpIsocratic")));
                // Codes 1 to 5 are added whenever a pump is configured; their texts come from
                // LCFunctionComboBoxItem.ToString.
                _FunctionInput.Items.Add(new LCFunctionComboBoxItem(this, _Config, 1));
                _FunctionInput.Items.Add(new LCFunctionComboBoxItem(this, _Config, 2));
                _FunctionInput.Items.Add(new LCFunctionComboBoxItem(this, _Config, 3));
                _FunctionInput.Items.Add(new LCFunctionComboBoxItem(this, _Config, 4));
                _FunctionInput.Items.Add(new LCFunctionComboBoxItem(this, _Config, 5));

                // The code advances for every pump option but only programmable ones are listed.
                // With options [programmable, not programmable, programmable] the combo gets codes
                // 100 and 102, matching ToString and GetUnitsForFunktionTyp.
                int Counter = 100;
                if (_Config.GetPump() != null)
                {
                    if (_Config.GetPump().OptinalPar != null)
                    {
                        foreach (ConfigurationOptionalParameter Option in _Config.GetPump().OptinalPar)
                        {
                            if (Option.Programmable)
                            {
                                _FunctionInput.Items.Add(new LCFunctionComboBoxItem(this, _Config, Counter));
                            }
                            Counter++;
                        }
                    }
                }
            }

            //Detector
            if (_Config.GetDetector() != null)
            {
                // Detector group: header and codes 6, 7 and 8.
                _FunctionInput.Items.Add(new LCFunctionComboBoxItem(this, _Config, ResourceControl.GetString("LCFunctionHeaderDetector")));
                _FunctionInput.Items.Add(new LCFunctionComboBoxItem(this, _Config, 6));//Detector Range
                _FunctionInput.Items.Add(new LCFunctionComboBoxItem(this, _Config, 7));//Detector Wave
                _FunctionInput.Items.Add(new LCFunctionComboBoxItem(this, _Config, 8));//Detector Zero

                // Same numbering rule as for the pump, starting at 200.
                int Counter = 200;
                if (_Config.GetDetector() != null)
                {
                    if (_Config.GetDetector().OptinalPar != null)
                    {
                        foreach (ConfigurationOptionalParameter Option in _Config.GetDetector().OptinalPar)
                        {
                            if (Option.Programmable)
                            {
                                _FunctionInput.Items.Add(new LCFunctionComboBoxItem(this, _Config, Counter));
                            }
                            Counter++;
                        }
                    }
                }
            }

            //Is Events ???
            bool Events = false;
            // Events are offered when a network configuration exists; otherwise the code tests
            // whether EventBox.dll can be loaded.
            if (_Config.GetNET() != null)
                Events = true;
            if (!Events)
            {
                try
                {
                    IntPtr pLib;
                    // Only whether loading succeeds matters; a handle that is not zero is released
                    // straight away. An exception anywhere in the test leaves Events false.
                    pLib = LoadLibrary("EventBox.dll");
                    if (pLib.ToInt32() != 0)
                    {
                        Events = true;
                        FreeLibrary(pLib);
                    }

                }
                catch (Exception)
                { }
            }
            // The event group holds only code 9.
            if (Events)
            {
                _FunctionInput.Items.Add(new LCFunctionComboBoxItem(this, _Config, ResourceControl.GetString("LCFunctionHeaderEventBox")));
                _FunctionInput.Items.Add(new LCFunctionComboBoxItem(this, _Config, 9));//Events
            }
            //Is Vavle ???
            if (_Config.GetValves() != null)
            {
                // The valve group, codes 10 and 11, appears only when at least one valve is
                // configured.
                if (_Config.GetValves().Valves.Count > 0)
                {
                    _FunctionInput.Items.Add(new LCFunctionComboBoxItem(this, _Config, ResourceControl.GetString("LCFunctionHeaderValve")));
                    _FunctionInput.Items.Add(new LCFunctionComboBoxItem(this, _Config, 10));//Valve_goto
                    _FunctionInput.Items.Add(new LCFunctionComboBoxItem(this, _Config, 11));//Valve_next
                }
            }

            //Sampler
            int CounterSampler = 300;
            // Sampler options follow the 300-based numbering; the header is added just before the
            // first programmable option.
            if (_Config.GetSampler() != null)
            {
                if (_Config.GetSampler().OptinalPar != null)
                {
                    foreach (ConfigurationOptionalParameter Option in _Config.GetSampler().OptinalPar)
                    {
                        if (Option.Programmable)
                        {
                            if (!bIsSamplerHeaderIn)
                            {
                                _FunctionInput.Items.Add(new LCFunctionComboBoxItem(this, _Config, ResourceControl.GetString("LCFunctionHeaderAutosampler")));
                                bIsSamplerHeaderIn = true;
                            }
                            _FunctionInput.Items.Add(new LCFunctionComboBoxItem(this, _Config, CounterSampler));
                        }
                        CounterSampler++;
                    }
                }
            }

            //Plug-Ins
            if (_Config.GetLCExtension() != null)
            {
                // Every extension is listed, with no Programmable check, under its configured
                // FunctionTyp.
                for (int i = 0; i < _Config.GetLCExtension().LCExtension.Count; i++)
                {
                    if (!bIsPlugInsHeaderIn)
                    {
                        _FunctionInput.Items.Add(new LCFunctionComboBoxItem(this, _Config, ResourceControl.GetString("LCFunctionHeaderPlugIn")));
                        bIsPlugInsHeaderIn = true;
                    }
                    _FunctionInput.Items.Add(new LCFunctionComboBoxItem(this, _Config, _Config.GetLCExtension().LCExtension[i].FunctionTyp));
                }
            }

        }

        /// <summary>
        /// Übernimmt den aktuellen Wert der Zeiteingabe.
        /// </summary>
        public void EndEdit()
        {
            // Reading Value makes NumericUpDown validate any text typed but not yet committed,
            // which raises ValueChanged and so reaches TimeChanged of the selected row. The
            // assignment then writes back the same value.
            _TimeInput.Value = _TimeInput.Value;
        }

        /// <summary>
        /// Stellt die Ansicht für das Reprocessing dar, die Tabelle ist dabei nicht editierbar.
        /// </summary>
        public void SetReprocessView()
        {
            // Without the add row nothing can be appended; disabling the Table blocks all mouse
            // input while the scrollbar stays usable.
            _AddRow = null;
            _VScroll.Enabled = true;
            _Table.Enabled = false;
        }
        /// <summary>
        /// Stellt das Runtime-View Dar
        /// </summary>
        public void SetRuntimeView()
        {
            // Clears the add row and sets the runtime flag; the SetupLayout call then gives a
            // zero-width delete column.
            _AddRow = null;
            _bRuntimeView = true;
            SetupLayout();
        }
        /// <summary>
        /// Versteckt alle Eingabe Kontrols.
        /// </summary>
        private void HideAllInputControls()
        {
            // Hides every shared editor; a selected row keeps its event subscriptions even while
            // they are hidden.
            _TimeInput.Visible = false;
            _FunctionInput.Visible = false;
            _SingelParameter.Visible = false;
            _SolventParameter.Visible = false;
            _EventParameter.Visible = false;
            _ValveParameter.Visible = false;
            _DoubleChooseParameter.Visible = false;
            _MultiChooseParameter.Visible = false;
            _FileLoadParameter.Visible = false;
            // Moving focus to the Table takes it away from an editor being typed in.
            _Table.Focus();
        }

        /// <summary>
        /// Setzt die LC-Tabelle. Die Undo- / Redo-Listen werden dabei zurückgesetzt.
        /// </summary>
        public List<LCProcedure> LCTable
        {
            // Replaces the rows with one LCRow per given procedure and starts a new history.
            // OnLCProcedureChanged is not raised for the loaded table.
            set
            {
                // While this flag is set, ValueChanged of each new LCRow returns early, so
                // building rows neither pushes snapshots nor raises the event.
                _bIsLoading = true;
                // Loading starts a new history, whose first state is the loaded table (pushed
                // below), so the first change can be undone.
                _UndoStack = new Stack<List<LCRow>>();
                // The redo history is discarded together with the undo history.
                _RedoStack = new Stack<List<LCRow>>();
                _Rows.Clear();
                // Rows are created in the order of the given list; no sorting or conflict marking
                // happens here.
                for (int i = 0; i < value.Count; i++)
                {
                    _Rows.Add(new LCRow(this));
                    // Setting RowData also picks the value editor for the row's function through
                    // GetValueInputControl.
                    _Rows[_Rows.Count - 1].RowData = value[i];
                }
                // Cleared before PushUndo, which sets and clears the flag on its own.
                _bIsLoading = false;
                // The undo stack is empty here, so PushUndo always pushes, and the loaded table
                // becomes the oldest state.
                PushUndo();
                // Scroll offset and scrollbar value are reset together so the first row is at the
                // top.
                _ScrollOffset = 0;
                _VScroll.Value = 0;
                 
                // The new rows can change the total height, and with it the scrollbar and the
                // column widths.
                SetupLayout();
            }

        }
        /// <summary>
        /// Markiert alle Zeilen bis einschließlich der angegebenen Zeile als abgearbeitet.
        /// </summary>
        /// <param name="nLine">Letze Zeile</param>
        public void ProcessToLine(int nLine)
        {
            // Rows 0 to nLine are marked processed and the rest not. With nLine 2 rows 0, 1 and 2
            // get the processed backgrounds; a negative nLine clears all marks, and nLine at or
            // above the row count marks every row.
            for (int i = 0; i < _Rows.Count; i++)
                _Rows[i].Processed = i <= nLine;
            // Repaints only the Table, where the processed backgrounds are drawn.
            _Table.Invalidate();
        }

        /// <summary>
        /// Speichert den Zustand in der Undo-Liste und löst das Ereignis OnLCProcedureChanged mit der aktuellen Tabelle aus,
        /// sofern nicht gerade geladen wird.
        /// </summary>
        private void UpdateLCProcedure()
        {
            // A new list is built for each notification; it holds the rows' own LCProcedure
            // objects, not copies.
            List<LCProcedure> Table = new List<LCProcedure>();
            // During loading or history restoring no snapshot is pushed.
            if (!_bIsLoading)
            {
                PushUndo();
            }

            // The event is raised only with a subscriber and outside loading.
            if (_LCProcedureChanged != null)
            {
                if (_bIsLoading == false)
                {
                    // Entries follow display order, which is the sorted order only after the last
                    // SortRows.
                    for (int f = 0; f < _Rows.Count; f++)
                    {
                        Table.Add(_Rows[f].RowData);
                    }
                    _LCProcedureChanged(Table);
                }
            }
        }

        /// <summary>
        /// Speichert den Aktuellen Zustand (der _Rows Tabeller) in der Undo-Liste
        /// </summary>
        private void PushUndo()
        {
            // Becomes true when the current rows differ from the top snapshot, or when there is no
            // snapshot yet.
            bool bDoIt = false;
            // Each Clone constructs an LCRow whose constructor calls ValueChanged; the flag makes
            // that call return, so copying does not recurse into UpdateLCProcedure and PushUndo.
            _bIsLoading = true;
            // Deep copy: each clone gets its own LCProcedure and value list, so later edits to the
            // shown rows do not change the snapshot.
            List<LCRow> copy = new List<LCRow>();
            foreach (LCRow a in _Rows)
                copy.Add((LCRow)a.Clone());
            // Compared only with the top entry, by the same rules as DiffersFromShown.
            if (_UndoStack.Count > 0)
            {
                List<LCRow> r = _UndoStack.Peek();

                // A different row count is a change without comparing contents.
                bDoIt = r.Count != _Rows.Count;
                if (!bDoIt)
                {
                    for (int i = 0; i < r.Count; i++)
                    {
                        // Times are compared for exact equality; the first differing row ends the
                        // loop.
                        bDoIt = _Rows[i].RowData.Time != r[i].RowData.Time;
                        if (!bDoIt)
                        {
                            bDoIt = _Rows[i].RowData.FunctionType != r[i].RowData.FunctionType;
                            if (!bDoIt)
                            {
                                bDoIt = _Rows[i].RowData.Value.Count != r[i].RowData.Value.Count;
                                if (!bDoIt)
                                {
                                    for (int j = 0; j < _Rows[i].RowData.Value.Count; j++)
                                    {
                                        // Values are compared pairwise by exact float equality.
                                        if (_Rows[i].RowData.Value[j] != r[i].RowData.Value[j])
                                            bDoIt = true;
                                    }
                                }
                            }
                        }
                        if (bDoIt)
                            break;
                    }
                }
            }
            else
                bDoIt = true;

            // Unchanged states are not pushed, so repeated notifications with the same values do
            // not grow the history.
            if (bDoIt)
                _UndoStack.Push(copy);
            // Always ends with the flag false, whatever the caller had set before.
            _bIsLoading = false;
        }

        /// <summary>
        /// True when the rows differ from the shown rows in count, time, function or a value.
        /// </summary>
        private bool DiffersFromShown(List<LCRow> r)
        {
            // Used by Undo to see whether the top snapshot equals the shown rows. Rows differ when
            // the counts differ or when, at the same index, time, function code, value count or
            // any value differs; [1.0, 2, [100]] against [1.0, 2, [90]] returns true.
            if (r.Count != _Rows.Count)
                return true;
            for (int i = 0; i < r.Count; i++)
            {
                if (_Rows[i].RowData.Time != r[i].RowData.Time || _Rows[i].RowData.FunctionType != r[i].RowData.FunctionType
                    || _Rows[i].RowData.Value.Count != r[i].RowData.Value.Count)
                    return true;
                for (int j = 0; j < r[i].RowData.Value.Count; j++)
                    if (_Rows[i].RowData.Value[j] != r[i].RowData.Value[j])
                        return true;
            }
            return false;
        }

        /// <summary>
        /// Speichert den aktuellen Zustand in der Redo-Liste
        /// </summary>
        public void PushRedo()
        {
            // Deep-copies the shown rows onto the redo stack. The copies are made with Clone, so
            // callers keep _bIsLoading set, as Undo does, to stop the LCRow constructor from
            // running UpdateLCProcedure.
            List<LCRow> copy = new List<LCRow>();
            foreach (LCRow a in _Rows)
                copy.Add((LCRow)a.Clone());
            _RedoStack.Push(copy);
        }

        /// <summary>
        /// Versucht änderungne Rückgängig zu machen
        /// </summary>
        public void Undo()
        {
            // Blocks UpdateLCProcedure while rows are cloned and replaced.
            _bIsLoading = true;
            // With an empty undo stack nothing happens, not even a redo push.
            if (_UndoStack.Count > 0)
            {
                // The editors show the old row's values, and the selected row object is about to
                // be replaced.
                HideAllInputControls();
                // The shown state goes to the redo stack first so Redo can return to it.
                PushRedo();
                // Each change pushes the state after it, so the top is the state shown now and
                // the state before the change lies below it.
                if (_UndoStack.Count > 1 && !DiffersFromShown(_UndoStack.Peek()))
                    _UndoStack.Pop();
                // After loading S0 and one edit the stack is [S0, S1] and S1 is shown. The top
                // equals the shown rows and is dropped, then S0 is popped and becomes _Rows,
                // leaving the undo stack empty and redo [S1]. With one entry left, that entry is
                // popped and shown even if it equals the shown rows.
                _Rows = _UndoStack.Pop();
                this.Invalidate();
            }
            // OnLCProcedureChanged is not raised by Undo; listeners get the restored rows with the
            // next reported change.
            _bIsLoading = false;
        }

        /// <summary>
        /// Versucht Rückänderung zu machen
        /// </summary>
        public void Redo()
        {
            // Keeps the LCRow constructor inside Clone from reaching UpdateLCProcedure while the
            // shown state is copied.
            _bIsLoading = true;
            if (_RedoStack.Count > 0)
            {
                HideAllInputControls();
                // Saves the shown state for a later Undo; it is pushed only when it differs from
                // the top entry. After the Undo example above, this pushes S0 and then shows S1.
                PushUndo();
                // The popped snapshot becomes the live row list; Redo does not raise
                // OnLCProcedureChanged either.
                _Rows = _RedoStack.Pop();
                this.Invalidate();
            }
            _bIsLoading = false;
        }

        /// <summary>
        /// Context-menu handler for the undo entry.
        /// </summary>
        private void OnUndoClicked(object sender, EventArgs e)
        {
            Undo();
        }

        /// <summary>
        /// Context-menu handler for the redo entry.
        /// </summary>
        private void OnRedoClicked(object sender, EventArgs e)
        {
            Redo();
        }

        /// <summary>
        /// Wird beim Öffnen des TableMenu aufgerufen, um die Undo/Redo Einträge zu aktivieren bzw. zu deaktivieren.
        /// </summary>
        private void OnTableMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Each menu entry is enabled when its stack holds at least one state.
            redoToolStripMenuItem.Enabled = _RedoStack.Count > 0;
            undoToolStripMenuItem.Enabled = _UndoStack.Count > 0;
        }

        /// <summary>
        /// Wird zum Sortieren der LCRow genutzt: Time wird am meisten gewichtet, danach FunctionType, danach die Parameter im Value Feld.
        /// </summary>
        private int SortLCRows(LCRow x, LCRow y)
        {
            // Turns each row into one number and compares them: (time + 1) * 10,000,000 + code *
            // 100, plus (v[i] + 1) / 1000 / (i + 1) for every value. Time 1.5, code 2 and values
            // [100, 0, 0, 0] give 25,000,200 + 0.101 + 0.0005 + 0.00033 + 0.00025 = about
            // 25,000,200.1021.
            double xnum;
            double ynum;

            xnum = (x.RowData.Time + 1) * 10000000 + x.RowData.FunctionType * 100;

            ynum = (y.RowData.Time + 1) * 10000000 + y.RowData.FunctionType * 100;

            // A null value list adds nothing to the key.
            if (x.RowData.Value != null)
            {
                for (int i = 0; i < x.RowData.Value.Count; i++)
                {
                    xnum += (x.RowData.Value[i] + 1) / 1000.0 / (((float)i) + 1);
                }
            }
            if (y.RowData.Value != null)
            {
                for (int i = 0; i < y.RowData.Value.Count; i++)
                {
                    ynum += (y.RowData.Value[i] + 1) / 1000.0 / ((float)(i + 1));
                }
            }

            // Equal keys return 0; List.Sort is not stable, so such rows can change places.
            if (xnum < ynum)
                return -1;
            if (xnum > ynum)
                return 1;
            return 0;
        }

        /// <summary>
        /// Sortiert die Zeilen nach ihrer Zeit.
        /// Hat die zuletzt angefügte Zeile die gleiche Zeit und Funktion wie eine bestehende Zeile (ausgenommen Events und Ventile),
        /// wird sie wieder entfernt und ein Signalton ausgegeben.
        /// Zeilen mit gleicher Zeit und gleicher Funktion werden als Konflikt markiert.
        /// </summary>
        public void SortRows()
        {
            // Set when the last row repeats the time and code of an earlier row; AddNewRow appends
            // its new row there before the next sort.
            bool bRemoveLast = false;
            try
            {
                if (_Rows.Count > 1)
                {
                    for (int i = 0; i < _Rows.Count - 1; i++)
                    {
                        // A duplicate needs equal time and equal code; codes 9, 10 and 11 are
                        // exempt and may repeat at the same time.
                        if ((_Rows[i].RowData.Time == _Rows[_Rows.Count - 1].RowData.Time) && _Rows[i].RowData.FunctionType == _Rows[_Rows.Count - 1].RowData.FunctionType && _Rows[i].RowData.FunctionType != 9 && _Rows[i].RowData.FunctionType != 10 && _Rows[i].RowData.FunctionType != 11)
                        {
                            bRemoveLast = true;
                            break;
                        }
                    }
                    if (bRemoveLast)
                    {
                        // The removal is not reported through UpdateLCProcedure and pushes no
                        // snapshot.
                        _Rows.RemoveAt(_Rows.Count - 1);
                        // Beeps at most once every 0.25 s, even when duplicates arrive faster.
                        if (System.DateTime.Now.Subtract(_BeepTrigger).TotalSeconds > 0.25)
                        {
                            System.Console.Beep();
                            _BeepTrigger = System.DateTime.Now;
                        }
                    }
                }
            }
            catch (Exception) { }

            try
            {
                // Sorts with the SortLCRows key; an exception leaves the list in whatever order it
                // reached.
                _Rows.Sort(SortLCRows);
            }
            catch (Exception) { }

            // Conflict marks are rebuilt from scratch after each sort.
            for (int i = 0; i < _Rows.Count; i++)
                _Rows[i].IsConflicedLine = false;
            // Every pair is checked, so both rows of a conflicting pair are marked and
            // Table.OnPaint gives them the error backgrounds.
            for (int i = 0; i < _Rows.Count; i++)
            {
                for (int j = 0; j < _Rows.Count; j++)
                {
                    // Same rule as the duplicate test: equal time and code, with events and valves
                    // exempt.
                    if ((_Rows[i].RowData.Time == _Rows[j].RowData.Time) && i != j && _Rows[i].RowData.FunctionType == _Rows[j].RowData.FunctionType && _Rows[i].RowData.FunctionType != 9 && _Rows[i].RowData.FunctionType != 10 && _Rows[i].RowData.FunctionType != 11)
                    {
                        _Rows[i].IsConflicedLine = true;
                    }
                }
            }
        }

        /// <summary>
        /// Turns wheel input into scrollbar movement; nothing happens while the scrollbar is
        /// hidden.
        /// </summary>
        void OnTableMouseWheel(object sender, MouseEventArgs e)
        {
            if (_VScroll.Visible)
            {
                // One wheel notch moves 5 % of the scroll range, truncated to an int: with Maximum
                // 290 and Minimum 0 that is 14 px. A positive Delta, wheel up, moves toward the
                // top.
                int delta = (int)((_VScroll.Maximum - _VScroll.Minimum) * 0.05f);
                if (e.Delta >= 0)
                    delta *= -1;
                try
                {
                    int Value = _VScroll.Value;
                    // Clamped to Minimum and Maximum so the Value setter does not throw.
                    _VScroll.Value = Math.Max(Math.Min(_VScroll.Value + delta, _VScroll.Maximum), _VScroll.Minimum);
                    // Setting Value in code raises no Scroll event, so OnScroll is called
                    // directly; it reads only the scrollbar value, not these arguments.
                    OnScroll(this._VScroll, new ScrollEventArgs(ScrollEventType.ThumbPosition, Value, _VScroll.Value, ScrollOrientation.HorizontalScroll));
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// Applies the scrollbar position to the rows and moves the editors with the selected row.
        /// </summary>
        private void OnScroll(object sender, ScrollEventArgs e)
        {
            // Negated so that scrolling down moves the rows up.
            _ScrollOffset = -_VScroll.Value;
            // The editors are placed at the selected row's new y position.
            _Table.DisplayInputForSelection();
            // Invalidate(true) repaints the child Table as well as the header.
            this.Invalidate(true);
        }
        /// <summary>
        /// Setzt Kopfzeilenhöhe, Spaltenbreiten und Größe der Tabelle. Passen die Zeilen nicht in die Tabelle,
        /// wird die Scrollbar eingeblendet.
        /// </summary>
        public void SetupLayout()
        {
            // Total height of all rows plus the add row, as summed by GetColumnsHeight.
            int ColumnsHeight = GetColumnsHeight();

            _HeaderHeight = 23;
            // Compares with the Table height from the previous layout, because the Table is
            // resized only further down.
            if ((ColumnsHeight - _Table.Height) > 0)
            {
                // The scrollbar takes its width from the Table and the header lines.
                _HeaderWidth = OriginalHeaderWidth() - _VScroll.Width;
                _VScroll.SmallChange = 10;
                _VScroll.LargeChange = 20;
                _VScroll.Minimum = 0;
                // Range is the overflow plus 190 px: with 400 px of rows and a 300 px table,
                // Maximum is 400 - 300 + 40 + 150 = 290.
                _VScroll.Maximum = ColumnsHeight - _Table.Height + 40 + 150;
                _VScroll.Visible = true;
            }
            else
            {
                _HeaderWidth = OriginalHeaderWidth();
                // The scroll offset is left unchanged when the scrollbar is hidden.
                _VScroll.Visible = false;
            }

            // The Table starts below the header and fills the rest of the height.
            _Table.Location = new Point(0, _HeaderHeight);
            _Table.Size = new Size(_HeaderWidth, this.Height - _Table.Top);
            _TimeWidth = 80;
            // No delete column in runtime view, where rows cannot be deleted.
            if (!_bRuntimeView)
                _DeleteWidth = 23;
            else
                _DeleteWidth = 0;
            // Function and value columns split what is left after time and delete columns in the
            // ratio 1 to 2.
            _FunctionWidth = (_Table.Width - _TimeWidth - _DeleteWidth) / 3;
            _ValueWidth = _Table.Width - _TimeWidth - _FunctionWidth - _DeleteWidth;
        }
        /// <summary>
        /// Ermittelt die Gesamthöhe aller LCRows einschließlich der Zeile zum Anlegen einer neuen Zeile.
        /// </summary>
        /// <returns></returns>
        int GetColumnsHeight()
        {
            // Rows are 18 px, or 22 px while selected. Ten rows with one selected plus the add row
            // give 9 * 18 + 22 + 18 = 202.
            int Height = 0;
            try
            {
                //Add Row
                if (_AddRow != null)
                    Height = _AddRow.RowHeight;
                //Rows
                if (_Rows != null)
                {
                    // An exception while summing returns the height counted so far.
                    for (int i = 0; i < _Rows.Count; i++)
                    {
                        Height += _Rows[i].RowHeight;
                    }
                }
            }
            catch (Exception)
            { }
            return Height;
        }
        /// <summary>
        /// Die orginale LCProcControl Breite
        /// </summary>
        /// <returns>Die orginale LCProcControl Breite</returns>
        int OriginalHeaderWidth()
        {
            // One pixel narrower than the control, so the right-hand lines stay inside the visible
            // area.
            return this.Width - 1;
        }

        /// <summary>
        /// Paints only the header strip; the Table paints rows, backgrounds and column lines below
        /// it.
        /// </summary>
        private void OnPaint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                // Nearest-neighbour scaling keeps the stretched header bitmap sharp.
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;




                // The header bitmap is drawn 150 px wider than the control and clipped at its
                // edge.
                g.DrawImage(Bitmaps.LCHead, new Rectangle(0, 0, this.Width + 150, _HeaderHeight - 1));

                // Each caption is centered in its column using the widths from SetupLayout.
                g.DrawString(_TimeHeaderText, _HeaderFont, Brushes.Black, new Rectangle(0, 0, _TimeWidth, _HeaderHeight - 1), _HeaderTextFormat);
                g.DrawString(_FunctionHeaderText, _HeaderFont, Brushes.Black, new Rectangle(_TimeWidth + 1, 0, _FunctionWidth, _HeaderHeight - 1), _HeaderTextFormat);
                g.DrawString(_ParameterFunctionText, _HeaderFont, Brushes.Black, new Rectangle(_TimeWidth + _FunctionWidth + 1, 0, _ValueWidth, _HeaderHeight - 1), _HeaderTextFormat);

                // Bottom line of the header plus the three separators at the same x positions
                // Table.OnPaint uses.
                g.DrawLine(Pens.LightGray, new Point(0, _HeaderHeight - 1), new Point(_HeaderWidth - 1, _HeaderHeight - 1));
                g.DrawLine(Pens.LightGray, new Point(_TimeWidth, 0), new Point(_TimeWidth, _HeaderHeight - 1));
                g.DrawLine(Pens.LightGray, new Point(_TimeWidth + _FunctionWidth + 1, 0), new Point(_TimeWidth + _FunctionWidth + 1, _HeaderHeight - 1));
                g.DrawLine(Pens.LightGray, new Point(_HeaderWidth - 1 - _DeleteWidth, 0), new Point(_HeaderWidth - 1 - _DeleteWidth, _HeaderHeight - 1));
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Every resize recomputes the layout and repaints the header and the Table.
        /// </summary>
        private void OnResize(object sender, EventArgs e)
        {
            SetupLayout();
            this.Invalidate(true);
        }
        /// <summary>
        /// Gibt die Einheiten der Funktion an. 
        /// </summary>
        /// <param name="nFunction"></param>
        /// <returns></returns>
        private string GetUnitsForFunktionTyp(int nFunction)
        {
            // Returns the unit of a function code, or null when it has none. Codes 2 to 7 use
            // fixed units, or the detector's range unit for 6; other codes go through the 100, 200
            // and 300 option numbering and then the extensions.
            switch (nFunction)
            {
                case 2:
                    //Solvents
                    return "%";
                case 3:
                    //PumpFlow
                    return "ml/min";
                case 4:
                    //PumpMin
                    return "Bar";
                case 5:
                    //PumpMax
                    return "Bar";
                // Detector range units come from the configuration and are null without a
                // detector.
                case 6:
                    //Detector Range
                    if (_Config.GetDetector() != null)
                        return _Config.GetDetector().strRangeUnits;
                    return null;
                case 7:
                    //Detector Wave
                    return "nm";
                default:
                    {
                        // Same numbering as LCFunctionComboBoxItem.ToString: option i of the pump
                        // is code 100 + i.
                        int Counter = 100;
                        if (_Config.GetPump() != null)
                        {
                            if (_Config.GetPump().OptinalPar != null)
                            {
                                foreach (ConfigurationOptionalParameter Option in _Config.GetPump().OptinalPar)
                                {
                                    if (nFunction == Counter)
                                        return Option.Units;
                                    Counter++;
                                }
                            }
                        }
                        Counter = 200;
                        if (_Config.GetDetector() != null)
                        {
                            if (_Config.GetDetector().OptinalPar != null)
                            {
                                foreach (ConfigurationOptionalParameter Option in _Config.GetDetector().OptinalPar)
                                {
                                    if (nFunction == Counter)
                                        return Option.Units;
                                    Counter++;
                                }
                            }
                        }
                        Counter = 300;
                        if (_Config.GetSampler() != null)
                        {
                            if (_Config.GetSampler().OptinalPar != null)
                            {
                                foreach (ConfigurationOptionalParameter Option in _Config.GetSampler().OptinalPar)
                                {
                                    if (nFunction == Counter)
                                        return Option.Units;
                                    Counter++;
                                }
                            }
                        }

                        if (_Config.GetLCExtension() != null)
                        {
                            for (int i = 0; i < _Config.GetLCExtension().LCExtension.Count; i++)
                            {
                                // For a Single extension the configured parameters hold caption,
                                // default value and unit at indexes 0, 1 and 2; the unit needs at
                                // least three entries.
                                if (_Config.GetLCExtension().LCExtension[i].FunctionTyp == nFunction && _Config.GetLCExtension().LCExtension[i].Typ == ConfigurationLCFunction.ParameterTyp.Single && _Config.GetLCExtension().LCExtension[i].Parameters.Count > 2)
                                {
                                    return _Config.GetLCExtension().LCExtension[i].Parameters[2];
                                }
                            }
                        }
                    }
                    // Codes that no branch matches, including 0, 1 and 8 to 11, end here and
                    // return null.
                    break;
            }
            return null;
        }


        /// <summary>
        /// Gibt die verwendeten Ressourcen frei.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer container; fonts, brushes and editors are not disposed here.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LorsaRia.LCProcControl));
            this.TableMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TableMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // TableMenu
            // 
            this.TableMenu.AccessibleDescription = null;
            this.TableMenu.AccessibleName = null;
            resources.ApplyResources(this.TableMenu, "TableMenu");
            this.TableMenu.BackgroundImage = null;
            this.TableMenu.Font = null;
            this.TableMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoToolStripMenuItem,
            this.redoToolStripMenuItem});
            this.TableMenu.Name = "TableMenu";
            this.TableMenu.Opening += new System.ComponentModel.CancelEventHandler(this.OnTableMenuOpening);
            // 
            // undoToolStripMenuItem
            // 
            this.undoToolStripMenuItem.AccessibleDescription = null;
            this.undoToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.undoToolStripMenuItem, "undoToolStripMenuItem");
            this.undoToolStripMenuItem.BackgroundImage = null;
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.undoToolStripMenuItem.Click += new System.EventHandler(this.OnUndoClicked);
            // 
            // redoToolStripMenuItem
            // 
            this.redoToolStripMenuItem.AccessibleDescription = null;
            this.redoToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.redoToolStripMenuItem, "redoToolStripMenuItem");
            this.redoToolStripMenuItem.BackgroundImage = null;
            this.redoToolStripMenuItem.Name = "redoToolStripMenuItem";
            this.redoToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.redoToolStripMenuItem.Click += new System.EventHandler(this.OnRedoClicked);
            // 
            // LCProcControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.DoubleBuffered = true;
            this.Font = null;
            this.Name = "LCProcControl";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.Resize += new System.EventHandler(this.OnResize);
            this.TableMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// User Control für die Eingabe von einem (Edit-)Parameter in einen LC Wert in der Parametertabelle.
        /// </summary>
        class SingleParameterInputCtrl : UserControl, ParseableLCValue
        {
            /// <summary>
            /// Owning control, passed in by its constructor.
            /// </summary>
            LCProcControl _LCMain;
            Label _Describtion;
            /// <summary>
            /// The typed value is kept as text and converted only in Parse.
            /// </summary>
            TextBox _ParameterInput;

            public SingleParameterInputCtrl(LCProcControl lc)
            {
                base.BackColor = Color.White;
                this.DoubleBuffered = true;
                _LCMain = lc;
                _Describtion = new Label();
                _Describtion.Text = ResourceControl.GetString("ParamterValue") + ":";
                _ParameterInput = new TextBox();
                _ParameterInput.Width = 150;
                // Every keystroke raises ValeChanged, so the selected row re-parses and
                // UpdateLCProcedure runs once per character.
                _ParameterInput.TextChanged += new EventHandler(_ParameterInput_TextChanged);
                this.Controls.Add(_Describtion);
                this.Controls.Add(_ParameterInput);
                DoLayout();
            }

            /// <summary>
            /// Forwards text changes to the subscribed row, if any.
            /// </summary>
            private void _ParameterInput_TextChanged(object sender, EventArgs e)
            {
                if (_ValeChanged != null)
                    _ValeChanged();
            }
          
            private void DoLayout()
            {
                // Label and text box are centered as one group with 5 px between them; the label
                // is placed 3 px lower than the box's centre line.
                int Width = _Describtion.Width + 5 + _ParameterInput.Width;
                _Describtion.Location = new Point(this.Width / 2 - Width / 2, this.Height / 2 - _Describtion.Height / 2 + 3);
                _ParameterInput.Location = new Point(_Describtion.Right + 5, this.Height / 2 - _ParameterInput.Height / 2); ;
            }

            protected override void OnResize(EventArgs e)
            {
                DoLayout();
            }

            /// <summary>
            /// Returns one value, or an empty list when the text is not a number in the current
            /// culture, such as an empty box. An empty list makes DrawSingelParameter draw nothing
            /// for the row.
            /// </summary>
            public List<float> Parse()
            {
                List<float> Return = new List<float>();
                try
                {
                    Return.Add(float.Parse(_ParameterInput.Text));
                }
                catch (Exception)
                { }
                return Return;
            }

            /// <summary>
            /// Shows the first value; an empty list clears the text. A changed text raises
            /// TextChanged, so the subscribed row re-parses the value it was just shown.
            /// </summary>
            public void Display(List<float> data)
            {
                try
                {
                    _ParameterInput.Text = data[0].ToString();
                }
                catch (Exception)
                {
                    _ParameterInput.Text = "";
                }
            }

            /// <summary>
            /// The editor is itself the control placed into the row.
            /// </summary>
            public Control ValueControl
            {
                get
                {
                    return this;
                }
            }

            public void SetUnit(string Unit)
            {
                // A unit of null or empty text gives the plain caption, otherwise the unit is put
                // in square brackets.
                if (Unit != null)
                {
                    if (Unit.Length > 0)
                        _Describtion.Text = ResourceControl.GetString("ParamterValue") + " [" + Unit + "] :";
                    else
                        _Describtion.Text = ResourceControl.GetString("ParamterValue") + ":";
                }
                else
                    _Describtion.Text = ResourceControl.GetString("ParamterValue") + ":";
            }

            /// <summary>
            /// Subscription accessors are Synchronized on the editor instance.
            /// </summary>
            public event ValeChanged OnValeChanged
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    this._ValeChanged += value;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    this._ValeChanged -= value;
                }
            }
            /// <summary>
            /// Null while no row listens.
            /// </summary>
            private ValeChanged _ValeChanged;
        }

        /// <summary>
        /// Four percentage spinners A to D. Editing one spinner recomputes the ones after it so
        /// that the sum returns to 100, and all spinners are hidden for an isocratic pump.
        /// </summary>
        private class SolventParameterInputCtrl : UserControl, ParseableLCValue
        {
            /// <summary>
            /// Set while Display writes values; every change handler then returns at once, so
            /// showing a row neither redistributes nor notifies.
            /// </summary>
            bool _bDiplaying;
            /// <summary>
            /// Decides in the constructor whether the spinners are hidden.
            /// </summary>
            bool _bIsIsocratic;
            NumericUpDown _SolventA;
            NumericUpDown _SolventB;
            NumericUpDown _SolventC;
            NumericUpDown _SolventD;

            Label _SolventALBL;
            Label _SolventBLBL;
            Label _SolventCLBL;
            Label _SolventDLBL;


            public SolventParameterInputCtrl(bool bIsIsocratic)
                : base()
            {
                this.BackColor = Color.White;
                _bDiplaying = false;
                this.DoubleBuffered = true;
                _bIsIsocratic = bIsIsocratic;
                // The four spinners are built alike by CreateSolventNUD.
                _SolventA = CreateSolventNUD();
                _SolventB = CreateSolventNUD();
                _SolventC = CreateSolventNUD();
                _SolventD = CreateSolventNUD();
                _SolventA.ValueChanged += new EventHandler(OnSolventAChanged);
                _SolventB.ValueChanged += new EventHandler(OnSolventBChanged);
                _SolventC.ValueChanged += new EventHandler(OnSolventCChanged);
                _SolventD.ValueChanged += new EventHandler(OnSolventDChanged);

                _SolventALBL = new Label();
                _SolventALBL.Text = "A:";
                _SolventALBL.AutoSize = true;
                _SolventBLBL = new Label();
                _SolventBLBL.Text = "B:";
                _SolventBLBL.AutoSize = true;
                _SolventCLBL = new Label();
                _SolventCLBL.Text = "C:";
                _SolventCLBL.AutoSize = true;
                _SolventDLBL = new Label();
                _SolventDLBL.Text = "D:";
                _SolventDLBL.AutoSize = true;

                // Spinners and labels stay hidden for an isocratic pump, but Parse still returns
                // their four values.
                if (_bIsIsocratic)
                {
                    _SolventALBL.Visible = false;
                    _SolventBLBL.Visible = false;
                    _SolventCLBL.Visible = false;
                    _SolventDLBL.Visible = false;
                    _SolventA.Visible = false;
                    _SolventB.Visible = false;
                    _SolventC.Visible = false;
                    _SolventD.Visible = false;
                }

                // Spinners and labels are added before DoLayout so their sizes are known.
                this.Controls.Add(_SolventA);
                this.Controls.Add(_SolventB);
                this.Controls.Add(_SolventC);
                this.Controls.Add(_SolventD);
                this.Controls.Add(_SolventALBL);
                this.Controls.Add(_SolventBLBL);
                this.Controls.Add(_SolventCLBL);
                this.Controls.Add(_SolventDLBL);
                DoLayout();
                // Setting A to 100 runs OnSolventAChanged, which sets B to 0 and clears C and D,
                // so the editor starts at 100/0/0/0.
                _SolventA.Value = 100;
                _SolventB.Value = 0;
                _SolventC.Value = 0;
                _SolventD.Value = 0;
            }
            /// <summary>
            /// Events welche bei einem Value Change die anderen Werte automatisch auf den restlichen Prozentsatz setzen
            /// </summary>
            private void OnSolventAChanged(object sender, EventArgs e)
            {
                // Ignored while Display writes values.
                if (_bDiplaying)
                    return;

                try
                {
                    // B takes the remainder and C and D are cleared: A = 70 gives 70/30/0/0.
                    // Setting B runs OnSolventBChanged in turn, so the row can be notified several
                    // times for one edit.
                    _SolventB.Value = 100 - _SolventA.Value;
                    _SolventC.Value = 0;
                    _SolventD.Value = 0;
                }
                catch (Exception)
                { }

                // Notifies the subscribed row after the cascade of B, C and D has finished.
                if (_ValeChanged != null)
                    _ValeChanged();
            }

            private void OnSolventBChanged(object sender, EventArgs e)
            {
                if (_bDiplaying)
                    return;

                try
                {
                    // C takes what is left after A and B and D is cleared: A = 70, B = 20 gives C
                    // = 10.
                    _SolventC.Value = 100 - _SolventA.Value - _SolventB.Value;
                    _SolventD.Value = 0;
                }
                catch (Exception)
                {
                    // Reached when A + B exceeds 100, because a negative value is outside the
                    // spinner range and throws. A = 70, B = 40 resets B to 30 and C to 0; setting
                    // B here runs this handler again.
                    _SolventB.Value = 100 - _SolventA.Value;
                    _SolventC.Value = 100 - _SolventA.Value - _SolventB.Value;
                    _SolventD.Value = 0;
                }

                if (_ValeChanged != null)
                    _ValeChanged();
            }

            private void OnSolventCChanged(object sender, EventArgs e)
            {
                if (_bDiplaying)
                    return;

                try
                {
                    // D takes the remainder: A = 50, B = 30, C = 15 gives D = 5.
                    _SolventD.Value = 100 - _SolventA.Value - _SolventB.Value - _SolventC.Value;
                }
                catch (Exception)
                {
                    // When D cannot take the remainder, C is limited to 100 - A - B and D takes
                    // what is left, normally 0. Neither goes below 0 where A and B already sum
                    // above 100.
                    _SolventC.Value = Math.Max(0, 100 - _SolventA.Value - _SolventB.Value);
                    _SolventD.Value = Math.Max(0, 100 - _SolventA.Value - _SolventB.Value - _SolventC.Value);
                }

                if (_ValeChanged != null)
                    _ValeChanged();
            }

            private void OnSolventDChanged(object sender, EventArgs e)
            {
                if (_bDiplaying)
                    return;

                try
                {
                    // Changing D is balanced by C: A = 50, B = 30, D = 10 gives C = 10.
                    _SolventC.Value = 100 - _SolventA.Value - _SolventB.Value - _SolventD.Value;
                }
                catch (Exception)
                {
                    // When C would fall below 0 it stays unchanged and D is limited instead: A =
                    // 60, B = 30, C = 10 with D set to 20 ends with D = 0.
                    _SolventD.Value = Math.Max(0, 100 - _SolventA.Value - _SolventB.Value - _SolventC.Value);
                }

                if (_ValeChanged != null)
                    _ValeChanged();
            }
            /// <summary>
            /// Each label-and-spinner pair takes Width pixels; A starts two widths left of the
            /// centre and D one width right of it. A 20 px label gives Width 78, so the pairs start
            /// at centre - 156, - 78, 0 and + 78.
            /// </summary>
            private void DoLayout()
            {
                int Width = _SolventALBL.Width + 3 + _SolventA.Width + 5;
                _SolventALBL.Location = new Point(this.Width / 2 - (Width * 2), this.Height / 2 - _SolventALBL.Height / 2);
                _SolventA.Location = new Point(_SolventALBL.Right + 3, this.Height / 2 - _SolventA.Height / 2);

                _SolventBLBL.Location = new Point(this.Width / 2 - (Width), this.Height / 2 - _SolventBLBL.Height / 2);
                _SolventB.Location = new Point(_SolventBLBL.Right + 3, this.Height / 2 - _SolventB.Height / 2);

                _SolventCLBL.Location = new Point(this.Width / 2 - (Width) + Width, this.Height / 2 - _SolventCLBL.Height / 2);
                _SolventC.Location = new Point(_SolventCLBL.Right + 3, this.Height / 2 - _SolventC.Height / 2);

                _SolventDLBL.Location = new Point(this.Width / 2 - (Width) + Width * 2, this.Height / 2 - _SolventDLBL.Height / 2);
                _SolventD.Location = new Point(_SolventDLBL.Right + 3, this.Height / 2 - _SolventD.Height / 2);
            }

            /// <summary>
            /// Percentages need no unit caption.
            /// </summary>
            public void SetUnit(string Unit)
            {
                //Do nothing
            }

            /// <summary>
            /// Range 0 to 100 with one decimal and steps of 5.
            /// </summary>
            private NumericUpDown CreateSolventNUD()
            {
                NumericUpDown Return = new NumericUpDown();
                Return.Minimum = 0;
                Return.Maximum = 100;
                Return.DecimalPlaces = 1;
                Return.Increment = 5;
                Return.Width = 50;
                return Return;
            }
            protected override void OnResize(EventArgs e)
            {
                DoLayout();
            }

            /// <summary>
            /// Returns [A, B, C, D]. When the sum differs from 100 by at least 0.01, it beeps and
            /// adjusts the list before returning.
            /// </summary>
            public List<float> Parse()
            {
                List<float> Return = new List<float>();
                Return.Add((float)_SolventA.Value);
                Return.Add((float)_SolventB.Value);
                Return.Add((float)_SolventC.Value);
                Return.Add((float)_SolventD.Value);
                // The difference is taken as an absolute value.
                float OFF = Math.Abs(100 - (Return[0] + Return[1] + Return[2] + Return[3]));
                // Truncated to two decimals, so differences below 0.01 count as none.
                OFF = (int)(OFF * 100) / 100.0f;
                if (OFF > 0.0f)
                {
                    System.Console.Beep();
                    for (int i = 0; i < Return.Count; i++)
                    {
                        // Any value above 100 is capped, and its excess is taken off the
                        // difference.
                        if (Return[i] > 100)
                        {
                            OFF -= (Return[i] - 100);
                            Return[i] = 100;
                        }
                        if (OFF <= 0.0f)
                            break;
                    }
                    if (OFF > 0.0f)
                    {
                        // The remaining difference is subtracted starting with D, moving on only
                        // while a value would go negative. With 60/30/20/0 the difference is 10: D
                        // would be -10 and is set to 0, then C becomes 10, giving 60/30/10/0.
                        for (int i = Return.Count - 1; i >= 0; i--)
                        {
                            Return[i] -= OFF;
                            if (Return[i] < 0)
                            {
                                OFF = Math.Abs(Return[i]);
                                Return[i] = 0;
                            }
                            else
                                break;
                        }
                    }
                }

                return Return;
            }

            public void Display(List<float> data)
            {
                // Each value is set in its own try, so a short list or an out-of-range value
                // leaves that spinner as it was.
                _bDiplaying = true;
                try { _SolventA.Value = (decimal)data[0]; }
                catch (Exception) { }
                try { _SolventB.Value = (decimal)data[1]; }
                catch (Exception) { }
                try { _SolventC.Value = (decimal)data[2]; }
                catch (Exception) { }
                try { _SolventD.Value = (decimal)data[3]; }
                catch (Exception) { }
                // Cleared only after all four values are set, so none of the writes triggered
                // redistribution or notification.
                _bDiplaying = false;
            }

            public Control ValueControl
            {
                get
                {
                    return this;
                }
            }

            public event ValeChanged OnValeChanged
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    this._ValeChanged += value;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    this._ValeChanged -= value;
                }
            }
            private ValeChanged _ValeChanged;
        }

        /// <summary>
        /// Two drop-down lists for the event number and its state; Parse stores both as zero-based
        /// indexes.
        /// </summary>
        private class EventBoxParameterInputCtrl : UserControl, ParseableLCValue
        {
            Label _StatusLBL;
            ComboBox _EventCB;
            ComboBox _EventStatusCB;

            public EventBoxParameterInputCtrl()
            {
                base.BackColor = System.Drawing.Color.White;
                this.DoubleBuffered = true;
                _EventCB = new ComboBox();
                _EventCB.DropDownStyle = ComboBoxStyle.DropDownList;
                _EventCB.Width = 120;
                // Index 0 means "Event 1"; LCRow.Draw adds 1 when showing the number.
                for (int i = 1; i <= 12; i++)
                    _EventCB.Items.Add("Event " + i.ToString());
                _EventCB.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);

                _EventStatusCB = new ComboBox();
                _EventStatusCB.DropDownStyle = ComboBoxStyle.DropDownList;
                _EventStatusCB.Width = 80;
                // Index 0 is On, 1 Off and 2 Pulse, the order LCRow.Draw translates back.
                _EventStatusCB.Items.Add("On");
                _EventStatusCB.Items.Add("Off");
                _EventStatusCB.Items.Add("Pulse");
                _EventStatusCB.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);

                _StatusLBL = new Label();
                _StatusLBL.Text = "Status:";
                _StatusLBL.AutoSize = true;

                this.Controls.Add(_EventCB);
                this.Controls.Add(_EventStatusCB);
                this.Controls.Add(_StatusLBL);

                DoLayout();
            }

            /// <summary>
            /// Shared by both lists, so either selection change notifies the row.
            /// </summary>
            private void OnSelectedIndexChanged(object sender, EventArgs e)
            {
                if (_ValeChanged != null)
                    _ValeChanged();
            }

            private void DoLayout()
            {
                // Event list, 15 px gap, status label, 3 px gap, status list, all centered as one
                // group.
                int Width = _EventCB.Width + 15 + _StatusLBL.Width + 3 + _EventStatusCB.Width;
                _EventCB.Location = new Point(this.Width / 2 - Width / 2, this.Height / 2 - _EventCB.Height / 2);
                _StatusLBL.Location = new Point(_EventCB.Right + 15, this.Height / 2 - _StatusLBL.Height / 2);
                _EventStatusCB.Location = new Point(_StatusLBL.Right + 3, this.Height / 2 - _EventStatusCB.Height / 2);
            }

            public void SetUnit(string Unit)
            {
            }

            protected override void OnResize(EventArgs e)
            {
                DoLayout();
            }

            public List<float> Parse()
            {
                List<float> Return = new List<float>();
                // An empty selection is stored as -1.
                Return.Add(_EventCB.SelectedIndex);
                Return.Add(_EventStatusCB.SelectedIndex);
                return Return;
            }

            public void Display(List<float> data)
            {
                try
                {
                    // An index outside the list throws and is ignored, keeping the previous
                    // selection.
                    _EventCB.SelectedIndex = (int)data[0];
                }
                catch (Exception)
                { }
                try
                {
                    _EventStatusCB.SelectedIndex = (int)data[1];
                }
                catch (Exception)
                { }
            }

            public Control ValueControl
            {
                get
                {
                    return this;
                }
            }

            public event ValeChanged OnValeChanged
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    this._ValeChanged += value;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    this._ValeChanged -= value;
                }
            }
            private ValeChanged _ValeChanged;
        }

        /// <summary>
        /// Two spinners for valve ID (0 to 1000) and position (-1000 to 1000); the label of the
        /// second spinner is changed by SecoundParameterIsMaxValue.
        /// </summary>
        private class ValveParameterInputCtrl : UserControl, ParseableLCValue
        {
            Label _ValveLBL;
            Label _PositionLBL;

            NumericUpDown _ValveNUD;
            NumericUpDown _ValvePositionNUD;

            public ValveParameterInputCtrl()
            {
                base.BackColor = System.Drawing.Color.White;
                this.DoubleBuffered = true;
                _ValveLBL = new Label();
                _ValveLBL.Text = "Valve ID:";
                _ValveLBL.AutoSize = true;

                _ValveNUD = new NumericUpDown();
                _ValveNUD.Width = 50;
                _ValveNUD.Minimum = 0;
                _ValveNUD.Maximum = 1000;
                _ValveNUD.ValueChanged += new EventHandler(OnValveChanged);

                _PositionLBL = new Label();
                _PositionLBL.Text = "Position:";
                _PositionLBL.AutoSize = true;

                _ValvePositionNUD = new NumericUpDown();
                _ValvePositionNUD.Width = 50;
                _ValvePositionNUD.Minimum = -1000;
                _ValvePositionNUD.Maximum = 1000;
                _ValvePositionNUD.Value = 0;
                _ValvePositionNUD.ValueChanged += new EventHandler(OnValveChanged);

                this.Controls.Add(_ValveLBL);
                this.Controls.Add(_ValveNUD);
                this.Controls.Add(_PositionLBL);
                this.Controls.Add(_ValvePositionNUD);

                SetupLayout();
            }
            /// <summary>
            /// Setzt die Beschriftung des zweiten Parameters: Position oder Überlauf-Position.
            /// </summary>
            /// <param name="bOnlyPosition"></param>
            public void SecoundParameterIsMaxValue(bool bOnlyPosition)
            {
                // True gives the overflow-position caption used for code 11, false the plain
                // "Position:" used for code 10.
                if (!bOnlyPosition)
                {
                    _PositionLBL.Text = "Position:";
                }
                else
                {
                    _PositionLBL.Text = ResourceControl.GetString("LCValveOverflowPosition");
                }
                // Relayout because the auto-sized label may change width with its text.
                SetupLayout();
            }

            private void OnValveChanged(object sender, EventArgs e)
            {
                if (_ValeChanged != null)
                    _ValeChanged();
            }

            private void SetupLayout()
            {
                // The two label-and-spinner pairs are centered as one group with a 15 px gap
                // between them.
                int Width = _ValveLBL.Width + 3 + _ValveNUD.Width + 15 + _PositionLBL.Width + 3 + _ValvePositionNUD.Width;
                _ValveLBL.Location = new Point(this.Width / 2 - Width / 2, this.Height / 2 - _ValveLBL.Height / 2);
                _ValveNUD.Location = new Point(_ValveLBL.Right + 3, this.Height / 2 - _ValveNUD.Height / 2);
                _PositionLBL.Location = new Point(_ValveNUD.Right + 15, this.Height / 2 - _PositionLBL.Height / 2);
                _ValvePositionNUD.Location = new Point(_PositionLBL.Right + 3, this.Height / 2 - _ValvePositionNUD.Height / 2);
            }

            protected override void OnResize(EventArgs e)
            {
                SetupLayout();
            }

            public void SetUnit(string Unit)
            {
            }

            public List<float> Parse()
            {
                List<float> Return = new List<float>();
                // Returns [valve ID, position].
                Return.Add((float)_ValveNUD.Value);
                Return.Add((float)_ValvePositionNUD.Value);
                return Return;
            }

            public void Display(List<float> data)
            {
                try
                {
                    // A value outside the spinner range throws and is ignored, keeping the shown
                    // value.
                    _ValveNUD.Value = (decimal)data[0];
                }
                catch (Exception)
                { }

                try
                {
                    _ValvePositionNUD.Value = (decimal)data[1];
                }
                catch (Exception)
                { }
            }

            public Control ValueControl
            {
                get
                {
                    return this;
                }
            }

            public event ValeChanged OnValeChanged
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    this._ValeChanged += value;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    this._ValeChanged -= value;
                }
            }
            private ValeChanged _ValeChanged;
        }

        /// <summary>
        /// Two radio buttons; Parse stores 0 for the first and 1 for the second. The captions come
        /// from the first two parameters of the extension.
        /// </summary>
        private class DoubleChooseParameterInputCtrl : UserControl, ParseableLCValue
        {
            private RadioButton _ParameterA;
            private RadioButton _ParameterB;

            public DoubleChooseParameterInputCtrl()
            {
                this.DoubleBuffered = true;
                base.BackColor = System.Drawing.Color.White;
                _ParameterA = new RadioButton();
                // Placeholder captions until GetValueInputControl calls SetParameterName.
                _ParameterA.Text = ResourceControl.GetString("ParamterValue") + " A";
                _ParameterA.AutoSize = true;
                _ParameterA.CheckedChanged += new EventHandler(OnCheckChanged);

                _ParameterB = new RadioButton();
                _ParameterB.Text = ResourceControl.GetString("ParamterValue") + " V";
                _ParameterB.AutoSize = true;
                _ParameterB.CheckedChanged += new EventHandler(OnCheckChanged);

                this.Controls.Add(_ParameterA);
                this.Controls.Add(_ParameterB);

                DoLayout();
            }

            /// <summary>
            /// Both buttons use this handler, and switching unchecks the other button, so one
            /// switch notifies the row twice.
            /// </summary>
            private void OnCheckChanged(object sender, EventArgs e)
            {
                if (_ValeChanged != null)
                    _ValeChanged();
            }

            private void DoLayout()
            {
                // The two buttons are centered as one group, separated by the second button's left
                // margin.
                int Width = _ParameterA.Width + _ParameterB.Margin.Left + _ParameterB.Width;
                _ParameterA.Location = new Point(this.Width / 2 - Width / 2, this.Height / 2 - _ParameterA.Height / 2);
                _ParameterB.Location = new Point(_ParameterA.Right + _ParameterB.Margin.Left, this.Height / 2 - _ParameterB.Height / 2);
            }

            protected override void OnResize(EventArgs e)
            {
                DoLayout();
                Invalidate();
            }

            public void SetUnit(string Unit)
            {
            }
            /// <summary>
            /// Relayout because the auto-sized buttons change width with their text.
            /// </summary>
            public void SetParameterName(string ParameterA, string ParameterB)
            {
                _ParameterA.Text = ParameterA;
                _ParameterB.Text = ParameterB;
                DoLayout();
                Invalidate();
            }

            public List<float> Parse()
            {
                List<float> Return = new List<float>();
                // 0 when the first button is checked and 1 otherwise, including when neither is
                // checked.
                Return.Add(_ParameterA.Checked ? 0 : 1);
                return Return;
            }

            public void Display(List<float> data)
            {
                // An empty list leaves both buttons unchanged; 0 checks the first, any other value
                // the second.
                if (data.Count > 0)
                {
                    if (data[0] == 0)
                    {
                        _ParameterA.Checked = true;
                        _ParameterB.Checked = false;
                    }
                    else
                    {
                        _ParameterA.Checked = false;
                        _ParameterB.Checked = true;
                    }
                }
            }

            public Control ValueControl
            {
                get
                {
                    return this;
                }
            }

            public event ValeChanged OnValeChanged
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    this._ValeChanged += value;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    this._ValeChanged -= value;
                }
            }
            private ValeChanged _ValeChanged;
        }

        /// <summary>
        /// Edits a file path stored as one float per character, with buttons to open the file,
        /// create a new one and browse. The type name and extension for the dialogs come from
        /// SetParamter.
        /// </summary>
        private class FileLoadParamterInputCtrl : UserControl, ParseableLCValue
        {
            TextBox _InputPath;
            Button _BrowseButt;
            Button _OpenButt;
            Button _CreateButt;
            string _FileTypeName;
            string _Extension;

            /// <summary>
            /// The buttons are placed in OnResize; no layout happens before the first resize.
            /// </summary>
            public FileLoadParamterInputCtrl()
            {
                _InputPath = new TextBox();
                _InputPath.TextChanged += new EventHandler(_InputPath_TextChanged);
                _BrowseButt = new Button();
                _OpenButt = new Button();
                _CreateButt = new Button();
                _BrowseButt.Click += new EventHandler(OnBrwoseClicked);
                _BrowseButt.Text = "...";
                _BrowseButt.Width = 24;
                _OpenButt.Image = Bitmaps.Open12;
                _OpenButt.Width = 24;
                _OpenButt.Click += new EventHandler(OnOpenCreateClicked);
                _CreateButt.Image = Bitmaps.New12;
                _CreateButt.Width = 24;
                _CreateButt.Click += new EventHandler(OnCreateNewFile);
                this.Controls.Add(_InputPath);
                this.Controls.Add(_BrowseButt);
                this.Controls.Add(_OpenButt);
                this.Controls.Add(_CreateButt);
            }

            private void OnCreateNewFile(object sender, EventArgs e)
            {
                SaveFileDialog dlgFile = new SaveFileDialog();
                // Dialog filter built from the configured type name and extension.
                dlgFile.Filter = _FileTypeName + " (*." + _Extension + ")|*." + _Extension;
                if (dlgFile.ShowDialog() == DialogResult.OK)
                {
                    // File.Create makes the file, or truncates an existing one to zero length, and
                    // the stream is closed at once.
                    System.IO.File.Create(dlgFile.FileName).Close();
                    // The new file is opened through the shell with its associated program.
                    System.Diagnostics.Process.Start(dlgFile.FileName);
                    // Changing the path raises TextChanged, so the row stores the new path.
                    _InputPath.Text = dlgFile.FileName;
                }
            }
            private void OnOpenCreateClicked(object sender, EventArgs e)
            {
                // Opens the path through the shell only when the file exists.
                if (System.IO.File.Exists(_InputPath.Text))
                    System.Diagnostics.Process.Start(_InputPath.Text);
            }

            private void _InputPath_TextChanged(object sender, EventArgs e)
            {
                if (_ValeChanged != null)
                    _ValeChanged();
            }

            private void OnBrwoseClicked(object sender, EventArgs e)
            {
                OpenFileDialog ofdlg = new OpenFileDialog();
                // Browsing offers only the configured extension.
                ofdlg.Filter = _FileTypeName + " (*." + _Extension + ")|*." + _Extension;
                if (ofdlg.ShowDialog(this) == DialogResult.OK)
                {
                    _InputPath.Text = ofdlg.FileName;
                }
            }

            protected override void OnResize(EventArgs e)
            {
                // The text box fills the width left of the three buttons: with a 300 px control it
                // is 300 - 24 - 1 - 24 - 24 = 227 px wide.
                _InputPath.Location = new Point(01, 1);
                _InputPath.Size = new Size(this.Width - _BrowseButt.Width - 1 - _OpenButt.Width - _CreateButt.Width, this.Height);
                // Buttons follow the text box in the order open, new, browse, each as tall as the
                // editor.
                _OpenButt.Location = new Point(_InputPath.Right, 0);
                _OpenButt.Size = new Size(_OpenButt.Width, this.Height);
                _CreateButt.Location = new Point(_OpenButt.Right, 0);
                _CreateButt.Size = new Size(_CreateButt.Width, this.Height);
                _BrowseButt.Location = new Point(_CreateButt.Right, 0);
                _BrowseButt.Size = new Size(_BrowseButt.Width, this.Height);
            }

            public List<float> Parse()
            {
                List<float> Return = new List<float>();
                // Each UTF-16 code unit becomes one float: "C:\a" is stored as [67, 58, 92, 97].
                foreach (char ch in _InputPath.Text)
                {
                    Return.Add((ushort)ch);
                }
                return Return;
            }

            public void SetParamter(List<string> p)
            {
                // Needs at least three entries: index 1 is the file type name and index 2 the
                // extension, while index 0 is the caption used by LCRow.Draw. Shorter lists keep
                // the previous values.
                if (p.Count >= 3)
                {
                    _FileTypeName = p[1];
                    _Extension = p[2];
                }
            }

            public void Display(List<float> data)
            {
                string Display = "";
                foreach (float chfl in data)
                {
                    // Reverse of Parse: each value is truncated to a 16-bit character code.
                    float ch = (float)chfl;
                    Display += (char)(ushort)ch;
                }
                _InputPath.Text = Display;
            }

            public Control ValueControl
            {
                get
                {
                    return this;
                }
            }

            public event ValeChanged OnValeChanged
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    this._ValeChanged += value;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    this._ValeChanged -= value;
                }
            }
            private ValeChanged _ValeChanged;

            public void SetUnit(string Unit)
            {
            }
        }

        /// <summary>
        /// Drop-down list filling the whole editor; the stored value is the index of the chosen
        /// entry.
        /// </summary>
        private class MultiChooseParameterInputCtrl : UserControl, ParseableLCValue
        {
            private ComboBox _Parameter;

            public MultiChooseParameterInputCtrl()
            {
                this.DoubleBuffered = true;
                base.BackColor = System.Drawing.Color.White;
                _Parameter = new ComboBox();
                _Parameter.DropDownStyle = ComboBoxStyle.DropDownList;
                _Parameter.SelectedIndexChanged += new EventHandler(OnCheckChanged);
                // Docked to fill, so the editor size sets the list size without a layout step.
                _Parameter.Dock = DockStyle.Fill;

                this.Controls.Add(_Parameter);


                DoLayout();
            }

            private void OnCheckChanged(object sender, EventArgs e)
            {
                if (_ValeChanged != null)
                    _ValeChanged();
            }

            private void DoLayout()
            {
            }

            protected override void OnResize(EventArgs e)
            {
                DoLayout();
                Invalidate();
            }
            /// <summary>
            /// Items are replaced by the configured parameter strings in order, so a stored index
            /// matches the name LCRow.Draw shows from the same list.
            /// </summary>
            public void SetParameter(List<string> p)
            {
                _Parameter.Items.Clear();
                for (int i = 0; i < p.Count; i++)
                {
                    _Parameter.Items.Add(p[i]);
                }
            }

            public void SetUnit(string Unit)
            {
            }

            public List<float> Parse()
            {
                List<float> Return = new List<float>();
                // An empty selection is stored as -1.
                Return.Add(_Parameter.SelectedIndex);
                return Return;
            }

            public void Display(List<float> data)
            {
                try
                {
                    // An index that cannot be selected falls back to the first entry.
                    _Parameter.SelectedIndex = (int)data[0];
                }
                catch (Exception)
                {
                    _Parameter.SelectedIndex = 0;
                }
            }

            public Control ValueControl
            {
                get
                {
                    return this;
                }
            }

            public event ValeChanged OnValeChanged
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    this._ValeChanged += value;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    this._ValeChanged -= value;
                }
            }
            private ValeChanged _ValeChanged;
        }

        /// <summary>
        /// Subclass of LCProcControl class
        /// Draw the Table
        /// </summary>
        /// 
        private class Table : UserControl
        {
            /// <summary>
            /// The Table reads and writes the owner's rows, widths, brushes and scroll offset
            /// directly.
            /// </summary>
            LCProcControl _LCMain;
            /// <summary>
            /// Tooltip over the trash icon; its Tag holds the index of the row that showed it.
            /// </summary>
            ToolTip _DeleteInfo;
            /// <summary>
            /// Conflict backgrounds: the darker one for odd rows, the lighter one below for even
            /// rows.
            /// </summary>
            Brush _ErrorLineBrush1;
            Brush _ErrorLineBrush2;

            public Table(LCProcControl lc)
                : base()
            {
                this.DoubleBuffered = true;
                _LCMain = lc;
                _DeleteInfo = new ToolTip();
                // Brushes are created once per Table.
                _ErrorLineBrush1 = new SolidBrush(Color.FromArgb(255, 103, 103));
                _ErrorLineBrush2 = new SolidBrush(Color.FromArgb(255, 215, 215));
            }
            /// <summary>
            /// Paints row backgrounds, row contents, column lines and the add row, top to bottom
            /// from the scroll offset.
            /// </summary>
            protected override void OnPaint(PaintEventArgs e)
            {
                int y;
                Graphics g = e.Graphics;
                g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                // White background first; even, unmarked rows keep it.
                g.FillRectangle(Brushes.White, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
                // Starts above the top edge when scrolled, so hidden rows are drawn outside the
                // visible area.
                y = _LCMain._ScrollOffset;
                for (int r = 0; r < _LCMain._Rows.Count; r++)
                {
                    // Processed rows get the red backgrounds, conflicts otherwise get the error
                    // backgrounds, and only odd plain rows are tinted.
                    if (_LCMain._Rows[r].Processed == false)
                    {
                        if (_LCMain._Rows[r].IsConflicedLine == false)
                        {
                            if ((r % 2) > 0)
                            {
                                g.FillRectangle(_LCMain._2ColorLineBrush, new Rectangle(0, y, this.Width - 1, _LCMain._Rows[r].RowHeight));
                            }
                        }
                        else
                        {
                            if ((r % 2) > 0)
                            {
                                g.FillRectangle(_ErrorLineBrush1, new Rectangle(0, y, this.Width - 1, _LCMain._Rows[r].RowHeight));
                            }
                            else
                            {
                                g.FillRectangle(_ErrorLineBrush2, new Rectangle(0, y, this.Width - 1, _LCMain._Rows[r].RowHeight));
                            }
                        }
                    }
                    else
                    {
                        if ((r % 2) > 0)
                        {
                            g.FillRectangle(_LCMain._ProcessLine2Brush, new Rectangle(0, y, this.Width - 1, _LCMain._Rows[r].RowHeight));
                        }
                        else
                        {
                            g.FillRectangle(_LCMain._ProcessLineBrush, new Rectangle(0, y, this.Width - 1, _LCMain._Rows[r].RowHeight));
                        }
                    }
                    // The row draws hover, texts, trash icon and values over its background.
                    _LCMain._Rows[r].Draw(g, y);

                    // Each row's own height is used, so a selected row pushes the rows below it
                    // down by 4 px.
                    y += _LCMain._Rows[r].RowHeight;
                }
                // The add row is filled green after the last row.
                if (_LCMain._AddRow != null)
                {
                    g.FillRectangle(Brushes.LightGreen, new Rectangle(0, y, this.Width - 1, _LCMain._AddRow.RowHeight));
                }
                //Draw Header
                g.DrawLine(Pens.LightGray, new Point(_LCMain._TimeWidth, 0), new Point(_LCMain._TimeWidth, this.Height - 1));
                // Column lines are drawn after the backgrounds, at the same x positions as the
                // header separators.
                g.DrawLine(Pens.LightGray, new Point(_LCMain._TimeWidth + _LCMain._FunctionWidth + 1, 0), new Point(_LCMain._TimeWidth + _LCMain._FunctionWidth + 1, this.Height - 1));
                g.DrawLine(Pens.LightGray, new Point(_LCMain._HeaderWidth - 1 - _LCMain._DeleteWidth, 0), new Point(_LCMain._HeaderWidth - 1 - _LCMain._DeleteWidth, this.Height - 1));

                // Add row text is drawn last, over the column lines.
                if (_LCMain._AddRow != null)
                {
                    _LCMain._AddRow.Draw(g, y);
                }
            }

            /// <summary>
            /// Tracks which row is under the mouse and whether it is over the trash icon, and
            /// repaints only when any of these states changed.
            /// </summary>
            protected override void OnMouseMove(MouseEventArgs e)
            {
                // Turns the mouse y into content position: with offset -40, y = 10 gives 50, which
                // with 18 px rows falls in the third row (36 to 53).
                int Y = e.Y - _LCMain._ScrollOffset;
                int OldY = 0;
                bool Invalidate = false;
                bool bDeleteButtonHover = false;
                for (int i = 0; i < _LCMain._Rows.Count; i++)
                {
                    bool bOldHover = _LCMain._Rows[i].Hover;
                    // Keeps the row's old delete state to decide whether a repaint is needed.
                    bDeleteButtonHover = _LCMain._Rows[i].DeleteButtonHover;
                    // A row is hovered when y lies in [row top, row top + height).
                    _LCMain._Rows[i].Hover = Y >= OldY && Y < OldY + _LCMain._Rows[i].RowHeight;
                    if (_LCMain._Rows[i].Hover)
                    {
                        bool bOldDeleteHover = _LCMain._Rows[i].DeleteButtonHover;
                        // The delete zone is the rightmost _DeleteWidth pixels of the Table.
                        _LCMain._Rows[i].DeleteButtonHover = e.X >= this.Width - _LCMain._DeleteWidth && e.X <= this.Width;
                        // The tooltip is shown only when the delete state changes, not on every
                        // move.
                        if (bOldDeleteHover != _LCMain._Rows[i].DeleteButtonHover)
                        {
                            if (_LCMain._Rows[i].DeleteButtonHover)
                                OnDeleteEnter(i, this.Width, OldY + _LCMain._Rows[i].RowHeight);
                            else
                                OnDeleteLeave(i);
                        }
                    }
                    else
                    {
                        bool bOldDeleteHover = _LCMain._Rows[i].DeleteButtonHover;
                        _LCMain._Rows[i].DeleteButtonHover = false;
                        if (bOldDeleteHover != _LCMain._Rows[i].DeleteButtonHover)
                            OnDeleteLeave(i);
                    }
                    // Any change in hover or delete state requests one repaint after the loop.
                    if (bOldHover != _LCMain._Rows[i].Hover)
                        Invalidate = true;
                    if (bDeleteButtonHover != _LCMain._Rows[i].DeleteButtonHover)
                        Invalidate = true;
                    // Advances to the top of the next row.
                    OldY += _LCMain._Rows[i].RowHeight;
                }
                if (_LCMain._AddRow != null)
                {
                    // The add row hover is updated without requesting a repaint.
                    _LCMain._AddRow.Hover = Y >= OldY && Y < OldY + _LCMain._AddRow.RowHeight;
                }
                if (Invalidate)
                    this.Invalidate();
            }

            protected override void OnMouseLeave(EventArgs e)
            {
                // Hides the tooltip for a row that was hovered; hover states are cleared and the
                // Table repainted.
                for (int i = 0; i < _LCMain._Rows.Count; i++)
                {
                    bool bOldHover = _LCMain._Rows[i].Hover;
                    _LCMain._Rows[i].Hover = false;
                    if (bOldHover != _LCMain._Rows[i].Hover)
                        OnDeleteLeave(i);
                }
                this.Invalidate();
            }

            private void OnDeleteEnter(int nRow, int x, int y)
            {
                // The tooltip appears at the right edge, just below the hovered row.
                _DeleteInfo.Show(ResourceControl.GetString("Delete"), this, x, y);
                // Remembers the row so OnDeleteLeave of another row does not hide it.
                _DeleteInfo.Tag = nRow;
            }

            private void OnDeleteLeave(int nRow)
            {
                // Hides the tooltip only when it belongs to the given row.
                if (_DeleteInfo.Tag is int)
                {
                    if ((int)_DeleteInfo.Tag == nRow)
                    {
                        _DeleteInfo.Hide(this);
                    }
                }
            }

            /// <summary>
            /// Handles a click: deletes a row, changes the selection, sorts or adds a row, then
            /// places the editors for the new selection.
            /// </summary>
            protected override void OnMouseUp(MouseEventArgs e)
            {
                bool bClicked = false;

                // Clicks have no effect in runtime view.
                if (_LCMain._bRuntimeView)
                    return;

                // Editors are hidden first; DisplayInputForSelection shows them again for
                // whichever row is selected afterwards.
                _LCMain.HideAllInputControls();
                // Selected follows hover, so a click selects the row under the mouse and deselects
                // the others; a click on the trash icon deletes that row and ends the loop,
                // leaving later rows unchanged.
                for (int i = 0; i < _LCMain._Rows.Count; i++)
                {
                    if (_LCMain._Rows[i].DeleteButtonHover)
                    {
                        DeleteRow(_LCMain._Rows[i]);
                        break;
                    }
                    else
                        _LCMain._Rows[i].Selected = _LCMain._Rows[i].Hover;
                    // True when some row before the loop ended became selected.
                    bClicked |= _LCMain._Rows[i].Selected;
                }
                // A click that selects no row sorts the rows and renews the conflict marks; times
                // typed earlier take their place in the order only then.
                if (!bClicked)
                {
                    _LCMain.SortRows();
                }

                // A click on the add row appends a new selected row.
                if (_LCMain._AddRow != null)
                {
                    if (_LCMain._AddRow.Hover)
                    {
                        AddNewRow();
                    }
                }
                // Places the editors at the selected row, if any.
                DisplayInputForSelection();
                this.Invalidate();
            }

            private void DeleteRow(LCRow r)
            {
                // A deleted row no longer listens to the shared inputs.
                r.Selected = false;
                // The row is removed from the list only; its LCProcedure stays in earlier
                // snapshots.
                _LCMain._Rows.Remove(r);
                // Pushes the new state onto the undo stack and reports the table.
                _LCMain.UpdateLCProcedure();
            }

            /// <summary>
            /// Sorts the rows, appends a new selected row at the end and reports the change.
            /// </summary>
            private void AddNewRow()
            {
                // Sorting first runs the duplicate check on the previous new row while it is still
                // the last one.
                _LCMain.SortRows();
                // The new row gets code 2 and the values the solvent editor parses. Its
                // constructor already runs UpdateLCProcedure before the row is in the list, so
                // that notification leaves the new row out.
                _LCMain._Rows.Add(new LCRow(_LCMain));
                for (int i = 0; i < _LCMain._Rows.Count; i++)
                {
                    // Deselecting every row also removes their editor subscriptions.
                    _LCMain._Rows[i].Selected = false;
                }
                // Selecting the new row subscribes it to the editors and gives it the taller
                // height.
                _LCMain._Rows[_LCMain._Rows.Count - 1].Selected = true;
                // The taller row can change the total height and the scrollbar.
                _LCMain.SetupLayout();
                // This notification includes the new row and records it in the undo history.
                _LCMain.UpdateLCProcedure();
            }

            /// <summary>
            /// Computes the y position of the first selected row from the scroll offset and the
            /// heights above it, then places the editors there: offset 0 and the fourth row with 18
            /// px rows above give y = 54.
            /// </summary>
            public void DisplayInputForSelection()
            {
                int OldY = _LCMain._ScrollOffset;
                for (int i = 0; i < _LCMain._Rows.Count; i++)
                {
                    if (_LCMain._Rows[i].Selected)
                    {
                        _LCMain._Rows[i].DisplayInputControls(OldY);
                        break;
                    }
                    OldY += _LCMain._Rows[i].RowHeight;
                }
            }
        }

        /// <summary>
        /// One table row: its LCProcedure, its drawing state and references to the owner's shared
        /// editors. A row reacts to editor changes only while it is selected.
        /// </summary>
        public class LCRow : ICloneable
        {
            LCProcControl _LCMain;
            LCProcedure _RowData;
            /// <summary>
            /// Set while DisplayInputControls selects the row's function in the combo, so
            /// FunctionChanged then keeps the row's values instead of writing defaults.
            /// </summary>
            bool _bDoNotUpdateValueOnFunctionChange;


            int _RowHeight;
            bool _bIsNewRowSelector;
            /// <summary>
            /// Y position of the last editor placement; FunctionChanged uses it to show the editors
            /// again after switching.
            /// </summary>
            int _LastInputY;
            bool _bHover;
            bool _DeleteButtonHover;
            bool _bSelected;
            bool _bProcessed;
            bool _bIsConflicedLine;

            NumericUpDown _MyTimeControl;
            ComboBox _MyFunctionControl;
            /// <summary>
            /// Editor for the row's current function as chosen by GetValueInputControl; null for
            /// functions without values.
            /// </summary>
            ParseableLCValue _ValueControl;

            /// <summary>
            /// Private item used only by Draw to name codes that the combo box does not list.
            /// </summary>
            LCFunctionComboBoxItem _FunctionTypConverter;

            public LCRow(LCProcControl lc)
            {
                _LCMain = lc;

                _MyTimeControl = _LCMain._TimeInput;
                _MyFunctionControl = _LCMain._FunctionInput;
                _ValueControl = null;
                // Converter item that starts at code 0; Draw sets its code before each use.
                _FunctionTypConverter = new LCFunctionComboBoxItem(lc, lc._Config, 0);
                _bDoNotUpdateValueOnFunctionChange = false;
                _RowData = new LCProcedure();
                // New rows start with code 2, the solvent function.
                _RowData.FunctionType = 2;
                // 18 px, the unselected row height.
                _RowHeight = 0x12;
                _bIsNewRowSelector = false;
                _bHover = false;
                _DeleteButtonHover = false;
                _bSelected = false;
                _LastInputY = 0;
                // Picks the editor for code 2 before reading values from it.
                GetValueInputControl();
                // Reads the editor's current values into the row and runs UpdateLCProcedure,
                // unless the owner is loading or copying.
                ValueChanged();
            }
            /// <summary>
            /// Zeigt die Eingabefelder für Zeit, Funktion und Wert an der Position der ausgewählten Zeile an.
            /// </summary>
            /// <param name="Y">Y Wert der Zeile, an der die Eingabefelder angezeigt werden sollen.</param> 
            public void DisplayInputControls(int Y)
            {
                // Remembered for FunctionChanged, which redisplays at the same position.
                _LastInputY = Y;
                _MyTimeControl.Location = new Point(0, Y);
                _MyTimeControl.Size = new Size(_LCMain._TimeWidth, _RowHeight);
                _MyTimeControl.Visible = true;
                // Setting Value raises ValueChanged when the time differs, and TimeChanged then
                // writes it back to this row if it is subscribed. Times outside 0 to 10000 cannot
                // be set on the spinner.
                _MyTimeControl.Value = (decimal)_RowData.Time;

                _MyFunctionControl.Location = new Point(_LCMain._TimeWidth + 1, Y);
                _MyFunctionControl.Size = new Size(_LCMain._FunctionWidth, _RowHeight);
                // Selecting the item below raises SelectedValueChanged and so FunctionChanged; the
                // flag makes that handler keep the row's values.
                _bDoNotUpdateValueOnFunctionChange = true;

                // Looks up the combo item whose code equals the row's code; when none matches, the
                // previous selection stays.
                for (int i = 0; i < _LCMain._FunctionInput.Items.Count; i++)
                {
                    if (_LCMain._FunctionInput.Items[i] is LCFunctionComboBoxItem)
                    {
                        if ((_LCMain._FunctionInput.Items[i] as LCFunctionComboBoxItem).Function == _RowData.FunctionType)
                        {
                            _LCMain._FunctionInput.SelectedItem = _LCMain._FunctionInput.Items[i];
                            break;
                        }
                    }
                }

                _MyFunctionControl.Visible = true;
                _bDoNotUpdateValueOnFunctionChange = false;

                // Rows without a value editor show no value editor; time and function still
                // appear.
                if (_ValueControl != null)
                {
                    _ValueControl.ValueControl.Location = new Point(_LCMain._TimeWidth + 1 + _LCMain._FunctionWidth + 1, Y);
                    // The value editor is 3 px narrower than the value column.
                    _ValueControl.ValueControl.Size = new Size(_LCMain._ValueWidth - 3, _RowHeight);
                    // The unit is set before Display so the caption matches the row's function.
                    _ValueControl.SetUnit(_LCMain.GetUnitsForFunktionTyp(_RowData.FunctionType));
                    // Shows this row's values; Display of the solvent editor writes values without
                    // redistributing.
                    _ValueControl.Display(_RowData.Value);
                    _ValueControl.ValueControl.Visible = true;
                }
            }

            public LCProcedure RowData
            {
                get
                {
                    return _RowData;
                }
                set
                {
                    // The new data object is stored as given, not copied.
                    _RowData = value;
                    // Re-selects the editor for the new function; subscriptions are not changed.
                    GetValueInputControl();
                }
            }

            /// <summary>
            /// Maps the function code to one of the owner's shared editors. Codes up to 0, 1 and 8
            /// have none, 2 uses the solvent editor, 9 the event editor and 10 and 11 the valve
            /// editor. Extension types pick their own editor, and all other codes use the
            /// single-value editor.
            /// </summary>
            private void GetValueInputControl()
            {
                _ValueControl = null;
                if (_RowData.FunctionType <= 0)
                {
                    _ValueControl = null;//Nothing
                }
                else if (_RowData.FunctionType == 1)
                {
                    _ValueControl = null;//PumpStop
                }
                else if (_RowData.FunctionType == 2)
                {
                    _ValueControl = _LCMain._SolventParameter; //Pump Solvents
                }
                else if (_RowData.FunctionType == 8)
                {
                    _ValueControl = null; //Detector Zero
                }
                else if (_RowData.FunctionType == 9)
                {
                    _ValueControl = _LCMain._EventParameter; //Events
                }
                else if (_RowData.FunctionType == 10)
                {
                    // The valve editor is shared, so its label is set here, whenever a row's
                    // editor is chosen, and not again when a row is displayed.
                    _LCMain._ValveParameter.SecoundParameterIsMaxValue(false);
                    _ValueControl = _LCMain._ValveParameter; //Valve Start
                }
                else if (_RowData.FunctionType == 11)
                {
                    _LCMain._ValveParameter.SecoundParameterIsMaxValue(true);
                    _ValueControl = _LCMain._ValveParameter; //Valve Start
                }
                else
                {
                    if (_LCMain._Config.GetLCExtension() != null)
                    {
                        for (int i = 0; i < _LCMain._Config.GetLCExtension().LCExtension.Count; i++)
                        {
                            // The first extension with this code decides; the break after the
                            // switch ends the search.
                            if (_RowData.FunctionType == _LCMain._Config.GetLCExtension().LCExtension[i].FunctionTyp)
                            {
                                switch (_LCMain._Config.GetLCExtension().LCExtension[i].Typ)
                                {
                                    case ConfigurationLCFunction.ParameterTyp.Solvent:
                                        {
                                            _ValueControl = _LCMain._SolventParameter;
                                        }
                                        break;
                                    case ConfigurationLCFunction.ParameterTyp.Double:
                                        {
                                            // Extension functions of type Double or Multi make this
                                            // throw. The exception reaches the RowData setter, the
                                            // LCRow constructor or FunctionChanged, whichever
                                            // called it.
                                            throw new Exception("Unimplemented");
                                        }
                                    case ConfigurationLCFunction.ParameterTyp.MultiChoose:
                                        {
                                            // Loads this extension's choices into the shared list
                                            // before it is used.
                                            _LCMain._MultiChooseParameter.SetParameter(_LCMain._Config.GetLCExtension().LCExtension[i].Parameters);
                                            _ValueControl = _LCMain._MultiChooseParameter;
                                        }
                                        break;
                                    case ConfigurationLCFunction.ParameterTyp.Multi:
                                        {
                                            throw new Exception("Unimplemented");
                                        }
                                    // Returns early so the single-value fallback below does not
                                    // replace the null editor.
                                    case ConfigurationLCFunction.ParameterTyp.NoParameter:
                                        {
                                            _ValueControl = null;
                                        }
                                        return;
                                    case ConfigurationLCFunction.ParameterTyp.Single:
                                        {
                                            _ValueControl = _LCMain._SingelParameter;
                                        }
                                        break;
                                    case ConfigurationLCFunction.ParameterTyp.DoubleChoose:
                                        {
                                            try
                                            {
                                                // Captions come from the first two parameters; with
                                                // fewer parameters the exception is ignored and the
                                                // previous captions stay.
                                                _LCMain._DoubleChooseParameter.SetParameterName(_LCMain._Config.GetLCExtension().LCExtension[i].Parameters[0], _LCMain._Config.GetLCExtension().LCExtension[i].Parameters[1]);
                                            }
                                            catch (Exception)
                                            { }
                                            _ValueControl = _LCMain._DoubleChooseParameter;
                                        }
                                        break;
                                    case ConfigurationLCFunction.ParameterTyp.FileLoad:
                                        {
                                            // Passes the extension's parameters so the dialogs use
                                            // its type name and extension.
                                            _LCMain._FileLoadParameter.SetParamter(_LCMain._Config.GetLCExtension().LCExtension[i].Parameters);
                                            _ValueControl = _LCMain._FileLoadParameter;
                                        }
                                        break;
                                }
                                break;
                            }
                        }
                    }
                    // Codes 3 to 7, device options and extensions without a matched type all use
                    // the single-value editor.
                    if (_ValueControl == null)
                        _ValueControl = _LCMain._SingelParameter; //PlugIn Parameter
                }
            }

            /// <summary>
            /// 18 px normally and 22 px while selected, as set by the Selected setter.
            /// </summary>
            public int RowHeight
            {
                get
                {
                    return _RowHeight;
                }
            }

            /// <summary>
            /// Set by SortRows when another row has the same time and code; Table.OnPaint then uses
            /// the error backgrounds.
            /// </summary>
            public bool IsConflicedLine
            {
                get
                {
                    return _bIsConflicedLine;
                }
                set
                {
                    _bIsConflicedLine = value;
                }
            }

            /// <summary>
            /// Written by Table mouse handling; Draw fills the hover background while it is true.
            /// </summary>
            public bool Hover
            {
                get
                {
                    return _bHover;
                }
                set
                {
                    _bHover = value;
                }
            }

            /// <summary>
            /// True while the mouse is over this row's trash icon; Table.OnMouseUp deletes the
            /// first such row on click.
            /// </summary>
            public bool DeleteButtonHover
            {
                get
                {
                    return _DeleteButtonHover;
                }
                set
                {
                    _DeleteButtonHover = value;
                }
            }

            /// <summary>
            /// Gibt an, ob die Zeile bereits abgearbeitet wurde.
            /// </summary>
            public bool Processed
            {
                get
                {
                    return _bProcessed;
                }
                // Set by ProcessToLine; Table.OnPaint then uses the processed backgrounds.
                set
                {
                    _bProcessed = value;
                }
            }
            /// <summary>
            /// Gibt an bzw. setzt, ob die Zeile ausgewählt ist. Eine ausgewählte Zeile ist höher und meldet sich an den Eingabefeldern an.
            /// </summary>
            public bool Selected
            {
                get
                {
                    return _bSelected;
                }
                set
                {
                    _bSelected = value;
                    if (_bSelected)
                    {
                        // Selected rows are 4 px taller so the editors fit; callers run
                        // SetupLayout or DisplayInputForSelection for the new heights.
                        _RowHeight = 22;
                        // While a row is selected it listens to the shared time, function and
                        // value inputs. The same controls serve every row, so only the selected
                        // row should be subscribed, and only once when it is selected again.
                        _MyTimeControl.ValueChanged -= new EventHandler(TimeChanged);
                        // Removing a handler that is not attached does nothing, so remove-then-add
                        // leaves exactly one subscription.
                        _MyTimeControl.ValueChanged += new EventHandler(TimeChanged);
                        _MyFunctionControl.SelectedValueChanged -= new EventHandler(FunctionChanged);
                        _MyFunctionControl.SelectedValueChanged += new EventHandler(FunctionChanged);
                        // Without a value editor there is nothing to subscribe; FunctionChanged
                        // subscribes again when the function changes.
                        if (_ValueControl != null)
                        {
                            _ValueControl.OnValeChanged -= new ValeChanged(ValueChanged);
                            _ValueControl.OnValeChanged += new ValeChanged(ValueChanged);
                        }
                    }
                    else
                    {
                        // Deselected rows drop all three subscriptions so they ignore later edits
                        // made for other rows.
                        _RowHeight = 18;
                        _MyTimeControl.ValueChanged -= new EventHandler(TimeChanged);
                        _MyFunctionControl.SelectedValueChanged -= new EventHandler(FunctionChanged);
                        if (_ValueControl != null)
                        {
                            _ValueControl.OnValeChanged -= new ValeChanged(ValueChanged);
                        }
                    }
                }
            }

            /// <summary>
            /// Called by the value editor, by the constructor and after a function change: copies
            /// the editor's parsed values into the row and reports the table.
            /// </summary>
            void ValueChanged()
            {
                if (_LCMain._bIsLoading)
                    return; //Fehlerkorektur falls die LCTable neu geladen wird.
                // The editor's Parse result replaces the whole value list; rows without an editor
                // keep their values.
                if (_ValueControl != null)
                {
                    _RowData.Value = _ValueControl.Parse();
                }
                // Pushes an undo snapshot when the state changed and raises OnLCProcedureChanged.
                _LCMain.UpdateLCProcedure();
            }

            /// <summary>
            /// Applies a new function chosen in the combo box: header items are ignored, default
            /// values are written unless the flag is set, and the matching editor is chosen, shown
            /// and subscribed.
            /// </summary>
            void FunctionChanged(object sender, EventArgs e)
            {
                // Items with code -1 are group headers and change nothing.
                if (_MyFunctionControl.SelectedItem is LCFunctionComboBoxItem)
                {
                    if ((_MyFunctionControl.SelectedItem as LCFunctionComboBoxItem).Function < 0)
                        return;
                    // Editors are hidden because the value editor may change with the function.
                    _LCMain.HideAllInputControls();
                    // Stops listening to the old value editor before another one is chosen.
                    if (_ValueControl != null)
                        _ValueControl.OnValeChanged -= new ValeChanged(ValueChanged);//Abmeldung des Eventhandlers
                    _RowData.FunctionType = (_MyFunctionControl.SelectedItem as LCFunctionComboBoxItem).Function;
                    // Defaults are written only for a change made by the user, not when
                    // DisplayInputControls selects the row's existing function.
                    if (_bDoNotUpdateValueOnFunctionChange == false)
                    {
                        // Code 2 starts from [100]; only spinner A takes this, since B, C and D
                        // keep what the shared solvent editor showed before.
                        if (_RowData.FunctionType == 2)
                        {
                            _RowData.Value = new List<float>();
                            _RowData.Value.Add(100);
                        }
                        else if (_RowData.FunctionType == 3 && _LCMain._Config.GetPump() != null)
                        {
                            // Flow, minimum and maximum pressure start from the pump configuration
                            // when a pump exists.
                            _RowData.Value = new List<float>();
                            _RowData.Value.Add(_LCMain._Config.GetPump().fValue);
                        }
                        else if (_RowData.FunctionType == 4 && _LCMain._Config.GetPump() != null)
                        {
                            _RowData.Value = new List<float>();
                            _RowData.Value.Add(_LCMain._Config.GetPump().nMin);
                        }
                        else if (_RowData.FunctionType == 5 && _LCMain._Config.GetPump() != null)
                        {
                            _RowData.Value = new List<float>();
                            _RowData.Value.Add(_LCMain._Config.GetPump().nMax);
                        }
                        else
                        {
                            // Other codes start from the default of a Single extension, its
                            // parameter at index 1: ["Caption", "25", "unit"] gives [25]. Anything
                            // else gets [0].
                            _RowData.Value = new List<float>();
                            ConfigurationLCExtension cExt = _LCMain._Config.GetLCExtension();
                            if (cExt != null)
                            {
                                for (int i = 0; i < cExt.LCExtension.Count; i++)
                                {
                                    if (cExt.LCExtension[i].FunctionTyp == _RowData.FunctionType && cExt.LCExtension[i].Typ == ConfigurationLCFunction.ParameterTyp.Single && cExt.LCExtension[i].Parameters.Count > 1)
                                    {
                                        try
                                        {
                                            _RowData.Value.Add(float.Parse(cExt.LCExtension[i].Parameters[1]));
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                }
                            }
                            // An empty default list becomes [0], so the single-value editor has a
                            // first value to show.
                            if (_RowData.Value.Count == 0)
                                _RowData.Value.Add(0);
                        }
                    }
                    // Chooses the editor for the new code and shows the editors again at the last
                    // position.
                    GetValueInputControl();
                    DisplayInputControls(_LastInputY);
                    if (_ValueControl != null)
                    {
                        _ValueControl.OnValeChanged += new ValeChanged(ValueChanged);
                        // Subscribes the new editor, then lets ValueChanged replace the defaults
                        // with what the editor parses after showing them, and report the table.
                        ValueChanged();
                    }
                }
            }

            /// <summary>
            /// Copies the spinner value into the row's time. No sort, undo snapshot or
            /// OnLCProcedureChanged happens here; order and conflict marks change only after the
            /// next SortRows.
            /// </summary>
            void TimeChanged(object sender, EventArgs e)
            {
                _RowData.Time = (float)_MyTimeControl.Value;
            }

            public bool IsNewRowSelector
            {
                get
                {
                    return _bIsNewRowSelector;
                }
                set
                {
                    _bIsNewRowSelector = value;
                }
            }

            /// <summary>
            /// Draws one row at y: the add row shows a centered hint, other rows show time,
            /// function name, trash icon and a value summary in the value column.
            /// </summary>
            public void Draw(Graphics g, int Y)
            {
                if (_bIsNewRowSelector)
                {
                    // The hint is centered across the full control width.
                    g.DrawString(ResourceControl.GetString("LCNewLineText"), new Font("Microsoft Sans Serif", (float)8, FontStyle.Italic), Brushes.Black, new Rectangle(0, Y, _LCMain.Width, RowHeight), _LCMain._HeaderTextFormat);
                }
                else
                {
                    if (_RowData == null)
                        return;
                    string Time;
                    // A time of exactly 0 is shown as the resource text "LCInitialising", other
                    // times with three decimals.
                    if (_RowData.Time == 0)
                        Time = ResourceControl.GetString("LCInitialising");
                    else
                        Time = _RowData.Time.ToString("N3");
                    string Function = null;
                    try
                    {
                        // The function name comes from the combo item with the same code.
                        for (int i = 0; i < _MyFunctionControl.Items.Count; i++)
                        {
                            if (_MyFunctionControl.Items[i] is LCFunctionComboBoxItem)
                            {
                                if ((_MyFunctionControl.Items[i] as LCFunctionComboBoxItem).Function == _RowData.FunctionType)
                                {
                                    Function = _MyFunctionControl.Items[i].ToString();
                                    break;
                                }
                            }
                        }
                        // Codes missing from the combo, such as options that are not programmable,
                        // are named by the converter item.
                        if (Function == null)
                        {
                            _FunctionTypConverter.Function = _RowData.FunctionType;
                            Function = _FunctionTypConverter.ToString();
                        }
                        // The converter returns null for an option without Name and Command; that
                        // case ends at the "#Unknown Function" text.
                        if (Function == null)
                            throw new Exception();
                    }
                    catch (Exception)
                    {
                        Function = "#Unknown Function";
                    }

                    // Hover fill covers the background painted by Table.OnPaint, before the texts.
                    if (_bHover)
                    {
                        g.FillRectangle(_LCMain._LineHoverBrush, new Rectangle(0, Y, _LCMain.Width, _RowHeight));
                    }


                    g.DrawString(Time, _LCMain._ItemFont, Brushes.Black, new Rectangle(0, Y, _LCMain._TimeWidth, RowHeight), _LCMain._HeaderTextFormat);
                    g.DrawString(Function, _LCMain._ItemFont, Brushes.Black, new Rectangle(_LCMain._TimeWidth + 1, Y, _LCMain._FunctionWidth, RowHeight), _LCMain._HeaderTextFormat);
                    // The trash icon is a square of side min(delete width, row height): 18 px for
                    // an 18 px row and a 23 px column, and 0 px in runtime view.
                    Size delSize = new Size(_LCMain._DeleteWidth < _RowHeight ? _LCMain._DeleteWidth : _RowHeight, _LCMain._DeleteWidth < _RowHeight ? _LCMain._DeleteWidth : _RowHeight);
                    // Centered in the delete column and vertically in the row.
                    g.DrawImage(DeleteButtonHover ? Bitmaps.Trash16Hover : Bitmaps.Trash16, new Rectangle(_LCMain._Table.Width - _LCMain._DeleteWidth + _LCMain._DeleteWidth / 2 - delSize.Width / 2, Y + _RowHeight / 2 - delSize.Height / 2, delSize.Width, delSize.Height));

                    // The extension definition is used only for codes that no fixed branch below
                    // handles.
                    ConfigurationLCFunction FoundFunc = null;
                    if (_LCMain._Config.GetLCExtension() != null)
                    {
                        for (int i = 0; i < _LCMain._Config.GetLCExtension().LCExtension.Count; i++)
                        {
                            if (_LCMain._Config.GetLCExtension().LCExtension[i].FunctionTyp == _RowData.FunctionType)
                            {
                                FoundFunc = _LCMain._Config.GetLCExtension().LCExtension[i];
                                break;
                            }
                        }
                    }

                    // Codes up to 1 have no value summary.
                    if (_RowData.FunctionType <= 1) //Nothing + Stop
                    {
                    }
                    else if (_RowData.FunctionType == 2) //Solvents
                    {
                        // An isocratic pump shows nothing for code 2.
                        if (!_LCMain._bIsIsocratic)
                        {
                            DrawSolvents(g, new Rectangle(_LCMain._TimeWidth + _LCMain._FunctionWidth + 2, Y, _LCMain._ValueWidth, RowHeight));
                        }
                    }
                    else if (_RowData.FunctionType == 8) //Detector Zero
                    {

                    }
                    else if (_RowData.FunctionType == 9) //Events
                    {
                        try
                        {
                            // Events need two values, the event index and the state index.
                            if (_RowData.Value.Count < 2)
                                return;
                            string Status;
                            switch ((int)_RowData.Value[1])
                            {
                                case 0:
                                    Status = "On";
                                    break;
                                case 1:
                                    Status = "Off";
                                    break;
                                case 2:
                                    Status = "Pulse";
                                    break;
                                default:
                                    Status = "Unknown";
                                    break;
                            }
                            // The stored index is zero-based, so 0 is shown as event 1.
                            Draw2Parameter(g, new Rectangle(_LCMain._TimeWidth + _LCMain._FunctionWidth + 2, Y, _LCMain._ValueWidth, RowHeight), "Event:", (_RowData.Value[0] + 1).ToString(), "Status:", Status);
                        }
                        catch (Exception)
                        { }
                    }
                    else if (_RowData.FunctionType == 10) //Valve
                    {
                        try
                        {
                            if (_RowData.Value.Count < 2)
                                return;
                            // Valve ID and target position.
                            Draw2Parameter(g, new Rectangle(_LCMain._TimeWidth + _LCMain._FunctionWidth + 2, Y, _LCMain._ValueWidth, RowHeight), ResourceControl.GetString("LCValveValue"), _RowData.Value[0].ToString(), ResourceControl.GetString("LCValvePosition"), _RowData.Value[1].ToString());
                        }
                        catch (Exception)
                        { }
                    }
                    else if (_RowData.FunctionType == 11) //Valve next Positon
                    {
                        try
                        {
                            if (_RowData.Value.Count < 2)
                                return;
                            // Valve ID and overflow position.
                            Draw2Parameter(g, new Rectangle(_LCMain._TimeWidth + _LCMain._FunctionWidth + 2, Y, _LCMain._ValueWidth, RowHeight), ResourceControl.GetString("LCValveValue"), _RowData.Value[0].ToString(), ResourceControl.GetString("LCValveOverflowPosition"), _RowData.Value[1].ToString());
                        }
                        catch (Exception)
                        { }
                    }
                    else
                    {
                        // Extension summaries follow the configured parameter type; codes without
                        // an extension show a single value with its unit.
                        if (FoundFunc != null)
                        {
                            switch (FoundFunc.Typ)
                            {
                                case ConfigurationLCFunction.ParameterTyp.NoParameter:
                                    {

                                    }
                                    break;
                                case ConfigurationLCFunction.ParameterTyp.Solvent:
                                    {
                                        DrawSolvents(g, new Rectangle(_LCMain._TimeWidth + _LCMain._FunctionWidth + 2, Y, _LCMain._ValueWidth, RowHeight));
                                    }
                                    break;
                                case ConfigurationLCFunction.ParameterTyp.Single:
                                    {
                                        // The first configured parameter is the caption and the
                                        // first stored value is shown after it.
                                        DrawSingelParameter(g, new Rectangle(_LCMain._TimeWidth + _LCMain._FunctionWidth + 2, Y, _LCMain._ValueWidth, RowHeight), FoundFunc.Parameters[0], null);
                                    }
                                    break;
                                case ConfigurationLCFunction.ParameterTyp.Double:
                                    {
                                        try
                                        {
                                            Draw2Parameter(g, new Rectangle(_LCMain._TimeWidth + _LCMain._FunctionWidth + 2, Y, _LCMain._ValueWidth, RowHeight), FoundFunc.Parameters[0], _RowData.Value[0].ToString(), FoundFunc.Parameters[1], _RowData.Value[1].ToString());
                                        }
                                        catch (Exception)
                                        { }
                                    }
                                    break;
                                case ConfigurationLCFunction.ParameterTyp.DoubleChoose:
                                    {
                                        try
                                        {
                                            // Shows the name of the chosen option: 0 picks the
                                            // first parameter, any other value the second.
                                            Draw2Parameter(g, new Rectangle(_LCMain._TimeWidth + _LCMain._FunctionWidth + 2, Y, _LCMain._ValueWidth, RowHeight), ResourceControl.GetString("ParamterValue") + ": ", _RowData.Value[0] == 0 ? FoundFunc.Parameters[0] : FoundFunc.Parameters[1], "", "");
                                        }
                                        catch (Exception)
                                        { }
                                    }
                                    break;
                                case ConfigurationLCFunction.ParameterTyp.MultiChoose:
                                    {
                                        try
                                        {
                                            // The stored index selects the option name; an index
                                            // outside the list is ignored and nothing is drawn.
                                            DrawSingelParameter(g, new Rectangle(_LCMain._TimeWidth + _LCMain._FunctionWidth + 2, Y, _LCMain._ValueWidth, RowHeight), "Parameter:", FoundFunc.Parameters[(int)_RowData.Value[0]]);
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                    break;
                                case ConfigurationLCFunction.ParameterTyp.FileLoad:
                                    {
                                        try
                                        {
                                            // Characters are rebuilt from the stored codes as in
                                            // FileLoadParamterInputCtrl.Display; the first
                                            // parameter is the caption.
                                            string Display = "";
                                            if (_RowData.Value != null)
                                            {
                                                foreach (float chfl in _RowData.Value)
                                                {
                                                    float ch = (float)chfl;
                                                    Display += (char)(ushort)ch;
                                                }
                                                DrawFileName(g, new Rectangle(_LCMain._TimeWidth + _LCMain._FunctionWidth + 2, Y, _LCMain._ValueWidth, RowHeight), FoundFunc.Parameters[0], Display);
                                            }
                                        }
                                        catch (Exception)
                                        { }
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            // Built-in codes 3 to 7 and device options are shown as "Value [unit]:
                            // value", or without brackets when there is no unit.
                            string preTex = null;
                            string units = _LCMain.GetUnitsForFunktionTyp(_RowData.FunctionType);
                            if (units != null)
                            {
                                if (units.Length > 0)
                                    preTex = ResourceControl.GetString("ParamterValue") + " [" + units + "]: ";
                            }
                            if (preTex == null)
                                preTex = ResourceControl.GetString("ParamterValue") + ": ";

                            DrawSingelParameter(g, new Rectangle(_LCMain._TimeWidth + _LCMain._FunctionWidth + 2, Y, _LCMain._ValueWidth, RowHeight), preTex, null);
                        }
                    }
                }
            }

            /// <summary>
            /// Draws caption and bold value as one group clipped to the cell; Math.Max keeps the
            /// group's left edge inside the cell so the start of a long path stays visible.
            /// </summary>
            private void DrawFileName(Graphics g, Rectangle r, string Caption, string DefinedValue)
            {
                int dist = 8;
                try
                {
                    string vPreTex = Caption;
                    // The previous clip is restored at the end so later drawing is not limited to
                    // this cell.
                    Region oldRegion = g.Clip;
                    g.Clip = new Region(r);
                    string Value;
                    if (DefinedValue == null)
                        Value = _RowData.Value[0].ToString();
                    else
                        Value = DefinedValue;

                    // The caption uses the item font and the value the bold font, each measured to
                    // center the group.
                    SizeF size = g.MeasureString(vPreTex, _LCMain._ItemFont);
                    SizeF valueSize = g.MeasureString(Value, _LCMain._BoldItemFont);
                    g.DrawString(vPreTex, _LCMain._ItemFont, Brushes.Black, new Point((int)(r.Left + Math.Max(0, r.Width / 2 - (size.Width + valueSize.Width + dist) / 2)), (int)(r.Top + r.Height / 2 - size.Height / 2)));
                    g.DrawString(Value, _LCMain._BoldItemFont, Brushes.Black, new Point((int)(r.Left + Math.Max(0, r.Width / 2 - (size.Width + valueSize.Width + dist) / 2) + size.Width + dist), (int)(r.Top + r.Height / 2 - valueSize.Height / 2)));

                    g.Clip = oldRegion;
                }
                catch (Exception)
                { }
            }

            /// <summary>
            /// Draws caption and bold value centered in the cell; a group wider than the cell
            /// starts left of it and is clipped on both sides. Rows with an empty value list draw
            /// nothing.
            /// </summary>
            private void DrawSingelParameter(Graphics g, Rectangle r, string Caption, string DefinedValue)
            {
                int dist = 8;
                try
                {
                    string vPreTex = Caption;
                    // Returns before the clip is changed, so nothing has to be restored.
                    if (_RowData.Value.Count <= 0)
                        return;
                    Region oldRegion = g.Clip;
                    g.Clip = new Region(r);
                    string Value;
                    if (DefinedValue == null)
                        Value = _RowData.Value[0].ToString();
                    else
                        Value = DefinedValue;

                    SizeF size = g.MeasureString(vPreTex, _LCMain._ItemFont);
                    SizeF valueSize = g.MeasureString(Value, _LCMain._BoldItemFont);
                    // For a 200 px cell, a 60 px caption and a 40 px value, the caption starts at
                    // left + 100 - (60 + 40 + 8) / 2 = left + 46 and the value at left + 46 + 68 =
                    // left + 114.
                    g.DrawString(vPreTex, _LCMain._ItemFont, Brushes.Black, new Point((int)(r.Left + (r.Width / 2 - (size.Width + valueSize.Width + dist) / 2)), (int)(r.Top + r.Height / 2 - size.Height / 2)));
                    g.DrawString(Value, _LCMain._BoldItemFont, Brushes.Black, new Point((int)(r.Left + r.Width / 2 - (size.Width + valueSize.Width + dist) / 2 + size.Width + dist), (int)(r.Top + r.Height / 2 - valueSize.Height / 2)));
                    g.Clip = oldRegion;
                }
                catch (Exception)
                { }
            }

            /// <summary>
            /// Draws "A: 70.0%  B: 30.0% ..." centered and clipped to the value cell; rows with
            /// fewer than four values, or a null list, draw nothing.
            /// </summary>
            private void DrawSolvents(Graphics g, Rectangle r)
            {
                Region oldRegion;
                int baseDistance = 15;
                int miniDist = 3;
                try
                {
                    // A null value list throws here and is handled by returning.
                    if (_RowData.Value.Count < 4)
                        return;
                }
                catch (Exception)
                {
                    return;
                }
                oldRegion = g.Clip;
                g.Clip = new Region(r);
                int xLoc;

                SizeF Asize, Bsize, Csize, Dsize, XSize;
                string Anum, Bnum, Cnum, Dnum;

                // Percentages are shown with one decimal.
                Anum = _RowData.Value[0].ToString("N1") + "%";
                Bnum = _RowData.Value[1].ToString("N1") + "%";
                Cnum = _RowData.Value[2].ToString("N1") + "%";
                Dnum = _RowData.Value[3].ToString("N1") + "%";

                Asize = g.MeasureString(Anum, _LCMain._BoldItemFont);
                Bsize = g.MeasureString(Bnum, _LCMain._BoldItemFont);
                Csize = g.MeasureString(Cnum, _LCMain._BoldItemFont);
                Dsize = g.MeasureString(Dnum, _LCMain._BoldItemFont);
                XSize = g.MeasureString("X:", _LCMain._ItemFont);

                // Total width of the four groups, each made of "X:" width, 3 px, value width and a
                // 15 px gap; the width of "X:" stands in for every label.
                xLoc = (int)(XSize.Width + miniDist + Asize.Width + baseDistance + (XSize.Width + miniDist + Bsize.Width + baseDistance) + (XSize.Width + miniDist + Csize.Width + baseDistance) + (XSize.Width + miniDist + Dsize.Width + baseDistance));

                // Each label and value is placed after the widths of all groups before it,
                // starting half the total width left of the cell centre.
                g.DrawString("A:", _LCMain._ItemFont, Brushes.Black, new Point(r.Left + r.Width / 2 - xLoc / 2, (int)(r.Top + r.Height / 2 - XSize.Height / 2)));
                g.DrawString(Anum, _LCMain._BoldItemFont, Brushes.Black, new Point((int)(r.Left + r.Width / 2 - xLoc / 2 + miniDist + XSize.Width), (int)(r.Top + r.Height / 2 - Asize.Height / 2)));

                g.DrawString("B:", _LCMain._ItemFont, Brushes.Black, new Point((int)(r.Left + r.Width / 2 - xLoc / 2 + XSize.Width + miniDist + Asize.Width + baseDistance), (int)(r.Top + r.Height / 2 - XSize.Height / 2)));
                g.DrawString(Bnum, _LCMain._BoldItemFont, Brushes.Black, new Point((int)(r.Left + r.Width / 2 - xLoc / 2 + XSize.Width * 2 + miniDist * 2 + Asize.Width + baseDistance), (int)(r.Top + r.Height / 2 - Bsize.Height / 2)));

                g.DrawString("C:", _LCMain._ItemFont, Brushes.Black, new Point((int)(r.Left + r.Width / 2 - xLoc / 2 + XSize.Width * 2 + miniDist * 2 + Asize.Width + baseDistance * 2 + Bsize.Width), (int)(r.Top + r.Height / 2 - XSize.Height / 2)));
                g.DrawString(Cnum, _LCMain._BoldItemFont, Brushes.Black, new Point((int)(r.Left + r.Width / 2 - xLoc / 2 + XSize.Width * 3 + miniDist * 3 + Asize.Width + baseDistance * 2 + Bsize.Width), (int)(r.Top + r.Height / 2 - Csize.Height / 2)));

                g.DrawString("D:", _LCMain._ItemFont, Brushes.Black, new Point((int)(r.Left + r.Width / 2 - xLoc / 2 + XSize.Width * 3 + miniDist * 3 + Asize.Width + baseDistance * 3 + Bsize.Width + Csize.Width), (int)(r.Top + r.Height / 2 - XSize.Height / 2)));
                g.DrawString(Dnum, _LCMain._BoldItemFont, Brushes.Black, new Point((int)(r.Left + r.Width / 2 - xLoc / 2 + XSize.Width * 4 + miniDist * 4 + Asize.Width + baseDistance * 3 + Bsize.Width + Csize.Width), (int)(r.Top + r.Height / 2 - Dsize.Height / 2)));

                g.Clip = oldRegion;
            }

            /// <summary>
            /// Draws "caption1 value1" and "caption2 value2" side by side, centered and clipped to
            /// the cell; DoubleChoose passes empty strings for the second pair.
            /// </summary>
            private void Draw2Parameter(Graphics g, Rectangle r, string Caption1, string val1, string Caption2, string val2)
            {
                int baseDistance = 15;
                int miniDist = 3;

                int xLoc;

                SizeF ASize, Bsize;
                Region oldRegion;

                ASize = g.MeasureString(Caption1, _LCMain._ItemFont);
                Bsize = g.MeasureString(val1, _LCMain._BoldItemFont);
                SizeF CSize = g.MeasureString(Caption2, _LCMain._ItemFont);
                SizeF DSize = g.MeasureString(val2, _LCMain._BoldItemFont);

                oldRegion = g.Clip;
                g.Clip = new Region(r);

                // Group width used for centering, counting captions, values and the two 3 px gaps.
                xLoc = (int)(ASize.Width + miniDist + Bsize.Width + CSize.Width + miniDist + DSize.Width);

                // The integer halving of widths can shift the group by a pixel.
                g.DrawString(Caption1, _LCMain._ItemFont, Brushes.Black, new PointF(r.Left + r.Width / 2 - xLoc / 2, (int)(r.Top + r.Height / 2 - ASize.Height / 2)));
                g.DrawString(val1, _LCMain._BoldItemFont, Brushes.Black, new PointF((int)(r.Left + r.Width / 2 - xLoc / 2 + ASize.Width + miniDist), (int)(r.Top + r.Height / 2 - Bsize.Height / 2)));

                // The second caption starts 15 px after the first pair.
                g.DrawString(Caption2, _LCMain._ItemFont, Brushes.Black, new PointF((int)(r.Left + r.Width / 2 - xLoc / 2 + ASize.Width + miniDist + baseDistance), (int)(r.Top + r.Height / 2 - CSize.Height / 2)));
                g.DrawString(val2, _LCMain._BoldItemFont, Brushes.Black, new PointF((int)(r.Left + r.Width / 2 - xLoc / 2 + ASize.Width + miniDist * 2 + baseDistance + CSize.Width), (int)(r.Top + r.Height / 2 - DSize.Height / 2)));

                g.Clip = oldRegion;
            }

            /// <summary>
            ///  Kopiert eine LC Zeile,
            /// </summary>
            /// <returns>Einen neues Objekt vom Typ LCRow</returns>
            public object Clone()
            {
                // Built through the constructor, whose ValueChanged call returns early only while
                // the owner's _bIsLoading is set, as PushUndo and Undo ensure.
                LCRow Clone = new LCRow(_LCMain);
                // The clone gets its own data object and value list, so later edits to this row do
                // not change the copy.
                Clone._RowData = new LCProcedure();
                Clone._RowData.Time = _RowData.Time;
                Clone._RowData.FunctionType = _RowData.FunctionType;
                Clone._RowData.Value = new List<float>();
                Clone._RowData.Value.AddRange(RowData.Value);
                Clone._bDoNotUpdateValueOnFunctionChange = _bDoNotUpdateValueOnFunctionChange;
                // Height and selection flag are copied directly, without the Selected setter, so a
                // copy never subscribes to the shared editors; conflict marks are not copied and
                // start false.
                Clone._RowHeight = _RowHeight;
                Clone._bIsNewRowSelector = _bIsNewRowSelector;
                Clone._LastInputY = _LastInputY;
                Clone._bHover = _bHover;
                Clone._DeleteButtonHover = _DeleteButtonHover;
                Clone._bSelected = _bSelected;
                Clone._bProcessed = _bProcessed;
                Clone._MyTimeControl = _MyTimeControl;
                Clone._MyFunctionControl = _MyFunctionControl;
                // Editors and converter are shared references, not copies.
                Clone._ValueControl = _ValueControl;
                Clone._FunctionTypConverter = _FunctionTypConverter;
                return Clone;
            }
        }
    }
}
