namespace Google.Play.Games.Feedback.Properties {
    using System;


    /// <summary>
    ///   A strongly-typed resource class, for looking up the feedback window's localized strings
    ///   (Resources.resx beside this file).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Google.Play.Games.Feedback.Properties.Resources", typeof(Resources).Assembly);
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
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Collecting logs…
        /// </summary>
        public static string CollectingStatus {
            get {
                return ResourceManager.GetString("CollectingStatus", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Describe the problem. Logs and system information are attached to your report, with personal information removed.
        /// </summary>
        public static string DescriptionLabel {
            get {
                return ResourceManager.GetString("DescriptionLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Send
        /// </summary>
        public static string SendButtonText {
            get {
                return ResourceManager.GetString("SendButtonText", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Your feedback could not be sent. Try again later.
        /// </summary>
        public static string SendFailedStatus {
            get {
                return ResourceManager.GetString("SendFailedStatus", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sending…
        /// </summary>
        public static string SendingStatus {
            get {
                return ResourceManager.GetString("SendingStatus", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Thank you for your feedback.
        /// </summary>
        public static string SentStatus {
            get {
                return ResourceManager.GetString("SentStatus", resourceCulture);
            }
        }
    }
}
