using System;

namespace Weltador.Application.PlantDesign.CommonControls.Help
{
	/// <summary>
	/// Asks the help link list for a screen's page without failing when the list could not be read.
	/// </summary>
	internal static class HelpFileAvailability
	{
		internal static bool isHelpFileAvailableSafe(this HelpFile helpFile, String portlet)
		{
			try { return helpFile.isHelpFileAvailable(portlet); }
			catch (NullReferenceException) { return false; }
		}
	}
}
