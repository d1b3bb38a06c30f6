/*
 * Contract for report items that expose their BaseReport and layout points, with a callback when a
 * layout point moves.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace QuasaLix
{
    public interface GraficLayouter
    {
        [XmlIgnore]
        BaseReport Report
        {
            get;
        }
        [XmlIgnore]
        List<LayoutPoint> LayoutPoints
        {
            get;
        }
        void OnLayoutPointMoved(LayoutPoint p);
    }
}
