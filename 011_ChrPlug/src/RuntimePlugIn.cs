/*
 * Defines the abstract base class that plug-ins derive from, with traffic in two directions. The
 * host calls the public virtual hooks, which by default do nothing, return a fixed answer or throw
 * for the autosampler members. The plug-in reaches back through public events that the host
 * subscribes to, raising them only through the protected Call methods. Each public event wraps a
 * private backing event with explicit add/remove accessors, so derived classes cannot invoke it
 * directly. The one piece of shared state is the device-init flag set by CallDeviceInitFinished
 * and read through DeviceInitReady.
 */
using System;
using System.Collections.Generic;
using SolbeVo;
using System.Windows.Forms;
using System.Xml;

namespace ChrPlug
{
	/// <summary>
	/// Subclasses override only the hooks they need. A plug-in marks itself as a device or
	/// autosampler controller by overriding IsDeviceControler or IsAutosamplerControler, whose base
	/// answers are false.
	/// </summary>
	public abstract class RuntimePlugIn
	{
		/// <summary>
		/// These delegates fix the signatures of the host callbacks. The ones that return a value
		/// are queries answered by the host. With several subscribers, a multicast delegate returns
		/// only the last handler's result.
		/// </summary>
		public delegate void UpdateVisualization(int Label, String value);
		public delegate void LoadMethod(String Method);
		public delegate void StartAcquisition();
		public delegate void StopAcquisition(String Reason, bool bStopMethod);
		public delegate void AddStringToAuditTrail(String Entry);
		public delegate void AboardAcquisition(String Reason);
		public delegate void DeviceError(String Failure);
		public delegate void DeviceOutput(String Output, String Channel);
		public delegate bool IsMethodLoaded();
		public delegate bool IsAcquisitionRunning();
		public delegate void DeviceInitFinished();
		public delegate void UpdateVisualizationPump(int nPump, float fPressure, float fFlow, float fRuntime, bool bRunning);
		public delegate void UpdateVisualizationValve(int ValveUD, int Position);
		/// <summary>
		/// Results come back through out parameters. If several handlers are attached, each one
		/// assigns all six values in turn, so the caller sees the last handler's numbers.
		/// </summary>
		public delegate void PumpInformation(out float Flow, out float Pressure, out float SolvA, out float SolvB, out float SolvC, out float SolvD);
		public delegate void UpdateVisualizationBottle(int BottleID, int Percent);
		public delegate Form GetAcquisitionForm(int nChannel);
		public delegate void SwitchValve(int nValve, int nPosition);
		public delegate int IsPumpRunning();
		public delegate void AutosamplerFinisch();
		public delegate void WaitForInjection(int nVial, int nInjection, int ASLine,float fCurrentProgrammedVolume);
		public delegate void Injected();

		public delegate void ErrorStop(AutosamplerErrorReason Reason);
		public delegate void TimeToInjectionChanged(TimeSpan TimeToInj);

		public delegate void NewSequens(byte CalibrationTyp, string ReportFile);
		public delegate void SequnsFinish();

		public delegate void AddAdditionalTrackData(object sender, float[] Values);

		/// <summary>
		/// The first member is pinned to 0, so GradientPumpLowPressure is 1. Values of this enum
		/// reach plug-ins through OnStandardDeviceError.
		/// </summary>
		public enum DeviceErrorCode { GradientPumpHighPressure = 0, GradientPumpLowPressure }
		/// <summary>
		/// This is the argument carried by the ErrorStop event, raised through
		/// CallAutosamplerErrorStop.
		/// </summary>
		public enum AutosamplerErrorReason { NoVial, CommandFailed, NoAutosamplerAvailable }

		/// <summary>
		/// The base implementation ignores the XmlDocument. An override reads whatever settings it
		/// needs from it.
		/// </summary>
		public virtual void OnLoadConfiguration(XmlDocument Configuration)
		{ }

		public virtual void OnInizialize(Form MDIForm)
		{ }

