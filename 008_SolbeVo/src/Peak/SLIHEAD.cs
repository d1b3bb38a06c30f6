using System.Runtime.InteropServices;

namespace SolbeVo.Peak
{
	/// <summary>
	/// Fixed-layout header of a chromatogram (slice) object, the fields of ChromatogramHeader in its order;
	/// the point count stands at +4 and the slice width at +8, the points (floats) follow the header.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
	public unsafe struct SLIHEAD
	{
		public uint version;
		public uint no;
		public uint slirt;
		public float runtime;
		public float vmin;
		public float vmax;
		public fixed char dimension[16];
		public float wavelength;
		public float InjectionVolume;
		public uint channel;
		public float recoffset;
		public float recfactor;
		public ushort Injection_Vial;
		public ushort InjetionProVial;
		public fixed char SampleID[64];
		public float Factor;
		public float Weight;
		public float Int_Std;
		public ushort ConcLevel;
		public ushort CalibType;
	}
}
