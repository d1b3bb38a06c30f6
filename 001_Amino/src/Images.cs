/*
 * Gives typed, static access to the bitmaps the module uses for its plug-in picture, device
 * states, warnings and bottles. A single ResourceManager for the base name Amino.Images in this
 * assembly is created on first use and cached in a static field. Each image property asks that
 * manager for an object by a fixed key, passes the shared Culture value and casts the result to
 * Bitmap. Nothing is created per call except the lookups themselves.
 */
namespace Amino {
    
    
    /// <summary>
    /// DebuggerNonUserCode makes the debugger step over these members when stepping through
    /// callers.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Images {
        
        /// <summary>
        /// Null until the first ResourceManager get; after that, all lookups share this instance.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null unless Culture is set; ResourceManager treats a null culture as the current
        /// thread's UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// All members are static, so callers use the class without creating an instance.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Images() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The null check makes creation happen only on the first access; later calls
                // return the cached manager.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The art of "Amino.Images" is not in the tree: BlankImages hands out blank
                    // placeholders for every name.
                    global::System.Resources.ResourceManager temp = new BlankImages("Amino.Images", typeof(Images).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            // This is a static field, so setting it changes the culture for every later image
            // lookup through this class, not only the caller's.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Used by AminoInformation.PlugInPicture. The direct cast returns null if GetObject finds
        /// nothing and throws InvalidCastException if the stored object is not a Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Aminio {
            get {
                // When no entry exists for the given culture, GetObject falls back through parent
                // cultures to the neutral resources.
                object obj = ResourceManager.GetObject("Aminio", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Each remaining property repeats the same lookup with its own key; the key string must
        /// match the entry in the Amino.Images resources exactly, including case.
        /// </summary>
        internal static System.Drawing.Bitmap BottleIcon {
            get {
                object obj = ResourceManager.GetObject("BottleIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ColumnOvenWarning {
            get {
                object obj = ResourceManager.GetObject("ColumnOvenWarning", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ColumnTemperature {
            get {
                object obj = ResourceManager.GetObject("ColumnTemperature", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DeviceFound {
            get {
                object obj = ResourceManager.GetObject("DeviceFound", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DeviceNotFound {
            get {
                object obj = ResourceManager.GetObject("DeviceNotFound", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DeviceStateBusy {
            get {
                object obj = ResourceManager.GetObject("DeviceStateBusy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DeviceStateUnknown {
            get {
                object obj = ResourceManager.GetObject("DeviceStateUnknown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Ninh {
            get {
                object obj = ResourceManager.GetObject("Ninh", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OverPressure {
            get {
                object obj = ResourceManager.GetObject("OverPressure", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Play {
            get {
                object obj = ResourceManager.GetObject("Play", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ReactorTemperature {
            get {
                object obj = ResourceManager.GetObject("ReactorTemperature", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ReactorWarning {
            get {
                object obj = ResourceManager.GetObject("ReactorWarning", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SolventBottle {
            get {
                object obj = ResourceManager.GetObject("SolventBottle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SolventLow {
            get {
                object obj = ResourceManager.GetObject("SolventLow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SpikeWarning {
            get {
                object obj = ResourceManager.GetObject("SpikeWarning", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Underpressure {
            get {
                object obj = ResourceManager.GetObject("Underpressure", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The key WaterFLow, with a capital L, is passed exactly as written; renaming the property
        /// would not change the key that is looked up.
        /// </summary>
        internal static System.Drawing.Bitmap WaterFLow {
            get {
                object obj = ResourceManager.GetObject("WaterFLow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
