using System;
using System.Windows.Forms;
using SolbeVo;
using EvtaVan;
using Microsoft.Win32;

namespace Amino
{
	public class SolventCalculator
    {
        /// <summary>
        /// Bottle capacities, which serve as the 100 percent reference when fill levels are turned
        /// into percentages for the display.
        /// </summary>
        private float _SolvAVolumn;
        private float _SolvBVolumn;
        private float _SolvCVolumn;
        private float _SolvDVolumn;
		private float _WaterVolumn;
        private float _NinhydrinVolumen;
        private float _WasteVolumn;
        /// <summary>
        /// Current fill levels in the same units as the capacities. Each timer tick lowers them,
        /// except for waste, which rises.
        /// </summary>
        private float _SolvA;
		private float _SolvB;
		private float _SolvC;
		private float _SolvD;
		private float _Water;
		private float _Ninhydrin;
		private float _Waste;
		private System.Timers.Timer _CalculationTimer;
        private Runtime _Runtime;

        /// <summary>
        /// _Runtime is assigned before Load is called, because Load ends with Update, which reports
        /// to _Runtime.
        /// </summary>
        public SolventCalculator(Runtime Controler, float MaxA, float MaxB, float MaxC, float MaxD, float MaxWater,float MaxNinhydrin, float MaxWaste)
        {
            _Runtime = Controler;
            _SolvAVolumn = MaxA;
            _SolvBVolumn = MaxB;
            _SolvCVolumn = MaxC;
            _SolvDVolumn= MaxD;
            _WaterVolumn = MaxWater;
            _NinhydrinVolumen = MaxNinhydrin;
            _WasteVolumn = MaxWaste;

            Load();

            // The 5000 ms interval is also the time step used in the volume calculation.
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so ticks run off the UI
            // thread.
            _CalculationTimer = new System.Timers.Timer(5000);
            _CalculationTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnCalculateSolvents);
        }

