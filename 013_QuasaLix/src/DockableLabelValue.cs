/*
 * Identifiers for the value a dockable label shows, numbered in blocks. 10 to 28 cover the current
 * page, file, date, time, user and free text. 1000 to 1020 cover method settings. 2000 to 3102
 * cover chromatogram, sample, spectrum notice and start values, and 4000 is the channel name.
 * Every member has an explicit number, so adding a member shifts no other.
 */
using System.Windows.Forms;

namespace QuasaLix
{
    public enum DockableLabelValue : uint
    {
        
        /// <summary>
        /// Zero is the default value of any uninitialised field of this enum type.
        /// </summary>
        Nothing =0,
        //====================================
        //Configuration Parameter for Sample
        //===================================
         CurrentPageCount = 10,
         PageCount=11,
         CurrentFullFileName = 20,
         CurrentFileName = 21,
         CurrentDate = 22,
         CurrentTime = 23,
         CurrentSampleID=24,
         CurrentPrintShapeFilename =25,
         CurrentPrintShapeFilenameFull=26,
         CurrentUser = 27,
         UserText = 28,
         //====================================
        //Block Parameter for Method
        //===================================
        MethodAutor = 1000,
        MethodCreatingDate =1001,
        MethodNotes=1002,
        MethodASAvailable=1003,
        MethodLCAvailable=1004,
        MethodNameGenerator=1005,
        MethodSlirt=1006,
        MethodRuntime=1007,
        MethodDocumentation=1008,
        MethodChannelTyp=1009,
        MethodChannelWaveLength=1010,
        MethodChannelCalcBase=1011,
        MethodChannelClacMethod=1012,
        MethodChannelColumnLength=1013,
        MethodChannelColumnDeatTime=1014,
        MethodChannelSensitivity=1015,
        MethodFilename=1016,
        MethodFullFilename=1017,
        MethodChannelConcentrationLevel=1018,
        MethodChannelCalculationUnit=1019,
        MethodChannelResolution=1020,
        //====================================
        //Block Parameter for Sample
        //===================================
        ChromatogramVersion = 2000,
        ChromatogramPointNo=2001,
        ChromatogramWaveLength=2002,
        /// <summary>
        /// 2003 is skipped. No member has that value, so casting 2003 gives an unnamed enum value.
        /// </summary>
        ChromatogramChannel=2004,
        ChromatogramRecordOffset=2005,
        ChromatogramRecordFactor=2006,
        ChromatogramInjectionVial=2007,
        ChromatogramInjectionsPerVial=2008,
        ChromatogramSampleID=2009,
        ChromatogramSampleFactor=2010,
        ChromatogramSampleWeight=2011,
        ChromatogramSampleIntStd=2012,
        ChromatogramSampleLvl=2013,
        ChromatogramRuntime=2014,
        ChromatogramSampleInfo=2015,
        ChromatogramInjectionVolume = 2016,
        /// <summary>
        /// SpectrumNotice n has the value 2999 + n, so SpectrumNotice0 is 2999 and SpectrumNotice15
        /// is 3014.
        /// </summary>
        SpectrumNotice0=2999,
        SpectrumNotice1=3000,
        SpectrumNotice2=3001,
        SpectrumNotice3=3002,
        SpectrumNotice4=3003,
        SpectrumNotice5=3004,
        SpectrumNotice6=3005,
        SpectrumNotice7=3006,
        SpectrumNotice8=3007,
        SpectrumNotice9=3008,
        SpectrumNotice10=3009,
        SpectrumNotice11=3010,
        SpectrumNotice12=3011,
        SpectrumNotice13=3012,
        SpectrumNotice14=3013,
        SpectrumNotice15=3014,
        /// <summary>
        /// The next block starts at 3100, after the last spectrum notice at 3014.
        /// </summary>
        PumpStartPressure=3100,
        ChromatogramStartTime=3101,
         ChromatogramStartDate=3102,
        //=====================================
        // DAD
        //=====================================
        ChannelName=4000,
    }
}
