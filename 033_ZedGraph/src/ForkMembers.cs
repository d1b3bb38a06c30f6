using System.Collections.Generic;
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

        extension(Axis axis) {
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
