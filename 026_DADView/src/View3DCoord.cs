using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using System.Collections.Generic;

namespace DADView
{
    public class View3DCoord
    {
        /// <summary>
        /// Holds a coordinate string picture for a distinct position on a axe
        /// </summary>
        private class ScalingPart
        {
            public float PositionOnAxe;         //the position on a distinct axe in model coordinates
            public float Value;                 //the real value to the position on a distinct axe
            public Texture ValuePicture;          //holds the picture for the value
            public Point ProjectionPoint;			//holds the position in screen coodinates
            public Size TextSize;						//holds the size in screen coordinates
            public ScalingPart()
            {

            }
            public ScalingPart(float PositionOnAxe, float Value)
            {
                this.PositionOnAxe = PositionOnAxe;
                this.Value = Value;
                this.ValuePicture = null;
            }
            /// <summary>
            /// Any texture from an earlier call is released before a new one replaces it.
            /// </summary>
            public void CreateTexture(Device device)
            {
                if (this.ValuePicture != null)
                    this.ValuePicture.Dispose();

                // The 80 x 30 size must match the source rectangle used in Draw, otherwise labels
                // are clipped or padded.
                Bitmap b = new Bitmap(80, 30);
                System.Drawing.Drawing2D.GraphicsPath GP = new System.Drawing.Drawing2D.GraphicsPath();
                // "N2" follows the current culture, so the decimal and group separators change
                // with the system settings.
                GP.AddString(Value.ToString("N2"), new FontFamily("Arial"), 0, 12, new Rectangle(0, 0, b.Width, b.Height), StringFormat.GenericDefault);
                using (Graphics gfx = Graphics.FromImage(b))
                {
                    //Set smoothing to high quality
                    gfx.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    gfx.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    gfx.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                    // The white outline is drawn before the black fill so the fill covers the
                    // inner half of the outline and the text stays readable on any background.
                    gfx.DrawPath(Pens.White, GP);
                    gfx.FillPath(Brushes.Black, GP);
                }
                // The size comes from the path bounds, not the bitmap, so it measures the drawn
                // text only; Draw uses it to centre and right-align labels.
                this.TextSize = GP.GetBounds().Size.ToSize();
                this.ValuePicture = new Texture(device, b, Usage.Dynamic, Pool.Default);

            }
        }

        private Control _Owner;									//holds the control wich owns this view

        private VertexBuffer _Coord;						//holds the vertex buffer for the coordinates (the 3 lines for x,y,z)
        private IndexBuffer _CoordIndecies;

        private Device _Device;									//holds the Direct3D-Device

        private Vector3 _Size;									//the maximal size of the coordinate (in model coordinates)

        private List<ScalingPart> _ScaleX;			//holds all tupels for scaling the x-axe
        private List<ScalingPart> _ScaleY;			//holds all tupels for scaling the y-axe
        private List<ScalingPart> _ScaleZ;			//holds all tupels for scaling the z-axe

        private int _nAxeDashCountDirectionX;				//how many scaling dashes should be placed on the axe
        private int _nAxeDashCountDirectionY;				//how many scaling dashes should be placed on the axe
        private int _nAxeDashCountDirectionZ;				//how many scaling dashes should be placed on the axe

        private VertexBuffer _ReadDashes;				//holds the Coordinates of the scaling dashes
        private IndexBuffer _ReadDashesIndecies;
        private int _nReadDashCount;							//How many scaling dash vertices are we using?
        private Sprite _CaptionSprite;						//a sprite class for drawing text

        private Bitmap _SpriteBitmap;