		/// <summary>
		/// The base returns 0. What that number means is decided by the host code that reads it.
		/// </summary>
		public virtual int OnInitializeDeviceControlForm(Form DeviceControl)
			{ return 0;}

		public virtual void OnFirstIdle()
		{ }

		/// <summary>
		/// The method arrives both as a name and as a parsed SolbeVo container. OnNextMethodLoaded
		/// has the same shape for the method that follows.
		/// </summary>
		public virtual void OnMethodLoaded(string MethodName, SolbeVo.Method.MethodContainer m)
		{ }

		public virtual void OnNextMethodLoaded(string MethodName, SolbeVo.Method.MethodContainer m)
		{ }

		/// <summary>
		/// The base answer is true. An override can return false to give the host a different
		/// answer before the method starts.
		/// </summary>
		public virtual bool OnStartMethod()
		{ return true; }

		public virtual void OnMethodStarted()
		{ }

		public virtual void OnAutosamplerStartInjection()
		{ }

        public virtual void OnAcquisitionStart()
        { }

        public virtual void OnAcquisitionStop()
        { }

        /// <summary>
        /// Arrays are reference types, so an override that edits Data in place changes the same
        /// array the host passed in.
        /// </summary>
        public virtual void OnEditChromatogramOnFinisch(int nChannel, int nSlirt, float[] Data)
        { }

        /// <summary>
        /// nPointsInBuffer travels beside Points. An override should use it as the count of points
        /// to process rather than assume Points.Length.
        /// </summary>
        public virtual void OnEditDataPoints(int nChannel, float[] Points, int nPointsInBuffer)
        { }

        public virtual void OnMethodAboard()
        { }


        /// <summary>
        /// The private backing event can be invoked only inside this class. The public accessors
        /// below let outsiders subscribe and unsubscribe, but only the Call methods raise it. Every
        /// event pair that follows uses the same pattern.
        /// </summary>
        event UpdateVisualization _OnUpdateVisualization;

		public event UpdateVisualization OnUpdateVisualization
		{ 
			add { _OnUpdateVisualization += value; }
			remove { _OnUpdateVisualization -= value; }
		}

		event LoadMethod _OnLoadMethod;

		public event LoadMethod OnLoadMethod
		{ 
			add { _OnLoadMethod += value; }
			remove { _OnLoadMethod -= value; }
		}
		


		event StartAcquisition _OnStartAcquisition;

		public event StartAcquisition OnStartAcquisition
		{
			add { _OnStartAcquisition += value; }
			remove { _OnStartAcquisition -= value; }
		}

		event StopAcquisition _OnStopAcquisition;

		public event StopAcquisition OnStopAcquisition
		{
			add { _OnStopAcquisition += value; }
			remove { _OnStopAcquisition -= value; }
		}

		event AboardAcquisition _OnAboardAcquisition;

		public event AboardAcquisition OnAboardAcquisition
		{
			add { _OnAboardAcquisition += value; }
			remove { _OnAboardAcquisition -= value; }
		}




		event DeviceError _OnDeviceError;

		public event DeviceError OnDeviceError
		{
			add { _OnDeviceError += value; }
			remove { _OnDeviceError -= value; }
		}

		event DeviceOutput _OnDeviceOutput;

		public event DeviceOutput OnDeviceOutput
		{
			add { _OnDeviceOutput += value; }
			remove { _OnDeviceOutput -= value; }
		}

		/// <summary>
		/// Like IsAcquisitionRunning, IsPumpRunning and GetAcquisitionForm, this event is a query.
		/// The plug-in asks the host for a value through a helper that returns a default when no
		/// handler is attached.
		/// </summary>
		event IsMethodLoaded _OnIsMethodLoaded;

		public event IsMethodLoaded OnIsMethodLoaded
		{
			add { _OnIsMethodLoaded += value; }
			remove { _OnIsMethodLoaded -= value; }
		}

		event IsAcquisitionRunning _OnIsAcquisitionRunning;

