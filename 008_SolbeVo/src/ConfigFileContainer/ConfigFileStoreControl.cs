using System.Windows;
using SolbeVo.ConfigFileContainer;
using System.Xml.Xsl;
using SolbeVo.PeakDataControl;
using SolbeVo.Method;
using SolbeVo.Chromatogramm;
using System.Xml.Schema;
using SolbeVo.Peak;

namespace SolbeVo.ConfigFileContainer
    {
    /// <summary>
    /// ConfigFileStoreControl
    /// </summary>
    public class ConfigFileStoreControl
        {
        }
    }
