/*
 * Translates Windows Forms text using keyed strings, trying an XML file chosen by language code
 * first and embedded resources second. The constructor loads both sources once into languageValues
 * and resources, and every later lookup reads those two fields. TranslateForm stores the form name
 * in mainControl, then sets the form caption, the form's direct children and, recursively, the
 * deeper controls, all keyed as formName.controlName. Menus, grid headers, tooltips and single
 * terms follow the same XML-then-resource order, each with its own key shape.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Collections;
using System.Resources;

namespace Weltador.Application.PlantDesign.XmlLocalization
{
    /// <summary>
    /// Summary description for LocalizeEngine.
    /// </summary>
    public class LocalizeEngine
    {
        private XmlLocalize xmlLocalize;
        /// <summary>
        /// Maps keys to translated text from the XML file. It stays null when loading failed, so
        /// every lookup then falls through to resources.
        /// </summary>
        private Hashtable languageValues;
        /// <summary>
        /// Form name set by TranslateForm or TransformColumnHeaders. UpdateControls keys every
        /// nested control with this name rather than with the parent's name.
        /// </summary>
        private string mainControl;

        /// <summary>
        /// Embedded fallback texts, matched ignoring case. This field is null if building the
        /// manager threw.
        /// </summary>
        private ResourceManager resources;

        // for initialisation
        public LocalizeEngine(string lang)
        {
            xmlLocalize = new XmlLocalize();
            // Failures are swallowed, so a missing or broken language file leaves languageValues
            // null and the UI falls back to embedded resources.
            try
            {
                languageValues = xmlLocalize.GetLanguageValues(lang);
            }
            catch (Exception)
            {
            }
            try
            {
                LanguageGeneral generalResource = new LanguageGeneral();
                resources = generalResource.GetResources();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Order matters: mainControl must be set before UpdateControls reads it. SetFormName sets
        /// the caption, UpdateUI sets the form's direct children, and UpdateControls sets
        /// everything nested below them.
        /// </summary>
        public void TranslateForm(string controlName, object control)
        {
            mainControl = controlName;
            SetFormName(controlName, control);
            UpdateUI(controlName, control);
            UpdateControls(controlName, control);
        }

        // For the DataGrid, you can set the Conlumn header only, the column format leave for development setting
        public ArrayList TransformColumnHeaders(string controlName, int columnCount)
        {
            mainControl = controlName;
            ArrayList arrayHeader = new ArrayList();
            for (int count = 0; count < columnCount; count++)
            {
                // Header keys are 1-based: for columnCount 3 they are name.columnHeader1 to
                // name.columnHeader3. A column with no text is skipped, so if only headers 1 and 3
                // exist, the list holds two entries and header 3 sits at index 1.
                int cc = count + 1;
                string headerString = "";

                if ((languageValues != null) && (languageValues.ContainsKey(controlName + ".columnHeader" + cc)))
                    headerString = languageValues[controlName + ".columnHeader" + cc].ToString();
                else if ((resources != null) && (resources.GetObject(controlName + ".columnHeader" + cc) != null))
                    headerString = resources.GetString(controlName + ".columnHeader" + cc);
                else
                    continue;

                arrayHeader.Add(headerString);
            }
            return arrayHeader;
        }

        public void TransformMenu(string controlName, Form parentForm, Menu mainMenu)
        {
            TransformMenuItems(controlName, parentForm, mainMenu);
        }

        public string GetTermValue(string key)
        {
            return LoadString(key);
        }

        public Hashtable GetTermValuesForForm(string controlName)
        {
            Hashtable formDict = new Hashtable();

            if (languageValues != null)
            {
                // Only keys from the XML file are scanned. A key starting with controlName takes
                // its XML text; any other key is kept only when the resources hold the same key,
                // and then it takes the resource text.
                foreach (string entry in languageValues.Keys)
                {
                    if (entry.StartsWith(controlName))
                    {
                        formDict.Add(entry, languageValues[entry].ToString());
                    }
                    else if (resources != null && resources.GetObject(entry) != null)
                    {
                        formDict.Add(entry, resources.GetObject(entry).ToString());
                    }
                }
            }

            return formDict;
        }

        public string LoadString(string key)
        {
            // Returns the XML text if present, otherwise the resource text, otherwise an empty
            // string.
            if (languageValues != null && languageValues.ContainsKey(key))
            {
                return languageValues[key].ToString();
            }
            else if (resources != null && resources.GetObject(key) != null)
            {
                return resources.GetObject(key).ToString();
            }
            else
            {
                return "";
            }
        }

        public string LoadString(string key, params string[] para)
        {
            string returnString;
            if (languageValues != null && languageValues.ContainsKey(key))
            {
                returnString = languageValues[key].ToString();
                if (para.Length > 0)
                {
                    // Placeholders are 1-based: with text "Copy {1} to {2}" and para ("a", "b"),
                    // the result is "Copy a to b". A null argument becomes empty, and placeholders
                    // beyond para.Length stay as written.
                    for (int i = 0; i < para.Length; i++)
                    {
                        if (returnString.IndexOf("{" + (i + 1).ToString() + "}") > -1)
                        {
                            returnString = returnString.Replace("{" + (i + 1).ToString() + "}", (para[i] != null) ? para[i].ToString() : "");
                        }
                    }
                }
                return returnString;
            }
            else if (resources != null && resources.GetObject(key) != null)
            {
                returnString = resources.GetObject(key).ToString();
                if (para.Length > 0)
                {
					// Applies the same placeholder replacement as above, this time to the resource
					// text.
					for (int i = 0; i < para.Length; i++)
                    {
						if (returnString.IndexOf("{" + (i + 1).ToString() + "}") > -1)
                        {
							returnString = returnString.Replace("{" + (i + 1).ToString() + "}", (para[i] != null) ? para[i].ToString() : "");
                        }
                    }
                }
				return returnString;
            }
            else
            {
                return "";
            }
        }

        public string GetToolTip( string btnName)
        {
            // Tooltip keys are not tied to a form: they are "ToolTip." followed by the button
            // name.
            if (languageValues != null && languageValues.ContainsKey("ToolTip." + btnName))
            {
                return languageValues["ToolTip." + btnName].ToString();
            }
            else if (resources != null && resources.GetObject("ToolTip." + btnName) != null)
            {
                return resources.GetObject("ToolTip." + btnName).ToString();
            }
            else
            {
                return "";
            }
        }

        private void UpdateControls(string topControlName, object topControl)
        {
            Control ctrl = (Control)topControl;

            // Each child is passed to UpdateUI, which sets the text of that child's own children,
            // so each call covers the level two below ctrl. Recursion goes only into children that
            // have children of their own.
            for (int j = 0; j < ctrl.Controls.Count; j++)
            {
                Control child = ctrl.Controls[j];

                // Keys use mainControl, so a button inside a panel on Form1 is looked up as
                // Form1.button1, not panel1.button1.
                UpdateUI(mainControl, child);

                if (child.HasChildren)
                {
                    UpdateControls(child.Name, child);
                }
            }
        }

        private void UpdateUI(string topControlName, object topControl)
        {
            Control ctrl = (Control)topControl;
            for (int i = 0; i < ((Control)topControl).Controls.Count; i++)
            {
                Control child = ((Control)topControl).Controls[i];
                string ObjectName = child.Name;
                string langkey = topControlName + "." + ObjectName;

                // Text is set through the Text property descriptor from TypeDescriptor. Controls
                // with no key in either source keep their current text.
                if (languageValues != null && languageValues.ContainsKey(langkey))
                {
                    PropertyDescriptor controlPropertyDescriptor = TypeDescriptor.GetProperties(child)["Text"];
                    controlPropertyDescriptor.SetValue(child, languageValues[langkey].ToString());
                }
                else if (resources != null && resources.GetObject(langkey) != null)
                {
                    PropertyDescriptor controlPropertyDescriptor = TypeDescriptor.GetProperties(child)["Text"];
                    controlPropertyDescriptor.SetValue(child, resources.GetObject(langkey).ToString());
                }
            }
        }

        private void SetFormName(string objectName, object control)
        {
            Control ctrl = (Control)control;
            PropertyDescriptor controlPropertyDescriptor = TypeDescriptor.GetProperties(ctrl)["Text"];

            // Hashtable's indexer returns null for a missing key, so no ContainsKey check is
            // needed here. If neither source has text, the caption is cleared.
            if (languageValues != null && languageValues[objectName + ".FormName"] != null)
            {
                controlPropertyDescriptor.SetValue(ctrl, languageValues[objectName + ".FormName"].ToString());
            }
            else if (resources.GetObject(objectName + ".FormName") != null)
            {
                controlPropertyDescriptor.SetValue(ctrl, resources.GetObject(objectName + ".FormName").ToString());
            }
            else
            {
                controlPropertyDescriptor.SetValue(ctrl, "");
            }
        }

        private void TransformMenuItems(string controlName, Form parentForm, Menu topMenu)
        {
            string itemKey;
            // Each key is controlName plus the form field name that holds the item. An item with
            // no translation is skipped with continue, so its submenu is not visited either.
            foreach (MenuItem item in topMenu.MenuItems)
            {
                itemKey = GetMenuItemName(parentForm, item);
                if (languageValues != null && languageValues.ContainsKey(controlName + "." + itemKey))
                {
                    item.Text = languageValues[controlName + "." + itemKey].ToString();
                }
                else if (resources != null && resources.GetObject(controlName + "." + itemKey) != null)
                {
                    item.Text = resources.GetObject(controlName + "." + itemKey).ToString();
                }
                else
                {
                    continue;
                }
                if (item.IsParent)
                {
                    TransformMenuItems(controlName, parentForm, item);
                }
            }
        }

        private string GetMenuItemName(Form frmParent, MenuItem menuItem)
        {
            //iterate through all the fields on the form looking for the one that represents the MenuItem object.
            FieldInfo[] fields =
                frmParent.GetType().GetFields(
                    BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public);
            // Matches the item by reference against every field value of the form's runtime type.
            // Returns the first matching field name, or an empty string when no field holds the
            // item.
            foreach (FieldInfo info in fields)
            {
                if (info.GetValue(frmParent) == menuItem)
                {
                    return info.Name;
                }
            }
            return "";
        }
    }
}
