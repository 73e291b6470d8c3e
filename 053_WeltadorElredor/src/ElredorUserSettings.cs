/*
 * Saves a form's client size, location and window state as a SavedForm snapshot through
 * ElredorStorage, under a file name derived from the form's type. A caller-supplied key can be
 * added to that name so that several instances of one form type keep separate settings. Restoring
 * applies the snapshot only where it is usable: the location only if it still falls on a current
 * screen, and the size only for a normal window. Failed reads leave the form with its own
 * defaults.
 */
using System.Drawing;
using System.Windows.Forms;
using Weltador.Elredor.Core;
namespace Weltador.Elredor
{
    /// <summary>
    /// Saves and restores the size and position of forms.
    /// </summary>
    public sealed class ElredorUserSettings
    {
        /// <summary>
        /// The class is never instantiated, because it offers only static members.
        /// </summary>
        private ElredorUserSettings()
        {
        }

        /// <summary>
        /// Layout is suspended while the values are applied. ResumeLayout(false) in finally resumes
        /// layout even when retrieval throws, without forcing an immediate layout pass. A null
        /// snapshot leaves the form untouched.
        /// </summary>
        public static void LoadWindowPosition(Form f)
        {
            try
            {
                f.SuspendLayout();
                SavedForm item = ElredorUserSettingsStorage.RetrieveValues(f);
                if (item != null)
                {
                    // When the saved point lies on no current screen, the location is skipped and
                    // the form opens where its StartPosition puts it.
                    if (CanOpenOnCurrentScreenSetup(item))
                    {
                        f.Location = item.Location;
                    }

                    // Only a Normal state restores the client size, and Maximized is reapplied as
                    // a state. A saved Minimized state restores neither size nor state, so the
                    // form is never reopened minimized.
                    if (item.WindowState == FormWindowState.Normal)
                        f.ClientSize = item.ClientSize;
                    else if (item.WindowState == FormWindowState.Maximized)
                        f.WindowState = FormWindowState.Maximized;
                }
            }
            catch (System.Exception)
            {
                // Any exception during restore falls back to the default start position instead of
                // reaching the caller.
                SetDefaultStartPosition(f);
            }
            finally
            {
                f.ResumeLayout(false);
            }
        }

        /// <summary>
        /// Same steps as the single-argument overload, but the snapshot file name carries the extra
        /// key.
        /// </summary>
        public static void LoadWindowPosition(Form f, string hashCodeForApplicationExplorerForm)
        {
            try
            {
                f.SuspendLayout();
                SavedForm item = ElredorUserSettingsStorage.RetrieveValues(f,hashCodeForApplicationExplorerForm);
                if (item != null)
                {
                    if (CanOpenOnCurrentScreenSetup(item))
                    {
                        f.Location = item.Location;
                    }

                    if (item.WindowState == FormWindowState.Normal)
                        f.ClientSize = item.ClientSize;
                    else if (item.WindowState == FormWindowState.Maximized)
                        f.WindowState = FormWindowState.Maximized;
                }
            }
            catch (System.Exception)
            {
                SetDefaultStartPosition(f);
            }
            finally
            {
                f.ResumeLayout(false);
            }
        }

        /// <summary>
        /// Only a Manual start position is replaced, because with Manual the form would open at
        /// whatever Location it already has.
        /// </summary>
        private static void SetDefaultStartPosition(Form f)
        {
            if (f.StartPosition == FormStartPosition.Manual)
                f.StartPosition = FormStartPosition.WindowsDefaultLocation;
        }

        /// <summary>
        /// Writes the current state at once. The keyed overload must be given the same key as the
        /// matching LoadWindowPosition call, or the two use different files.
        /// </summary>
        public static void SaveWindowPosition(Form f)
        {
            ElredorUserSettingsStorage.StoreValues(f);
        }

        public static void SaveWindowPosition(Form f, string hashCodeForApplicationExplorerForm)
        {
            ElredorUserSettingsStorage.StoreValues(f,hashCodeForApplicationExplorerForm);
        }

