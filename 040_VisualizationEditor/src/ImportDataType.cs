/*
 * Enumerates two import data kinds; CustomElement is zero, the default value.
 */
using System.Windows.Forms;
using Visualization;
using System.Resources;
using System.Xml.Serialization;
using System.IO.Compression;

namespace VisualizationEditor
{
    public enum ImportDataType
    {
        CustomElement,
        Valve
    }
}
