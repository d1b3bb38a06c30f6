/*
 * Holds the element and attribute names for reading and writing the visualization XML files, the
 * menu file name, and one shared pipe render settings object. Each name is const, so its text is
 * compiled into every place that reads or writes a file. Changing a value therefore changes the
 * stored format, and files written earlier no longer match.
 */
using System;

namespace Visualization
{
    /// <summary>
    /// Die Tags die so in den xml Datein der Visualizerung zu benutzen sind
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// Root element name of a visualization document.
        /// </summary>
        public const String XMLVisualizationRoot = "Visualization";
        public const String XMLVisualizationSize = "Size";
        public const String XMLVisualizationVisualItem = "VisualItem";
        /// <summary>
        /// This attribute name has the same text as XMLCostumItemFrameItemAttributeTyp, so either
        /// constant selects the same attribute.
        /// </summary>
        public const String XMLVisualizationVisualItemTypeAttribute = "type";
        /// <summary>
        /// Attribute names for the two coordinates of a point, followed by the width and height
        /// names for a size.
        /// </summary>
        public const String XMLPointAttributeX = "X";
        public const String XMLPointAttributeY = "Y";
        public const String XMLSizeAttributeW = "W";
        public const String XMLSizeAttributeH = "H";
        public const String XMLPipeData = "PipeData";
        /// <summary>
        /// Attribute names on the pipe data element, followed by the element name used for each
        /// stored pipe point.
        /// </summary>
        public const String XMLPipeDataAttributeDockA = "DockA";
        public const String XMLPipeDataAttributeDockB = "DockB";
        public const String XMLPipeDataPoint = "p";
        public const String XMLValvePosition = "Position";
        public const String XMLValveRadius = "Radius";
        public const String XMLValveID = "ValveID";
        public const String XMLBaseItemBounds = "Bounds";
        public const String XMLPipeConnection = "PipeConnection";
        public const String XMLPipeConnectionAttributeID = "ID";
        public const String XMLPipeID = "PipeID";
        public const String XMLPictureLocation = "PictureLocation";
        public const String XMLPumpInputStations = "PumpInput";
        public const String XMLPumpOutputStations = "PumpOutput";
        public const String XMLPumpInputOutputID = "IDs";
        public const String XMLBottleID = "BottleID";
        public const String XMLColorOverlay = "ColorOverlay";
        public const String XMLRotateable = "Rotation";
        /// <summary>
        /// The stored text is what files must contain, whatever the constant is called, so it has
        /// to stay exactly as written.
        /// </summary>
        public const String XMLEventNo = "EventNp";
        public const String XMLScaling = "Scaling";
        public const String XMLCostumItemStationConnection = "StationConnection";
        public const String XMLCostumItemFrameItem = "FrameItem";
        public const String XMLCostumItemFrameItemAttributeTyp = "type";
        public const String XMLCostumItemFrameItemAttributeShownOnFrame = "ShowOnFrame";
        /// <summary>
        /// Element names that build a drawing condition: the condition element, its left and right
        /// sides, the conjunction, the value and the term conjunction.
        /// </summary>
        public const String XMLCostumItemDrawingCondition = "DrawConditidion";
        public const String XMLCostumItemDrawingConditionElemente = "Condition";
        public const String XMLCostumItemDrawingConditionElementeLeft = "Left";
        public const String XMLCostumItemDrawingConditionElementeRight = "Right";
        public const String XMLCostumItemDrawingConditionElementeCondition = "Conjuntion";
        public const String XMLCostumItemDrawingConditionElementeValue = "Value";
        public const String XMLCostumItemDrawingConditionElementeTermCondition = "TermConjuntion";
        public const String XMLCostumItemBackgroundBrush = "Background";
        public const String XMLCostumItemBorderPen = "Border";
        public const String XMLCostumItemFontFillBrush = "FontFill";
        public const String XMLCostumItemOutlinePen = "Outline";
        public const String XMLCostumItemTextFont = "TextFont";
        public const String XMLCostumItemFrameItemPictureLocation = "Picture";
        public const String XMLCostumItemFrameItemDockValue = "DockValue";
        public const String XMLCostumItemFPS = "FPS";

        /// <summary>
        /// Names used to store a brush: the fill type entry, then the colour, hatch and angle
        /// entries used by the different fill kinds.
        /// </summary>
        public const String XMLBrushTyp = "FillTyp";
        public const String XMLSolidColor = "Color";
        public const String XMLHatchForeground = "ForeColor";
        public const String XMLHatchBackground = "BackColor";
        public const String XMLHatchStyle = "HatchStyle";
        public const String XMLLinearColor1 = "Color1";
        public const String XMLLinearColor2 = "Color2";
        public const String XMLLinearAngel = "Angel";
        /// <summary>
        /// Names used to store a pen: its dash style, its width and the brush it fills with.
        /// </summary>
        public const String XMLPenDashStyle = "DashStyle";
        public const String XMLPenWidth = "Width";
        public const String XMLPenBrush = "PenFill";

        public const String XMLFontName = "Name";
        /// <summary>
        /// This has the same text as XMLVisualizationSize; the two are told apart only by the
        /// element they are read from.
        /// </summary>
        public const String XMLFontSize = "Size";
        public const String XMLFontStyle = "Style";

        /// <summary>
        /// File name of the menu data, followed by the root element name used inside that file.
        /// </summary>
        public const String MenuDataFile = "Menu.mnu";
        public const String XMLMenuRoot = "Menu";
        /// <summary>
        /// Root and element names for the valve, custom element, pump, bottle, connection and
        /// graphics sections.
        /// </summary>
        public const String XMLValveRoot = "Valves";
        public const String XMLValveElement = "Valve";
        public const String XMLValveElementNameAttribute = "Name";
        public const String XMLCostumElementRoot = "CostumElements";
        public const String XMLCostumElement = "CostumElement";
        public const String XMLCostumElementNameAttribute = "Name";
        public const String XMLPumpRoot = "Pumps";
        public const String XMLBottelsRoot = "Bottels";
        public const String XMLConnectionsRoot = "Connections";
        public const String XMLGraficsRoot = "Grafic";

        /// <summary>
        /// One instance is created when the class is first used, and every caller shares it. It is
        /// a static field rather than const, so code can change or replace it at run time, and all
        /// readers then see that change.
        /// </summary>
        public static PipeRenderSettings GlobalPipeRenderSettings = new PipeRenderSettings();
    }
}
