using System;
using System.Globalization;

namespace Com.Tag2Find.Desktop.Resources.Text.GUI {

    /// <summary>
    ///    A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Text {
        private static global::System.Resources.ResourceManager _resourceManager;
        private static CultureInfo _resourceCulture;

        private Text() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((object.ReferenceEquals(_resourceManager, null))) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Com.Tag2Find.Desktop.Resources.Text.GUI.Text", typeof(Text).Assembly);
                    _resourceManager = temp;
                }
                return _resourceManager;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }

        public static string FileBrowserDialogSelect {
            get {
                return  ResourceManager.GetString("FileBrowserDialogSelect", _resourceCulture) ;
            }
        }

        public static string KernelEventShutdownText {
            get {
                return  ResourceManager.GetString("KernelEventShutdownText", _resourceCulture) ;
            }
        }

        /// <summary>
        ///   Gets the title for the shutdown-event messagebox
        /// </summary>
        public static string KernelEventShutdownTitle {
            get {
                return  ResourceManager.GetString("KernelEventShutdownTitle", _resourceCulture) ;
            }
        }

        public static string KernelMessageUnableToAttachIdToFileMessage {
            get {
                return  ResourceManager.GetString("KernelMessageUnableToAttachIdToFileMessage", _resourceCulture) ;
            }
        }

        /// <summary>
        ///   Returns the title for the KernelMessageUnableToAttachIdToFile
        /// </summary>
        public static string KernelMessageUnableToAttachIdToFileTitle {
            get {
                return  ResourceManager.GetString("KernelMessageUnableToAttachIdToFileTitle", _resourceCulture) ;
            }
        }

        /// <summary>
        ///   Gets the title of the management console menu
        /// </summary>
        public static string ManagementConsoleMenuTitle {
            get {
                return  ResourceManager.GetString("ManagementConsoleMenuTitle", _resourceCulture) ;
            }
        }

        /// <summary>
        ///   Returns the management console's window title
        /// </summary>
        public static string ManagementConsoleTitle {
            get {
                return  ResourceManager.GetString("ManagementConsoleTitle", _resourceCulture) ;
            }
        }

        /// <summary>
        ///   Gets the text for the Notify-Context-Menu&apos;s Hide
        /// </summary>
        public static string NotifyContextHide {
            get {
                return  ResourceManager.GetString("NotifyContextHide", _resourceCulture) ;
            }
        }

        /// <summary>
        ///   Gets the text for the Notify-Context-Menu&apos;s Show
        /// </summary>
        public static string NotifyContextShow {
            get {
                return  ResourceManager.GetString("NotifyContextShow", _resourceCulture) ;
            }
        }

        /// <summary>
        ///   Gets the Kernel&apos;s Product Name
        /// </summary>
        public static string ProductName {
            get {
                return  ResourceManager.GetString("ProductName", _resourceCulture) ;
            }
        }

        /// <summary>
        ///    Returns a formatted text for the KernelMessageUnableToAttachIdToFileMessage
        /// </summary>
        public static string KernelMessageUnableToAttachIdToFileMessageFormat(object arg0)
        {
            global::System.Globalization.CultureInfo resourceCulture = Culture;

              string resourceFormat = KernelMessageUnableToAttachIdToFileMessage;
              object[] resourceArguments = { (object)arg0 };

              return String.Format(resourceCulture, resourceFormat, resourceArguments);
        }

    }
}
