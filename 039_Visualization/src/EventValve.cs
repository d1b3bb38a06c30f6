/*
 * A two-port on/off valve that is drawn from the on or off picture, opens or blocks flow between
 * its two pipe stations, and toggles itself on a mouse click. A state change from code or a click
 * raises OnEventChanged, and a click also raises OnChangeHardware. ReverseState inverts the
 * effective state for both drawing and flow while leaving State unchanged, and it is saved to and
 * loaded from XML.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Visualization
{
    public class EventValve : BaseVisualizationElement, SingelEventBoxHandler, SingelEventBoxData, DockablePipeStation, VisualizationMouseEvents
    {
        /// <summary>
        /// Handler signature for both events; it receives the valve's event ID and its new,
        /// unreversed state.
        /// </summary>
        public delegate void EventChange(int EventID, bool bState);
        private int _nID;
        private bool _bState;
        /// <summary>
        /// When true, the displayed and flow state is the opposite of _bState.
        /// </summary>
        private bool _bReverseState;
        private bool _bMouseHover;
        private Pen _SelectionPen;
        private PipeDockingStation[] _DockStations;

        public EventValve()
        {
            _nID = 0; _bState = false; _bMouseHover = false;
            _bReverseState = false;
            // The valve is sized to the on picture; the off picture is scaled to the same
            // rectangle.
            Bounds = new RectangleF(Bounds.X, Bounds.Y, ItemPictures.EventValveOn.Width, ItemPictures.EventValveOn.Height);
            _DockStations = new PipeDockingStation[2];
            // The two stations sit at local points (35,5) and (35,15). GetOutputStations pairs
            // index 0 with index 1.
            _DockStations[0] = new PipeDockingStation(new PointF(35, 5), this); 
            _DockStations[1] = new PipeDockingStation(new PointF(35, 15), this);
            _SelectionPen = new Pen(Color.Gray);
            _SelectionPen.DashStyle = DashStyle.Dash;

        }
        /// <summary>
        /// The effective state is _bState inverted when reversed. For example, State true with
        /// ReverseState true draws the off picture.
        /// </summary>
        public override void ElementDrawings(Graphics g)
        {
            bool bState = _bState;
            if (_bReverseState)
            {
                bState = !bState;
            }
            if (bState)
            {
                g.DrawImage(ItemPictures.EventValveOn, new RectangleF(0, 0, Bounds.Width, Bounds.Height ));
            }
            else
            {
                g.DrawImage(ItemPictures.EventValveOff, new RectangleF(0, 0, Bounds.Width, Bounds.Height));
            }

            if (_bMouseHover)
            {
                // The hover frame is drawn 3 pixels outside the bounds on every side.
                g.DrawRectangle(_SelectionPen, -3, -3, Bounds.Width+6, Bounds.Height+6);
            }
        }

        /// <summary>
        /// Backing event for OnEventChanged; the public accessors only forward handlers to it.
        /// </summary>
        private event EventChange OnStateANDChanged;
        public event EventChange OnEventChanged
        {
            add
            {
                OnStateANDChanged += value;
            }
            remove
            {
                OnStateANDChanged -= value;
            }
        }

        /// <summary>
        /// Backing event for OnChangeHardware. Only OnMouseUp raises it, so a change made through
        /// State or SetValue never reaches these subscribers.
        /// </summary>
        private event EventChange OnStateHARDChanged;
        public event EventChange OnChangeHardware
        {
            add
            {
                OnStateHARDChanged += value;
            }
            remove
            {
                OnStateHARDChanged -= value;
            }
        }


        #region SingelEventBoxHandler Members

        public int EventID
        {
            get
            {
                return _nID;
            }
            set
            {
                _nID = value;
            }
        }

        public bool State
        {
            get
            {
                return _bState;
            }
            // The value is always stored, but OnEventChanged is raised only when it differs from
            // the previous one and at least one handler is attached. Setting the same state twice
            // therefore raises the event once.
            set
            {
                bool bChanged = false;
                if (_bState != value)
                {
                    bChanged = true;
                }
                _bState = value;
                if (OnStateANDChanged != null)
                {
                    if (bChanged)
                    {
                        OnStateANDChanged(_nID, _bState);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Lets one broadcast update many valves: only the valve whose EventID matches takes the
        /// state, and the rest ignore it.
        /// </summary>
        public void SetValue(int EventID, bool bState)
        {
            if (EventID == _nID)
            {
                State = bState;
            }
        }
        #region DockablePipeStation Members

        public PipeDockingStation[] PipeDockingStations
        {
            get
            {
                return _DockStations;
            }
            set
            {
                _DockStations = value;
            }
        }

        /// <summary>
        /// Returns an empty list when the effective state is closed. When it is open, it returns
        /// the opposite station: index 0 yields index 1, and any other input yields index 0. For
        /// example, State true with ReverseState true is closed, so the result is empty.
        /// </summary>
        public List<PipeDockingStation> GetOutputStations(PipeDockingStation InputStation)
        {
            List<PipeDockingStation> Ret = new List<PipeDockingStation>();
            bool quit = false;
            bool bState = _bState;
            if (_bReverseState)
            {
                bState = !bState;
            }
            if (bState == false)
            {
                quit = true;
            }
            if (!quit)
            {
                if (InputStation == _DockStations[0])
                {
                    Ret.Add(_DockStations[1]);
                }
                else
                {
                    Ret.Add(_DockStations[0]);
                }
            }
            return Ret;
        }

        public void StartInnerFlowOn(PipeDockingStation InputStation)
        {
        }

        public void StopInnterFlowOn(PipeDockingStation InputStation)
        {
        }
        #endregion

        #region VisualizationMouseEvents Members

        public void OnMouseDown(PointF Location, MouseButtons Button)
        {
        }

        /// <summary>
        /// Acts only while the pointer is over the valve. The State setter raises OnEventChanged
        /// first, then OnChangeHardware receives the new state, so one click raises both events.
        /// </summary>
        public void OnMouseUp(PointF Location, MouseButtons Button)
        {
            if (_bMouseHover)
            {
                State = !_bState;
                if (OnStateHARDChanged != null)
                {
                    OnStateHARDChanged(_nID, _bState);
                }
                FireInvalidateEvent();
            }
        }

        public void OnMouseMove(PointF Location, MouseButtons Button)
        {
        }

        public void OnMouseEnter()
        {
            _bMouseHover = true;
            FireInvalidateEvent();
        }

        public void OnMouseLeave()
        {
            _bMouseHover = false; 
            FireInvalidateEvent();
        }

        #endregion

        #region SingelEventBoxData Members

        /// <summary>
        /// After the base data, the reverse flag is written as an element holding "True" or
        /// "False".
        /// </summary>
        public override void Save(XmlDocument XmlDoc, XmlNode ElementNode)
        {
            base.Save(XmlDoc, ElementNode);
            XmlElement Tmp = XmlDoc.CreateElement("ReverseState");
            ElementNode.AppendChild(Tmp);
            Tmp.InnerText = ReverseState.ToString();
        }

        /// <summary>
        /// If the element is missing, the indexer yields null and reading InnerText throws. That
        /// exception, like a value that does not parse, is caught, and the flag falls back to
        /// false.
        /// </summary>
        public override void Load(XmlNode ElementNode)
        {
            base.Load(ElementNode);
            try
            {
                ReverseState = Boolean.Parse(ElementNode["ReverseState"].InnerText);
            }
            catch (Exception)
            {
                ReverseState = false;
            }
          
        }

        #endregion
        public bool ReverseState
        {
            get
            {
                return _bReverseState;
            }
            set
            {
                _bReverseState = value;
            }
        }
    }
}
