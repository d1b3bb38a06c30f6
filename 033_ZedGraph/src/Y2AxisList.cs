using System;
using System.Collections.Generic;
#region Using directives


#endregion

namespace ZedGraph
{
	/// <summary>
	/// A collection class containing a list of <see cref="Y2Axis"/> objects that make
	/// up the pane.  This collection is derived from List, and therefore
	/// supports most list-type of collection methods (Add, Remove, etc.).
	/// </summary>
	[Serializable]
	public class Y2AxisList : List<Y2Axis>, ICloneable
	{
		public Y2AxisList()
		{
		}

		/// <summary>
		/// The Copy Constructor
		/// </summary>
		/// <param name="rhs">The Y2AxisList object from which to copy</param>
		public Y2AxisList(Y2AxisList rhs)
		{
			// Each entry is the axis's Clone result, not the same reference held by rhs.
			foreach (Y2Axis axis in rhs)
				this.Add(axis.Clone());
		}

		#region ICloneable Members
		object ICloneable.Clone()
		{
			return this.Clone();
		}
		public Y2AxisList Clone()
		{
			return new Y2AxisList(this);
		}
		#endregion

		#region Indexer Accessors

		/// <summary>
		/// Indexer to access the specified <see cref="Y2Axis"/> object by
		/// ordinal position in the list.
		/// </summary>
		/// <param name="index">The ordinal position (zero-based) of the
		/// <see cref="Y2Axis"/> object to be accessed.</param>
		/// <value>A reference to the <see cref="Y2Axis"/> object</value>
		public Y2Axis this[int index]
		{
			// An index outside 0..Count-1 returns null instead of throwing. This get-only indexer
			// hides the List indexer when the list is used through this type.
			get { return (index >= 0 && index < this.Count) ? base[index] : null; }
		}

		/// <summary>
		/// Indexer to access the specified <see cref="Y2Axis"/> object by its
		/// <see cref="ZedGraph.Axis.Title"/>.
		/// </summary>
		/// <param name="title">The title of the desired <see cref="Y2Axis"/>.</param>
		/// <value>A reference to the <see cref="Y2Axis"/> object</value>
		public Y2Axis this[string title]
		{
			get
			{
				int index = this.IndexOf(title);
				return (index >= 0 ? this[index] : null);
			}
		}

		/// <summary>
		/// Gets the ordinal position of the <see cref="Y2Axis"/> that matches the
		/// specified title name.
		/// </summary>
		/// <param name="title">The title of the <see cref="Y2Axis"/> to be accessed.</param>
		/// <value>
		/// The ordinal position (zero-based) of the <see cref="Y2Axis"/> that
		/// matches the specified title name.  If the <see cref="Y2Axis"/> is not
		/// found, then -1 is returned.
		/// </value>
		/// <seealso cref="this[string]"/>
		public int IndexOf(string title)
		{
			int index = 0;
			foreach (Y2Axis axis in this)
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
			foreach (Y2Axis curve in this)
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
		/// Create a new <see cref="Y2Axis"/> object
		/// </summary>
		/// <param name="title">The label text for the new axis</param>
		/// <returns>
		/// The ordinal position (zero-based) of the newly added
		/// <see cref="Y2Axis"/> in the collection
		/// </returns>
		public int Add(string title)
		{
			Y2Axis yAxis = new Y2Axis(title);
			this.Add(yAxis);
			// List.Add appends, so the new axis is at Count - 1.
			return this.Count - 1;
		}

		#endregion
	}
}
