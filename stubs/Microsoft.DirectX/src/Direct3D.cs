// Stand-in for Managed Direct3D and Direct3DX (namespace Microsoft.DirectX.Direct3D): the device,
// buffers, mesh, texture and sprite members that DADView calls, written from its calls. Not the real
// library: the device accepts every call and draws nothing; buffers and meshes keep the data written
// into them.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.DirectX.Direct3D
{
    public enum DeviceType { Hardware, Reference, Software }
    [Flags] public enum CreateFlags { SoftwareVertexProcessing = 0x20, HardwareVertexProcessing = 0x40 }
    public enum SwapEffect { Discard = 1, Flip, Copy }
    public enum DepthFormat { Unknown = 0, D16 = 80 }
    public enum MultiSampleType { None = 0, TwoSamples = 2, FourSamples = 4, SixSamples = 6, EightSamples = 8 }
    [Flags] public enum ClearFlags { Target = 1, ZBuffer = 2 }
    public enum Cull { None = 1, Clockwise, CounterClockwise }
    public enum ShadeMode { Flat = 1, Gouraud }
    public enum LightType { Point = 1, Spot, Directional }
    [Flags] public enum Usage { None = 0, WriteOnly = 8, Dynamic = 0x200 }
    public enum Pool { Default = 0, Managed, SystemMemory }
    [Flags] public enum VertexFormats { None = 0, Position = 2, Transformed = 4, Normal = 0x10, Diffuse = 0x40 }
    public enum PrimitiveType { PointList = 1, LineList, LineStrip, TriangleList, TriangleStrip, TriangleFan }
    [Flags] public enum MeshFlags { Managed = 0x220 }
    [Flags] public enum LockFlags { None = 0, ReadOnly = 0x10, Discard = 0x2000 }
    [Flags] public enum SpriteFlags { None = 0, AlphaBlend = 0x10, SortTexture = 0x100 }

    public class PresentParameters
    {
        public bool Windowed;
        public SwapEffect SwapEffect;
        public DepthFormat AutoDepthStencilFormat;
        public bool EnableAutoDepthStencil;
        public MultiSampleType MultiSample;
    }

    public struct Viewport
    {
        public int X, Y, Width, Height;
        public float MinZ, MaxZ;
    }

    public class Transforms
    {
        public Matrix World = Matrix.Identity, View = Matrix.Identity, Projection = Matrix.Identity;
    }

    public class RenderStates
    {
        public Cull CullMode;
        public ShadeMode ShadeMode;
        public bool AlphaBlendEnable;
        public bool Lighting;
    }

    public class Light
    {
        public LightType Type;
        public Color Diffuse;
        public Vector3 Direction;
        public bool Enabled;
    }

    public class Lights
    {
        private readonly Light[] _Lights = { new Light(), new Light(), new Light(), new Light(), new Light(), new Light(), new Light(), new Light() };
        public Light this[int index] { get { return _Lights[index]; } }
    }

    /// <summary>A device on the given window; it keeps the states set on it and draws nothing.</summary>
    public class Device : IDisposable
    {
        private readonly Control _RenderWindow;
        private Viewport? _Viewport;

        public event EventHandler DeviceReset;

        public Device(int adapter, DeviceType deviceType, Control renderWindow, CreateFlags behaviorFlags, params PresentParameters[] presentationParameters)
        {
            _RenderWindow = renderWindow;
            Transform = new Transforms();
            RenderState = new RenderStates();
            Lights = new Lights();
        }

        public Transforms Transform { get; private set; }
        public RenderStates RenderState { get; private set; }
        public Lights Lights { get; private set; }
        public VertexFormats VertexFormat { get; set; }
        public IndexBuffer Indices { get; set; }

        /// <summary>The whole client area of the render window unless set.</summary>
        public Viewport Viewport
        {
            get { return _Viewport ?? new Viewport { Width = _RenderWindow.ClientSize.Width, Height = _RenderWindow.ClientSize.Height, MaxZ = 1 }; }
            set { _Viewport = value; }
        }

        public void Clear(ClearFlags flags, Color color, float zdepth, int stencil) { }
        public void BeginScene() { }
        public void EndScene() { }
        public void Present() { }
        public void SetStreamSource(int streamNumber, VertexBuffer streamData, int offsetInBytes) { }
        public void DrawPrimitives(PrimitiveType primitiveType, int startVertex, int primitiveCount) { }
        public void DrawIndexedPrimitives(PrimitiveType primitiveType, int baseVertex, int minVertexIndex, int numVertices, int startIndex, int primCount) { }
        public void Dispose() { }
    }

    public static class CustomVertex
    {
        public struct PositionColored
        {
            public float X, Y, Z;
            public int Color;
            public static readonly VertexFormats Format = VertexFormats.Position | VertexFormats.Diffuse;
            public Vector3 Position
            {
                get { return new Vector3(X, Y, Z); }
                set { X = value.X; Y = value.Y; Z = value.Z; }
            }
        }

        public struct PositionNormalColored
        {
            public float X, Y, Z, Nx, Ny, Nz;
            public int Color;
            public static readonly VertexFormats Format = VertexFormats.Position | VertexFormats.Normal | VertexFormats.Diffuse;
        }
    }

    /// <summary>Keeps its elements in an array of the vertex type.</summary>
    public class VertexBuffer : IDisposable
    {
        internal Array Data;

        internal VertexBuffer() { }

        public VertexBuffer(Type typeVertexType, int numVerts, Device device, Usage usage, VertexFormats vertexFormat, Pool pool)
        {
            Data = Array.CreateInstance(typeVertexType, numVerts);
        }

        public GraphicsStream Lock(int offsetToLock, int sizeToLock, LockFlags flags) { return new GraphicsStream(Data); }

        /// <summary>The elements themselves, as an array of the given type and length.</summary>
        public Array Lock(int offsetToLock, Type typeLock, LockFlags flags, params int[] ranks)
        {
            if (Data == null || Data.GetType().GetElementType() != typeLock || Data.Length != ranks[0])
                Data = Array.CreateInstance(typeLock, ranks[0]);
            return Data;
        }

        public void Unlock() { }
        public void Dispose() { }
    }

    public class IndexBuffer : IDisposable
    {
        internal Array Data;

        public IndexBuffer(Type typeIndexType, int numberIndices, Device device, Usage usage, Pool pool)
        {
            Data = Array.CreateInstance(typeIndexType, numberIndices);
        }

        public GraphicsStream Lock(int offsetToLock, int sizeToLock, LockFlags flags) { return new GraphicsStream(Data); }
        public void Unlock() { }
        public void Dispose() { }
    }

    public class MeshOptions
    {
        public MeshFlags Value;
    }

    /// <summary>A mesh keeps the vertex data set into it; drawing it draws nothing.</summary>
    public class Mesh : IDisposable
    {
        private readonly int _nFaces;

        public Mesh(int numFaces, int numVertices, MeshFlags options, VertexFormats vertexFormat, Device device)
        {
            _nFaces = numFaces;
            NumberVertices = numVertices;
            Options = new MeshOptions { Value = options };
            VertexBuffer = new VertexBuffer();
        }

        public int NumberVertices { get; private set; }
        public MeshOptions Options { get; private set; }
        public VertexBuffer VertexBuffer { get; private set; }

        /// <summary>Font outlines are not tessellated here: the text mesh has no vertices.</summary>
        public static Mesh TextFromFont(Device device, Font font, string text, float deviation, float extrusion)
        {
            return new Mesh(0, 0, MeshFlags.Managed, VertexFormats.Position | VertexFormats.Normal, device);
        }

        public Mesh Clone(MeshFlags options, VertexFormats vertexFormat, Device device)
        {
            return new Mesh(_nFaces, NumberVertices, options, vertexFormat, device);
        }

        public void SetVertexBufferData(object data, LockFlags flags) { VertexBuffer.Data = (Array)((Array)data).Clone(); }
        public void SetIndexBufferData(object data, LockFlags flags) { }
        public void ComputeNormals() { }
        public void DrawSubset(int attributeID) { }
        public void Dispose() { }
    }

    public class Texture : IDisposable
    {
        public Texture(Device device, Bitmap image, Usage usage, Pool pool) { }
        public void Dispose() { }
    }

    public class Sprite : IDisposable
    {
        public Sprite(Device device) { Transform = Matrix.Identity; }
        public Matrix Transform { get; set; }
        public void Begin(SpriteFlags flags) { }
        public void Draw(Texture srcTexture, Rectangle srcRectangle, Vector3 center, Vector3 position, int color) { }
        public void Draw2D(Texture srcTexture, Point rotationCenter, float rotationAngle, Point position, Color color) { }
        public void End() { }
        public void Dispose() { }
    }
}
