using System;
using System.Text;

namespace Weltador.Elredor.Diagnostics
{
	/// <summary>
	/// Debug console help settings. It contains mainly BASE_URL (URL) in which 
	/// help pages can be found. 
	/// </summary>
	public class DebugConsoleHelpSettings
	{
		private const string component = "fndbas";
		private string baseURL;
		private string languageCode;


		/// <summary>
		/// Gets or sets the help pages base URL.
		/// </summary>
		public string BaseURL
		{
			get { return baseURL; }
			set { baseURL = value; }
		}

		/// <summary>
		/// Gets or sets language code.
		/// </summary>
		public string LanguageCode
		{
			get { return languageCode; }
			set { languageCode = value; }
		}

        /// <summary>
        /// Gets whole URL for given assembly name and full class name.
        /// </summary>
        /// <param name="assemblyName">Assembly name</param>
        /// <param name="className">Full class name</param>
        /// <returns>Location of help page</returns>
        public string GetFullHelpURL(string assemblyName, string className)
        {
			StringBuilder sb = new StringBuilder("");
			// A null BaseURL throws on the Length check here, so the constructor must be given a
			// non-null base.
			sb.Append(baseURL);
			if (baseURL.Length > 0 && baseURL[baseURL.Length - 1] != '/')
			{
				sb.Append("/");
			}
			sb.Append(languageCode).Append("/");
			sb.Append(component).Append("/");
            sb.Append(assemblyName).Append("/");
            sb.Append(className).Append(".htm");
            // Trim removes only outer whitespace, not spaces inside the parts. For example base
            // "x", language "en", assembly "A" and class "B.C" give "x/en/fndbas/A/B.C.htm".
            return sb.ToString().Trim();
		}

		/// <summary>
		/// Creates the default settings form debug console help pages.
		/// </summary>
		/// <param name="baseUrl">BASE URL of help pages</param>
		/// <param name="languageCode">Language code of help pages</param>
		public DebugConsoleHelpSettings(string baseUrl, string languageCode)
		{
			baseURL = baseUrl;
			this.languageCode = languageCode;
		}
	}

}
