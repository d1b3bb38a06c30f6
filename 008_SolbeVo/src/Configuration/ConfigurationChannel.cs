/*
 * Describes one named channel by number, with an offset, a factor and a dimension string. The
 * class only stores these values and applies no arithmetic to them.
 */
namespace SolbeVo.Configuration
{
	public class ConfigurationChannel
	{
		private string _Name;
		private int _nChannel;
		private float _fOffset;
		private float _fFactor;
		private string _Dimension;

		/// <summary>
		/// Leaves Name and Dimension null and Channel, Offset and Factor at zero.
		/// </summary>
		public ConfigurationChannel()
		{
		}

		public ConfigurationChannel(string name, int channel, string dimension, float offset, float factor)
		{
			_Name = name;
			_nChannel = channel;
			_Dimension = dimension;
			_fOffset = offset;
			_fFactor = factor;
		}

		public string Name {
			get { return _Name; }
			set { _Name = value; }
		}

		public string Dimension {
			get { return _Dimension; }
			set { _Dimension = value; }
		}

		public int Channel {
			get { return _nChannel; }
			set { _nChannel = value; }
		}

		public float Offset {
			get { return _fOffset; }
			set { _fOffset = value; }
		}

		public float Factor {
			get { return _fFactor; }
			set { _fFactor = value; }
		}
	}
}
