/*
 * Builds and draws a 3D surface of DAD intensity data over time (X axis) and wavelength (Z axis)
 * with Managed Direct3D. The constructor takes the data, builds a colour palette and sets the time
 * and wavelength ranges. Create3DData sets the field size and grid resolution, then CreateRes
 * builds a framing vertex buffer and splits the grid along X into nFieldCount sub-meshes, joined
 * by filler strips, with shared index arrays. UpdateHeightOnVerts samples the data for every grid
 * vertex, rebuilds all meshes and updates the captions. Draw renders the frame, the meshes and the
 * captions, so Create3DData with bCreateRes true must run first.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime;
using System.Windows.Forms;

using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;
using SolbeVo.DADContainer;

namespace DADView
{
	public class View3D
	{
		Device m_Device;
		DADFile m_BaseData;
		Control _Owner;

		//nSubFieldCount
		//eg: field of 20x10 grids could be created form 5 sub fields with 4x10 msh
		int nFieldCount = 20;

		/// <summary>
		/// Filled by DADViewPlot.CalculateWaveLength in the constructor; PickWaveFromWaveArray
		/// searches it to turn a wavelength into a diode column of m_DADData.
		/// </summary>
		float[] _WaveLegth;

		View3DCoord _Coord;

		//Falg indecating that X axe, wich holds timpe value is 
		//draw from right to left instead of left to right
		bool _bLeftZeroXScale=true;

		//Buffer conteingn Direct3D X Y Z coordinats of axe
		CustomVertex.PositionColored[] verticesCoord;
		/// <summary>
		/// Holds the 24 frame vertices on the device; CreateRes disposes the previous buffer before
		/// creating a new one.
		/// </summary>
		VertexBuffer vbCoord;

		//Buffer contegn Direct3D X Y Z coordinats of main data
		CustomVertex.PositionNormalColored[][] verticesData;

		//Buffer contegn Direct3D X Y Z coordinats of low ware length data
		CustomVertex.PositionNormalColored[][] verticesSpaceFill;

		//indecis over buffer cunteing refecanse to vertexis that should be combinde toghter
		// as one triangle
		short[] indeciesData, indeciesSpaceFiller;

		/// <summary>
		/// One mesh per sub-field along X; UpdateHeightOnVerts rebuilds every one of them.
		/// </summary>
		Mesh[]	dadTarrainFields;
		
		//reperesnts low wawe length area not contein any data
		Mesh[] SpaceFiller;

		//Real Size of field in screan coordinates
		Single	fFieldSizeX, fFieldSizeY, fFieldSizeZ;

		//diveided field adding mre informtion but adding time requed to render
		int	nFieldResulotionX, nFieldResulotionZ;

		//scale of graph
		Single	fScaleXMin, fScaleXMax, fScaleYMin, fScaleYMax, fScaleZMin, fScaleZMax;

		//nSubFieldCount
		int nSubFieldSizeX,nSubFieldSizeZ;

		/// <summary>
		/// Count of slices treated as loaded; grid columns past it are drawn flat and gray. Starts
		/// at m_nChromNo, so every slice counts as loaded.
		/// </summary>
		int nBlitToSlice;

		/// <summary>
		/// float.MinValue and float.MaxValue mean no limit, and the constructor then uses the first
		/// and last diode wavelengths instead.
		/// </summary>
		float _fWaveMinLimit=float.MinValue,_fWaveMaxLimit=float.MaxValue;

		ColorIntesityPalette ColorPalette;

		//sacle of color
		float fColorScaleMin, fColorScaleMax;
		/// <summary>
		/// Thickness of the red axis bars, in the same units as the field size.
		/// </summary>
		float fAxeWidth=0.5f  ;

		//Represent lebel of 3D data fied
		AxeCaptions3D AxeCaptions;
		/// <summary>
		/// Only Test changes this value.
		/// </summary>
		float rot=0f;

		public View3D(Device d, DADFile BaseData, Control Owner,float fWaveMinLimit,float fWaveMaxLimit)
		{
			_fWaveMinLimit=fWaveMinLimit;
			_fWaveMaxLimit=fWaveMaxLimit;
			m_Device = d;
			m_BaseData = BaseData;
			nBlitToSlice=BaseData.m_nChromNo;
			_Owner=Owner;
			ColorPalette=ColorIntesityPalette.CreateStandardPalette(BaseData.m_nIMin,BaseData.m_nIMax);
			_bLeftZeroXScale=true;
			fScaleXMin=0;
			// Full time span, for example 1000 slices with m_nSlirt 600 gives 1000*600/60000 = 10.
			fScaleXMax= BaseData.m_nChromNo * BaseData.m_nSlirt / 60000f;

			if(_fWaveMinLimit!=float.MinValue)
				fScaleZMin=_fWaveMinLimit;
			else
				fScaleZMin= (float)PlotObj.GetWaveFromDiode(m_BaseData,0);

			if(_fWaveMaxLimit!=float.MaxValue)
				fScaleZMax=_fWaveMaxLimit;
			else
				fScaleZMax=(float)PlotObj.GetWaveFromDiode(m_BaseData,m_BaseData.m_DADData.GetLength(1));

			DADViewPlot.CalculateWaveLength(BaseData,ref _WaveLegth);
		}
		public void Create3DData(Single fSizeX, Single fSizeY, Single fSizeZ, int nResX, int nResZ, bool bCreateRes)
		{
			fFieldSizeX = fSizeX;
			fFieldSizeY = fSizeY;
			fFieldSizeZ = fSizeZ;
			nFieldResulotionX = nResX;
			nFieldResulotionZ = nResZ;
			nSubFieldSizeX = nResX / nFieldCount;
			nSubFieldSizeZ = nResZ;
			// Resets X to the full time span and Y to the palette intensity range, which
			// overwrites values set through the scale properties. Z keeps its current range.
			SetRange(0, (m_BaseData.m_nSlirt * m_BaseData.m_nChromNo) / 60000f, m_BaseData.m_nIMin, m_BaseData.m_nIMax, fScaleZMin, fScaleZMax);
			if (bCreateRes)
			{
				// Created before CreateRes because UpdateHeightOnVerts, which CreateRes calls,
				// passes captions to it.
				AxeCaptions = new AxeCaptions3D(m_Device, new Font("Arial", 12), 10, 5, 5, fFieldSizeX, fFieldSizeY, fFieldSizeZ);
				CreateRes();
			}
		}

        public void Test()
        {
			rot+=0.01f;
        }

		public void CreateRes()
		{
			// 24 vertices form 8 triangles of a triangle list. The two gray triangles fill the
			// floor rectangle at Y 0. Red pairs then form a vertical bar at the far X corner, a
			// bar along X at Z fFieldSizeZ and a bar along Z at X 0.
			verticesCoord = new CustomVertex.PositionColored[24];
			// First X Y axe indecating frame frame
			verticesCoord[0].X = 0;	verticesCoord[0].Y = 0;		verticesCoord[0].Z = 0;	verticesCoord[0].Color = Color.Gray.ToArgb();
			verticesCoord[1].X = 0;	verticesCoord[1].Y = 0;		verticesCoord[1].Z = fFieldSizeZ;	verticesCoord[1].Color = (int)Color.Gray.ToArgb();
			verticesCoord[2].X = fFieldSizeX;	verticesCoord[2].Y = 0;		verticesCoord[2].Z = fFieldSizeZ;	verticesCoord[2].Color = (int)Color.Gray.ToArgb();
			verticesCoord[3].X = 0;	verticesCoord[3].Y = 0;		verticesCoord[3].Z = 0;	verticesCoord[3].Color = (int)Color.Gray.ToArgb();
			verticesCoord[4].X = fFieldSizeX;	verticesCoord[4].Y = 0;		verticesCoord[4].Z = 0;	verticesCoord[4].Color = (int)Color.Gray.ToArgb();
			verticesCoord[5].X = fFieldSizeX;	verticesCoord[5].Y = 0;		verticesCoord[5].Z = fFieldSizeZ;	verticesCoord[5].Color = (int)Color.Gray.ToArgb();

			// Second X Y
			verticesCoord[6].X = fFieldSizeX;	verticesCoord[6].Y = 0;		verticesCoord[6].Z = 0;	verticesCoord[6].Color = Color.Red.ToArgb();
			verticesCoord[7].X = fFieldSizeX;	verticesCoord[7].Y = fFieldSizeY;		verticesCoord[7].Z = 0;	verticesCoord[7].Color = (int)Color.Red.ToArgb();
			verticesCoord[8].X = fFieldSizeX - fAxeWidth;	verticesCoord[8].Y = fFieldSizeY;		verticesCoord[8].Z = 0;	verticesCoord[8].Color = (int)Color.Red.ToArgb();
			verticesCoord[9].X = fFieldSizeX;	verticesCoord[9].Y = 0;		verticesCoord[9].Z = 0;	verticesCoord[9].Color = (int)Color.Red.ToArgb();
			verticesCoord[10].X = fFieldSizeX - fAxeWidth;	verticesCoord[10].Y = 0;		verticesCoord[10].Z = 0;	verticesCoord[10].Color = (int)Color.Red.ToArgb();
			verticesCoord[11].X = fFieldSizeX - fAxeWidth;	verticesCoord[11].Y = fFieldSizeY;		verticesCoord[11].Z = 0;	verticesCoord[11].Color = (int)Color.Red.ToArgb();

			verticesCoord[12].X = 0;	verticesCoord[12].Y = 0;		verticesCoord[12].Z = fFieldSizeZ;	verticesCoord[12].Color = Color.Red.ToArgb();
			verticesCoord[13].X = fFieldSizeX;	verticesCoord[13].Y = 0;		verticesCoord[13].Z = fFieldSizeZ;	verticesCoord[13].Color = (int)Color.Red.ToArgb();
			verticesCoord[14].X = fFieldSizeX;	verticesCoord[14].Y = fAxeWidth;		verticesCoord[14].Z = fFieldSizeZ;	verticesCoord[14].Color = (int)Color.Red.ToArgb();
			verticesCoord[15].X = 0;	verticesCoord[15].Y = 0;		verticesCoord[15].Z = fFieldSizeZ;	verticesCoord[15].Color = (int)Color.Red.ToArgb();
			verticesCoord[16].X = 0;	verticesCoord[16].Y = fAxeWidth;		verticesCoord[16].Z = fFieldSizeZ;	verticesCoord[16].Color = (int)Color.Red.ToArgb();
			verticesCoord[17].X = fFieldSizeX;	verticesCoord[17].Y = fAxeWidth;		verticesCoord[17].Z = fFieldSizeZ;	verticesCoord[17].Color = (int)Color.Red.ToArgb();

			verticesCoord[18].X = 0;	verticesCoord[18].Y = 0;		verticesCoord[18].Z = 0;	verticesCoord[18].Color = Color.Red.ToArgb();
			verticesCoord[19].X = 0;	verticesCoord[19].Y = 0;		verticesCoord[19].Z = fFieldSizeZ;	verticesCoord[19].Color = (int)Color.Red.ToArgb();
			verticesCoord[20].X = 0;	verticesCoord[20].Y = fAxeWidth;		verticesCoord[20].Z = fFieldSizeZ;	verticesCoord[20].Color = (int)Color.Red.ToArgb();
			verticesCoord[21].X = 0;	verticesCoord[21].Y = 0;		verticesCoord[21].Z = 0;	verticesCoord[21].Color = (int)Color.Red.ToArgb();
			verticesCoord[22].X = 0;	verticesCoord[22].Y = fAxeWidth;		verticesCoord[22].Z = 0;	verticesCoord[22].Color = (int)Color.Red.ToArgb();
			verticesCoord[23].X = 0;	verticesCoord[23].Y = fAxeWidth;		verticesCoord[23].Z = fFieldSizeZ;	verticesCoord[23].Color = (int)Color.Red.ToArgb();

			if (vbCoord != null)
				vbCoord.Dispose();
			vbCoord = new VertexBuffer(typeof(CustomVertex.PositionColored), verticesCoord.Length, m_Device, Usage.WriteOnly, VertexFormats.Transformed | VertexFormats.Diffuse, Pool.Default);
			// Lock(0,0,0) locks the whole buffer; the array is copied in and Unlock returns it to
			// the device.
			GraphicsStream stm = vbCoord.Lock(0, 0, 0);
			stm.Write(verticesCoord);
			vbCoord.Unlock();

			// Adjacent sub-meshes share no edge column, so one filler strip per neighbouring pair
			// (nFieldCount-1 strips) closes the gap between them.
			verticesData = new CustomVertex.PositionNormalColored[nFieldCount][];
			verticesSpaceFill = new CustomVertex.PositionNormalColored[nFieldCount-1][];
			dadTarrainFields = new Mesh[nFieldCount];
			SpaceFiller=new Mesh[nFieldCount-1];
			for (int j = 0; j < nFieldCount; j++)
			{
				// Each sub-mesh array is row-major with X varying fastest, so a vertex sits at
				// localX + k*nSubFieldSizeX.
				verticesData[j] = new CustomVertex.PositionNormalColored[nSubFieldSizeX * nSubFieldSizeZ];
			}
			for (int j = 0; j < nFieldCount-1; j++)
			{
				verticesSpaceFill[j] = new CustomVertex.PositionNormalColored[2*nSubFieldSizeZ];
			}
			for (int j = 0; j < nFieldCount; j++)
			{
				for (int i = j * nSubFieldSizeX; i < j * nSubFieldSizeX + nSubFieldSizeX; i++)
				{
					for (int k = 0; k < nSubFieldSizeZ; k++)
					{
						// Uses the global column i, so the sub-meshes sit side by side. The
						// *nFieldCount/nFieldCount factor cancels. With fFieldSizeX 100, nResX 200
						// and i 50, X is 25.
						verticesData[j][i - j * nSubFieldSizeX + k * nSubFieldSizeX].X = (Single)(i * fFieldSizeX) / (Single)(nFieldResulotionX) * nFieldCount / nFieldCount;
						verticesData[j][i - j * nSubFieldSizeX + k * nSubFieldSizeX].Z = (Single)(k * fFieldSizeZ) / (Single)(nFieldResulotionZ) * nFieldCount / nFieldCount;
						verticesData[j][i - j * nSubFieldSizeX + k * nSubFieldSizeX].Y = 0;
						verticesData[j][i - j * nSubFieldSizeX + k * nSubFieldSizeX].Color = Color.Aqua.ToArgb();
					}
				}
			}
			// A strip holds two vertices per Z row: the even slot is the last column of field j
			// and the odd slot is the first column of field j+1. The k loop runs to
			// nFieldResulotionZ, which equals nSubFieldSizeZ.
			for (int j = 0; j < nFieldCount-1; j++)
			{
				for (int k = 0; k < nFieldResulotionZ; k++)
				{
					int nSliceID=k/nSubFieldSizeZ;
					verticesSpaceFill[j][(k) * 2] = verticesData[j][((nSubFieldSizeX-1) % nSubFieldSizeX )+ (k % nSubFieldSizeZ) * nSubFieldSizeX];
					verticesSpaceFill[j][1 + k * 2] = verticesData[j+1][((0) % nSubFieldSizeX) + (k % nSubFieldSizeZ) * nSubFieldSizeX];
				}
			}

			// Six indices give two triangles per grid cell. With 10 by 50 vertices that is 9*49*6
			// = 2646 entries. Short indices limit a sub-mesh to 32767 addressable vertices.
			indeciesData = new short[(nSubFieldSizeX - 1) * (nSubFieldSizeZ - 1) * 6];
			for (int i = 0; i < nSubFieldSizeX - 1; i++)
				for (int k = 0; k < nSubFieldSizeZ - 1; k++)
				{
					// For cell (i,k) in a 10-wide sub-mesh at i 0, k 0, the triangles are 11,1,0
					// and 11,0,10.
					indeciesData[(i + k * (nSubFieldSizeX-1)) * 6 + 0] = (short)((i + 1) + (k + 1) * nSubFieldSizeX);
					indeciesData[(i + k * (nSubFieldSizeX-1)) * 6 + 1] = (short)((i + 1) + (k + 0) * nSubFieldSizeX);
					indeciesData[(i + k * (nSubFieldSizeX-1)) * 6 + 2] = (short)((i + 0) + (k + 0) * nSubFieldSizeX);

					indeciesData[(i + k * (nSubFieldSizeX-1)) * 6 + 3] = (short)((i + 1) + (k + 1) * nSubFieldSizeX);
					indeciesData[(i + k * (nSubFieldSizeX-1)) * 6 + 4] = (short)((i + 0) + (k + 0) * nSubFieldSizeX);
					indeciesData[(i + k * (nSubFieldSizeX-1)) * 6 + 5] = (short)((i + 0) + (k + 1) * nSubFieldSizeX);
				}
			// Uses the same cell pattern on a grid two vertices wide, so the i loop runs once and
			// the row stride is 2. Its size uses nFieldResulotionZ, which equals nSubFieldSizeZ.
			indeciesSpaceFiller = new short[(nFieldResulotionZ - 1) * 6];
			for (int i = 0; i < 1; i++)
				for (int k = 0; k < nSubFieldSizeZ - 1; k++)
				{
					indeciesSpaceFiller[(i + k) * 6 + 0] = (short)((i + 1) + (k + 1) * 2);
					indeciesSpaceFiller[(i + k) * 6 + 1] = (short)((i + 1) + (k + 0) * 2);
					indeciesSpaceFiller[(i + k) * 6 + 2] = (short)((i + 0) + (k + 0) * 2);

					indeciesSpaceFiller[(i + k) * 6 + 3] = (short)((i + 1) + (k + 1) * 2);
					indeciesSpaceFiller[(i + k) * 6 + 4] = (short)((i + 0) + (k + 0) * 2);
					indeciesSpaceFiller[(i + k) * 6 + 5] = (short)((i + 0) + (k + 1) * 2);
				}

			// Runs only after the positions and both index arrays exist, because it fills heights
			// and colours and then builds the meshes from them.
			UpdateHeightOnVerts();


			//Regenerate cleanit of old pointer
			System.GC.Collect();
		}

		public void Draw(float tx, float ty, float tz, float fRotX, float fRotY)
		{
			m_Device.RenderState.Lighting = false;
			// Moves the field centre to the origin in X and Z, rotates about X and then Y, and
			// finally translates by tx, ty, tz.
			m_Device.Transform.World = Matrix.Translation(-fFieldSizeX/2, 0, -fFieldSizeZ/2)*Matrix.RotationX(fRotX) * Matrix.RotationY(fRotY) * Matrix.Translation(tx , ty ,  tz);

			m_Device.VertexFormat = CustomVertex.PositionColored.Format;
			m_Device.SetStreamSource(0, vbCoord, 0);
			// Lighting is off for the frame because its vertices carry no normals; 24/3 gives 8
			// triangles.
			m_Device.DrawPrimitives(PrimitiveType.TriangleList, 0, verticesCoord.Length / 3);
			// The meshes draw with lighting on, which uses the normals computed in
			// UpdateHeightOnVerts.
			m_Device.RenderState.Lighting = true;

			for (int i = 0; i < nFieldCount; i++)
			{
				dadTarrainFields[i].DrawSubset(0);
			}
			for (int i = 0; i < nFieldCount-1; i++)
			{
				SpaceFiller[i].DrawSubset(0);
			}
			m_Device.RenderState.Lighting = false;
			AxeCaptions.Draw(tx,ty,tz,fRotX,fRotY);
		}

		public static float GetDegToRad(float deg)
		{
			// Multiplies degrees by 2π/360, so 90 gives π/2.
			return (float)(2 * Math.PI) * deg / 360.0f;
		}

		public void SetRange(float fMinX, float fMaxX, float fMinY, float fMaxY, float fMinZ, float fMaxZ)
		{
			fScaleXMin = fMinX;
			fScaleXMax = fMaxX;
			fScaleYMin = fMinY;
			fScaleYMax = fMaxY;
			fScaleZMin = fMinZ;
			fScaleZMax = fMaxZ;
		}

        /// <summary>
        /// Maps intensity linearly to (I - YMin)*fFieldSizeY/(YMax - YMin) and clamps the result to
        /// the 0..fFieldSizeY range. With YMin 0, YMax 1000 and size 50, 400 gives 20, -5 gives 0
        /// and 2000 gives 50.
        /// </summary>
        private float GetYOnIntensity(float fIntesity)
        {
            float res = fIntesity * fFieldSizeY /(fScaleYMax-fScaleYMin);
            res = res -fScaleYMin*fFieldSizeY /(fScaleYMax-fScaleYMin);
            if (res <= fFieldSizeY&&res > 0.0f)
                return res;
            if (res <= 0.0f)
                return 0.0f;
            return fFieldSizeY;
        }
		/// <summary>
		/// Gives slice*m_nSlirt/60000, so slice 100 with m_nSlirt 600 gives 1.0.
		/// </summary>
		private float GetTimeFromSlice(int nSlice)
		{
			return nSlice*m_BaseData.m_nSlirt/60000f;
		}
		/// <summary>
		/// The inverse of GetTimeFromSlice, truncated toward zero, so time 1.0 with m_nSlirt 600
		/// gives slice 100.
		/// </summary>
		private int  GetSliceFromTime(float fTime)
		{
			return (int)((fTime*60000)/m_BaseData.m_nSlirt);
		}

        private int WaveFromWaveLength(float fWave)
        {
            return DADViewPlot.PickWaveFromWaveArray(_WaveLegth, fWave);
        }

		private float GetYFromRes(int nResPointX, int nResPointZ)
		{

			return GetYOnIntensity(GetHeightFromData(nResPointX, nResPointZ));
		}
		/// <summary>
		/// Evaluates a fourth-degree polynomial in n with coefficients dP0..dP4.
		/// </summary>
		public static double GetLamdaFromDPoint(double dP0, double dP1, double dP2,
		    double dP3, double dP4, int n)
		{
		    return dP0+dP1*n+dP2*n*n+dP3*n*n*n+dP4*n*n*n*n;
		}
		/// <summary>
		/// Maps a grid point linearly into the time and wavelength ranges. It then looks up the
		/// matching slice and diode, clamped at 0 from below, and returns 0 when either lies past
		/// the end of m_DADData. With X range 0..10, nResX 200 and column 50, the time is 2.5, or
		/// 7.5 once mirrored.
		/// </summary>
		private float GetHeightFromData(int nResPointX, int nResPointZ)
		{
			//Convert nResPointX,nResPointZ to data res vel
			float time = nResPointX * (fScaleXMax-fScaleXMin) / nFieldResulotionX + fScaleXMin;
            float lenght = nResPointZ * (fScaleZMax - fScaleZMin) / nFieldResulotionZ + fScaleZMin;

			if(_bLeftZeroXScale)
				time= fScaleXMax-time+fScaleXMin;

			int nWave=Math.Max(0,WaveFromWaveLength(lenght));
			int nSlice=Math.Max(0,GetSliceFromTime(time));
			if(	nSlice<m_BaseData.m_DADData.GetLength(0)&&
				nWave<m_BaseData.m_DADData.GetLength(1))
				return  m_BaseData.m_DADData[nSlice, nWave];
			else
				return 0;
		}


		/// <summary>
		/// Recomputes the height and colour of every grid vertex, copies the filler vertices again
		/// and rebuilds all meshes and captions. Scale, palette and BltToSlice changes only show
		/// after this runs.
		/// </summary>
		public void UpdateHeightOnVerts()
		{

			// Converts the count of loaded slices into grid columns. Example: nResX 200,
			// m_nChromNo 1000, nBlitToSlice 250 gives column 50. With the mirrored time axis the
			// value is mirrored as nFieldResulotionX minus it, so the test below uses i >= instead of i
			// <.
			int nLastBlittedSlice=(nFieldResulotionX*nBlitToSlice)/m_BaseData.m_nChromNo;
			// Colour for columns whose slices are not yet loaded.
			int nInvalidDataCol=Color.Gray.ToArgb();
			if(_bLeftZeroXScale)
				nLastBlittedSlice=nFieldResulotionX - nLastBlittedSlice;

			for (int i = 0; i < nFieldResulotionX; i++)
			{
				for (int k = 0; k < nFieldResulotionZ; k++)
				{
					// Splits the global column into a sub-mesh number and a local column, so i 25
					// with 10-column sub-meshes gives field 2 and column 5.
					int nDataField=(int)((float)i/nSubFieldSizeX);
					if( (i<nLastBlittedSlice&&_bLeftZeroXScale==false)||
						(i>=nLastBlittedSlice&&_bLeftZeroXScale==true)
						)
					{
						verticesData[nDataField][(i % nSubFieldSizeX) + (k % nSubFieldSizeZ) * nSubFieldSizeX].Y = GetYFromRes(i, k);
						// The colour comes from the raw intensity through the palette, not from
						// the clamped height.
						verticesData[nDataField][(i % nSubFieldSizeX) + (k % nSubFieldSizeZ) * nSubFieldSizeX].Color = GetColorOnIntesity(GetHeightFromData(i, k));
					}
					else
					{
						verticesData[nDataField][(i % nSubFieldSizeX) + (k % nSubFieldSizeZ) * nSubFieldSizeX].Y =0;
						verticesData[nDataField][(i % nSubFieldSizeX) + (k % nSubFieldSizeZ) * nSubFieldSizeX].Color =nInvalidDataCol;
					}
				}
			}
			// The strip vertices are struct copies, so they must be copied again after the heights
			// change or the strips would keep their old heights.
			for (int j = 0; j < nFieldCount-1; j++)
			{
				for (int k = 0; k < nFieldResulotionZ; k++)
				{
					int nSliceID=k/nSubFieldSizeZ;
					verticesSpaceFill[j][(k) * 2] = verticesData[j][((nSubFieldSizeX-1) % nSubFieldSizeX )+ (k % nSubFieldSizeZ) * nSubFieldSizeX];
					verticesSpaceFill[j][1 + k * 2] = verticesData[j+1][((0) % nSubFieldSizeX) + (k % nSubFieldSizeZ) * nSubFieldSizeX];
				}
			}

			for(int i=0;i<nFieldCount;i++)
			{
				// The old mesh is disposed before it is replaced, to release its device resources.
				if(dadTarrainFields[i]!=null)
					dadTarrainFields[i].Dispose();
				dadTarrainFields[i]=new Mesh(verticesData[i].Length * 6, verticesData[i].Length, MeshFlags.Managed, CustomVertex.PositionNormalColored.Format, m_Device);
				
				dadTarrainFields[i].SetVertexBufferData(verticesData[i], 0);
				dadTarrainFields[i].SetIndexBufferData(indeciesData, 0);
				// Normals are computed after both buffers are filled so that lit drawing shades by
				// slope.
				dadTarrainFields[i].ComputeNormals();
			}
			for (int i = 0; i < nFieldCount-1; i++)
			{
				if(SpaceFiller[i]!=null)
					SpaceFiller[i].Dispose();
				SpaceFiller[i]=new Mesh(verticesSpaceFill[i].Length * 6, verticesSpaceFill[i].Length, MeshFlags.Managed, CustomVertex.PositionNormalColored.Format, m_Device);
				SpaceFiller[i].SetVertexBufferData(verticesSpaceFill[i], 0);
				SpaceFiller[i].SetIndexBufferData(indeciesSpaceFiller, 0);
				SpaceFiller[i].ComputeNormals();
			}

			// When the time axis is mirrored, the X captions get the maximum first. The Z captions
			// receive the diode indices of the maximum and minimum wavelengths.
			if(_bLeftZeroXScale)
				AxeCaptions.SetCaption(fScaleXMax, fScaleXMin, fScaleYMin, fScaleYMax, m_BaseData,DADViewPlot.PickWaveFromWaveArray(_WaveLegth,fScaleZMax),DADViewPlot.PickWaveFromWaveArray(_WaveLegth,fScaleZMin));
			else
				AxeCaptions.SetCaption(fScaleXMin, fScaleXMax, fScaleYMin, fScaleYMax, m_BaseData,DADViewPlot.PickWaveFromWaveArray(_WaveLegth,fScaleZMax),DADViewPlot.PickWaveFromWaveArray(_WaveLegth,fScaleZMin));

			//Regenerate cleanit of old pointer
			System.GC.Collect();
		}

		private int GetColorOnIntesity(float fInt)
		{
			// Looks up the palette colour and returns it as a packed ARGB integer.
			return ColorPalette.GetColorOnIntesity(fInt).ToArgb();
		}

		public void DeviceReset()
		{
			// Creates only a new caption object; the frame buffer and the meshes are left as they
			// are.
			AxeCaptions = new AxeCaptions3D(m_Device, new Font("Arial", 12), 10, 5, 5, fFieldSizeX, fFieldSizeY, fFieldSizeZ);
		}

		#region Properties

		/// <summary>
		/// Setting a scale does not redraw anything until UpdateHeightOnVerts runs, and
		/// Create3DData replaces the X and Y scales.
		/// </summary>
		public float XScaleMin { get { return fScaleXMin; }	set	{ fScaleXMin = value; }	}
		public float XScaleMax { get { return fScaleXMax; }	set	{ fScaleXMax = value; }	}
		public float YScaleMin { get { return fScaleYMin; }	set	{ fScaleYMin = value; }	}
		public float YScaleMax { get { return fScaleYMax; }	set	{ fScaleYMax = value; }	}
		public float ZScaleMin { get { return fScaleZMin; }	set	{ fScaleZMin = value; }}
		public float ZScaleMax { get { return fScaleZMax; }	set	{ fScaleZMax = value; }}
		/// <summary>
		/// Within this class these two values are only read and written through these properties.
		/// </summary>
		public float ColorScaleMin { get { return fColorScaleMin; }	set { fColorScaleMin = value; }}
		public float ColorScaleMax { get { return fColorScaleMax; }	set { fColorScaleMax = value; }}
		/// <summary>
		/// Takes effect on the next UpdateHeightOnVerts call.
		/// </summary>
		public int BltToSlice{get{return nBlitToSlice;}set{nBlitToSlice=value;}}
		public ColorIntesityPalette IntesityColorPalette
		{
			get
			{
				return ColorPalette;
			}
			// Unlike the other setters, this one rebuilds the vertices and meshes at once so the
			// new colours show.
			set
			{
				ColorPalette = value;
				UpdateHeightOnVerts();
			}
		}
		#endregion
	}
}
