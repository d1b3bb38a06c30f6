using System;
using System.Xml;
using System.Globalization;

namespace SolbeVo.SummaryCalculation
{
	/// <summary>
	/// Matrix of peak values: one row per run file plus the statistic rows, one column per peak
	/// name. Every row always holds exactly one cell per column, which SynchronizeCells restores
	/// after each change.
	/// </summary>
	public class SummaryTable
	{
		private System.Collections.Generic.List<SummaryTableRow> _Rows;
		private System.Collections.Generic.List<SummaryTableColumn> _Columns;

		public SummaryTable()
		{
			_Rows = new System.Collections.Generic.List<SummaryTableRow>(12);
			_Columns = new System.Collections.Generic.List<SummaryTableColumn>(4);
			
			// These four rows must stay last; InsertFile puts file rows before the final three,
			// which keeps Average at index 0 ahead of them, so files land between Average and the
			// rest.
			_Rows.Add(new SummaryTableRow(null, ValueIdentifier.Average));
			_Rows.Add(new SummaryTableRow(null, ValueIdentifier.StdDeviation));
			_Rows.Add(new SummaryTableRow(null, ValueIdentifier.StdDeviationPercent));
			_Rows.Add(new SummaryTableRow(null, ValueIdentifier.SelfAverage));
			
			SynchronizeCells();
		}

		/// <summary>
		/// Only the first row with the identifier is updated; nothing happens if no row has it.
		/// nPeakIndex must be a valid column index.
		/// </summary>
		public void UpdateSpecificValue(ValueIdentifier vi, double value, int nPeakIndex)
		{
			for (int n = 0; n < _Rows.Count; n++)
			{
				if (_Rows[n].Identifier == vi)
				{
					_Rows[n].Cells[nPeakIndex].Value = value;
					break;
				}
			}
		}

		/// <summary>
		/// Returns NaN when no row carries the identifier, which the self aberration step checks
		/// for.
		/// </summary>
		public double GetSpecificValue(ValueIdentifier vi, int nPeakIndex)
		{
			for (int n = 0; n < _Rows.Count; n++)
			{
				if (_Rows[n].Identifier == vi)
				{
					return _Rows[n].Cells[nPeakIndex].Value;
				}
			}
			return double.NaN;
		}

		public void AddPeak(string PeakName)
		{
			_Columns.Add(new SummaryTableColumn(PeakName));
			SynchronizeCells();
		}

		/// <summary>
		/// The peak name comparison ignores case, so "Caffeine" and "CAFFEINE" share one column.
		/// </summary>
		public bool ContainsPeak(string PeakName)
		{
			for (int n = 0; n < _Columns.Count; n++)
			{
				if (_Columns[n].PeakName.ToUpperInvariant() == PeakName.ToUpperInvariant())
				{
					return true;
				}
			}
			return false;
		}

		public int GetPeakIndex(string PeakName)
		{
			for (int n = 0; n < _Columns.Count; n++)
			{
				if (_Columns[n].PeakName.ToUpperInvariant() == PeakName.ToUpperInvariant())
				{
					return n;
				}
			}
			return -1;
		}

		/// <summary>
		/// Appends after the statistic rows, unlike InsertFile, so the row ends up behind
		/// SelfAverage.
		/// </summary>
		public void AddFile(string FileName, ValueIdentifier vi)
		{
            _Rows.Add(new SummaryTableRow(FileName, vi));
			SynchronizeCells();
		}

		/// <summary>
		/// adds a file row to the current summary table (FileRow = 1)
		/// </summary>
		/// <param name="FileName"> the file name to be added </param>
		/// <returns> the index of the inserted row (important for caller)
		/// </returns>
		public int InsertFile(string FileName)
		{
			// With the four default rows, Count - 3 is 1, so the first file goes just after
			// Average; each later file goes after the previous one. This needs at least three rows
			// already present.
			int nInsertIndex = _Rows.Count - 3;

			//statistical datas are arranged at the end of this collection (system generated file datas
			//e.g. average, stddev ...)
			_Rows.Insert(nInsertIndex, new SummaryTableRow(FileName, ValueIdentifier.FileValue));
			SynchronizeCells();
			return nInsertIndex;
		}

