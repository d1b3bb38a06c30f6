/*
 * Draws a list of baseline parts over a GraphPane. Each part is a PeakArrayPoint whose integer
 * code decides how it is drawn, and whose Type flag picks one of two colours. Points are added in
 * order through AddBaseLinePart. Draw walks that list, and FindPartEnd pairs a start entry with
 * its matching end entry by code. Both ends are converted to pixels through the curve's axes and
 * drawn as straight segments, L-shapes or curved shoulders made by DrawShoulder. AllreadyDrawn
 * flags are reset and set within each Draw call, and the entry whose index equals
 * MouseOverBaseLinePart is drawn with a pen two units wider.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
namespace ZedGraph
{
    public class PeakArray : LineItem
    {
        /// <summary>
        /// List order matters, because FindPartEnd searches forward or backward from an index and
        /// MouseOverBaseLinePart is compared against indices.
        /// </summary>
        private List <PeakArrayPoint> _PeakArrayList;
        /// <summary>
        /// Index of the highlighted entry; -1 matches no index, so nothing is highlighted.
        /// </summary>
        private Line _line; private int _nMouseOverBaseLinePart;
        private Color _AutoArrayColor ;
        private Color _ManuArrayColor;
        /// <summary>
        /// The list starts empty, and entries with Type false default to red while entries with
        /// Type true default to green.
        /// </summary>
        public PeakArray(string label, IPointList points) 
            :   base(label, points, Color.Empty, SymbolType.None)
        {
            _PeakArrayList = new List<PeakArrayPoint>();
            _line = new Line();  _nMouseOverBaseLinePart = -1;
            _AutoArrayColor = Color.Red;
            _ManuArrayColor = Color.Green;
       }
        public Color AutoArrayColor
        {
            get { return _AutoArrayColor; }
            set { _AutoArrayColor =  value; }
        }
        public Color ManuArrayColor
        {
            get { return _ManuArrayColor; }
            set { _ManuArrayColor = value; }
        }
        public int MouseOverBaseLinePart
        {
            get { return _nMouseOverBaseLinePart; }
            set {  _nMouseOverBaseLinePart =  value; }
        }
        public Line Line
        {
            get { return _line; }
            set { _line = value; }
        }
        public List<PeakArrayPoint> PeakArrayData
        {
            get { return _PeakArrayList; }
            set { _PeakArrayList = value; }
        }
        internal bool IsZIncluded( GraphPane pane )
        {
            return false;
        }

        internal bool IsXIndependent(GraphPane pane)
        { 
	return false;
        }
        /// <summary>
        /// Entries are handled in list order, and the exists flag carries state from a code 7 entry
        /// to the next code 9 entry.
        /// </summary>
        public override void Draw(Graphics g, GraphPane pane, int pos, float scaleFactor)
        {
          // The clone widened by 2 is used only for the entry at index MouseOverBaseLinePart.
          Pen p = this._line.GetPen(pane, scaleFactor);
          Pen selectedPen = (Pen)p.Clone();
          selectedPen.Width += 2;
          Pen Pn;
          // Clearing the flags stops pairs marked in a previous call from being skipped in this
          // one.
          for (int i = 0; i < _PeakArrayList.Count; i++)
          { this._PeakArrayList [i].AllreadyDrawn = false; }
          int nStart, nEnd, nStart1, nEnd1;
          bool exists = false;

          Axis xAxis = GetXAxis(pane);
          Axis yAxis = GetYAxis(pane);
          PointF P1, P2;
              // The previous smoothing mode is restored after the loop.
              SmoothingMode sModeSave = g.SmoothingMode;
              if (_line.IsAntiAlias)
                  g.SmoothingMode = SmoothingMode.HighQuality;
          for (int i = 0; i < _PeakArrayList.Count; i++)
          { if ( i ==this._nMouseOverBaseLinePart  )
                  Pn = selectedPen; 
              else 
                  Pn = p;
              // Both pens are reused across entries, so the colour is set again before every entry
              // is drawn.
              if (_PeakArrayList[i].Type) 
                  Pn.Color = _ManuArrayColor;
              else 
                  Pn.Color = _AutoArrayColor; 
              // Codes 1, 6, 12 and 14 open a part that is closed by the entry FindPartEnd returns.
              // Each end gets a vertical tick from Y to Y2 when Y2 is nonzero and differs from Y,
              // then the two Y points are joined.
              if  ( _PeakArrayList [i].Code == 1 || 
                   _PeakArrayList [i].Code == 6 ||
                  _PeakArrayList[ i] .Code == 12 || 
                  _PeakArrayList[ i] .Code == 14)
                  {  nStart = i ;   
                 nEnd = FindPartEnd(nStart ); 
                // For codes 12 and 14, a pair is skipped if either end was already drawn. With
                // codes [14,12,14], index 0 pairs with 1 and marks both; index 1 then pairs with 2
                // but is skipped because index 1 is marked. Codes 1 and 6 draw regardless of the
                // flags.
                if (nEnd >= 0 && 
                    ((!this._PeakArrayList[nStart].AllreadyDrawn 
                    && !this._PeakArrayList[nEnd].AllreadyDrawn) || 
                    (_PeakArrayList[i].Code != 12 
                    && _PeakArrayList[i].Code != 14)))
                  { if (_PeakArrayList[nStart].Y2 != 0f &&
                        _PeakArrayList[nStart].Y2 != _PeakArrayList[nStart].Y )
                      g.DrawLine(Pn , 
                      xAxis.Scale.Transform(_PeakArrayList[nStart].X),
                      yAxis.Scale.Transform(_PeakArrayList[nStart].Y),
                      xAxis.Scale.Transform(_PeakArrayList[nStart].X),
                      yAxis.Scale.Transform(_PeakArrayList[nStart].Y2));
                      if ( _PeakArrayList[nEnd].Y2 != 0f &&
                     _PeakArrayList[nEnd].Y2 != _PeakArrayList[nEnd].Y)
                      g.DrawLine(Pn,
                        xAxis.Scale.Transform(_PeakArrayList[nEnd].X),
                      yAxis.Scale.Transform(_PeakArrayList[nEnd].Y),
                      xAxis.Scale.Transform(_PeakArrayList[nEnd].X),
                      yAxis.Scale.Transform(_PeakArrayList[nEnd].Y2));
                      g.DrawLine(Pn,  xAxis.Scale.Transform(_PeakArrayList[nStart].X),
                      yAxis.Scale.Transform(_PeakArrayList[nStart].Y),
                     xAxis.Scale.Transform(_PeakArrayList[nEnd].X),
                     yAxis.Scale.Transform(_PeakArrayList[nEnd].Y));
                  _PeakArrayList[nStart].AllreadyDrawn = true;
                  _PeakArrayList[nEnd].AllreadyDrawn = true;
                  }}
                  else if (_PeakArrayList[  i].Code == 4)
                  { nStart = i; 
                      nEnd = FindPartEnd(nStart );
                      if (nEnd >= 0)
                      { g.DrawLine(Pn,  xAxis.Scale.Transform(_PeakArrayList[nStart].X),
                      yAxis.Scale.Transform(_PeakArrayList[nStart].Y),
                      xAxis.Scale.Transform(_PeakArrayList[nStart].X),
                      yAxis.Scale.Transform(_PeakArrayList[nEnd].Y));
                      g.DrawLine(Pn,  xAxis.Scale.Transform(_PeakArrayList[nStart].X),
                        yAxis.Scale.Transform(_PeakArrayList[nEnd].Y),
                        xAxis.Scale.Transform(_PeakArrayList[nEnd].X),
                        yAxis.Scale.Transform(_PeakArrayList[nEnd].Y));
                      }
                 }
                 else if (_PeakArrayList[i].Code == 5)
                 { g.DrawLine(Pn,  xAxis.Scale.Transform(_PeakArrayList[i].X),
                 yAxis.Scale.Transform(_PeakArrayList[i].Y),
                 xAxis.Scale.Transform(_PeakArrayList[i].X),
                 yAxis.Scale.Transform(_PeakArrayList[i].Y2));
                 }
                 else if (_PeakArrayList[i].Code == 7)
                 {
                     // This is set even when no shoulder is drawn, so the next code 9 entry skips
                     // its own shoulder and clears the flag.
                     exists = true;
                  if (BaseLineEditor.FindBaseLinePart(this._PeakArrayList ,
                      i,out nStart1 , out nEnd1	))	
                  { 
                  	nStart = i; 
                      nEnd = FindPartEnd(nStart );  
                      // The shoulder is drawn only when the 7-to-9 span lies within the X range of
                      // the entries at the indices returned by FindBaseLinePart.
                      if (nEnd >= 0 && _PeakArrayList[nEnd].X <= _PeakArrayList[nEnd1].X &&
                          _PeakArrayList[i].X >= _PeakArrayList[nStart1].X)
                      {
                      P1 = new PointF(xAxis.Scale.Transform(_PeakArrayList[nStart].X),
                         yAxis.Scale.Transform(_PeakArrayList[nStart].Y));
                      P2 = new PointF(xAxis.Scale.Transform(_PeakArrayList[nEnd].X),
                      yAxis.Scale.Transform(_PeakArrayList[nEnd].Y)); 
                      // Mode 0 is used when the start is left of the end in pixels, and 1
                      // otherwise.
                      DrawShoulder(g, Pn, P1 , P2,  
                        P1.X <  P2.X? 0: 1);
                      }
            }}
                 else if (_PeakArrayList[i ].Code == 9)
                 { if (! exists)
                    {
                        if (BaseLineEditor.FindBaseLinePart(this._PeakArrayList ,
                        i,out nStart1 , out nEnd1	))	
                        {    nStart = i; 
                        nEnd = FindPartEnd(nStart );  
                        if (nEnd >= 0 && _PeakArrayList[nEnd].X <= _PeakArrayList[nEnd1].X &&
                            _PeakArrayList[i].X >= _PeakArrayList[nStart1].X)
                        {
 			          P1= new PointF(xAxis.Scale.Transform(_PeakArrayList[nStart].X),
                         yAxis.Scale.Transform(_PeakArrayList[nStart].Y));
                    P2 = new PointF(xAxis.Scale.Transform(_PeakArrayList[nEnd].X),
                      yAxis.Scale.Transform(_PeakArrayList[nEnd].Y)); 
                       // Drawn only when the start is lower on screen than the end, since pixel Y
                       // grows downward. The mode choice is the reverse of the code 7 case.
                       if (P1.Y > P2.Y) 
                       DrawShoulder(g, Pn, P1, P2, 
                        P1.X < P2.X ? 1 : 0); 
                        }
                }}
                    else
                        exists = false;
                 } 
              }
              // The restore happens after every entry, so the caller's Graphics keeps its own
              // mode.
              g.SmoothingMode = sModeSave;
              if (selectedPen != null) selectedPen.Dispose();
  	}
  /// <summary>
  /// Start and End are first turned into the minimum and maximum corners, with X and Y swapped
  /// independently. Then a quartic y = End.Y - x^4/a, with a = dx^4/dy, is traced as short segments
  /// for x from 0 to dx. At x=0 the curve sits at End.Y, and at x=dx it reaches End.Y - dy, which
  /// is Start.Y. Example: corners (0,0) and (10,20) give a=500, so at x=5 y is 20-1.25=18.75.
  /// </summary>
  public static void DrawShoulder(Graphics g, Pen p, PointF Start, PointF End, int code)
        { float xp;
            float yp;
            if (Start.X > End.X)
            { xp = Start.X; Start.X = End.X; End.X = xp; }
            if (Start.Y > End.Y) 
            {yp = Start.Y; Start.Y = End.Y; End.Y = yp; }
            double k;
            float xEnd,yEnd;
            float dx = (End.X - Start.X);
            float dy = (End.Y - Start.Y);

            double a =Math.Pow( dx,4) /dy;
            if (Start.X == End.X) 
                { g.DrawLine(p, Start.X, Start.Y, End.X, End.Y);
                return;
                 }
            // Mode 0 runs from the right corner leftward, and mode 1 from the left corner
            // rightward; both start at End.Y.
            if (code == 0)
            { xp = End.X; yp = End.Y;}
            else
            {xp = Start.X ;  yp = End.Y; }		

            float unit;
            // The step is 0.1 for millimetre page units. Otherwise it is dx/100 but at least 1, so
            // dx=250 steps by 2.5 and dx=50 steps by 1.
            if (g.PageUnit == GraphicsUnit.Millimeter) unit = 0.1f; else
                unit = (float)Math.Max((float)dx / 100, 1);
            for  (float x =0;  x <= dx ; x = x + unit) 
                {
            k= Math.Pow(x,4) /(-a);
            xEnd = (float) (( code ==0 ? -x: x- dx) + End.X);
            yEnd = (float) (k + End.Y);
            g.DrawLine(p, xp, yp,xEnd , yEnd);
            xp = xEnd; yp = yEnd;
            }
        }
        /// <summary>
        /// Returns the index of the first matching closing entry, or -1. Codes 1, 5 and 6 look
        /// forward for 3 or 6, and code 4 looks backward for 3 or 6. Code 7 looks forward for 9,
        /// code 9 for 8, code 14 for 12 and code 12 for 14. Example: codes [1,2,3,6] from index 0
        /// give 2.
        /// </summary>
        int FindPartEnd(int nStart)
        {
            // An index beyond the list, or any other code, falls through to -1.
            if (this._PeakArrayList.Count > nStart)
             {
              if (_PeakArrayList[nStart].Code == 1 || 
                 _PeakArrayList[nStart].Code == 5 || _PeakArrayList[nStart].Code == 6)
                { for (int nEnd = nStart + 1; nEnd < _PeakArrayList.Count; nEnd++) 
                  { if (_PeakArrayList[nEnd].Code == 3 || _PeakArrayList[nEnd].Code == 6 ) 
                    return nEnd; } }
              else if (_PeakArrayList[ nStart].Code == 4) 
                { for (int nEnd = nStart - 1; nEnd >= 0 ; nEnd--)
                   { if (_PeakArrayList[nEnd].Code == 3 || _PeakArrayList[nEnd].Code == 6)
                return nEnd; } }
              else if ( _PeakArrayList[nStart].Code == 7)
              {  for (int nEnd = nStart + 1; nEnd < _PeakArrayList.Count; nEnd++)
                { if (_PeakArrayList[nEnd].Code == 9 ) 
                return nEnd; } }
              else if (_PeakArrayList[nStart].Code == 9)
               {  for (int nEnd = nStart + 1; nEnd < _PeakArrayList.Count; nEnd++)
                { if (_PeakArrayList[nEnd].Code == 8     ) 
                return nEnd; } }
              else if( _PeakArrayList[nStart].Code == 14)
                  { for (int nEnd =nStart + 1; nEnd < _PeakArrayList.Count; nEnd++)
                  {   if (_PeakArrayList[nEnd].Code == 12)
                return nEnd;}}
              else if( _PeakArrayList[nStart].Code == 12)
                  { for (int nEnd =nStart + 1; nEnd < _PeakArrayList.Count; nEnd++)
                  {   if ( _PeakArrayList[nEnd].Code == 14)
                return nEnd;}}
                }
            return -1;
        }
        /// <summary>
        /// Draws two horizontal lines across the key, in the auto colour one pixel above the middle
        /// and the manual colour one pixel below. Despite its name, xm holds a Y value.
        /// </summary>
        public override void DrawLegendKey(Graphics g,
                                             GraphPane pane,
                                             RectangleF rect, float scaleFactor)
        {
            Pen p  = new Pen(_AutoArrayColor);
            float xm = rect.Top + rect.Height / 2.0F;
            g.DrawLine(p, rect.Left , xm - 1, rect.Right   , xm - 1);
            p.Color = _ManuArrayColor;
            g.DrawLine(p, rect.Left, xm + 1, rect.Right, xm + 1);
             }
        /// <summary>
        /// Offers no coordinate text for any point.
        /// </summary>
        public override bool GetCoords(GraphPane pane, int i, out string coords)
        { coords = string.Empty; return false; }
        //add new BaseLine Part to PeakArray List for draw 
        public void AddBaseLinePart(float x, float y, float y2, int code, bool type)
        {
            // Entries are appended, so the order of calls sets the order that Draw and FindPartEnd
            // see.
            _PeakArrayList.Add(new PeakArrayPoint(x, y, y2, code, type));
        }
        /// <summary>
        /// A single baseline-part entry. Y2 is the far end of a vertical tick, Code selects the
        /// drawing rule and Type picks the manual or auto colour.
        /// </summary>
        public class PeakArrayPoint
        {
            public float X;
            public float Y;
            public float Y2;
            public int Code;
            public bool Type;
            /// <summary>
            /// Scratch flag that Draw resets and sets during each call.
            /// </summary>
            public bool AllreadyDrawn ;
            public PeakArrayPoint()
            {
            }
            public PeakArrayPoint(float x,
                                   float y,
                                   float y2,
                                   int code, bool type)
            {
                X = x;
                Y = y;
                Y2 = y2;
                Code = code;
                Type = type;
                AllreadyDrawn = false;

            }
            /// <summary>
            /// Shows only the code, which makes the list's entries easy to tell apart when
            /// inspected.
            /// </summary>
            public override string ToString()
            { return Code.ToString(); }
        }
}
}
