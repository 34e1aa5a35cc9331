namespace velteNex.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up the bitmaps in Resources.resx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("velteNex.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static System.Drawing.Bitmap _0003 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("_0003")));
            }
        }
        
        internal static System.Drawing.Bitmap internetconnection {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("internetconnection")));
            }
        }
        
        internal static System.Drawing.Bitmap Spider_cropped2 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Spider_cropped2")));
            }
        }
        
        internal static System.Drawing.Bitmap Spider1 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Spider1")));
            }
        }
    }
}
