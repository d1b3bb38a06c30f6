using System;
using System.Collections.Generic;
#region Using directives


#endregion

namespace ZedGraph
{
	/// <summary>
	/// A collection class containing a list of <see cref="YAxis"/> objects that make
	/// up the pane.  This collection is derived from List, and therefore
	/// supports most list-type of collection methods (Add, Remove, etc.).
	/// </summary>
	[Serializable]
	public class YAxisList : List<YAxis>, ICloneable
	{
		public YAxisList()
		{
		}

		/// <summary>
		/// The Copy Constructor
		/// </summary>
		/// <param name="rhs">The YAxisList object from which to copy</param>
		public YAxisList(YAxisList rhs)
		{
			// Each entry is the axis's Clone result, not the same reference held by rhs.
			foreach (YAxis axis in rhs)
				this.Add(axis.Clone());
		}

		#region ICloneable Members
		object ICloneable.Clone()
		{
			return this.Clone();
		}
		public YAxisList Clone()
		{
			return new YAxisList(this);
		}
		#endregion

		#region Indexer Accessors

		/// <summary>
		/// Indexer to access the specified <see cref="YAxis"/> object by
		/// ordinal position in the list.
		/// </summary>
		/// <param name="index">The ordinal position (zero-based) of the
		/// <see cref="YAxis"/> object to be accessed.</param>
		/// <value>A reference to the <see cref="YAxis"/> object</value>
		public YAxis this[int index]
		{
			// An index outside 0..Count-1 returns null instead of throwing. This get-only indexer
			// hides the List indexer when the list is used through this type.
			get { return (index >= 0 && index < this.Count) ? base[index] : null; }
		}

		/// <summary>
		/// Indexer to access the specified <see cref="YAxis"/> object by its
		/// <see cref="ZedGraph.Axis.Title"/>.
		/// </summary>
		/// <param name="title">The title of the desired <see cref="YAxis"/>.</param>
		/// <value>A reference to the <see cref="YAxis"/> object</value>
		public YAxis this[string title]
		{
			get
			{
				int index = this.IndexOf(title);
				return (index >= 0 ? this[index] : null);
			}
		}

		/// <summary>
		/// Gets the ordinal position of the <see cref="YAxis"/> that matches the
		/// specified title name.
		/// </summary>
		/// <param name="title">The title of the <see cref="YAxis"/> to be accessed.</param>
		/// <value>
		/// The ordinal position (zero-based) of the <see cref="YAxis"/> that
		/// matches the specified title name.  If the <see cref="YAxis"/> is not
		/// found, then -1 is returned.
		/// </value>
		/// <seealso cref="this[string]"/>
		public int IndexOf(string title)
		{
			int index = 0;
			foreach (YAxis axis in this)
			{
				// The raw title text is matched case-insensitively, and with duplicate titles the
				// first one wins. A null title matches only an axis whose text is null.
				if (String.Compare(axis.Title._text, title, true) == 0)
					return index;
				index++;
			}

			return -1;
		}
		public int IndexOfTag(string tagStr)
		{
			int index = 0;
			foreach (YAxis curve in this)
			{
				// Only string tags can match, and they are compared case-insensitively. The first
				// match wins.
				if (curve.Tag != null && curve.Tag is string && String.Compare((string)curve.Tag, tagStr, true) == 0)
					return index;
				index++;
			}
			return -1;
		}
		/// <summary>
		/// Create a new <see cref="YAxis"/> object
		/// </summary>
		/// <param name="title">The label text for the new axis</param>
		/// <returns>
		/// The ordinal position (zero-based) of the newly added
		/// <see cref="YAxis"/> in the collection
		/// </returns>
		public int Add(string title)
		{
			YAxis yAxis = new YAxis(title);
			this.Add(yAxis);
			// List.Add appends, so the new axis is at Count - 1.
			return this.Count - 1;
		}

		#endregion
	}
}
