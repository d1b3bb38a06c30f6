using System;
using System.Xml;
using System.IO;
using SolbeVo.Chromatogramm;
using SolbeVo.PeakDataControl;
using SolbeVo.Peak;

namespace SolbeVo.SummaryCalculation
{
	/// <summary>
	/// Holds one optional summary table per channel; index i stores channel i + 1, for channels 1
	/// to 8.
	/// </summary>
	public class SummaryTableControl
	{
		private SummaryTable[] _SummaryTables;

		public SummaryTableControl()
		{
			// Eight channel slots; an entry stays null until a file contributes to that channel.
			_SummaryTables = new SummaryTable[8];
		}
		/// <summary>
		/// 1.) Getting all linked-summary file names with result files
		/// ----------------------------------------------------------------
		/// RESULTS are needed
		/// 2.) Edit Table with calculated values
		/// ----------------------------------------------------------------
		/// VALUES have to be added/updated in/to the summary tables
		/// 3.) Edit File Rows - Add new File-Rows, take the values from the result entries
		/// ----------------------------------------------------------------
		/// FILES-ROW have to be presented in the table
		/// 4.) Edit Column Headers (Peak Name) - Add new Column from ResultEntries
		/// ----------------------------------------------------------------
		/// COLUMNS have to be presented in the table
		/// 5.) Calculate Standard Average, Standard Deviation, Standard Deviation% from
		///		  actual values (File Rows)
		/// ----------------------------------------------------------------
		/// VALUES have to be added/updated in/to the summary tables
		/// 6.) Calculate own Aberration as Percentage and save the tables to each file
		///	 ----------------------------------------------------------------
		/// VALUES have to be added/updated in/to the summary tables
		/// </summary>
		/// <param name="SummaryFiles">list of summary files</param>
		public static void CalculateSummary(System.Collections.Generic.List<string> SummaryFiles)
		{
			System.Collections.Generic.List<ResultEntry> list = null;
			SummaryTable[] tables;
			int nSummaryIndex;
			int nCS;
			int nFile; int nFile2;
			int nColumn, nRow;
			int nNextInsertedRow;
			PeakDataContainer p;
			SummaryTableControl SummaryControl = new SummaryTableControl();
			
			#region 1.) Collect all summary file links
			// foreach summary file
			for (nFile = 0; nFile < SummaryFiles.Count; nFile++)
			{
				//Find SCs on this file
				System.Collections.Generic.List<FileIOWrapped.cstar_history_entry_wr> historys;
				// History entries of kind 5 link this file to summary calculations; unAffiliation
				// gives the channel number, expected between 1 and 8.
				historys = FileIOWrapped.History(SummaryFiles[nFile], 5);
				// OK ?
				if (historys != null)
				{
					//create new file object
					p = new PeakDataContainer(SummaryFiles[nFile], null); 

					#region 2.) Edit Table with calculated values
					// foreach summary calculation
					for (nCS = 0; nCS < historys.Count; nCS++)
					{
						// Insert next row for current SC-File for peak values which
						// is provided by a chromatogram header link
						// tables observe corrent Ident number!
						nSummaryIndex = (int)historys[nCS].unAffiliation;

						// A channel number outside 1 to 8 would index outside the array and throw.
						tables = SummaryControl._SummaryTables;

						//create table object
						if(tables[nSummaryIndex - 1] == null)
							tables[nSummaryIndex - 1] = new SummaryTable();
						
						//insert a file to the table object
						nNextInsertedRow = tables[nSummaryIndex - 1].InsertFile(SummaryFiles[nFile]);
						
						//take the results for the specific channel assigned regarding this file and units
						if (p.LoadResults(ref list, nSummaryIndex) == 0)
						{
							// foreach fitting result, get ResultEntries, which are chronological sorted
							for (int n = 0; n < list.Count; n++)
							{
								// check if the a peak result already exists ?
								//but not empty
								if (list[n].Name != "")
								{
									//check if the column is already existend ?
									if(!tables[nSummaryIndex - 1].ContainsPeak(list[n].Name))
										//add peak by default into the table
										tables[nSummaryIndex - 1].AddPeak(list[n].Name);

									int nCurrentPeakIndex = tables[nSummaryIndex - 1].GetPeakIndex(list[n].Name);

									//add a result sum to the current row
									tables[nSummaryIndex - 1].Access(nNextInsertedRow,nCurrentPeakIndex).Value = list[n].Absolute;
								}
							}
						}
					}
					#endregion
				}
			}
			#endregion

			#region 5.) Calculate Standard Average, StandardDeviation,
			//			StandardDeviation % from actual values (File Rows)
			// foreach SC Table
			tables = SummaryControl._SummaryTables;
			// Statistics use only FileValue rows.
			for (nCS = 0; nCS < 8; nCS++)
			{
				if (tables[nCS] != null)
				{
                    //mean values of each column in specific table
					for (nColumn = 0; nColumn < tables[nCS].ColumnCount; nColumn++)
					{
                        int nCount = 0;
                        double dValAll = 0;
                        double dValSquare = 0;
                        //iterate rows of each table
						for (nRow = 0; nRow < tables[nCS].RowCount; nRow++)
						{
							// Fill Averaging Result-Calculation
                            if (tables[nCS].Rows[nRow].Identifier == ValueIdentifier.FileValue && !double.IsNaN(tables[nCS].Access(nRow, nColumn).Value))
                            {
                                nCount++;
                                dValAll = dValAll + tables[nCS].Access(nRow, nColumn).Value;
                                // Running sums of x and x squared allow a one-pass sample
                                // deviation: sqrt((Σx² − (Σx)²/n)/(n−1)). Example: values 2 and 4
                                // give sqrt((20 − 36/2)/1) ≈ 1.414.
                                dValSquare = Math.Pow(tables[nCS].Access(nRow,nColumn).Value, 2) + dValSquare;
                            }
                        }
                        // With no file rows n is 0 and the average is NaN; with one file n − 1 is
                        // 0 and the deviation is infinite or NaN.
                        double dN = nCount;
                        double dResula = dValAll / dN;
                        tables[nCS].UpdateSpecificValue(ValueIdentifier.Average, dResula, nColumn);

                        //stddev
                            double StdDev = Math.Pow((dValSquare - Math.Pow(dValAll, 2) * (1 / dN)) * (1d/(nCount -1)), 0.5);
                        tables[nCS].UpdateSpecificValue(ValueIdentifier.StdDeviation,StdDev, nColumn);

                        //stddev percent
							tables[nCS].UpdateSpecificValue(ValueIdentifier.StdDeviationPercent, StdDev * 100 / dResula, nColumn);
					}
				}
			}

			#endregion

			#region 6.) Calculate self aberration percentage

			// foreach file, foreach channel - has sc-table ?
			for (nFile2 = 0; nFile2 < SummaryFiles.Count; nFile2++)
			{
				// For each file the SelfAverage row is recomputed from that file's own value and
				// saved into that file, so every file gets its own copy of the tables.
				for (nCS = 0; nCS < 8; nCS++)
				{
					if(tables[nCS] != null)
					{
						// foreach Table-Column (each channel)
						for (nColumn = 0; nColumn < tables[nCS].ColumnCount; nColumn++)
						{
							double dVal = double.NaN;

							for (nRow = 0; nRow < tables[nCS].RowCount; nRow++)
							{
								// Take only File(Table)Values
								tables[nCS].Rows[nRow].IsMyRow = false;
								
								if(tables[nCS].Rows[nRow].FileName == SummaryFiles[nFile2])
								{
									dVal = tables[nCS].Access(nRow,nColumn).Value;
									tables[nCS].Rows[nRow].IsMyRow = true;
								}
							}
                            // self aberration
                            double value = tables[nCS].GetSpecificValue(ValueIdentifier.Average, nColumn);

                            if (!double.IsNaN(value) && !Double.IsNaN(dVal))
                            {
                                // Absolute deviation from the average in percent. Example: value
                                // 110 with average 100 gives |110·100/100 − 100| = 10.
                                dVal = Math.Abs((dVal * 100) / value - 100);
                            }

                            tables[nCS].UpdateSpecificValue(ValueIdentifier.SelfAverage, dVal, nColumn);
						}
					}
				}
				// Saving happens inside the file loop, after SelfAverage and IsMyRow are set for
				// that file.
				SummaryControl.Save(SummaryFiles[nFile2]);
			}
			#endregion

		}
		
