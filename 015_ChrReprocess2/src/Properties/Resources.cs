using System.Drawing;

namespace ChrReprocess2.Properties
{
    /// <summary>
    /// The toolbar, menu and dialog pictures. The original art is not part of the sources: each is a
    /// blank placeholder of toolbar size.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap AnnoArea { get { return new Bitmap(16, 16); } }
        internal static Bitmap AnnoName { get { return new Bitmap(16, 16); } }
        internal static Bitmap AnnoNo { get { return new Bitmap(16, 16); } }
        internal static Bitmap AnnoTime { get { return new Bitmap(16, 16); } }
        internal static Bitmap ArrowDown { get { return new Bitmap(16, 16); } }
        internal static Bitmap ArrowUp { get { return new Bitmap(16, 16); } }
        internal static Bitmap AutomaticIntegration { get { return new Bitmap(16, 16); } }
        internal static Bitmap Baseline { get { return new Bitmap(16, 16); } }
        internal static Bitmap Chr6DAD { get { return new Bitmap(16, 16); } }
        internal static Bitmap ChromStlyeStd { get { return new Bitmap(16, 16); } }
        internal static Bitmap ChromStyleDash { get { return new Bitmap(16, 16); } }
        internal static Bitmap ChromStylePoints { get { return new Bitmap(16, 16); } }
        internal static Bitmap ChromeBrowse { get { return new Bitmap(16, 16); } }
        internal static Bitmap Clock { get { return new Bitmap(16, 16); } }
        internal static Bitmap Close { get { return new Bitmap(16, 16); } }
        internal static Bitmap ColorSetup { get { return new Bitmap(16, 16); } }
        internal static Bitmap Comment16 { get { return new Bitmap(16, 16); } }
        internal static Bitmap CostumScale { get { return new Bitmap(16, 16); } }
        internal static Bitmap Delete { get { return new Bitmap(16, 16); } }
        internal static Bitmap DeleteAll { get { return new Bitmap(16, 16); } }
        internal static Bitmap DeleteSelection { get { return new Bitmap(16, 16); } }
        internal static Bitmap DeleteSpikes { get { return new Bitmap(16, 16); } }
        internal static Bitmap DisplayChrom { get { return new Bitmap(16, 16); } }
        internal static Bitmap DisplayResults { get { return new Bitmap(16, 16); } }
        internal static Bitmap ExChrom { get { return new Bitmap(16, 16); } }
        internal static Bitmap ExSpec { get { return new Bitmap(16, 16); } }
        internal static Bitmap ExpSkim { get { return new Bitmap(16, 16); } }
        internal static Bitmap ExportArrow { get { return new Bitmap(16, 16); } }
        internal static Bitmap ExportRedArrow { get { return new Bitmap(16, 16); } }
        internal static Bitmap FixScale { get { return new Bitmap(16, 16); } }
        internal static Bitmap Folder_Open { get { return new Bitmap(16, 16); } }
        internal static Bitmap Gradient { get { return new Bitmap(16, 16); } }
        internal static Bitmap HelpBulb { get { return new Bitmap(16, 16); } }
        internal static Bitmap InfoVial { get { return new Bitmap(16, 16); } }
        internal static Bitmap IntMenu { get { return new Bitmap(16, 16); } }
        internal static Bitmap Lot { get { return new Bitmap(16, 16); } }
        internal static Bitmap ManuelIntegration { get { return new Bitmap(16, 16); } }
        internal static Bitmap MethodProtokoll { get { return new Bitmap(16, 16); } }
        internal static Bitmap NextChrom { get { return new Bitmap(16, 16); } }
        internal static Bitmap ParameterButton { get { return new Bitmap(16, 16); } }
        internal static Bitmap ParameterButtonHover { get { return new Bitmap(16, 16); } }
        internal static Bitmap PeakPurity { get { return new Bitmap(16, 16); } }
        internal static Bitmap Plane { get { return new Bitmap(16, 16); } }
        internal static Bitmap PrevChrom { get { return new Bitmap(16, 16); } }
        internal static Bitmap Printer { get { return new Bitmap(16, 16); } }
        internal static Bitmap Range { get { return new Bitmap(16, 16); } }
        internal static Bitmap Redo { get { return new Bitmap(16, 16); } }
        internal static Bitmap ResultGridConfig { get { return new Bitmap(16, 16); } }
        internal static Bitmap Save11 { get { return new Bitmap(16, 16); } }
        internal static Bitmap SearchSpectra { get { return new Bitmap(16, 16); } }
        internal static Bitmap SetIntensity2D { get { return new Bitmap(16, 16); } }
        internal static Bitmap SetIntesity { get { return new Bitmap(16, 16); } }
        internal static Bitmap SetIntesity3D { get { return new Bitmap(16, 16); } }
        internal static Bitmap ShowPeakWindow { get { return new Bitmap(16, 16); } }
        internal static Bitmap Signum { get { return new Bitmap(16, 16); } }
        internal static Bitmap SignumMenu { get { return new Bitmap(16, 16); } }
        internal static Bitmap SkimStart { get { return new Bitmap(16, 16); } }
        internal static Bitmap SliFile { get { return new Bitmap(16, 16); } }
        internal static Bitmap SpecForPeak { get { return new Bitmap(16, 16); } }
        internal static Bitmap Split { get { return new Bitmap(16, 16); } }
        internal static Bitmap TanSkim { get { return new Bitmap(16, 16); } }
        internal static Bitmap TanSkimEnd { get { return new Bitmap(16, 16); } }
        internal static Bitmap TransformationIcon { get { return new Bitmap(16, 16); } }
        internal static Bitmap Undo { get { return new Bitmap(16, 16); } }
        internal static Bitmap _3DPlot { get { return new Bitmap(16, 16); } }
        internal static Bitmap comparechrom { get { return new Bitmap(16, 16); } }
        internal static Bitmap userAccounts { get { return new Bitmap(16, 16); } }

        /// <summary>
        /// The image lists' pictures (their ImageStream in the layouts) are not in the tree: an
        /// empty list gets count blank images of its size, so that the lists' indexes and key names hold.
        /// </summary>
        internal static void FillBlank(System.Windows.Forms.ImageList list, int count)
        {
            while (list.Images.Count < count)
                list.Images.Add(new Bitmap(list.ImageSize.Width, list.ImageSize.Height));
        }
    }
}
