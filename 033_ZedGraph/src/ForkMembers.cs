using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace ZedGraph {
    /// <summary>
    /// The fork's Line.FilterMode (a type nested in Line, which the package's Line lacks and no
    /// extension can add): how many of a curve's points are drawn. ZSkin keeps it per skin.
    /// </summary>
    public enum LineFilterMode {
        NoFilter
    }

    /// <summary>
    /// Members that the fork of ZedGraph added to its own classes and that the package ZedGraph
    /// 5.2.1 lacks, given as extension members. A value that must be kept is stored beside its
    /// object in a ConditionalWeakTable, so it lives as long as the object.
    /// </summary>
    public static class ForkMembers {
        private static readonly ConditionalWeakTable<object, Dictionary<string, object>> _Values =
            new ConditionalWeakTable<object, Dictionary<string, object>>();

        internal static T Get<T>(object owner, string name, T defaultValue) {
            Dictionary<string, object> values;
            object value;
            if (_Values.TryGetValue(owner, out values) && values.TryGetValue(name, out value))
                return (T)value;
            return defaultValue;
        }

        internal static void Set<T>(object owner, string name, T value) {
            _Values.GetOrCreateValue(owner)[name] = value;
        }

        private static readonly FieldInfo _IsPanningField =
            typeof(ZedGraphControl).GetField("_isPanning", BindingFlags.NonPublic | BindingFlags.Instance);

        extension(ZedGraphControl control) {
            /// <summary>Hands the control's mouse to the editing curves in its pane (see CostumEvents).</summary>
            public bool EnableCostumEvents {
                get { return Get<CostumEvents>(control, "CostumEvents", null) != null; }
                set {
                    CostumEvents events = Get<CostumEvents>(control, "CostumEvents", null);
                    if (value && events == null)
                        Set(control, "CostumEvents", new CostumEvents(control));
                    else if (!value && events != null) {
                        events.Detach();
                        Set<CostumEvents>(control, "CostumEvents", null);
                    }
                }
            }

            /// <summary>The help balloon, from DisplayOnlineHelp until RemoveOnlineHelp; else null.</summary>
            public OnlineHelp OnlineHelp {
                get { return Get<OnlineHelp>(control, "OnlineHelp", null); }
            }

            public void DisplayOnlineHelp() {
                if (control.OnlineHelp == null)
                    Set(control, "OnlineHelp", new OnlineHelp(control));
            }

            public void RemoveOnlineHelp() {
                OnlineHelp help = control.OnlineHelp;
                if (help != null) {
                    help.Dispose();
                    Set<OnlineHelp>(control, "OnlineHelp", null);
                }
            }

            /// <summary>True while the user drags the graph to pan it.</summary>
            public bool IsPanning {
                get { return (bool)_IsPanningField.GetValue(control); }
            }
        }

        extension(GraphPane pane) {
            /// <summary>Adds a PeakArray with the given line colour to the pane's curves, as AddCurve does for a line.</summary>
            public PeakArray AddPeakArray(string label, IPointList points, Color color) {
                PeakArray peakArray = new PeakArray(label, points);
                peakArray.Line.Color = color;
                pane.CurveList.Add(peakArray);
                return peakArray;
            }
        }

        extension(BarItem) {
            /// <summary>
            /// Labels the bars as the package's CreateBarLabels does, with the text that labelText
            /// gives for each curve and point index; a point for which it gives null gets no label.
            /// </summary>
            public static void CreateBarLabels(GraphPane pane, bool isBarCenter, string fontFamily, float fontSize,
                Color fontColor, bool isBold, bool isItalic, bool isUnderline, Func<CurveItem, int, string> labelText) {
                int nFirst = pane.GraphObjList.Count;
                BarItem.CreateBarLabels(pane, isBarCenter, "", fontFamily, fontSize, fontColor, isBold, isItalic, isUnderline);
                KeepBarLabels(pane, nFirst, delegate(CurveItem curve, int i, TextObj label) {
                    label.Text = labelText(curve, i);
                    return label.Text != null;
                });
            }

            /// <summary>
            /// The package's CreateBarLabels, leaving out the points whose Tag is noLabelTag.
            /// </summary>
            public static void CreateBarLabels(GraphPane pane, bool isBarCenter, string valueFormat, string fontFamily,
                float fontSize, Color fontColor, bool isBold, bool isItalic, bool isUnderline, string noLabelTag) {
                int nFirst = pane.GraphObjList.Count;
                BarItem.CreateBarLabels(pane, isBarCenter, valueFormat, fontFamily, fontSize, fontColor, isBold, isItalic, isUnderline);
                KeepBarLabels(pane, nFirst, delegate(CurveItem curve, int i, TextObj label) {
                    return !Equals(curve.Points[i].Tag, noLabelTag);
                });
            }
        }

        /// <summary>
        /// Walks the labels that the package's CreateBarLabels added from index nFirst on (one for
        /// each point of each BarItem, in curve order) and removes those that keep refuses.
        /// </summary>
        private static void KeepBarLabels(GraphPane pane, int nFirst, Func<CurveItem, int, TextObj, bool> keep) {
            List<GraphObj> drop = new List<GraphObj>();
            int nLabel = nFirst;
            foreach (CurveItem curve in pane.CurveList) {
                if (!(curve is BarItem))
                    continue;
                for (int i = 0; i < curve.Points.Count; i++, nLabel++) {
                    if (!keep(curve, i, (TextObj)pane.GraphObjList[nLabel]))
                        drop.Add(pane.GraphObjList[nLabel]);
                }
            }
            foreach (GraphObj label in drop)
                pane.GraphObjList.Remove(label);
        }

        extension(CoordType) {
            /// <summary>The fork's name for X and Y both in the axis scales.</summary>
            public static CoordType XScaleYScale {
                get { return CoordType.AxisXYScale; }
            }
        }

        extension(Line line) {
            /// <summary>The skin's display filter for this line (ZSkin._DisplayFilter).</summary>
            public LineFilterMode PointFilterMode {
                get { return Get(line, "PointFilterMode", LineFilterMode.NoFilter); }
                set { Set(line, "PointFilterMode", value); }
            }
        }

        extension(TextObj text) {
            /// <summary>The distance kept between an annotation and the curve it marks.</summary>
            public float OuterRimDistance {
                get { return Get(text, "OuterRimDistance", 0f); }
                set { Set(text, "OuterRimDistance", value); }
            }
        }

        extension(FontSpec font) {
            /// <summary>Whether the text is meant to be drawn with ClearType.</summary>
            public bool IsClearType {
                get { return Get(font, "IsClearType", false); }
                set { Set(font, "IsClearType", value); }
            }
        }

        extension(Axis axis) {
            /// <summary>False keeps this axis' scale when the control pans (with EnableCostumEvents).</summary>
            public bool IsPanable {
                get { return Get(axis, "IsPanable", true); }
                set { Set(axis, "IsPanable", value); }
            }

            /// <summary>False keeps this axis' scale when the control zooms (with EnableCostumEvents).</summary>
            public bool IsZoomable {
                get { return Get(axis, "IsZoomable", true); }
                set { Set(axis, "IsZoomable", value); }
            }

            /// <summary>Where the axis title stands along the axis (ZSkin: 0 for Y, 2 for X).</summary>
            public float TitleLocationFactor {
                get { return Get(axis, "TitleLocationFactor", 1f); }
                set { Set(axis, "TitleLocationFactor", value); }
            }

            /// <summary>The title's offset in pixels from that place.</summary>
            public float TitleLocationOffset {
                get { return Get(axis, "TitleLocationOffset", 0f); }
                set { Set(axis, "TitleLocationOffset", value); }
            }
        }

        extension(Fill fill) {
            /// <summary>The gradient angle of the fill's brush, kept so that ZSkin can save it.</summary>
            public float GradientSerialAngle {
                get { return Get(fill, "GradientSerialAngle", 0f); }
                set { Set(fill, "GradientSerialAngle", value); }
            }
        }
    }
}
