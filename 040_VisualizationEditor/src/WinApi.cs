using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace VisualizationEditor
{
    /// <summary>
    /// The desktop window manager's glass frame (dwmapi.dll). Where there is no DWM (no dwmapi,
    /// as under Mono), composition counts as off and the form draws its own background.
    /// </summary>
    public static class WinApi
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct MARGINS
        {
            public int m_Left;
            public int m_Right;
            public int m_Top;
            public int m_Buttom;
        }

        [DllImport("dwmapi.dll", EntryPoint = "DwmIsCompositionEnabled")]
        private static extern int DwmIsCompositionEnabled(out bool pfEnabled);

        [DllImport("dwmapi.dll", EntryPoint = "DwmExtendFrameIntoClientArea")]
        private static extern int DwmExtendFrame(IntPtr hWnd, ref MARGINS pMarInset);

        public static bool IsDwmIsCompositionEnabled()
        {
            try
            {
                bool bEnabled;
                return DwmIsCompositionEnabled(out bEnabled) == 0 && bEnabled;
            }
            catch (Exception)
            {
                // DllNotFoundException / EntryPointNotFoundException: no DWM here.
                return false;
            }
        }

        public static void DwmExtendFrameIntoClientArea(IntPtr hWnd, ref MARGINS Margins)
        {
            try
            {
                DwmExtendFrame(hWnd, ref Margins);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Black is what DWM shows as glass.
        /// </summary>
        public static void FillBlackRegion(Graphics g, Rectangle r)
        {
            g.FillRectangle(Brushes.Black, r);
        }
    }
}
