namespace Replay.Common.PELDABEX.Phantom.Native.FileSystem {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class PELDABEXNativeFileSystemLocalization {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal PELDABEXNativeFileSystemLocalization() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Replay.Common.PELDABEX.Phantom.Native.FileSystem.PELDABEXNativeFileSystemLocalization", typeof(PELDABEXNativeFileSystemLocalization).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string ApiNotInitialized {
            get {
                return ResourceManager.GetString("ApiNotInitialized", resourceCulture);
            }
        }
        
        public static string Error_Argument {
            get {
                return ResourceManager.GetString("Error_Argument", resourceCulture);
            }
        }

        public static string Error_DllNotFound {
            get {
                return ResourceManager.GetString("Error_DllNotFound", resourceCulture);
            }
        }
        
        public static string Error_InvalidOperation {
            get {
                return ResourceManager.GetString("Error_InvalidOperation", resourceCulture);
            }
        }

        public static string Error_RDSError {
            get {
                return ResourceManager.GetString("Error_RDSError", resourceCulture);
            }
        }

        public static string Error_Unknown {
            get {
                return ResourceManager.GetString("Error_Unknown", resourceCulture);
            }
        }
    }
}
