namespace Replay.Common.O3E.Phantom.Native.FileSystem {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class O3ENativeFileSystemLocalization {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal O3ENativeFileSystemLocalization() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Replay.Common.O3E.Phantom.Native.FileSystem.O3ENativeFileSystemLocalization", typeof(O3ENativeFileSystemLocalization).Assembly);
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
