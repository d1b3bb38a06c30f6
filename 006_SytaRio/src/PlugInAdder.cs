/*
 * Lists candidate plug-in DLLs from the application folder and registers the one the user clicks
 * in the configuration's plug-in manager. The constructor sets up the exclusion list and then
 * scans the folder once. Each DLL whose name passes IsPossiblePlugIn and that can be wrapped in a
 * ChrPlugIn becomes a PlugInEntry in the flow panel. Clicking an entry updates or adds a
 * ConfigurationPlugIn for its path and then raises OnHideMe, as the exit button does.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Drawing2D;
using SolbeVo.Configuration;
using SolbeVo;
using System.IO;
using System.Reflection;
using ChrPlug;

namespace SytaRio
{
    public partial class PlugInAdder : UserControl,ConfigurationPropertieControl
    {
        private ConfigurationFile _Config;
        private Brush _Background;
        /// <summary>
        /// Upper-cased name fragments; IsPossiblePlugIn upper-cases the file name too, which makes
        /// the match case-insensitive.
        /// </summary>
        private string[] _InvalidPlugInNames;
        public PlugInAdder(ConfigurationFile cfg)
        {
            InitializeComponent();
            _Config = cfg;
            SetupBackground();
            _InvalidPlugInNames = new string[]{"SolbeVo".ToUpper()
                                               ,"Microsoft.DirectX.Direct3D".ToUpper()
                                               ,"Microsoft.DirectX.Direct3DX".ToUpper()
                                               ,"Microsoft.DirectX.DirectInput".ToUpper()
                                               ,"Microsoft.DirectX".ToUpper()
                                               ,"QuasaLix".ToUpper()
                                               ,"ChrPlug".ToUpper()
                                               ,"PCCGO32".ToUpper()
                                               ,"RALRONEX".ToUpper()
                                               ,"SytaRio".ToUpper()
                                               ,"LorsaRia".ToUpper()
                                               ,"EvtaVan".ToUpper()
                                               ,"ChrVisual".ToUpper()
                                               ,"DADView".ToUpper()};
            // Must come after _InvalidPlugInNames is set, because IsPossiblePlugIn reads that
            // array; a null array would throw inside the outer try and leave the list empty.
            LoadPlugIns(Application.StartupPath);
        }
     
        /// <summary>
        /// Scans only the top level of Dir. Failures are swallowed at two levels: if the folder
        /// can't be listed nothing is shown, and a DLL whose ChrPlugIn construction throws is
        /// skipped while the scan continues.
        /// </summary>
        private void LoadPlugIns(string Dir)
        {
            try
            {
                ChrPlugIn p;
                string[] files = Directory.GetFiles(Dir, "*.dll");
                foreach (string f in files)
                {
                    if(IsPossiblePlugIn(f))
                    {
                        try
                        {
                            p=new ChrPlugIn(f);
                            AddPlugIn(p, f);
                        }
                        catch(Exception){}
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns false when the upper-cased name contains any excluded entry. Example:
        /// "MyEvtaVanTools.dll" gives "MYEVTAVANTOOLS", which contains "EVTAVAN", so it is
        /// rejected.
        /// </summary>
        private bool IsPossiblePlugIn(string FileName)
        {
            string fileNameWithOutExtension = Path.GetFileNameWithoutExtension(FileName).ToUpper();
            foreach (string InvalidName in _InvalidPlugInNames)
            {
                if (fileNameWithOutExtension.Contains(InvalidName))
                {
                    return false;
                }
            }
            return true;
        }

        private void AddPlugIn(ChrPlugIn p, string path)
        {
            // The entry keeps both the plug-in and its path; OnPlugInSelected reads both back from
            // the clicked entry.
            PlugInEntry entry = new PlugInEntry(p, path);
            entry.Click+=OnPlugInSelected;
            PlugInsFLP.Controls.Add(entry);
        }
        /// <summary>
        /// Matches by exact path string. Every registered plug-in with the same PlugInPath gets the
        /// new Module, and a new ConfigurationPlugIn is added only when none matched, so repeated
        /// clicks do not add duplicates. Any exception, such as a sender that is not a PlugInEntry,
        /// is swallowed, and HideMe runs either way because it comes after the catch.
        /// </summary>
        private void OnPlugInSelected(object sender, EventArgs e)
        {
            try
            {
                bool found = false;
                PlugInEntry en = sender as PlugInEntry;
                if (_Config.PlugInManager == null)
                {
                    _Config.PlugInManager = new ConfigurationPlugInManager();
                }

                for (int i = 0; i < _Config.PlugInManager.PlugIns.Count; i++)
                {
                    if (_Config.PlugInManager.PlugIns[i].PlugInPath == en.PlugInPath)
                    {
                        found = true;
                        _Config.PlugInManager.PlugIns[i].Module = en.PlugIn;
                    }
                }
                if (!found)
                {
                    ConfigurationPlugIn plugin = new ConfigurationPlugIn( en.PlugInPath);
                    plugin.Module = en.PlugIn;
                    _Config.PlugInManager.PlugIns.Add(plugin);
                }
            }
            catch (System.Exception)
            {
                
            }
            HideMe();
        }

        private void SetupBackground()
        {
            _Background = new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), Color.White, Color.White, 90);
            ColorBlend cB = new ColorBlend();
            // Same layout as the MultComWizard background, but the dark band ends at 6.5% and the
            // blend finishes at 8%; for a height of 400 that is y=26 to y=32.
            cB.Positions = new[] { 0, 0.065F, 0.08F, 1 };
            cB.Colors = new Color[]{Color.FromArgb(240,39,126,158),Color.FromArgb(240,39,126,158), 
                                    Color.FromArgb(240,184,197,204),Color.FromArgb(240,184,197,204)};
            (_Background as LinearGradientBrush).InterpolationColors = cB;
        }
        #region Drawing
        private void OnPaint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.HighQuality;
            ConfigurationView.DrawRoundedRectangle(g, 0, 0, Width, Height, 35.0F, _Background, null);
        }
        #endregion

        /// <summary>
        /// Nothing is refreshed on show; the list is built once in the constructor.
        /// </summary>
        public void BeforShow(bool bReprocessView)
        {
            
        }
        private void HideMe()
        {
            if (OnHideMe != null)
            {
                OnHideMe(this);
            }
        }

        #region ConfigurationControl Members

        public event ConfigurationElementManager.HidePropertie OnHideMe;

        public bool IsOnlyFunction()
        {
            return false;
        }

        #endregion

        private void OnExitClicked(object sender, EventArgs e)
        {
            HideMe();
        }
    }
}
