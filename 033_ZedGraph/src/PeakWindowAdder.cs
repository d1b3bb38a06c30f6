/*
 * Keeps a list of x-axis ranges, called peak windows, on a graph pane and draws each one as a
 * translucent red band with an optional name. Mouse input goes to SetMouse and then SetMouseUp,
 * which let the user select a window, resize it, move it or drag out a new one. These methods
 * share _bDragging, _nSelection, _dLastMouseX and _dNewWindodStart. Draw reads the same state to
 * paint the selection outline, the edge handle and a preview of the window being dragged out. A
 * dragged-out window is only reported through OnAddNewWindow, and DeleteSelectedWindow acts only
 * when OnDeleteWindow has a handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZedGraph
{
    /// <summary>
    /// 피크 윈도우의 표시 방식은 BarItem과 유사하다.
    /// </summary>
    public class PeakWindowAdder : LineItem
    {
        #region 속성 선언
        /// <summary>
        /// 피크윈도우가 변경되었을때 발생하는 이벤트를 처리하는 대리자.
        /// </summary>
        public delegate void PeakWindowChanged(int nIndex, float start, float end);
        /// <summary>
        /// Raised during a drag each time an edge is moved or the whole window is shifted, with the
        /// window's index and its new Start and End in x-scale units.
        /// </summary>
        public event PeakWindowChanged OnPeakWindowChanged;
        /// <summary>
        /// 윈도우 선택이 변경되었을 경우 발생하는 이벤트를 처리하는 대리자.
        /// </summary>
        public delegate void SelectionChanged(int nIndex);
        /// <summary>
        /// Raised every time a SetMouse call that is not dragging finds a window under the pointer,
        /// even if the index is the same as before.
        /// </summary>
        public event SelectionChanged OnSelectionChanged;
        /// <summary>
        /// 새로운 윈도우가 추가될 경우 발생하는 이벤트를 처리하는 대리자.
        /// </summary>
        public delegate void AddNewWindow(float start, float end);
        /// <summary>
        /// Raised from SetMouseUp with the ordered range of a dragged-out window; the list is not
        /// changed, so a handler must call AddPeakWindos to keep the window.
        /// </summary>
        public event AddNewWindow OnAddNewWindow;
        /// <summary>
        /// 윈도우가 삭제될 경우 발생하는 이벤트를 처리하는 대리자.
        /// </summary>
        public delegate void DeleteWindow(int nIndex);
        /// <summary>
        /// Raised after the window has been removed from the list, with the index it had.
        /// </summary>
        public event DeleteWindow OnDeleteWindow;

        /// <summary>
        /// Start and End are in x-axis scale units; SelectedStart and SelectedEnd mark an edge
        /// lying within 5 pixels of the pointer, as set by GetSelection.
        /// </summary>
        public class PeakWindow
        {
            public bool SelectedStart;
            public bool SelectedEnd;
            public float Start;
            public float End;
            public string Name;
        }
        //윈도 선택여부 플래그.
        private int _nSelection;
        /// <summary>
        /// Scale x of the last left-button event, or NaN when no drag is in progress; moves use it
        /// as the baseline, and a new window uses it as its moving end.
        /// </summary>
        private double _dLastMouseX;
        /// <summary>
        /// Scale x where a new window drag began, clamped to at least 0; NaN means no new window is
        /// being dragged out.
        /// </summary>
        private double _dNewWindodStart;
        private bool _bDragging;
        //Peak의 이름을 출력할 문자열 포멧.
        private StringFormat _TextFormat;
        private Pen _HoverSideDragPen;
        //윈도 영역을 채우는 브러쉬
        private Brush _WndFill;
        //마우스 드래그를 통한 PeakWindow의 추가 가능여부 지정.
        private bool _bAllowAdd;
        public object Tag;
        private Font _PeakWindowNameFont = new Font("Microsoft Sans Serif", 10);
        #endregion

        #region 생성자

        /// <summary>
        /// The cast picks the string overload of the LineItem constructor, so the item has no
        /// label; -1 for the selection means no window is selected.
        /// </summary>
        public PeakWindowAdder() : base((string)null)
        {
            _PeakWnds = new List<PeakWindow>();
            _bDragging = false;
            _nSelection = -1;
            _dLastMouseX = double.NaN;
            _dNewWindodStart = double.NaN;
            _HoverSideDragPen = new Pen(Color.Red, 2);
            _WndFill = new SolidBrush(System.Drawing.Color.FromArgb(50, System.Drawing.Color.Red));
            _TextFormat = new StringFormat();
            _TextFormat.Alignment = StringAlignment.Center;
            _TextFormat.LineAlignment = StringAlignment.Near;
            _TextFormat.Trimming = StringTrimming.EllipsisWord;

            _bAllowAdd = true;
        }
        #endregion

        public bool AllowAdd { get { return _bAllowAdd; } set { _bAllowAdd = value; } }
        /// <summary>
        /// The setter does no range check, so every reader tests 0 &lt;= Selection &lt;
        /// PeakWnds.Count before indexing.
        /// </summary>
        public int Selection {get {return _nSelection;}set { _nSelection=value; }}

        /// <summary>
        /// PeakWindow들을 쥐고 있는 컬렉션.
        /// </summary>
        List<PeakWindow> _PeakWnds;
        /// <summary>
        /// The setter replaces the list without touching Selection, which may then be out of range
        /// for the new list.
        /// </summary>
        public List<PeakWindow> PeakWnds {
            get {
                return _PeakWnds;
            } 
            set {
                _PeakWnds = value;
            } 
        }
        /// <summary>
        /// Appends the window with both edge flags cleared and does not check for order or overlap;
        /// Draw widens a window to at least 1 pixel.
        /// </summary>
        public void AddPeakWindos(float start, float end)
        {
            PeakWindow pwd = new PeakWindow();
            pwd.Start = start;
            pwd.End = end;
            pwd.SelectedStart = false;
            pwd.SelectedEnd = false;

            _PeakWnds.Add(pwd);
        }

        /// <summary>
        /// Same as the overload above, but Draw also prints the name centred at the top of the
        /// band; a null name prints nothing.
        /// </summary>
        public void AddPeakWindos(float start, float end, string name)
        {
            PeakWindow pwd = new PeakWindow();
            pwd.Start = start;
            pwd.End = end;
            pwd.SelectedStart = false;
            pwd.SelectedEnd = false;
            pwd.Name = name;

            _PeakWnds.Add(pwd);
        }

        /// <summary>
        /// 윈도우의 선택여부 및 마우스 입력에 의한 변경이 주어질 경우 그에 대한 처리를 실행 한다.
        /// </summary>
        public void SetMouse(MouseEventArgs e, GraphPane pane)
        {
            // fX is the pointer's x in scale units; the resize and move steps below use it.
            Axis xAxis = GetXAxis(pane);
            Axis yAxis = GetYAxis(pane);

            float fStartX, fEndX;
            float fX = (float)xAxis.Scale.ReverseTransform(e.X);

            // When not dragging, this call is a hit test, and it still runs with no button
            // pressed, updating Selection and the edge flags that Draw uses for the handle.
            if (!_bDragging)
            {
                PeakWindow selWnd = null;
                bool bFilter = false;

                for (int i = 0; i < _PeakWnds.Count; i++)
                {
                    _PeakWnds[i].SelectedEnd = false;
                    _PeakWnds[i].SelectedStart = false;
                }

                // The selected window is tested first so that it keeps priority where windows
                // overlap; only if it misses does the scan below take the first hit in list order.
                if ( _nSelection >= 0 && _nSelection < _PeakWnds.Count  )
                {
                    PeakWindow peakWnd = _PeakWnds[_nSelection];
                    fStartX = (float)xAxis.Scale.Transform(peakWnd.Start);
                    fEndX = (float)xAxis.Scale.Transform(peakWnd.End);


                    //마우스 포인트가 시작 혹은 끝쪽에 있는지를 확인한다.
                    GetSelection(peakWnd, fStartX, fEndX, e, pane);

                    //선택된 윈도우가 있을 경우 그대로 선택 상태로 변경한다.
                    if (peakWnd.SelectedEnd || peakWnd.SelectedStart || (e.X >= fStartX && e.X < fEndX ))
                    {
                        selWnd = peakWnd;
                    }
                }

                //현재 선택된 윈드우가 없을 경우.
                if (selWnd == null )
                {
                    //포인트가 윈드우 범위 내에 있을 경우.
                    for (int i = 0; i < _PeakWnds.Count; i++)
                    {
                        PeakWindow peakWnd = _PeakWnds[i];
                        fStartX = (float)xAxis.Scale.Transform(peakWnd.Start);
                        fEndX = (float)xAxis.Scale.Transform(peakWnd.End);


                        //마우스 포인트가 시작 혹은 끝쪽에 있는지를 확인한다.
                        GetSelection(peakWnd, fStartX, fEndX, e, pane);

                        //선택된 윈도우가 있을 경우 그대로 선택 상태로 변경한다.
                        if (peakWnd.SelectedEnd || peakWnd.SelectedStart || (e.X >= fStartX && e.X < fEndX))
                        {
                            selWnd = peakWnd;
                            break;
                        }
                    }
                }

                if (selWnd != null)
                {
                    //선택된 윈도우가 있을 경우.
                    bFilter = true;
                    // Only the left button starts a drag; other buttons just change the selection.
                    if (e.Button == MouseButtons.Left)
                        _bDragging = true;
                    Selection = _PeakWnds.IndexOf(selWnd);
                    if( OnSelectionChanged != null )
                        OnSelectionChanged(Selection );
                }

                if( !bFilter )
                {
                    //현재 선택된 전설 윈도우가 없을 경우.
                    if (e.Button == MouseButtons.Left && _bAllowAdd)
                    {
                        // The press must lie strictly inside the chart rectangle; otherwise the
                        // method returns early and _dLastMouseX is left unset.
                        if (e.X <= (int)pane.Chart.Rect.Left || e.X >= (int)pane.Chart.Rect.Right ||
                            e.Y <= (int)pane.Chart.Rect.Top || e.Y >= (int)pane.Chart.Rect.Bottom)
                            return;

                        _bDragging = true;
                        _dNewWindodStart = System.Math.Max(0, xAxis.Scale.ReverseTransform(e.X) );
                    }
                }
            }
            else
            {
                // While dragging with no new window in progress, a flagged edge is resized. Only
                // when no edge is flagged is the whole selected window moved.
                bool bAdjusted = false;
                //새로운 윈도의 추가를 진행하지 않는 경우.
                if (double.IsNaN(_dNewWindodStart) )
                {
                    for (int i=0; i < _PeakWnds.Count; i++)
                    {
                        //윈도우의 변경 여부.
                        bool bNeedInvoke = false;
                        PeakWindow peakWnd = _PeakWnds[i];
                        // An edge flag counts as an adjustment even when the move is refused, so a
                        // refused resize never falls through to moving the whole window.
                        if (peakWnd.SelectedEnd || peakWnd.SelectedStart)
                            bAdjusted = true;

                        // An edge may not cross the opposite edge, so End stays above Start and
                        // Start stays below End; Start is also clamped to 0.
                        if( peakWnd.SelectedEnd && fX > peakWnd.Start )
                        {
                            peakWnd.End = fX;

                            bNeedInvoke = true;
                            bAdjusted = true;
                        }
                        if( peakWnd.SelectedStart && fX < peakWnd.End )
                        {
                            peakWnd.Start = System.Math.Max(0, fX );
                            bNeedInvoke = true;
                            bAdjusted = true;
                        }

                        if( bNeedInvoke && OnPeakWindowChanged != null )
                        {
                            OnPeakWindowChanged(i, peakWnd.Start, peakWnd.End);
                        }
                    }

                    //만약 드래그 하는 과정에서 선택된 피크 위도우가 있을 경우.
                    if (Selection >= 0 && Selection < _PeakWnds.Count && !bAdjusted)
                    {
                        PeakWindow peakWnd = _PeakWnds[Selection];
                        if (!double.IsNaN(_dLastMouseX))
                        {
                            // Shifts both edges by the pointer's movement since the last event.
                            // Example: Start 2, End 5, last x 10, fX 7 gives a shift of 3, so
                            // Start -1 and End 2.
                            peakWnd.Start -= (float)(_dLastMouseX - fX);
                            peakWnd.End -= (float)(_dLastMouseX - fX);

                            // Clamping at 0 keeps the width: in that example End becomes 3 and
                            // Start becomes 0.
                            if (peakWnd.Start < 0)
                            {
                                peakWnd.End += System.Math.Abs(peakWnd.Start);
                                peakWnd.Start = 0;
                            }
                            //윈도우의 범위가 변경된 경우.
                            if (OnPeakWindowChanged != null)
                                OnPeakWindowChanged(Selection, peakWnd.Start, peakWnd.End);
                        }
                    }


                }

            }
            // Runs on every left-button call, including the first press, so the next move has a
            // baseline and Draw has a current end for the preview.
            if (e.Button == MouseButtons.Left)
                _dLastMouseX = (float)xAxis.Scale.ReverseTransform(e.X);
        }

        /// <summary>
        /// 선택된 Peak 윈도우의 선택된 측면을 확인한다.
        /// </summary>
        private void GetSelection(PeakWindow wnd, float tmpX, float tmpX2, MouseEventArgs e, GraphPane pane)
        {
            // An edge is hit within 5 pixels either side, ends included, and only while the
            // pointer is within the chart's vertical span. Example: an edge at 100 px is hit from
            // 95 to 105. A window under 10 pixels wide can have both flags set.
            if (e.X >= tmpX - 5 && e.X <= tmpX + 5 && e.Y >= pane.Chart.Rect.Top && e.Y <= pane.Chart.Rect.Bottom)
                wnd.SelectedStart = true;
            else
                wnd.SelectedStart = false;

            if (e.X >= (tmpX2) - 5 && e.X <= (tmpX2) + 5 && e.Y >= pane.Chart.Rect.Top && e.Y <= pane.Chart.Rect.Bottom)
                wnd.SelectedEnd = true;
            else
                wnd.SelectedEnd = false;
        }

        public void SetMouseUp(MouseEventArgs e, GraphPane pane)
        {
            // The range is ordered with Min and Max, so dragging leftward also gives Start < End.
            // The edge flags are not cleared here; they stay until the next hit test.
            if (_bDragging && !double.IsNaN(_dNewWindodStart) && !double.IsNaN(_dLastMouseX))
            {
                if (OnAddNewWindow != null)
                    OnAddNewWindow((float)System.Math.Min(_dNewWindodStart, _dLastMouseX), (float)System.Math.Max(_dNewWindodStart, _dLastMouseX));
            }

            _bDragging = false;
            _dLastMouseX = double.NaN;
            _dNewWindodStart = double.NaN;
        }

        /// <summary>
        /// Resets the drag state like SetMouseUp but raises no event, so a new window being dragged
        /// out is dropped.
        /// </summary>
        public void AboardAction()
        {
            _bDragging = false;
            _dNewWindodStart = double.NaN;
            _dLastMouseX = double.NaN;
        }

        #region 기본 그리기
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
            //X축 정보 얻기.
            Axis xAxis = this.GetXAxis(pane);
            Axis yAxis = this.GetYAxis(pane);

            float barStartX, barEndX;

            //피크 윈도우의 출력.
            for (int i = 0; i < _PeakWnds.Count; i++)
            {
                PeakWindow peakWnd = _PeakWnds[i];

                barStartX = (float)xAxis.Scale.Transform(peakWnd.Start);
                barEndX = (float)xAxis.Scale.Transform(peakWnd.End);

                // The band spans the chart from its top, and its width is at least 1 pixel so a
                // zero-width window stays visible.
                RectangleF wndRect = new RectangleF(barStartX, pane.Chart.Rect.Top, System.Math.Max(1, barEndX - barStartX), pane.Chart.Rect.Bottom);
                g.FillRectangle(_WndFill, wndRect);

                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                if (_PeakWnds[i].Name != null)
                    g.DrawString(_PeakWnds[i].Name, _PeakWindowNameFont, Brushes.Black, wndRect, _TextFormat);

                // Only the selected window gets the black outline; the drag image and red line go
                // on the start edge if it is flagged, otherwise on the end edge.
                if (_nSelection == i)
                {
                    g.DrawRectangle(Pens.Black, barStartX, pane.Chart.Rect.Top + 1, barEndX - barStartX, pane.Chart.Rect.Bottom);
                    //피크 윈도우의 시작 부분의 손잡이를 그린다.
                    if (_PeakWnds[i].SelectedStart)
                    {
                        g.DrawImage(ChrVisual.Pictures.Drag, new RectangleF(barStartX - ChrVisual.Pictures.Drag.Width / 2,
                            pane.Chart.Rect.Top + pane.Chart.Rect.Height / 2 - ChrVisual.Pictures.Drag.Height / 2, ChrVisual.Pictures.Drag.Width, ChrVisual.Pictures.Drag.Height));
                        g.DrawLine(_HoverSideDragPen, new Point((int)barStartX, (int)pane.Chart.Rect.Top), new Point((int)barStartX, (int)pane.Chart.Rect.Bottom));
                    }
                    else if (_PeakWnds[i].SelectedEnd)
                    {
                        g.DrawImage(ChrVisual.Pictures.Drag, new RectangleF(barEndX - ChrVisual.Pictures.Drag.Width / 2,
                            pane.Chart.Rect.Top + pane.Chart.Rect.Height / 2 - ChrVisual.Pictures.Drag.Height / 2, ChrVisual.Pictures.Drag.Width, ChrVisual.Pictures.Drag.Height));
                        g.DrawLine(_HoverSideDragPen, new Point((int)barEndX, (int)pane.Chart.Rect.Top), new Point((int)barEndX, (int)pane.Chart.Rect.Bottom));
                    }
                }
            }

            //새로운 윈도를 드래그 하는 경우 윈도를 그린다.
            if (!double.IsNaN(_dNewWindodStart) && _bDragging)
            {
                g.DrawRectangle(Pens.Black, xAxis.Scale.Transform(System.Math.Min(_dNewWindodStart, _dLastMouseX)), pane.Chart.Rect.Top,
                    xAxis.Scale.Transform(System.Math.Max(_dNewWindodStart, _dLastMouseX)) - xAxis.Scale.Transform(System.Math.Min(_dNewWindodStart, _dLastMouseX)),
                    pane.Chart.Rect.Bottom);
            }
        }

        /// <summary>
        /// Left empty, so this item draws nothing in the legend.
        /// </summary>
        public override void DrawLegendKey(Graphics g, GraphPane pane, RectangleF rect, float scaleFactor)
        {
        }

        /// <summary>
        /// Gives no coordinate text for any point.
        /// </summary>
        public override bool GetCoords(GraphPane pane, int i, out string coords)
        {
            coords = "";
            return false;
        }
        #endregion
        #region 피크 윈도 삭제.
        /// <summary>
        /// 현재 선택한 윈도를 삭제한다.
        /// </summary>
        public void DeleteSelectedWindow()
        {
            // Without a delete handler nothing is removed. _nSelection is not reset, so afterwards
            // it points at the following window or is out of range, which the range checks
            // elsewhere allow for.
            if( OnDeleteWindow != null )
            {
                if (_nSelection >= 0 && _nSelection < _PeakWnds.Count)
                {
                    _PeakWnds.RemoveAt(_nSelection);
                    OnDeleteWindow(_nSelection);
                }
            }
        }
        /// <summary>
        /// Tells the caller whether DeleteSelectedWindow would remove anything, which depends only
        /// on OnDeleteWindow having a handler.
        /// </summary>
        public bool DeleteIsNessesary
        {
            get
            {
                return OnDeleteWindow != null;
            }
        }
        #endregion
    }
}
