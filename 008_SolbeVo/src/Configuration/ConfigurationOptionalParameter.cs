/*
 * Describes one optional parameter of a device: a Command with its Paramter text, a Name, Units
 * and a Programmable flag. The detector, sampler and pump configurations each keep a list of
 * these.
 */
namespace SolbeVo.Configuration
{
	public class ConfigurationOptionalParameter
	{
		private string _Command;
		private string _Paramter;
		private bool _Programmable;
		private string _Name;
		private string _Units;

		public ConfigurationOptionalParameter()
		{
			_Programmable = false;
		}

		/// <summary>
		/// Sets only Command and Paramter, so Name and Units stay null.
		/// </summary>
		public ConfigurationOptionalParameter(string commmand, string parameter)
		{
			_Command = commmand;
			_Paramter = parameter;
			_Programmable = false;
		}

		public string Command {
			get { return _Command; }
			set { _Command = value; }
		}

		public string Paramter {
			get { return _Paramter; }
			set { _Paramter = value; }
		}

		public bool Programmable {
			get { return _Programmable; }
			set { _Programmable = value; }
		}

		public string Name {
			get { return _Name; }
			set { _Name = value; }
		}


		public string Units {
			get { return _Units; }
			set { _Units = value; }
		}
	}
}