		public event IsAcquisitionRunning OnIsAcquisitionRunning
		{
			add { _OnIsAcquisitionRunning += value; }
			remove { _OnIsAcquisitionRunning -= value; }
		}

		event DeviceInitFinished _OnDeviceInitFinished;

		public event DeviceInitFinished OnDeviceInitFinished
		{
			add { _OnDeviceInitFinished += value; }
			remove { _OnDeviceInitFinished -= value; }
		}

		event UpdateVisualizationPump _OnUpdateVisualizationPump;

		public event UpdateVisualizationPump OnUpdateVisualizationPump
		{
			add { _OnUpdateVisualizationPump += value; }
			remove { _OnUpdateVisualizationPump -= value; }
		}

		event UpdateVisualizationValve _OnUpdateVisualizationValve;

		public event UpdateVisualizationValve OnUpdateVisualizationValve
		{
			add { _OnUpdateVisualizationValve += value; }
			remove { _OnUpdateVisualizationValve -= value; }
		}

		event PumpInformation _OnPumpInformation;
		public event PumpInformation OnPumpInformation
		{
			add { _OnPumpInformation += value; }
			remove { _OnPumpInformation -= value; }
		}

		event UpdateVisualizationBottle _OnUpdateVisualizationBottle;

		public event UpdateVisualizationBottle OnUpdateVisualizationBottle
		{
			add { _OnUpdateVisualizationBottle += value; }
			remove { _OnUpdateVisualizationBottle -= value; }
		}

		event AddStringToAuditTrail _OnAddStringToAuditTrail;

		public event AddStringToAuditTrail OnAddStringToAuditTrail
		{
			add { _OnAddStringToAuditTrail += value; }
			remove { _OnAddStringToAuditTrail -= value; }
		}

		event GetAcquisitionForm _OnGetAcquisitionForm;

		public event GetAcquisitionForm OnGetAcquisitionForm
		{
			add { _OnGetAcquisitionForm += value; }
			remove { _OnGetAcquisitionForm -= value; }
		}

		event SwitchValve _OnSwitchValve;

		public event SwitchValve OnSwitchValve
		{
			add { _OnSwitchValve += value; }
			remove { _OnSwitchValve -= value; }
		}

		event IsPumpRunning _OnIsPumpRunning;

		public event IsPumpRunning OnIsPumpRunning
		{
			add { _OnIsPumpRunning += value; }
			remove { _OnIsPumpRunning -= value; }
		}
		

		//Autosampler Events

		event AutosamplerFinisch _OnAutosamplerFinisch;
		
		public event AutosamplerFinisch OnAutosamplerFinisch
		{
			add { _OnAutosamplerFinisch += value; }
			remove { _OnAutosamplerFinisch -= value; }
		}

		/// <summary>
		/// The backing field and the public event both use the name starting with "OA". Subscribers
		/// must attach to OAutosamplerWaitForInjection exactly as written.
		/// </summary>
		event WaitForInjection _OAutosamplerWaitForInjection;

		public event WaitForInjection OAutosamplerWaitForInjection
		{
			add { _OAutosamplerWaitForInjection += value; }
			remove { _OAutosamplerWaitForInjection -= value; }
		}

		event Injected _OnAutosamplerInjected;

		public event Injected OnAutosamplerInjected
		{
			add { _OnAutosamplerInjected += value; }
			remove { _OnAutosamplerInjected -= value; }
		}


		event ErrorStop _OnAutosamplerErrorStop;

		public event ErrorStop OnAutosamplerErrorStop
		{
			add { _OnAutosamplerErrorStop += value; }
			remove { _OnAutosamplerErrorStop -= value; }
		}

		event TimeToInjectionChanged _OnAutosamplerTimeToInjectionChanged;

		public event TimeToInjectionChanged OnAutosamplerTimeToInjectionChanged
		{
			add { _OnAutosamplerTimeToInjectionChanged += value; }
			remove { _OnAutosamplerTimeToInjectionChanged -= value; }
		}