        /// <summary>
        /// Tests the point 8 pixels right of and below the saved top-left corner against each
        /// screen's working area. A location of (-8,-8) gives (0,0), which lies on a screen whose
        /// working area starts at the origin. A location of (3000,100) with a single
        /// 1920-pixel-wide screen gives (3008,108), which no screen contains, so the result is
        /// false.
        /// </summary>
        private static bool CanOpenOnCurrentScreenSetup(SavedForm form)
        {
            var allScreens = Screen.AllScreens;
            var samplePattern = 8;
            foreach (var screen in allScreens)
            {
                var windowLoveTocation = new Point(form.Location.X + samplePattern, form.Location.Y + samplePattern);
                if (screen.WorkingArea.Contains(windowLoveTocation))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Data snapshot of one form's placement; its three read/write properties are the values
        /// handed to ElredorStorage.
        /// </summary>
        public sealed class SavedForm
        {
            private Size clientSize;
            private Point location;
            private System.Windows.Forms.FormWindowState state;

            public Size ClientSize
            {
                get
                {
                    return clientSize;
                }
                set
                {
                    clientSize = value;
                }
            }

            public Point Location
            {
                get
                {
                    return location;
                }
                set
                {
                    location = value;
                }
            }

            public FormWindowState WindowState
            {
                get
                {
                    return state;
                }
                set
                {
                    state = value;
                }
            }
        }

        /// <summary>
        /// Builds and reads the stored snapshots. Save and load must derive the same file name, or
        /// a save is never found on load.
        /// </summary>
        internal sealed class ElredorUserSettingsStorage
        {
            private ElredorUserSettingsStorage()
            {
            }

            /// <summary>
            /// Only ArgumentNullException and FormatException are caught and traced. Any other
            /// exception from SetValues or Serialize propagates to the SaveWindowPosition caller.
            /// </summary>
            public static void StoreValues(Form f)
            {
                try
                {
                    SavedForm savedForm = SetValues(f);
                    ElredorStorage.Serialize(typeof(SavedForm), savedForm, ConfigFileName(f));
                }
                catch (System.ArgumentNullException ex)
                {
                    ElredorTrace.WriteLine("Error while reading LoginSettings. " + ex.Message);
                }
                catch (System.FormatException ex)
                {
                    ElredorTrace.WriteLine("Error while reading LoginSettings. " + ex.Message);
                }
            }

            public static void StoreValues(Form f, string hashCodeForApplicationExplorerForm)
            {
                try
                {
                    SavedForm savedForm = SetValues(f);
                    ElredorStorage.Serialize(typeof(SavedForm), savedForm, ConfigFileName(f, hashCodeForApplicationExplorerForm));

                }
                catch (System.ArgumentNullException ex)
                {
                    ElredorTrace.WriteLine("Error while reading LoginSettings. " + ex.Message);
                }
                catch (System.FormatException ex)
                {
                    ElredorTrace.WriteLine("Error while reading LoginSettings. " + ex.Message);
                }
            }

            public static SavedForm RetrieveValues(Form callingForm)
            {
                
                // On a caught failure null is returned; Deserialize can also give null through
                // the "as" cast, which LoadWindowPosition checks.
                SavedForm savedForm = null;
                string filename = ConfigFileName(callingForm);
                try
                {
                    savedForm = ElredorStorage.Deserialize(typeof(SavedForm),
                        filename) as
                        SavedForm;
                }
                catch (System.ArgumentNullException ex)
                {
                    ElredorTrace.WriteLine("Error while reading "+filename+": " + ex.Message);
                }
                catch (System.FormatException ex)
                {
                    ElredorTrace.WriteLine("Error while reading " + filename + ": " + ex.Message);
                }
                return savedForm;
            }

            /// <summary>
            /// Keyed counterpart of RetrieveValues. A failure of any type other than the two caught
            /// ones propagates to LoadWindowPosition, whose catch then resets the start position.
            /// </summary>
            public static SavedForm RetrieveValues(Form callingForm, string hashCodeForApplicationExplorerForm)
            {
                
                SavedForm savedForm = null;
                string filename = ConfigFileName(callingForm, hashCodeForApplicationExplorerForm);
                try
                {
                    savedForm = ElredorStorage.Deserialize(typeof(SavedForm),
                        filename) as
                        SavedForm;
                }
                catch (System.ArgumentNullException ex)
                {
                    ElredorTrace.WriteLine("Error while reading " + filename + ": " + ex.Message);
                }
                catch (System.FormatException ex)
                {
                    ElredorTrace.WriteLine("Error while reading " + filename + ": " + ex.Message);
                }
                return savedForm;
            }

            /// <summary>
            /// Namespace prefixes and dots are removed, so "Weltador.Application.Order.OrderForm"
            /// maps to "OrderOrderForm"; two types that collapse to the same text share one file.
            /// </summary>
            private static string ConfigFileName(Form f)
            {
                string filename = f.GetType().ToString();
                // Prefixes are removed before the dots, because stripping the dots first would
                // join each prefix to the name and the prefix texts would no longer match.
                filename = filename.Replace("Weltador.Application.", "");
                filename = filename.Replace("Weltador.Elredor.", "");
                filename = filename.Replace(".", "");
                return filename;
            }

            private static string ConfigFileName(Form f, string hashCodeForApplicationExplorerForm)
            {
                string filename = f.GetType().ToString();
                filename = filename.Replace("Weltador.Application.", "");
                filename = filename.Replace("Weltador.Elredor.", "");
                filename = filename.Replace(".", "");
                // The key is appended after the dots are stripped, so any dots in the key stay.
                // Weltador.Application.Order.OrderForm with key "42" gives "OrderOrderForm42".
                filename =filename + hashCodeForApplicationExplorerForm;
                return filename;
            }

            /// <summary>
            /// Copies the form's current ClientSize, Location and WindowState at the moment of
            /// saving.
            /// </summary>
            private static SavedForm SetValues(Form f)
            {
                SavedForm result = new SavedForm();
                result.ClientSize = f.ClientSize;
                result.Location = f.Location;
                result.WindowState = f.WindowState;
                return result;
            }
        }
    }
}
