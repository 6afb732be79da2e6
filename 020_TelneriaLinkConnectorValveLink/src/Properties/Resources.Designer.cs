namespace Telneria.Link.Connector.ValveLink.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Telneria.Link.Connector.ValveLink.Properties.Resources", typeof(Resources).Assembly);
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
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ValveLink.
        /// </summary>
        internal static string DATASOURCE_CLASS {
            get {
                return ResourceManager.GetString("DATASOURCE_CLASS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ValveLink.
        /// </summary>
        internal static string DATASOURCE_NAME {
            get {
                return ResourceManager.GetString("DATASOURCE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 500.
        /// </summary>
        internal static string DEFAULT_METADATA_QUERY_LIMIT {
            get {
                return ResourceManager.GetString("DEFAULT_METADATA_QUERY_LIMIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VLQuery.exe.
        /// </summary>
        internal static string DEFAULT_QUERY_SERVER_PATH {
            get {
                return ResourceManager.GetString("DEFAULT_QUERY_SERVER_PATH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 8734.
        /// </summary>
        internal static string DEFAULT_QUERY_SERVER_PORT {
            get {
                return ResourceManager.GetString("DEFAULT_QUERY_SERVER_PORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to vlink.sdf.
        /// </summary>
        internal static string DEFAULT_SDF_FILENAME {
            get {
                return ResourceManager.GetString("DEFAULT_SDF_FILENAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1000.
        /// </summary>
        internal static string DEFAULT_SIGNAL_DATA_QUERY_LIMIT {
            get {
                return ResourceManager.GetString("DEFAULT_SIGNAL_DATA_QUERY_LIMIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ValveLink.
        /// </summary>
        internal static string TREE_ROOT {
            get {
                return ResourceManager.GetString("TREE_ROOT", resourceCulture);
            }
        }
    }
}
