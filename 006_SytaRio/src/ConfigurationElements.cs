/*
 * Holds the drawable pieces of a configuration diagram: plain lines between two points, and round
 * elements ringed by clickable buttons. A host calls Draw on an element and forwards mouse events
 * to it, and the round element passes moves and releases on to each of its buttons. When a button
 * asks for a repaint or is clicked, the element turns that into its own redraw request or into a
 * property-panel request, chosen by the button's Tag. The host therefore only needs to subscribe
 * to the element's two events.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms;

namespace SytaRio
{
    #region 线段
    public class ConnectionLine : Drawable
    {
        private Point _Start = new Point();
        private Point _End = new Point();
        private Pen _Pen;
        public ConnectionLine(Point s, Point e)
        {
            _Start = s;
            _End = e;
            _Pen = new Pen(Color.Black, 2);
            
        }
        public ConnectionLine(Point s, Point e,Pen p)
        {
            _Start = s;
            _End = e;
            _Pen = p;
        }
        /// <summary>
        /// Both ends start at Point.Empty, so a line built this way draws nothing until both ends
        /// are set to other points.
        /// </summary>
        public ConnectionLine()
        {
            Start = Point.Empty;
            _End = Point.Empty;
            _Pen = new Pen(Color.Black, 2);
        }
        #region 属性
        public Point Start
        {
            get
            {
                return _Start;
            }
            set
            {
                _Start = value;
            }
        }
        public Point End
        {
            get
            {
                return _End;
            }
            set
            {
                _End = value;
            }
        }
        public Pen Pen
        {
            get
            {
                return _Pen;
            }
            set
            {
                _Pen = value;
            }
        }
        #endregion

        #region Drawable 成员

        public void Draw(System.Drawing.Graphics g)
        {
            // Point.Empty is (0,0), so an end lying exactly at the origin also suppresses the
            // line, as does a null pen.
            if (_Start != Point.Empty && _End != Point.Empty && _Pen != null)
            {
                g.DrawLine(_Pen, _Start, _End);
            }
        }
        #endregion
    }
    #endregion




    /// <summary>
    /// Base for diagram elements: keeps a bounding rectangle, which the constructor sets to
    /// (0,0,100,100), and lets subclasses raise two events through DisplayPropertie and Invalidate.
    /// </summary>
    public abstract class ConfigurationElement
    {
        public object Tag;
        public abstract void Draw(Graphics g);
        private Rectangle _Bounds;
        #region 显示设置界面的事件
        public delegate void ShowPropertie(Point p, Control Propertie);
        /// <summary>
        /// The events live in private fields behind explicit accessors, so outside code can
        /// subscribe but only the protected methods of this class can raise them.
        /// </summary>
        private event ShowPropertie _OnShowPropertie;
        private event NeedReDraw _OnNeedReDraw;
        public event ShowPropertie OnShowPropertie
        {
            add
            {
                _OnShowPropertie += value;
            }
            remove
            {
                _OnShowPropertie -= value;
            }
        }

        public event NeedReDraw OnNeedReDraw
        {
            add
            {
                _OnNeedReDraw +=value;
            }
            remove
            {
                _OnNeedReDraw -=value;
            }
        }
        #endregion
        public ConfigurationElement()
        {
            _Bounds = new Rectangle(0, 0, 100, 100);
        }
        public Rectangle Bounds
        {
            get
            {
                return _Bounds;
            }
            set
            {
                _Bounds = value;
            }
        }

        public abstract void MouseMove(MouseEventArgs e);
        public abstract void MouseUp(MouseEventArgs e);
        public abstract void MouseDown(MouseEventArgs e);
        #region 对外功能
        public delegate void NeedReDraw(Object sender);
        /// <summary>
        /// 显示设置界面
        /// </summary>
        /// <param name="p"></param>
        /// <param name="Propertie"></param>
        protected void DisplayPropertie(Point p,Control Propertie)
        {
            // With no subscriber the request is dropped silently.
            if (_OnShowPropertie != null)
                _OnShowPropertie(p, Propertie);
        }
        /// <summary>
        /// 要求外部重绘
        /// </summary>
        protected void Invalidate()
        {
            // Passes this element as the sender, so a host with many elements can tell which one
            // changed.
            if (_OnNeedReDraw != null)
                _OnNeedReDraw(this);
        }
        #endregion
    }
    #region 椭圆的元件集合
    /// <summary>
    /// Round element: a scaled background disc and an optional face image are drawn at the centre
    /// of Bounds, with buttons placed around the rim.
    /// </summary>
    public class ConfigurationEllipseElement : ConfigurationElement
    {
        private Image _Background;
        private Image _Face;
        private List<ConfigurationButton> _Buttons;
        private int _Radius;
        private int _GapRadius;
        public ConfigurationEllipseElement(Point Location, int Radius, int GapRadius)
        {
            _Radius = Radius;
            _GapRadius = GapRadius;
            _Buttons = new List<ConfigurationButton>();
            // Bounds is the square around a circle of Radius centred on Location; for example,
            // Location (200,200) and Radius 100 give (100,100,200,200).
            Bounds = new Rectangle(Location.X - Radius, Location.Y - Radius, Radius * 2, Radius * 2);
            // The background is scaled into a square that is GapRadius smaller on each side, so
            // Radius 100 and GapRadius 20 give 160x160. GapRadius must be less than Radius,
            // because Bitmap rejects a zero or negative size with ArgumentException.
            Bitmap b = new Bitmap((Radius - GapRadius) * 2, (Radius - GapRadius) * 2);
            Graphics g = Graphics.FromImage(b);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.DrawImage(Images.ElipseBackground, new Rectangle(0, 0, b.Width, b.Height));
            _Background = b;
        }
        #region 属性
        public Image Face
        {
            get
            {
                return _Face;
            }
            set
            {
                _Face = value;
            }
        }
        #endregion
        /// <summary>
        /// Each button is positioned once, from the current Bounds; changing Bounds afterwards does
        /// not move buttons already added.
        /// </summary>
        public void AddButton(float AngelPosition, int Radius, Image Face, Image Hover, Object Properie, ConfigurationButton.HoverChanged HoverCallback,string Description)
        {
            ConfigurationButton button = new ConfigurationButton(Images.Button, Images.ButtonHover, Face, Hover);
            button.OnNeedRedraw += new NeedReDraw(NewButt_OnNeedRedraw);
            button.OnClicked += new ConfigurationButton.Clicked(NewButt_OnClicked);
            // The Tag decides what a click does in NewButt_OnClicked: a Control is shown as a
            // property panel, and a ButtonClicked delegate is called.
            button.Tag = Properie;
            if (HoverCallback != null)
                button.OnHoverChanged += HoverCallback;
            button.Description = Description;
            Matrix m = new Matrix();
            // Takes the point _Radius-5 straight above the centre and rotates it AngelPosition
            // degrees about the centre; because y points down, positive angles turn clockwise. For
            // centre (200,200) and _Radius 100, an angle of 90 moves (200,105) to (295,200).
            m.RotateAt(AngelPosition, new PointF(Bounds.X + Bounds.Width / 2, Bounds.Y + Bounds.Height / 2));
            Point[] p = new Point[] { new Point(Bounds.X + Bounds.Width / 2, Bounds.Y + Bounds.Height / 2 - (_Radius - 5)) };
            m.TransformPoints(p);
            // The Radius parameter here is the button's own size, not the element's _Radius, and
            // the button's square is centred on the rotated point.
            button.Bounds = new Rectangle(p[0].X - Radius, p[0].Y - Radius, Radius * 2, Radius * 2);
            _Buttons.Add(button);
        }

        void NewButt_OnClicked(ConfigurationButton sender)
        {
            // Any other Tag, including null, makes the click do nothing here.
            if (sender.Tag is Control)
            {
                DisplayPropertie(sender.Bounds.Location, sender.Tag as Control);
            }
            else if (sender.Tag is ConfigurationElementManager.ButtonClicked)
            {
                (sender.Tag as ConfigurationElementManager.ButtonClicked)(sender, this);
            }
        }

        void NewButt_OnNeedRedraw(object sender)
        {
            Invalidate();
        }

        public override void Draw(Graphics g)
        {
            // Buttons are painted first, so the background and face drawn after them cover any
            // part of a button that overlaps the centre.
            foreach (ConfigurationButton button in _Buttons)
            {
                button.Draw(g);
            }
            if (_Background != null)
            {
                g.DrawImage(_Background, new Rectangle(Bounds.X + Bounds.Width / 2 - _Background.Width / 2,
                    Bounds.Y + Bounds.Height / 2 - _Background.Height / 2, _Background.Width, _Background.Height));
            }
            if (_Face != null)
            {
                g.DrawImage(_Face, new Rectangle(Bounds.X + Bounds.Width / 2 - _Face.Width / 2,
                    Bounds.Y + Bounds.Height / 2 - _Face.Height / 2, _Face.Width, _Face.Height));
            }

        }

        public override void MouseMove(MouseEventArgs e)
        {
            foreach (ConfigurationButton bt in _Buttons)
            {
                bt.MouseMove(e);
            }
        }

        public override void MouseUp(MouseEventArgs e)
        {
            foreach (ConfigurationButton bt in _Buttons)
            {
                bt.MouseUp(e);
            }

        }
        /// <summary>
        /// Presses are not forwarded, so buttons receive only moves and releases.
        /// </summary>
        public override void MouseDown(MouseEventArgs e)
        {
            
        }
    }
    #endregion
}