        public View3DCoord(Device device, Vector3 Size, Control Owner)
        {
            //initialize member-data
            _Owner = Owner;
            // The handler is registered on the device passed in, before it is stored in _Device.
            device.DeviceReset += new EventHandler(OnDeviceReset);
            // These counts set how many label steps each axis tries to place; SetupScaling may
            // keep fewer.
            _nAxeDashCountDirectionX = 10;										//default values for dash-count
            _nAxeDashCountDirectionY = 6;
            _nAxeDashCountDirectionZ = 8;
            _ScaleX = new List<ScalingPart>(_nAxeDashCountDirectionX);
            _ScaleY = new List<ScalingPart>(_nAxeDashCountDirectionY);
            _ScaleZ = new List<ScalingPart>(_nAxeDashCountDirectionZ);

            _Device = device;

            _Size = Size;															//tell the coordinates complete size

            //generate the vertex-buffer for the coordinate
            Microsoft.DirectX.Direct3D.CustomVertex.PositionColored[] Coordinates = new Microsoft.DirectX.Direct3D.CustomVertex.PositionColored[8];
            //first Vertex (0|0|0)
            Coordinates[0].X = 0.0f;
            Coordinates[0].Y = 0.0f;
            Coordinates[0].Z = 0.0f;
            Coordinates[0].Color = System.Drawing.Color.DarkGray.ToArgb();

            //second Vertex (size.X|0|0)
            Coordinates[1].X = Size.X;
            Coordinates[1].Y = 0.0f;
            Coordinates[1].Z = 0.0f;
            Coordinates[1].Color = System.Drawing.Color.DarkGray.ToArgb();

            //third Vertex (size.X|0|size.Z)
            Coordinates[2].X = Size.X;
            Coordinates[2].Y = 0.0f;
            Coordinates[2].Z = Size.Z;
            Coordinates[2].Color = System.Drawing.Color.DarkGray.ToArgb();

            //fourth Vertex (0|0|size.Z)
            Coordinates[3].X = 0.0f;
            Coordinates[3].Y = 0.0f;
            Coordinates[3].Z = Size.Z;
            Coordinates[3].Color = System.Drawing.Color.DarkGray.ToArgb();

            //fifth Vertex (0|size.Y|0)
            Coordinates[4].X = 0.0f;
            Coordinates[4].Y = Size.Y;
            Coordinates[4].Z = 0.0f;
            Coordinates[4].Color = System.Drawing.Color.DarkGray.ToArgb();

            //sixth Vertex (size.X|size.Y|0)
            Coordinates[5].X = Size.X;
            Coordinates[5].Y = Size.Y;
            Coordinates[5].Z = 0.0f;
            Coordinates[5].Color = System.Drawing.Color.DarkGray.ToArgb();

            //seventh Vertex (size.X|size.Y|size.Z)
            Coordinates[6].X = Size.X;
            Coordinates[6].Y = Size.Y;
            Coordinates[6].Z = Size.Z;
            Coordinates[6].Color = System.Drawing.Color.DarkGray.ToArgb();

            //eighth Vertex (0|size.Y|size.Z)
            Coordinates[7].X = 0.0f;
            Coordinates[7].Y = Size.Y;
            Coordinates[7].Z = Size.Z;
            Coordinates[7].Color = System.Drawing.Color.DarkGray.ToArgb();

            _Coord = new VertexBuffer(typeof(CustomVertex.PositionColored), Coordinates.Length,
                device, Usage.WriteOnly, CustomVertex.PositionColored.Format, Pool.Default);
            Microsoft.DirectX.GraphicsStream GS = _Coord.Lock(0, 0, LockFlags.None);
            GS.Write(Coordinates);
            _Coord.Unlock();

            // Twelve vertex pairs for the box edges: the four floor edges, the four vertical
            // edges, then the four top edges.
            short[] Indices = new short[] 
			{0,1, //X
			1,2, 
			2,3,
			3,0,
			0,4,	//Y
			1,5,
			2,6,
			3,7,
			4,5,	//X
			5,6, 
			6,7,
			7,4 
			};
            _CoordIndecies = new IndexBuffer(typeof(short), Indices.Length, device,
                Usage.WriteOnly, Pool.Default);
            GS = _CoordIndecies.Lock(0, 0, LockFlags.None);
            GS.Write(Indices);
            _CoordIndecies.Unlock();

            _CaptionSprite = new Sprite(_Device);
        }
        /// <summary>
        /// Gets called after a device reset event occured.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDeviceReset(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Sets the scaling of the X,Y,Z axe in model-space coordinates
        /// </summary>
        /// <param name="fXMin">Minimum of X coordinate range</param>
        /// <param name="fXMax">Maximum of X coordinate</param>
        /// <param name="fYMin">Minimum of Y coordinate range</param>
        /// <param name="fYMax">Maximum of Y coordinate</param>
        /// <param name="fZMin">Minimum of Z coordinate range</param>
        /// <param name="fZMax">Maximum of Z coordinate</param>
        public void SetupScaling(float fXMin, float fXMax, float fYMin, float fYMax, float fZMin, float fZMax)
        {
            // Each call appends new label parts to the three lists and builds new dash buffers;
            // the lists are not cleared here.
            ScalingPart SP;
            float AxeScalingFunktionM;
            float AxeScalingFunktionB;
            float Increment;
            GetAxeScaling(fXMin, fXMax, _nAxeDashCountDirectionX, out Increment);
            GetAxeScalingFunktion(fXMin, fXMax, _Size.X, out AxeScalingFunktionM, out AxeScalingFunktionB);

            //Generate all scaling dashes for the axes
            for (int i = 0; i < _nAxeDashCountDirectionX; ++i)
            {
                SP = new ScalingPart(AxeScalingFunktionM * (fXMin + Increment * i) + AxeScalingFunktionB, fXMin + Increment * i);
                // Written as a negated <= so a NaN position also ends the loop; values past the
                // box edge get no label and no grid lines.
                if (!(SP.PositionOnAxe <= _Size.X))
                    break; //falls die aktuelle Position auf der Achse größer als die Achsgröße ist
                // A texture is made only for parts that are kept, since only those are drawn.
                SP.CreateTexture(_Device);
                _ScaleX.Add(SP);
            }
            GetAxeScaling(fZMin, fZMax, _nAxeDashCountDirectionZ, out Increment);
            GetAxeScalingFunktion(fZMin, fZMax, _Size.Z, out AxeScalingFunktionM, out AxeScalingFunktionB);
            for (int i = 0; i < _nAxeDashCountDirectionZ; ++i)
            {
                SP = new ScalingPart(AxeScalingFunktionM * (fZMin + Increment * i) + AxeScalingFunktionB, fZMin + Increment * i);
                if (!(SP.PositionOnAxe <= _Size.Z))
                    break; //falls die aktuelle Position auf der Achse größer als die Achsgröße ist
                SP.CreateTexture(_Device);
                _ScaleZ.Add(SP);
            }
            GetAxeScaling(fYMin, fYMax, _nAxeDashCountDirectionY, out Increment);
            GetAxeScalingFunktion(fYMin, fYMax, _Size.Y, out AxeScalingFunktionM, out AxeScalingFunktionB);
            for (int i = 0; i < _nAxeDashCountDirectionY; ++i)
            {
                SP = new ScalingPart(AxeScalingFunktionM * (fYMin + Increment * i) + AxeScalingFunktionB, fYMin + Increment * i);
                if (!(SP.PositionOnAxe <= _Size.Y))
                    break; //falls die aktuelle Position auf der Achse größer als die Achsgröße ist
                SP.CreateTexture(_Device);
                _ScaleY.Add(SP);
            }
            // Must run after all three lists are filled, because the dash buffers are sized from
            // their counts.
            GenerateScalingDashes();
        }

