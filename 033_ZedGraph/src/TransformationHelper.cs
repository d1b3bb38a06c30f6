/*
 * Adds interactive selection overlays to a ZedGraph pane, acting as a LineItem whose Draw renders
 * only those overlays. SelectWindow or SelectLiniar arms a mode. SetMouse, fed mouse moves, then
 * highlights the time window under the cursor or snaps to a curve sample. SetMouseUp, fed left
 * clicks, raises OnTimeWindowClicked, or on the second click OnLiniarSelected, and returns to
 * Action.None. Draw must run before SetMouse, because Draw captures the axes that SetMouse needs.
 */
using System;
using System.Collections.Generic;
using ZedGraph;
using System.Drawing;
using System.Windows.Forms;

namespace ZedGraph
{
	public class TransformationHelper : LineItem
	{
		public delegate void TimeWindowClicked(TimeWindow wnd);
		private TimeWindowClicked _TimeWindowClicked;
		/// <summary>
		/// Handlers are added and removed under a lock on this instance.
		/// </summary>
		public event TimeWindowClicked OnTimeWindowClicked
		{
			add
			{
				lock (this)
				{
					_TimeWindowClicked += value;
				}
			}
			remove
			{
				lock (this)
				{
					_TimeWindowClicked -= value;
				}
			}
		}
		public delegate void LiniarSelected(PointF Start, PointF End);
		private LiniarSelected _LiniarSelected;
		public event LiniarSelected OnLiniarSelected
		{
			add
			{
				lock (this)
				{
					_LiniarSelected += value;
				}
			}
			remove
			{
				lock (this)
				{
					_LiniarSelected -= value;
				}
			}
		}
		public enum Action
		{
			None,
			SelectWindow,
			SelectLiniar,
		}
		/// <summary>
		/// XStart and XEnd are X-axis values, and SetMouse sets Selected. The parameterless
		/// constructor marks both ends as -1.
		/// </summary>
		public class TimeWindow
		{
			public float XStart;
			public float XEnd;
			public object Tag;
			public bool Selected;
			public TimeWindow(float Start, float End, object tag)
			{
				XStart = Start;
				XEnd = End;
				Tag = tag;
			}
			public TimeWindow()
			{
				XStart = -1;
				XEnd = -1;
				Tag = null;
			}
		};
		private Action _Action = Action.None;
		private Axis _XAxis;
		private Axis _YAxis;
		private List<TimeWindow> _WindowList = null;
		private float[] _SelectionCurve;
		private float _CurveSlirt;
		/// <summary>
		/// Start and end are kept in curve-index units, that is, axis X times 60000 divided by
		/// _CurveSlirt. PointF.Empty means unset, so a point at exactly (0,0) also counts as unset.
		/// </summary>
		private PointF _Start, _End;
		/// <summary>
		/// Holds axis units and is cleared on every mouse move, so Draw shows only the current
		/// snap.
		/// </summary>
		private PointF _SelectedPointOnCurve;
		private Brush _PeakWndBrush;
		private Brush _SelectedPeakWndBrush;
		private Pen _BaseLineCorrectionPen;
		public TransformationHelper()
			: base((string)null)
		{
			_PeakWndBrush = new SolidBrush(Color.FromArgb(50, Color.Gray));
			_SelectedPeakWndBrush = new SolidBrush(Color.FromArgb(50, Color.Red));
			_BaseLineCorrectionPen = new Pen(Color.Red, 2);
			_BaseLineCorrectionPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			_BaseLineCorrectionPen.StartCap = _BaseLineCorrectionPen.EndCap = System.Drawing.Drawing2D.LineCap.Round;
		}
		public Action CurrentAction { get { return _Action; } }
		/// <summary>
		/// Leaves _Start, _End and the selection curve as they are; only the mode and the window
		/// list are dropped.
		/// </summary>
		public void Cancel()
		{
			_Action = Action.None;
			_WindowList = null;
		}
		public void SelectWindow(List<TimeWindow> WindowList)
		{
			_WindowList = WindowList;
			_Action = Action.SelectWindow;
			_SelectedPointOnCurve = PointF.Empty;
		}
		public void SelectLiniar(float[] Curve, float Slirt)
		{
			_Action = Action.SelectLiniar;
			_CurveSlirt = Slirt;
			_SelectionCurve = Curve;
			_Start = PointF.Empty;
			_End = PointF.Empty;
		}


