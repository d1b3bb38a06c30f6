/*
 * Draws an axis caption: one red line segment and a 3D text mesh whose vertices are tinted with a
 * caller-given ARGB colour. The constructor fills a two-vertex buffer for the line. Setting Text
 * rebuilds the mesh, converts it to a coloured vertex format and writes the colour into each
 * vertex. DrawDash and DrawText then only bind and draw what is already on the device.
 */
using System.Drawing;

using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace DADView
{
    internal class AxeCaption
    {
        private Font m_Font = null;
        private Device m_Device = null;
        private Microsoft.DirectX.Direct3D.CustomVertex.PositionColored[] verts;
        private VertexBuffer vb = null;
        private Mesh text;
        private string sText;
        private int nVertCol;
        public AxeCaption(Device device, Vector3 StartLn, Vector3 EndLn, Font font, int nColor)
        {
            m_Device = device;
            m_Font = font;
            text = null;

            // Both ends use fixed red, so nColor affects only the text mesh, never the line.
            verts = new Microsoft.DirectX.Direct3D.CustomVertex.PositionColored[2];
            verts[0].Position = StartLn;
            verts[0].Color = Color.Red.ToArgb();
            verts[1].Position = EndLn;
            verts[1].Color = Color.Red.ToArgb();

            vb = new VertexBuffer( typeof(Microsoft.DirectX.Direct3D.CustomVertex.PositionColored), 2,
                    m_Device, Usage.WriteOnly,
                        Microsoft.DirectX.Direct3D.CustomVertex.PositionColored.Format, Pool.Default);
            // Offset 0 and size 0 lock the whole buffer, so both vertices are written.
            GraphicsStream stm = vb.Lock(0, 0, 0);
            stm.Write(verts);
            vb.Unlock();
            // Stored for the Text setter, which tints each new mesh with this value.
            nVertCol = nColor;
        }

        public string Text
        {
            get { return sText; }

            set
            {
                sText = value;
                // The previous mesh is released before it is replaced; setting Text repeatedly
                // does not keep old meshes alive.
                if (text != null)
                {
                    text.Dispose();
                }
                text = Microsoft.DirectX.Direct3D.Mesh.TextFromFont(m_Device, m_Font, value, 100, 0.5f);
                Mesh temp = text;
                // Cloning into the PositionColored format gives each vertex a colour field to
                // write. The uncloned mesh is no longer needed and is disposed.
                text = text.Clone(text.Options.Value, Microsoft.DirectX.Direct3D.CustomVertex.PositionColored.Format, m_Device);
                temp.Dispose();
                VertexBuffer vb = text.VertexBuffer;
                // Locks NumberVertices entries, so the loop below tints every vertex in the mesh.
                Microsoft.DirectX.Direct3D.CustomVertex.PositionColored[] data = ((Microsoft.DirectX.Direct3D.CustomVertex.PositionColored[])(vb.Lock(0, typeof(Microsoft.DirectX.Direct3D.CustomVertex.PositionColored),
                    0, text.NumberVertices)));
                for (int i = 0; i < data.Length; i++)
                {
                    data[i].Color = nVertCol;
                }
                text.VertexBuffer.Unlock();
            }
        }

        public void DrawDash()
        {
            m_Device.SetStreamSource(0,vb,0);
            // A LineList with a primitive count of 1 consumes exactly the two vertices written by
            // the constructor.
            m_Device.DrawPrimitives(PrimitiveType.LineList,0,1);
        }

        public void DrawText()
        {
            // Nothing is drawn until Text has been set at least once.
            if (text != null)
            {
                text.DrawSubset(0);
            }
        }
    }
}