		/// <summary>
		/// Same position rule as InsertFile(string), with a caller-chosen row type.
		/// </summary>
		public int InsertFile(string FileName, ValueIdentifier vi)
		{
			int nInsertIndex = _Rows.Count - 3;
			_Rows.Insert(nInsertIndex,new SummaryTableRow(FileName,vi));
			SynchronizeCells();
			return nInsertIndex;
		}

		public SummaryTableCell Access(int nRow, int nColumn)
		{
			// Row and column are not checked; out-of-range indexes throw.
			return _Rows[nRow].Cells[nColumn] as SummaryTableCell;
		}

		public int RowCount
		{
			get{return _Rows.Count;}
		}

		public int ColumnCount
		{
			get{return _Columns.Count;}
		}

		public System.Collections.Generic.List<SummaryTableColumn> Columns
		{
			get{return _Columns;}
		}

		public System.Collections.Generic.List<SummaryTableRow> Rows
		{
			get{return _Rows;}
		}

		/// <summary>
		/// this function loads a summary calculation matrix of a header inside
		/// a specific xml node
		/// </summary>
		/// <param name="root">the node of the headers</param>
		public void Load(XmlNode root)
		{
			//simple datatypes
			int nIndex,nIndex2;
			//collection types
			XmlNodeList pCellNodesRoot, pColumnNodes, pRowNodes, pCellNodes;
			//standard language type
			CultureInfo ci = new CultureInfo("en-US");

			//create new columns and rows
			_Rows		= new System.Collections.Generic.List<SummaryTableRow>();
			// Loading replaces the whole table, including the four default rows from the
			// constructor; rows come only from the XML.
			_Columns	= new System.Collections.Generic.List<SummaryTableColumn>();

			//loop into the sc node (hopefully we call this function with the correct node parameter)
			XmlNode pSC = root.SelectSingleNode("sc");

			// With no "sc" node the table is left with no rows and no columns.
			if(pSC != null)
			{
				//column attributes ?
				XmlNode pColumnLabels = pSC.SelectSingleNode("cdl");

				if(pColumnLabels != null)
				{
					//create columns
					pColumnNodes = pColumnLabels.SelectNodes("cd");

					// A "cd" node without a "pn" attribute throws a NullReferenceException.
					for(nIndex = 0;nIndex < pColumnNodes.Count;nIndex++)
					{
						//get the nessessary column datas
						String strPeakName		= pColumnNodes[nIndex].Attributes["pn"].InnerText;

						//add an new conlumn with the specific header properties
						_Columns.Add(new SummaryTableColumn(strPeakName));
						SynchronizeCells();
					}
				}

				//create rows
				XmlNode pRowLabels = pSC.SelectSingleNode("rdl");

				if(pRowLabels != null)
				{
					pRowNodes = pRowLabels.SelectNodes("rd");

					for(nIndex = 0;nIndex < pRowNodes.Count;nIndex++)
					{
						//get the nessessary row datas
						ValueIdentifier ValueType = (ValueIdentifier)Int32.Parse(pRowNodes[nIndex].Attributes["t"].InnerText);
						String strFileName	= pRowNodes[nIndex].Attributes["fn"].InnerText;
						
						//add an new row to the current table
						_Rows.Add(new SummaryTableRow(strFileName,ValueType));
						SynchronizeCells();
					}
				}

				//create cells regarding the created rows and columns
				SynchronizeCells();

				//create cells
				pCellNodesRoot = pSC.SelectNodes("r");

				// "r" nodes map to rows by position, so their order must match the "rdl" list;
				// extra "r" or "c" nodes beyond the declared rows or columns throw.
				for(nIndex = 0;nIndex < pCellNodesRoot.Count;nIndex++)
				{
					//row selfcalculation ?
					if(pCellNodesRoot[nIndex].Attributes["my"]!=null)
						_Rows[nIndex].IsMyRow = Boolean.Parse(pCellNodesRoot[nIndex].Attributes["my"].InnerText);
					else
						_Rows[nIndex].IsMyRow = false;

					pCellNodes = pCellNodesRoot[nIndex].SelectNodes("c");

					// create columns within current row 
					for (nIndex2 = 0;nIndex2 < pCellNodes.Count;nIndex2++)
					{
						// load cell value into the current cell
						_Rows[nIndex].Cells[nIndex2].Value = Double.Parse(pCellNodes[nIndex2].InnerText,ci);
					}
				}
			}
		}
		/// <summary>
		/// Writes the column labels, then the row labels, then one "r" per row with one "c" per
		/// column; Load depends on this order.
		/// </summary>
		public void Save(XmlDocument d, XmlNode root)
		{
			//xml simple types
			XmlElement element;
			int nRow, nCol;
			//xml defined types
			XmlElement Cell, root_node;
			//standard culture type
			CultureInfo ci = new CultureInfo("en-US");

			#region create standard columns and rows

			root_node = d.CreateElement("sc");
			root.AppendChild(root_node);
			
			XmlElement column_node = d.CreateElement("cdl");
			root_node.AppendChild(column_node);

			//column count
			for (nCol = 0;nCol < _Columns.Count; nCol++)
			{
				XmlElement column_data = d.CreateElement("cd");
				column_data.Attributes.Append(d.CreateAttribute("pn")).InnerText = _Columns[nCol].PeakName;
				column_node.AppendChild(column_data);
			}

			element = d.CreateElement("rdl");
			root_node.AppendChild(element);

			for (nRow = 0;nRow < _Rows.Count; nRow++)
			{
				XmlElement row_data = d.CreateElement("rd");
				row_data.Attributes.Append(d.CreateAttribute("fn")).InnerText = _Rows[nRow].FileName;
				// Only IsMyRow rows get "my"; Load treats a missing attribute as false.
				row_data.Attributes.Append(d.CreateAttribute("t")).InnerText = ((ushort)_Rows[nRow].Identifier).ToString();

				element.AppendChild(row_data);
			}

			#endregion

			#region create rows and cells
			for (nRow = 0;nRow < _Rows.Count; nRow++)
			{
				element = d.CreateElement("r");
				root_node.AppendChild(element);

				//row self calc
				if(_Rows[nRow].IsMyRow)
					element.Attributes.Append(d.CreateAttribute("my")).InnerText = "True";

				//read all cells regarding the current row
				for (nCol = 0;nCol < _Columns.Count; nCol++)
				{
					Cell = d.CreateElement("c");
					element.AppendChild(Cell);

					// en-US culture keeps "." as the decimal separator; NaN is written as "NaN",
					// which Load parses back.
					Cell.InnerText = Access(nRow,nCol).Value.ToString(ci);
				}
			}
			#endregion
		}

		/// <summary>
		/// syncronize the table cells with columns and rows
		/// </summary>
		private void SynchronizeCells()
		{
			//all rows need to know all cells
			for(int nRow = 0;nRow < _Rows.Count;nRow++)
			{
				//insert until the current row has the number of cells of specifc number of columns
				while(_Rows[nRow].Cells.Count < _Columns.Count)
					_Rows[nRow].Cells.Add(new SummaryTableCell());

				//delete until the current row has the number of cells of specifc number of columns
				while(_Rows[nRow].Cells.Count > _Columns.Count)
					_Rows[nRow].Cells.RemoveAt(_Rows[nRow].Cells.Count - 1);
			}
		}
	}
}
