namespace SolbeVo.Chromatogramm
    {
    /// <summary>
    /// ChromatogramHeader
    /// </summary>
    public class ChromatogramHeader
        {
        /// <summary>
        /// version
        /// </summary>
        public uint version;
        /// <summary>
        /// no
        /// </summary>
        public uint no;
        /// <summary>
        /// slirt
        /// </summary>
        public uint slirt;
        /// <summary>
        /// runtime
        /// </summary>
        public float runtime;
        /// <summary>
        /// vmin
        /// </summary>
        public float vmin;
        /// <summary>
        /// vmax
        /// </summary>
        public float vmax;
        /// <summary>
        /// dimension
        /// </summary>
        public string dimension;
        /// <summary>
        /// wavelength
        /// </summary>
        public float wavelength;
        /// <summary>
        /// InjectionVolume
        /// </summary>
        public float InjectionVolume;
        /// <summary>
        /// channel
        /// </summary>
        public uint channel;
        /// <summary>
        /// recoffset
        /// </summary>
        public float recoffset;
        /// <summary>
        /// recfactor
        /// </summary>
        public float recfactor;
        /// <summary>
        /// Injection_Vial
        /// </summary>
        public ushort Injection_Vial;
        /// <summary>
        /// InjetionProVial
        /// </summary>
        public ushort InjetionProVial;
        /// <summary>
        /// SampleID
        /// </summary>
        public string SampleID;
        /// <summary>
        /// Factor
        /// </summary>
        public float Factor;
        /// <summary>
        /// Weight
        /// </summary>
        public float Weight;
        /// <summary>
        /// Int_Std
        /// </summary>
        public float Int_Std;
        /// <summary>
        /// ConcLevel
        /// </summary>
        public ushort ConcLevel;
        /// <summary>
        /// CalibType
        /// </summary>
        public ushort CalibType;
        }
    }
