/*
 * Base pipe element for pumps: draws a pump image, exposes two docking stations, and holds flow,
 * pressure, runtime and running state set from outside through SetValue. Station 0 is the input
 * and station 1 the output, and GetOutputStations returns whichever station was not passed in. The
 * Flow and Running setters call virtual hooks that subclasses override, and Running also raises
 * OnPumpStatusChanged.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Visualization
{
    public class Pump : BaseVisualizationElement, DockablePipeStation, PumpValueHandler, PumpValueDataHandler
    {
        /// <summary>
        /// Two stations, index 0 the input and index 1 the output; subclasses may replace the
        /// entries.
        /// </summary>
        protected PipeDockingStation[] _Connections;

		private List<PipeDockingStation> _Input;
		public List<PipeDockingStation> PumpInputStations
		{
			get { return _Input; }
			set { _Input = value; }
		}
		private List<PipeDockingStation> _Output;
		public List<PipeDockingStation> PumpOutputStations
		{
			get { return _Output; }
			set { _Output = value; }
		}
		
        //Ausgabeereignis
        public delegate void PumpStatusChanged(int nPumpID, bool bRunning);
        public event PumpStatusChanged OnPumpStatusChanged;


        public Pump()
        {
            _Bounds = new RectangleF(_Bounds.X, _Bounds.Y, ItemPictures.pump.Width, ItemPictures.pump.Height);
			_bRunning = false;
			_fFlow = 0;
			_fPressure = 0;
			_nPumpID = 0;
			_fRuntime = 0;

            _Connections = new PipeDockingStation[2];
            // Stations sit 12 pixels in from the left and right edges and 23 above the bottom.
            _Connections[0] = new PipeDockingStation(new PointF(12, _Size.Height - 23), this);
            _Connections[1] = new PipeDockingStation(new PointF(_Size.Width - 12, _Size.Height - 23), this);

			_Input = new List<PipeDockingStation>();
			_Output = new List<PipeDockingStation>();
			_Input.Add(_Connections[0]);
			_Output.Add(_Connections[1]);
        }


        public override void ElementDrawings(Graphics g)
        {
            g.DrawImage(ItemPictures.pump, new RectangleF(0, 0, _Size.Width, _Size.Height));
        }


        #region DockablePipeStation members

        public PipeDockingStation[] PipeDockingStations
        {
            get
            {
                return _Connections;
            }
			set
			{
				_Connections = value;
			}
        }


        public List<PipeDockingStation> GetOutputStations(PipeDockingStation InputStation)
        {
            List<PipeDockingStation> OutputStations = new List<PipeDockingStation>();

            // Any station other than index 0, including null or one from another element, yields
            // station 0.
            if (InputStation == _Connections[0])
            {
                OutputStations.Add(_Connections[1]);
            }
            else
            {
                OutputStations.Add(_Connections[0]);
            }

            return OutputStations;
        }


        /// <summary>
        /// Both inner-flow hooks have empty bodies, so the pump takes no action when flow starts or
        /// stops at a station.
        /// </summary>
        public void StartInnerFlowOn(PipeDockingStation InputStation)
        {
        }



        public void StopInnterFlowOn(PipeDockingStation InputStation)
        {
        }


       

        #endregion

		#region PumpValueHandler Members

		protected bool _bRunning;
		protected float _fFlow;
		protected float _fPressure;
		protected float _fRuntime;

		public bool Running
		{
			get
			{
				return _bRunning;
			}
			set
			{
				// Hook and event fire only on an actual change, OnRunningChanged before the event.
				bool bOldState = _bRunning;
				_bRunning = value;
				if (bOldState != _bRunning)
				{
					OnRunningChanged(_bRunning);
					if (OnPumpStatusChanged != null) { OnPumpStatusChanged(_nPumpID, _bRunning); };
				}
			}
		}

		protected virtual void OnRunningChanged(bool bRunning)
		{
		}

		protected virtual void OnFlowChanged(float fFlow)
		{
		}

		public float Flow
		{
			get
			{
				return _fFlow;
			}
			set
			{
				// Unlike Running, OnFlowChanged is called on every set, even with an unchanged
				// value.
				_fFlow = value;
				OnFlowChanged(_fFlow);
			}
		}

		public float Pressure
		{
			get
			{
				return _fPressure;
			}
			set
			{
				_fPressure = value;
			}
		}

		public float Runtime
		{
			get
			{
				return _fRuntime;
			}
			set
			{
				_fRuntime = value;
			}
		}

		protected int _nPumpID;
		public int PumpID
		{
			get
			{
				return _nPumpID;
			}
			set
			{
				_nPumpID = value;
			}
		}

		public void SetValue(int nPumpID, float fFlow, float fPressure, float fRuntime, bool bRunning)
		{
			// Ignored unless the ID matches; Running is set before Runtime, so status handlers
			// still see the previous runtime.
			if (_nPumpID == nPumpID)
			{
				Flow = fFlow;
				Pressure = fPressure;
				Running = bRunning;
				Runtime = fRuntime;
			}
		}

		#endregion
}
}