        /// <summary>
        /// Chooses the label step for one axis: the raw step (fMax - fMin) / nCount is scaled by
        /// 1e8 and tested for divisibility by 5 with float remainder, so the test is exact only
        /// when the scaled value is a whole number.
        /// </summary>
        private void GetAxeScaling(float fMin, float fMax, int nCount, out float fIncrement)
        {
            float t;
            // Example: range 0..100 with nCount 10 gives t = 10, scaled to 1e9; 1e9 % 5 is 0, so
            // the step is 10.
            t = (fMax - fMin) / nCount;
            t *= 100000000.0f;
            if (t % 5 == 0)
            {
                fIncrement = t / 100000000.0f;		//falls die Anzahl durch 5 teilbar ist
                return;
            }
            else
            {
                // Tries lowering the scaled step by 1 to 4 until it is a multiple of 5; if none of
                // those matches, the unrounded step below is used.
                for (int i = 1; i < 5; i++)
                {
                    if ((t - i) % 5 == 0)
                    {
                        fIncrement = (t - i) / 100000000.0f;	//falls die Anzahl-i durch 5 teilbar ist
                        return;
                    }
                }
                fIncrement = (fMax - fMin) / nCount; //falls keine Teilbarkeit angegeben ist
            }
        }

        /// <summary>
        /// Builds the straight line that maps a data value to a model position, so fMin lands on 0
        /// and fMax on fAxeLength.
        /// </summary>
        private void GetAxeScalingFunktion(float fMin, float fMax, float fAxeLength, out float m, out float b)
        {
            // Example: fMin 20, fMax 120, length 5 gives m = 0.05 and b = -1, so the value 70 maps
            // to 2.5.
            m = fAxeLength / (fMax - fMin);	//Die Steigung der x-Achsen-Geraden
            // When fMin equals fMax, m is infinite and every mapped position comes out NaN, so the
            // label loops in SetupScaling stop before adding anything.
            b = -m * fMin;//Y-Achsendurchgang der Achsen-Skalierungsgeraden
        }
        /// <summary>
        /// Builds the light grid: every label part gives two lines, each stored as its own pair of
        /// vertices, so a part always adds 4 vertices.
        /// </summary>
        private void GenerateScalingDashes()
        {
            _nReadDashCount = 0;
            // Example: 10 X, 6 Y and 8 Z parts give 96 vertices, which is 48 lines.
            Microsoft.DirectX.Direct3D.CustomVertex.PositionColored[] T = new CustomVertex.PositionColored[_ScaleX.Count * 4 +
                _ScaleY.Count * 4 + _ScaleZ.Count * 4];

            short[] Indices = new short[T.Length];
            //generate x-axe Scaling Dashes
            for (int i = 0; i < _ScaleX.Count; i++)
            {
                //line 1
                T[_nReadDashCount].X = _ScaleX[i].PositionOnAxe;
                T[_nReadDashCount].Z = 0.0f;
                T[_nReadDashCount].Y = 0.0f;
                T[_nReadDashCount].Color = System.Drawing.Color.LightGray.ToArgb();
                _nReadDashCount++;

                T[_nReadDashCount].X = _ScaleX[i].PositionOnAxe;
                T[_nReadDashCount].Z = _Size.Z;
                T[_nReadDashCount].Y = 0.0f;
                T[_nReadDashCount].Color = System.Drawing.Color.LightGray.ToArgb();
                _nReadDashCount++;

                //line2
                T[_nReadDashCount].X = _ScaleX[i].PositionOnAxe;
                T[_nReadDashCount].Z = 0.0f;
                T[_nReadDashCount].Y = 0.0f;
                T[_nReadDashCount].Color = System.Drawing.Color.LightGray.ToArgb();
                _nReadDashCount++;

                T[_nReadDashCount].X = _ScaleX[i].PositionOnAxe;
                T[_nReadDashCount].Z = 0.0f;
                T[_nReadDashCount].Y = _Size.Y;
                T[_nReadDashCount].Color = System.Drawing.Color.LightGray.ToArgb();
                _nReadDashCount++;
            }
            //generate y-axe Scaling Dashes
            for (int i = 0; i < _ScaleY.Count; i++)
            {
                //line 1
                T[_nReadDashCount].X = 0.0f;
                T[_nReadDashCount].Z = 0.0f;
                T[_nReadDashCount].Y = _ScaleY[i].PositionOnAxe;
                T[_nReadDashCount].Color = System.Drawing.Color.LightGray.ToArgb();
                _nReadDashCount++;

                T[_nReadDashCount].X = 0.0f;
                T[_nReadDashCount].Z = _Size.Z;
                T[_nReadDashCount].Y = _ScaleY[i].PositionOnAxe;
                T[_nReadDashCount].Color = System.Drawing.Color.LightGray.ToArgb();
                _nReadDashCount++;

                //line2
                T[_nReadDashCount].X = 0.0f;
                T[_nReadDashCount].Z = 0.0f;
                T[_nReadDashCount].Y = _ScaleY[i].PositionOnAxe;
                T[_nReadDashCount].Color = System.Drawing.Color.LightGray.ToArgb();
                _nReadDashCount++;

                T[_nReadDashCount].X = _Size.X;
                T[_nReadDashCount].Z = 0.0f;
                T[_nReadDashCount].Y = _ScaleY[i].PositionOnAxe;
                T[_nReadDashCount].Color = System.Drawing.Color.LightGray.ToArgb();
                _nReadDashCount++;
            }
            //generate Z-axe Scaling Dashes
            for (int i = 0; i < _ScaleZ.Count; i++)
            {
                //line 1
                T[_nReadDashCount].X = 0.0f;
                T[_nReadDashCount].Z = _ScaleZ[i].PositionOnAxe;
                T[_nReadDashCount].Y = 0.0f;
                T[_nReadDashCount].Color = System.Drawing.Color.LightGray.ToArgb();
                _nReadDashCount++;

                T[_nReadDashCount].X = _Size.X;
                T[_nReadDashCount].Z = _ScaleZ[i].PositionOnAxe;
                T[_nReadDashCount].Y = 0.0f;
                T[_nReadDashCount].Color = System.Drawing.Color.LightGray.ToArgb();
                _nReadDashCount++;

                //line2
                T[_nReadDashCount].X = 0.0f;
                T[_nReadDashCount].Z = _ScaleZ[i].PositionOnAxe;
                T[_nReadDashCount].Y = 0.0f;
                T[_nReadDashCount].Color = System.Drawing.Color.LightGray.ToArgb();
                _nReadDashCount++;

                T[_nReadDashCount].X = 0.0f;
                T[_nReadDashCount].Z = _ScaleZ[i].PositionOnAxe;
                T[_nReadDashCount].Y = _Size.Y;
                T[_nReadDashCount].Color = System.Drawing.Color.LightGray.ToArgb();
                _nReadDashCount++;
            }

            //generate index buffer
            for (int i = 0; i < _nReadDashCount; i++)
            {
                // Vertices are already laid out in pairs, so the index list just counts up; short
                // indices hold this because at most 96 vertices exist with the default dash
                // counts.
                Indices[i] = (short)i;
            }

            //copy data into vertex buffer
            _ReadDashes = new VertexBuffer(typeof(CustomVertex.PositionColored), _nReadDashCount,
                _Device, Usage.WriteOnly, CustomVertex.PositionColored.Format, Pool.Default);
            Microsoft.DirectX.GraphicsStream GS = _ReadDashes.Lock(0, 0, LockFlags.None);
            GS.Write(T);
            _ReadDashes.Unlock();

            //copy data into index buffer
            _ReadDashesIndecies = new IndexBuffer(typeof(short), _nReadDashCount, _Device,
                Usage.WriteOnly, Pool.Default);
            GS = _ReadDashesIndecies.Lock(0, 0, LockFlags.None);
            GS.Write(Indices);
            _ReadDashesIndecies.Unlock();
        }
        /// <summary>
        /// Makes all necesarry steps to draw 3d-coordinates
        /// </summary>
        public void Draw()
        {
            //Draw the Coordinates dark gray
            _Device.VertexFormat = Microsoft.DirectX.Direct3D.CustomVertex.PositionColored.Format;
            // The box and the grid share stream 0 and the vertex format set just above, so only
            // the buffers change between the two draws.
            _Device.Indices = _CoordIndecies;
            _Device.SetStreamSource(0, _Coord, 0);
            //This is obviously 12 lines with 24 indices
            _Device.DrawIndexedPrimitives(PrimitiveType.LineList, 0, 0, 8, 0, 12);

            //CODE FOR THE SCALING DASHES

            //the scaling dashes are in one single LineList
            _Device.Indices = _ReadDashesIndecies;
            _Device.SetStreamSource(0, _ReadDashes, 0);
            // Each line takes two vertices, so the primitive count is half the vertex count.
            _Device.DrawIndexedPrimitives(PrimitiveType.LineList, 0, 0, _nReadDashCount, 0, _nReadDashCount / 2);

            //Generate projected Point for all x,y,z labels
            PointF P;
            float fAngelOfXAxe, fAngelOfZAxe;
            //iterate through the x-axe scaling parts
            for (int i = 0; i < _ScaleX.Count; i++)
            {
                // X labels are placed along the far edge at Z = _Size.Z.
                P = Vector3ToScreen(new Vector3(_ScaleX[i].PositionOnAxe, 0, _Size.Z));//projektiere den Punkt der Achse in den Bildschirmraum
                _ScaleX[i].ProjectionPoint = new Point((int)P.X, (int)P.Y);
            }
            fAngelOfXAxe = GetRotationAngel(Vector3ToScreen(new Vector3(0, 0, 0)), Vector3ToScreen(new Vector3(_Size.X, 0, 0)));
            //iterate through the y-axe scaling parts
            for (int i = 0; i < _ScaleY.Count; i++)
            {
                // Y labels sit on the vertical edge at X = _Size.X, Z = 0.
                P = Vector3ToScreen(new Vector3(_Size.X, _ScaleY[i].PositionOnAxe, 0));//projektiere den Punkt in den Bildschirmraum
                _ScaleY[i].ProjectionPoint = new Point((int)P.X, (int)P.Y);
            }
            fAngelOfXAxe = GetRotationAngel(Vector3ToScreen(new Vector3(0, 0, 0)), Vector3ToScreen(new Vector3(_Size.X, 0, 0)));
            for (int i = 0; i < _ScaleZ.Count; i++)
            {
                // Z labels sit on the floor edge at X = _Size.X.
                P = Vector3ToScreen(new Vector3(_Size.X, 0, _ScaleZ[i].PositionOnAxe));//projektiere den Punkt in den Bildschirmraum
                _ScaleZ[i].ProjectionPoint = new Point((int)P.X, (int)P.Y);
            }
            fAngelOfZAxe = GetRotationAngel(Vector3ToScreen(new Vector3(0, 0, 0)), Vector3ToScreen(new Vector3(0, 0, _Size.Z)));

            Vector3 TextSize;
            Matrix M;
            // All labels go through one sprite batch between Begin and End; texture sorting groups
            // draws that use the same texture.
            _CaptionSprite.Begin(Microsoft.DirectX.Direct3D.SpriteFlags.AlphaBlend | Microsoft.DirectX.Direct3D.SpriteFlags.SortTexture);

            for (int i = 0; i < _ScaleX.Count; i++)
            {
                // Integer halves of the text size, used as the rotation centre of the sprite.
                TextSize = new Vector3(_ScaleX[i].TextSize.Width / 2, _ScaleX[i].TextSize.Height / 2, 0);
                // Because of integer halving the X terms cancel: width 61 gives 30 - 30, so the
                // label starts at the projected X; the Y terms add roughly the full text height
                // below the point.
                M = Matrix.Translation(_ScaleX[i].ProjectionPoint.X + TextSize.X - _ScaleX[i].TextSize.Width / 2,
                    _ScaleX[i].ProjectionPoint.Y + TextSize.Y + _ScaleX[i].TextSize.Height / 2, 0);
                // The label is turned a quarter turn from the screen angle of the X edge, so it
                // stands across that edge rather than along it.
                _CaptionSprite.Transform = Matrix.RotationZ(fAngelOfXAxe + (float)Math.PI / 2) * M;
                _CaptionSprite.Draw(_ScaleX[i].ValuePicture, new Rectangle(0, 0, 80, 30), TextSize, Vector3.Empty, System.Drawing.Color.White.ToArgb());
            }
            for (int i = 0; i < _ScaleY.Count; i++)
            {
                // Y labels are not turned: they end at the projected point and are centred on it
                // vertically.
                _CaptionSprite.Draw2D(_ScaleY[i].ValuePicture, new Point(0, 0), 0.0f, new Point(_ScaleY[i].ProjectionPoint.X - _ScaleY[i].TextSize.Width, _ScaleY[i].ProjectionPoint.Y - _ScaleY[i].TextSize.Height / 2), System.Drawing.Color.White);
            }
            for (int i = 0; i < _ScaleZ.Count; i++)
            {
                TextSize = new Vector3(_ScaleZ[i].TextSize.Width / 2, _ScaleZ[i].TextSize.Height / 2, 0);
                M = Matrix.Translation(_ScaleZ[i].ProjectionPoint.X + TextSize.X - _ScaleZ[i].TextSize.Width / 2,
                    _ScaleZ[i].ProjectionPoint.Y + TextSize.Y + _ScaleZ[i].TextSize.Height / 2, 0);
                _CaptionSprite.Transform = Matrix.RotationZ(fAngelOfZAxe + (float)Math.PI / 2) * M;
                _CaptionSprite.Draw(_ScaleZ[i].ValuePicture, new Rectangle(0, 0, 80, 30), TextSize, Vector3.Empty, System.Drawing.Color.White.ToArgb());
            }
            _CaptionSprite.End();
        }

