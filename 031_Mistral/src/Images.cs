using System.Diagnostics;
using System.Resources;
using System.Globalization;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Drawing;


namespace Mistral {
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [DebuggerNonUserCode()]
    internal class Images {
        
        private static ResourceManager resourceMan;
        
        private static CultureInfo resourceCulture;
        
        internal Images() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    ResourceManager temp = new ResourceManager("Mistral.Images", typeof(Images).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap Mistral {
            get {
                object obj = ResourceManager.GetObject("Mistral", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
