/*
 * Shows a method's audit trail, read from the XML history of the method file, as a filterable
 * tree, and lets the user print it and, with the right user level, clean up old entries. The
 * constructor loads the trail, appends temporary comments, collects user names, fills the filter
 * and time combo boxes and builds the tree. After that, every change of the filter or time
 * selection rebuilds the whole tree through DisplayData, which walks the history children from
 * last to first and turns each known element name into a node with localized text from rm.
 * Printing flattens the current tree into lines, and OnPrintPage consumes them page by page
 * through shared position fields. Clean-up calls into the trail, saves the file and rebuilds the
 * tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Resources;
using System.Reflection;
using SolbeVo.Method;
using EvtaVan;

namespace ChrMethod
{
	/// <summary>
	/// Summary description for MethodAuditTrailForm.
	/// </summary>
	public class MethodAuditTrailForm : System.Windows.Forms.Form
	{
		#region private
		/// <summary>
		/// Loaded history for _FileName. GetUserNames and DisplayData read its AuditTrail XML, and
		/// temporary comments and clean-up change it in memory.
		/// </summary>
		private SolbeVo.Method.MethodAuditTrail _AuditTrail;
		/// <summary>
		/// Configuration used only by LCFuntionTypToString, to name optional pump, sampler,
		/// detector and extension functions.
		/// </summary>
		private RALRONEX.ConfigFileReader _Config;
		/// <summary>
		/// Distinct user names found in the history, filled once in the constructor before the
		/// filter box is built.
		/// </summary>
		private List<string> _UserNames;
		/// <summary>
		/// One date overlay, reused for every custom date request from the three time combo boxes.
		/// </summary>
		private DateInputOverlayForm _DateInput;
		private EvtaVan.ChromUser _LoggedUser;
		/// <summary>
		/// Method file path: source of the history, target of Save after clean-up, print document
		/// name, and file name shown in the printed header.
		/// </summary>
		private string _FileName;

		/// <summary>
		/// Index into _PrintString of the next line to print. It carries across PrintPage calls so
		/// each page continues where the last one stopped, and OnBeginPrint resets it.
		/// </summary>
		private int _nPrintPosition;
		/// <summary>
		/// Lines of the flattened tree built in OnPrintClicked, one element per printed line.
		/// </summary>
		private string[] _PrintString;
		/// <summary>
		/// Zero-based page counter for the footer, reset by OnBeginPrint and advanced after each
		/// page.
		/// </summary>
		private int _nCurrentPage;
		#endregion

		#region internclass
		/// <summary>
		/// Entry of the filter combo box: the kind of filter, the text shown through ToString, and,
		/// for user filters, the user name as Tag.
		/// </summary>
		private class FilterItem
		{
			public enum Typ { None, UserName, Calibration, Modification };
			public Typ _Typ;
			public object _Tag;
			public string _Display;

			public FilterItem(Typ t, string Display, object Tag)
			{
				_Typ = t;
				_Display = Display;
				_Tag = Tag;
			}

			public override string ToString ()
			{
				return _Display;
			}

		}

		/// <summary>
		/// Entry of a time combo box. _CostumDate holds the date it stands for; DisplayData
		/// compares it by date only, and clean-up passes it as the cut-off.
		/// </summary>
		private class TimeItem
		{
			public enum TimeMode { First, Last, Costum, CostumDate, OneWeekAgo, TwoWeeksAgo, OneMonthAgo, HalfYearAgo, OneYearAgo, TwoYearsAgo, }
			public TimeMode _Typ;
			public DateTime _CostumDate;

			private System.Resources.ResourceManager _rm;

			/// <summary>
			/// Relative modes take today's date at midnight minus a fixed day count, so OneMonthAgo
			/// is 30 days before today and HalfYearAgo is 182 days. Last gets DateTime.MaxValue;
			/// First, Costum and CostumDate get DateTime.MinValue, and the caller overwrites the
			/// CostumDate value with the picked date. The value is fixed when the item is built, so
			/// items made at form start keep that day's cut-off while the form stays open.
			/// </summary>
			public TimeItem(TimeMode t, System.Resources.ResourceManager rm)
			{
				_Typ = t;

				switch (_Typ)
				{
					case TimeMode.Last: _CostumDate = DateTime.MaxValue; break;
					case TimeMode.OneWeekAgo: _CostumDate = DateTime.Now.Subtract(TimeSpan.FromDays(7)).Date; break;
					case TimeMode.TwoWeeksAgo: _CostumDate = DateTime.Now.Subtract(TimeSpan.FromDays(14)).Date; break;
					case TimeMode.OneMonthAgo: _CostumDate = DateTime.Now.Subtract(TimeSpan.FromDays(30)).Date; break;
					case TimeMode.HalfYearAgo: _CostumDate = DateTime.Now.Subtract(TimeSpan.FromDays(182)).Date; break;
					case TimeMode.OneYearAgo: _CostumDate = DateTime.Now.Subtract(TimeSpan.FromDays(365)).Date; break;
					case TimeMode.TwoYearsAgo: _CostumDate = DateTime.Now.Subtract(TimeSpan.FromDays(730)).Date; break;
					default: _CostumDate = DateTime.MinValue; break;
				}

				_rm = rm;
			}

			/// <summary>
			/// Combo text: a picked custom date shows as a short date, and every other mode shows
			/// its localized resource string.
			/// </summary>
			public override string ToString()
			{
				switch (_Typ)
				{
					case TimeMode.CostumDate : return _CostumDate.ToShortDateString();
					case TimeMode.First : return _rm.GetString("TimeFilterFirst");
					case TimeMode.Last : return _rm.GetString("TimeFilterLast");
					case TimeMode.Costum : return _rm.GetString("TimeFilterCustom");
					case TimeMode.OneWeekAgo : return _rm.GetString("TimeFilterOneWeek");
					case TimeMode.TwoWeeksAgo : return _rm.GetString("TimeFilterTwoWeek");
					case TimeMode.OneMonthAgo : return _rm.GetString("TimeFilterOneMonth");
					case TimeMode.HalfYearAgo : return _rm.GetString("TimeFilterHalfYear");
					case TimeMode.OneYearAgo : return _rm.GetString("TimeFilterOneYear");
					case TimeMode.TwoYearsAgo : return _rm.GetString("TimeFilterTwoYears");
					default : return _Typ.ToString();
				}
			}
		}
		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TreeView AuditTrailTV;
		private System.Windows.Forms.Label FilterLBL;
		private System.Windows.Forms.ComboBox FilterCB;
		private System.Windows.Forms.ComboBox StartTimeCB;
		private System.Windows.Forms.Label ViewItemsLBL;
		private System.Windows.Forms.Label ToLBL;
		private System.Windows.Forms.ComboBox EndTimeCB;
		private System.Windows.Forms.Label FromLBL;
		private System.Windows.Forms.GroupBox OptionsGB;
		private System.Windows.Forms.Button CleanUpButt;
		private System.Windows.Forms.GroupBox CleanGB;
		private System.Windows.Forms.ComboBox CleanToCB;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label CleanToLBL;
		private System.Windows.Forms.Label CleanFromLBL;
		/// <summary>
		/// Localized strings for every label and entry text. Several keys are built as Audit plus a
		/// MethodAktion name, so a renamed enum member needs a matching key. A missing key returns
		/// null, which string concatenation shows as nothing.
		/// </summary>
		private System.Resources.ResourceManager rm = new System.Resources.ResourceManager("ChrMethod.Strings.Strings",
															typeof(MainForm).Assembly);
		private System.Windows.Forms.ImageList EntryList;
		private System.Windows.Forms.Button PrintButton;
		private System.Windows.Forms.Button CloseButt;

		/// <summary>
		/// Order matters here. The trail must be loaded before user names are gathered and before
		/// the filter items exist, and the time boxes must be filled before the final DisplayData
		/// call. Setting FilterCB.SelectedIndex already triggers a rebuild while the time boxes are
		/// still empty; the catch in DisplayData then uses the full date range.
		/// </summary>
		public MethodAuditTrailForm(string MethodFileName, RALRONEX.ConfigFileReader cfg, EvtaVan.ChromUser User, List<TemporaryAuditTrailComment> tmporaryComments)
		{
			InitializeComponent();

			_Config = cfg;
			_LoggedUser = User;
			_FileName = MethodFileName;

			_UserNames = new List<string>();

			_AuditTrail = new SolbeVo.Method.MethodAuditTrail();
			_AuditTrail.Load(_FileName);

			//apply temporary comments here
			if (tmporaryComments != null)
			{
				foreach(TemporaryAuditTrailComment c in tmporaryComments)
				{
					// Temporary comments go only into the in-memory trail, so they appear in the
					// tree; this form writes the trail back only after a confirmed clean-up.
					_AuditTrail.ApendComment(c.Text, c.User, c.Time);
				}
			}

			_DateInput = new DateInputOverlayForm();

			//evaluate users
			GetUserNames();

			//setup filter menu
			FilterCB.Items.Add(new FilterItem(FilterItem.Typ.None, rm.GetString("MethodAuditTrailFilterNone"), null));
			FilterCB.Items.Add(new FilterItem(FilterItem.Typ.Calibration, rm.GetString("MethodAuditTrailFilterCalibration"), null));
			FilterCB.Items.Add(new FilterItem(FilterItem.Typ.Modification, rm.GetString("MethodAuditTrailFilterModification"), null));

			if (_UserNames.Count >  0)
			{
				foreach(string s in _UserNames)
				{
					// The user named Calibration gets no user filter item. Every other user gets
					// one whose Tag holds the name for the comparison in DisplayData.
					if (s != "Calibration")
						FilterCB.Items.Add(new FilterItem(FilterItem.Typ.UserName, rm.GetString("MethodAuditTrailFilterUsername")+s, s));
				}
			}

			FilterCB.SelectedIndex = 0;

			//setup time menu
			SetupTimeMenu();

			//display data
			DisplayData();
			// Only the first top-level node is expanded, which is the entry from the last history
			// element.
			if (AuditTrailTV.Nodes.Count > 0)
				AuditTrailTV.Nodes[0].ExpandAll();

			//clean up only for Admins
			CleanGB.Visible = _LoggedUser.UserLevel.bCanCleanUpMethodHistory;
			
			// Without clean-up rights the hidden group box would leave a gap, so both buttons move
			// up by its height.
			if (!_LoggedUser.UserLevel.bCanCleanUpMethodHistory)
			{
				PrintButton.Top -= CleanGB.Height;
				CloseButt.Top -= CleanGB.Height;
			}
		}

		/// <summary>
		/// Collects each distinct value of the u attribute on the history's child elements, in
		/// document order. The comparison ignores case and keeps the first spelling seen, so Admin
		/// followed by ADMIN yields only Admin. A missing MethodHistory element leaves the list
		/// empty.
		/// </summary>
		private void GetUserNames()
		{
			XmlNode entries = null;
			bool add;
			string s;

			entries = _AuditTrail.AuditTrail.SelectSingleNode(@"MethodHistory");
			if (entries == null)
				return;

			foreach(XmlNode e in entries.ChildNodes)
			{
				s = null;
				if (e.Attributes["u"] != null)
				{
					s = e.Attributes["u"].InnerText;
				}

				if (s != null)
				{
					add = true;
					foreach (string str in _UserNames)
					{
						if (str.ToUpper() == s.ToUpper())
						{
							add = false;
						}
					}

					if(add)
						_UserNames.Add(s);
				}
			}
		}

		/// <summary>
		/// Rebuilds the tree from scratch from the current filter and time selections. Entries
		/// outside the date range are skipped. The type filter hides only calib elements under
		/// Modification and cr elements under Calibration. The user filter hides only cr elements
		/// whose u differs. So extract, sg, spt, stt, created, comment and d entries always show
		/// when in range, and unknown element names add nothing.
		/// </summary>
		private void DisplayData()
		{
			XmlNode entries = null;

			//update filter
			FilterItem.Typ f;
			object tag;
			DateTime dtStart, dtEnd;

			AuditTrailTV.Nodes.Clear();

			try
			{
				// With no selected filter item the cast yields null and the access throws, so the
				// method returns after clearing and the tree stays empty.
				f = (FilterCB.SelectedItem as FilterItem)._Typ;
				tag = (FilterCB.SelectedItem as FilterItem)._Tag;
			}
			catch(Exception) { return; }

			try
			{
				// If either time box has no selection, as during constructor setup, the range
				// falls back to DateTime.MinValue through DateTime.MaxValue.
				dtStart = (StartTimeCB.SelectedItem as TimeItem)._CostumDate;
				dtEnd = (EndTimeCB.SelectedItem as TimeItem)._CostumDate;
			}
			catch(Exception)
			{
				dtStart = DateTime.MinValue;
				dtEnd = DateTime.MaxValue;
			}

			entries = _AuditTrail.AuditTrail.SelectSingleNode(@"MethodHistory");
			if (entries == null)
				return;

			//show in reverse order
			for(int nEntry = entries.ChildNodes.Count - 1; nEntry >= 0; nEntry--)
			{
				// Children are read from last to first, so the entry written last appears at the
				// top.
				XmlNode e = entries.ChildNodes[nEntry];

				//CHECK TIME FILTER FIRST
				try
				{
					// The t attribute holds a DateTime.ToBinary value. The test compares calendar
					// dates only and includes both ends, so with start and end set to the same
					// picked date every entry of that day passes. Entries without t pass the time
					// filter.
					if (e.Attributes["t"] != null) //check time validity
					{
						DateTime dtTest = DateTime.FromBinary(Int64.Parse(e.Attributes["t"].InnerText));
						if (dtTest.Date < dtStart.Date || dtTest.Date > dtEnd.Date)
							continue;
					}

					//check filter
					if (e.Name == @"calib" && f != FilterItem.Typ.Modification)
					{
						#region CALIBRATION
						// The image indices follow the key names set in InitializeComponent: 1
						// calibration, 0 update, 2 clean-up, 4 new, 5 signum menu and 6 comment.
						TreeNode eintrag = new TreeNode("", 1, 1);

						// A calib element without typ is dropped. A typ matching none of the three
						// calibration constants keeps an empty label before the time and user are
						// appended.
						if (e.Attributes["typ"] == null)
							continue;

						int nTyp = int.Parse(e.Attributes["typ"].InnerText);
						if (nTyp == MethodContainer.CALIBRATION_ONEPOINT)
							eintrag.Text = rm.GetString("AuditCalibrationOnePoint");
						else if (nTyp == MethodContainer.CALIBRATION_AVERAGE)
							eintrag.Text = rm.GetString("AuditCalibrationAverage");
						else if (nTyp == MethodContainer.CALIBRATION_MULTI)
							eintrag.Text = rm.GetString("AuditCalibrationMulti");

						if (e.Attributes["t"] != null)
						{
							eintrag.Text += @" (";
							eintrag.Text += DateTime.FromBinary(Int64.Parse(e.Attributes["t"].InnerText)).ToString();
							eintrag.Text += ")";
						}

						if (e.Attributes["u"] != null)
						{
							eintrag.Text += " "+rm.GetString("AuditExecutedFrom")+@" """+e.Attributes["u"].InnerText+@"""";
						}

						AuditTrailTV.Nodes.Add(eintrag);

						// Each aff child becomes one child node holding its inner text after the
						// localized prefix.
						XmlNodeList affList = e.SelectNodes("aff");
						if (affList != null)
						{
							foreach(XmlNode aff in affList)
							{
								eintrag.Nodes.Add(rm.GetString("AuditCalibrationFile")+aff.InnerText);
							}
						}
						#endregion
					}
					else if (e.Name == @"extract")
					{
						// Only the file name part of f is shown; a missing f shows a question
						// mark.
						TreeNode eintrag = new TreeNode(rm.GetString("AuditExtracted"), 4, 4);
						if (e.Attributes["f"] != null)
						{
							eintrag.Text += Path.GetFileName(e.Attributes["f"].InnerText);
						}
						else
						{
							eintrag.Text += "?";
						}

						if (e.Attributes["t"] != null)
						{
							eintrag.Text += @" (";
							eintrag.Text += DateTime.FromBinary(Int64.Parse(e.Attributes["t"].InnerText)).ToString();
							eintrag.Text += ")";
						}

						AuditTrailTV.Nodes.Add(eintrag);
					}
					else if (e.Name == @"sg" || e.Name == @"spt" || e.Name == @"stt")
					{
						TreeNode eintrag = new TreeNode("", 5, 5);

						// The three element names map to three labels. A present sgnm value
						// becomes a child node.
						if (e.Name == @"sg")
							eintrag.Text = rm.GetString("AuditSignumGeneral");
						if (e.Name == @"spt")
							eintrag.Text = rm.GetString("AuditSignumPeakTable");
						if (e.Name == @"stt")
							eintrag.Text = rm.GetString("AuditSignumTimeTable");

						if (e.Attributes["sgnm"] != null)
							eintrag.Nodes.Add(@"Signum: "+e.Attributes["sgnm"].InnerText);

						if (e.Attributes["t"] != null)
						{
							eintrag.Text += @" (";
							eintrag.Text += DateTime.FromBinary(Int64.Parse(e.Attributes["t"].InnerText)).ToString();
							eintrag.Text += ")";
						}

						if (e.Attributes["u"] != null)
						{
							eintrag.Text += " "+rm.GetString("AuditSignumFrom")+@" """+e.Attributes["u"].InnerText+@"""";
						}

						AuditTrailTV.Nodes.Add(eintrag);
					}
					else if (e.Name == @"created")
					{
						TreeNode eintrag = new TreeNode(rm.GetString("AditCreated"), 4, 4);

						if (e.Attributes["t"] != null)
						{
							eintrag.Text += @" (";
							eintrag.Text += DateTime.FromBinary(Int64.Parse(e.Attributes["t"].InnerText)).ToString();
							eintrag.Text += ")";
						}

						AuditTrailTV.Nodes.Add(eintrag);
					}
					else if (e.Name == @"comment")
					{
						TreeNode eintrag = new TreeNode(rm.GetString("AuditComment"), 6, 6);

						if (e.Attributes["txt"] != null)
						{
							eintrag.Nodes.Add(e.Attributes["txt"].InnerText);
						}

						if (e.Attributes["t"] != null)
						{
							eintrag.Text += @" (";
							eintrag.Text += DateTime.FromBinary(Int64.Parse(e.Attributes["t"].InnerText)).ToString();
							eintrag.Text += ")";
						}

						if (e.Attributes["u"] != null)
						{
							eintrag.Text += " "+rm.GetString("AuditSignumFrom")+@" """+e.Attributes["u"].InnerText+@"""";
						}				

						AuditTrailTV.Nodes.Add(eintrag);
					}
					else if(e.Name == @"d")
					{
						// A clean-up record: p1 holds a binary DateTime shown as a short date,
						// followed by the time and the user from t and u.
						TreeNode eintrag = new TreeNode(rm.GetString("AuditCleanUpPart1"), 2, 2);

						if (e.Attributes["p1"]!=null)
						{
							eintrag.Text += DateTime.FromBinary(Int64.Parse(e.Attributes["p1"].InnerText)).ToShortDateString();
						}

						if (e.Attributes["t"] != null)
						{
							eintrag.Text += @" (";
							eintrag.Text += DateTime.FromBinary(Int64.Parse(e.Attributes["t"].InnerText)).ToString();
							eintrag.Text += ")";
						}

						if (e.Attributes["u"] != null)
						{
							eintrag.Text += rm.GetString("AuditCleanUpPart2");
							eintrag.Text += @""""+e.Attributes["u"].InnerText+@"""";
						}

						AuditTrailTV.Nodes.Add(eintrag);
					}
					else if (e.Name == @"cr" && f != FilterItem.Typ.Calibration)
					{
						#region MODIFICATION

						// A change record. The node is built before the user check, and when a
						// user filter names someone else, continue drops it before it is added,
						// together with its change items.
						TreeNode eintrag = new TreeNode(@"", 0, 0);

						if (e.Attributes["t"] != null)
						{
							eintrag.Text += rm.GetString("AuditChangeEntryPart1")+DateTime.FromBinary(Int64.Parse(e.Attributes["t"].InnerText)).ToString();
						}

						if (e.Attributes["u"] != null)
						{
							eintrag.Text += rm.GetString("AuditChangeEntryPart2")+ @"""" +e.Attributes["u"].InnerText+@"""";
							
							if (f == FilterItem.Typ.UserName && tag != null && tag.ToString().ToUpper() != e.Attributes["u"].InnerText.ToUpper())
								continue;
						}

						AuditTrailTV.Nodes.Add(eintrag);
						
						// Each ci child becomes one item node; its a attribute selects a
						// MethodAktion that decides how p1 to p6 are rendered.
						XmlNodeList fl = e.SelectNodes("ci");
						TreeNode t;
						TreeNode tg_chn;
						MethodAuditTrail.MethodAktion a;
						
						// A failure while rendering items stops the remaining items of this
						// record, but the record node and the items already added stay in the
						// tree.
						try
						{
							foreach(XmlNode n in fl)
							{
								t = new TreeNode("");

								if (n.Attributes[@"a"] != null)
								{
									a = (MethodAuditTrail.MethodAktion)int.Parse(n.Attributes[@"a"].InnerText);
									switch(a)
									{
											#region DEFAULT ENTRIES
										//Bool
										case MethodAuditTrail.MethodAktion.AuthorChanged:
										case MethodAuditTrail.MethodAktion.NotesChanged:
										case MethodAuditTrail.MethodAktion.AutosamplerUseChanged:
										case MethodAuditTrail.MethodAktion.TimeTableUseChanged:
										case MethodAuditTrail.MethodAktion.ReportFileChanged:
										case MethodAuditTrail.MethodAktion.ResultNameUseChanged:
										case MethodAuditTrail.MethodAktion.ResultNameChanged:
										case MethodAuditTrail.MethodAktion.ResultDateChanged:
										case MethodAuditTrail.MethodAktion.ResultAuthorChanged: 
										case MethodAuditTrail.MethodAktion.ResultTimeChanged: 
										case MethodAuditTrail.MethodAktion.ResultSampleIDChanged: 
										case MethodAuditTrail.MethodAktion.ResultMethodNameChanged: 
										case MethodAuditTrail.MethodAktion.ResultAutoIncrementChanged:
										case MethodAuditTrail.MethodAktion.ResultAutosamplerRowChanged:
										case MethodAuditTrail.MethodAktion.RuntimeChanged: 
										case MethodAuditTrail.MethodAktion.SliceWidthChanged:
										case MethodAuditTrail.MethodAktion.ChannelTypChanged:
										case MethodAuditTrail.MethodAktion.NormalizationChanged:
										case MethodAuditTrail.MethodAktion.DelayChanged: 
										case MethodAuditTrail.MethodAktion.MinIntensityChanged:
										case MethodAuditTrail.MethodAktion.MaxIntensityChanged:
										case MethodAuditTrail.MethodAktion.WaveLengthChanged:
										case MethodAuditTrail.MethodAktion.ResoulutionChanged:
										case MethodAuditTrail.MethodAktion.ColumnLengthChanged:
										case MethodAuditTrail.MethodAktion.ColumnDeadtimeChanged:
										case MethodAuditTrail.MethodAktion.MinimalAreaHightChanged:
										case MethodAuditTrail.MethodAktion.CalculationUnitChanged:
										case MethodAuditTrail.MethodAktion.ConcentrationLevelChanged:
										case MethodAuditTrail.MethodAktion.PeakWindowsMove: 
											// The label comes from the resource key Audit plus the
											// enum name. The p1 values true and false, in any
											// case, become the localized Yes and No; any other p1
											// is shown as stored.
											t.Text = rm.GetString("Audit"+a.ToString());
											if (n.Attributes[@"p1"]!=null)
											{
												t.Text += @" ";
												switch (n.Attributes[@"p1"].InnerText.ToUpper())
												{
													case "TRUE" : t.Text += rm.GetString("Yes"); break;
													case "FALSE" : t.Text += rm.GetString("No"); break;
													default: t.Text += n.Attributes[@"p1"].InnerText; break;
												}
											}
											break;

											#region integration params
										case MethodAuditTrail.MethodAktion.IntegrationParameterChanged :
											t.Text =  rm.GetString("Audit"+a.ToString());
											// Each i child is one integration row with time p1,
											// function code p2 and parameter p3. A row missing any
											// of them, or with a non-numeric p2, is skipped on its
											// own.
											XmlNodeList list = n.SelectNodes("i");
											foreach(XmlNode i in list)
											{
												try{
													t.Nodes.Add( rm.GetString("AuditTime") + " " + i.Attributes["p1"].InnerText + "; " + rm.GetString("AuditFunction") + " " + IntegrationParameterString(int.Parse(i.Attributes["p2"].InnerText)) + "; Parameter " + i.Attributes["p3"].InnerText);
												}
												catch(Exception){}
											}
											break;
											#endregion

											#region Float
										case MethodAuditTrail.MethodAktion.CalculationBaseChanged: 
											t.Text = rm.GetString("Audit"+a.ToString());
											if (n.Attributes[@"p1"]!=null)
											{
												// p1 is a numeric calculation base, turned into area
												// or height text.
												t.Text += @" "+CalculationBaseToString(int.Parse(n.Attributes[@"p1"].InnerText));
											}
											break;

										case MethodAuditTrail.MethodAktion.CalculationMethodChanged: 
											t.Text = rm.GetString("Audit"+a.ToString());
											if (n.Attributes[@"p1"]!=null)
											{
												// p1 is a numeric calculation method code; an
												// unknown code adds only a space.
												t.Text += @" "+CalculationMethodToString(int.Parse(n.Attributes[@"p1"].InnerText));
											}
											break;

										case MethodAuditTrail.MethodAktion.PeakTableRowAdd: 
										case MethodAuditTrail.MethodAktion.PeakTableRowDeleted: 
											t.Text = rm.GetString("Audit"+a.ToString())+ @" ";
											if (n.Attributes[@"p1"]!=null)
											{
												t.Text += n.Attributes[@"p1"].InnerText;
											}
											break;
											#endregion

											#region String + Float
										case MethodAuditTrail.MethodAktion.PeakTableRowStartChanged: 
										case MethodAuditTrail.MethodAktion.PeakTableRowEndChanged: 
										case MethodAuditTrail.MethodAktion.PeakTableRowSetValueChanged: 
										case MethodAuditTrail.MethodAktion.PeakTableRowNegDeviationChanged: 
										case MethodAuditTrail.MethodAktion.PeakTableRowPosDeviationChanged: 
										case MethodAuditTrail.MethodAktion.PeakTableRowResponseChanged: 
										case MethodAuditTrail.MethodAktion.PeakTableRowAreaChanged: 
										case MethodAuditTrail.MethodAktion.PeakTableRowCodeChanged: 
											t.Text =  rm.GetString("Audit"+a.ToString())+ @" ";
											if (n.Attributes[@"p1"]!=null && n.Attributes[@"p2"] != null)
											{
												// p2 is shown as the value and p1 as the peak in
												// brackets. Both must exist, otherwise only the
												// label is shown.
												t.Text += n.Attributes[@"p2"].InnerText + @" (Peak:";
												t.Text += n.Attributes[@"p1"].InnerText + @")";
											}
											break;

										case MethodAuditTrail.MethodAktion.PeakTableRowAmountInStdChanged: 
											t.Text =  rm.GetString("Audit"+a.ToString())+ @" ";
											if (n.Attributes[@"p1"]!=null && n.Attributes[@"p2"] != null && n.Attributes[@"p3"] != null)
											{
												t.Text += n.Attributes[@"p3"].InnerText + @" (Peak:";
												t.Text += n.Attributes[@"p1"].InnerText + "; Level ";
												// p2 is a zero-based level shown one-based, so a p2
												// of 0 prints Level 1; p3 is the value shown first.
												t.Text += (int.Parse(n.Attributes[@"p2"].InnerText) + 1).ToString() + ")";
											}
											break;
											#endregion

											#region Calibration entries
										case MethodAuditTrail.MethodAktion.TimeTableRowChange : 
										case MethodAuditTrail.MethodAktion.TimeTableRowAdd :
										case MethodAuditTrail.MethodAktion.TimeTableRowDelete :
											// Time-table rows: p1 is the time, p2 a function code
											// translated by LCFuntionTypToString, and p3 to p6 up
											// to four parameters, of which p4 to p6 are each
											// optional.
											t.Text = rm.GetString("Audit"+a.ToString());
											if (n.Attributes[@"p1"] != null)
											{
												t.Text += " "+ rm.GetString("AuditTime")+"; "+n.Attributes[@"p1"].InnerText;
											}
											t.Text += " ";
											if (n.Attributes[@"p2"] != null)
											{
												t.Text += LCFuntionTypToString(int.Parse(n.Attributes[@"p2"].InnerText));
											}
											if (n.Attributes[@"p3"] != null)
											{
												t.Text += "; Parameter( " + n.Attributes[@"p3"].InnerText;
												if (n.Attributes[@"p4"] != null)
													t.Text += ", " + n.Attributes[@"p4"].InnerText;
												if (n.Attributes[@"p5"] != null)
													t.Text += ", " + n.Attributes[@"p5"].InnerText;
												if (n.Attributes[@"p6"] != null)
													t.Text += ", " + n.Attributes[@"p6"].InnerText;

												t.Text += ")";
											}
											break;
											#endregion
										default:
											// Actions without a rendering rule show the enum
											// member name. A value with no defined member shows as
											// its number.
											t.Text += ((MethodAuditTrail.MethodAktion)int.Parse(n.Attributes[@"a"].InnerText)).ToString();
											break;
											#endregion
									}
								}

								//Channel
								if (n.Attributes["c"] != null)
								{
									// Items carrying a channel index c are grouped under one node
									// per channel, found through the node Name c plus the index.
									// For a c of 0, the group is named c0 and labelled Channel 1,
									// and later items with the same c join it.
									if (eintrag.Nodes["c"+n.Attributes["c"].InnerText] == null)
									{
										tg_chn = new TreeNode(rm.GetString("Channel")+" "+(int.Parse(n.Attributes["c"].InnerText)+1).ToString());
										tg_chn.Name = "c"+n.Attributes["c"].InnerText;
										eintrag.Nodes.Add(tg_chn);
									}

									eintrag.Nodes["c"+n.Attributes["c"].InnerText].Nodes.Add(t);
								}
								else
								{
									// Items without c go directly under the change record.
									eintrag.Nodes.Add(t);
								}
							}
						}
						catch(Exception){}
						#endregion
					}
				}
				catch(Exception){}
			}
		}

		/// <summary>
		/// Maps a time-table function code to text. Codes 0 to 10 are fixed resource strings. Codes
		/// counting up from 100, 200 and 300 index the optional parameters of the configured pump,
		/// sampler and detector in list order, so 102 is the third pump parameter, shown by its
		/// Name, or by its Command when Name is empty. Other codes are matched by FunctionTyp among
		/// the LC extensions, and an unmatched code returns an Unknown Function text containing the
		/// code.
		/// </summary>
		private string LCFuntionTypToString(int nTyp)
		{
			switch (nTyp)
			{
				case 0 : return rm.GetString("LCFuncNothing");
				case 1 : return rm.GetString("LCFuncPumpStop");
				case 2 : return rm.GetString("LCFuncPumpSolvents");
				case 3 : return rm.GetString("LCFuncPumpValue");
				case 4 : return rm.GetString("LCFuncMin");
				case 5 : return rm.GetString("LCFuncMax");
				case 6 : return rm.GetString("LCFuncDetectorRange");
				case 7 : return rm.GetString("LCFuncDetectorWave");
				case 8 : return rm.GetString("LCFuncDetectorZero");
				case 9 : return rm.GetString("LCFuncEvent");
				case 10 : return rm.GetString("LCFuncValve");
				default:
				{
					//search optional entries from lc config file
					int i;
					string sText;
					int id;

					//Check Pump
					id = 100;
					// An absent device configuration skips its block, so its codes fall through to
					// the later checks.
					if (_Config.GetPump() != null)
					{
						foreach(SolbeVo.Configuration.ConfigurationOptionalParameter o in _Config.GetPump().OptinalPar)
						{
							if (nTyp == id)
							{
								if (o.Name != null && o.Name.Length > 0)
								{
									sText = o.Name;
								}
								else
								{
									sText = o.Command;
								}

								return sText;
							}
							id++;
						}
					}

					id = 200;
					if (_Config.GetSampler() != null)
					{
						//Check Sampler
						foreach(SolbeVo.Configuration.ConfigurationOptionalParameter o in _Config.GetSampler().OptinalPar)
						{
							if (nTyp == id)
							{
								if (o.Name != null && o.Name.Length > 0)
								{
									sText = o.Name;
								}
								else
								{
									sText = o.Command;
								}

								return sText;
							}
							id++;
						}
					}

					id = 300;
					if (_Config.GetDetector() != null)
					{
						//Check Detector Option
						foreach(SolbeVo.Configuration.ConfigurationOptionalParameter o in _Config.GetDetector().OptinalPar)
						{
							if (nTyp == id)
							{
								if (o.Name != null && o.Name.Length > 0)
								{
									sText = o.Name;
								}
								else
								{
									sText = o.Command;
								}

								return sText;
							}
							id++;
						}
					}

					//Check LC Extension entries
					if (_Config.GetLCExtension() != null)
					{
						for(i=0; i<_Config.GetLCExtension().LCExtension.Count; i++)
						{
							// The first extension whose FunctionTyp equals the code supplies the
							// name.
							if (_Config.GetLCExtension().LCExtension[i].FunctionTyp == nTyp)
							{
								return _Config.GetLCExtension().LCExtension[i].FunctionName;
							}
						}
					}

					return "Unknown Function (ID:"+nTyp.ToString()+")";
				}
			}
		}

		/// <summary>
		/// Any base other than Calculation.AREA is reported as height.
		/// </summary>
		private string CalculationBaseToString(int nBase)
		{
			if (nBase == Calculation.AREA)
				return rm.GetString("CalculationBaseArea");
			else
				return rm.GetString("CalculationBaseHeight");
		}

		/// <summary>
		/// An unknown method code yields an empty string, so the entry shows only its label.
		/// </summary>
		private string CalculationMethodToString(int nMethod)
		{
			if (nMethod == Calculation.INTERNAL_STANDARD)
				return rm.GetString("CalculationMethodIntStd");
			else if (nMethod == Calculation.EXTERNAL_STANDARD)
				return rm.GetString("CalculationMethodExtStd");
			else if (nMethod == Calculation.PERCENT)
				return rm.GetString("CalculationMethodPercent");
			else if (nMethod == Calculation.NORMALISATION)
				return rm.GetString("CalculationMethodNormalization");
			else
				return "";
		}

		/// <summary>
		/// Maps an integration function code to its localized name; an unknown code gives an empty
		/// string.
		/// </summary>
		private string IntegrationParameterString(int nParameter)
		{
			if (nParameter == Integration.HORIZONTAL)
				return rm.GetString("IntegrationParameterHorizontal");
			else if (nParameter == Integration.INTEGRATEINHIBIT)
				return rm.GetString("IntegrationParameterIntegrationInhibit");
			else if (nParameter == Integration.MAXBASELINELEVEL)
				return rm.GetString("IntegrationParameterMaxBaselineLevel");
			else if (nParameter == Integration.NEGATIVPEAK)
				return rm.GetString("IntegrationParameterNegativePeak");
			else if (nParameter == Integration.NOVALLEY)
				return rm.GetString("IntegrationParameterNoValley");
			else if (nParameter == Integration.PEAKPARAMETER)
				return rm.GetString("IntegrationParameterPeakParameter");
			else if (nParameter == Integration.SKIMRATIO)
				return rm.GetString("IntegrationParameterSkimratio");
			else if (nParameter == Integration.SLOPESENSITIVITY)
				return rm.GetString("IntegrationParameterSlopesens");
			else if (nParameter == Integration.VALLEYVALLEY)
				return rm.GetString("IntegrationParameterValleyValley");
			else
				return "";
		}

		/// <summary>
		/// Any change of the filter box rebuilds the tree with the current time selection.
		/// </summary>
		private void OnFilterChanged(object sender, System.EventArgs e)
		{
			DisplayData();
		}

		/// <summary>
		/// The start and end boxes offer first or last plus custom; the clean-up box offers fixed
		/// ages plus custom. Setting SelectedIndex fires OnSelectedIndexChanged for each box, and
		/// index 4 of the clean-up box is OneYearAgo, the default cut-off.
		/// </summary>
		private void SetupTimeMenu()
		{
			StartTimeCB.Items.Add(new TimeItem(TimeItem.TimeMode.First, rm));
			StartTimeCB.Items.Add(new TimeItem(TimeItem.TimeMode.Costum, rm));


			EndTimeCB.Items.Add(new TimeItem(TimeItem.TimeMode.Last, rm));
			EndTimeCB.Items.Add(new TimeItem(TimeItem.TimeMode.Costum, rm));

			CleanToCB.Items.Add(new TimeItem(TimeItem.TimeMode.OneWeekAgo, rm));
			CleanToCB.Items.Add(new TimeItem(TimeItem.TimeMode.TwoWeeksAgo, rm));
			CleanToCB.Items.Add(new TimeItem(TimeItem.TimeMode.OneMonthAgo, rm));
			CleanToCB.Items.Add(new TimeItem(TimeItem.TimeMode.HalfYearAgo, rm));
			CleanToCB.Items.Add(new TimeItem(TimeItem.TimeMode.OneYearAgo, rm));
			CleanToCB.Items.Add(new TimeItem(TimeItem.TimeMode.TwoYearsAgo, rm));
			CleanToCB.Items.Add(new TimeItem(TimeItem.TimeMode.Costum, rm));

			StartTimeCB.SelectedIndex = 0;
			EndTimeCB.SelectedIndex = 0;
			CleanToCB.SelectedIndex = 4;
		}

		/// <summary>
		/// Shared by the start, end and clean-up time boxes. Choosing the Costum entry drops any
		/// earlier picked date from that box, opens the date overlay over the box and, on OK, adds
		/// and selects a CostumDate item. Selecting that item runs this handler again, and there it
		/// takes the non-custom path.
		/// </summary>
		private void OnSelectedIndexChanged(object sender, System.EventArgs e)
		{
			ComboBox cb = sender as ComboBox;
			if ((cb.SelectedItem as TimeItem)._Typ == TimeItem.TimeMode.Costum)
			{
				//remove old items;
				List<object> removelist = new List<object>();
				foreach(object i in cb.Items)
				{
					// Only earlier picked dates are removed, so the fixed entries and the Costum
					// entry itself remain, and each box holds at most one picked date.
					if (i is TimeItem) //only remove costum dates
					{
						if ((i as TimeItem)._Typ == TimeItem.TimeMode.CostumDate)
							removelist.Add(i);
					}
					else //else remove at once
					{
						removelist.Add(i);
					}
				}

				foreach(object i in removelist)
				{
					cb.Items.Remove(i);
				}

				//overlay
				_DateInput.StartPosition = FormStartPosition.Manual;
				// The overlay is placed at the screen position of the combo box, converted from
				// its parent's coordinates.
				_DateInput.Location = cb.Parent.PointToScreen(cb.Location); 

				if(_DateInput.ShowDialog(this) == DialogResult.OK)
				{
					//add new time item
					TimeItem t = new TimeItem(TimeItem.TimeMode.CostumDate, rm);
					// The picked date replaces the DateTime.MinValue set by the TimeItem
					// constructor.
					t._CostumDate = _DateInput.SelectedTime;
					cb.Items.Add(t);
					cb.SelectedItem = t;
				}
				else
				{
					// Selecting the first item fires this handler again, which refreshes.
					cb.SelectedIndex = 0;
					return;
				}
			}

			//dont update due to confirmation is missing
			if (sender != CleanToCB)
				DisplayData();
		}

		/// <summary>
		/// Asks for confirmation, showing the selected cut-off as a short date. On Yes it passes
		/// that date and the user name to CleanUp, saves the file and reports the count CleanUp
		/// returned. Any exception from clean-up or saving is shown in a message box, and the tree
		/// is then not rebuilt.
		/// </summary>
		private void OnCleanUpHistory(object sender, System.EventArgs e)
		{
			if (MessageBox.Show(this, rm.GetString("AuditCleanUpMsgPart1") + (CleanToCB.SelectedItem as TimeItem)._CostumDate.ToShortDateString() + 
				rm.GetString("AuditCleanUpMsgPart2"), "ChromStar 7", 
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				int nCount = 0;
				try
				{
					nCount = _AuditTrail.CleanUp((CleanToCB.SelectedItem as TimeItem)._CostumDate, _LoggedUser.Username);
					_AuditTrail.Save(_FileName, _LoggedUser.Username);

					MessageBox.Show(this, rm.GetString("AditCleanedMsgPart1")+nCount.ToString()+rm.GetString("AditCleanedMsgPart2"),
						"ChromStar 7", MessageBoxButtons.OK, MessageBoxIcon.Information);

					//update list
					DisplayData();

				}
				catch(Exception ex)
				{
					MessageBox.Show(this, "Clean up error: "+ex.Message, "ChromStar 7", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Flattens all top-level nodes and their children into one text and splits it into
		/// _PrintString lines before the dialog opens. Every node text ends in a newline, so the
		/// split leaves one trailing empty line, which is printed and counted. Printing runs only
		/// when the dialog returns OK, and exceptions from the dialog or the print are ignored.
		/// </summary>
		private void OnPrintClicked(object sender, System.EventArgs e)
		{
			string s = "";
			int i;

			//create print string
			for(i=0; i<AuditTrailTV.Nodes.Count; i++)
			{
				s += GetNodeText(AuditTrailTV.Nodes[i], 0);
			}

			_PrintString = s.Split(new char[] {'\n'});

			PrintDialog p = new PrintDialog();
			PrintDocument d = new PrintDocument();

			d.DocumentName = this._FileName;

			try
			{
				if (p.ShowDialog(this) == DialogResult.OK)
				{
					// BeginPrint resets the shared position before the first PrintPage call, so a
					// second print starts again at the first line.
					d.PrinterSettings = p.PrinterSettings;
					d.BeginPrint+= new PrintEventHandler(OnBeginPrint);
					d.PrintPage+= new PrintPageEventHandler(OnPrintPage);
					d.Print();
				}

			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Returns the node text and all its descendants, one per line; each child line gets four
		/// spaces per depth plus an arrow. For a top-level node at level 0, children are indented
		/// by four spaces and grandchildren by eight.
		/// </summary>
		private string GetNodeText(TreeNode t, int nMyLevel)
		{
			string ret = t.Text+"\n";

			for(int i=0; i<t.Nodes.Count; i++)
			{
				for(int j=0; j<nMyLevel+1; j++)
					ret += "    ";

				ret += "→" + GetNodeText(t.Nodes[i], nMyLevel+1);
			}
			return ret;
		}

		/// <summary>
		/// Runs once per print job, before the first page.
		/// </summary>
		private void OnBeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			_nPrintPosition = 0;
			_nCurrentPage = 0;
		}

		/// <summary>
		/// Draws one page: a header with logo, title and file name; as many body lines as fit,
		/// starting at _nPrintPosition; and a footer with page number and print time. HasMorePages
		/// is set only when lines remain after the page is full.
		/// </summary>
		private void OnPrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			Graphics g = e.Graphics;

			//prapare 
			float LeftBorder = 20, TopBorder = 10;
			float RightBorder = 20, BottomBorder = 15;

			float OffsetY = 0;
			string text;

			//page parameters
			int nPageLine, nPageCount;
			float lineheight;

			//params
			Font CH_HeadingFont = new Font("Verdana", 14, FontStyle.Italic);
			Font CH_DataFont = new Font("Microsoft Sans Serif", 9f);
			Font CH_AuditFont = new Font("Microsoft Sans Serif", 7.25f);
			StringFormat LeftString = new StringFormat();
			StringFormat RightString = new StringFormat();
			LeftString.LineAlignment = StringAlignment.Near;
			LeftString.Alignment = StringAlignment.Near;

			RightString.LineAlignment = StringAlignment.Near;
			RightString.Alignment = StringAlignment.Far;


			// PaperSize is in hundredths of an inch, and 0.254 turns that into millimeters, the
			// unit set below. A width of 827 gives about 210 mm, and less 40 mm of side borders
			// leaves about 170 mm.
			RectangleF recPageBorders = new RectangleF(LeftBorder, TopBorder, 
					e.PageSettings.PaperSize.Width * 0.254f - (RightBorder + LeftBorder), e.PageSettings.PaperSize.Height * 0.254f - (BottomBorder + TopBorder));

			RectangleF recHeader = new RectangleF(recPageBorders.X, recPageBorders.Y, 
					recPageBorders.Width, 10);

			// Header and footer bands are 10 mm high, and the body sits between them with a 3 mm
			// gap on each side.
			RectangleF recBottom = new RectangleF(recPageBorders.Left, recPageBorders.Bottom - 10, 
					recPageBorders.Width, 10);

			RectangleF recPosition = new RectangleF(recPageBorders.Left, recHeader.Bottom + 3, 
					recPageBorders.Width, recBottom.Top - recHeader.Bottom - 6);


			g.PageUnit = GraphicsUnit.Millimeter;

			g.InterpolationMode        = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			g.SmoothingMode            = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			g.TextRenderingHint        = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			g.PixelOffsetMode          = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
			g.CompositingQuality       = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

			//paint all
			g.DrawImage(ChrMethod.Properties.Resources.ChromStarLogo, 
					new RectangleF(recHeader.Left, 
					recHeader.Bottom - ChrMethod.Properties.Resources.ChromStarLogo.Height/8, 
					ChrMethod.Properties.Resources.ChromStarLogo.Width/10, 
					ChrMethod.Properties.Resources.ChromStarLogo.Height/10));

			// The underline spans the logo width, which is the image's pixel width divided by ten,
			// read as millimeters, the same size the logo is drawn with.
			g.DrawLine(new Pen(Color.Black, 1), recHeader.Left, recHeader.Bottom - 0.5f, 
				recHeader.Left + ChrMethod.Properties.Resources.ChromStarLogo.Width/10, recHeader.Bottom - 0.5f);

			
			g.DrawLine(new Pen(Color.Black, 0.2f), recHeader.Left, recHeader.Bottom, recHeader.Right, recHeader.Bottom);

			g.DrawString(rm.GetString("AuditPrintHeader"), CH_HeadingFont, Brushes.Black, 
				recHeader.Left + ChrMethod.Properties.Resources.ChromStarLogo.Width/10 + 2, 
				recHeader.Bottom - ChrMethod.Properties.Resources.ChromStarLogo.Height/8);

			// The file name is right-aligned in the header by measuring it and subtracting its
			// width from the right edge.
			SizeF s = g.MeasureString(Path.GetFileName(this._FileName), CH_DataFont, (int) recPageBorders.Width);
			g.DrawString(Path.GetFileName(this._FileName), CH_DataFont, Brushes.Black, 
				recHeader.Right - s.Width, recHeader.Bottom - s.Height);

			//print data
			lineheight = 4;
			// Each body line takes 4 mm, and the body height divided by 4, truncated, gives the
			// lines per page.
			nPageLine = (int)(recPosition.Height / lineheight);

			// Adding 0.99999 before truncation rounds up: 130 lines at 61 per page gives 2.13 plus
			// 0.99999, so 3 pages. Math.Max keeps the count at 1 or more.
			nPageCount = Math.Max(1, (int)((float)this._PrintString.Length / (float)nPageLine + 0.99999f));

			while (_nPrintPosition < _PrintString.Length)
			{
				// OffsetY counts the lines drawn on this page. When it reaches nPageLine the page
				// is full, and the loop stops with the position left at the next unprinted line.
				if (nPageLine > OffsetY)
				{
					text = _PrintString[_nPrintPosition++];

					g.DrawString(text, CH_AuditFont, Brushes.Black, 
						new PointF(recPosition.Left, recPosition.Top + OffsetY * lineheight));

					OffsetY++;
				}
				else
				{
					e.HasMorePages = true;
					break;
				}
			}

			// _nCurrentPage counts pages already printed, so the first page shows 1.
			g.DrawString(rm.GetString("AuditPrintPage")+" "+(_nCurrentPage+1).ToString()+" "+rm.GetString("AuditPrintPageB")+" "+ nPageCount.ToString(), CH_DataFont, Brushes.Black, 
				recBottom, RightString);

			g.DrawString(System.DateTime.Now.ToString(), CH_DataFont, Brushes.Black, 
				recBottom, LeftString);

			g.DrawLine(new Pen(Color.Black, 0.2f), recBottom.Left, recBottom.Top, recBottom.Right, recBottom.Top);

			// Advanced after drawing, so the next PrintPage call labels the following page.
			_nCurrentPage++;
		}

		private void CloseButt_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The designer container owns the image list created in InitializeComponent, so
				// disposing it releases that too.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MethodAuditTrailForm));
			this.AuditTrailTV = new System.Windows.Forms.TreeView();
			this.EntryList = new System.Windows.Forms.ImageList(this.components);
			this.FilterLBL = new System.Windows.Forms.Label();
			this.FilterCB = new System.Windows.Forms.ComboBox();
			this.OptionsGB = new System.Windows.Forms.GroupBox();
			this.ToLBL = new System.Windows.Forms.Label();
			this.EndTimeCB = new System.Windows.Forms.ComboBox();
			this.FromLBL = new System.Windows.Forms.Label();
			this.StartTimeCB = new System.Windows.Forms.ComboBox();
			this.ViewItemsLBL = new System.Windows.Forms.Label();
			this.CleanUpButt = new System.Windows.Forms.Button();
			this.CleanGB = new System.Windows.Forms.GroupBox();
			this.CleanToCB = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.CleanToLBL = new System.Windows.Forms.Label();
			this.CleanFromLBL = new System.Windows.Forms.Label();
			this.PrintButton = new System.Windows.Forms.Button();
			this.CloseButt = new System.Windows.Forms.Button();
			this.OptionsGB.SuspendLayout();
			this.CleanGB.SuspendLayout();
			this.SuspendLayout();
			// 
			// AuditTrailTV
			// 
			this.AuditTrailTV.AccessibleDescription = null;
			this.AuditTrailTV.AccessibleName = null;
			resources.ApplyResources(this.AuditTrailTV, "AuditTrailTV");
			this.AuditTrailTV.BackgroundImage = null;
			this.AuditTrailTV.ImageList = this.EntryList;
			this.AuditTrailTV.Name = "AuditTrailTV";
			// 
			// EntryList
			// 
			this.EntryList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("EntryList.ImageStream")));
			global::ChrMethod.Properties.Resources.FillBlank(this.EntryList, 7);
			this.EntryList.TransparentColor = System.Drawing.Color.Transparent;
			this.EntryList.Images.SetKeyName(0, "Update.png");
			this.EntryList.Images.SetKeyName(1, "Calibration.png");
			this.EntryList.Images.SetKeyName(2, "CleanUp.png");
			this.EntryList.Images.SetKeyName(3, "Value.png");
			this.EntryList.Images.SetKeyName(4, "New16.png");
			this.EntryList.Images.SetKeyName(5, "SignumMenu.png");
			this.EntryList.Images.SetKeyName(6, "Comment16.png");
			// 
			// FilterLBL
			// 
			this.FilterLBL.AccessibleDescription = null;
			this.FilterLBL.AccessibleName = null;
			resources.ApplyResources(this.FilterLBL, "FilterLBL");
			this.FilterLBL.Font = null;
			this.FilterLBL.Name = "FilterLBL";
			// 
			// FilterCB
			// 
			this.FilterCB.AccessibleDescription = null;
			this.FilterCB.AccessibleName = null;
			resources.ApplyResources(this.FilterCB, "FilterCB");
			this.FilterCB.BackgroundImage = null;
			this.FilterCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.FilterCB.Font = null;
			this.FilterCB.FormattingEnabled = true;
			this.FilterCB.Name = "FilterCB";
			this.FilterCB.SelectedIndexChanged += new System.EventHandler(this.OnFilterChanged);
			// 
			// OptionsGB
			// 
			this.OptionsGB.AccessibleDescription = null;
			this.OptionsGB.AccessibleName = null;
			resources.ApplyResources(this.OptionsGB, "OptionsGB");
			this.OptionsGB.BackgroundImage = null;
			this.OptionsGB.Controls.Add(this.ToLBL);
			this.OptionsGB.Controls.Add(this.EndTimeCB);
			this.OptionsGB.Controls.Add(this.FromLBL);
			this.OptionsGB.Controls.Add(this.StartTimeCB);
			this.OptionsGB.Controls.Add(this.ViewItemsLBL);
			this.OptionsGB.Controls.Add(this.FilterCB);
			this.OptionsGB.Controls.Add(this.FilterLBL);
			this.OptionsGB.Font = null;
			this.OptionsGB.Name = "OptionsGB";
			this.OptionsGB.TabStop = false;
			// 
			// ToLBL
			// 
			this.ToLBL.AccessibleDescription = null;
			this.ToLBL.AccessibleName = null;
			resources.ApplyResources(this.ToLBL, "ToLBL");
			this.ToLBL.Font = null;
			this.ToLBL.Name = "ToLBL";
			// 
			// EndTimeCB
			// 
			this.EndTimeCB.AccessibleDescription = null;
			this.EndTimeCB.AccessibleName = null;
			resources.ApplyResources(this.EndTimeCB, "EndTimeCB");
			this.EndTimeCB.BackgroundImage = null;
			this.EndTimeCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.EndTimeCB.Font = null;
			this.EndTimeCB.FormattingEnabled = true;
			this.EndTimeCB.Name = "EndTimeCB";
			this.EndTimeCB.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
			// 
			// FromLBL
			// 
			this.FromLBL.AccessibleDescription = null;
			this.FromLBL.AccessibleName = null;
			resources.ApplyResources(this.FromLBL, "FromLBL");
			this.FromLBL.Font = null;
			this.FromLBL.Name = "FromLBL";
			// 
			// StartTimeCB
			// 
			this.StartTimeCB.AccessibleDescription = null;
			this.StartTimeCB.AccessibleName = null;
			resources.ApplyResources(this.StartTimeCB, "StartTimeCB");
			this.StartTimeCB.BackgroundImage = null;
			this.StartTimeCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.StartTimeCB.Font = null;
			this.StartTimeCB.FormattingEnabled = true;
			this.StartTimeCB.Name = "StartTimeCB";
			this.StartTimeCB.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
			// 
			// ViewItemsLBL
			// 
			this.ViewItemsLBL.AccessibleDescription = null;
			this.ViewItemsLBL.AccessibleName = null;
			resources.ApplyResources(this.ViewItemsLBL, "ViewItemsLBL");
			this.ViewItemsLBL.Font = null;
			this.ViewItemsLBL.Name = "ViewItemsLBL";
			// 
			// CleanUpButt
			// 
			this.CleanUpButt.AccessibleDescription = null;
			this.CleanUpButt.AccessibleName = null;
			resources.ApplyResources(this.CleanUpButt, "CleanUpButt");
			this.CleanUpButt.BackgroundImage = null;
			this.CleanUpButt.Font = null;
			this.CleanUpButt.Name = "CleanUpButt";
			this.CleanUpButt.UseVisualStyleBackColor = true;
			this.CleanUpButt.Click += new System.EventHandler(this.OnCleanUpHistory);
			// 
			// CleanGB
			// 
			this.CleanGB.AccessibleDescription = null;
			this.CleanGB.AccessibleName = null;
			resources.ApplyResources(this.CleanGB, "CleanGB");
			this.CleanGB.BackgroundImage = null;
			this.CleanGB.Controls.Add(this.CleanToCB);
			this.CleanGB.Controls.Add(this.label3);
			this.CleanGB.Controls.Add(this.CleanToLBL);
			this.CleanGB.Controls.Add(this.CleanUpButt);
			this.CleanGB.Controls.Add(this.CleanFromLBL);
			this.CleanGB.Font = null;
			this.CleanGB.Name = "CleanGB";
			this.CleanGB.TabStop = false;
			// 
			// CleanToCB
			// 
			this.CleanToCB.AccessibleDescription = null;
			this.CleanToCB.AccessibleName = null;
			resources.ApplyResources(this.CleanToCB, "CleanToCB");
			this.CleanToCB.BackgroundImage = null;
			this.CleanToCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CleanToCB.Font = null;
			this.CleanToCB.FormattingEnabled = true;
			this.CleanToCB.Name = "CleanToCB";
			this.CleanToCB.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.AccessibleDescription = null;
			this.label3.AccessibleName = null;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Font = null;
			this.label3.Name = "label3";
			// 
			// CleanToLBL
			// 
			this.CleanToLBL.AccessibleDescription = null;
			this.CleanToLBL.AccessibleName = null;
			resources.ApplyResources(this.CleanToLBL, "CleanToLBL");
			this.CleanToLBL.Font = null;
			this.CleanToLBL.Name = "CleanToLBL";
			// 
			// CleanFromLBL
			// 
			this.CleanFromLBL.AccessibleDescription = null;
			this.CleanFromLBL.AccessibleName = null;
			resources.ApplyResources(this.CleanFromLBL, "CleanFromLBL");
			this.CleanFromLBL.Font = null;
			this.CleanFromLBL.Name = "CleanFromLBL";
			// 
			// PrintButton
			// 
			this.PrintButton.AccessibleDescription = null;
			this.PrintButton.AccessibleName = null;
			resources.ApplyResources(this.PrintButton, "PrintButton");
			this.PrintButton.BackgroundImage = null;
			this.PrintButton.Font = null;
			this.PrintButton.Name = "PrintButton";
			this.PrintButton.UseVisualStyleBackColor = true;
			this.PrintButton.Click += new System.EventHandler(this.OnPrintClicked);
			// 
			// CloseButt
			// 
			this.CloseButt.AccessibleDescription = null;
			this.CloseButt.AccessibleName = null;
			resources.ApplyResources(this.CloseButt, "CloseButt");
			this.CloseButt.BackgroundImage = null;
			this.CloseButt.Font = null;
			this.CloseButt.Name = "CloseButt";
			this.CloseButt.UseVisualStyleBackColor = true;
			this.CloseButt.Click += new System.EventHandler(this.CloseButt_Click);
			// 
			// MethodAuditTrailForm
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.CloseButt);
			this.Controls.Add(this.PrintButton);
			this.Controls.Add(this.CleanGB);
			this.Controls.Add(this.OptionsGB);
			this.Controls.Add(this.AuditTrailTV);
			this.Font = null;
			this.Icon = null;
			this.MaximizeBox = false;
			this.Name = "MethodAuditTrailForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.OptionsGB.ResumeLayout(false);
			this.OptionsGB.PerformLayout();
			this.CleanGB.ResumeLayout(false);
			this.CleanGB.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