        /// <summary>
        /// Projects a model point to pixels of the owning control, using the projection, view and
        /// world transforms currently set on the device.
        /// </summary>
        private System.Drawing.PointF Vector3ToScreen(Vector3 v3)
        {
            // The viewport always covers the whole owner control from its top left corner.
            v3.Project(new Viewport() { Height = _Owner.Height, Width = _Owner.Width, X = 0, Y = 0, MaxZ = 0, MinZ = 0 }, _Device.Transform.Projection, _Device.Transform.View, _Device.Transform.World);
            return new PointF(v3.X, v3.Y);
        }

        /// <summary>
        /// Calculates the rotation angle between two points
        /// </summary>
        /// <param name="StartPoint">Holds the start point of an imaginary line</param>
        /// <param name="EndPoint">Holds the end point (calculates the inflation)</param>
        /// <returns>the rotation in radians</returns>
        private float GetRotationAngel(PointF StartPoint, PointF EndPoint)
        {
            PointF TStart = StartPoint;
            PointF TEnd = EndPoint;
            // A vertical line divides by zero and yields plus or minus infinity, which atan turns
            // into plus or minus pi/2; equal points give NaN.
            float fInflation = (TEnd.Y - TStart.Y) / (TEnd.X - TStart.X);
            return (float)System.Math.Atan(fInflation);
        }
    }
}
