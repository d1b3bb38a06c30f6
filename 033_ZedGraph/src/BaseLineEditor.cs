/*
 * Lets the user add, drag, delete, undo and redo baseline parts, lots and skims, which are stored
 * as coded points in a PeakArray's PeakArrayData list and drawn as a LineItem on a ZedGraph pane.
 * The host passes mouse moves to SetCurrentLocation and button events to MouseDown and MouseUp,
 * and picks the mode with NewBaseline, NewLot, NewExpSkim, NewTnSkim, DeleteAction and
 * EditBaseline. Draw stores the pane's axes, and the pixel hit tests and grip tests need them, so
 * editing does nothing until the curve has been drawn once. Parts are found by scanning from a
 * start code to its partner code with the FinePeakEnd family of helpers. Each insert, delete and
 * grip drag first pushes a deep copy of the list onto the undo stack, and GetSaveablePeakArray
 * builds the list to persist, asking the OnGetHeightBetweenTimes handler for signal maxima.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

using ZedGraph;

namespace ZedGraph
{
    /// <summary>
    /// Derives from LineItem so a GraphPane can draw it as a curve through Draw; it edits the given
    /// PeakArray's point list in place rather than working on a copy.
    /// </summary>
    public class BaseLineEditor : LineItem
    {
        #region Fields

        /// <summary>
        /// Current action for the ChromatogrammController
        /// New Baseline Point: User want to add an point that should start a 
        /// new BaseLine
        /// Adding new BaseLine: User want to add an new BaseLine
        /// Editing: User Points on Graph but doesn't want to make something
        /// </summary>
        public enum ActionTyp
        {
            /// <summary>
            /// Editing is the idle mode: a click selects a part and a held grip is dragged. Every
            /// value other than Editing and Delete makes SetCurrentLocation check placement and
            /// MouseUp insert points.
            /// </summary>
            Editing,
            AddBaseLine,
            /// <summary>
            /// AddLot inserts on a single click, while AddBaseLine, AddExpSkim and AddTanSkim need
            /// two clicks, a start and an end.
            /// </summary>
            AddLot,
            AddExpSkim,
            AddTanSkim,
            /// <summary>
            /// Delete removes the part under the mouse when the left button is released.
            /// </summary>
            Delete
        }
        /// <summary>
        /// Normal and Disabled mark the cursor point as a valid or invalid place; Fixed marks a
        /// start point already placed. Normal and Fixed draw only the circle.
        /// </summary>
        private enum NewBaselinePointStyle{Normal, Disabled, Fixed}

        /// <summary>
        /// Current mode; SetCurrentLocation, MouseUp, Draw and DrawNewItemPreview read it to pick
        /// their behaviour.
        /// </summary>
        private ActionTyp _Action;

        /// <summary>
        /// The edited peak array; its PeakArrayData list is changed in place, and Undo and Redo
        /// replace the whole list.
        /// </summary>
        private PeakArray _BaseLine;
        /// <summary>
        /// Snapshots of the whole point list, pushed before each change; Undo moves the current
        /// list to _RedoStack and restores the top snapshot, and Redo does the reverse.
        /// </summary>
        private Stack<List<PeakArray.PeakArrayPoint>> _UndoStack;
        private Stack<List<PeakArray.PeakArrayPoint>> _RedoStack;
        
        
        /// <summary>
        /// Axes of the pane, stored by Draw; the pixel hit tests and grip tests return early while
        /// they are null.
        /// </summary>
        private Axis _XAxis;
        private Axis _YAxis;
        /// <summary>
        /// Cursor position in data units. In adding modes X may be clamped, and Y comes from the
        /// intensity handler or from the baseline.
        /// </summary>
        private float _fCursorX;
        private float _fCursorY;
        /// <summary>
        /// Data coordinates of the first click of a two-click insert; an X of -1 means that no
        /// start point is pending.
        /// </summary>
        private float _fNewItemStartX;
        private float _fNewItemStartY;
        /// <summary>
        /// Result of the last placement check in an adding mode; MouseUp inserts only when it is
        /// true, and Draw shows the disabled marker when it is false.
        /// </summary>
        private bool _bValidCursorPosition;

        /// <summary>
        /// Last mouse position in pixels, used for the grip distance, the hover test and the eraser
        /// icon.
        /// </summary>
        private Point _Mouse;

        /// <summary>
        /// Index into PeakArrayData of the selected part's first point, or -1 for none. Because it
        /// is an index, delete, undo and redo reset it to -1 after they change positions.
        /// </summary>
        private int _nSelectedBaseLinePart;
        /// <summary>
        /// Index of the second grip, the matching end of the selected part;
        /// SelectCurretBaselinePart sets it to -1 for a lot, which has a single grip.
        /// </summary>
        private int _nSecoundSelectedBaseLinePart;
        /// <summary>
        /// Grip radius in pixels, compared with pixel distances in the grab test and used for the
        /// drawn circles.
        /// </summary>
        private float _fSelectionGrapRadius;
        /// <summary>
        /// Whether the mouse holds the first or the second grip. The flags are recomputed on moves
        /// with no left button down, and they stay latched while the button is held.
        /// </summary>
        private bool _bStartGrapSelected;
        private bool _bEndGrapSelected;
        /// <summary>
        /// Set while a grip is being dragged, so that MouseUp finalizes the drag instead of
        /// treating the release as a selecting click.
        /// </summary>
        private bool _bIsDragging;
        /// <summary>
        /// Outline pen and translucent fill (alpha 125 of 255) for the grip circles.
        /// </summary>
        private Pen _BaseLineSelectionGrapPen;
        private Brush _BaseLineSelectionGrapFill;
        #endregion

        #region Events

        /// <summary>
        /// Delegate for Getting the current intensity at the given time
        /// </summary>
        /// <param name="fTime"></param>
        /// <returns></returns>
        public delegate float GetIntensity (ref float fTime);
        /// <summary>
        /// Delegate for Getting the max and height from an signal between two times
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <param name="fTime"></param>
        /// <param name="fHeight"></param>
        public delegate void GetHeightBetweenTimes(float StartTime, float EndTime, 
                                                    out float fTime, out float fHeight);

        /// <summary>
        /// Supplies the signal intensity at the cursor time. The time is passed by ref, so a
        /// handler can also change the cursor X.
        /// </summary>
        public event GetIntensity OnGetIntensity;
        /// <summary>
        /// GetSaveablePeakArray calls this directly to get the maximum in each time range it
        /// searches, so a handler must be attached before saving.
        /// </summary>
        public event GetHeightBetweenTimes OnGetHeightBetweenTimes;
        /// <summary>
        /// Raised by EditBaseline when the editor returns to editing mode.
        /// </summary>
        public event EventHandler OnActionFinished;

        #endregion

        #region Public Methodes

        /// <summary>
        /// We are using modifikations of the peakarray of one ISignalCurve, so
        /// we also handle only PeakArray not the hole array
        /// </summary>
        /// <param name="Array">Must be only one PeakArray</param>
        public BaseLineEditor(PeakArray Array)
            : base((string)null)
        {
            // Both stacks start empty, so Undo and Redo do nothing until an edit has pushed a
            // snapshot.
            _UndoStack = new Stack<List<PeakArray.PeakArrayPoint>> ();
            _RedoStack = new Stack<List<PeakArray.PeakArrayPoint>> ();
            
            // The array is kept by reference, so the caller's PeakArray shows every edit.
            _BaseLine = Array;

            _nSelectedBaseLinePart = -1;
            // Grip radius of 5 pixels: SetCurrentLocation grabs a grip within 6 pixels and keeps a
            // held grip up to 9 pixels away.
            _fSelectionGrapRadius = 5;

            _Action = ActionTyp.Editing;
            
            _bStartGrapSelected = false;
            _bEndGrapSelected = false;
            _bIsDragging = false;

            // -1 marks that no two-click insert has its first point yet.
            _fNewItemStartX = -1;
            _fNewItemStartY = 0;

            // Pen and brush are created once here and reused by DrawDragEllipse for every frame.
            _BaseLineSelectionGrapPen = new Pen (Color.SkyBlue, 2);
            _BaseLineSelectionGrapFill = new SolidBrush(Color.FromArgb(125, Color.SkyBlue));
        }
        
        /// <summary>
        /// Set the current Action to "adding new LOT"
        /// </summary>
        public void NewLot()
        {
            // Only the mode changes. A pending start point from another adding mode is kept,
            // because only EditBaseline clears _fNewItemStartX.
            _Action = ActionTyp.AddLot;
        }

        /// <summary>
        /// Set the current Action to "delete"
        /// </summary>
        public void DeleteAction()
        {
            _Action = ActionTyp.Delete;
        }

        /// <summary>
        /// Set the current Action to "adding new Baseline"
        /// </summary>
        public void NewBaseline()
        {
            _Action = ActionTyp.AddBaseLine;
        }

        /// <summary>
        /// Set the current Action to "adding new exponential skim"
        /// </summary>
        public void NewExpSkim()
        {
            _Action = ActionTyp.AddExpSkim;
        }

        /// <summary>
        /// Set the current Action to "adding new tangential skim"
        /// </summary>
        public void NewTnSkim()
        {
            _Action = ActionTyp.AddTanSkim;
        }

        /// <summary>
        /// Set current Action to editing, sets _fNEwItemStartX to -1
        /// will selekt the current item under the maus if the "OnMouseDown"
        /// event occur
        /// </summary>
        public void EditBaseline()
        {
            // Clearing the pending start point cancels a half-finished two-click insert before
            // listeners are told that the action is finished.
            _Action = ActionTyp.Editing;
            _fNewItemStartX = -1;
            if (OnActionFinished != null)
            {
                OnActionFinished(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Current Action of editor
        /// </summary>
        public ActionTyp CurrentAction
        {
            get { return _Action; }
        }
        
        /// <summary>
        /// Set the current Location of the mouse and check for needed stuff.
        /// If Editing/Selecting (_Action == ActionTyp.Editing) then its check 
        /// the dragging-Grap Rect
        /// Else if some adding action (_Action != ActionTyp.Editing) then we
        /// check for free space and doing some skimming corrections
        /// 
        /// sets up:
        ///     _bValidCursorPosition    Cursor is in free space
        ///     _bStartGrapSelected      is the start point grapted
        ///     _bEndGrapSelected        is the end point grapted
        ///     _BaseLine.MouseOverBaseLinePart  is the mouse over the baseline
        /// </summary>
        /// <param name="x">logical x coordiante (passed from MouseMoved eventhandler)</param>
        /// <param name="e">MouseEvntArgs e (passed from MouseMoved eventhandler)</param>
        public void SetCurrentLocation(double x, MouseEventArgs e)
        {

            // The previous X is kept so that the cursor can be put back when it moves left of the
            // element before the pending start point.
            float fLastCoord = _fCursorX;
            _Mouse = e.Location;
            _fCursorX = (float) x;

            // if we maid some corrections makes this funktion sense!
            if (_Action != ActionTyp.Editing ||_Action == ActionTyp.Delete)
            {
                // These clamps apply only after the first click of an insert, and they keep the
                // cursor inside the gap around the start point. Example: a start at 4 with
                // elements at 2 and 7; moving to 1 restores the previous X, moving to 9 gives 7,
                // and for a baseline moving to 3 gives 4.
                if (_fNewItemStartX >= 0)
                {
                    // we have an position that is not NEGATIVE
                    // now we have to find the next peak element
                    float fPreviousTime = GetPrevElemntTime(_BaseLine.PeakArrayData,
                                                            _fNewItemStartX);
                    if (fPreviousTime >= 0 && fPreviousTime > _fCursorX)
                    {
                        _fCursorX = fLastCoord;
                    }

                    // some correctur for baseline to ever have positiv width
                    if (_Action == ActionTyp.AddBaseLine && _fCursorX < _fNewItemStartX)
                    {
                        // A baseline's end may not lie left of its start, so every new baseline
                        // has a width of zero or more.
                        _fCursorX = _fNewItemStartX;
                    }
                    
                    // some correctur for all action to have an still free place
                    float fNextTime = GetNextElemntTime(_BaseLine.PeakArrayData,
                                                            _fNewItemStartX);
                    // GetNextElemntTime returns -1 when no element follows, which leaves the right
                    // side open.
                    if (fNextTime >= 0 && _fCursorX > fNextTime)
                    {
                        _fCursorX = fNextTime;
                    }

                }
            }
     
            // get the current intesity at thge cursor point
            if (OnGetIntensity != null && (_Action != ActionTyp.AddExpSkim || _fNewItemStartX < 0))
            {
                // The handler gives the signal height and may change _fCursorX through the ref. In
                // exponential skim mode after the first click, Y follows the baseline under the
                // cursor instead, and GetBaseLinePoint gives -1 where no baseline spans the time;
                // with no handler, Y is 0 in every other case.
                _fCursorY = OnGetIntensity(ref _fCursorX);
            }
            else if (_Action == ActionTyp.AddExpSkim && _fNewItemStartX >= 0)
            {
                _fCursorY = GetBaseLinePoint(_fCursorX);
            }
            else
            {
                _fCursorY = 0;
            }

            // now actions depending on the mouse cursor position in the graph
            // and on the current action type
            #region calculate wheather it is a valid place for the new element
            // if it is not an editing event we have to check 
            // if we are still in free space
            if (_Action != ActionTyp.Editing && _Action != ActionTyp.Delete)
            {
                
                // A new baseline needs free space outside all existing baselines. Lots and skims
                // need the opposite: a time that is not free and that IsValidPlaceForLotOrSkimming
                // also accepts.
                _bValidCursorPosition = IsSpaceFree(_BaseLine.PeakArrayData, _fCursorX);

                if (_Action != ActionTyp.AddBaseLine)
                {
                    _bValidCursorPosition = ( !_bValidCursorPosition ) && IsValidPlaceForLotOrSkimming (_BaseLine.PeakArrayData, _fCursorX);
                }
                
                // Adding modes stop here; the hover and grip tests below are for editing and
                // delete mode only.
                return;
            }
            #endregion
            else
            {
                // The pixel tests need the axes that Draw stores.
                if (_XAxis == null || _YAxis == null) { return; }

                #region what we have to do if Editing is Action

                #region Mouse is over a Baseline Part?
                // Hover is tested with a 2 pixel margin. Draw uses the result for the eraser icon,
                // and SelectCurretBaselinePart uses it on the click.
                _BaseLine.MouseOverBaseLinePart = IsMouseOverBaseLinePart (_Mouse, 2);
                #endregion
                   
				// a leftmoue button pressed event
                if (e.Button == MouseButtons.Left)
                {
                    // While the left button is held, a grabbed grip follows the cursor. The grab
                    // flags are not tested again on this path, so a grip stays held even when the
                    // cursor runs ahead of it.
                    if (_bStartGrapSelected) { OnDragStartGrap(); }

                    if (_bEndGrapSelected) { OnDragEndGrap(); }

                    if (_bStartGrapSelected || _bEndGrapSelected)
                    {
                        _bIsDragging = true;
                    }
                    else
                    {
                        _bIsDragging = false;
                    }

                    
                    return;
                }

                #region is Mouse over the  Grap of any Baseline
                // Grab test in pixels: the distance from the mouse to the first grip point is
                // compared with the radius plus 1, or plus 4 once the grip is grabbed, so the grip
                // does not flicker at the edge. With radius 5, a grip is taken within 6 pixels and
                // dropped beyond 9.
                if (_nSelectedBaseLinePart >= 0)
                {
                    try
                    {
                        if (Hypotinuse(new PointF(_XAxis.Scale.Transform(_BaseLine.PeakArrayData[_nSelectedBaseLinePart].X),
                                                   _YAxis.Scale.Transform(_BaseLine.PeakArrayData[_nSelectedBaseLinePart].Y)),
                                    new PointF(_Mouse.X, _Mouse.Y)) <= _fSelectionGrapRadius +
                                                                           (_bStartGrapSelected ? 4 : 1))
                        {
                            _bStartGrapSelected = true;
                        }
                        else
                        {
                            _bStartGrapSelected = false;
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception, for example from an index that no longer fits the list,
                        // counts as not grabbed.
                        _bStartGrapSelected = false;
                    }
                    
                }
                // The same test for the second grip, the end point of the selected part.
                if (_nSecoundSelectedBaseLinePart >= 0)
                {
                    try
                    {
                        if (Hypotinuse(new PointF(_XAxis.Scale.Transform(_BaseLine.PeakArrayData[_nSecoundSelectedBaseLinePart].X),
                                                    _YAxis.Scale.Transform(_BaseLine.PeakArrayData[_nSecoundSelectedBaseLinePart].Y)),
                                        new PointF(_Mouse.X, _Mouse.Y)) <= _fSelectionGrapRadius +
                                                                            (_bEndGrapSelected ? 4 : 1))
                        {
                            _bEndGrapSelected = true;
                        }
                        else
                        {
                            _bEndGrapSelected = false;
                        }
                    }
                    catch (Exception)
                    {
                        _bEndGrapSelected = false;
                    }
                    
                }
                #endregion

                #endregion
            }
        }
        
        /// <summary>
        /// moves the baseline part under the mouse point
        /// If it is an line the direction make no matter
        /// </summary>
        private void OnDragStartGrap()
        {

            // Borders start at 0; FindBorders leaves a border unchanged when it finds no neighbour
            // on that side.
            float fNewY = 0;
            float fBorderLeft = 0;
            float fBorderRight = 0;
            float fBaselinePoint = 0;

            if (_nSelectedBaseLinePart >= 0)
            {
               
                // The rules depend on the code of the grabbed point; points with codes not listed
                // here do not move.
                switch (_BaseLine.PeakArrayData[_nSelectedBaseLinePart].Code)
                {
                    #region Start is a BaseLine Line
                    // Baseline start: it moves only when the cursor lies strictly between the
                    // previous baseline end (or time 0) and its own end. The search helpers treat
                    // code 6 as both an end and a start, so moving a 6 also re-lays the part that
                    // it ends.
                    case 1:
                    case 6:
                        {
                            //border and direction need to be chaeked
                            int fPeakEnd = FinePeakEnd(_BaseLine.PeakArrayData, _nSelectedBaseLinePart);
                            int fPrevPead = FindPrevPeakEnd(_BaseLine.PeakArrayData, _nSelectedBaseLinePart);
                            
                            // A start with no matching end is left alone.
                            if (fPeakEnd < 0)
                            {
                                break;
                            }
                            else if (fPrevPead >= 0)
                            {
                                fBorderLeft = _BaseLine.PeakArrayData[fPrevPead].X;
                            }
                            else
                            {
                                fBorderLeft = 0;
                            }
                            if(_fCursorX > fBorderLeft &&
                                _fCursorX < _BaseLine.PeakArrayData[fPeakEnd].X)
                            {
                                _BaseLine.PeakArrayData[_nSelectedBaseLinePart].X = _fCursorX;
                                _BaseLine.PeakArrayData[_nSelectedBaseLinePart].Y = _fCursorY;
                                // The Type flag is set to true on each point that the editor moves
                                // or recomputes.
                                _BaseLine.PeakArrayData[_nSelectedBaseLinePart].Type = true;

                                // Lots and code 9 points inside the part are laid again onto the
                                // new straight baseline.
                                UpdateElementsOnBaseLineForward(_nSelectedBaseLinePart);
                                if (_BaseLine.PeakArrayData[_nSelectedBaseLinePart].Code == 6)
                                {
                                    UpdateElementsOnBaseLineBackward(_nSelectedBaseLinePart);
                                }
                            }
                        }
                        break;
                    #endregion
                    #region Start is a Lot
                    // Lot: the cursor must first lie strictly between the lot's nearest
                    // non-separation neighbours. GetBaseLinePoint then gives the baseline height
                    // at the lot's current X, together with the start and end times of the
                    // baseline part, and these times replace the borders for the second check. Y
                    // becomes the cursor height and Y2 the baseline height.
                    case 5:
                        if(FindBorders(_BaseLine.PeakArrayData, _nSelectedBaseLinePart, 
                                        ref fBorderLeft, ref fBorderRight, false))
                        {
                            if (_fCursorX > fBorderLeft && _fCursorX < fBorderRight)
                            {
                                fNewY = GetBaseLinePoint(_nSelectedBaseLinePart,
                                                            out fBorderLeft,
                                                            out fBorderRight);
                                // -1 means that no baseline part contains the lot.
                                if (fNewY != -1)
                                {
                                    if (_fCursorX > fBorderLeft &&
                                        _fCursorX < fBorderRight)
                                    {
                                        _BaseLine.PeakArrayData[_nSelectedBaseLinePart].X = _fCursorX;
                                        _BaseLine.PeakArrayData[_nSelectedBaseLinePart].Y = _fCursorY;
                                        _BaseLine.PeakArrayData[_nSelectedBaseLinePart].Y2 = fNewY;
                                        _BaseLine.PeakArrayData[_nSelectedBaseLinePart].Type = true;

                                    }
                                }
                            }
                        }
                        break;
                    #endregion
                    #region Start is a ExpLeadingSkim

                    // Leading exponential skim start: it moves within its shoulder borders, and
                    // FindBorders passes over the skim's own partner point when it searches.
                    case 7:
                        if (FindBorders(_BaseLine.PeakArrayData, _nSelectedBaseLinePart,
                                        ref fBorderLeft, ref fBorderRight, true))
                        {
                            if (_fCursorX > fBorderLeft && _fCursorX < fBorderRight)
                            {
                                _BaseLine.PeakArrayData[_nSelectedBaseLinePart].X = _fCursorX;
                                _BaseLine.PeakArrayData[_nSelectedBaseLinePart].Y = _fCursorY;
                                _BaseLine.PeakArrayData[_nSelectedBaseLinePart].Type = true;
                            }
                        }
                        break;

                    #endregion
                    #region Start is a ExpTrailingSkim
                    // Trailing skim point: Y is pinned to the baseline at the point's X rather
                    // than taken from the cursor height. The baseline part's times are used first,
                    // FindBorders then replaces each border for which it finds a neighbour, and
                    // the right border is inclusive.
                    case 9:
                        fBaselinePoint = GetBaseLinePoint(_nSelectedBaseLinePart, out fBorderLeft, out fBorderRight);

                        if(fBaselinePoint != -1 && FindBorders(_BaseLine.PeakArrayData, _nSelectedBaseLinePart,
                                        ref fBorderLeft, ref fBorderRight, true))
                        {
                            if (_fCursorX > fBorderLeft && _fCursorX <= fBorderRight)
                            {
                                _BaseLine.PeakArrayData[_nSelectedBaseLinePart].X = _fCursorX;
                                _BaseLine.PeakArrayData[_nSelectedBaseLinePart].Y = fBaselinePoint;
                                _BaseLine.PeakArrayData[_nSelectedBaseLinePart].Type = true;
                            }
                        }
                        break;
                    #endregion
                    #region Start is a TanTailingSkim
                    case 14:
                        if(FindBorders(_BaseLine.PeakArrayData, _nSelectedBaseLinePart,
                                        ref fBorderLeft, ref fBorderRight, true))
                        {
                            if (_fCursorX > fBorderLeft && _fCursorX < fBorderRight)
                            {
                                _BaseLine.PeakArrayData[_nSelectedBaseLinePart].X = _fCursorX;
                                _BaseLine.PeakArrayData[_nSelectedBaseLinePart].Y = _fCursorY;
                                _BaseLine.PeakArrayData[_nSelectedBaseLinePart].Type = true;
                            }
                        }
                        break;
                    #endregion
                }


            }
        }
        /// <summary>
        /// moves the second part (in this direction) of the whole baseline part under the mouse 
        /// </summary>
        private void OnDragEndGrap()
        {
            //same as OnDragStart Grap exept 
            //all is calculated in reference to the secound grap
            int nEndPoint = -1;
            
            float fNewY = 0;
            
            float _fBorderLeft = 0;
            float _fBorderRight = 0;

            if (_nSelectedBaseLinePart >= 0)
            {
            
                // The second grip is the matching end found from the selected start, and the code
                // at that end chooses the rules below.
                nEndPoint = FinePeakEnd (_BaseLine.PeakArrayData, _nSelectedBaseLinePart);
                _fBorderRight = nEndPoint;

                if (_BaseLine.PeakArrayData[_nSelectedBaseLinePart].Code == 5)
                {
                    if (FindBorders(_BaseLine.PeakArrayData, _nSelectedBaseLinePart,
                                    ref _fBorderLeft, ref _fBorderLeft, false))
                    {
                        if (_fCursorX > _fBorderLeft && _fCursorX < nEndPoint)
                        {
                            fNewY = GetBaseLinePoint(_nSelectedBaseLinePart,
                                                        out _fBorderLeft,
                                                        out _fBorderRight);
                            if (fNewY != -1)
                            {
                                if (_fCursorX > _fBorderLeft &&
                                    _fCursorX < _fBorderRight)
                                {
                                    _BaseLine.PeakArrayData[_nSelectedBaseLinePart].X = _fCursorX;
                                    _BaseLine.PeakArrayData[_nSelectedBaseLinePart].Y = _fCursorY;
                                    _BaseLine.PeakArrayData[_nSelectedBaseLinePart].Y2 = fNewY;
                                    _BaseLine.PeakArrayData[_nSelectedBaseLinePart].Type = true;

                                }
                            }
                        }
                    }
                }
                else if (nEndPoint != -1)
                {
                    // now move
                    int nTemp;
                    switch (_BaseLine.PeakArrayData[nEndPoint].Code)
                    {
                        #region Start was a BaseLine line
                        // Baseline end: it moves when the cursor lies right of its own start and
                        // left of the next code 1 start, or with no right limit if none follows.
                        // The start also gets the Type flag, the part's inner points are re-laid
                        // from the end side, and a shared code 6 point also re-lays the part that
                        // it starts.
                        case 3:
                        case 6:
                            {
                                nTemp = nEndPoint;
                                nEndPoint = FindNextPeakStart(_BaseLine.PeakArrayData, nTemp);
                                // _fBorderLeft holds an index here, not a time, and is cast back
                                // to int below.
                                _fBorderLeft = FinePeakStart(_BaseLine.PeakArrayData, nTemp);

                                if (_fBorderLeft >= 0 &&_fCursorX > _BaseLine.PeakArrayData[(int)_fBorderLeft].X &&
                                   (nEndPoint < 0 || _fCursorX < _BaseLine.PeakArrayData[nEndPoint].X) )
                                {
                                    _BaseLine.PeakArrayData[nTemp].X = _fCursorX;
                                    _BaseLine.PeakArrayData[nTemp].Y = _fCursorY;
                                    _BaseLine.PeakArrayData[nTemp].Type = true;
                                    _BaseLine.PeakArrayData[(int)_fBorderLeft].Type = true;
                                    UpdateElementsOnBaseLineBackward(nTemp);

                                    if (_BaseLine.PeakArrayData[nTemp].Code == 6)
                                    {
                                        UpdateElementsOnBaseLineForward(nTemp);
                                    }
                                }
                            }
                            break;
                        #endregion
                        #region Start was a ExpLeadingSkim
                        // Exponential skim end with code 8: the borders come from the selected
                        // start point in shoulder mode, and the point takes the cursor height.
                        case 8:
                            {
                                nTemp = nEndPoint;
                                if (FindBorders (_BaseLine.PeakArrayData, _nSelectedBaseLinePart,
                                   ref _fBorderLeft, ref _fBorderRight, true))
                                {
                                    // This condition tests the cursor against the borders, so the
                                    // point stays between its neighbours.
                                    if (_fBorderLeft < _fCursorX && 
                                        _fCursorX < _fBorderRight)
                                    {
                                        _BaseLine.PeakArrayData[nTemp].X = _fCursorX;
                                        _BaseLine.PeakArrayData[nTemp].Y = _fCursorY;
                                        _BaseLine.PeakArrayData[nTemp].Type = true;
                                    }
                                }
                            }
                            break;

                        #endregion
                        #region Was a Exponential Trailing Skim
                        // drag one of both
                        case 9:
                            {
                                // Exponential trailing point: as with the start grip, Y is pinned
                                // to the baseline at the point's X, and the right border is
                                // inclusive.
                                nTemp = nEndPoint;
                                fNewY = GetBaseLinePoint(nTemp, out _fBorderLeft, out _fBorderRight);

                                if(fNewY != -1 && FindBorders(_BaseLine.PeakArrayData, nTemp,
                                                                ref _fBorderLeft, ref _fBorderRight, true))
                                {
                                    if (_fCursorX > _fBorderLeft && _fCursorX <= _fBorderRight)
                                    {
                                        _BaseLine.PeakArrayData[nTemp].X = _fCursorX;
                                        _BaseLine.PeakArrayData[nTemp].Y = fNewY;
                                        _BaseLine.PeakArrayData[nTemp].Type = true;
                                    }
                                }
                            }
                            break;
                        #endregion
                        #region Was a Tangencial skim
                        // Tangential skim end with code 12: it uses the plain neighbour borders
                        // and takes the cursor height.
                        case 12:
                            {
                                nTemp = nEndPoint;
                                
                                if (FindBorders(_BaseLine.PeakArrayData, nTemp,
                                                              ref _fBorderLeft, ref _fBorderRight, false))
                                {
                                    if (_fCursorX > _fBorderLeft &&
                                        _fCursorX < _fBorderRight)
                                    {
                                        _BaseLine.PeakArrayData[nTemp].X = _fCursorX;
                                        _BaseLine.PeakArrayData[nTemp].Y = _fCursorY;
                                        _BaseLine.PeakArrayData[nTemp].Type = true;
                                    }
                                }
                               
                            }
                            break;
                        #endregion
                    }
                }


            }
        }

        
        /// <summary>
        /// Select the current BaseLine Part and its opposite grap point (if its not a Lot)
        /// </summary>
        private void SelectCurretBaselinePart()
        {
            // Takes whatever SetCurrentLocation last found under the mouse. A value of -1 clears
            // the selection and leaves the second index as it was.
            _nSelectedBaseLinePart = _BaseLine.MouseOverBaseLinePart;
            
            if (_nSelectedBaseLinePart >= 0)
            {
                // A lot has a single grip. Every other part gets its matching end from FinePeakEnd
                // as the second grip, or -1 when none exists.
                if (_BaseLine.PeakArrayData[_nSelectedBaseLinePart].Code != 5)
                {
                    _nSecoundSelectedBaseLinePart = FinePeakEnd(_BaseLine.PeakArrayData,
                                                                    _nSelectedBaseLinePart);
                }
                else
                {
                    _nSecoundSelectedBaseLinePart = -1;
                }
            }
        }

        /// <summary>
        /// On UP handle
        /// Depending on current action function are called
        /// </summary>
        /// <param name="e"></param>
        public void MouseUp(MouseEventArgs e)
        {
            // Only the left button triggers anything.
            if (e.Button == MouseButtons.Left)
            {
                // editing the data
                if (_Action == ActionTyp.Editing)
                {
                    // one or more  times pressed but no move or resize event is occured
                    if (!_bIsDragging)
                    {
                        // A release without a drag selects the part under the mouse. After a drag,
                        // EndBaselineGrabbing puts back in order any exponential skim whose two
                        // points crossed.
                        SelectCurretBaselinePart();
                    }
                    else // some draging occured
                    {
                        EndBaselineGrabbing ();
                        _bIsDragging = false;
                    }
                }
                else if(_Action == ActionTyp.Delete)
                {
                    // Delete mode selects and removes in one release, so the part under the mouse
                    // is deleted directly.
                    SelectCurretBaselinePart();
                    DeleteCurrentBaseLinePart();
                }
                else//adding the new data
                {
                    // we check for empty space for setting new point
                    // this should happend two times
                    // for the new item and after mouse up
                    if (_bValidCursorPosition)
                    {
                        // A click at an invalid position is ignored and any pending start point
                        // stays. Lots need one click; the other modes store the start on the first
                        // valid click, then insert both points on the second and clear the start.
                        // The undo snapshot is taken only then, because nothing changes before it.
                        if (_Action != ActionTyp.AddLot)
                        {
                            //This is only done when the item is inserted
                            if (_fNewItemStartX >= 0)
                            {

                                // save baseline for undo
                                CloneBaselineToStack(_UndoStack);

                                // insert the new Element in the array
                                InsertElement(_BaseLine.PeakArrayData,
                                                _fNewItemStartX,
                                                _fNewItemStartY,
                                                _fCursorX,
                                                _fCursorY,
                                                _Action);
                                _fNewItemStartX = -1;
                            }
                            else
                            {
                                _fNewItemStartX = _fCursorX;
                                _fNewItemStartY = _fCursorY;
                            }

                        }
                        else
                        {
                            // save baseline for undo
                            CloneBaselineToStack(_UndoStack);

                            // A lot's foot Y2 is the baseline height at the cursor; InsertElement
                            // does not read the second X (-1) for lots.
                            InsertElement(_BaseLine.PeakArrayData,
                                            _fCursorX,
                                            _fCursorY,
                                            -1,
                                            GetBaseLinePoint(_fCursorX),
                                            _Action);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// If editing mode and graps are selekted Save the baseline 
        /// to the undo-stack
        /// </summary>
        /// <param name="e"></param>
        public void MouseDown(MouseEventArgs e)
        {
            // Pressing on a held grip takes one snapshot, so the whole drag is undone in one step.
            if (e.Button == MouseButtons.Left)
            {
                // editing the data
                if (_bStartGrapSelected || _bEndGrapSelected)
                {
                    CloneBaselineToStack(_UndoStack);
                }
            }
        }

        /// <summary>
        /// Collects the points of the selected part first and removes them afterwards, so the
        /// indices used while collecting stay valid. For codes not handled below, nothing is
        /// removed, but the undo snapshot is still pushed and the selection cleared.
        /// </summary>
        public void DeleteCurrentBaseLinePart()
        {
            int nType, nTemp;

            List<PeakArray.PeakArrayPoint> TempList = new List<PeakArray.PeakArrayPoint>();

            if (_nSelectedBaseLinePart >= 0 && _nSelectedBaseLinePart < _BaseLine.PeakArrayData.Count)
            {
                nType = _BaseLine.PeakArrayData[_nSelectedBaseLinePart].Code;

                nTemp = _nSelectedBaseLinePart;

                // save baseline for undo
                CloneBaselineToStack(_UndoStack);

                // Baseline starts: a code 6 start stays in the list as a plain end (3) of the
                // previous part. The points up to the next end are removed; a closing 3 goes with
                // them, and a closing 6 becomes a plain start (1) of the following part. Example:
                // codes 1,5,6,5,3 with index 2 selected leave 1,5,3.
                if (nType == 6 || nType == 1)
                {
                    if (nType == 6)
                    {
                        _BaseLine.PeakArrayData[nTemp++].Code = 3;
                    }
                    // The count is checked before the list is indexed, so a baseline that runs to
                    // the end of the list stops there.
                    while (nTemp < _BaseLine.PeakArrayData.Count &&
                        _BaseLine.PeakArrayData[nTemp].Code != 3 && _BaseLine.PeakArrayData[nTemp].Code != 6)
                    {
                        TempList.Add(_BaseLine.PeakArrayData[nTemp++]);
                    }
                    if (nTemp < _BaseLine.PeakArrayData.Count)
                    {
                        if (_BaseLine.PeakArrayData[nTemp].Code == 3)
                        {
                            TempList.Add(_BaseLine.PeakArrayData[nTemp]);
                        }
                        else if (_BaseLine.PeakArrayData[nTemp].Code == 6)
                        {
                            _BaseLine.PeakArrayData[nTemp].Code = 1;
                        }
                    }
                }
                else if (nType == 5)
                {
                    // A lot is a single point.
                    TempList.Add(_BaseLine.PeakArrayData[nTemp]);
                }
                else if (nType == 7)
                {
                    // Skims: everything from the selected point through its partner code is
                    // removed (9 after a 7, 8 after a 9, 12 after a 14), including any lots or
                    // other points between them. If no partner follows, removal runs to the end of
                    // the list.
                    while (nTemp < _BaseLine.PeakArrayData.Count && _BaseLine.PeakArrayData[nTemp].Code != 9)
                    {
                        TempList.Add(_BaseLine.PeakArrayData[nTemp++]);
                    }
                    if (nTemp < _BaseLine.PeakArrayData.Count && _BaseLine.PeakArrayData[nTemp].Code == 9)
                    {
                        TempList.Add(_BaseLine.PeakArrayData[nTemp]);
                    }
                }
                else if (nType == 9)
                {
                    while (nTemp < _BaseLine.PeakArrayData.Count && _BaseLine.PeakArrayData[nTemp].Code != 8)
                    {
                        TempList.Add(_BaseLine.PeakArrayData[nTemp++]);
                    }
                    if (nTemp < _BaseLine.PeakArrayData.Count && _BaseLine.PeakArrayData[nTemp].Code == 8)
                    {
                        TempList.Add(_BaseLine.PeakArrayData[nTemp]);
                    }

                }

                else if (nType == 14)
                {
                    while (nTemp < _BaseLine.PeakArrayData.Count && _BaseLine.PeakArrayData[nTemp].Code != 12)
                    {
                        TempList.Add(_BaseLine.PeakArrayData[nTemp++]);
                    }
                    if (nTemp < _BaseLine.PeakArrayData.Count && _BaseLine.PeakArrayData[nTemp].Code == 12)
                    {
                        TempList.Add(_BaseLine.PeakArrayData[nTemp]);
                    }
                }
                // List.Remove drops the first element equal to each collected point.
                foreach (PeakArray.PeakArrayPoint TempElement in TempList)
                {
                    _BaseLine.PeakArrayData.Remove(TempElement);
                }
                // Indices no longer fit the list after removal.
                _nSelectedBaseLinePart = -1;
                _nSecoundSelectedBaseLinePart = -1;
            }
        }

        /// <summary>
        /// Delet all baseline parts
        /// </summary>
        public void DeleteAllBaseLineParts()
        {
            // save state for undo
            CloneBaselineToStack(_UndoStack);
            // Clears the list in place; the snapshot pushed first lets Undo restore it.
            _BaseLine.PeakArrayData.Clear();
            _nSelectedBaseLinePart = -1;
            _nSecoundSelectedBaseLinePart = -1;
        }

		/// <summary>
        /// Static std.-method for calculating the hypotinuse of two points
        /// </summary>
        /// <param name="l1">first point</param>
        /// <param name="l2">second point</param>
        /// <returns>hypotinuse as float</returns>
        public static float Hypotinuse(PointF l1, PointF l2)
        {
            // Ordering the corners by min and max does not change the result; this is the plain
            // Euclidean distance. Example: (0,0) and (3,4) give 5.
            PointF A = new PointF(Math.Min(l1.X, l2.X), Math.Min(l1.Y, l2.Y));
            PointF B = new PointF(Math.Max(l1.X, l2.X), Math.Max(l1.Y, l2.Y));

            return (float)Math.Sqrt((B.X - A.X) * (B.X - A.X) + (B.Y - A.Y) * (B.Y - A.Y));
        }
        #endregion

        #region Private Methodes

        #region Overwright Methodes
        /// <summary>
        /// Both report false for this curve.
        /// </summary>
        internal bool IsZIncluded(GraphPane pane)
        {
            return false;
        }
        internal bool IsXIndependent(GraphPane pane)
        {
            return false;
        }
        #endregion

        /*************************************************
         * Methodes for Graph related stuff
         * **********************************************/
        #region Graph Screen Interface
        /// <summary>
		/// Draws this object to the specified drawing surface.
		/// </summary>
		/// <param name="g">
		/// A graphic object.
		/// </param>
		/// <param name="pane">
		/// The parent/owner Graph object.
		/// </param>
		/// <param name="pos">
		/// Specify the byte position in the value member of the appropriate
		/// CurveList to be rendered.
		/// </param>
		/// <param name="scaleFactor">
		/// The scaling factor to be used for rendering objects.  This is calculated and
		/// passed down by the parent Graph object using the <see cref="Graph.CalcScaleFactor"/>
		/// method, and is used to proportionally adjust font sizes, etc. according to the
		/// actual size of the graph.
		/// </param>
		public override void Draw(Graphics g, GraphPane pane, int pos, float scaleFactor)
		{
			PointF cursorPoint;
			PointF NewItemPoint = PointF.Empty;

            // The axes are stored here for the mouse handlers, which cannot do pixel tests until
            // the pane has drawn this curve once.
            _XAxis = this.GetXAxis(pane);
            _YAxis = this.GetYAxis(pane);

            // The smoothing mode is restored at the end, so other items drawn with the same
            // Graphics keep their setting.
            SmoothingMode SaveSmootingmode = g.SmoothingMode;
            
            g.SmoothingMode = SmoothingMode.HighQuality;

            // Adding modes draw the fixed start marker, the cursor marker and a preview. Editing
            // and delete modes draw the eraser and the grip circles.
            if (_Action != ActionTyp.Editing && _Action != ActionTyp.Delete)
            {
                if (_fNewItemStartX >= 0)
                {
                    NewItemPoint = new PointF(_XAxis.Scale.Transform(_fNewItemStartX),
                                              _YAxis.Scale.Transform(_fNewItemStartY));
                    DrawNewBaselinePoint(g, NewItemPoint.X, NewItemPoint.Y, NewBaselinePointStyle.Fixed);
                }

                // now drawing the new item collected point
                cursorPoint = new PointF(_XAxis.Scale.Transform(_fCursorX),
						_YAxis.Scale.Transform(_fCursorY));

                // The Disabled style lays the delete image over the cursor marker where a click
                // would be ignored.
                DrawNewBaselinePoint (g, cursorPoint.X, cursorPoint.Y,
                                      (_bValidCursorPosition ? NewBaselinePointStyle.Normal : NewBaselinePointStyle.Disabled));

                // -1 tells the preview that there is no start point yet.
                DrawNewItemPreview (g, cursorPoint.X, cursorPoint.Y,
                                    (NewItemPoint.IsEmpty ? -1 : NewItemPoint.X),
                                    (NewItemPoint.IsEmpty ? -1 : NewItemPoint.Y));
            
            }
            else
            {
                if (_Action == ActionTyp.Delete && _BaseLine.MouseOverBaseLinePart >= 0)
                {
                    // The eraser icon sits above and to the right of the mouse, with its
                    // bottom-left corner at the cursor.
                    g.DrawImage(ChrVisual.Pictures.Eraser24, _Mouse.X,
                                _Mouse.Y - ChrVisual.Pictures.Eraser24.Height,
                                ChrVisual.Pictures.Eraser24.Width,
                                ChrVisual.Pictures.Eraser24.Height);
                }

                // select the grap ellipses
                if (_nSelectedBaseLinePart >= 0)
                {

                    if (_nSelectedBaseLinePart >= 0)
                    {
                        // A grabbed grip is drawn 2 pixels larger than one that is only selected.
                        DrawDragEllipse(g,
                            _XAxis.Scale.Transform(_BaseLine.PeakArrayData[_nSelectedBaseLinePart].X),
                            _YAxis.Scale.Transform(_BaseLine.PeakArrayData[_nSelectedBaseLinePart].Y),
                            _fSelectionGrapRadius + (_bStartGrapSelected ? 2 : 0));
                    }

                    if (_nSecoundSelectedBaseLinePart >= 0)
                    {
                        DrawDragEllipse(g,
                                        _XAxis.Scale.Transform(_BaseLine.PeakArrayData[_nSecoundSelectedBaseLinePart].X),
                                        _YAxis.Scale.Transform(_BaseLine.PeakArrayData[_nSecoundSelectedBaseLinePart].Y),
                                        _fSelectionGrapRadius + (_bEndGrapSelected ? 2 : 0));
                    }
                }
            }

            g.SmoothingMode = SaveSmootingmode;

		}

        /// <summary>
        /// Draws a 10 pixel circle centred on the point. In Disabled style, a 16 pixel delete image
        /// is drawn over it with bicubic interpolation, and the previous interpolation mode is
        /// restored.
        /// </summary>
        private void DrawNewBaselinePoint(Graphics g, float x, float y, NewBaselinePointStyle Typ)
        {
            g.DrawEllipse(new Pen(Color.SkyBlue, 2), x - 5, y - 5, 10, 10);
            if(Typ == NewBaselinePointStyle.Disabled)
            {
                InterpolationMode SaveInterpolationMode = g.InterpolationMode;
                
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;

                g.DrawImage(ChrVisual.Pictures.delete, new RectangleF(x - 7, y - 7,
                                                                        16, 16));
                
                g.InterpolationMode = SaveInterpolationMode;
            }
        }

        /// <summary>
        /// Preview in pixel coordinates from the cursor (x1, y1) to the start point (x2, y2); a
        /// negative x2 or y2 means there is no start point.
        /// </summary>
        private void DrawNewItemPreview(Graphics g, float x1, float y1, float x2, float y2)
        {
            float y;
            Pen recommended = new Pen(Color.LightPink, 2);
         
            switch (_Action)
            {
                // Baselines and tangential skims preview as a straight line once a start exists.
                case ActionTyp.AddBaseLine:
                case ActionTyp.AddTanSkim:
                    if (x2 >= 0 && y2 >= 0)
                    {
                        g.DrawLine(recommended, x1, y1, x2, y2);
                    }
                    break;
                // A lot previews as a vertical line from the cursor to the baseline. It is drawn
                // only on a valid position where a baseline spans the cursor time.
                case ActionTyp.AddLot:
                    if (_bValidCursorPosition)
                    {
                        y = GetBaseLinePoint (_fCursorX);
                        if (y != -1)
                        {
                            g.DrawLine(recommended, x1, y1, x1, _YAxis.Scale.Transform(y) );
                        }
                    }
                    break;
                // Exponential skims preview as a shoulder curve; the last argument is 1 when the
                // cursor is left of the start.
                case ActionTyp.AddExpSkim:
                    if (x2 >= 0 && y2 >= 0)
                    {
                        PeakArray.DrawShoulder (g,
                                        recommended,
                                        new PointF(x1, y1),
                                        new PointF(x2, y2),
                                         ((x1 < x2) ? 1 : 0));
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// The fill is drawn first and the outline second, so the outline stays visible.
        /// </summary>
        private void DrawDragEllipse(Graphics g, float x, float y, float Rad)
        {
            if(_BaseLineSelectionGrapFill != null)
            {
                g.FillEllipse(_BaseLineSelectionGrapFill, x - Rad, y - Rad, Rad * 2, Rad * 2);
            }
            g.DrawEllipse(_BaseLineSelectionGrapPen, x - Rad, y - Rad, Rad * 2, Rad * 2);
        }

        /// <summary>
        /// The editor draws no legend symbol.
        /// </summary>
        public override void DrawLegendKey(Graphics g, GraphPane pane, RectangleF rect, float scaleFactor)
        {
        }
        /// <summary>
        /// No coordinates are reported for any index.
        /// </summary>
        public override bool GetCoords(GraphPane pane, int i, out string coords)
        {
            coords = string.Empty;
            return false;
        }
        #endregion

        #region Maus Mouse Events

        /// <summary>
        /// Returns the index of baseline part for the point P
        /// Marigin is an addition pixel for gettin more easy nearly 
        /// pixels dude the AA-References to the original data
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private int IsMouseOverBaseLinePart(Point p, int nMargin)
        {
            // this test is only for having an secure end of the programm
            if (_XAxis == null || _YAxis == null)
            {
                return -1;
            }
            // Scans the points in list order and returns the index of the first start point whose
            // part lies under the mouse. All tests work in pixel space: baseline and code 14 parts
            // as straight lines, lots as vertical segments and shoulders as curves. End codes are
            // skipped, because a part is hit through its start.
            int i, nEndPoint;

            PointF GraphStartPoint;
            PointF GraphEndPoint;

            bool bLastStartWasLot = false;
            
            for (i = 0; i < _BaseLine.PeakArrayData.Count; i++)
            {

                switch (_BaseLine.PeakArrayData[i].Code)
                {
                    case 2: // dummy for separation not used getting this point
                        break;
                    case 3: // end normaly not used getting this point
                        break;
                    case 4: // end normaly not used getting this point
                        break;
                    case 8: // end normaly not used getting this point
                        break;
                    #region BaseLine Start
                    // Code 14 is tested as a straight line to its code 12 partner, in the same way
                    // as a baseline.
                    case 1:
                    case 6:
                    case 14:
                        {
                            nEndPoint = FinePeakEnd(_BaseLine.PeakArrayData, i);
                            if (nEndPoint >= 0)
                            {
                                GraphStartPoint = new PointF(_XAxis.Scale.Transform(_BaseLine.PeakArrayData[i].X),
                                                             _YAxis.Scale.Transform(_BaseLine.PeakArrayData[i].Y));
                                GraphEndPoint = new PointF(_XAxis.Scale.Transform(_BaseLine.PeakArrayData[nEndPoint].X),
                                                            _YAxis.Scale.Transform(_BaseLine.PeakArrayData[nEndPoint].Y));

                                if (IsMouseOverLine(GraphStartPoint, GraphEndPoint, p, nMargin))
                                {
                                    return i;
                                }
                            }
                        }
                        break;
                    #endregion

                    #region Lot test
                    // Lot: a pixel box from Y to Y2 at the lot's X, widened by the margin only
                    // horizontally. The box is empty unless the Y point has the smaller screen Y
                    // of the two.
                    case 5:
                        {
                            GraphStartPoint = new PointF(_XAxis.Scale.Transform(_BaseLine.PeakArrayData[i].X),
                                                         _YAxis.Scale.Transform(_BaseLine.PeakArrayData[i].Y));
                            GraphEndPoint = new PointF(_XAxis.Scale.Transform(_BaseLine.PeakArrayData[i].X),
                                                         _YAxis.Scale.Transform(_BaseLine.PeakArrayData[i].Y2));
                            
                            // NOTE: This takes the marigin with the coorinate system
                            // because the mouse has PixelCoodinates
                            if (p.X >= GraphStartPoint.X - nMargin &&
                                p.X <= GraphEndPoint.X + nMargin &&
                                p.Y >= GraphStartPoint.Y &&
                                p.Y <= GraphEndPoint.Y)
                            {
                                return i;
                            }
                        }
                        break;
                    #endregion
                    #region Shoulder Test
                    // Shoulder start: it is tested against the curve up to its code 9 partner, and
                    // the orientation argument is 0 when the start is higher on screen. The flag
                    // set here makes the next code 9 be skipped, because that point belongs to
                    // this shoulder.
                    case 7:
                        bLastStartWasLot = true;
                        nEndPoint = FinePeakEnd(_BaseLine.PeakArrayData, i);

                        if (nEndPoint >= 0)
                        {
                            GraphStartPoint = new PointF(_XAxis.Scale.Transform(_BaseLine.PeakArrayData[i].X),
                                                         _YAxis.Scale.Transform(_BaseLine.PeakArrayData[i].Y));
                            GraphEndPoint = new PointF(_XAxis.Scale.Transform(_BaseLine.PeakArrayData[nEndPoint].X),
                                                        _YAxis.Scale.Transform(_BaseLine.PeakArrayData[nEndPoint].Y));

                            //y0 = -(x - x2)²/d
                            if (IsMouseOverShoulder(GraphStartPoint, GraphEndPoint, p,
                                                     ((GraphStartPoint.Y < GraphEndPoint.Y) ? (byte)0 : (byte)1), nMargin))
                            {
                                return i;
                            }
                        }
                        break;
                    #endregion
                    #region Trailing skim test
                    // A code 9 that does not follow a code 7 starts a shoulder of its own, running
                    // to the next code 8.
                    case 9:
                        {
                            if (!bLastStartWasLot)
                            {
                                nEndPoint = FinePeakEnd(_BaseLine.PeakArrayData, i);
                                if (nEndPoint >= 0)
                                {
                                    GraphStartPoint = new PointF(_XAxis.Scale.Transform(_BaseLine.PeakArrayData[i].X),
                                                                _YAxis.Scale.Transform(_BaseLine.PeakArrayData[i].Y));
                                    GraphEndPoint = new PointF(_XAxis.Scale.Transform(_BaseLine.PeakArrayData[nEndPoint].X),
                                                                _YAxis.Scale.Transform(_BaseLine.PeakArrayData[nEndPoint].Y));
                                    if (IsMouseOverShoulder(GraphStartPoint, GraphEndPoint, p,
                                                                ((GraphStartPoint.Y < GraphEndPoint.Y) ? (byte)0 : (byte)1), nMargin))
                                    {
                                        return i;
                                    }
                                }
                            }
                            else
                            {
                                bLastStartWasLot = false;
                            }
                        }
                        break;
                    #endregion
                    default:
                        break;
                }
            }
            return -1;
        }

        private bool IsMouseOverLine(PointF LineStart, PointF LineEnd, Point p, int nMargin)
        {
            //y = m*x + n
            double LineTest = 0, MouseTest = 0, m = 0, n = 0;

            // Only the span between the two ends is tested, so LineStart must be the left end. The
            // mouse Y is then compared with the line's Y at the mouse X, within ±margin pixels.
            // Example: ends (10,20) and (30,40) give m 1 and n 10; a mouse at (20,31) finds 30 on
            // the line, which is within 2 pixels, so it hits.
            if (p.X <= LineEnd.X && p.X >= LineStart.X )
            {
                m = ((LineEnd.Y - LineStart.Y) / (LineEnd.X - LineStart.X));

                n = LineStart.Y - m * LineStart.X;

                MouseTest = p.Y;

                LineTest = m * p.X + n;

                if (LineTest == MouseTest ||
                      ( LineTest > MouseTest - nMargin && LineTest < MouseTest + nMargin) )
                {
                    return true;
                }

            }
            return false;
        }
        #endregion

        /// <summary>
        /// Find the end of the next endelement 
        /// </summary>
        /// <param name="Baseline"></param>
        /// <param name="nStart"></param>
        /// <returns></returns>
        public static int FineNextEndPoint (List<PeakArray.PeakArrayPoint> Baseline, int nStart)
        {
            // Returns the first index after nStart whose code is 3, 6 or 5, or -1 if there is
            // none.
            for (int i = nStart + 1; i < Baseline.Count; i++)
            {
                if (Baseline[i].Code == 3 || Baseline[i].Code == 6 ||
                    Baseline[i].Code == 5)// codes 5 is used because leading and trailing skims are not merged at loading
                {
                    return i;
                }
            }
            return -1;
        }
        #region Find Endpoints of Whole Baselineparts
        /// <summary>
        /// returns the End of the Baseline part.
        /// ATENTION!!! this does not work well at cromatogramms with no start
        /// if codes are (1 | 6)[6] | 2* 3 | 6 | 7 | 8 | 9 then (9 -> 8 -> 7 -> 6 | 2* 3)
        /// should be (9 -> 8 -> 7 -> 6 -> 2* 3 | 6)
        /// used for every sequenz thats start with an start code
        /// </summary>
        /// <param name="Baseline"></param>
        /// <param name="nStart"></param>
        /// <returns></returns>
        public static int FinePeakEnd(List<PeakArray.PeakArrayPoint> Baseline, int nStart)
        {
            // Each start code has its own partner: 1, 6 and 5 search forward for a 3 or 6, 4
            // searches backward for a 3 or 6, 7 finds the next 9, 9 the next 8 and 14 the next 12.
            // Codes 2, 3 and 8, codes not listed, an index past the end and a missing partner all
            // give -1. nStart must not be negative, or the list indexer throws.
            if (Baseline.Count > nStart)
            {
                switch (Baseline[nStart].Code)
                {
                    case 2:
                    case 3:
                    case 8:
                        return -1;
                    case 1:
                    case 6:
                    case 5:
                        for (int i = nStart + 1; i < Baseline.Count; i++)
                        {
                            if (Baseline[i].Code == 3 || Baseline[i].Code == 6)
                            { return i; }
                        }
                        break;
                    case 4:
                        for (int i = nStart - 1; i >= 0; i--)
                        {
                            if (Baseline[i].Code == 3 || Baseline[i].Code == 6)
                            { return i; }
                        }
                        break;

                    case 7:
                        for (int i = nStart + 1; i < Baseline.Count; i++)
                        {
                            if (Baseline[i].Code == 9)
                            { return i; }
                        }
                        break;
                    case 9:
                        for (int i = nStart + 1; i < Baseline.Count; i++)
                        {
                            if (Baseline[i].Code == 8)
                            { return i; }
                        }
                        break;

                    case 14:
                        for (int i = nStart + 1; i < Baseline.Count; i++)
                        {
                            if (Baseline[i].Code == 12)
                            { return i; }
                        }
                        break;
                }
            }
            return -1;
        }

        /// <summary>
        /// Find Previouse End before new Start No matter wheter it is a leadingskim or an baseline point
        /// </summary>
        /// <param name="Baseline"></param>
        /// <param name="nPoint"></param>
        /// <returns></returns>
        public static int FindPrevPeakEnd(List<PeakArray.PeakArrayPoint> Baseline, int nPoint)
        {
            if (Baseline.Count > nPoint)
            {
                // The search starts at nPoint itself, so a point with code 3 or 6 returns its own
                // index.
                for (int i = nPoint; i >= 0; i--)
                {
                    if (Baseline[i].Code == 3 || Baseline[i].Code == 6)
                    {
                        return i;
                    }

                }
            }
            return -1;
        }


        /// <summary>
        /// Start of the Baseline part
        /// </summary>
        /// <param name="Baseline"></param>
        /// <param name="nPoint"></param>
        /// <returns></returns>
        public static int FinePeakStart(List<PeakArray.PeakArrayPoint> Baseline, int nPoint)
        {
            if (Baseline.Count > nPoint)
            {
                // The search starts at nPoint itself, so a point with code 1 or 6 is its own
                // start.
                for (int i = nPoint; i >= 0; i--)
                {
                    if (Baseline[i].Code == 1 || Baseline[i].Code == 6)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Find the Baselinepart depending on mouseposition
        /// This makes the configuration of the borders depending on position
        /// For detection of touching mouse point
        /// </summary>
        /// <param name="Baseline"></param>
        /// <param name="nPoint"></param>
        /// <param name="nStart"></param>
        /// <param name="nEnd"></param>
        /// <returns></returns>
        public static bool FindBaseLinePart(List<PeakArray.PeakArrayPoint> Baseline, int nPoint,
                                                out int nStart, out int nEnd)
        {
            nStart = -1;
            nEnd = -1;

            if (Baseline.Count > nPoint)
            {

                // The part containing nPoint runs from the nearest start at or before it to the
                // first 3 or 6 after that start. Example: codes 1,5,3 with nPoint 1 give start 0
                // and end 2; both must be found for the method to return true.
                nStart = FinePeakStart(Baseline, nPoint);

                for (int i = nStart + 1; i < Baseline.Count; i++)
                {
                    if (Baseline[i].Code == 3 || Baseline[i].Code == 6)
                    {
                        nEnd = i;
                        break;
                    }
                }
                return (nStart != -1 && nEnd != -1);
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Find the next start element for peak calculation
        /// Gives the first BaseLine Grap [1!!! not 6]
        /// </summary>
        /// <param name="Baseline"></param>
        /// <param name="nPoint"></param>
        /// <returns></returns>
        public static int FindNextPeakStart(List<PeakArray.PeakArrayPoint> Baseline, int nPoint)
        {
            // The search includes nPoint itself and matches code 1 only.
            for (int i = nPoint; i < Baseline.Count; i++)
            {
                if (Baseline[i].Code == 1)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the time of the next item after the time fTime
        /// Returns -1 if there isn't any next element
        /// </summary>
        /// <param name="Baseline"></param>
        /// <param name="fTime"></param>
        /// <returns></returns>
        public static float GetNextElemntTime(List<PeakArray.PeakArrayPoint> Baseline, float fTime)
        {
            // Lists with fewer than two points have no next element. The scan starts at index 1,
            // skips separation points (2) and relies on the list being sorted by time. Example:
            // times 1, 3, 6 with fTime 4 give 6.
            if (Baseline.Count < 2)
            {
                return -1;
            }

            for (int i = 1; i < Baseline.Count; i++)
            {
                if (Baseline[i].Code != 2 && Baseline[i].X > fTime)
                {
                    return Baseline[i].X;
                }
            }
            return -1;
        }



        /// <summary>
        /// Returns the time of the previouse item before the time fTime
        /// If there isn't an previouse item the methodes returns -1
        /// </summary>
        /// <param name="Baseline"></param>
        /// <param name="fTime"></param>
        /// <returns></returns>
        public static float GetPrevElemntTime(List<PeakArray.PeakArrayPoint> Baseline, float fTime)
        {
            if (Baseline.Count < 2)
            {
                return -1;
            }

            // Scans from the end for the last non-separation point earlier than fTime. Example:
            // times 1, 3, 6 with fTime 4 give 3.
            for (int i = Baseline.Count - 1; i >= 0; i--)
            {
                if (Baseline[i].Code != 2 && Baseline[i].X < fTime)
                {
                    return Baseline[i].X;
                }

            }
            return -1;
        }

        /// <summary>
        /// Inserts one element to the Baseline Data depending on the current action
        /// </summary>
        /// <param name="Baseline"></param>
        /// <param name="fX1"></param>
        /// <param name="fY1"></param>
        /// <param name="fX2"></param>
        /// <param name="fY2"></param>
        /// <param name="type"></param>
        private void InsertElement(List<PeakArray.PeakArrayPoint> Baseline, float fX1, float fY1,
                            float fX2, float fY2, ActionTyp type)
        {
            // Points are appended and then the whole list is sorted again, so their final
            // positions depend on ComparePeakArrayPoint.
            switch (type)
            {
                case ActionTyp.AddBaseLine:
                    Baseline.Add(new PeakArray.PeakArrayPoint(fX1, fY1, 0, 1, true));
                    Baseline.Add(new PeakArray.PeakArrayPoint(fX2, fY2, 0, 3, true));
                    break;
                case ActionTyp.AddLot:
                    Baseline.Add(new PeakArray.PeakArrayPoint(fX1, fY1, fY2, 5, true));
                    break;
                case ActionTyp.AddExpSkim:
                    // A skim drawn to the right gets code 7 at its start and 9 at its end. A skim
                    // drawn to the left gives the first point code 8 and the cursor point code 9,
                    // which sorts before it.
                    if (fX1 < fX2)
                    {
                        Baseline.Add(new PeakArray.PeakArrayPoint(fX1, fY1, 0, 7, true));
                        Baseline.Add(new PeakArray.PeakArrayPoint(fX2, fY2, 0, 9, true));
                    }
                    else
                    {
                        Baseline.Add(new PeakArray.PeakArrayPoint(fX1, fY1, 0, 8, true));
                        Baseline.Add(new PeakArray.PeakArrayPoint(fX2, fY2, 0, 9, true));
                    }
                    break;
                case ActionTyp.AddTanSkim:
                    // The lower of the two points gets code 12 and the higher one code 14,
                    // whichever was clicked first.
                    if (fY1 < fY2)
                    {
                        Baseline.Add(new PeakArray.PeakArrayPoint(fX1, fY1, 0, 12, true));
                        Baseline.Add(new PeakArray.PeakArrayPoint(fX2, fY2, 0, 14, true));

                    }
                    else
                    {
                        Baseline.Add(new PeakArray.PeakArrayPoint(fX1, fY1, 0, 14, true));
                        Baseline.Add(new PeakArray.PeakArrayPoint(fX2, fY2, 0, 12, true));
                    }
                    break;
                default:
                    break;
            }
            Baseline.Sort(ComparePeakArrayPoint);
        }

        /// <summary>
        /// Comparing method used for sorting the Peak array elements
        /// Some magic for giving an logical order to this array
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private int ComparePeakArrayPoint(PeakArray.PeakArrayPoint x, PeakArray.PeakArrayPoint y)
        {
            byte TanStart = 12;

            // Sorts by time. At equal times, a code 12 point comes before a separation point (2);
            // otherwise the lower code comes first. Example: a 3 and a 1 at the same time sort as
            // 1 then 3.
            if (x.X < y.X)
            {
                return -1;
            }
            else if (x.X == y.X)
            {
                //Order of Start and End Point (Magic) of Tangenzial Skims
                if (x.Code == TanStart && y.Code == 2)
                {
                    return -1;
                }
                else if (y.Code == TanStart && x.Code == 2)
                {
                    return 1;
                }

                //This is the LOGICAL Order 
                if (x.Code < y.Code)
                {
                    return -1;
                }
            }
            return 1;
        }

        /// <summary>
        /// Detects free space to BaseLine and Lot's as return argument
        /// </summary>
        /// <param name="Baseline"></param>
        /// <param name="fStartTime"></param>
        /// <returns></returns>
        private bool IsSpaceFree(List<PeakArray.PeakArrayPoint> Baseline, float fStartTime)
        {
            int nIndex = 0, nLastEnd = -1, nTemp;

            // An empty or one-point list leaves every time free.
            if (Baseline.Count < 2) { return true; }

            // Walks the baseline starts (code 1) in order. A time is free before the first start,
            // between a previous end and the next start, or after the end of the last start.
            // Example: 1 at 2, 3 at 5, 1 at 8, 3 at 10: time 6 lies between 5 and 8 and is free,
            // time 11 is past the last end and is free, and time 9 is not free.
            while (nIndex < Baseline.Count)
            {
                nIndex = FindNextPeakStart(Baseline, nIndex);

                if (nIndex < 0)
                {
                    // A list of two or more points with no code 1 start counts as not free.
                    if (nLastEnd < 0)
                    {
                        return false;
                    }
                    nTemp = FinePeakEnd(Baseline, nLastEnd);
                    if (nTemp < 0)
                    {
                        return false;
                    }
                    else if (Baseline[nTemp].X < fStartTime)
                    {
                        return true;
                    }
                    return false;
                }
                nTemp = FindPrevPeakEnd(Baseline, nIndex);
                if (nTemp < 0)
                {
                    if (fStartTime < Baseline[nIndex].X) { return true; }
                }
                else if (fStartTime > Baseline[nTemp].X && fStartTime < Baseline[nIndex].X)
                {
                    return true;
                }
                // nLastEnd keeps the index of the last start found; its end is looked up once no
                // further start follows.
                nLastEnd = nIndex;
                nIndex++;
            }
            return false;
        }

        /// <summary>
        /// Detect an Valid place for Lot and Skimming Points
        /// </summary>
        /// <param name="Baseline"></param>
        /// <param name="fTime"></param>
        /// <returns></returns>
        private bool IsValidPlaceForLotOrSkimming(List<PeakArray.PeakArrayPoint> Baseline,
                                                    float fTime)
        {
            int nBefore = -1, nAfter = -1, i, nIndex = -1;

            // Finds the gap between two consecutive points that strictly contains fTime. A time
            // outside every gap, or exactly on a point, is refused.
            for (i = 0; i < Baseline.Count - 1; i++)
            {
                if (Baseline[i].X < fTime && fTime < Baseline[i + 1].X)
                {
                    nIndex = i;
                    break;
                }
            }
            if (nIndex >= 0)
            {
                // The nearest non-separation code at or before the gap decides first: no such
                // code, or a 7, refuses the place, and any code other than 8 or 9 accepts it.
                for (i = nIndex; i >= 0; i--)
                {
                    if (Baseline[i].Code != 2)
                    {
                        nBefore = Baseline[i].Code;
                        break;
                    }
                }
                if (nBefore < 0 || nBefore == 7)
                {
                    return false;
                }
                else if (nBefore != 9 && nBefore != 8)
                {
                    return true;
                }

                //follows a leading skim
                for (i = nIndex + 1; i < Baseline.Count; i++)
                {
                    if (Baseline[i].Code != 2)
                    {
                        nAfter = Baseline[i].Code;
                        break;
                    }
                }
                // After an 8 or 9, the nearest code after the gap is checked too, and a 9 followed
                // by an 8 refuses the gap between them. Example: a 9 at 3 and an 8 at 6 refuse
                // time 4. With nothing after the gap, the place is accepted.
                if (nAfter < 0)
                {
                    return true;
                }
                else if ((nBefore == 7 && nAfter == 9) || (nBefore == 9 && nAfter == 8))
                {
                    return false;
                }
                return true;
            }
            return false;

        }

        /// <summary>
        /// Sets the times of the neighbouring elements (ignoring separation points [2])
        /// as borders of the element nPoint. Borders that are not found keep their value.
        /// </summary>
        public static bool FindBorders(List<PeakArray.PeakArrayPoint> Baseline,
                                         int nPoint, ref float StartBorderTime, ref float EndBorderTime,
                                         bool bIsShoulder)
        {
            // Searches right for the end border and left for the start border, skipping separation
            // points. In shoulder mode the skim's own partner is skipped as well: an 8 to the
            // right of a 9, a 9 to the right of a 7, a 7 to the left of a 9 and a 9 to the left of
            // an 8. A skim point can therefore be dragged across its partner, and
            // EndBaselineGrabbing later swaps the two back into order.
            for (int i = nPoint + 1; i < Baseline.Count; i++)
            {
                if (Baseline[i].Code != 2)
                {
                    if (bIsShoulder)
                    {
                        if ((Baseline[nPoint].Code == 8 || Baseline[nPoint].Code == 12) ||
                                (Baseline[nPoint].Code == 9 && Baseline[i].Code != 8) ||
                              (Baseline[nPoint].Code == 7 && Baseline[i].Code != 9))
                        {
                            EndBorderTime = Baseline[i].X;
                            break;
                        }
                    }
                    else
                    {
                        EndBorderTime = Baseline[i].X;
                        break;
                    }
                }
            }
            for (int i = nPoint - 1; i >= 0; i--)
            {
                if (Baseline[i].Code != 2)
                {
                    if (bIsShoulder)
                    {
                        if ((Baseline[nPoint].Code == 7 || Baseline[nPoint].Code == 14) ||
                                (Baseline[nPoint].Code == 9 && Baseline[i].Code != 7) ||
                              (Baseline[nPoint].Code == 8 && Baseline[i].Code != 9))
                        {

                            StartBorderTime = Baseline[i].X;
                            break;
                        }
                    }
                    else
                    {
                        StartBorderTime = Baseline[i].X;
                        break;
                    }
                }
            }

            // Callers start both borders at 0, so a missing neighbour leaves 0 and this still
            // returns true; it is the caller's range test that then blocks the move.
            return (StartBorderTime != -1 && EndBorderTime != -1);
        }

        /// <summary>
        /// Arithmetiche nicht geometrische bestimmung ob der Mousepoint über einer Kurve ist
        /// </summary>
        /// <param name="ShoulderStart"></param>
        /// <param name="ShoulderEnd"></param>
        /// <param name="p">Mausposition</param>
        /// <param name="nMargin"></param>
        /// <returns></returns>
        private bool IsMouseOverShoulder(PointF ShoulderStart, PointF ShoulderEnd, Point p,
                                           byte code, int nMargin)
        {
            float Temp;
            PointF TempPointStart;
            PointF TempPointEnd;

            RectangleF TotalShoulderRect = new RectangleF(ShoulderStart.X,
                                                            ShoulderStart.Y,
                                                            ShoulderEnd.X - ShoulderStart.X,
                                                            ShoulderEnd.Y - ShoulderStart.Y
                                                          );

            // Quick rejection: the mouse must touch the pixel box spanned by the two ends.
            TotalShoulderRect = NormalizeRect(TotalShoulderRect);

            // if mouse is not around rect then there is now matching 
            if (!TotalShoulderRect.IntersectsWith(new RectangleF((float)p.X, (float)p.Y, 1, 1)))
            {
                return false;
            }
            


            // representation of the ellipse points to the two integer times
            if (ShoulderStart.X > ShoulderEnd.X)
            {
                Temp = ShoulderStart.X;
                ShoulderStart.X = ShoulderEnd.X;
                ShoulderEnd.X = Temp;
            }
            // Together with the X swap above, this makes ShoulderStart the top-left and
            // ShoulderEnd the bottom-right corner in screen pixels, so the curve no longer depends
            // on which end came first.
            if (ShoulderStart.Y > ShoulderEnd.Y)
            {
                Temp = ShoulderStart.Y;
                ShoulderStart.Y = ShoulderEnd.Y;
                ShoulderEnd.Y = Temp;
            }

            // Details for getting the curve
            float Xd = ShoulderEnd.X - ShoulderStart.X;
            float Yd = ShoulderEnd.Y - ShoulderStart.Y;
            // The curve is y = -x^4 / d with d = Xd^4 / Yd, so y is 0 at x = 0 and -Yd at x = Xd.
            // Example: Xd 10 and Yd 20 give d 500, and x 5 gives -1.25 pixels.
            double d = Math.Pow(Xd, 4) / Yd;
            double l;

            // for every x in region calculate y= -x^4/d
            for (int x = 0; x <= Xd; x++)
            {
                // Steps one pixel at a time across the width and tests a box of ±margin pixels
                // around each curve point. Code 0 runs the curve leftwards from the bottom-right
                // corner, and code 1 runs it rightwards from the bottom-left corner; both are flat
                // at the bottom and reach the top at the far end.
                l = Math.Pow(x, 4) / -d;
                // calculate the 2 points around the calculated point
                TempPointStart = new PointF((float)((code == 0 ? (x * -1) : x - Xd) + ShoulderEnd.X - nMargin),
                                                (float)(l + ShoulderEnd.Y - nMargin));
              
                TempPointEnd = new PointF((float)((code == 0 ? (x * -1) : x - Xd) + ShoulderEnd.X + nMargin),
                                               (float)(l + ShoulderEnd.Y + nMargin));
                

                // if mouse is not around rect2 then there is now matching 
                TotalShoulderRect = NormalizeRect(new RectangleF(TempPointStart.X, TempPointStart.Y,
                                                                 (TempPointEnd.X - TempPointStart.X),
                                                                 (TempPointEnd.Y - TempPointStart.Y)));
                if (TotalShoulderRect.IntersectsWith(new RectangleF((float)p.X, (float)p.Y, 1, 1)))
                {
                
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Update Height Information from Baseline
        /// Depend on the start point of the baseline part
        /// </summary>
        /// <param name="Start"></param>
        private void UpdateElementsOnBaseLineForward(int Start)
        {
            int Act = Start;
            int nEndPoint = FinePeakEnd(_BaseLine.PeakArrayData, Start);

            // Lays the points strictly between a start and its end onto the straight line through
            // those two points: lots get their foot Y2 and code 9 points their Y on the line.
            // Example: start (2,10) and end (6,30) give m 5 and n 0, so a lot at time 4 gets Y2
            // 20. A 3 or 6 met inside the range stops the walk.
            if (nEndPoint != -1)
            {
                // rise and gumma for changing baseline
                float m = (_BaseLine.PeakArrayData[nEndPoint].Y -
                            _BaseLine.PeakArrayData[Start].Y) /
                            (_BaseLine.PeakArrayData[nEndPoint].X -
                            _BaseLine.PeakArrayData[Start].X);

                float n = _BaseLine.PeakArrayData[Start].Y - m * _BaseLine.PeakArrayData[Start].X;

                Act++;

                for (; Act < nEndPoint; Act++)
                {
                    switch (_BaseLine.PeakArrayData[Act].Code)
                    {
                        case 3:
                        case 6:
                            return;
                        case 5:
                            _BaseLine.PeakArrayData[Act].Y2 = m * _BaseLine.PeakArrayData[Act].X + n;
                            _BaseLine.PeakArrayData[Act].Type = true;
                            break;
                        case 9:// there could only be one (may be exp trailing skimms for the BL)
                            _BaseLine.PeakArrayData[Act].Y = m * _BaseLine.PeakArrayData[Act].X + n;
                            _BaseLine.PeakArrayData[Act].Type = true;
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Update Height Information from Baseline
        /// Depend on the end point of the baseline part
        /// </summary>
        /// <param name="nEnd"></param>
        private void UpdateElementsOnBaseLineBackward(int nEnd)
        {
            int Act = nEnd;
            int nStartPoint = FinePeakStart(_BaseLine.PeakArrayData, nEnd);

            // Uses the same line, built from the part's start as found by FinePeakStart, but walks
            // from the end back towards that start; it is called after an end point has moved.
            if (nStartPoint != -1)
            {
                // rise and gumma for changing baseline
                float m = (_BaseLine.PeakArrayData[nEnd].Y -
                            _BaseLine.PeakArrayData[nStartPoint].Y) /
                            (_BaseLine.PeakArrayData[nEnd].X -
                            _BaseLine.PeakArrayData[nStartPoint].X);

                float n = _BaseLine.PeakArrayData[nStartPoint].Y -
                            m * _BaseLine.PeakArrayData[nStartPoint].X;

                Act--;

                for (; Act > nStartPoint && Act >= 0; Act--)
                {
                    switch (_BaseLine.PeakArrayData[Act].Code)
                    {
                        case 3:
                        case 6:
                            return;
                        case 5:
                            _BaseLine.PeakArrayData[Act].Y2 = m * _BaseLine.PeakArrayData[Act].X + n;
                            _BaseLine.PeakArrayData[Act].Type = true;
                            break;
                        case 9:// there could only be one (may be exp trailing skimms for the BL)
                            _BaseLine.PeakArrayData[Act].Y = m * _BaseLine.PeakArrayData[Act].X + n;
                            _BaseLine.PeakArrayData[Act].Type = true;
                            break;
                    }
                }
            }
        }



        /// <summary>
        /// Return the Y value on BaseLine point
        /// If there not one the scatched point must be "pre/post"calculeted
        /// </summary>
        /// <param name="nPoint"></param>
        /// <param name="fStartTime"></param>
        /// <param name="fEndTime"></param>
        /// <returns></returns>
        private float GetBaseLinePoint(int nPoint, out float fStartTime, out float fEndTime)
        {
            float m, n;
            int nStart = 0, nEnd = 0;

            // The out times are 0 and the result is -1 when nPoint is not inside a baseline part.
            // Otherwise they are the part's start and end times, and the result is the line's
            // height at nPoint's own time.
            fStartTime = 0;
            fEndTime = 0;
            // Find Grapping Points
            if (FindBaseLinePart(_BaseLine.PeakArrayData, nPoint, out nStart, out nEnd))
            {
                fStartTime = _BaseLine.PeakArrayData[nStart].X;
                fEndTime = _BaseLine.PeakArrayData[nEnd].X;
                m = (_BaseLine.PeakArrayData[nEnd].Y - _BaseLine.PeakArrayData[nStart].Y) /
                    (_BaseLine.PeakArrayData[nEnd].X - _BaseLine.PeakArrayData[nStart].X);
                n = _BaseLine.PeakArrayData[nStart].Y - m * _BaseLine.PeakArrayData[nStart].X;

				return m * _BaseLine.PeakArrayData[nPoint].X + n;
            }
            return -1;
        }

        /// <summary>
        /// Return the Y value on BaseLine depending on the bottom border of the 
        /// current cursor point
        /// </summary>
        /// <param name="fTime"></param>
        /// <returns></returns>
        private float GetBaseLinePoint(float fTime)
        {
            float m, n;
            // Takes the first start (1 or 6) at or before fTime whose end lies at or after fTime;
            // starts whose part ended earlier are passed over. Example: 1 at 2, 3 at 5, 1 at 8, 3
            // at 10: time 9 uses the part from 8 to 10, while time 6 finds none and returns -1.
            int nStart = -1, nEnd = -1;

            // Find Grapping Points
            for (int i = 0; i < _BaseLine.PeakArrayData.Count; i++)
            {
                if ((_BaseLine.PeakArrayData[i].Code == 1 || _BaseLine.PeakArrayData[i].Code == 6) &&
                        _BaseLine.PeakArrayData[i].X <= fTime)
                {
                    nStart = i;
                    nEnd = FinePeakEnd(_BaseLine.PeakArrayData, nStart);

                    if (nEnd >= 0)
                    {
                        if (_BaseLine.PeakArrayData[nEnd].X >= fTime)
                        {
                            break;
                        }
                        else
                        {
                            nEnd = -1;
                        }
                    }
                }
            }
            //calculate the Y Value
            if (nEnd >= 0)
            {
                m = (_BaseLine.PeakArrayData[nEnd].Y - _BaseLine.PeakArrayData[nStart].Y) /
                    (_BaseLine.PeakArrayData[nEnd].X - _BaseLine.PeakArrayData[nStart].X);
                n = _BaseLine.PeakArrayData[nStart].Y - m * _BaseLine.PeakArrayData[nStart].X;

                // Linear interpolation between the two points of the part.
                return m * fTime + n;
            }
            return -1;
        }
        
        
        /// <summary>
        /// Finalize the Location of the Grap
        /// Make a EndPoint to an StartPoint (only) on Button UP Event After Drag
        /// </summary>
        private void EndBaselineGrabbing()
        {
            // After a drag, an exponential skim whose two points crossed is put back in order by
            // swapping the two list entries and recoding one of them. Example: a 7 at 3 with its 9
            // at 6, dragged to 8, ends as the 9 at 6 followed by the dragged point at 8 recoded as
            // 8, which is the leftward form that InsertElement creates.
            if (_nSelectedBaseLinePart >= 0 && _nSelectedBaseLinePart < _BaseLine.PeakArrayData.Count)
            {
                int nTemp;
                PeakArray.PeakArrayPoint TempPoint;
                switch (_BaseLine.PeakArrayData[_nSelectedBaseLinePart].Code)
                {
                    case 7:
                        nTemp = FinePeakEnd(_BaseLine.PeakArrayData, _nSelectedBaseLinePart);

                        if (nTemp >= 0 && _BaseLine.PeakArrayData[nTemp].X < _BaseLine.PeakArrayData[_nSelectedBaseLinePart].X)
                        {
                            TempPoint = _BaseLine.PeakArrayData[_nSelectedBaseLinePart];
                            _BaseLine.PeakArrayData[_nSelectedBaseLinePart] = _BaseLine.PeakArrayData[nTemp];
                            _BaseLine.PeakArrayData[nTemp] = TempPoint;
                            _BaseLine.PeakArrayData[nTemp].Code = 8;
                        }
                        break;
                    // Dragging a 9 past its 8 partner: after the swap, the former 8 comes first
                    // and becomes a 7, giving the rightward form 7 then 9. The selected index is
                    // not changed, so it now refers to the other point.
                    case 9:
                        nTemp = FinePeakEnd(_BaseLine.PeakArrayData, _nSelectedBaseLinePart);

                        if (nTemp >= 0 && _BaseLine.PeakArrayData[nTemp].X < _BaseLine.PeakArrayData[_nSelectedBaseLinePart].X)
                        {
                            TempPoint = _BaseLine.PeakArrayData[_nSelectedBaseLinePart];
                            _BaseLine.PeakArrayData[_nSelectedBaseLinePart] = _BaseLine.PeakArrayData[nTemp];
                            _BaseLine.PeakArrayData[nTemp] = TempPoint;
                            _BaseLine.PeakArrayData[_nSelectedBaseLinePart].Code = 7;
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// return nonnegative rect
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        private RectangleF NormalizeRect(RectangleF r)
        {
            // Turns a negative width or height into a positive one that covers the same area.
            // Example: (10, 10, -4, 6) becomes (6, 10, 4, 6).
            return new RectangleF((r.Width < 0 ? (r.Left + r.Width) : r.Left),
                                    (r.Height < 0 ? (r.Top + r.Height) : r.Top),
                                    (r.Width < 0 ? -r.Width : r.Width),
                                    (r.Height < 0 ? -r.Height : r.Height));
        }
                
        /// <summary>
        /// Returns true if their exist someones a skim bevor the next end
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private bool TrailingTanSkimFollowing(int index)
        {
            // Looks at the points between index and the next end (3, 6 or 5): a 12 opens a pair
            // and the next 14 closes it, and a 14 met while no pair is open gives true. Example:
            // codes 12, 14, 14 after index give true at the second 14. If no end follows, the
            // result is false.
            bool bPreviouseTailingSkim = false;
            int currentEndElementIndex = FineNextEndPoint(_BaseLine.PeakArrayData, index);

            if (currentEndElementIndex >= 0)
            {
                for (int i = index + 1; i < currentEndElementIndex; i++)
                {
                    if (_BaseLine.PeakArrayData[i].Code == 12 && !bPreviouseTailingSkim)
                    {
                        bPreviouseTailingSkim = true;
                    }
                    if (_BaseLine.PeakArrayData[i].Code == 14 && !bPreviouseTailingSkim)
                    {
                        return true;
                    }
                    if (_BaseLine.PeakArrayData[i].Code == 14)
                    {
                        if (bPreviouseTailingSkim)
                        {
                           bPreviouseTailingSkim = false;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true if their exist someones a skim bevor the next end
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private bool LeadingTanSkimFollowing(int index)
        {
            // Mirror of TrailingTanSkimFollowing with the roles of 12 and 14 swapped: it gives
            // true for a 12 met while no 14 is open.
            bool bPreviouseLeadingSkim = false;
            int currentEndElementIndex = FineNextEndPoint(_BaseLine.PeakArrayData, index);

            if (currentEndElementIndex >= 0)
            {
                for (int i = index + 1; i < currentEndElementIndex; i++)
                {
                    if (_BaseLine.PeakArrayData[i].Code == 14 && !bPreviouseLeadingSkim)
                    {
                        bPreviouseLeadingSkim = true;
                    }
                    if (_BaseLine.PeakArrayData[i].Code == 12 && !bPreviouseLeadingSkim)
                    {
                        return true;
                    }
                    if (_BaseLine.PeakArrayData[i].Code == 12)
                    {
                        if (bPreviouseLeadingSkim)
                        {
                            bPreviouseLeadingSkim = false;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns an List of PeakArrayPoint that are valide for saving.
        /// This method ensues auto apply of codes [2] for saving peak data arrays
        /// </summary>
        /// <returns></returns>
        public List<PeakArray.PeakArrayPoint> GetSaveablePeakArray()
        {
            // The returned list shares the existing point objects. Only the separation points are
            // new, and only their X and Y are set below.
            List<PeakArray.PeakArrayPoint> SavebalePeakArray = new List<PeakArray.PeakArrayPoint>();
            
            //Find peaks that results from skimming
            //Method works in following way:
            //  1) creates an savable pekalist but filters out all separation points [2]
            //     and inserts new separation points after every peak start
            //  2) for every separation point the surrounding section up to the next
            //     non skimming points is searched
            //      a) tangential skims split the section into several search entries
            //      b) for every search entry the max of the signal is requested by event
            //  3) the separation point is placed at the highest max of its search entries
            bool bNextSkimIsTrailing = false;
            int nEndIndex, nStartIndex;

            List<SearchEntry> TempSearchData = new List<SearchEntry> ();

            bool bMergedAnyEnds;
            int nStart, nEnd;
            
            //save point as an peakarray point
            for (int i = 0; i < _BaseLine.PeakArrayData.Count; i++)
            {
                // Existing separation points are dropped, and a new one is added directly after
                // each point with code 1, 5, 6, 7 or 8; it sits at time 0 until it is placed.
                if (_BaseLine.PeakArrayData [i].Code != 2)
                {
                    SavebalePeakArray.Add(_BaseLine.PeakArrayData[i]); // add element is valid point

                    if (_BaseLine.PeakArrayData[i].Code == 7)
                    {
                        bNextSkimIsTrailing = true;
                    }

                    // Insert the separation point [2] after every point thats is valid for an peak start
                    if (_BaseLine.PeakArrayData[i].Code == 1 ||
                        _BaseLine.PeakArrayData[i].Code == 5 ||
                        _BaseLine.PeakArrayData[i].Code == 6 ||
                        _BaseLine.PeakArrayData[i].Code == 7 ||
                        _BaseLine.PeakArrayData[i].Code == 8 )
                    {
                        if (_BaseLine.PeakArrayData[i].Code != 9 || !bNextSkimIsTrailing)
                        {
                            SavebalePeakArray.Add(new PeakArray.PeakArrayPoint(0, 0, 0, 2, true));
                        }
                        else
                        {
                            bNextSkimIsTrailing = false;
                        }


                     }
                   
                }
                
            }

            // For each separation point, the range runs from the point just before it, which is
            // never a 2, 12 or 14, to the first later point that is none of these. If no such
            // point follows, no range is searched and the separation point stays at time 0.
            for (int x = 0; x < SavebalePeakArray.Count; x++)
            {
                if (SavebalePeakArray[x].Code == 2)
                {
                    TempSearchData.Clear();
                    
                    //Search start Border (e.g. no skimming point)
                    for (nStart = x; nStart >= 0; nStart--)
                    {
                        if (SavebalePeakArray [nStart].Code != 2 && 
                            SavebalePeakArray [nStart].Code != 12 && 
                            SavebalePeakArray [nStart].Code != 14)
                        {
                            break;
                        }
                    }
                    
                    //search end border (e.g. no skimming point)
                    for (nEnd = x; nEnd < SavebalePeakArray.Count; nEnd++)
                    {
                        if (SavebalePeakArray [nEnd].Code != 2 && 
                            SavebalePeakArray[nEnd].Code != 12 && 
                            SavebalePeakArray [nEnd].Code != 14)
                        {
                            break;
                        }
                    }

                    // only if there there is some end border
                    if (nEnd < SavebalePeakArray.Count)
                    {
                        bMergedAnyEnds = false;
                        nStartIndex = nStart;
                        nEndIndex = nEnd;

                        // Tangential skim codes split the range: the first 12 or 14 closes an
                        // entry at the nearest non-separation point from the one before it, the
                        // next one starts a new entry at its own index, and the last entry runs to
                        // the end of the range. Example: codes 1, 2, 12, 14, 3 with the separation
                        // point at index 1 search points 0 to 2 and 3 to 4.
                        for (int i = nStart; i < nEnd; i++)
                        {
                            //first Tailing or Leading skim
                            if (SavebalePeakArray[i].Code == 12 || SavebalePeakArray[i].Code == 14)
                            {
                                if (!bMergedAnyEnds)
                                {
                                    nEndIndex = i - 1;
                                    for (int j = i - 1; j <= nEnd; j++)
                                    {
                                        if (SavebalePeakArray [j].Code != 2)
                                        {
                                            nEndIndex = j;
                                            break;
                                        }
                                    }
                                    TempSearchData.Add(new SearchEntry(nStartIndex, nEndIndex, x));
                                    bMergedAnyEnds = true;
                                }
                                else
                                {
                                    bMergedAnyEnds = false;
                                    nStartIndex = i;
                                }
                            }
                        }
                        if(TempSearchData.Count == 0)
                        {
                            TempSearchData.Add(new SearchEntry(nStartIndex, nEndIndex, x));
                        }
                        else
                        {
                            TempSearchData.Add(new SearchEntry(nStartIndex, nEnd, x));
                        }
                    }

                    //search min max crosspoint per element:
                    foreach (SearchEntry CurrentData in TempSearchData)
                    {
                        // The handler returns the time and height of the signal maximum within
                        // each range.
                        OnGetHeightBetweenTimes(SavebalePeakArray[CurrentData.nStartIndex].X,
                                                 SavebalePeakArray[CurrentData.nEndIndex].X,
                                                 out CurrentData.fMaxX, out CurrentData.fMaxY);
                    }


                    //seek for max peaks and place result as an point the the valid array
                    if (TempSearchData.Count > 0)
                    {
                        // The separation point moves to the highest of those maxima; on equal
                        // heights the earlier range wins.
                        SavebalePeakArray[x].X = TempSearchData[0].fMaxX;
                        SavebalePeakArray[x].Y = TempSearchData[0].fMaxY;

                        foreach (SearchEntry CurrentData in TempSearchData)
                        {
                            if (CurrentData.fMaxY > SavebalePeakArray[x].Y)
                            {
                                SavebalePeakArray[x].X = CurrentData.fMaxX;
                                SavebalePeakArray[x].Y = CurrentData.fMaxY;
                            }
                        }
                    }
                }
            }

            //sorting the array because the separation points got new times
            try
            {
                // The separation points now carry real times, so the list is sorted again. Any
                // exception from the sort is swallowed, and the list is returned as it stands.
                SavebalePeakArray.Sort(ComparePeakArrayPoint);
            }
            catch
            {
            }

            return SavebalePeakArray;
        }

        /// <summary>
        /// Methode selectes the next baselinepart
        /// </summary>
        public void SelectNextBasePart()
        {
            // Moves the selection to the next start-type point (code 1, 4, 5, 6, 7 or 14) after
            // the current one, beginning at index 0 when nothing is selected. If none is left, the
            // selection is unchanged.
            for (int i = _nSelectedBaseLinePart + 1; i < _BaseLine.PeakArrayData.Count; i++)
            {
                if (i >= 0)
                {
                    switch (_BaseLine.PeakArrayData[i].Code)
                    {
                        case 1:
                        case 4:
                        case 5:
                        case 6:
                        case 7:
                        case 14:
                            _nSelectedBaseLinePart = i;
                            _nSecoundSelectedBaseLinePart = FinePeakEnd(_BaseLine.PeakArrayData, i + 1);
                            return;
                        default:
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Methode selectes the prev baselinepart
        /// </summary>
        public void SelectPrevBasePartI()
        {
            // Searches backward from just before the current selection; with nothing selected
            // (-1), the loop does not run.
            for (int i = _nSelectedBaseLinePart - 1; i >= 0; i--)
            {
                if (i >= 0)
                {
                    switch (_BaseLine.PeakArrayData[i].Code)
                    {
                        case 1:
                        case 4:
                        case 5:
                        case 6:
                        case 7:
                        case 14:
                            _nSelectedBaseLinePart = i;
                            _nSecoundSelectedBaseLinePart = FinePeakEnd(_BaseLine.PeakArrayData, i + 1);
                            return;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// DeSelected the selected peak
        /// </summary>
        public void DeSelect()
        {
            // Only the first index is cleared; Draw shows no grips while it is -1.
            _nSelectedBaseLinePart = -1;
        }

        private void CloneBaselineToStack(Stack<List<PeakArray.PeakArrayPoint>> stack)
        {
            // Copies each point into a new PeakArrayPoint, so later in-place edits of the live
            // points do not reach the snapshot.
            List<PeakArray.PeakArrayPoint> tempList = new List<PeakArray.PeakArrayPoint>();
            for (int i = 0; i < _BaseLine.PeakArrayData.Count; i++)
            {
                tempList.Add(new PeakArray.PeakArrayPoint(_BaseLine.PeakArrayData[i].X,
                                                           _BaseLine.PeakArrayData[i].Y,
                                                           _BaseLine.PeakArrayData[i].Y2,
                                                           _BaseLine.PeakArrayData[i].Code,
                                                           _BaseLine.PeakArrayData[i].Type));
            }
            stack.Push(tempList);
        }

        public void Undo()
        {
            // The current list goes onto the redo stack and the popped snapshot becomes the live
            // list. The selection is cleared because its indices refer to the old list.
            if (_UndoStack.Count > 0)
            {
                _nSecoundSelectedBaseLinePart = -1;
                _nSelectedBaseLinePart = -1;
                CloneBaselineToStack(_RedoStack);
                _BaseLine.PeakArrayData = _UndoStack.Pop();
            }
        }

        public void Redo()
        {
            // Mirror of Undo: the current list is saved for undo and the popped redo snapshot
            // becomes the live list.
            if (_RedoStack.Count > 0)
            {
                _nSecoundSelectedBaseLinePart = -1;
                _nSelectedBaseLinePart = -1;
                CloneBaselineToStack(_UndoStack);
                _BaseLine.PeakArrayData = _RedoStack.Pop();
            }
        }
        
        /// <summary>
        /// Private class for searching peak max/min in ElutionCurve/LCTrace during skimming
        /// </summary>
        private class SearchEntry
        {
            /// <summary>
            /// Indices into the saveable list that bound one time range; the
            /// OnGetHeightBetweenTimes handler fills fMaxX and fMaxY.
            /// </summary>
            public int nStartIndex, nEndIndex;
            public float fMaxX, fMaxY;

            /// <summary>
            /// Index of the separation point that this range belongs to.
            /// </summary>
            public int nBaseLineIndex;

            public SearchEntry(int nStart, int nEnd, int nIndex)
            {
                this.nStartIndex = nStart;
                this.nEndIndex = nEnd;
                this.fMaxX = 0;
                this.fMaxY = 0;
                this.nBaseLineIndex = nIndex;
            }
        }

        #endregion
    }
}
