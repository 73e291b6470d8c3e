using System;
using System.Windows.Forms;

using Weltador.Application.PlantDesign.XmlLocalization;

namespace Weltador.Application.PlantDesign.CommonControls.Help
{
	/// <summary>
	/// A "Help" button of a dialog; the dialog opens the page through LoadHelpPage.
	/// </summary>
	public class HelpButton : Button
	{
		private HelpFile helpFile = new HelpFile();

		public HelpButton()
		{
			Text = "Help";
		}

		/// <summary>
		/// The screen whose help page is shown; a screen the help link list does not name leaves
		/// the page unchanged.
		/// </summary>
		public String Portlet
		{
			set
			{
				if (helpFile.isHelpFileAvailableSafe(value))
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
			set
			{
				helpFile.Translator = value;
				string text = value.LoadString("TEXT_HELP");
				if (text != "")
					Text = text;
			}
		}

		public void LoadHelpPage(Control control)
		{
			helpFile.LoadHelpPage(control);
		}
	}
}
