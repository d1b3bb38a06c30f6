using System;
using System.Collections.Generic;

namespace ZedGraph
{
	/// <summary>
	/// A specialized <see cref="List{ZoomState}"/> collection that includes methods to facilitate keeping track
	/// of multiple <see cref="ZoomState"/> operations in a "Last In First Out" (LIFO) manner.
	/// </summary>
	/// <remarks><see cref="ZoomState"/> objects are added to the top of the stack using
	/// <see cref="ZoomStateStack.Push(GraphPane pane, ZoomState.StateType type)"/>, and individual states are popped off using
	/// <see cref="ZoomStateStack.Pop(GraphPane pane)"/>.  All of the states on the stack can be removed and applied
	/// to the graph using <see cref="ZoomStateStack.PopAll(GraphPane pane)"/>.</remarks>
	[Serializable]
	public class ZoomStateStack : List<ZoomState>, ICloneable
	{

		/// <summary>
		/// Default constructor that creates a new stack
		/// </summary>
		public ZoomStateStack()
		{
		}

		/// <summary>
		/// The Copy Constructor
		/// </summary>
		/// <param name="rhs">The <see cref="ZoomStateStack"/> object from which to copy</param>
		public ZoomStateStack( ZoomStateStack rhs )
		{
			// Each entry is rebuilt with new ZoomState(state), so the two stacks never hold the
			// same ZoomState object.
			foreach ( ZoomState state in rhs )
				this.Add( new ZoomState(state) );
		}
		/// <summary>
		/// Implement the <see cref="ICloneable"/> interface in a typesafe manner by just
		/// calling the typed version of <see cref="Clone"/>
		/// </summary>
		/// <returns>A deep copy of this object</returns>
		object ICloneable.Clone()
		{
			// Forwards to the typed Clone, so both interfaces give the same result.
			return this.Clone();
		}

		/// <summary>
		/// Typesafe, deep-copy clone method.
		/// </summary>
		/// <returns>A new, independent copy of this class</returns>
		public ZoomStateStack Clone()
		{
			return new ZoomStateStack( this );
		}

		/// <summary>
		/// Readonly property that tells whether the stack is empty or not.
		/// </summary>
		/// <value>true if the stack is empty, false if there are <see cref="ZoomState"/> items in the stack.</value>
		public bool IsEmpty
		{
			get { return this.Count == 0; }
		}

		/// <summary>
		/// Add a new <see cref="ZoomState"/> item to the top of the stack based on the current
		/// state of the <see cref="GraphPane.XAxis"/> and <see cref="GraphPane.YAxis"/> scale
		/// min, max, and range settings.
		/// </summary>
		/// <param name="pane">The <see cref="GraphPane"/> object that is being used to save
		/// the <see cref="ZoomState"/> information
		/// </param>
		/// <param name="type">The type of zoom that is taking place.  This value is retained
		/// as part of the <see cref="ZoomState"/> object, and is only informational.
		/// </param>
		/// <returns>A <see cref="ZoomState"/> object containing the state is returned</returns>
		/// <remarks>The <see cref="Top"/> side of the stack contains the most recent
		/// <see cref="ZoomState"/> information.</remarks>
		public ZoomState Push( GraphPane pane, ZoomState.StateType type )
		{
			// The state is read from the pane as it is now, so call this before changing the axes,
			// or the stack records the new view instead of the one to return to.
			ZoomState state = new ZoomState( pane, type );
			this.Add( state );
			return state;
		}

		/// <summary>
		/// Add a new <see cref="ZoomState"/> item to the top of the stack.
		/// </summary>
		/// <param name="state">The state object to be added to the stack</param>
		/// <returns>A <see cref="ZoomState"/> object containing the state is returned</returns>
		/// <remarks>
		/// The <see cref="Top"/> side of the stack contains the most recent
		/// <see cref="ZoomState"/> information.
		/// </remarks>
		public ZoomState Push( ZoomState state )
		{
			// The given object itself is stored, so later changes to it also change this stack
			// entry.
			this.Add( state );
			return state;
		}

		/// <summary>
		/// Pop off the lastest <see cref="ZoomState"/> from the stack and apply it to the
		/// specified <see cref="GraphPane"/> object.
		/// </summary>
		/// <param name="pane">The <see cref="GraphPane"/> object that is to be
		/// effected by the <see cref="ZoomState"/> object.
		/// </param>
		/// <returns>A <see cref="ZoomState"/> object containing the state is returned</returns>
		/// <remarks>
		/// The <see cref="Top"/> side of the stack contains the most recent
		/// <see cref="ZoomState"/> information.
		/// </remarks>
		public ZoomState Pop( GraphPane pane )
		{
			// An empty stack returns null and leaves the pane untouched; callers must check for
			// null.
			if ( !IsEmpty )
			{
				// The top of the stack is the last list element. It is removed before ApplyState
				// runs, so if applying throws, the state is already gone from the stack.
				ZoomState state = this[Count - 1];
				this.RemoveAt( Count - 1 );

				state.ApplyState( pane );

				return state;
			}
			else
				return null;
		}

		/// <summary>
		/// Remove all of the <see cref="ZoomState"/> items from the stack, and
		/// apply the <see cref="ZoomState"/> that was at the bottom of the stack
		/// to the specified <see cref="GraphPane"/> object.
		/// </summary>
		/// <param name="pane">The <see cref="GraphPane"/> object that is to be
		/// effected by the <see cref="ZoomState"/> object.
		/// </param>
		/// <returns>A <see cref="ZoomState"/> object containing the state is returned</returns>
		/// <remarks>
		/// The <see cref="Top"/> side of the stack contains the most recent
		/// <see cref="ZoomState"/> information.
		/// </remarks>
		public ZoomState PopAll( GraphPane pane )
		{
			if ( !IsEmpty )
			{
				// Index 0 is the oldest state, taken before the first recorded zoom. After pushes
				// A, B, C, this applies A and leaves the stack empty.
				ZoomState state = this[0];
				this.Clear();

				state.ApplyState( pane );

				return state;
			}
			else
				return null;
		}

		/// <summary>
		/// Readonly property to access the <see cref="ZoomState"/> item on the
		/// top of the stack.
		/// </summary>
		/// <value>A <see cref="ZoomState"/> object containing the last state added
		/// to the stack, or null if the stack is empty.</value>
		public ZoomState Top
		{
			get
			{
				// Returns null rather than throwing when the stack is empty, and never removes
				// anything.
				if ( IsEmpty )
					return null;
				else
					return this[Count - 1];
			}
		}
	}
}
