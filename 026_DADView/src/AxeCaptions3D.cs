using System.Drawing;

using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using SolbeVo.DADContainer;

namespace DADView
{
    /// <summary>
    /// The scale captions of the 3-D field: evenly spaced dashes with their values along the time
    /// (X) edge at the back, the intensity (Y) edge at the right and the wavelength (Z) edge at the
    /// left, in model coordinates of a field sized fSizeX x fSizeY x fSizeZ.
    /// </summary>
    internal class AxeCaptions3D
    {
        private const float fDashLength = 3f;
        private Device m_Device;
        private float fSizeX, fSizeY, fSizeZ;
        private AxeCaption[] CaptionsX, CaptionsY, CaptionsZ;
        // the outer end of each dash, where its text stands; X captions first, then Y, then Z
        private Vector3[] TextPositions;
        private int nText;

        public AxeCaptions3D(Device device, Font font, int nCountX, int nCountY, int nCountZ, float fSizeX, float fSizeY, float fSizeZ)
        {
            m_Device = device;
            this.fSizeX = fSizeX;
            this.fSizeY = fSizeY;
            this.fSizeZ = fSizeZ;
            int nColor = Color.Black.ToArgb();
            TextPositions = new Vector3[nCountX + nCountY + nCountZ];
            CaptionsX = new AxeCaption[nCountX];
            for (int i = 0; i < nCountX; i++)
            {
                float x = Step(i, nCountX) * fSizeX;
                CaptionsX[i] = NewCaption(new Vector3(x, 0, fSizeZ), new Vector3(x, 0, fSizeZ + fDashLength), font, nColor);
            }
            CaptionsY = new AxeCaption[nCountY];
            for (int i = 0; i < nCountY; i++)
            {
                float y = Step(i, nCountY) * fSizeY;
                CaptionsY[i] = NewCaption(new Vector3(fSizeX, y, 0), new Vector3(fSizeX + fDashLength, y, 0), font, nColor);
            }
            CaptionsZ = new AxeCaption[nCountZ];
            for (int i = 0; i < nCountZ; i++)
            {
                float z = Step(i, nCountZ) * fSizeZ;
                CaptionsZ[i] = NewCaption(new Vector3(0, 0, z), new Vector3(-fDashLength, 0, z), font, nColor);
            }
        }

        /// <summary>
        /// X captions run from fXFrom at X = 0 to fXTo, Y captions from fYMin at the floor to fYMax.
        /// View3D hands the diode at the highest wavelength first, so Z captions run from the
        /// wavelength of nZDiodeTo at Z = 0 to that of nZDiodeFrom at the far edge.
        /// </summary>
        public void SetCaption(float fXFrom, float fXTo, float fYMin, float fYMax, DADFile dad, int nZDiodeFrom, int nZDiodeTo)
        {
            for (int i = 0; i < CaptionsX.Length; i++)
                CaptionsX[i].Text = (fXFrom + Step(i, CaptionsX.Length) * (fXTo - fXFrom)).ToString("N1");
            for (int i = 0; i < CaptionsY.Length; i++)
                CaptionsY[i].Text = (fYMin + Step(i, CaptionsY.Length) * (fYMax - fYMin)).ToString("N0");
            for (int i = 0; i < CaptionsZ.Length; i++)
            {
                int nDiode = (int)(nZDiodeTo + Step(i, CaptionsZ.Length) * (nZDiodeFrom - nZDiodeTo) + 0.5f);
                CaptionsZ[i].Text = PlotObj.GetWaveFromDiode(dad, nDiode).ToString("N0");
            }
        }

        /// <summary>
        /// Draws with the same placement as View3D.Draw: centred on the field, turned, then moved.
        /// Each text stands beyond the outer end of its dash.
        /// </summary>
        public void Draw(float tx, float ty, float tz, float fRotX, float fRotY)
        {
            Matrix field = Matrix.Translation(-fSizeX / 2, 0, -fSizeZ / 2) * Matrix.RotationX(fRotX) * Matrix.RotationY(fRotY) * Matrix.Translation(tx, ty, tz);
            m_Device.VertexFormat = CustomVertex.PositionColored.Format;
            int n = 0;
            foreach (AxeCaption[] captions in new AxeCaption[][] { CaptionsX, CaptionsY, CaptionsZ })
            {
                foreach (AxeCaption caption in captions)
                {
                    Vector3 at = TextPositions[n++];
                    m_Device.Transform.World = field;
                    caption.DrawDash();
                    m_Device.Transform.World = Matrix.Translation(at.X, at.Y, at.Z) * field;
                    caption.DrawText();
                }
            }
        }

        private AxeCaption NewCaption(Vector3 start, Vector3 end, Font font, int nColor)
        {
            TextPositions[nText++] = end;
            return new AxeCaption(m_Device, start, end, font, nColor);
        }

        private static float Step(int i, int nCount)
        {
            return nCount > 1 ? (float)i / (nCount - 1) : 0;
        }
    }
}
