namespace PaintableSimulator.GUI.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("PaintableSimulator.GUI.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap tenk {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("tenk")));
            }
        }

        internal static global::System.Drawing.Bitmap Sensor {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Sensor")));
            }
        }
    }
}
