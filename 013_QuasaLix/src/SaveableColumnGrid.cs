/*
 * Grid whose column definitions are saved to XML as a ColumnSet of DataColumn entries, with each
 * entry's width updated from the displayed columns when it is saved. Subclasses supply base
 * columns, reload data and react to loaded columns through virtual hooks that do nothing here.
 */
using System.Xml.Serialization;
using System.Drawing.Printing;

namespace QuasaLix
{
	[XmlInclude(typeof(MethodGrid))]
	[XmlInclude(typeof(ResultGrid))]
	[XmlInclude(typeof(PeakPurityGrid))]
	[XmlInclude(typeof(ResultAuditTrailGrid))]

	public class SaveableColumnGrid : ReportGrid
	{
		/// <summary>
		/// Saved definition of one column: captions, width, the index of the value it shows, a
		/// format string and whether to sum it. The calculated sum and the two capability flags
		/// exist only at runtime.
		/// </summary>
		public class DataColumn
		{
			public string	Text;
            public string Text2;
            public float	Width;

            [XmlElement("DataColumnIndex")]
			public int		nValueIndex;
			public string	Format;
            [XmlElement("SumCalculation")]
            public bool bUseSum;

			[XmlIgnore]
			public float	fCalculatedSum;

			[XmlIgnore]
			public bool		IsFormatable;

			[XmlIgnore]
			public bool		IsSumable;

			public DataColumn()
			{
				Text = "";
				// -1 is the value index when XML loading builds the column through this
				// constructor and the element is absent.
				nValueIndex = -1;
				Width = 40;
				Format = "N2";
				IsFormatable = false;
                Text2 = null;
                bUseSum = false;
                fCalculatedSum = 0;
			}

			public DataColumn(string s, float w, int i)
			{
				Text = s;
				Width = w;
				nValueIndex = i;
				Format = "N2";
				IsFormatable = false;
				Text2 = null;
                bUseSum = false;
                fCalculatedSum = 0;
				IsSumable = false;
			}

			public DataColumn(string s, float w, int i, string f)
			{
				Text = s;
				Width = w;
				nValueIndex = i;
				Format = f;
				IsFormatable = false;
                Text2 = null;
                bUseSum = false;
                fCalculatedSum = 0;
				IsSumable = false;
			}

			public DataColumn(string s, float w, int i, string f, bool Sum)
			{
				Text = s;
				Width = w;
				nValueIndex = i;
				Format = f;
                IsFormatable = false;
				Text2 = null;
				bUseSum = Sum;
				fCalculatedSum = 0;
				IsSumable = false;
			}

			public DataColumn(string s, float w, int i, string f, bool Sum, bool bIsSumable)
			{
				Text = s;
				Width = w;
				nValueIndex = i;
				Format = f;
				IsFormatable = false;
				Text2 = null;
				bUseSum = Sum;
                fCalculatedSum = 0;
				IsSumable = bIsSumable;
			}
		}

		protected DataColumn[]	_ColumnSet;

		public SaveableColumnGrid()
		{
			_ColumnSet = null;
		}


		/// <summary>
		/// The designer gets a DataGridControl instead of the base grid control.
		/// </summary>
		protected override void MoreDisignerLoadings()
		{
			ReportControl = new DataGridControl(this);
		}

        public virtual DataColumn[] GetBaseColumns()
        {
            return null;
        }

		public virtual void Reload()
		{

		}


		// Save as XML Construct 
		
		[XmlArray("ColumnSet"), XmlArrayItem("Column")]
		public DataColumn[] ColumnSet 
		{
			get
			{
				// Before handing the definitions out, copies each displayed column's width into
				// the first definition whose Text or Text2 equals its caption, so widths resized
				// in the designer get saved.
				for(int i= 0; i < _Columns.Count; i++)
				{
					for(int j = 0; j < _ColumnSet.Length; j++)
					{
						if((_Columns[i].Text == _ColumnSet[j].Text) ||
							(_Columns[i].Text == _ColumnSet[j].Text2))
						{
							_ColumnSet[j].Width = _Columns[i].Width;
							break;
						}
					}
				}


				return _ColumnSet;
			}
			
			set
			{
				// Loading replaces the whole set, then lets subclasses rebuild from it through
				// OnColumnsLoaded.
				_ColumnSet = value;
				OnColumnsLoaded();
			}
		}


		public virtual void OnColumnsLoaded()
		{}
	}
}
