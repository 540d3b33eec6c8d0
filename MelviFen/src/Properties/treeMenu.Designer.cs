namespace MelviFen.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class treeMenu {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal treeMenu() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MelviFen.Properties.treeMenu", typeof(treeMenu).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string IDS_BACKUPRESTORE {
            get {
                return ResourceManager.GetString("IDS_BACKUPRESTORE", resourceCulture);
            }
        }
        
        internal static string IDS_COMING_SOON {
            get {
                return ResourceManager.GetString("IDS_COMING_SOON", resourceCulture);
            }
        }
        
        internal static string IDS_CONFIGURE {
            get {
                return ResourceManager.GetString("IDS_CONFIGURE", resourceCulture);
            }
        }
        
        internal static string IDS_CREATE_INST_PRO {
            get {
                return ResourceManager.GetString("IDS_CREATE_INST_PRO", resourceCulture);
            }
        }
        
        internal static string IDS_CREATE_INST_USER {
            get {
                return ResourceManager.GetString("IDS_CREATE_INST_USER", resourceCulture);
            }
        }
        
        internal static string IDS_DATABASE {
            get {
                return ResourceManager.GetString("IDS_DATABASE", resourceCulture);
            }
        }
        
        internal static string IDS_DBDIFF {
            get {
                return ResourceManager.GetString("IDS_DBDIFF", resourceCulture);
            }
        }
        
        internal static string IDS_DECODELOG {
            get {
                return ResourceManager.GetString("IDS_DECODELOG", resourceCulture);
            }
        }
        
        internal static string IDS_DEVICES {
            get {
                return ResourceManager.GetString("IDS_DEVICES", resourceCulture);
            }
        }
        
        internal static string IDS_DOWNLOADLOG {
            get {
                return ResourceManager.GetString("IDS_DOWNLOADLOG", resourceCulture);
            }
        }
        
        internal static string IDS_ENCODE {
            get {
                return ResourceManager.GetString("IDS_ENCODE", resourceCulture);
            }
        }
        
        internal static string IDS_EXTRAFILE {
            get {
                return ResourceManager.GetString("IDS_EXTRAFILE", resourceCulture);
            }
        }
        
        internal static string IDS_FAQ {
            get {
                return ResourceManager.GetString("IDS_FAQ", resourceCulture);
            }
        }
        
        internal static string IDS_FILES {
            get {
                return ResourceManager.GetString("IDS_FILES", resourceCulture);
            }
        }
        
        internal static string IDS_IMAGES {
            get {
                return ResourceManager.GetString("IDS_IMAGES", resourceCulture);
            }
        }
        
        internal static string IDS_INFO {
            get {
                return ResourceManager.GetString("IDS_INFO", resourceCulture);
            }
        }
        
        internal static string IDS_LANGUAGES {
            get {
                return ResourceManager.GetString("IDS_LANGUAGES", resourceCulture);
            }
        }
        
        internal static string IDS_LICENSE {
            get {
                return ResourceManager.GetString("IDS_LICENSE", resourceCulture);
            }
        }
        
        internal static string IDS_OPTIONS {
            get {
                return ResourceManager.GetString("IDS_OPTIONS", resourceCulture);
            }
        }
        
        internal static string IDS_PRIVACY {
            get {
                return ResourceManager.GetString("IDS_PRIVACY", resourceCulture);
            }
        }
        
        internal static string IDS_PRODUCTS {
            get {
                return ResourceManager.GetString("IDS_PRODUCTS", resourceCulture);
            }
        }
        
        internal static string IDS_RELEASE_NOTE {
            get {
                return ResourceManager.GetString("IDS_RELEASE_NOTE", resourceCulture);
            }
        }
        
        internal static string IDS_SUPPORT {
            get {
                return ResourceManager.GetString("IDS_SUPPORT", resourceCulture);
            }
        }
        
        internal static string IDS_SW_LICENSE {
            get {
                return ResourceManager.GetString("IDS_SW_LICENSE", resourceCulture);
            }
        }
        
        internal static string IDS_TEMPLATES {
            get {
                return ResourceManager.GetString("IDS_TEMPLATES", resourceCulture);
            }
        }
        
        internal static string IDS_TERMS_OF_USE {
            get {
                return ResourceManager.GetString("IDS_TERMS_OF_USE", resourceCulture);
            }
        }
        
        internal static string IDS_TICKET_PORTAL {
            get {
                return ResourceManager.GetString("IDS_TICKET_PORTAL", resourceCulture);
            }
        }
        
        internal static string IDS_USER_GUIDE {
            get {
                return ResourceManager.GetString("IDS_USER_GUIDE", resourceCulture);
            }
        }
        
        internal static string IDS_VEHICLES {
            get {
                return ResourceManager.GetString("IDS_VEHICLES", resourceCulture);
            }
        }
        
        internal static string IDS_VEHICLES_BIKES {
            get {
                return ResourceManager.GetString("IDS_VEHICLES_BIKES", resourceCulture);
            }
        }
        
        internal static string IDS_VEHICLES_BOATS {
            get {
                return ResourceManager.GetString("IDS_VEHICLES_BOATS", resourceCulture);
            }
        }
        
        internal static string IDS_VEHICLES_CARS {
            get {
                return ResourceManager.GetString("IDS_VEHICLES_CARS", resourceCulture);
            }
        }
        
        internal static string IDS_VEHICLES_PLANES {
            get {
                return ResourceManager.GetString("IDS_VEHICLES_PLANES", resourceCulture);
            }
        }
        
        internal static string IDS_VEHICLES_TRACTORS {
            get {
                return ResourceManager.GetString("IDS_VEHICLES_TRACTORS", resourceCulture);
            }
        }
        
        internal static string IDS_VEHICLES_TRUCKS {
            get {
                return ResourceManager.GetString("IDS_VEHICLES_TRUCKS", resourceCulture);
            }
        }
        
        internal static string IDS_WARRANTY {
            get {
                return ResourceManager.GetString("IDS_WARRANTY", resourceCulture);
            }
        }
    }
}
