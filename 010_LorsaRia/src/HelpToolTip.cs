namespace LorsaRia
{
    /// <summary>
    /// The info icon with one hint (AcquisitionPage): a HelpControl holding that hint.
    /// </summary>
    internal class HelpToolTip : HelpControl
    {
        public HelpToolTip(string text, string caption)
        {
            AddToolStrip(caption, text);
        }
    }
}
