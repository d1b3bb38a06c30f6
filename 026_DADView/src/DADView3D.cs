using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using SolbeVo.DADContainer;
using Microsoft.Win32;

namespace DADView
{
	/// <summary>
	/// Summary description for DADView3D.
	/// </summary>
	public class DADView3D : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private Microsoft.DirectX.Direct3D.Device device;
		DADFile _DADData;
		View3D DAD3DView;
		bool _bWorkable;
		

		#region Constants
		/// <summary>
		/// This is the vertical field of view for the Explorer perspective only. Both projections
		/// share the near and far clip planes.
		/// </summary>
		private static float viewAngle = 0.7853982f; // = PI / 4
		private static float nearClip = 1f;
		private static float farClip = 2000f;
		#endregion
		#region Declarations
		public enum ProjectionMode
		{
			Static=0,
			Explorer=1
		}
		private ProjectionMode _ProjectionMode;
		private float _fLightRotation;
		private bool _bRenderButtonDown;

		//parameters for static camera
		private float fCameraLockAtX=0.0F;
		private float fCameraLockAtY=0.0F;
		private float fCameraLockAtZ=0.0F;

		private float _fDisplayedXMin;
		private float _fDisplayedXMax;
		private float _fDisplayedZMin;
		private float _fDisplayedZMax;

		#endregion

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region windowsdesignercode
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// DADView3D
			// 
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.Name = "DADView3D";
			this.Size = new System.Drawing.Size(581, 433);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
			this.Resize += new System.EventHandler(this.OnResizre);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// These are the Explorer start values, and SwitchMode resets to the same ones.
		/// </summary>
		private Vector3 avatarPosition = new Vector3( 9.3f, 91.6f, 191.7f );
		//globals to manipulate the avatar
		private float _fAvataterVX = 3.2F;
		private float _fAvataterVY = 0.38F;


		// Create a default camera vector that the pith and yaw will be
		// performed upon to get the orientation of the vector.
		private Vector3 cameraReference = new Vector3( 0.0f, 0.0f, 1.0f );
		private float forwardSpeed = 10.0f/12.0f;


		// Initialize the variables used for transforming our model.
		private float fRotationAngleY = 7.49f;
		private float fRotationAngleX = 0.28f;
		private float fTranslationX = 2.00f;
		private float fTranslationY = -23.00f;
		private float fTranslationZ = -1.00f;

		private float fCameraPosX=190.0f;
		private float fCameraPosY=93.0f;
		private float fCameraPosZ=72.0f;

