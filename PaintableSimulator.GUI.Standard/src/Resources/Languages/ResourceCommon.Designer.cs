namespace PaintableSimulator.GUI.Standard.Resources.Languages {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ResourceCommon {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal ResourceCommon() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("PaintableSimulator.GUI.Standard.Resources.Languages.ResourceCommon", typeof(ResourceCommon).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grafički prikazi se ne mogu učitati..
        /// </summary>
        internal static string FAIL_GUI_DISPLAY_LOAD {
            get {
                return ResourceManager.GetString("FAIL_GUI_DISPLAY_LOAD");
            }
        }
    }
}
