namespace Gui {
    
    
    /// <summary>
    ///   A strongly-typed resource class for the program icons of GuiResources.resx.
    /// </summary>
    internal class GuiResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Gui.GuiResources", typeof(GuiResources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static System.Drawing.Icon SIMNEWB {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject("SIMNEWB")));
            }
        }
        
        internal static System.Drawing.Icon ALS {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject("ALS")));
            }
        }
    }
}