		event NewSequens _OnAutosamplerNewSequens;

		public event NewSequens OnAutosamplerNewSequens
		{
			add { _OnAutosamplerNewSequens += value; }
			remove { _OnAutosamplerNewSequens -= value; }
		}

		event SequnsFinish _OnAutosamplerSequnsFinish;

		public event SequnsFinish OnAutosamplerSequnsFinish
		{
			add { _OnAutosamplerSequnsFinish += value; }
			remove { _OnAutosamplerSequnsFinish -= value; }
		}

		event AddAdditionalTrackData _OnAddAdditionalTrackData;

		public event AddAdditionalTrackData OnAddAdditionalTrackData
		{
			add { _OnAddAdditionalTrackData += value; }
			remove { _OnAddAdditionalTrackData -= value; }
		}
		
		//Events
		//Callers
		protected void CallAddAdditionalTrackData(object sender, float[] values)
		{
			// Every raising helper follows this null test, so raising an event with no subscribers
			// does nothing. CallPumpInformation is the one helper that throws instead.
			if (_OnAddAdditionalTrackData != null)
			{
				_OnAddAdditionalTrackData(this, values);
			}
		}

		protected void CallUpdateVisualizationBottle(int BottleID, int Percent)
		{
			if (_OnUpdateVisualizationBottle != null)
			{
				_OnUpdateVisualizationBottle(BottleID, Percent);
			}
		}

		protected void CallUpdateVisualizationValve(int ValveUD, int Position)
		{
			if (_OnUpdateVisualizationValve != null)
			{
				_OnUpdateVisualizationValve(ValveUD, Position);
			}
		}

		protected void CallPumpInformation(out float Flow, out float Pressure, out float SolvA, out float SolvB, out float SolvC, out float SolvD)
		{
			if (_OnPumpInformation != null)
			{
				_OnPumpInformation(out Flow, out Pressure, out SolvA, out SolvB, out SolvC, out SolvD);
			}
			else throw new Exception("No Event Attached...");
		}

		protected int CallIsPumpRunning()
		{
			// Any exception from the handler is swallowed. The result is then 0, the same value
			// returned when nobody is subscribed, so 0 cannot be told apart from a handler that
			// really answered 0.
			try
			{
				if (_OnIsPumpRunning != null)
				{
					return _OnIsPumpRunning();
				}
			}
			catch (Exception)
			{ }
			return 0;
		}

		protected void CallUpdateVisualizationPump(int nPump, float fPressure, float fFlow, float fRuntime, bool bRunning)
		{
			if (_OnUpdateVisualizationPump != null)
			{
				_OnUpdateVisualizationPump(nPump, fPressure, fFlow, fRuntime, bRunning);
			}
		}

		protected void CallDeviceInitFinished()
		{
			// The flag is set before the handlers run, so a handler that reads DeviceInitReady
			// already sees true. Nothing in this class clears the flag again.
			_bDeviceInitFinished = true;
			if (_OnDeviceInitFinished != null)
			{
				_OnDeviceInitFinished();
			}
		}


		private bool _bDeviceInitFinished;

		/// <summary>
		/// Return true if all devices are initialized
		/// </summary>
		public bool DeviceInitReady
		{
			// The value is false until the plug-in calls CallDeviceInitFinished at least once.
			get { return _bDeviceInitFinished; }
		}

		/// <summary>
		/// The base answer is false. A plug-in that controls devices overrides this to return true.
		/// </summary>
		public virtual bool IsDeviceControler
		{
			get { return false; }
		}

		protected void CallUpdateVisualization(int LabelID, string value)
		{
			if (_OnUpdateVisualization != null)
			{
				_OnUpdateVisualization(LabelID, value);
			}
		}

		protected void CallLoadMethod(String Method)
		{
			if (_OnLoadMethod != null)
			{
				_OnLoadMethod(Method);
			}
		}

		protected void CallStartAcquisition()
		{
			if (_OnStartAcquisition != null)
				_OnStartAcquisition();
		}

