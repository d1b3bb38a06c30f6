/*
 * Adds a column-picking tab to a report grid property dialog, where each column is a control that
 * moves between an "available" panel and a "used" panel. Each column control's move event is wired
 * to MoveElement, which transfers it to the other panel and switches its move buttons. The used
 * set should be assigned before the available set, because the available setter leaves out any
 * column whose ValueIndex is already in the used panel. Reading UsedColumnSet rebuilds the column
 * definitions from the used panel in display order.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
namespace QuasaLix
{
	public class MethodGridPropertie : ReportGridPropertie
	{
		#region Vars & Properties
		private FlowLayoutPanel AvaibleColumnsFLP;
		private FlowLayoutPanel UsedColumnsFLP;
		private GroupBox AvaibleColumns;
		private GroupBox UsedColumns;
		protected TabPage ColumnPage;

		/// <summary>
		/// Rebuilds only the available panel and leaves the used panel untouched; null entries are
		/// skipped. A non-null Text2 selects the extended control, which also carries the second
		/// name.
		/// </summary>
		public SaveableColumnGrid.DataColumn[] AvaibibleColumnSet
		{
			set
			{
				bool found = false;
				if(value == null) return;
				AvaibleColumnsFLP.Controls.Clear();
				for(int i = 0; i < value.Length; i ++)
				{
					found = false;
					for(int j = 0; j < UsedColumnsFLP.Controls.Count; j ++)
					{
						if(UsedColumnsFLP.Controls[j] is MethodColumnPropertie && value[i] != null &&
							(UsedColumnsFLP.Controls[j] as MethodColumnPropertie).ValueIndex == value[i].nValueIndex)
						{
							found = true;
						}
					}
					if(!found && value[i] != null)
					{
						MethodColumnPropertie methodColumn;
						if(value[i].Text2 != null)
						{
							methodColumn = new ExtenetDataColumnPropertie();
						}
						else
						{
							methodColumn = new MethodColumnPropertie();
						}
						try
						{
							methodColumn.ValueIndex = value[i].nValueIndex;
							methodColumn.ColumnName = value[i].Text;
							methodColumn.ColumnWidth = value[i].Width;
							// Format is split into its first character and the remainder, so "N2"
							// becomes type "N" and precision "2". An empty Format throws here; the
							// exception is swallowed and the control is still added with the
							// fields set before that point.
							methodColumn.FormatTyp = value[i].Format[0].ToString();
							methodColumn.Precision = value[i].Format.Remove(0, 1);
							if(methodColumn is ExtenetDataColumnPropertie)
							{
								(methodColumn as ExtenetDataColumnPropertie).ColumnName2 = value[i].Text2;
							}
						}
						catch(Exception e){}
						
						methodColumn.OnMoveMe += new MethodColumnPropertie.MoveDelegate(MoveElement);
						AvaibleColumnsFLP.Controls.Add(methodColumn);
					}
				}
			}
		}



		public SaveableColumnGrid.DataColumn[] UsedColumnSet
		{
			get
			{
				// The panel may hold controls that are not column controls, so a first pass counts
				// them to size the array exactly and a second pass fills it.
				int i = 0;
				for(int j = 0; j < UsedColumnsFLP.Controls.Count; j ++)
				{
					if(UsedColumnsFLP.Controls[j] is MethodColumnPropertie)
					{
						i ++;
					}
				}
				SaveableColumnGrid.DataColumn[] col = new SaveableColumnGrid.DataColumn[i];
				int k = 0;
				for(int j = 0; j < UsedColumnsFLP.Controls.Count; j ++)
				{
					if(UsedColumnsFLP.Controls[j] is MethodColumnPropertie)
					{
						col[k] = new SaveableColumnGrid.DataColumn(
							(UsedColumnsFLP.Controls[j] as MethodColumnPropertie).ColumnName,
							(UsedColumnsFLP.Controls[j] as MethodColumnPropertie).ColumnWidth,
							(UsedColumnsFLP.Controls[j] as MethodColumnPropertie).ValueIndex,
							(UsedColumnsFLP.Controls[j] as MethodColumnPropertie).FormatTyp+
							(UsedColumnsFLP.Controls[j] as MethodColumnPropertie).Precision,
							(UsedColumnsFLP.Controls[j] as MethodColumnPropertie).SumCalculation);
							if(UsedColumnsFLP.Controls[j] is ExtenetDataColumnPropertie)
							{
								col[k].Text2 = (UsedColumnsFLP.Controls[j] as ExtenetDataColumnPropertie).ColumnName2;
							}
						k ++;
					}
				}
				return col;
			}
			set
			{
				// Unlike the available setter, this copies the sum flags and puts each control
				// into used mode. The outer try skips an entry whose construction fails, such as a
				// null element.
				UsedColumnsFLP.Controls.Clear();
				for(int i = 0; i < value.Length; i ++)
				{
					try
					{
						MethodColumnPropertie methodColumn;
						if(value[i].Text2 != null)
						{
							methodColumn = new ExtenetDataColumnPropertie();
						}
						else
						{
							methodColumn = new MethodColumnPropertie();
						}
						try
						{
							methodColumn.ValueIndex = value[i].nValueIndex;
							methodColumn.ColumnName = value[i].Text;
							methodColumn.ColumnWidth = value[i].Width;
							methodColumn.FormatTyp = value[i].Format[0].ToString();
							methodColumn.Precision = value[i].Format.Remove(0, 1);
							methodColumn.SumCalculation = value[i].bUseSum;
							methodColumn.IsSumable = value[i].IsSumable;
							if(methodColumn is ExtenetDataColumnPropertie)
							{
								(methodColumn as ExtenetDataColumnPropertie).ColumnName2 = value[i].Text2;
							}
						}
						catch(Exception e){}
						methodColumn.OnMoveMe += new MethodColumnPropertie.MoveDelegate(MoveElement);
						methodColumn.SwitchMoveControls(true);
						UsedColumnsFLP.Controls.Add(methodColumn);
					}
					catch(Exception xe)
					{
					}
				}

			}
		}
		#endregion

		#region Constructor
		public MethodGridPropertie()
		{
			InitializeComponent();
		}
		#endregion

		#region methods

		/// <summary>
		/// Controls found in neither panel are ignored. The flag passed to SwitchMoveControls is
		/// true for the used panel and false for the available one.
		/// </summary>
		private void MoveElement(Control c)
		{
			if(AvaibleColumnsFLP.Controls.Contains(c))
			{
				AvaibleColumnsFLP.Controls.Remove(c);
				UsedColumnsFLP.Controls.Add(c);
				(c as MethodColumnPropertie).SwitchMoveControls(true);
			}
			else
			{
				if(UsedColumnsFLP.Controls.Contains(c))
				{
					UsedColumnsFLP.Controls.Remove(c);
					AvaibleColumnsFLP.Controls.Add(c);
					(c as MethodColumnPropertie).SwitchMoveControls(false);
				}
			}
		}
		#endregion
		#region Methods

		/// <summary>
		/// Builds the column tab from two group boxes that each hold one flow panel, and applies
		/// localized resources. Both header and item text are set to far alignment, with trimming
		/// by character.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MethodGridPropertie));
			System.Drawing.StringFormat stringFormat1 = new System.Drawing.StringFormat();
			System.Drawing.StringFormat stringFormat2 = new System.Drawing.StringFormat();
			this.ColumnPage = new System.Windows.Forms.TabPage();
			this.UsedColumns = new System.Windows.Forms.GroupBox();
			this.UsedColumnsFLP = new System.Windows.Forms.FlowLayoutPanel();
			this.AvaibleColumns = new System.Windows.Forms.GroupBox();
			this.AvaibleColumnsFLP = new System.Windows.Forms.FlowLayoutPanel();
			this.MainTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ItemHeaderHeightNUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ItemHeightNUD)).BeginInit();
			this.GeneralPage.SuspendLayout();
			this.ColumnPage.SuspendLayout();
			this.UsedColumns.SuspendLayout();
			this.AvaibleColumns.SuspendLayout();
			this.SuspendLayout();
			// 
			// MainTab
			// 
			this.MainTab.AccessibleDescription = null;
			this.MainTab.AccessibleName = null;
			resources.ApplyResources(this.MainTab, "MainTab");
			this.MainTab.BackgroundImage = null;
			this.MainTab.Controls.Add(this.ColumnPage);
			this.MainTab.Font = null;
			this.MainTab.Controls.SetChildIndex(this.GeneralPage, 0);
			this.MainTab.Controls.SetChildIndex(this.ColumnPage, 0);
			// 
			// ItemHeaderSizeUnitLBL
			// 
			this.ItemHeaderSizeUnitLBL.AccessibleDescription = null;
			this.ItemHeaderSizeUnitLBL.AccessibleName = null;
			resources.ApplyResources(this.ItemHeaderSizeUnitLBL, "ItemHeaderSizeUnitLBL");
			this.ItemHeaderSizeUnitLBL.Font = null;
			// 
			// ItemHeaderHeightNUD
			// 
			this.ItemHeaderHeightNUD.AccessibleDescription = null;
			this.ItemHeaderHeightNUD.AccessibleName = null;
			resources.ApplyResources(this.ItemHeaderHeightNUD, "ItemHeaderHeightNUD");
			this.ItemHeaderHeightNUD.Font = null;
			// 
			// ItemHeaderHeightLBL
			// 
			this.ItemHeaderHeightLBL.AccessibleDescription = null;
			this.ItemHeaderHeightLBL.AccessibleName = null;
			resources.ApplyResources(this.ItemHeaderHeightLBL, "ItemHeaderHeightLBL");
			this.ItemHeaderHeightLBL.Font = null;
			// 
			// ItemHeightUnitLBL
			// 
			this.ItemHeightUnitLBL.AccessibleDescription = null;
			this.ItemHeightUnitLBL.AccessibleName = null;
			resources.ApplyResources(this.ItemHeightUnitLBL, "ItemHeightUnitLBL");
			this.ItemHeightUnitLBL.Font = null;
			// 
			// ItemHeightNUD
			// 
			this.ItemHeightNUD.AccessibleDescription = null;
			this.ItemHeightNUD.AccessibleName = null;
			resources.ApplyResources(this.ItemHeightNUD, "ItemHeightNUD");
			this.ItemHeightNUD.Font = null;
			// 
			// ItemHeighLBL
			// 
			this.ItemHeighLBL.AccessibleDescription = null;
			this.ItemHeighLBL.AccessibleName = null;
			resources.ApplyResources(this.ItemHeighLBL, "ItemHeighLBL");
			this.ItemHeighLBL.Font = null;
			// 
			// ShowHLinesCB
			// 
			this.ShowHLinesCB.AccessibleDescription = null;
			this.ShowHLinesCB.AccessibleName = null;
			resources.ApplyResources(this.ShowHLinesCB, "ShowHLinesCB");
			this.ShowHLinesCB.BackgroundImage = null;
			this.ShowHLinesCB.Font = null;
			// 
			// ShowVLinesCB
			// 
			this.ShowVLinesCB.AccessibleDescription = null;
			this.ShowVLinesCB.AccessibleName = null;
			resources.ApplyResources(this.ShowVLinesCB, "ShowVLinesCB");
			this.ShowVLinesCB.BackgroundImage = null;
			this.ShowVLinesCB.Font = null;
			// 
			// OKButt
			// 
			this.OKButt.AccessibleDescription = null;
			this.OKButt.AccessibleName = null;
			resources.ApplyResources(this.OKButt, "OKButt");
			this.OKButt.BackgroundImage = null;
			this.OKButt.Font = null;
			// 
			// CancelButt
			// 
			this.CancelButt.AccessibleDescription = null;
			this.CancelButt.AccessibleName = null;
			resources.ApplyResources(this.CancelButt, "CancelButt");
			this.CancelButt.BackgroundImage = null;
			this.CancelButt.Font = null;
			// 
			// GeneralPage
			// 
			this.GeneralPage.AccessibleDescription = null;
			this.GeneralPage.AccessibleName = null;
			resources.ApplyResources(this.GeneralPage, "GeneralPage");
			this.GeneralPage.BackgroundImage = null;
			this.GeneralPage.Font = null;
			// 
			// ColumnPage
			// 
			this.ColumnPage.AccessibleDescription = null;
			this.ColumnPage.AccessibleName = null;
			resources.ApplyResources(this.ColumnPage, "ColumnPage");
			this.ColumnPage.BackgroundImage = null;
			this.ColumnPage.Controls.Add(this.UsedColumns);
			this.ColumnPage.Controls.Add(this.AvaibleColumns);
			this.ColumnPage.Font = null;
			this.ColumnPage.Name = "ColumnPage";
			this.ColumnPage.UseVisualStyleBackColor = true;
			// 
			// UsedColumns
			// 
			this.UsedColumns.AccessibleDescription = null;
			this.UsedColumns.AccessibleName = null;
			resources.ApplyResources(this.UsedColumns, "UsedColumns");
			this.UsedColumns.BackgroundImage = null;
			this.UsedColumns.Controls.Add(this.UsedColumnsFLP);
			this.UsedColumns.Font = null;
			this.UsedColumns.Name = "UsedColumns";
			this.UsedColumns.TabStop = false;
			// 
			// UsedColumnsFLP
			// 
			this.UsedColumnsFLP.AccessibleDescription = null;
			this.UsedColumnsFLP.AccessibleName = null;
			resources.ApplyResources(this.UsedColumnsFLP, "UsedColumnsFLP");
			this.UsedColumnsFLP.BackgroundImage = null;
			this.UsedColumnsFLP.Font = null;
			this.UsedColumnsFLP.Name = "UsedColumnsFLP";
			// 
			// AvaibleColumns
			// 
			this.AvaibleColumns.AccessibleDescription = null;
			this.AvaibleColumns.AccessibleName = null;
			resources.ApplyResources(this.AvaibleColumns, "AvaibleColumns");
			this.AvaibleColumns.BackgroundImage = null;
			this.AvaibleColumns.Controls.Add(this.AvaibleColumnsFLP);
			this.AvaibleColumns.Font = null;
			this.AvaibleColumns.Name = "AvaibleColumns";
			this.AvaibleColumns.TabStop = false;
			// 
			// AvaibleColumnsFLP
			// 
			this.AvaibleColumnsFLP.AccessibleDescription = null;
			this.AvaibleColumnsFLP.AccessibleName = null;
			resources.ApplyResources(this.AvaibleColumnsFLP, "AvaibleColumnsFLP");
			this.AvaibleColumnsFLP.BackgroundImage = null;
			this.AvaibleColumnsFLP.Font = null;
			this.AvaibleColumnsFLP.Name = "AvaibleColumnsFLP";
			// 
			// MethodGridPropertie
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.Font = null;
			stringFormat1.Alignment = System.Drawing.StringAlignment.Far;
			stringFormat1.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
			stringFormat1.LineAlignment = System.Drawing.StringAlignment.Far;
			stringFormat1.Trimming = System.Drawing.StringTrimming.Character;
			this.HeaderFormat = stringFormat1;
			this.Icon = null;
			stringFormat2.Alignment = System.Drawing.StringAlignment.Far;
			stringFormat2.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
			stringFormat2.LineAlignment = System.Drawing.StringAlignment.Far;
			stringFormat2.Trimming = System.Drawing.StringTrimming.Character;
			this.ItemFormat = stringFormat2;
			this.Name = "MethodGridPropertie";
			this.MainTab.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ItemHeaderHeightNUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ItemHeightNUD)).EndInit();
			this.GeneralPage.ResumeLayout(false);
			this.GeneralPage.PerformLayout();
			this.ColumnPage.ResumeLayout(false);
			this.UsedColumns.ResumeLayout(false);
			this.AvaibleColumns.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
