using System.ComponentModel;
using System.Reflection;
using Weltador.Elredor.ThemeManager;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    /// <summary>
    /// Provides readable constants for grid.
    /// </summary>
    [TypeConverter(typeof(GridConstantConverter))]
    public static class GridConstant
    {
        private static string allThemeableProps;

        /// <summary>
        /// Comma-separated names of all ElredorDataGrid properties that have a ThemeableAttribute, for
        /// example "BackColor,ForeColor". It is computed once; if no property qualifies, it stays
        /// null and is recomputed on each call.
        /// </summary>
        public static string AllThemeableProperties
        {
            get
            {
                if (allThemeableProps == null)
                {
                    // Uses TypeDescriptor, so properties added or filtered by type descriptor
                    // providers are included too.
                    PropertyDescriptorCollection coll = TypeDescriptor.GetProperties(typeof(ElredorDataGrid));
                    foreach (PropertyDescriptor pd in coll)
                    {
                        // Checks only that the attribute is present; a Themeable(false) attribute
                        // still counts.
                        if (pd.Attributes[typeof(ThemeableAttribute)] != null)
                        {
                            if (ElredorString.IsEmpty(allThemeableProps))
                            {
                                allThemeableProps = pd.Name;
                            }
                            else
                            {
                                allThemeableProps = allThemeableProps + "," + pd.Name;
                            }
                        }
                    }
                }
                return allThemeableProps;
            }
        }
    }
}
