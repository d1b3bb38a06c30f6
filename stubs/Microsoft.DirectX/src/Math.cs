// Stand-in for Managed DirectX (namespace Microsoft.DirectX): the vector and matrix types and the
// buffer stream that DADView calls, written from its calls. Not the real library; nothing is drawn.
using System;

namespace Microsoft.DirectX
{
    public class DirectXException : Exception
    {
        public DirectXException() { }
        public DirectXException(string message) : base(message) { }
    }

    public struct Vector3
    {
        public float X, Y, Z;
        public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }
        public static Vector3 Empty { get { return new Vector3(); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }

        /// <summary>(v, 1) times m.</summary>
        public static Vector4 Transform(Vector3 v, Matrix m)
        {
            Vector4 r = new Vector4(v.X, v.Y, v.Z, 1);
            r.Transform(m);
            return r;
        }

        /// <summary>Moves this point from model space to the viewport's pixels.</summary>
        public void Project(Direct3D.Viewport viewport, Matrix projection, Matrix view, Matrix world)
        {
            Vector4 p = Transform(this, world * view * projection);
            X = viewport.X + (1 + p.X / p.W) * viewport.Width / 2;
            Y = viewport.Y + (1 - p.Y / p.W) * viewport.Height / 2;
            Z = viewport.MinZ + p.Z / p.W * (viewport.MaxZ - viewport.MinZ);
        }
    }

    public struct Vector4
    {
        public float X, Y, Z, W;
        public Vector4(float x, float y, float z, float w) { X = x; Y = y; Z = z; W = w; }

        /// <summary>This row vector times m.</summary>
        public void Transform(Matrix m)
        {
            float[] v = { X, Y, Z, W }, r = new float[4];
            for (int c = 0; c < 4; c++)
                for (int k = 0; k < 4; k++)
                    r[c] += v[k] * m[k, c];
            X = r[0]; Y = r[1]; Z = r[2]; W = r[3];
        }
    }

    /// <summary>Row-vector 4x4 matrix (a point times the matrix); the default value is all zero.</summary>
    public struct Matrix
    {
        private float[] m;

        private Matrix(params float[] values) { m = values; }
        public float this[int row, int col] { get { return m == null ? 0 : m[row * 4 + col]; } }

        public static Matrix Identity { get { return new Matrix(1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1); } }

        public static Matrix operator *(Matrix a, Matrix b)
        {
            float[] r = new float[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++)
                        r[i * 4 + j] += a[i, k] * b[k, j];
            return new Matrix(r);
        }

        public static Matrix Translation(float x, float y, float z) { return new Matrix(1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, x, y, z, 1); }

        public static Matrix RotationX(float a)
        {
            float c = (float)Math.Cos(a), s = (float)Math.Sin(a);
            return new Matrix(1, 0, 0, 0, 0, c, s, 0, 0, -s, c, 0, 0, 0, 0, 1);
        }

        public static Matrix RotationY(float a)
        {
            float c = (float)Math.Cos(a), s = (float)Math.Sin(a);
            return new Matrix(c, 0, -s, 0, 0, 1, 0, 0, s, 0, c, 0, 0, 0, 0, 1);
        }

        public static Matrix RotationZ(float a)
        {
            float c = (float)Math.Cos(a), s = (float)Math.Sin(a);
            return new Matrix(c, s, 0, 0, -s, c, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1);
        }

        /// <summary>Roll about Z, then pitch about X, then yaw about Y.</summary>
        public static Matrix RotationYawPitchRoll(float yaw, float pitch, float roll)
        {
            return RotationZ(roll) * RotationX(pitch) * RotationY(yaw);
        }

        /// <summary>Left-handed view: the eye at the origin looking down +Z, Y up.</summary>
        public static Matrix LookAtLH(Vector3 eye, Vector3 at, Vector3 up)
        {
            Vector3 z = Normalize(new Vector3(at.X - eye.X, at.Y - eye.Y, at.Z - eye.Z));
            Vector3 x = Normalize(Cross(up, z));
            Vector3 y = Cross(z, x);
            return new Matrix(x.X, y.X, z.X, 0, x.Y, y.Y, z.Y, 0, x.Z, y.Z, z.Z, 0,
                -Dot(x, eye), -Dot(y, eye), -Dot(z, eye), 1);
        }

        public static Matrix OrthoLH(float width, float height, float zNear, float zFar)
        {
            return new Matrix(2 / width, 0, 0, 0, 0, 2 / height, 0, 0, 0, 0, 1 / (zFar - zNear), 0,
                0, 0, zNear / (zNear - zFar), 1);
        }

        public static Matrix PerspectiveFovLH(float fieldOfViewY, float aspect, float zNear, float zFar)
        {
            float h = (float)(1 / Math.Tan(fieldOfViewY / 2)), q = zFar / (zFar - zNear);
            return new Matrix(h / aspect, 0, 0, 0, 0, h, 0, 0, 0, 0, q, 1, 0, 0, -q * zNear, 0);
        }

        private static float Dot(Vector3 a, Vector3 b) { return a.X * b.X + a.Y * b.Y + a.Z * b.Z; }
        private static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X); }
        private static Vector3 Normalize(Vector3 v)
        {
            float l = (float)Math.Sqrt(Dot(v, v));
            return l == 0 ? v : new Vector3(v.X / l, v.Y / l, v.Z / l);
        }
    }

    /// <summary>Writes into a locked buffer's elements, one array after the other.</summary>
    public class GraphicsStream
    {
        private readonly Array _Target;
        private int _nPosition;

        public GraphicsStream(Array target) { _Target = target; }

        public void Write(Array data)
        {
            Array.Copy(data, 0, _Target, _nPosition, data.Length);
            _nPosition += data.Length;
        }
    }
}