		/// <summary>
		/// Does nothing until Draw has stored _XAxis and _YAxis.
		/// </summary>
		public void SetMouse(MouseEventArgs e, GraphPane pane)
		{
			float start;
			float end;
			_SelectedPointOnCurve = PointF.Empty;
			float c;
			if (_XAxis != null && _YAxis != null)
			{
				if (_WindowList != null && _Action == Action.SelectWindow)
					foreach (TimeWindow window in _WindowList)
					{
						start = _XAxis.Scale.Transform(window.XStart);
						end = _XAxis.Scale.Transform(window.XEnd);
						// The pixel range is half-open, so a cursor exactly on XEnd falls outside
						// the window.
						if (e.X >= start && e.X < end)
						{
							if (!window.Selected) window.Selected = true;
						}
						else if (window.Selected)
							window.Selected = false;
					}
				else if (_SelectionCurve != null && _Action == Action.SelectLiniar)
					try
					{
						// For example, with _CurveSlirt 500 and a cursor at axis X 0.1: 0.1 ×
						// 60000 / 500 = 12, so index 12 is used, and the snapped X is 12 × 500 /
						// 60000 = 0.1.
						c = (float)_XAxis.Scale.ReverseTransform(e.X);
						c *= 60000;
						c = c / _CurveSlirt;
						c = (int)c;
						if (c < _SelectionCurve.Length && c >= 0)
							_SelectedPointOnCurve = new PointF(c * _CurveSlirt / 60000, _SelectionCurve[(int)c]);
						if (_Start != PointF.Empty && _SelectedPointOnCurve != PointF.Empty)
						{
							start = (_Start.X / 60000) * _CurveSlirt;
							// Once a start exists, the snap is pushed at least one sample to the
							// right of it.
							if (_SelectedPointOnCurve.X <= start)
							{
								_SelectedPointOnCurve.X = start + _CurveSlirt / 60000;
								_SelectedPointOnCurve.Y = _SelectionCurve[(int)((float)_SelectedPointOnCurve.X * 60000 / _CurveSlirt)];
							}
						}
					}
					catch (Exception)
					{
						// Any failure, such as pushing the index past the array end, leaves no
						// point selected.
						_SelectedPointOnCurve = PointF.Empty;
					}
			}
		}

		public void SetMouseUp(MouseEventArgs e, GraphPane pane)
		{
			bool selected = false;
			if (e.Button == MouseButtons.Left)
			{
				if (_WindowList != null && _Action == Action.SelectWindow)
				{
					// With no subscriber, clicks are ignored and the mode stays armed.
					if (_TimeWindowClicked != null)
					{
						foreach (TimeWindow window in _WindowList)
						{
							if (window.Selected)
							{
								selected = true;
								_TimeWindowClicked(window);
								break;
							}
						}
						if (selected)
						{
							_WindowList = null;
							_Action = Action.None;
						}
					}
				}
				else if (_Action == Action.SelectLiniar)
				{
					if (_SelectedPointOnCurve != PointF.Empty)
					{
						// The first click fixes the start and the second fixes the end, fires the
						// event and ends the mode.
						if (_Start == PointF.Empty)
						{
							_Start = new PointF(_SelectedPointOnCurve.X * 60000 / _CurveSlirt, _SelectedPointOnCurve.Y);
						}
						else
						{
							_End = new PointF(_SelectedPointOnCurve.X * 60000 / _CurveSlirt, _SelectedPointOnCurve.Y);
							if (_LiniarSelected != null)
								_LiniarSelected(_Start, _End);
							_Action = Action.None;
						}
					}
				}
			}
		}
		internal bool IsZIncluded(GraphPane pane)
		{
			return false;
		}

		internal bool IsXIndependent(GraphPane pane)
		{
			return false;
		}
		public override void Draw(Graphics g, GraphPane pane, int pos, float scaleFactor)
		{
			// Caches the axes that SetMouse reads.
			_XAxis = GetXAxis(pane);
			_YAxis = GetYAxis(pane);
			System.Drawing.Drawing2D.SmoothingMode oldSmmothing;
			oldSmmothing = g.SmoothingMode;
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			if (_WindowList != null)
			{
				Brush b;
				foreach (TimeWindow window in _WindowList)
				{
					if (window.Selected)
						b = _SelectedPeakWndBrush;
					else
						b = _PeakWndBrush;
					g.FillRectangle(b, _XAxis.Scale.Transform(window.XStart), pane.Chart.Rect.Top, _XAxis.Scale.Transform(window.XEnd) - _XAxis.Scale.Transform(window.XStart), pane.Chart.Rect.Bottom);
				}
			}
			if (_SelectedPointOnCurve != PointF.Empty)
			{
				if (_Start != PointF.Empty)
				{
					float x0 = _XAxis.Scale.Transform((_Start.X * _CurveSlirt / 60000));
					// The slope m and intercept q are computed in pixels, so the dashed line runs
					// from the start through the snapped point out to the X-axis maximum.
					float m = (_YAxis.Scale.Transform(_SelectedPointOnCurve.Y) - _YAxis.Scale.Transform(_Start.Y)) / (_XAxis.Scale.Transform(_SelectedPointOnCurve.X) - x0);
					float q = _YAxis.Scale.Transform(_Start.Y) - m * x0;
					g.DrawLine(_BaseLineCorrectionPen, x0, _YAxis.Scale.Transform(_Start.Y), (float)_XAxis.Scale.Transform(_XAxis.Scale.Max), m * _XAxis.Scale.Transform(_XAxis.Scale.Max) + q);
				}
				// Draws a 12-pixel circle centered on the snapped point.
				g.DrawEllipse(_BaseLineCorrectionPen, ((float)_XAxis.Scale.Transform(_SelectedPointOnCurve.X)) - 6, ((float)_YAxis.Scale.Transform(_SelectedPointOnCurve.Y)) - 6, 12, 12);
			}
			g.SmoothingMode = oldSmmothing;
		}

		public override void DrawLegendKey(Graphics g, GraphPane pane, RectangleF rect, float scaleFactor)
		{
		}

		public override bool GetCoords(GraphPane pane, int i, out string coords)
		{

			coords = "";
			return false;
		}
	}
}