		/// <summary>
		/// The order matters. View3D needs the device, and CreateDADData needs View3D. _bWorkable
		/// becomes true only when every step succeeds.
		/// </summary>
		public DADView3D(DADFile DADData, float fWaveMinLimit, float fWaveMaxLimit)
		{
			InitializeComponent();
			_bWorkable = false;
			_ProjectionMode = ProjectionMode.Static;
			_DADData = DADData;
			try
			{
				InitializeGraphics();
				DAD3DView = new View3D(device, _DADData, this, fWaveMinLimit, fWaveMaxLimit);
				CreateDADData();
				StartDrag = new System.Drawing.Point();
				_bWorkable = true;
			}
			catch(DirectXException)
			{
				MessageBox.Show(this, "Cannot initialize the Hardware. Maybe your grafics cart does not support some nessesary features.", "Device Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, "Cannot Create the 3D-View: " + ex.Message, "3D-View Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		//##################################
		//The main Renderfunction
		public void InitializeGraphics()
		{

			string str3D = "1";
			
			
			//for making graphics like multisampling possible
			PresentParameters presentParams = new PresentParameters();
			presentParams.Windowed = true;
			presentParams.SwapEffect = SwapEffect.Discard;
			presentParams.AutoDepthStencilFormat = DepthFormat.D16;
			presentParams.EnableAutoDepthStencil = true;

			//try to get the Multisampling settings
			//take them
			try
			{
				RegistryKey key = Registry.CurrentUser;
				// CreateSubKey creates the key when it is missing. Any registry exception is
				// swallowed and leaves the default "1".
				RegistryKey dadviewkey = key.CreateSubKey("Software\\BRIDEDEX GmbH\\3D");
				str3D = (string)dadviewkey.GetValue("MultiSampling","1");
				dadviewkey.Close();
			}
			catch(Exception)
			{

			}

			//try to initialize the graphics according to the desired mode from the registry
			//beginning with the treehighest and if once fails try one lower sampling rate
			try
			{
				// Any stored value other than "0", including a missing value or an unreadable
				// registry, requests eight samples first.
				if(str3D != "0")
				{
					presentParams.MultiSample = MultiSampleType.EightSamples;
				}
				else
				{
					presentParams.MultiSample = MultiSampleType.None;
				}

				device = new Device(
					0,DeviceType.Hardware,this,
					CreateFlags.SoftwareVertexProcessing,
					presentParams);
			}
				//if init failed repeat with lower rate
			catch(Exception)
			{
				// On failure, each nested attempt retries with fewer samples: 8, 6, 4, 2, then
				// none.
				try
				{
					presentParams.MultiSample = MultiSampleType.SixSamples;
					device = new Device(
						0,DeviceType.Hardware,this,
						CreateFlags.SoftwareVertexProcessing,
						presentParams);
				}
					//repeat
				catch(Exception)
				{
					try
					{
						presentParams.MultiSample = MultiSampleType.FourSamples;
						device = new Device(
							0,DeviceType.Hardware,this,
							CreateFlags.SoftwareVertexProcessing,
							presentParams);
					}
						//repeat
					catch(Exception)
					{
						try
						{
							presentParams.MultiSample = MultiSampleType.TwoSamples;
							device = new Device(
								0,DeviceType.Hardware,this,
								CreateFlags.SoftwareVertexProcessing,
								presentParams);
						}
							//repeat
						catch(Exception)
						{
							//if all fails: no multisampling then
							presentParams.MultiSample = MultiSampleType.None;
							// This last attempt has no catch. Its exception reaches the
							// constructor, which reports it and leaves Workable false.
							device = new Device(
								0,DeviceType.Hardware,this,
								CreateFlags.SoftwareVertexProcessing,
								presentParams);
						}
					}
				}
			}
			// Handle the device and resize events
			device.DeviceReset += new EventHandler(this.On3DDeviceReset);
		}

		private void SetDeviceRenderStyle()
		{
			device.RenderState.CullMode = Cull.None;
			device.RenderState.ShadeMode = ShadeMode.Gouraud;
			device.RenderState.AlphaBlendEnable = true;
		}

		//called on every Device reset and during the Initialisation
		private void On3DDeviceReset(object sender, EventArgs e)
		{
			SetDeviceRenderStyle();
			this.DAD3DView.DeviceReset();
			CreateDADData();
		}

		//creates the 3D-Data for the 3D-View
		private void CreateDADData()
		{
			// m_nChromNo appears in both numerator and denominator and cancels, leaving X range *
			// 60000 / m_nSlirt; e.g. a range of 5 with m_nSlirt 500 gives 5 * 60000 / 500 = 600
			// slices.
			int nXSliceNumbre = (int)(((DAD3DView.XScaleMax - DAD3DView.XScaleMin) * _DADData.m_nChromNo) / (float)(_DADData.m_nChromNo * _DADData.m_nSlirt / 60000.0F)) ;
			// Z slices scale m_nSpecNo by the share of the diode wavelength span that is shown;
			// e.g. a Z range of 200 over a span of 400 with m_nSpecNo 100 gives 50. The result is
			// capped at 256 below.
			int nZSliceNumbre = (int)(((DAD3DView.ZScaleMax - DAD3DView.ZScaleMin) * _DADData.m_nSpecNo) / (PlotObj.GetWaveFromDiode(_DADData,_DADData.m_DADData.GetLength(1)) - PlotObj.GetWaveFromDiode(_DADData,0))) ; 
			// Dividing and multiplying by 20 rounds down to a multiple of 20, e.g. 613 becomes
			// 600. A count below 20 becomes 0 here and is raised back to 20 on the next line.
			nXSliceNumbre /= 20;
			nXSliceNumbre *= 20;
			nXSliceNumbre = Math.Max(nXSliceNumbre,20);
			// The first three arguments come from the control's current pixel size, so the mesh
			// depends on the size at the time of the call. X slices are capped at 800.
			DAD3DView.Create3DData(this.Width/4,this.Height/6,this.Width/6,Math.Min(800,nXSliceNumbre),Math.Min(256,nZSliceNumbre),true);
		}


		//###### RENDER ###########
		//puts all nessessary Graphicobjects to render
		public void Render()
		{
			// If the device is null, we can't continue
			if ( device == null )
			{
				return;
			}
			// Clear the scene
			device.Clear( ClearFlags.ZBuffer | ClearFlags.Target,
				this.BackColor, 1.0f, 0 );

			device.BeginScene();

			device.VertexFormat = CustomVertex.PositionColored.Format;
			Vector4 vDirection;
			if (_ProjectionMode==ProjectionMode.Static)
			{
				// building the view transformation
				device.Transform.View=Matrix.LookAtLH(new Vector3(fCameraPosX,fCameraPosY,fCameraPosZ),new Vector3(fCameraLockAtX,fCameraLockAtY,fCameraLockAtZ),new Vector3(0.0F,1.0F,0.0F));
				// building the static projection
				device.Transform.Projection=Matrix.OrthoLH(this.Width/2.8f,this.Height/2.8f,nearClip,farClip);
				//default directional Light
				vDirection =new Vector4(-0.5f,0.0f,-0.5f,0.0F);
			}
			else
			{
				//for dynamic view
				Vector3 eyePt = avatarPosition;

				// We need to construct a yaw and pitch matrix to orient our
				// default camera vector.
				Matrix mtrxCamera = Matrix.RotationYawPitchRoll( _fAvataterVX, _fAvataterVY, 0.0f );
				Vector4 vResult;
				vResult = Vector3.Transform( cameraReference, mtrxCamera );

				// We need to construct a Vector3Object so that we can pass this to
				// the D3DXMatrixLookAtLH method. We store the rotated
				// camera vector into our new vector.
				Vector3 refVec = new Vector3( vResult.X, vResult.Y, vResult.Z );

				// Now we add our newly rotated camera vector to our
				// current position to look at.
				Vector3 lookAtPt = eyePt + refVec;

				// Finally set our view transform.
				device.Transform.View = Matrix.LookAtLH( eyePt, lookAtPt, new Vector3( 0.0f, 1.0f, 0.0f ) );
				// building the perspective projection
				Viewport Port = device.Viewport;
				// The aspect ratio comes from the viewport, not the control, and pairs with the
				// PI/4 field of view.
				float aspect = (float)Port.Width / (float)Port.Height;
				device.Transform.Projection = Matrix.PerspectiveFovLH( viewAngle, aspect, nearClip, farClip );
				//default directional Light
				vDirection =new Vector4(-0.5f,-0.5f,-0.5f,0.0F);
			}
			//rotate the directional Light
			vDirection.Transform(Matrix.RotationY(_fLightRotation));
			//setup the direction Lighting
			device.Lights[0].Type = LightType.Directional;
			device.Lights[0].Diffuse = Color.White;
			device.Lights[0].Direction=new Vector3(vDirection.X,vDirection.Y,vDirection.Z);
			device.Lights[0].Enabled = true;

			//drawing the Chromatogram
			DAD3DView.Draw(fTranslationX,fTranslationY,fTranslationZ,fRotationAngleX,fRotationAngleY);
			device.EndScene();
			device.Present();
		}

		//############## handling mouse and keyBoard during motion
		private void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			Matrix mtrxRotateAboutAxis = Matrix.RotationYawPitchRoll( this._fAvataterVX, this._fAvataterVY, 0.0f );
			switch( e.KeyCode )
			{
				case Keys.F1:
					fTranslationX += 1.0f;
					break;
				case Keys.F2:
					fTranslationX -= 1.0f;
					break;
				case Keys.F3:
					fTranslationY += 1.0f;
					break;
				case Keys.F4:
					fTranslationY -= 1.0f;
					break;
				case Keys.F5:
					fTranslationZ += 1.0f;
					break;
				case Keys.F6:
					fTranslationZ -= 1.0f;
					break;
				case Keys.F7:
					this.fRotationAngleY+=0.05f;
					break;
				case Keys.F8:
					this.fRotationAngleY-=0.05f;
					break;
				case Keys.D1:
					fCameraPosX+=1;
					break;
				case Keys.D2:
					fCameraPosX-=1;
					break;
				case Keys.D3:
					fCameraPosY+=1;
					break;
				case Keys.D4:
					fCameraPosY-=1;
					break;
				case Keys.D5:
					fCameraPosZ+=1;
					break;
				case Keys.D6:
					fCameraPosZ-=1;
					break;
				// Causes camera to move forward in the direction it is
				// pointing.
				case System.Windows.Forms.Keys.Up:
					// Create a temp vector to hold the transformed amount of
					// forwardSpeed
					Vector4 vResult = new Vector4( 0.0f, 0.0f, forwardSpeed, 0.0f );
					// Tranform the vector
					vResult = Vector3.Transform( new Vector3( vResult.X, vResult.Y, vResult.Z ), mtrxRotateAboutAxis );
					// Add the amount of y rotation to our existing position.
					this.avatarPosition.Z += vResult.Z;
					this.avatarPosition.X += vResult.X;
					this.avatarPosition.Y += vResult.Y;
					Render();
					// While an arrow key is held, mouse drags skip their own Render calls. Any key
					// release clears this flag.
					_bRenderButtonDown = true;
					break;
				case System.Windows.Forms.Keys.Down:
					// Create a temp vector to hold the transformed backwardSpeed.
					vResult = new Vector4( 0.0f, 0.0f, -forwardSpeed, 0.0f );
					// Transform the vector.
					vResult = Vector3.Transform( new Vector3( vResult.X, vResult.Y, vResult.Z ), mtrxRotateAboutAxis );
					// Add the amount of y rotation to our existing position.
					this.avatarPosition.Z += vResult.Z;
					this.avatarPosition.X += vResult.X;
					this.avatarPosition.Y += vResult.Y;
					_bRenderButtonDown = true;
					Render();
					break;
				case System.Windows.Forms.Keys.Left:
					break;
				case System.Windows.Forms.Keys.Right:
					break;
			} 
			Render();
		}

		protected override bool IsInputKey(System.Windows.Forms.Keys keyData)
		{
			// Without this, Windows Forms uses the arrow keys for focus navigation, and they never
			// reach OnKeyDown.
			switch( keyData )
			{
				case System.Windows.Forms.Keys.Left:
				case System.Windows.Forms.Keys.Up:
				case System.Windows.Forms.Keys.Right:
				case System.Windows.Forms.Keys.Down:
					return true;
			}
			return base.IsInputKey(keyData);
		}
		private void OnPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Render();
		}

		public void SwitchMode(ProjectionMode p)
		{
			_ProjectionMode=p;
			if (p==ProjectionMode.Static)
			{
				// These values must match the field initialisers so that switching back gives the
				// same static view.
				fRotationAngleY = 7.49f;
				fRotationAngleX = 0.28f;
				fTranslationX = 2.00f;
				fTranslationY = -23.00f;
				fTranslationZ = -1.00f;
				fCameraPosX=190.0f;
				fCameraPosY=93.0f;
				fCameraPosZ=72.0f;
			}
			else
			{
				// Explorer mode keeps the current translation and only resets rotation and the
				// avatar. No Render happens here.
				fRotationAngleY=0.004F;
				fRotationAngleX=0.0F;
				_fAvataterVX=3.2F;
				_fAvataterVY=0.38F;
				avatarPosition=new Vector3(9.3f,91.6f,191.7f);
			}
		}

		private void OnKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			_bRenderButtonDown = false;
		}

