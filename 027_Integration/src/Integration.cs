/*
 * Hosts a grid of rows, each holding a time, a function picked from a combo list, a value and a
 * delete button, plus two labels that name and describe the function of the row being edited. Grid
 * events are handled here, and two of them, CellValueChanged and CellContentClick, are raised
 * again to the host; AddFlag mutes the first while the control writes cells itself. Adding or
 * removing rows narrows or widens the function column depending on whether the rows still fit the
 * grid's height. Description texts come from a resource set chosen by the function's index or
 * name, so the combo items, the index switch and the name checks must stay in the same order.
 */
using System;
using RALRONEX;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.CompilerServices;
using System.Globalization;

namespace Integration
{
    /// <summary>
    /// Row heights are fixed at 20 pixels by the add paths, and the width switches in RowsAdded and
    /// RowsRemoved count rows in that unit.
    /// </summary>
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class Integration : System.Windows.Forms.UserControl
	{

        /// <summary>
        /// Owns the ToolTip made in InitializeComponent and is disposed with the control in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        internal System.Windows.Forms.ToolTip ToolTip;
        internal System.Windows.Forms.Label lblDescription;
        internal System.Windows.Forms.Label lblTitle;
        internal System.Windows.Forms.DataGridView IntegrationGrid;
        internal System.Windows.Forms.DataGridViewTextBoxColumn Time;
        internal System.Windows.Forms.DataGridViewComboBoxColumn FunctionColumn;
        internal System.Windows.Forms.DataGridViewTextBoxColumn ValueColumn;
        internal System.Windows.Forms.DataGridViewButtonColumn ColDelete;

        private int index;
        /// <summary>
        /// True while AddRow or Clear write cells, so IntegrationGrid_CellValueChanged does not
        /// pass those writes on; the indexer's setter leaves it false, so its writes reach the
        /// host.
        /// </summary>
        private bool AddFlag;
        /// <summary>
        /// Replaced by a new ResourceManager on every GetResString call.
        /// </summary>
        private System.Resources.ResourceManager rm;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Mono's grid drops its columns before its rows when disposed; the handler reads column 1.
            if (disposing && this.IntegrationGrid != null)
                this.IntegrationGrid.RowsRemoved -= new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.IntegrationGrid_RowsRemoved);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the labels, grid and columns, then lets ComponentResourceManager apply the
        /// localized layout and text stored under each control's name; the tooltip strings are read
        /// the same way.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Integration));
            System.Windows.Forms.DataGridViewCellStyle gridCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle timeCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle valueCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle deleteCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblDescription.MouseHover += new System.EventHandler(this.ShowToolTipText);
            this.lblTitle = new System.Windows.Forms.Label();
            this.IntegrationGrid = new System.Windows.Forms.DataGridView();
            this.Time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FunctionColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDelete = new System.Windows.Forms.DataGridViewButtonColumn();
            ((System.ComponentModel.ISupportInitialize)(this.IntegrationGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // ToolTip
            // 
            this.ToolTip.AutoPopDelay = 5000;
            this.ToolTip.InitialDelay = 0;
            this.ToolTip.ReshowDelay = 100;
            // 
            // lblDescription
            // 
            this.lblDescription.AccessibleDescription = null;
            this.lblDescription.AccessibleName = null;
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            this.ToolTip.SetToolTip(this.lblDescription, resources.GetString("lblDescription.ToolTip"));
            // 
            // lblTitle
            // 
            this.lblTitle.AccessibleDescription = null;
            this.lblTitle.AccessibleName = null;
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            this.ToolTip.SetToolTip(this.lblTitle, resources.GetString("lblTitle.ToolTip"));
            // 
            // IntegrationGrid
            // 
            this.IntegrationGrid.AccessibleDescription = null;
            this.IntegrationGrid.AccessibleName = null;
            this.IntegrationGrid.AllowUserToDeleteRows = false;
            this.IntegrationGrid.AllowUserToResizeColumns = false;
            this.IntegrationGrid.AllowUserToResizeRows = false;
            resources.ApplyResources(this.IntegrationGrid, "IntegrationGrid");
            this.IntegrationGrid.BackgroundImage = null;
            this.IntegrationGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.IntegrationGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.Time,
                this.FunctionColumn,
                this.ValueColumn,
                this.ColDelete});
            // The grid's handlers are joined once its four columns stand: Mono's grid adds and
            // removes its new row as each column comes in, and the handlers reach columns 1 and 3.
            this.IntegrationGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.IntegrationGrid_CellValueChanged);
            this.IntegrationGrid.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.IntegrationGrid_RowsRemoved);
            this.IntegrationGrid.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.IntegrationGrid_RowsAdded);
            this.IntegrationGrid.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.IntegrationGrid_EditingControlShowing);
            this.IntegrationGrid.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.IntegrationGrid_CellEnter);
            this.IntegrationGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.IntegrationGrid_CellContentClick);
            gridCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            gridCellStyle.BackColor = System.Drawing.SystemColors.Window;
            gridCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            gridCellStyle.ForeColor = System.Drawing.Color.Black;
            gridCellStyle.SelectionBackColor = System.Drawing.Color.Transparent;
            gridCellStyle.SelectionForeColor = System.Drawing.Color.Transparent;
            gridCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.IntegrationGrid.DefaultCellStyle = gridCellStyle;
            this.IntegrationGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.IntegrationGrid.Font = null;
            this.IntegrationGrid.MultiSelect = false;
            this.IntegrationGrid.Name = "IntegrationGrid";
            this.IntegrationGrid.RowHeadersVisible = false;
            this.IntegrationGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.ToolTip.SetToolTip(this.IntegrationGrid, resources.GetString("IntegrationGrid.ToolTip"));
            // 
            // Time
            // 
            timeCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            timeCellStyle.NullValue = "0";
            this.Time.DefaultCellStyle = timeCellStyle;
            resources.ApplyResources(this.Time, "Time");
            this.Time.Name = "Time";
            this.Time.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Time.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // FunctionColumn
            // 
            this.FunctionColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.FunctionColumn, "FunctionColumn");
            this.FunctionColumn.Items.AddRange(new object[] {
                "Slope Sensitivity",
                "Max Baseline Level",
                "Skim Ratio",
                "Valley Valley",
                "Horizontal",
                "Integrate Inhibit",
                "Negative Peak",
                "Filter Factor"});
            this.FunctionColumn.Name = "FunctionColumn";
            this.FunctionColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // ValueColumn
            // 
            valueCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ValueColumn.DefaultCellStyle = valueCellStyle;
            resources.ApplyResources(this.ValueColumn, "ValueColumn");
            this.ValueColumn.Name = "ValueColumn";
            this.ValueColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ValueColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColDelete
            // 
            deleteCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            deleteCellStyle.BackColor = System.Drawing.SystemColors.ButtonFace;
            deleteCellStyle.ForeColor = System.Drawing.Color.Red;
            deleteCellStyle.SelectionBackColor = System.Drawing.Color.Transparent;
            deleteCellStyle.SelectionForeColor = System.Drawing.Color.Transparent;
            this.ColDelete.DefaultCellStyle = deleteCellStyle;
            resources.ApplyResources(this.ColDelete, "ColDelete");
            this.ColDelete.Name = "ColDelete";
            this.ColDelete.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColDelete.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Integration
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.IntegrationGrid);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblDescription);
            this.Font = null;
            this.Name = "Integration";
            this.ToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            ((System.ComponentModel.ISupportInitialize)(this.IntegrationGrid)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Raised for cell edits made by the user or through the indexer, but not for the writes
        /// AddRow and Clear make with AddFlag set.
        /// </summary>
        public event CellValueChangedEventHandler CellValueChanged;
        public delegate void CellValueChangedEventHandler(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e);
        /// <summary>
        /// Raised for every content click, before the delete column is handled.
        /// </summary>
        public event CellContentClickEventHandler CellContentClick;
        public delegate void CellContentClickEventHandler(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e);
        
        private void IntegrationGrid_CellContentClick(Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Copying the delegate first means a handler removed between the null test and the
            // call cannot turn the call into a null call.
            CellContentClickEventHandler CellContentClickEvent = this.CellContentClick;
            if (CellContentClickEvent != null)
            {
                CellContentClickEvent(RuntimeHelpers.GetObjectValue(sender), e);
            }
            // Column 3 is the delete button column.
            if (e.ColumnIndex == 3)
            {
                // The last row is the grid's row for new entries and stays; with 3 rows, clicks on
                // rows 0 and 1 remove them, while a click on row 2 or a negative row index only
                // sets the tooltip. A removal then fires RowsRemoved, which may widen column 1.
                if (e.RowIndex < this.IntegrationGrid.RowCount - 1 & e.RowIndex >= 0)
                {
                    this.IntegrationGrid.Rows.RemoveAt(e.RowIndex);
                }
                else
                {
                    this.ToolTip.ToolTipTitle = "Info";
                    this.ToolTip.SetToolTip(this.IntegrationGrid, "You can't delete the last row");
                }
            }
        }
        /// <summary>
        /// Reads any cell as a string through Conversions.ToString; writes go straight into the
        /// cell and, since AddFlag is false then, reach the host as CellValueChanged.
        /// </summary>
        [IndexerName("CellItem")]
        public string this[int Col, int Row]
        {
            get
            {
                return Conversions.ToString(this.IntegrationGrid[Col, Row].Value);
            }
            set
            {
                this.IntegrationGrid[Col, Row].Value = value;
            }
        }
        public void SetIndex(int Index)
        {
            // The grid's EditingControl is a ComboBox only while a function cell is in edit mode;
            // cell [1, 0] serves only to reach the grid, so the combo being edited in any row is
            // changed. Changing SelectedIndex raises SelectedValueChanged, which lets
            // ComboBox_SelectedValueChanged refresh the labels.
            ComboBox control = (ComboBox)this.IntegrationGrid[1, 0].DataGridView.EditingControl;
            control.SelectedIndex = Index;
        }
        private RALRONEX.ConfigFileReader InstrumentConfig = null;
        public RALRONEX.ConfigFileReader ActiveInstrumentConfig
        {
            get { return InstrumentConfig; }
            set { InstrumentConfig = value; }
        }
        /// <summary>
        /// The setter ignores its value; the address always comes from the grid.
        /// </summary>
        public System.Drawing.Point CurrentCellAddress
        {
            get { return this.IntegrationGrid.CurrentCellAddress; }
            set { }
        }
        /// <summary>
        /// Counts the grid's row for new entries too; the setter ignores its value.
        /// </summary>
        public int RowCount
        {
            get { return this.IntegrationGrid.RowCount; }
            set { }
        }
        /// <summary>
        /// With more than one row, removes RowCount - 1 rows from the top, a count fixed before the
        /// loop, so only the last row stays; 4 rows give 3 removals at index 0. With one row, that
        /// row is blanked instead, with AddFlag set so the host sees no change events.
        /// </summary>
        public void Clear()
        {
            if (this.IntegrationGrid.RowCount > 1)
            {
                int num2 = this.IntegrationGrid.RowCount - 1;
                for (int i = 1; i <= num2; i++)
                {
                    this.IntegrationGrid.Rows.RemoveAt(0);
                }
            }
            else
            {
                this.AddFlag = true;
                this.IntegrationGrid[0, 0].Value = "0";
                this.IntegrationGrid[1, 0].Value = "";
                this.IntegrationGrid[2, 0].Value = "";
                this.AddFlag = false;
            }
        }
        public void AddRow()
        {
            this.index = 1;

            // AddFlag mutes CellValueChanged while the new row's cells are filled.
            this.AddFlag = true;
            // Rows.Add inserts above the grid's row for new entries, so the added row sits at
            // RowCount - 2; RowsAdded also fires here and styles the row at RowCount - 1.
            this.IntegrationGrid.Rows.Add();
            this.IntegrationGrid.Rows[this.IntegrationGrid.RowCount - 2].Cells[3].Value = "X";
            this.IntegrationGrid.Rows[this.IntegrationGrid.RowCount - 2].Cells[3].ToolTipText = "Delete";    
            this.IntegrationGrid.Rows[this.IntegrationGrid.RowCount - 2].Height = 20;
            // Once the rows no longer fit, the function column narrows to 149 pixels; with a
            // 120-pixel grid the limit is (120 - 20) / 20 = 5, so a sixth row sets it.
            if (this.IntegrationGrid.RowCount > ((this.IntegrationGrid.Height - 20) / 20.0))
            {
                this.IntegrationGrid.Columns[1].Width = 0x95;
            }
            this.AddFlag = false;
        }
        /// <summary>
        /// Commits the value of the cell being edited to the grid.
        /// </summary>
        public void EndEdit()
        {
 
                this.IntegrationGrid.EndEdit();
    
        }
        public void CancelSelection()
        {
            // Deselecting a cell takes it out of SelectedCells, so index 0 is cleared Count times,
            // with Count read once before the loop.
            int num2 = this.IntegrationGrid.SelectedCells.Count - 1;
            for (int i = 0; i <= num2; i++)
            {
                this.IntegrationGrid.SelectedCells[0].Selected = false;
            }
        }
        /// <summary>
        /// Attached to the combo editing control in IntegrationGrid_EditingControlShowing; the
        /// cases follow the order of FunctionColumn's items, so index 7, Filter Factor, maps to
        /// PeakParameterText, and no selection (-1) empties the description.
        /// </summary>
        private void ComboBox_SelectedValueChanged(object sender, System.EventArgs e)
        {
            ComboBox box = (ComboBox)sender;
            this.lblTitle.Text = box.Text;
            switch (box.SelectedIndex)
            {
                case 0:
                    this.lblDescription.Text = Conversions.ToString(this.GetResString("SlopeText"));
                    break;

                case 1:
                    this.lblDescription.Text = Conversions.ToString(this.GetResString("MaxBaslineText"));
                    break;

                case 2:
                    this.lblDescription.Text = Conversions.ToString(this.GetResString("SkimRatioText"));
                    break;

                case 3:
                    this.lblDescription.Text = Conversions.ToString(this.GetResString("ValleyText"));
                    break;

                case 4:
                    this.lblDescription.Text = Conversions.ToString(this.GetResString("HorizontalText"));
                    break;

                case 5:
                    this.lblDescription.Text = Conversions.ToString(this.GetResString("IntegrateText"));
                    break;

                case 6:
                    this.lblDescription.Text = Conversions.ToString(this.GetResString("NegativePeakText"));
                    break;

                case 7:
                    this.lblDescription.Text = Conversions.ToString(this.GetResString("PeakParameterText"));
                    break;

                default:
                    this.lblDescription.Text = "";
                    break;
            }
        }

        /// <summary>
        /// tp is the tooltip used by ShowToolTipText, kept apart from the ToolTip built in
        /// InitializeComponent.
        /// </summary>
        public Integration()
        {
            this.Load +=new EventHandler(Integration_Load);
            this.Paint += new PaintEventHandler(Integration_Paint);
            tp = new ToolTip();	
            this.InitializeComponent();
        }

        private void Integration_Load(System.Object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Looks up ID in the resource set named after the control's namespace plus ".strings" in
        /// its own assembly, using the current UI culture, with a new ResourceManager made on each
        /// call.
        /// </summary>
        private object GetResString(string ID)
        {
            object GetResString;
            System.Globalization.CultureInfo culture = new CultureInfo("de-DE", false);
            this.rm = new System.Resources.ResourceManager(this.GetType().Namespace + ".strings", this.GetType().Assembly);
            
                GetResString = rm.GetString(ID);     
            
            return GetResString;
        }
    
        /// <summary>
        /// Only entering a value cell (column 2) updates the labels: the title shows that row's
        /// function, and the description is picked by an exact, case-sensitive match on its name
        /// with the same keys as ComboBox_SelectedValueChanged. An empty or unknown function clears
        /// the description.
        /// </summary>
        private void IntegrationGrid_CellEnter(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            switch (e.ColumnIndex)
            {
                case 2:
                    {
                        this.lblTitle.Text = Conversions.ToString(this.IntegrationGrid[1, e.RowIndex].Value);

                        object left = this.IntegrationGrid[1, e.RowIndex].Value;
                        if (ObjectType.ObjTst(left, "Slope Sensitivity", false) == 0)
                        {
                            this.lblDescription.Text = Conversions.ToString(this.GetResString("SlopeText"));
                        }
                        else if (ObjectType.ObjTst(left, "Max Baseline Level", false) == 0)
                        {
                            this.lblDescription.Text = Conversions.ToString(this.GetResString("MaxBaslineText"));
                        }
                        else if (ObjectType.ObjTst(left, "Skim Ratio", false) == 0)
                        {
                            this.lblDescription.Text = Conversions.ToString(this.GetResString("SkimRatioText"));
                        }
                        else if (ObjectType.ObjTst(left, "Valley Valley", false) == 0)
                        {
                            this.lblDescription.Text = Conversions.ToString(this.GetResString("ValleyText"));
                        }
                        else if (ObjectType.ObjTst(left, "Horizontal", false) == 0)
                        {
                            this.lblDescription.Text = Conversions.ToString(this.GetResString("HorizontalText"));
                        }
                        else if (ObjectType.ObjTst(left, "Integrate Inhibit", false) == 0)
                        {
                            this.lblDescription.Text = Conversions.ToString(this.GetResString("IntegrateText"));
                        }
                        else if (ObjectType.ObjTst(left, "Negative Peak", false) == 0)
                        {
                            this.lblDescription.Text = Conversions.ToString(this.GetResString("NegativePeakText"));
                        }
                        else if (ObjectType.ObjTst(left, "Filter Factor", false) == 0)
                        {
                            this.lblDescription.Text = Conversions.ToString(this.GetResString("PeakParameterText"));
                        }
                        else
                        {
                            this.lblDescription.Text = "";
                        }
                        break;
                    }
            }
        }


        /// <summary>
        /// Only function cells get the handler; the cast holds because column 1 is a combo column,
        /// whose editing control is a ComboBox.
        /// </summary>
        private void IntegrationGrid_EditingControlShowing(System.Object sender, System.Windows.Forms.DataGridViewEditingControlShowingEventArgs e)
        {
            if (this.IntegrationGrid.CurrentCell.ColumnIndex == 1)
            {
                ComboBox comboBox = (ComboBox)e.Control;
                comboBox.SelectedValueChanged += new EventHandler(ComboBox_SelectedValueChanged);
               
            }
        }


        /// <summary>
        /// Fires for the grid's row for new entries as well as for AddRow, and always styles the
        /// last row: it sets the delete caption and tooltip, fixes the height at 20, then narrows
        /// column 1 with the same fit test as AddRow.
        /// </summary>
        private void IntegrationGrid_RowsAdded(System.Object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
        {
            this.IntegrationGrid.Rows[this.IntegrationGrid.RowCount - 1].Cells[3].Value = "X";
            this.IntegrationGrid.Rows[this.IntegrationGrid.RowCount - 1].Cells[3].ToolTipText = "Delete";   
            this.IntegrationGrid.Rows[this.IntegrationGrid.RowCount - 1].Height = 20;
            if (this.IntegrationGrid.RowCount > ((this.IntegrationGrid.Height - 20) / 20.0))
            {
                this.IntegrationGrid.Columns[1].Width = 0x95;
            }
        }
        /// <summary>
        /// Reverses the width test in RowsAdded: once the rows fit within (Height - 20) / 20,
        /// column 1 goes back to 165 pixels and the grid is redrawn.
        /// </summary>
        private void IntegrationGrid_RowsRemoved(System.Object sender, System.Windows.Forms.DataGridViewRowsRemovedEventArgs e)
        {
            if (this.IntegrationGrid.RowCount <= ((this.IntegrationGrid.Height - 20) / 20.0))
            {
                this.IntegrationGrid.Columns[1].Width = 0xa5;
                this.IntegrationGrid.Refresh();
            }
        }
        /// <summary>
        /// The host sees only edits made while AddFlag is false.
        /// </summary>
        private void IntegrationGrid_CellValueChanged(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (!this.AddFlag)
            {
                CellValueChangedEventHandler CellValueChangedEvent = this.CellValueChanged;
                if (CellValueChangedEvent != null)
                {
                    CellValueChangedEvent(RuntimeHelpers.GetObjectValue(sender), e);
                }
            }
        }
        /// <summary>
        /// Redraws the grid every time the control itself paints.
        /// </summary>
        private void Integration_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            this.IntegrationGrid.Refresh();
        }

        ToolTip tp;
        /// <summary>
        /// Shows the full description next to the label on hover; setting AutomaticDelay also
        /// resets tp's other delays from that value.
        /// </summary>
        private void ShowToolTipText(Object sender, System.EventArgs e)
        {
            tp.AutomaticDelay = 5000;
            tp.Show(lblDescription.Text, lblDescription);
        }
    }
}
