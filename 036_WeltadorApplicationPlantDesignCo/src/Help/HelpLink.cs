using System;
using System.Drawing;
using System.Windows.Forms;

using Weltador.Application.PlantDesign.XmlLocalization;

namespace Weltador.Application.PlantDesign.CommonControls.Help
{
	/// <summary>
	/// A small "?" link that opens the help page of the current screen.
	/// </summary>
	public class HelpLink : Label
	{
		private HelpFile helpFile = new HelpFile();

		public HelpLink()
		{
			Text = "?";
			TextAlign = ContentAlignment.MiddleCenter;
			Cursor = Cursors.Hand;
			Click += new EventHandler(HelpLink_Click);
		}

		/// <summary>
		/// The screen whose help page is shown; a screen the help link list does not name leaves
		/// the page unchanged.
		/// </summary>
		public String Portlet
		{
			set
			{
				if (isHelpPageAvailable(value))
					helpFile.Portlet = value;
			}
		}

		public String BaseURL
		{
			set { helpFile.BaseURL = value; }
		}

		public LocalizeEngine Translator
		{
			get { return helpFile.Translator; }
			set { helpFile.Translator = value; }
		}

		/// <summary>
		/// False also when the help link list could not be read.
		/// </summary>
		public bool isHelpPageAvailable(String portlet)
		{
			return helpFile.isHelpFileAvailableSafe(portlet);
		}

		public void LoadHelpPage(Control control)
		{
			helpFile.LoadHelpPage(control);
		}

		public void LoadAboutPage()
		{
			helpFile.LoadAboutPage();
		}

		private void HelpLink_Click(object sender, EventArgs e)
		{
			LoadHelpPage(this);
		}
	}
}