		#region Properties
		//da sich die Aufloesung noch aendern kann
		//hier automatisch aendern
		public void UpdateView()
		{
			// The mesh is rebuilt only when the X or Z range has changed. A change to Y alone just
			// updates vertex heights.
			if(_fDisplayedXMin != DAD3DView.XScaleMin || _fDisplayedXMax != DAD3DView.XScaleMax ||_fDisplayedZMin != DAD3DView.ZScaleMin ||_fDisplayedZMax != DAD3DView.ZScaleMax)
			{
				_fDisplayedXMin = DAD3DView.XScaleMin;
				_fDisplayedXMax = DAD3DView.XScaleMax;
				_fDisplayedZMin = DAD3DView.ZScaleMin;
				_fDisplayedZMax = DAD3DView.ZScaleMax;
				// All six ranges are saved before the rebuild and written back afterwards. The
				// view then keeps the ranges that were in place before CreateDADData.
				float fYMin = DAD3DView.YScaleMin;
				float fYMax = DAD3DView.YScaleMax;
				CreateDADData();
				DAD3DView.XScaleMin = _fDisplayedXMin;
				DAD3DView.XScaleMax = _fDisplayedXMax;
				DAD3DView.ZScaleMin = _fDisplayedZMin;
				DAD3DView.ZScaleMax = _fDisplayedZMax;
				DAD3DView.YScaleMin = fYMin;
				DAD3DView.YScaleMax = fYMax;
			}
			DAD3DView.UpdateHeightOnVerts();
			
			// These are read back after UpdateHeightOnVerts so that the next call compares against
			// the values actually in use.
			_fDisplayedXMin = DAD3DView.XScaleMin;
			_fDisplayedXMax = DAD3DView.XScaleMax;
			_fDisplayedZMin = DAD3DView.ZScaleMin;
			_fDisplayedZMax = DAD3DView.ZScaleMax;
		}
		public bool Workable
		{
			get{return _bWorkable;}
		}
		
