using System.Drawing;
using System.Resources;

namespace ChrSequence.Properties
{
    /// <summary>
    /// The part's texts (Resources.resx beside this file) and images. The art is not in the tree:
    /// blank placeholders of the sizes the callers draw stand in.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager _rm = new ResourceManager("ChrSequence.Properties.Resources", typeof(Resources).Assembly);

        private static string S(string name) { return _rm.GetString(name); }

        internal static string GenerelMessageBoxTitle { get { return S("GenerelMessageBoxTitle"); } }
        internal static string OpenMethod { get { return S("OpenMethod"); } }
        internal static string CalibrationModeNone { get { return S("CalibrationModeNone"); } }
        internal static string CalibrationModeOnePoint { get { return S("CalibrationModeOnePoint"); } }
        internal static string CalibrationModeAverage { get { return S("CalibrationModeAverage"); } }
        internal static string CalibrationModMulti { get { return S("CalibrationModMulti"); } }
        internal static string AdditionaScattering { get { return S("AdditionaScattering"); } }
        internal static string AdditionalNothing { get { return S("AdditionalNothing"); } }
        internal static string DecimalPoint { get { return S("DecimalPoint"); } }
        internal static string DecimalComma { get { return S("DecimalComma"); } }
        internal static string Semicolon { get { return S("Semicolon"); } }
        internal static string Tabulator { get { return S("Tabulator"); } }
        internal static string To { get { return S("To"); } }
        internal static string Vial { get { return S("Vial"); } }
        internal static string NoPrint { get { return S("NoPrint"); } }
        internal static string DeleteSeqence { get { return S("DeleteSeqence"); } }
        internal static string DeleteSequencePart { get { return S("DeleteSequencePart"); } }
        internal static string ShowHideSampleTable { get { return S("ShowHideSampleTable"); } }
        internal static string SaveChanges { get { return S("SaveChanges"); } }
        internal static string SequenceFileFilter { get { return S("SequenceFileFilter"); } }
        internal static string NoSequenceLoaded { get { return S("NoSequenceLoaded"); } }
        internal static string CSVColumnMissing { get { return S("CSVColumnMissing"); } }

        internal static Bitmap AddAutosamplerSeq { get { return new Bitmap(32, 32); } }
        internal static Bitmap Delete { get { return new Bitmap(16, 16); } }
        internal static Bitmap DeleteHover { get { return new Bitmap(16, 16); } }
        internal static Bitmap Foulder16 { get { return new Bitmap(16, 16); } }
        internal static Bitmap fileopen_24 { get { return new Bitmap(24, 24); } }
        internal static Bitmap HideSampleTable { get { return new Bitmap(16, 16); } }
        internal static Bitmap HideSampleTableHover { get { return new Bitmap(16, 16); } }
        internal static Bitmap ShowSampleTable { get { return new Bitmap(16, 16); } }
        internal static Bitmap ShowSampleTableHover { get { return new Bitmap(16, 16); } }

        // Frame of the manual editor (corners and edges around a filled middle).
        internal static Bitmap MJ_TopLeft { get { return new Bitmap(8, 8); } }
        internal static Bitmap MJ_Top { get { return new Bitmap(8, 8); } }
        internal static Bitmap MJ_TopRight { get { return new Bitmap(8, 8); } }
        internal static Bitmap MJ_Left { get { return new Bitmap(8, 8); } }
        internal static Bitmap MJ_Right { get { return new Bitmap(8, 8); } }
        internal static Bitmap MJ_DownLeft { get { return new Bitmap(8, 8); } }
        internal static Bitmap MJ_Bottom { get { return new Bitmap(8, 8); } }
        internal static Bitmap MJ_BottomRight { get { return new Bitmap(8, 8); } }

        // Frame of an autosampler block: the top band over the settings, the lower frame around
        // the vial table.
        internal static Bitmap TopFrameLeft { get { return new Bitmap(8, 100); } }
        internal static Bitmap TopFrameMid { get { return new Bitmap(8, 100); } }
        internal static Bitmap TopFrameRight { get { return new Bitmap(8, 100); } }
        internal static Bitmap DownTopLeft { get { return new Bitmap(6, 6); } }
        internal static Bitmap DownTopMid { get { return new Bitmap(6, 6); } }
        internal static Bitmap DownTopRight { get { return new Bitmap(6, 6); } }
        internal static Bitmap DownMidLeft { get { return new Bitmap(6, 6); } }
        internal static Bitmap DownMidRight { get { return new Bitmap(6, 6); } }
        internal static Bitmap DownBottLeft { get { return new Bitmap(6, 6); } }
        internal static Bitmap DownBottMid { get { return new Bitmap(6, 6); } }
        internal static Bitmap DownBottRight { get { return new Bitmap(6, 6); } }
    }
}
