namespace Weltador.Elredor.Core.Properties {
    /// <summary>
    /// The strings and images of the Elredor core in their plain form (no .resx exists): the texts
    /// follow the resource names, the message box images are blank 48x48 placeholders.
    /// </summary>
    internal class Resources {
        internal Resources() {
        }
        internal static string Abort {
            get {
                return "Abort";
            }
        }
        internal static string Cancel {
            get {
                return "Cancel";
            }
        }
        internal static string HideDetails {
            get {
                return "Hide details";
            }
        }
        internal static string Ignore {
            get {
                return "Ignore";
            }
        }
        internal static string LicenseError {
            get {
                return "License Error";
            }
        }
        internal static string MBError {
            get {
                return "Error";
            }
        }
        internal static string MBInformation {
            get {
                return "Information";
            }
        }
        internal static string MBQuestion {
            get {
                return "Question";
            }
        }
        internal static string MBWarning {
            get {
                return "Warning";
            }
        }
        internal static string MessageDetails {
            get {
                return "Details:";
            }
        }
        internal static string No {
            get {
                return "No";
            }
        }
        internal static string OK {
            get {
                return "OK";
            }
        }
        internal static string Retry {
            get {
                return "Retry";
            }
        }
        internal static string SecurityError {
            get {
                return "Security Error";
            }
        }
        internal static string ServerErrorMessages {
            get {
                return "Server error messages:";
            }
        }
        internal static string ServerFault {
            get {
                return "Server Fault";
            }
        }
        internal static string ShowDetails {
            get {
                return "Show details";
            }
        }
        internal static string ValidationError {
            get {
                return "Validation Error";
            }
        }
        internal static string WELTADORApplication {
            get {
                return "WELTADOR Applications";
            }
        }
        internal static string Yes {
            get {
                return "Yes";
            }
        }
        internal static global::System.Drawing.Bitmap MB_Error {
            get {
                return new global::System.Drawing.Bitmap(48, 48);
            }
        }
        internal static global::System.Drawing.Bitmap MB_Exclamation {
            get {
                return new global::System.Drawing.Bitmap(48, 48);
            }
        }
        internal static global::System.Drawing.Bitmap MB_Information {
            get {
                return new global::System.Drawing.Bitmap(48, 48);
            }
        }
        internal static global::System.Drawing.Bitmap MB_Question {
            get {
                return new global::System.Drawing.Bitmap(48, 48);
            }
        }
        internal static global::System.Drawing.Bitmap MB_Security {
            get {
                return new global::System.Drawing.Bitmap(48, 48);
            }
        }
        internal static global::System.Drawing.Bitmap MB_Validation {
            get {
                return new global::System.Drawing.Bitmap(48, 48);
            }
        }
    }
}
