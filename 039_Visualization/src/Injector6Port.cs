/*
 * Models a six-port valve with two switching positions, each joining the ports in three
 * neighbouring pairs. The constructor sets the radius, creates the six stations and has
 * LayoutStations place them on a circle and build both position pipe sets. Position 0 is then
 * connected. ElementDrawings adds a picture whose angle depends on the current position.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Visualization
{
    /// <summary>
    /// Valve with six ports and two switching positions
    /// </summary>
    public class Injector6Port
        : Valve
    {
        #region CONSTRUKTION

        public Injector6Port()
        {
            Size = new SizeF(Size.Width, Size.Height);
            // Must be set before LayoutStations, which places the stations on a circle of this
            // radius.
            _fValveRadius = 25.0f;

            _Connections = new PipeDockingStation[6];
            for (int i = 0; i < _Connections.Length; i++)
            {
                _Connections[i] = new PipeDockingStation(this);
            }
            LayoutStations();
            _nCurrentPosition = 0;
            //connect us to the system
            ConnectCurrentPosition();
        }

        /// <summary>
        /// Layous the pipe stations inside the valve
        /// </summary>
        public void LayoutStations()
        {
            // Stations sit every 60 degrees around the bounds centre; with GetPointFromAngel, 0 is
            // left of the centre and 180 right of it.
            _Connections[0].Location = GetPointFromAngel(0, _fValveRadius);
            _Connections[1].Location = GetPointFromAngel(60.0f, _fValveRadius);
            _Connections[2].Location = GetPointFromAngel(120.0f, _fValveRadius);
            _Connections[3].Location = GetPointFromAngel(180.0f, _fValveRadius);
            _Connections[4].Location = GetPointFromAngel(240.0f, _fValveRadius);
            _Connections[5].Location = GetPointFromAngel(300.0f, _fValveRadius);


            //position n diagonal
            _Positions = new List<Pipe>[2];
            // Position 0 pairs stations 0-1, 2-3 and 4-5; position 1 shifts each pairing by one to
            // 1-2, 3-4 and 5-0, so the two positions together cover all six neighbouring pairs.
            _Positions[0] = new List<Pipe>(3);
            _Positions[0].Add(new Pipe(_Connections[0], _Connections[1]));
            _Positions[0][0].VisualPipe.PipePoints.AddRange(GetPipePoints(0, 60.0f)); //add the inner pipe points in coorect oder
            _Positions[0].Add(new Pipe(_Connections[2], _Connections[3]));
            _Positions[0][1].VisualPipe.PipePoints.AddRange(GetPipePoints(120.0f, 180.0f));
            _Positions[0].Add(new Pipe(_Connections[4], _Connections[5]));
            _Positions[0][2].VisualPipe.PipePoints.AddRange(GetPipePoints(240.0f, 300.0f));

            _Positions[1] = new List<Pipe>(3);
            _Positions[1].Add(new Pipe(_Connections[1], _Connections[2]));
            _Positions[1][0].VisualPipe.PipePoints.AddRange(GetPipePoints(60.0f, 120.0f));
            _Positions[1].Add(new Pipe(_Connections[3], _Connections[4]));
            _Positions[1][1].VisualPipe.PipePoints.AddRange(GetPipePoints(180.0f, 240.0f));
            _Positions[1].Add(new Pipe(_Connections[5], _Connections[0]));
            _Positions[1][2].VisualPipe.PipePoints.AddRange(GetPipePoints(300.0f, 0.0f));
        }

        #endregion
        #region FUNKTIONS

        /// <summary>
        /// After the base drawing, places the picture on the valve circle at 45 degrees for
        /// position 0, or at 135 degrees for any other position, turned by 315 or 45 degrees.
        /// Matrix calls prepend, so the last Translate acts first: it moves the point at the
        /// picture's horizontal centre, 2 pixels above its lower edge, to the origin. The rotation
        /// turns the picture about that point before it is moved to P.
        /// </summary>
        public override void ElementDrawings(Graphics g)
        {
            base.ElementDrawings(g);
            System.Drawing.Drawing2D.Matrix BaseMatrix = g.Transform;
            System.Drawing.Drawing2D.Matrix m = g.Transform.Clone();
            PointF P;

            if (_nCurrentPosition == 0)
            {
                P = GetPointFromAngel(45, _fValveRadius);
                m.Translate(P.X, P.Y);
                m.Rotate(315);
                m.Translate(-ItemPictures.InjectorGrap.Width / 2, -(ItemPictures.InjectorGrap.Height - 2));
            }
            else
            {
                P = GetPointFromAngel(135, _fValveRadius);
                m.Translate(P.X, P.Y);
                m.Rotate(45);
                m.Translate(-ItemPictures.InjectorGrap.Width / 2, -(ItemPictures.InjectorGrap.Height - 2));
            }
            g.Transform = m;
            g.DrawImage(ItemPictures.InjectorGrap, new Rectangle(0, 0, ItemPictures.InjectorGrap.Width, ItemPictures.InjectorGrap.Height));
            g.Transform = BaseMatrix;
        }

        /// <summary>
        /// get the inner pipe points for our pipe system
        /// </summary>
        /// <param name="StartAngel"></param>
        /// <param name="EndAngel"></param>
        /// <returns></returns>
        private PointF[] GetPipePoints(float StartAngel, float EndAngel)
        {
            // Returns a U-shaped route of four points: outer start, the start angle at radius 13
            // (25 - 12), the end angle at radius 13, and outer end. For 0 to 60 degrees the pipe
            // dips 12 units inward between the two stations.
            PointF[] P = new PointF[4];
            P[0] = GetPointFromAngel(StartAngel, _fValveRadius);
            P[3] = GetPointFromAngel(EndAngel, _fValveRadius);

            P[1] = GetPointFromAngel(StartAngel, _fValveRadius - 12.0f);
            P[2] = GetPointFromAngel(EndAngel, _fValveRadius - 12.0f);
            return P;
        }

        private PointF GetPointFromAngel(float fAngel, float fDistance)
        {
            System.Drawing.Drawing2D.Matrix m = new System.Drawing.Drawing2D.Matrix();
            PointF[] p = new PointF[1];
            // Starts fDistance left of the bounds centre and rotates about the centre; with y
            // pointing down a positive angle turns clockwise, so 90 degrees gives the point
            // straight above the centre.
            p[0] = new PointF(Bounds.Width / 2.0f - fDistance, Bounds.Height / 2.0f);
            m.RotateAt(fAngel, new PointF(Bounds.Width / 2.0f, Bounds.Height / 2.0f));
            m.TransformPoints(p);
            return p[0];
        }

        #endregion
    }
}
