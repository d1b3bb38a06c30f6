/*
 * Holds the settings for one Amino run as public fields with defaults. AminoProgramm builds a
 * pump, temperature, analysis and device-configuration part in its constructor. Their values have
 * the same shape as the arguments of AminoDeviceControl's Transmit methods. AminoLCFunction pairs
 * a time with a command and a list of float parameters.
 */
using System.Collections.Generic;

namespace Amino
{
	#region Programm
	public class AminoProgramm
	{
		public PumpProgram	Pump;
        public TemperatureProgram Temperature;
        public AnalysisProgram Analysis;
        public ConfigurationProgramm Configuration;
		public AminoProgramm()
		{
			Pump = new PumpProgram();
            Temperature = new TemperatureProgram();
			Analysis = new AnalysisProgram();
            Configuration = new ConfigurationProgramm();
		}
		/// <summary>
		/// Time and TemperaturePerTime are parallel arrays of exactly 11 entries, where index i of
		/// one belongs to index i of the other; TransmitTemperaturProgramm in AminoDeviceControl
		/// throws for any other length.
		/// </summary>
		public class TemperatureProgram
		{		
			public int StartTemperature;
			public float[] Time;	
			public int[] TemperaturePerTime;
            		
			public TemperatureProgram()
			{
                StartTemperature = 56;
                Time = new float[11];
                TemperaturePerTime = new int[11];//Megnge 11
                for (int i = 0; i < 11; i++)//für jeden Temperaturwert die angepasste zeit auf 0.0 setzen
                {
                    Time[i] = 0;
                    TemperaturePerTime[i] = 56;
                }
                // After the loop every temperature is 56 and every time is 0.0, except Time[0],
                // which becomes 60.
                Time[0] = 60;//beim ersten wert ist zeit start
			}
		}

        public class ConfigurationProgramm
        {
            public int HightPressureDelay = 2;
            public int LowPressureDelay = 10;
            public int WaveA = 570;
            public int WaveB = 440;
            public int FlowRange = 0;
            public ConfigurationProgramm()
            {
                HightPressureDelay = 2;
                LowPressureDelay = 10;
                WaveA = 570;
                WaveB = 440;
                FlowRange = 0;
            }
        }
		public class PumpProgram
		{
			public float	Flow;		
			public int 		MinPressure;
			public int 		MaxPressure;
				
			public PumpProgram()
			{
				Flow = 0;
				MinPressure = 0;
				MaxPressure = 100;
			}
		}
		public class AnalysisProgram
		{
			public int	RectorTemperature;
            public float ValveOnTime = 60;
            public float ValveOffTime = 0;
            public float AutoZeroTime = 500; 

			public AnalysisProgram()
			{
                RectorTemperature = 82;
                ValveOnTime = 60;
                ValveOffTime = 0;
                AutoZeroTime = 500;                
            }
		}
	}

	#endregion

	#region LC Programm

	internal class AminoLCFunction
	{
		public float 								Time;
		public Configurator.LCExtenstionCommand Function;
		public List<float> 							Parameter;

		public AminoLCFunction()
		{
			Parameter = new List<float>();
		}
		/// <summary>
		/// Keeps the caller's list itself rather than a copy, so later changes to that list show in
		/// Parameter; passing null leaves Parameter null, while the parameterless constructor
		/// always creates an empty list.
		/// </summary>
		public AminoLCFunction(float Time,Configurator.LCExtenstionCommand Function,List<float> Parameter)
		{
			this.Time = Time;
			this.Function = Function;
			this.Parameter = Parameter;
		}
	}

	#endregion
}
