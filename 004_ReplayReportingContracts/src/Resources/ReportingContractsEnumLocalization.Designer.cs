namespace Replay.Reporting.Contracts.Resources
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ReportingContractsEnumLocalization {
    
        private static global::System.Resources.ResourceManager resourceMan;
    
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ReportingContractsEnumLocalization() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Replay.Reporting.Contracts.Resources.ReportingContractsEnumLocalization", typeof(ReportingContractsEnumLocalization).Assembly);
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

        public static string JobStatus_Canceled {
            get {
                return ResourceManager.GetString("JobStatus_Canceled", resourceCulture);
            }
        }

        public static string JobStatus_Completing {
            get {
                return ResourceManager.GetString("JobStatus_Completing", resourceCulture);
            }
        }

        public static string JobStatus_Enqueued {
            get {
                return ResourceManager.GetString("JobStatus_Enqueued", resourceCulture);
            }
        }

        public static string JobStatus_Failed {
            get {
                return ResourceManager.GetString("JobStatus_Failed", resourceCulture);
            }
        }
        
        public static string JobStatus_Paused {
            get {
                return ResourceManager.GetString("JobStatus_Paused", resourceCulture);
            }
        }
        
        public static string JobStatus_Pending {
            get {
                return ResourceManager.GetString("JobStatus_Pending", resourceCulture);
            }
        }
        
        public static string JobStatus_Running {
            get {
                return ResourceManager.GetString("JobStatus_Running", resourceCulture);
            }
        }

        public static string JobStatus_Starting {
            get {
                return ResourceManager.GetString("JobStatus_Starting", resourceCulture);
            }
        }
        
        public static string JobStatus_Succeeded {
            get {
                return ResourceManager.GetString("JobStatus_Succeeded", resourceCulture);
            }
        }
        
        public static string JobStatus_Unknown {
            get {
                return ResourceManager.GetString("JobStatus_Unknown", resourceCulture);
            }
        }
        
        public static string JobStatus_Waiting {
            get {
                return ResourceManager.GetString("JobStatus_Waiting", resourceCulture);
            }
        }
        
        public static string PageOrientation_Default {
            get {
                return ResourceManager.GetString("PageOrientation_Default", resourceCulture);
            }
        }
        
        public static string PageOrientation_Landscape {
            get {
                return ResourceManager.GetString("PageOrientation_Landscape", resourceCulture);
            }
        }
        
        public static string PageOrientation_Portrait {
            get {
                return ResourceManager.GetString("PageOrientation_Portrait", resourceCulture);
            }
        }
        
        public static string PaperKind_A3 {
            get {
                return ResourceManager.GetString("PaperKind_A3", resourceCulture);
            }
        }
        
        public static string PaperKind_A4 {
            get {
                return ResourceManager.GetString("PaperKind_A4", resourceCulture);
            }
        }
        
        public static string PaperKind_B4 {
            get {
                return ResourceManager.GetString("PaperKind_B4", resourceCulture);
            }
        }
        
        public static string PaperKind_Executive {
            get {
                return ResourceManager.GetString("PaperKind_Executive", resourceCulture);
            }
        }
        
        public static string PaperKind_Ledger {
            get {
                return ResourceManager.GetString("PaperKind_Ledger", resourceCulture);
            }
        }
        
        public static string PaperKind_Legal {
            get {
                return ResourceManager.GetString("PaperKind_Legal", resourceCulture);
            }
        }
        
        public static string PaperKind_Letter {
            get {
                return ResourceManager.GetString("PaperKind_Letter", resourceCulture);
            }
        }
        
        public static string PaperKind_Tabloid {
            get {
                return ResourceManager.GetString("PaperKind_Tabloid", resourceCulture);
            }
        }
        
        public static string ReportFormat_Csv {
            get {
                return ResourceManager.GetString("ReportFormat_Csv", resourceCulture);
            }
        }
        
        public static string ReportFormat_Html {
            get {
                return ResourceManager.GetString("ReportFormat_Html", resourceCulture);
            }
        }
        
        public static string ReportFormat_Pdf {
            get {
                return ResourceManager.GetString("ReportFormat_Pdf", resourceCulture);
            }
        }
        
        public static string ReportFormat_Xls {
            get {
                return ResourceManager.GetString("ReportFormat_Xls", resourceCulture);
            }
        }
        
        public static string ReportFormat_Xlsx {
            get {
                return ResourceManager.GetString("ReportFormat_Xlsx", resourceCulture);
            }
        }
    }
}
