/*
 * Models a four-station valve drawn as a closed arc shape that can be turned by 180 degrees. The
 * constructor builds the shape and the stations. CreateConnections then sets the station locations
 * and the four single-pipe positions for the current rotation, and position 0 is connected.
 * Setting Ratation repeats that rebuild and reconnect. The draw methods and CalculatePositions
 * read the same rotation field, so every value other than exactly 180 gives the unrotated layout.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Visualization
{
    public class DispenserValve : Valve, Rotateable
    {
        #region VARIABLES

        /// <summary>
        /// Closed arc outline in item coordinates, shared by both draw methods; DrawInnerBase
        /// shrinks it in place and must put it back afterwards.
        /// </summary>
        private GraphicsPath _BaseLook;

        private RectangleF _BaseLookRect;

        /// <summary>
        /// Rotation in degrees; AvailableRotations offers 0 and 180, and only an exact 180 switches
        /// the layout and the drawing.
        /// </summary>
        private float _fCurrentRotation;
        private List<float> _MyRotations;
        #endregion

        #region CONSTRUKTION

        /// <summary>
        /// Contructor
        /// </summary>
        public DispenserValve()
        {
            Size = new SizeF(60.0f, 60.0f);

            _BaseLook = new GraphicsPath();
            _BaseLookRect = new RectangleF(10.0f, 10.0f, Size.Width - 20.0f, Size.Height - 20.0f);
            // With the 60 x 60 size the arc square is (10, 10, 40, 40). GDI+ measures angles
            // clockwise from the positive x axis, so the 210 degree sweep runs from 165 degrees
            // over the top (270) to 15 degrees. Closing the figure adds the chord between the two
            // ends, just below the centre.
            _BaseLook.AddArc(_BaseLookRect, 165.0f, 210.0f);
            _BaseLook.CloseAllFigures();

            //create the rotation array
            _fCurrentRotation = 0.0f;
            _MyRotations = new List<float>(2);
            _MyRotations.Add(0.0f);
            _MyRotations.Add(180.0f);

            _Connections = new PipeDockingStation[4];

            // These locations equal the unrotated ones that CreateConnections assigns again; the
            // stations must exist before that call, because it only moves them.
            _Connections[0] = new PipeDockingStation(new PointF(Size.Width / 2.0f, Size.Height - 25.0f), this);
            _Connections[1] = new PipeDockingStation(new PointF(12.0f, 28.0f), this);
            _Connections[2] = new PipeDockingStation(new PointF(Size.Width / 2.0f, 12.0f), this);
            _Connections[3] = new PipeDockingStation(new PointF(48.0f, 28.0f), this);

            CreateConnections();

            _nCurrentPosition = 0;
            //connect us to the system
            ConnectCurrentPosition();
        }

        /// <summary>
        /// Creates and initializes the connectionstations 
        /// </summary>
        private void CreateConnections()
        {
            // Both branches rebuild all four position lists, so pipes from an earlier rotation are
            // replaced, not reused; each position holds one Pipe whose PipePoints trace its drawn
            // route.
            if (_fCurrentRotation == 180.0f)
            {
                // Locations lie at or near the point reflection of the unrotated ones through the
                // centre (30, 30): station 2 moves from (30, 12) to (30, 48), and stations 1 and 3
                // swap sides.
                _Connections[0].Location = new PointF(Size.Width / 2.0f, 27.0f);
                _Connections[1].Location = new PointF(48.0f, 33.0f);
                _Connections[2].Location = new PointF(Size.Width / 2.0f, Size.Height - 12.0f);
                _Connections[3].Location = new PointF(12.0f, 33.0f);

                _Positions = new List<Pipe>[4];
                _Positions[0] = new List<Pipe>();
                _Positions[0].Add(new Pipe(_Connections[1], _Connections[3]));
                _Positions[0][0].VisualPipe.PipePoints.Add(_Connections[1].Location);
                _Positions[0][0].VisualPipe.PipePoints.Add(_Connections[3].Location);

                _Positions[1] = new List<Pipe>();
                _Positions[1].Add(new Pipe(_Connections[0], _Connections[3]));
                _Positions[1][0].VisualPipe.PipePoints.Add(_Connections[3].Location);
                _Positions[1][0].VisualPipe.PipePoints.Add(new PointF(_Connections[0].Location.X, _Connections[3].Location.Y));
                _Positions[1][0].VisualPipe.PipePoints.Add(_Connections[0].Location);

                _Positions[2] = new List<Pipe>();
                _Positions[2].Add(new Pipe(_Connections[1], _Connections[3]));
                _Positions[2][0].VisualPipe.PipePoints.Add(_Connections[1].Location);
                _Positions[2][0].VisualPipe.PipePoints.Add(new PointF(_Connections[0].Location.X, _Connections[1].Location.Y));
                _Positions[2][0].VisualPipe.PipePoints.Add(_Connections[0].Location);
                _Positions[2][0].VisualPipe.PipePoints.Add(new PointF(_Connections[0].Location.X, _Connections[1].Location.Y));
                _Positions[2][0].VisualPipe.PipePoints.Add(_Connections[3].Location);


                _Positions[3] = new List<Pipe>();
                _Positions[3].Add(new Pipe(_Connections[0], _Connections[1]));
                _Positions[3][0].VisualPipe.PipePoints.Add(_Connections[1].Location);
                _Positions[3][0].VisualPipe.PipePoints.Add(new PointF(_Connections[0].Location.X, _Connections[1].Location.Y));
                _Positions[3][0].VisualPipe.PipePoints.Add(_Connections[0].Location);
                
            }
            else
            {
                // Resetting the unrotated locations here lets a change back from 180 restore the
                // original layout.
                _Connections[0].Location = new PointF(Size.Width / 2.0f, Size.Height - 25.0f);
                _Connections[1].Location = new PointF(12.0f, 28.0f);
                _Connections[2].Location = new PointF(Size.Width / 2.0f, 12.0f);
                _Connections[3].Location = new PointF(48.0f, 28.0f);
                _Positions = new List<Pipe>[4];
                _Positions[0] = new List<Pipe>();
                _Positions[0].Add(new Pipe(_Connections[1], _Connections[3]));
                _Positions[0][0].VisualPipe.PipePoints.Add(_Connections[1].Location);
                _Positions[0][0].VisualPipe.PipePoints.Add(_Connections[3].Location);

                _Positions[1] = new List<Pipe>();
                _Positions[1].Add(new Pipe(_Connections[0], _Connections[3]));
                _Positions[1][0].VisualPipe.PipePoints.Add(_Connections[3].Location);
                // Unrotated route (48, 28), (30, 28), (30, 35): across from station 3, then down
                // to station 0.
                _Positions[1][0].VisualPipe.PipePoints.Add(new PointF(_Connections[0].Location.X, _Connections[3].Location.Y));
                _Positions[1][0].VisualPipe.PipePoints.Add(_Connections[0].Location);

                _Positions[2] = new List<Pipe>();
                _Positions[2].Add(new Pipe(_Connections[1], _Connections[3]));
                _Positions[2][0].VisualPipe.PipePoints.Add(_Connections[1].Location);
                // Joins stations 1 and 3 but routes out to station 0 and back; unrotated this is
                // (12, 28), (30, 28), (30, 35), (30, 28), (48, 28).
                _Positions[2][0].VisualPipe.PipePoints.Add(new PointF(_Connections[0].Location.X, _Connections[1].Location.Y));
                _Positions[2][0].VisualPipe.PipePoints.Add(_Connections[0].Location);
                _Positions[2][0].VisualPipe.PipePoints.Add(new PointF(_Connections[0].Location.X, _Connections[1].Location.Y));
                _Positions[2][0].VisualPipe.PipePoints.Add(_Connections[3].Location);


                _Positions[3] = new List<Pipe>();
                _Positions[3].Add(new Pipe(_Connections[0], _Connections[1]));
                _Positions[3][0].VisualPipe.PipePoints.Add(_Connections[1].Location);
                _Positions[3][0].VisualPipe.PipePoints.Add(new PointF(_Connections[0].Location.X, _Connections[1].Location.Y));
                _Positions[3][0].VisualPipe.PipePoints.Add(_Connections[0].Location);
            }
        }
        #endregion

        #region FUNKTIONS

        protected override void DrawInnerBase(Graphics g)
        {
            Matrix BaseMatrix = g.Transform;
            System.Drawing.Drawing2D.Matrix m = new Matrix();
            m.Scale(0.75f, 0.75f);

            // Matrix calls prepend by default, so points are first shifted by (10, 11) and then
            // scaled by 0.75. The square (10, 10, 40, 40) becomes (15, 15.75, 30, 30), centred
            // near (30, 30.75).
            m.Translate(10.0f, 11.0f);
            // Transforms the shared path in place; the inverse applied after drawing returns it to
            // full size for DrawOuterBase and the next call.
            _BaseLook.Transform(m);
            if (_fCurrentRotation == 180.0f)
            {
                // Graphics calls also prepend, so points are first rotated 180 degrees about the
                // origin and then shifted by the size. This maps (x, y) to (60 - x, 60 - y), a
                // half turn about the centre.
                g.TranslateTransform(this.Size.Width, this.Size.Height);
                g.RotateTransform(180.0f);
            }
            g.FillPath(_OuterRingBrush, _BaseLook);
            g.DrawPath(Pens.Black, this._BaseLook);

            m.Invert();
            _BaseLook.Transform(m);

            g.Transform = BaseMatrix;
        }

        protected override void DrawOuterBase(Graphics g)
        {
            Matrix BaseMatrix = g.Transform;
            if (_fCurrentRotation == 180.0f)
            {
                g.TranslateTransform(this.Size.Width, this.Size.Height);
                g.RotateTransform(180.0f);
            }
            g.FillPath(_OuterRingBrush, _BaseLook);
            g.DrawPath(Pens.Black, this._BaseLook);
            g.Transform = BaseMatrix;
        }


        protected override void DrawPositonText(Graphics g)
        {
            //we do not write names on this item yet
        }

        /// <summary>
        /// Builds one display point per position, beside the station that position reaches.
        /// Unrotated, position 0 is at (30, 0) on the top edge, positions 1 and 3 are 10 units
        /// beyond stations 3 and 1 at (58, 28) and (2, 28), and position 2 is at (42, 48). The
        /// rotated set roughly mirrors these.
        /// </summary>
        protected override void CalculatePositions(Graphics g)
        {
            _PositionDisplayPoints = new PointF[_Positions.Length];

            if (_fCurrentRotation == 180.0f)
            {
                _PositionDisplayPoints[0] = new PointF(_Connections[0].Location.X, Size.Height);
                _PositionDisplayPoints[1] = new PointF(_Connections[3].Location.X - 10.0f, _Connections[3].Location.Y);
                _PositionDisplayPoints[2] = new PointF(18.0f, 12.0f);
                _PositionDisplayPoints[3] = new PointF(_Connections[1].Location.X + 10.0f, _Connections[1].Location.Y);
            }
            else
            {
                _PositionDisplayPoints[0] = new PointF(_Connections[0].Location.X, 0);
                _PositionDisplayPoints[1] = new PointF(_Connections[3].Location.X + 10.0f, _Connections[3].Location.Y);
                _PositionDisplayPoints[2] = new PointF(Size.Width - 18.0f, Size.Height - 12.0f);
                _PositionDisplayPoints[3] = new PointF(_Connections[1].Location.X - 10.0f, _Connections[1].Location.Y);
            }
        }
        #endregion

        /// <summary>
        /// All posible rotations for this item
        /// </summary>
        public List<float> AvailableRotations
        {
            // Returns the live list, so a caller's changes alter the rotations this instance
            // offers.
            get { return _MyRotations; }
        }

        /// <summary>
        /// Current ritation in degree
        /// </summary>
        public float Ratation
        {
            get { return _fCurrentRotation; }
            set
            {
                // Any value is accepted; the pipes must be rebuilt before the current position is
                // reconnected, hence this order.
                _fCurrentRotation = value;
                CreateConnections();
                ConnectCurrentPosition();
            }
        }

    }
}
