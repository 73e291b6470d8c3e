using System;
using System.Reflection;
using System.Windows.Forms;
using Weltador.Application.ExcelReporter.Properties;

namespace Weltador.Application.ExcelReporter
{
    /// <summary>
    /// The ribbon's About: product, version, copyright and description of the customization's
    /// assembly.
    /// </summary>
    public partial class AboutBox : Form
    {
        public AboutBox()
        {
            // Runs first because the labels and text box are created inside InitializeComponent;
            // setting their text before it would hit null fields.
            InitializeComponent();
            // The format fallback is used only when the resource is null. An empty resource string
            // gives an empty title.
            this.Text = Resources.MSGABOUTFRMTITLE ?? String.Format("About {0}", AssemblyTitle);
            this.labelProductName.Text = AssemblyProduct;
            this.labelVersion.Text = String.Format("{0} {1}", Resources.TITILEVERSION ?? "Version", AssemblyVersion);
            this.labelCopyright.Text = AssemblyCopyright;
            this.textBoxDescription.Text = AssemblyDescription;
        }

        private static T GetAttribute<T>() where T : Attribute
        {
            // Looks only at the executing assembly, and false skips inherited attributes.
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(T), false);
            // Returns the first match, or null when the attribute is absent.
            return attributes.Length == 0 ? null : (T)attributes[0];
        }

        public string AssemblyTitle
        {
            get
            {
                AssemblyTitleAttribute title = GetAttribute<AssemblyTitleAttribute>();
                // A missing or empty title falls back to the assembly file's name without its
                // extension.
                return title != null && title.Title != "" ? title.Title : System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location);
            }
        }

        public string AssemblyVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        public string AssemblyDescription
        {
            get
            {
                AssemblyDescriptionAttribute description = GetAttribute<AssemblyDescriptionAttribute>();
                return description == null ? "" : description.Description;
            }
        }

        public string AssemblyProduct
        {
            get
            {
                AssemblyProductAttribute product = GetAttribute<AssemblyProductAttribute>();
                // Without a product attribute the product label shows the title, which may itself
                // be the file name.
                return product == null ? AssemblyTitle : product.Product;
            }
        }

        public string AssemblyCopyright
        {
            get
            {
                AssemblyCopyrightAttribute copyright = GetAttribute<AssemblyCopyrightAttribute>();
                return copyright == null ? "" : copyright.Copyright;
            }
        }
    }
}
