using System;
using System.Windows.Forms;
using System.Resources;
using SolbeVo;
using SolbeVo.IO;
using SolbeVo.Method;
using RALRONEX;

namespace QuasaLix{
	/// <summary>
	/// Report grid with one row per timed LC procedure step: time, action name and a parameter text
	/// that depends on the function type.
	/// </summary>
	public class LCProcedureGrid : MethodGrid{
		#region Privates 
		private bool _bPrintable;
		#endregion
		#region Construction/Destruction
		/// <summary>
		/// Erstellt eine neue LCProcedureGrid. Dieser Constructor definiert den Inhalt der GRID wie folgt:
		/// 1. Spalte: Zeit
		/// 2. Spalte: LCFunktion
		/// 3. Spalte: LCParameter
		/// </summary>
		public LCProcedureGrid(){
			_ColumnSet = GetBaseColumns();
			_bPrintable = false;
		}
		#endregion

		#region Properties
		public override bool Printable{
			get{return _bPrintable;}
		}
		#endregion

		#region Methods
		
		#region Get Standard Columns
		/// <summary>
		/// Löst ein Array von DataColumn für die aktuelle Grid aus
		/// </summary>
		/// <returns>Die ausgelösten DataColumn: Zeit, Funktion, Parameter</returns>
		public override SaveableColumnGrid.DataColumn[] GetBaseColumns(){
			SaveableColumnGrid.DataColumn[] cDefCol = new SaveableColumnGrid.DataColumn[3];
			//-------------------------------------------------Columns:
			//Time
			cDefCol[0] = new SaveableColumnGrid.DataColumn(GetResourceString("LCProcedureColumnTime"),15, 0);
			//LCFunction
			cDefCol[1] = new SaveableColumnGrid.DataColumn(GetResourceString("LCProcedureColumnFunction"),40, 1);
			//LCParameter
			cDefCol[2] = new SaveableColumnGrid.DataColumn(GetResourceString("LCProcedureColumnParameter"),100, 2);
			//-------------------------------------------------END/Columns:
			return cDefCol;
		}
		#endregion

		#region Inherited Schnittstelle

