/*
 * Lists the used lines of a method's sample table as a printable grid. LoadGridData first stores
 * its inputs through the base class, so Reload can replay them. It then rebuilds the columns,
 * counts the used lines to size the rows, and writes each used line into consecutive rows by value
 * index.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using SolbeVo.Method;
using RALRONEX;

namespace QuasaLix
{
	/// <summary>
	/// Zusammenfassung für SampleTableGrid.
	/// </summary>
	public class SampleTableGrid : MethodGrid
	{				
		/// <summary>
		/// True only after a load that found at least one used line.
		/// </summary>
		private bool _bPrintable;

		public SampleTableGrid() : base()
		{
			_ColumnSet = GetBaseColumns();
			
			_ItemFont = new Font("Arial",8);
			_bPrintable = false;

		}

		public override bool Printable
		{
			get{return _bPrintable;}
		}

		public override DataColumn[] GetBaseColumns()
		{
			DataColumn[] Columns =
				{ 
					new DataColumn(GetResourceString("SampleTableColumnVial"),10,0,"N0"),
					new DataColumn(GetResourceString("SampleTableColumnSampleID"),40,1),
					new DataColumn(GetResourceString("SampleTableColumnFactor"),15,2),
					new DataColumn(GetResourceString("SampleTableColumnWeight"),15,3),
					new DataColumn(GetResourceString("SampleTableColumnIndStd"),15,4),	
					new DataColumn(GetResourceString("SampleTableColumnConcLevel"),10,5),
					new DataColumn(GetResourceString("SampleTableColumnInfo"),40,6),
					};

			return Columns;
		}

		public override  void LoadGridData(MethodContainer m, ConfigFileReader cfg, int nChannel)
		{
			int i,row;

			base.LoadGridData(m,cfg,nChannel);

			// With no method, the inputs are still stored, but the grid keeps its previous
			// contents.
			if(m==null) return;

			// Load columns
			Reset();
			for(int n=0;n<_ColumnSet.Length;n++)
			{
				AddColumn(_ColumnSet[n].Text,_ColumnSet[n].Width,_ColumnSet[n].nValueIndex);
			}

			// Count rows
			i=0;
			// Counted first because AddRow takes the number of rows to add.
			for(int n=0;n<m.SampleTable.Count;n++)
			{
				if(m.SampleTable[n].IsLineUsed)
					i++;
			}
			// Add Rows
			AddRow(i);
			if(i != 0)
			{
				_bPrintable=true;
			}
			else
			{
				_bPrintable=false;
			}

			row = 0;
			for(int n =0;n<m.SampleTable.Count;n++)
			{
				if(m.SampleTable[n].IsLineUsed)
				{
					for(int j =0;j<_ColumnSet.Length;j++)
					{
						switch(_ColumnSet[j].nValueIndex)
						{
							case 0:
								SetCell(j,row,m.SampleTable[n].Vial_Injection.ToString(_ColumnSet[j].Format));
								break;
							case 1:
								SetCell(j,row,m.SampleTable[n].SampleID.ToString());
								break;
							case 2:
								SetCell(j,row,m.SampleTable[n].Factor.ToString(_ColumnSet[j].Format));
								break;
							case 3:
								SetCell(j,row,m.SampleTable[n].Weight.ToString(_ColumnSet[j].Format));
								break;
							case 4:
								SetCell(j,row,m.SampleTable[n].intStd.ToString(_ColumnSet[j].Format));
								break;
							case 5:
								// The stored level is shown plus one, so level 0 appears as 1.
								SetCell(j,row,(m.SampleTable[n].Level+1).ToString(_ColumnSet[j].Format));
								break;
							case 6:
								SetCell(j,row,m.SampleTable[n].Info);
								break;
						}
					}

					row++;
				}
			}

			CalcultateReportSize();
		}
	}
}