		/// <summary>
		/// saves the current summary calculation to a special file
		/// </summary>
		/// <param name="FileName"> the fully filename (path + filter) settings
		/// </param>
		public void Save(string FileName)
		{
			int i;
			// create an empty xml document
			XmlDocument d = new XmlDocument();

			SummaryTable[] tables;

			XmlNode Runstart = d.CreateElement("sct");
			d.AppendChild(Runstart);

			i = 0;
			tables = this._SummaryTables;
			while(i<this._SummaryTables.Length)
			{
				XmlNode subNode;

				if(tables[i] != null)
				{
					subNode = d.CreateElement("sctc");
					// The "c" attribute holds the channel number (index + 1); Load subtracts 1.
					subNode.Attributes.Append(d.CreateAttribute("c")).InnerText = (i+1).ToString();
					Runstart.AppendChild(subNode);

					// save summary table values in current xml node
					_SummaryTables[i].Save(d,subNode);
				}
				i++;
			}

			MemoryStream ms_new = new MemoryStream();
			d.Save(ms_new);
			int returncode;
			
			// If NewCStarFile returns 2, nothing is written to the file.
			if((returncode = FileIOWrapped.NewCStarFile(FileName)) != 2)
			{
				//check, load existing file
				//is Cstar file
				FileIOWrapped.CheckCStarFile(FileName, FileAccess.ReadWrite);
					
				//replace or insert ?
				System.Collections.Generic.List<FileIOWrapped.cstar_history_entry_wr> scs;

				// Entry kind 17 holds the summary table XML; an existing first entry is replaced,
				// otherwise a new one is created.
				scs = FileIOWrapped.History(FileName, 17);

				byte[] arr = ms_new.ToArray();

				// shall the existing summary tables be replaced:
				if(scs.Count > 0)
				{
					if(FileIOWrapped.Replace(FileName, 17u, (int)scs[0].unPos, arr, (uint)arr.Length) == false)
						throw new System.Exception("Save failed");
				}
				else
				{
					//or save it as initial value
					if( FileIOWrapped.SaveCStarData(FileName, arr,
						17u, 0, "", "", 0) == false)
						throw new System.Exception("Save failed");
				}
			}
		}