		#region Interface ReportGrid
		/// <summary>
		/// Läd die Grid mit Daten aus dem MethodObjekt.
		/// </summary>
		/// <param name="m">MethodContainerObjekt mit den Methoden daten.</param>
		/// <param name="cfg">Konfigurationsobjekt, wird für Erweiterungen benötigt.</param>
		/// <param name="nChannel">Kanalnr. gibt an welcher Kanal Primärkanal ist.</param>
		public override void LoadGridData(SolbeVo.Method.MethodContainer m, RALRONEX.ConfigFileReader cfg, int nChannel){
			base.LoadGridData (m, cfg, nChannel);

			if(m == null) return;

			// Reset runs only after the null check, so a null method container leaves the earlier
			// grid contents in place.
			Reset();

			//Grid-Basis erstellen
			for(int i=0; i<_ColumnSet.Length; ++i){ //Für alle Spalten
				AddColumn(_ColumnSet[i].Text, _ColumnSet[i].Width, _ColumnSet[i].nValueIndex);//Die Standardattribute in die Spalte übertragen.
			}
			// One row per procedure step. An empty procedure list gives a grid with headers only
			// and marks the report as not printable.
			AddRow(m.LCPrud.Count); //Eine Zeile je LCProcedure
			if(m.LCPrud.Count != 0) _bPrintable = true; //Druckbar!
			else _bPrintable = false; //Nicht druckbar!
			for(int i=0; i<m.LCPrud.Count; ++i){ //Alle LCProcedures werden Durchlaufen
				for(int j=0; j< _ColumnSet.Length; ++j){ //Alle Spalten werden Durchlaufen
					try{
						// Cells are picked by the column's nValueIndex, not its position j, so a
						// reordered column set still fills the right content.
						int nColumnIndex = _ColumnSet[j].nValueIndex;
						switch (nColumnIndex){
							case 0: // -->Zeit
								SetCell(j,i, m.LCPrud[i].Time.ToString(_ColumnSet[j].Format)); //Zeit
								break;
							case 1: // -->Funktion
								switch(m.LCPrud[i].FunctionType){
									case 0:
										SetCell(j,i, GetResourceString("LCFuncNothing"));//keine Aktion
										break;
									case 1:
										SetCell(j,i, GetResourceString("LCFuncPumpStop"));//Pumpe aus
										break;
									case 2:
										SetCell(j,i, GetResourceString("LCFuncPumpSolvents"));//Lösungsmittel
										break;
									case 3:
										SetCell(j,i, GetResourceString("LCFuncPumpValue"));//Flussrate
										break;
									case 4:
										SetCell(j,i, GetResourceString("LCFuncMin"));//Min
										break;
									case 5:
										SetCell(j,i, GetResourceString("LCFuncMax"));//Max
										break;
									case 6:
										SetCell(j,i, GetResourceString("LCFuncDetectorRange"));
										break;
									case 7:
										SetCell(j,i, GetResourceString("LCFuncDetectorWave"));
										break;
									case 8:
										SetCell(j,i, GetResourceString("LCFuncDetectorZero"));//Detektor auf 0
										break;
									case 9:
										SetCell(j,i, GetResourceString("LCFuncEvent"));//Event
										break;
									case 10:
										SetCell(j,i, GetResourceString("LCFuncValvePosition"));//Position
										break;
									case 11:
										SetCell(j,i, GetResourceString("LCFuncValveNextPosition"));//Next Position
										break;
									// Types above 11 are named by the first configured extension
									// with the same FunctionTyp. With no config, no extension list
									// or no match, the unknown text is shown.
									default:
										bool bFound = false;
										if(cfg != null && cfg.GetLCExtension() != null){ //Sind Erweiterung vorhanden
											for(int k=0; k<cfg.GetLCExtension().LCExtension.Count; ++k){ //Alle Durchlaufen
												if(cfg.GetLCExtension().LCExtension[k].FunctionTyp == m.LCPrud[i].FunctionType){ //Passende Funktion in der Erweiterung gefunden
													SetCell(j,i, cfg.GetLCExtension().LCExtension[k].FunctionName); //Name der Eigenen EReignisart
													bFound = true;
													break;
												}
											}
										}
										if(!bFound){ //Nichts gefunden
											SetCell(j,i, GetResourceString("LCFuncUnkown")); //Unbekannt
										}
										break;
								}
								break; 
							case 2: // -->Parameter
								// Pump stop (1) and detector zero (8) take no parameter and get an
								// empty cell. Types 0 and 3 to 7, 10 and 11 fall through to the
								// extension lookup below and, without a match, show Value[0] in
								// the column format.
								if(m.LCPrud[i].FunctionType == 1 || m.LCPrud[i].FunctionType == 8){
									SetCell(j, i, "");				//keine Parameter bzw. unwichtig
								}
								else if(m.LCPrud[i].FunctionType == 2){	//Lösungsmittel -->A:   B:   C:   D:
									// The four values are printed as they are, for example 60, 30,
									// 10 and 0 give "A: 60%   B: 30%   C: 10%   D: 0%". They are
									// not checked to add up to 100 and need at least four entries.
									SetCell(j, i, "A: " + m.LCPrud[i].Value[0] + "%   B: " + m.LCPrud[i].Value[1] + "%   C: " + m.LCPrud[i].Value[2] + "%   D: " + m.LCPrud[i].Value[3] + "%");
								}
								else if(m.LCPrud[i].FunctionType == 9){	//Event -->eventnr.   on/off/impulse
									// Event numbers are stored zero-based and shown one-based, so
									// a stored 0 prints as event 1.
									string sValue = GetResourceString("LCFuncEventEvent") + ": " + ((int)m.LCPrud[i].Value[0] + 1);
									sValue += "   " + GetResourceString("LCFuncEventState") + ": ";
									if(m.LCPrud[i].Value[1] == 0)       sValue += GetResourceString("LCFuncEventStateOn");
									else if(m.LCPrud[i].Value[1] == 1)  sValue += GetResourceString("LCFuncEventStateOff");
									else if(m.LCPrud[i].Value[1] == 2)  sValue += GetResourceString("LCFuncEventStatePulse");
									else			                    sValue += " - ";

									SetCell(j, i, sValue);
								}
								else{ //Erweiterung
									bool bFound = false;
									if(cfg != null && cfg.GetLCExtension() != null){ //Sind Erweiterung vorhanden
										for(int k=0; k<cfg.GetLCExtension().LCExtension.Count; ++k){ //Alle Durchlaufen
											if(cfg.GetLCExtension().LCExtension[k].FunctionTyp == m.LCPrud[i].FunctionType){ //Passende Funktion in der Erweiterung gefunden
												if(cfg.GetLCExtension().LCExtension[k].Typ == SolbeVo.Configuration.ConfigurationLCFunction.ParameterTyp.Solvent){//4 Werte
													SetCell(j,i, "A: " + m.LCPrud[i].Value[0] + "%   B: " + m.LCPrud[i].Value[1] + "%   C: " + m.LCPrud[i].Value[2] + "%   D: " + m.LCPrud[i].Value[3] + "%");
												}
												else if(cfg.GetLCExtension().LCExtension[k].Typ == SolbeVo.Configuration.ConfigurationLCFunction.ParameterTyp.MultiChoose){//Listenauswahl
													// An index in Value[0] that lies outside Parameters
													// is swallowed here, so the cell keeps whatever it
													// held and does not show "Error".
													try{
														SetCell(j,i, cfg.GetLCExtension().LCExtension[k].Parameters[(int)m.LCPrud[i].Value[0]]);
													}
													catch(Exception){
													}
												}
												else if(cfg.GetLCExtension().LCExtension[k].Typ != SolbeVo.Configuration.ConfigurationLCFunction.ParameterTyp.NoParameter){
													SetCell(j,i, m.LCPrud[i].Value[0].ToString(_ColumnSet[j].Format));
												}
												bFound = true;
												break;
											}
										}
									}
									if(!bFound){ //Nichts gefunden
										SetCell(j,i, m.LCPrud[i].Value[0].ToString(_ColumnSet[j].Format));
									}
								}
								break; 
						}
					}
					catch(Exception){
						// Any exception while filling one cell, such as a short Value array or a
						// Format the value type rejects, leaves "Error" in that cell only; the
						// other columns and rows are still filled.
						SetCell(j,i, "Error");
					}
				}
			}
			// The report size is worked out only after every cell is set, so it takes in the final
			// text.
			CalcultateReportSize();
		}
		#endregion
		#endregion
		#endregion
	}
}
