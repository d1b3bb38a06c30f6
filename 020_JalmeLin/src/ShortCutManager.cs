/*
 * Keeps a list of program shortcuts and arranges them on a circle of radius 150 around the centre
 * of the owner control. It tracks which shortcut the mouse is over and raises OnShortCutClicked
 * when that one is clicked. The owner passes mouse moves and mouse-ups here. OnMouseMove sets each
 * shortcut's MouseOver flag and, when a flag changes, lays the circle out again and invalidates
 * the owner; OnMouseUp fires the event for the first hovered shortcut. The centre comes from the
 * owner size captured in the constructor, so resizing the owner later does not move the circle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace JalmeLin
{
    internal class ShortCutManager
    {
        public delegate void ShortCutClicked(ProgrammShortCut.Typ t);

        #region Field

        /// <summary>
        /// Backing delegate for the OnShortCutClicked event; it is null while nothing is
        /// subscribed.
        /// </summary>
        private ShortCutClicked _ShortCutsItems;

        private List<ProgrammShortCut> _ShortCuts;
        private Control _Owner;

        /// <summary>
        /// Time of the last raised click. It starts at construction, so clicks in the first 800 ms
        /// are ignored as well.
        /// </summary>
        private DateTime _ClickTrigger;

        private PointF _Center;
        private float _Radius;
        /// <summary>
        /// Owner size read once in the constructor; DoRadialLayout centres the circle on these
        /// values.
        /// </summary>
        private int _nHeight;
        private int _nWidth;
        #endregion

        #region Events

        public event ShortCutClicked OnShortCutClicked
        {
            add{_ShortCutsItems += value;}
            remove { _ShortCutsItems -= value; }
        }

        #endregion

        #region CTOR
        public ShortCutManager(Control Owner)
        {
            _ClickTrigger = DateTime.Now;
            _Owner = Owner;
            _ShortCuts = new List<ProgrammShortCut>();

            _nHeight = Owner.Height;
            _nWidth = Owner.Width;
        } 
        #endregion

        #region Methods
        public void Draw(Graphics g)
        {
            foreach (ProgrammShortCut p in _ShortCuts)
                p.Draw(g);
 
        }

        #region Properties
        public List<ProgrammShortCut> ShortCuts
        {
            get { return _ShortCuts; }
        } 
        #endregion

        /// <summary>
        /// Each shortcut keeps its size and is centred on a point of the circle. The start point
        /// lies 150 px left of the centre and is rotated by n + 1 steps of 360 / count degrees, so
        /// the last shortcut sits at the start point. Example: four shortcuts in an 800×600 owner
        /// give centre (400, 300) and start (250, 300), and the second shortcut, turned 180°, lands
        /// at (550, 300).
        /// </summary>
        public void DoRadialLayout() //Rotiert elemente im Kreis
        {
            float C = 150;
 
            Matrix mtrx = new Matrix();
            Point[] p = new Point[1];
            float Angle = 0;

            // Center and Radius keep their default values until the first layout.
            _Center = new PointF(_nWidth / 2, _nHeight / 2);
            _Radius = C;

            for(int n = 0; n < _ShortCuts.Count; n ++)
            {
                Angle += 360f / _ShortCuts.Count;
 
                mtrx.RotateAt(Angle, _Center);

                p[0] = new Point(_nWidth / 2 - (int)C, _nHeight / 2 );
                
                mtrx.TransformPoints(p);

                _ShortCuts[n].Bounds = new Rectangle(p[0].X - _ShortCuts[n].Bounds.Width / 2, p[0].Y - _ShortCuts[n].Bounds.Height / 2, _ShortCuts[n].Bounds.Width, _ShortCuts[n].Bounds.Height);
                // The matrix is reset after each item because RotateAt multiplies onto it, and
                // Angle already carries the running total.
                mtrx.Reset();
            }

        }

        public void OnMouseMove(MouseEventArgs e)
        {
            bool Reinvalidate = false;

            for (int n = 0; n < _ShortCuts.Count; n++)
            {
                bool Hit = false;

                // This test includes Right and Bottom, one pixel further than Rectangle.Contains
                // accepts.
                if (e.X >= _ShortCuts[n].Bounds.Left)
                    if (e.X <= _ShortCuts[n].Bounds.Right)
                        if (e.Y >= _ShortCuts[n].Bounds.Top)
                            if (e.Y <= _ShortCuts[n].Bounds.Bottom)
                            {
                                // Only a change of hover state, entering or leaving, triggers the
                                // new layout and repaint.
                                if (_ShortCuts[n].MouseOver == false)
                                    Reinvalidate = true;

                                _ShortCuts[n].MouseOver = true;
                                Hit = true;
                            }
                if (!Hit)
                {
                    if (_ShortCuts[n].MouseOver == true)
                        Reinvalidate = true;
                    _ShortCuts[n].MouseOver = false;
                }

                if (Reinvalidate == true)
                {
                    DoRadialLayout();
                    _Owner.Invalidate(); //damit neu gezeichnet wird
                }
            }
        }

        /// <summary>
        /// Only the first hovered shortcut is considered. A click is passed on only if more than
        /// 800 ms have passed since the last raised one, and a throttled click still ends the loop,
        /// so no other shortcut fires. With no subscribers nothing is raised and the throttle time
        /// is left unchanged.
        /// </summary>
        public void OnMouseUp(MouseEventArgs e)
        {
            for (int n = 0; n < _ShortCuts.Count; n++)
            {
                if (_ShortCuts[n].MouseOver)
                {
                    if (_ShortCutsItems != null)
                    {
                        if (_ClickTrigger.AddMilliseconds(800) < DateTime.Now)
                        {
                            _ShortCutsItems(_ShortCuts[n].ShortCutTyp);
                            _ClickTrigger = DateTime.Now;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Clears hover on every shortcut and redoes the layout when any flag was set; it does not
        /// invalidate the owner.
        /// </summary>
        public void DisableAllSelections()
        {
            bool Reinvalidate = false;

            for (int n = 0; n < _ShortCuts.Count; n++)
            {
                    if (_ShortCuts[n].MouseOver == true)
                        Reinvalidate = true;
                _ShortCuts[n].MouseOver = false;
            }
            if (Reinvalidate == true)
                DoRadialLayout();

        }

        #region Properties

        public PointF Center
        {
            get { return _Center; }
        }

        public float Radius
        {
            get { return _Radius; }
        }

        #endregion

        /// <summary>
        /// Returns the centre of the first Method shortcut's bounds; for example, bounds (100, 200,
        /// 64, 64) give (132, 232). It throws when the list holds no Method shortcut.
        /// </summary>
        public Point GetMethodButtonCenter()
        {
            for (int n = 0; n < _ShortCuts.Count; n++)
                if (_ShortCuts[n].ShortCutTyp == ProgrammShortCut.Typ.Method)
                {
                    Rectangle r = _ShortCuts[n].Bounds;
                    return new Point(r.X + _ShortCuts[n].Bounds.Width / 2, _ShortCuts[n].Bounds.Y + _ShortCuts[n].Bounds.Height / 2);
                }
            throw new Exception("No Method available, add one!");
       }
        /// <summary>
        /// Same search, for the first Sequence shortcut; it throws when there is none.
        /// </summary>
        public Point GeSequenceButtonCenter()
        {
            for (int n = 0; n < _ShortCuts.Count; n++)
                if (_ShortCuts[n].ShortCutTyp == ProgrammShortCut.Typ.Sequence)
                {
                    Rectangle r = _ShortCuts[n].Bounds;
                    return new Point(r.X + _ShortCuts[n].Bounds.Width / 2, _ShortCuts[n].Bounds.Y + _ShortCuts[n].Bounds.Height / 2);
                }
            throw new Exception("No Method available, add one!");
        }

        #endregion 
    }
}