		/// <summary>
		/// loads the specific file data to current instance of Summary Calculation
		/// </summary>
		/// <param name="FileName"> The file from which summary data shall be loaded
		/// </param>
		public void Load(string FileName)
		{
			int i;
			XmlNodeList nodes;
			int nClientSCIndex;
			XmlNode Runstart;
			XmlDocument d;
			System.Collections.Generic.List<FileIOWrapped.cstar_history_entry_wr> scs;
			MemoryStream ms;
			byte[] rawdata = null;
            
				//check, load file
				FileIOWrapped.CheckCStarFile(FileName, FileAccess.Read);
					
				//read summary calculation
				scs = FileIOWrapped.History(FileName, 17);

				// Only the first kind-17 entry is read.
				if(scs.Count == 0)
					throw new System.Exception("No Summary Calculation Available");

                int x = 0;
                ValueType y = null;

				if(FileIOWrapped.LoadCStarData(FileName, 17u, 
					(int)scs[0].unPos, ref rawdata, ref y, ref x) == false)					
					throw new System.Exception("Load Failed");

				d = new XmlDocument();

				ms = new MemoryStream(rawdata);
				d.Load(ms);

				// Channels missing from the XML stay null.
				_SummaryTables = new SummaryTable[8];

				Runstart = d.SelectSingleNode("sct");

				if(Runstart != null)
				{
					nodes = Runstart.SelectNodes("sctc");

					if(nodes != null)
					{
						i = 0;

						while(i<nodes.Count)
						{
							// A "c" value outside 1 to 8 throws an index error.
							nClientSCIndex = Int32.Parse(nodes[i].Attributes["c"].InnerText)-1;

							// create a new instance of summary calculation
							_SummaryTables[nClientSCIndex] = new SummaryTable();
							_SummaryTables[nClientSCIndex].Load(nodes[i]);
							
							i++;
						}
					}
				}

		}

		public SummaryTable[] SumaryTable
		{
			get
			{
				return _SummaryTables;
			}
			set
			{
				_SummaryTables = value;
			}
		}
	}
}
