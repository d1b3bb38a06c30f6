/*
 * Displays and edits a step function on a ZedGraph pane. Each Parameter is drawn as a horizontal
 * segment at its value, running from its own time to the next point's time, or to the chart's
 * right edge for the last point. Draw stores the pane's axes, and the mouse handlers do nothing
 * until that has happened. While no drag is active, SetMouse hit-tests the pointer against each
 * segment. Once MouseDown turns the hovered segment into a drag, SetMouse moves its value and
 * corner times instead. MouseUp sorts the list by time, merges neighbours with equal values and
 * raises OnParameterChanged; the list passed to the constructor is edited in place.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Windows.Forms;


namespace ZedGraph {
  public class IntegrationParameterValueEditor : LineItem {
    /// <summary>
    /// Receives the type number given to the constructor and the live list itself, not a copy.
    /// </summary>
    public delegate void ParameterChanged (int ParameterType, List<Parameter> ParameterList);
    public event ParameterChanged OnParameterChanged;
    /// <summary>
    /// Pixel radius around a segment's end points that counts as a corner hit in
    /// RectangularLineHover.
    /// </summary>
    private const float _fEndDistance = 8f;
    /// <summary>
    /// One step of the function: fTimeValue holds from fTime until the next point's fTime.
    /// </summary>
    public class Parameter {
      public float fTime;
      public float fTimeValue;
      public Parameter (float fTime, float fTimeValue) {
        this.fTime = fTime;
        this.fTimeValue = fTimeValue;
      }
    }

    public enum EditMode { TimeLine, Window};

    private enum LineDragType { None, LeftCorner, Line, RightCorner }

    private enum SnapType { None, Left, Right }

    /// <summary>
    /// Describes the segment under the pointer or being dragged, which part of it was hit, the
    /// neighbour whose time follows a corner, and the snapping state of the drag.
    /// </summary>
    private class DragInformation {
      public int _nParameterIndex;
      public Parameter _Parameter;
      public Parameter _AffiliationLeft; //사선의 왼쪽에 걸리는 녀석
      public Parameter _AffiliationRight;//사선의 오른쪽에 걸리는 녀석
      public LineDragType _DragType;
      /// <summary>
      /// Set when the value snapped to a neighbour's value; _bSnapOut is set once the pointer later
      /// leaves the 5-pixel zone, and with both set, snapping stops for the rest of the drag.
      /// </summary>
      public bool _bSnapIn;
      public bool _bSnapOut;
      /// <summary>
      /// Records which neighbour was snapped to, so the other side is no longer checked during the
      /// same drag.
      /// </summary>
      public SnapType _SnapType;
      public DragInformation (int nIndex, Parameter Line, LineDragType Type) { 
        _nParameterIndex = nIndex; 
        _Parameter = Line; 
        _DragType = Type;
        _AffiliationLeft = null;
        _AffiliationRight = null;
        _bSnapIn = false;
        _bSnapOut = false;
        _SnapType = SnapType.None;
      }
    }
    private List<Parameter> _Integration;
    private DragInformation _Hover;
    private DragInformation _Drag;
    private Axis _XAxis;
    private Axis _YAxis;
    private Point _LastMouseDownPoint;
    /// <summary>
    /// Range that every dragged value is clamped to after rounding and snapping.
    /// </summary>
    private float _fMinScale;
    private float _fMaxScale;

    private int _nParameterType;

    /// <summary>
    /// When non-empty, dragged and newly added values are replaced by the nearest entry.
    /// </summary>
    private float[] _FixedValues;
    private EditMode _EditMode;
    public int ParameterType { get { return _nParameterType; } }
    public List<Parameter> Integration { get { return _Integration; } }
    public float[] FixedValues { get { return _FixedValues; } set { _FixedValues = value; } }
    public EditMode EditParameterMode { get { return _EditMode; } set { _EditMode = value; } }

    public IntegrationParameterValueEditor (int nParameterType, List<Parameter> Integration, float MinScale, float MaxScale)
      : base((string)null) {
      _Integration = Integration;
      _Hover = null;
      _Drag = null;
      _XAxis = null;
      _YAxis = null;
      _fMinScale = MinScale;
      _fMaxScale = MaxScale;
      _LastMouseDownPoint = Point.Empty;
      _nParameterType = nParameterType;
      _FixedValues = null;
      _EditMode = EditMode.TimeLine;
      _BaseLine = new Pen (Color.FromArgb (23, 111, 179), 2);
      _ConnectionPen = new Pen (Color.FromArgb (23, 111, 179), 1);
      _ConnectionPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
      _HoverLine = new Pen (Color.Red, 3f);
      _SeperatorTimeLine = new Pen (Color.Gray, 1f);
      _SeperatorTimeLine.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
      _SlopeSenseFont = new Font ("Microsoft Sans Serif", 7);
    }

    private Pen _BaseLine;
    private Pen _HoverLine;
    private Pen _SeperatorTimeLine;
    private Pen _ConnectionPen;
    private Font _SlopeSenseFont;

    /// <summary>
    /// Any exception from Sort is swallowed and the list stays in whatever order Sort left it.
    /// </summary>
    private void SortIntegrationList () {
      try {
        _Integration.Sort (CompareParameter);
      }
      catch (Exception) {
      }
    }

    /// <summary>
    /// Orders by time only; List.Sort is not stable, so points with equal times may swap places.
    /// </summary>
    public static int CompareParameter (Parameter x, Parameter y) {
      if (x.fTime < y.fTime)
        return -1;
      if (x.fTime > y.fTime)
        return 1;
      return 0;
      
    }


    /// <summary>
    /// Idle: rebuilds _Hover from the pointer position. Dragging: rewrites the dragged point's
    /// value, and for corner drags also its time or the next point's time.
    /// </summary>
    public void SetMouse (MouseEventArgs e, GraphPane pane) {
      LineDragType Hover;
      PointF Start = PointF.Empty;
      PointF End = PointF.Empty;
      PointF Left = PointF.Empty;
      // Returns when Draw has not yet stored an X axis.
      if (_XAxis == null && _XAxis == null)
        return;
      if (_Drag == null) {
        _Hover = null;
        // The loop does not stop at the first hit, so where segments overlap the later index wins.
        for (int i = 0; i < _Integration.Count; i++) {
          Start = new PointF (_XAxis.Scale.Transform (_Integration[i].fTime), _YAxis.Scale.Transform (_Integration[i].fTimeValue));
          if (i + 1 >= _Integration.Count) {
            End = new PointF (pane.Chart.Rect.Right, Start.Y);
          }
          else {
            End = new PointF (_XAxis.Scale.Transform (_Integration[i + 1].fTime), _YAxis.Scale.Transform (_Integration[i + 1].fTimeValue));
          }
          // Only the start y is used because each segment is horizontal at its own value.
          Hover = RectangularLineHover ((int)Start.X, (int)End.X, (int)Start.Y, e.Location);
          if (Hover != LineDragType.None) {
            _Hover = new DragInformation (i, _Integration[i], Hover);
            // A right corner lies on the next point's start, so that point is remembered and its
            // time follows the pointer.
            if ((i + 1 < _Integration.Count) && (Hover == LineDragType.RightCorner))
              _Hover._AffiliationRight = _Integration[i + 1];
            if ((i - 1 >= 0) && Hover == LineDragType.LeftCorner)
              _Hover._AffiliationLeft = _Integration[i - 1];

          }
        }
      }
      else {//Drag Process
        _Drag._Parameter.fTimeValue = (float)_YAxis.Scale.ReverseTransform (e.Y);
        if (_FixedValues != null && _FixedValues.Length > 0) {
          int nRnd = 0;
          for (int i = 0; i < _FixedValues.Length; i++) {
            // Picks the nearest fixed value; on a tie the lower index is kept.
            if (Math.Abs (_Drag._Parameter.fTimeValue - _FixedValues[i]) < Math.Abs (_Drag._Parameter.fTimeValue - _FixedValues[nRnd])) nRnd = i;
          }
          _Drag._Parameter.fTimeValue = _FixedValues[nRnd];
        }
        // Values above 10 round to whole numbers and smaller ones to one decimal, for example 12.6
        // becomes 13 and 3.46 becomes 3.5. Math.Round rounds halves to even, so 12.5 becomes 12.
        if (_Drag._Parameter.fTimeValue > 10)
          _Drag._Parameter.fTimeValue = (float)Math.Round (_Drag._Parameter.fTimeValue);
        else
          _Drag._Parameter.fTimeValue = (float)Math.Round (_Drag._Parameter.fTimeValue, 1);

        if (!_Drag._bSnapIn || !_Drag._bSnapOut) {
          if (_Drag._nParameterIndex - 1 >= 0 && _Drag._SnapType != SnapType.Right) {
            // Snaps when the pointer is within 5 pixels of the previous point's drawn height,
            // overriding the rounded value.
            if (Math.Abs (_YAxis.Scale.Transform (_Integration[_Drag._nParameterIndex - 1].fTimeValue) - e.Y) < 5) {
              _Drag._Parameter.fTimeValue = _Integration[_Drag._nParameterIndex - 1].fTimeValue;
              _Drag._bSnapIn = true;
              _Drag._SnapType = SnapType.Left;
            }
            else {
              if (_Drag._bSnapIn)
                _Drag._bSnapOut = true;
            }
          }
          if (_Drag._nParameterIndex + 1 < _Integration.Count && _Drag._SnapType != SnapType.Left) {
            if (Math.Abs (_YAxis.Scale.Transform (_Integration[_Drag._nParameterIndex + 1].fTimeValue) - e.Y) < 5) {
              _Drag._Parameter.fTimeValue = _Integration[_Drag._nParameterIndex + 1].fTimeValue;
              _Drag._bSnapIn = true;
              _Drag._SnapType = SnapType.Right;
            }
            else {
              if (_Drag._bSnapIn)
                _Drag._bSnapOut = true;
            }
          }
        }




        // Clamping runs last, so snapped and fixed values are also kept inside the scale range.
        _Drag._Parameter.fTimeValue = Math.Max (_fMinScale, Math.Min (_fMaxScale, _Drag._Parameter.fTimeValue));
        if (_Drag._DragType == LineDragType.LeftCorner) {
          // The first point's time is pinned to 0 rather than following the pointer.
          if (_Drag._nParameterIndex != 0)
            _Drag._Parameter.fTime = (float)_XAxis.Scale.ReverseTransform (e.X);
          else
            _Drag._Parameter.fTime = 0f;
        }
        if (_Drag._AffiliationRight != null)
          _Drag._AffiliationRight.fTime = (float)_XAxis.Scale.ReverseTransform (e.X);

      }
    }

    /// <summary>
    /// Corners are tested before the body, so on a segment shorter than 16 pixels the left corner
    /// wins. The body hit band is 6 pixels tall and centred on the line.
    /// </summary>
    private LineDragType RectangularLineHover (int nX, int nX2, int nY, Point Mouse) {
      if (BaseLineEditor.Hypotinuse (new PointF ((float)nX, (float)nY), new PointF ((float)Mouse.X, (float)Mouse.Y)) <= _fEndDistance)
        return LineDragType.LeftCorner;
      if (BaseLineEditor.Hypotinuse (new PointF ((float)nX2, (float)nY), new PointF ((float)Mouse.X, (float)Mouse.Y)) <= _fEndDistance)
        return LineDragType.RightCorner;
      if (new Rectangle (nX, nY - 3, nX2 - nX, 6).IntersectsWith (new Rectangle (Mouse.X, Mouse.Y, 1, 1)))
        return LineDragType.Line;
      return LineDragType.None;
    }

    /// <summary>
    /// Stores the press position for AddParameter. A left press over a segment turns the hover
    /// record itself into the drag, with the snap flags cleared.
    /// </summary>
    public void MouseDown (MouseEventArgs e, GraphPane pane) {
      if (_XAxis == null || _YAxis == null)
        return;
      _LastMouseDownPoint = e.Location;
      if (e.Button == MouseButtons.Left) {
        if (_Hover != null) {
          _Drag = _Hover;
          _Drag._bSnapIn = false;
          _Drag._bSnapOut = false;
        }
      }
    }

    /// <summary>
    /// Runs on every release, drag or not. Sorting first makes the equal-value merge compare
    /// neighbours in time order, and the second sort keeps the order after removals.
    /// </summary>
    public void MouseUp (MouseEventArgs e, GraphPane pane) {
      //Timescale재정의된 다음 빈 파라미터 즉 생성만 해두고 수정되지 않은 항목이 있을경우 삭제 
      //이 때 중복된 항목이 있을 경우 하나를 삭제도 포함되어 있음.      
      SortIntegrationList ();
      if (OptimizeParameter ()) {
        // The hover record's index may no longer match the list after removals.
        _Hover = null;
      }
      SortIntegrationList ();
      if (_Drag != null) {
        _Drag = null;
        if (OnParameterChanged != null)
          OnParameterChanged (_nParameterType, _Integration);
      }
    }


    /// <summary>
    /// Adds a point at the last press position, snapped to the nearest fixed value but, unlike a
    /// drag, neither rounded nor clamped.
    /// </summary>
    public void AddParameter () {
      if (_LastMouseDownPoint != Point.Empty) {
        _Integration.Add (new Parameter ((float)_XAxis.Scale.ReverseTransform (_LastMouseDownPoint.X), (float)_YAxis.Scale.ReverseTransform (_LastMouseDownPoint.Y)));
        if (_Integration.Count == 1)
          _Integration[0].fTime = 0f;//첫번째 요소는 항상 0
        if (_FixedValues != null && _FixedValues.Length > 0) {
          int nRnd = 0;
          for (int i = 0; i < _FixedValues.Length; i++) {
            if (Math.Abs (_Integration[_Integration.Count - 1].fTimeValue - _FixedValues[i]) < Math.Abs (_Integration[_Integration.Count - 1].fTimeValue - _FixedValues[nRnd])) nRnd = i;
          }
          _Integration[_Integration.Count - 1].fTimeValue = _FixedValues[nRnd];
        }
      }
      SortIntegrationList ();
    }

    /// <summary>
    /// Removes the later point of the first adjacent pair with equal values, then recurses until no
    /// pair is left. For example, values 2, 2, 5, 5 become 2, 5. Returns true if anything was
    /// removed.
    /// </summary>
    private bool OptimizeParameter () {
      bool bOptimized = false;
      for (int i = 0; i < _Integration.Count; i++) {
        if (i + 1 < _Integration.Count) {
          if (_Integration[i].fTimeValue == _Integration[i + 1].fTimeValue) {
            _Integration.Remove (_Integration[i + 1]);
            bOptimized = true;
            OptimizeParameter ();//Recursive하게 불러들여 중복항목라인을 Remove시킴 
            break;
          }
        }
      }
      return bOptimized;
    }

    internal bool IsZIncluded (GraphPane pane) {
      return false;
    }

    internal bool IsXIndependent (GraphPane pane) {
      return false;
    }

    public override void Draw (System.Drawing.Graphics g, GraphPane pane, int pos, float scaleFactor) {
      PointF Start = PointF.Empty;
      PointF End = PointF.Empty;
      PointF Left = PointF.Empty;
      PointF Right = PointF.Empty;

      StringFormat sFormat = new StringFormat ();
      bool bHover;
      SmoothingMode OldMode = g.SmoothingMode;
      sFormat.LineAlignment = StringAlignment.Far;
      sFormat.Alignment = StringAlignment.Center;

      // Stores the axes here; SetMouse, MouseDown and AddParameter depend on them.
      _XAxis = GetXAxis (pane);
      _YAxis = GetYAxis (pane);

      for (int i = 0; i < _Integration.Count; i++) {
        Start = new PointF (_XAxis.Scale.Transform (_Integration[i].fTime), _YAxis.Scale.Transform (_Integration[i].fTimeValue));
        if (i + 1 < _Integration.Count) {
          End = new PointF (_XAxis.Scale.Transform (_Integration[i + 1].fTime), _YAxis.Scale.Transform (_Integration[i + 1].fTimeValue));
        }
        else {
          End = new PointF (pane.Chart.Rect.Right, Start.Y);
        }
        // Two points ahead is the far end of the next segment; this gives the width of the
        // right-snap highlight.
        if (i + 2 < _Integration.Count) {
          Right = new PointF (_XAxis.Scale.Transform (_Integration[i + 2].fTime), _YAxis.Scale.Transform (_Integration[i + 2].fTimeValue));
        }
        else {
          Right = new PointF (pane.Chart.Rect.Right, Start.Y);
        }
        if (i - 1 >= 0) {
          Left = new PointF (_XAxis.Scale.Transform (_Integration[i - 1].fTime), _YAxis.Scale.Transform (_Integration[i - 1].fTimeValue));
        }
        else {
          Left = PointF.Empty;
        }

        bHover = false;
        if (_Hover != null && _Hover._Parameter == _Integration[i])
          bHover = true;

        // Adding 0.5 and truncating puts coordinates on whole pixels for crisp lines.
        Start = new PointF ((int)(Start.X + 0.5f), (int)(Start.Y + 0.5f));
        End = new PointF ((int)(End.X + 0.5f), (int)(End.Y + 0.5f));
        Left = new PointF ((int)(Left.X + 0.5f), (int)(Left.Y + 0.5f));
        Right = new PointF ((int)(Right.X + 0.5f), (int)(Right.Y + 0.5f));

        // Only the horizontal part is drawn; the step between values is implied by the dashed
        // separator at End.X.
        g.DrawLine (bHover ? _HoverLine : _BaseLine, Start.X, Start.Y, End.X, Start.Y);
        if (bHover) {
          g.SmoothingMode = SmoothingMode.HighQuality;
          g.FillEllipse (Brushes.Red, new RectangleF (End.X - 4, Start.Y - 4, 8, 8));
          g.FillEllipse (Brushes.Red, new RectangleF (Start.X - 4, Start.Y - 4, 8, 8));
          g.SmoothingMode = OldMode;

        }

        if (_Drag != null) {
          g.SmoothingMode = SmoothingMode.HighSpeed;

          if (_Drag._Parameter == _Integration[i]) {
            // _Hover and _Drag are the same object after MouseDown, so these are the live snap
            // flags. The dotted box is 20 pixels tall and spans the previous and current segments.
            if (_Hover._SnapType == SnapType.Left && _Hover._bSnapIn && !_Hover._bSnapOut && Left != PointF.Empty) {
              g.DrawRectangle (_ConnectionPen, Left.X, Left.Y - 10, End.X - Left.X, 20);
            }
            // For a right snap, the box spans from this segment's start to the end of the
            // following segment.
            if (_Hover._SnapType == SnapType.Right && _Hover._bSnapIn && !_Hover._bSnapOut) {
              g.DrawRectangle (_ConnectionPen, Start.X, Start.Y - 10, Right.X - Start.X, 20);
            }
          }

          g.SmoothingMode = OldMode;
        }

        // A dashed vertical line at each segment end marks where the next value begins.
        g.DrawLine (_SeperatorTimeLine, End.X, pane.Chart.Rect.Top, End.X, pane.Chart.Rect.Bottom);
        // The label box is limited to the visible part of the x scale and runs from the chart top
        // down to the segment. Its bottom-centred text puts the value just above the line.
        float fLeft = Math.Max (_XAxis.Scale.Transform (_XAxis.Scale.Min), Start.X);
        float fRight = Math.Min (_XAxis.Scale.Transform (_XAxis.Scale.Max), End.X);
        RectangleF rect = new RectangleF (fLeft, pane.Chart.Rect.Top,
          fRight - fLeft, Start.Y - pane.Chart.Rect.Top);
        g.DrawString (_Integration[i].fTimeValue.ToString (), _SlopeSenseFont, Brushes.Black, rect, sFormat);
      }
      g.SmoothingMode = OldMode;
    }

    public override void DrawLegendKey (System.Drawing.Graphics g, GraphPane pane, System.Drawing.RectangleF rect, float scaleFactor) {

    }

    /// <summary>
    /// Always returns false with a fixed string, so this curve gives no point coordinates.
    /// </summary>
    public override bool GetCoords (GraphPane pane, int i, out string coords) {
      coords = "no";
      return false;
    }



  }

}