		/// <summary>
		/// This overload always passes true for bStopMethod. Use the two-argument overload to stop
		/// acquisition while keeping the method running.
		/// </summary>
		protected void CallStopAcquisition(String Reason)
		{
			if (_OnStopAcquisition != null)
				_OnStopAcquisition(Reason, true);
		}

		protected void CallStopAcquisition(String Reason, bool bStopMethod)
		{
			if (_OnStopAcquisition != null)
				_OnStopAcquisition(Reason, bStopMethod);			
		}

		/// <summary>
		/// This helper raises the audit-trail event with the entry unchanged. With no subscriber,
		/// the entry is dropped.
		/// </summary>
		protected void CannAddStringToAuditTrail(string Entry)
		{
			if (_OnAddStringToAuditTrail != null)
				_OnAddStringToAuditTrail(Entry);
		}

		protected void CallAboardAcquisition(String Reason)
		{
			if (_OnAboardAcquisition != null)
				_OnAboardAcquisition(Reason);
		}

		protected void CallDeviceError(String Failure)
		{
			if (_OnDeviceError != null)
				_OnDeviceError(Failure);
		}

		protected void CallDeviceOutput(string Output, string Channel)
		{ if (_OnDeviceOutput != null)
			_OnDeviceOutput(Output, Channel);
	 }

		/// <summary>
		/// Returns false when no handler is attached, so "not running" and "host not listening"
		/// look the same to the plug-in.
		/// </summary>
		protected bool IsCollectingRunning()
		{
			if (_OnIsAcquisitionRunning != null)
				return _OnIsAcquisitionRunning();
			return false;
		}

		/// <summary>
		/// As with the acquisition query, a missing handler yields false.
		/// </summary>
		protected bool IsAcquisitionMethodLoaded()
		{
			if (_OnIsMethodLoaded != null)
				return _OnIsMethodLoaded();
			return false;
		}

		protected Form CallGetAcquisitionForm(int nChannel)
		{
			if (_OnGetAcquisitionForm != null)
				return _OnGetAcquisitionForm(nChannel);
			// Returns null when the host has not subscribed, so callers must check the Form before
			// using it.
			return null;
		}

		/// <summary>
		/// This helper raises the OnSwitchValve event with the valve and position numbers exactly
		/// as given.
		/// </summary>
		protected void CallSwitchValue(int nValve, int nPosition)
		{
			if (_OnSwitchValve != null)
				_OnSwitchValve(nValve, nPosition);
		}

		protected void CallAutosamplerFinisch()
		{
			if (_OnAutosamplerFinisch != null)
			{
				_OnAutosamplerFinisch();
			}
		}

		/// <summary>
		/// All four values go to the host unchanged, including the programmed volume as a float.
		/// </summary>
		protected void CallAutosamplerWaitForInjection(int nVial, int nInjection, int nASLine,float fCurrentProgrammedVolume)
		{
			if (_OAutosamplerWaitForInjection != null)
				_OAutosamplerWaitForInjection(nVial, nInjection, nASLine,fCurrentProgrammedVolume);
		}

		protected void CallAutosamplerInjected()
		{
			if (_OnAutosamplerInjected != null)
				_OnAutosamplerInjected();
		}

		protected void CallAutosamplerErrorStop(AutosamplerErrorReason r)
		{
			if (_OnAutosamplerErrorStop != null)
			{
				_OnAutosamplerErrorStop(r);
			}
		}

		protected void CallAutosamplerTimeToInjectionChanged(TimeSpan ts)
		{
			if (_OnAutosamplerTimeToInjectionChanged != null)
			{
				_OnAutosamplerTimeToInjectionChanged(ts);
			}
		}

		/// <summary>
		/// The calibration type is a raw byte passed straight through, alongside the report file
		/// path.
		/// </summary>
		protected void CallAutosamplerNewSequens(byte bCalibrationTyp, string ReportFile)
		{
			if (_OnAutosamplerNewSequens != null)
			{
				_OnAutosamplerNewSequens(bCalibrationTyp, ReportFile);
			}
		}