		public int BltToSlice
		{
			get{return DAD3DView.BltToSlice;}
			set{DAD3DView.BltToSlice = value;}
		}

		public ColorIntesityPalette IntesityColorPalette
		{
			get{return DAD3DView.IntesityColorPalette;}
			set{DAD3DView.IntesityColorPalette = value;}
		}

		public float ScaleXMin
		{
			get{return this.DAD3DView.XScaleMin;}
			set{this.DAD3DView.XScaleMin = value;}
		}

		public float ScaleXMax
		{
			get{return this.DAD3DView.XScaleMax;}
			set{this.DAD3DView.XScaleMax = value;}
		}
		
		public float ScaleZMin
		{
			get{return this.DAD3DView.ZScaleMin;}
			set{this.DAD3DView.ZScaleMin = value;}
		}

		public float ScaleZMax
		{
			get{return this.DAD3DView.ZScaleMax;}
			set{this.DAD3DView.ZScaleMax = value;}
		}

		public float ScaleYMin
		{
			get{return this.DAD3DView.YScaleMin;}
			set{this.DAD3DView.YScaleMin = value;}
		}

		public float ScaleYMax
		{
			get{return this.DAD3DView.YScaleMax;}
			set{this.DAD3DView.YScaleMax = value;}
		}

		public float ColorScaleMin
		{
			get{return this.DAD3DView.ColorScaleMin;}
			set{this.DAD3DView.ColorScaleMin = value;}
		}