        /// <summary>
        /// Reads each stored fill level from the registry. A missing value falls back to the
        /// bottle's capacity (full), and waste falls back to 0 (empty). If parsing fails, the catch
        /// swallows the error, so fields read before the failure keep their new values and later
        /// fields keep their previous ones.
        /// </summary>
        public void Load()
        {
            try
            {
                RegistryKey key;
                key = Registry.CurrentUser.CreateSubKey("Software\\BRIDEDEX GmbH\\ChrRuntime\\" + "Amino");
                // The value is written with ToString and read with float.Parse, and both use the
                // current culture, so the round trip depends on the culture staying the same.
                _SolvA = float.Parse((string)key.GetValue("SolvAFillState", _SolvAVolumn.ToString()));
                _SolvB = float.Parse((string)key.GetValue("SolvBFillState", _SolvBVolumn.ToString()));
                _SolvC = float.Parse((string)key.GetValue("SolvCFillState", _SolvCVolumn.ToString()));
                _SolvD = float.Parse((string)key.GetValue("SolvDFillState", _SolvDVolumn.ToString()));
                _Water = float.Parse((string)key.GetValue("WaterFillState", _WaterVolumn.ToString()));
                _Ninhydrin = float.Parse((string)key.GetValue("NinhydrinFillState", _NinhydrinVolumen.ToString()));
				_Waste = float.Parse((string)key.GetValue("WasteFillState", "0"));
                key.Close();

                Update();
			
		}
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Saves the current fill levels as strings under the same key that Load reads, so they
        /// carry over to the next Load. Errors are swallowed.
        /// </summary>
        public void Save()
        {

            try
            {
                RegistryKey key;
                key = Registry.CurrentUser.CreateSubKey("Software\\BRIDEDEX GmbH\\ChrRuntime\\" + "Amino");
                key.SetValue("SolvAFillState", _SolvA.ToString(), RegistryValueKind.String);
                key.SetValue("SolvBFillState", _SolvB.ToString(), RegistryValueKind.String);
                key.SetValue("SolvCFillState", _SolvC.ToString(), RegistryValueKind.String);
                key.SetValue("SolvDFillState", _SolvD.ToString(), RegistryValueKind.String);
                key.SetValue("WaterFillState", _Water.ToString(), RegistryValueKind.String);
                key.SetValue("NinhydrinFillState", _Ninhydrin.ToString(), RegistryValueKind.String);
                key.SetValue("WasteFillState", _Waste.ToString(), RegistryValueKind.String);
                key.Close();

		}
            catch (Exception)
            {
                
            }
        }

        public void Start()
        {
            _CalculationTimer.Start();
        }

        public void Stop()
        {
            _CalculationTimer.Stop();
        }

        /// <summary>
        /// Runs once per tick. It subtracts the volume pumped since the last tick from the source
        /// bottles, adds the same total to the waste bottle and pushes percentages to the display.
        /// Each stage has its own try block, so a failure in one stage does not skip the others.
        /// </summary>
        private void OnCalculateSolvents(object sender, System.Timers.ElapsedEventArgs e)
        {
            float a,b,c,d,dummy,GradientFlow;
            float Flow = 0;
			float NinhydrinFlow;

            try
            {

                //Gradientpump
                _Runtime.GetGradientPumpInformation(out GradientFlow, out dummy, out a, out b, out c, out d);           

                if (GradientFlow > 0)
                {
                    // Converts the flow per minute into the volume for one tick. With a 5000 ms
                    // interval the factor is 5000/1000/60 ≈ 0.0833, so a flow of 0.6 gives 0.05.
                    Flow = GradientFlow * ((float)_CalculationTimer.Interval / 1000 / 60); 
                    // a through d are mixing percentages. For example, 40 % of 0.05 gives 0.02
                    // drawn from bottle A.
                    a = a * Flow / 100;
                    b = b * Flow / 100;
                    c = c * Flow / 100;
                    d = d * Flow / 100;
                    _SolvA -= a;
                    _SolvB -= b;
                    _SolvC -= c;
                    _SolvD -= d;
                    if (_SolvA < 0) _SolvA = 0;
                    if (_SolvB < 0) _SolvB = 0;
                    if (_SolvC < 0) _SolvC = 0;
                    if (_SolvD < 0) _SolvD = 0;
                    // Reports integer percentages truncated toward zero. For example, 250 left of
                    // 500 gives 50.
                    _Runtime.UpdateGradientPumpSolventBottels((int)(_SolvA * 100 / _SolvAVolumn), (int)(_SolvB * 100 / _SolvBVolumn), (int)(_SolvC * 100 / _SolvCVolumn), (int)(_SolvD * 100 / _SolvDVolumn));
                }

            }
            catch (Exception)
            {

            }

            try
            {
                // The reagent flow uses the same per-tick time factor as the gradient flow.
                NinhydrinFlow = _Runtime.AminoDeviceControl.CurrentStatus.Flow * ((float)_CalculationTimer.Interval / 1000 / 60);
                Flow = Flow + NinhydrinFlow;
                // A ValveOnTime of zero means the reagent volume is drawn from the ninhydrin
                // bottle. Any other value means it is drawn from the water bottle.
                if (_Runtime.CurrentProgramm.Analysis.ValveOnTime == 0)
                    _Ninhydrin -= NinhydrinFlow;
                else
                    _Water -= NinhydrinFlow;
                if (_Ninhydrin < 0) _Ninhydrin = 0;
                if (_Water < 0) _Water = 0;
                _Runtime.UpdateReagentPumpSolventBottels((int)(_Water * 100 / _WaterVolumn), (int)(_Ninhydrin * 100 / _NinhydrinVolumen));
            }
            catch (Exception)
            {

            }

            try
            {
                // Waste is never clamped, so its percentage can go above 100.
                _Waste += Flow;
                _Runtime.UpdateWasteBottel((int)(_Waste * 100 / _WasteVolumn));
            }
            catch(Exception)
            {

            }
        }

        /// <summary>
        /// Pushes the stored levels to the display as percentages of capacity without changing
        /// them.
        /// </summary>
        public void Update()
        {
            _Runtime.UpdateGradientPumpSolventBottels((int)(_SolvA * 100 / _SolvAVolumn), (int)(_SolvB * 100 / _SolvBVolumn), (int)(_SolvC * 100 / _SolvCVolumn), (int)(_SolvD * 100 / _SolvDVolumn));
            _Runtime.UpdateReagentPumpSolventBottels((int)(_Water * 100 / _WaterVolumn), (int)(_Ninhydrin * 100 / _NinhydrinVolumen));
            _Runtime.UpdateWasteBottel((int)(_Waste * 100 / _WasteVolumn));
        }

		/// <summary>
		/// None of these setters call Update or Save, so a new value appears only after the next
		/// tick or Update call, and persists only after Save.
		/// </summary>
		public float SolvAVolumn
		{
			set { _SolvAVolumn = value; }
			get { return _SolvAVolumn; }
		}

		public float SolvBVolumn
		{
			set { _SolvBVolumn =  value; }
			get { return _SolvBVolumn; }
		}

		public float SolvCVolumn
		{
			set { _SolvCVolumn = value; }
			get { return _SolvCVolumn; }
		}

		public float SolvDVolumn
		{
			set { _SolvDVolumn =  value; }
			get { return _SolvDVolumn; }
		}

		public float WaterVolumn
		{
			set { _WaterVolumn = value; }
			get { return _WaterVolumn; }
		}

        public float NinhydrinVolumen
        {
            set { _NinhydrinVolumen = value; }
            get { return _NinhydrinVolumen; }
        }

        public float WasteVolumn
        {
            set { _WasteVolumn = value; }
            get { return _WasteVolumn; }
        }

        public float SolvA
        {
            set { _SolvA = value; }
            get { return _SolvA; }
        }

        public float SolvB
        {
            set { _SolvB = value; }
            get { return _SolvB; }
        }

        public float SolvC
        {
            set { _SolvC = value; }
            get { return _SolvC; }
        }

        public float SolvD
        {
            set { _SolvD = value; }
            get { return _SolvD; }
        }

        public float Water
        {
            set { _Water = value; }
            get { return _Water; }
        }

        public float Ninhydrin
        {
            set { _Ninhydrin = value; }
            get { return _Ninhydrin; }
        }

        public float Waste
        {
            set { _Waste = value; }
            get { return _Waste; }
        }
    }
}