		protected void CallAutosamplerSequnsFinish()
		{
			if (_OnAutosamplerSequnsFinish != null)
			{
				_OnAutosamplerSequnsFinish();
			}
		}

		 //Events Handler
		 //Timer
		 public virtual void OnInitializeDevices()
		 { }

		 public virtual void OnClose()
		 { }

		 public virtual void OnStopDevices()
		 { }

		
		  /// <summary>
		  /// The host hands over the current time, a function type number and a parameter list. The
		  /// bool tells the override how to read those parameters.
		  /// </summary>
		  public virtual void OnPerfromLCFunk(float CurrentTime, int nFunctionTyp, List<float> Parameter, bool bNextParamerHaveTheTime)
		 { }
		  
		  public virtual void OnBeginPreviewLCFunctionTransmit()
		  { }

		  /// <summary>
		  /// The same data arrives as in OnPerfromLCFunk, but with a time instead of a current
		  /// time, for previewing while a method is being set up.
		  /// </summary>
		  public virtual void OnPreviewLCFunctionOnMethodInit(float Time, int nFunctionTyp, List<float> Parameter)
		  { }

		  public virtual void OnEndPreviewLCFunctionTransmit()
		  { }

		  /// <summary>
		  /// The base returns true for every error code. An override can return false for codes it
		  /// wants to answer differently.
		  /// </summary>
		  public virtual bool OnStandardDeviceError(DeviceErrorCode Error)
		  { return true; }

		  /// <summary>
		  /// The base answer is false. A plug-in that returns true here also needs to override the
		  /// autosampler properties and StartRun below, because their base versions throw.
		  /// </summary>
		  public virtual bool IsAutosamplerControler
		  {
			  get { return false; }
		  }	

		  public virtual TimeSpan AutosamplerTimeToNextInjection
		  {
			  // Reading any of these properties on a plug-in that does not override it throws a
			  // plain Exception naming the property.
			  get { throw new Exception("Autosampler Propertie not implemented AutosamplerTimeToNextInjection"); }
		  }

		  public virtual bool IsAutosamplerFinisch
		  {
			  get { throw new Exception("Autosampler Propertie not implemented IsAutosamplerFinisch"); }
		  }

		  public virtual float AutosamplerCurrentVialRuntime
		  {
			  get { throw new Exception("Autosampler Propertie not implemented AutosamplerCurrentVialRuntime"); }
		  }

		  public virtual int AutosamplerNextVialNo
		  {
			  get { throw new Exception("Autosampler Propertie not implemented AutosamplerNextVialNo"); }
		  }

		  public virtual int AutosamplerNextInjectionNo
		  {
			  get { throw new Exception("Autosampler Propertie not implemented AutosamplerNextInjectionNo"); }
		  }

		  public virtual Form AutosamplerInjectionForm
		  {
			  // Unlike the properties above it, this one returns null by default, so hosts can
			  // read it safely and test for null.
			  get { return null; }
		  }

		  public virtual void StartRun(int nStartASLine, int nStartASVial, int nStartASInjection)
		  {
			  // StartRun throws unless overridden, while StopRun below is an empty no-op. Stopping
			  // a plug-in that has no autosampler support therefore does nothing.
			  throw new Exception("Autosampler Method not implemented StartRun");
		  }

		  public virtual void StopRun()
		  {}


		  /// <summary>
		  /// The ref parameter lets an override hand a track type back alongside the returned
		  /// string. The base leaves nTrackType as it is and returns null.
		  /// </summary>
		  public virtual string OnRecordsAdditionalTracks(ref int nTrackType)
		  {
			  return null;
		  }

		  /// <summary>
		  /// The base returns null rather than an empty array, so callers need to check for null
		  /// before reading track definitions.
		  /// </summary>
		  public virtual string[] OnAdditionalTrackDefinition()
		  {
			  return null;
		  }
	}
}