		public float ColorScaleMax
		{
			get{return this.DAD3DView.ColorScaleMax;}
			set{this.DAD3DView.ColorScaleMax = value;}
		}

		public float LightRotation
		{
			get{return _fLightRotation;}
			set{_fLightRotation = value;}
		}

        #endregion

        #region Mouse Handling
        private bool bIsDraging;
		private System.Drawing.Point StartDrag;
		private System.Drawing.Point CursorStart;
		
		private void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.StartDrag.X = e.X;
			this.StartDrag.Y = e.Y;
			this.bIsDraging = true;
			// The screen position is stored so that OnMouseUp can put the hidden cursor back where
			// the drag began.
			Cursor.Hide();
			CursorStart = Cursor.Position;
		}

		private void OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// StartDrag is updated on every move, even when not dragging. Each delta is therefore
			// measured from the previous event.
			int fdeltaX = (e.X-StartDrag.X);
			int fdeltaY = (e.Y-StartDrag.Y);
			StartDrag.X = e.X;
			StartDrag.Y = e.Y;

			if (this.bIsDraging)
			{
				//the Static has only second Diregree of Freedom
				if (_ProjectionMode==ProjectionMode.Static||e.Button==MouseButtons.Left)
				{
					// At 0.01 rad per pixel, a 100-pixel drag turns the model by 1 rad.
					this.fRotationAngleY+=0.01f*(-fdeltaX); 
					if (_ProjectionMode==ProjectionMode.Static)
						this.fRotationAngleX+=0.005f*(fdeltaY);
					if (!_bRenderButtonDown)
						Render();
				}
				//explorer can do it all
				else if(e.Button==MouseButtons.Right)
				{
					// At 1/120 rad per pixel, a 120-pixel drag changes yaw or pitch by 1 rad. The
					// float divisor prevents integer truncation.
					this._fAvataterVX += (float)(fdeltaX/120.0F);
					this._fAvataterVY += (float)(fdeltaY/120.0F);
					if (!_bRenderButtonDown)
						Render();
				}
			}
		}

		private void OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			bIsDraging = false;
			Cursor.Show();
			Cursor.Position = CursorStart;
		}
		#endregion

		#region mouse wheel handling 
		protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
		{
			// Moves the camera forward and back through the scene.
			Matrix mtrxRotateAboutAxis = Matrix.RotationYawPitchRoll( this._fAvataterVX, this._fAvataterVY, 0.0f );
			// Create a temp vector to hold the transformed amount of
			// forwardSpeed
			Vector4 vResult = new Vector4( 0.0f, 0.0f, forwardSpeed*((float)e.Delta)/8.0F, 0.0f );
			// Tranform the vector
			vResult = Vector3.Transform( new Vector3( vResult.X, vResult.Y, vResult.Z ), mtrxRotateAboutAxis );
			// Add the amount of y rotation to our existing position.
			this.avatarPosition.Z += vResult.Z;
			this.avatarPosition.X += vResult.X;
			this.avatarPosition.Y += vResult.Y;
			Render();
		}
		#endregion

		private void OnResizre(object sender, System.EventArgs e)
		{
		}

		}
}
