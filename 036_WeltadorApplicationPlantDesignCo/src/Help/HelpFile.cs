/*
 * Resolves and opens localized help pages. The constructor loads a help-link XML from the startup
 * folder's help subfolder and a server settings XML whose folder depends on the Windows version.
 * Portlet and BaseURL must be set before LoadHelpPage, which, like LoadAboutPage, re-reads the
 * current language and opens base, language and page path through Windows Forms help, showing
 * Translator's error text on failure.
 */
using System;
using System.Windows.Forms;
using System.Xml;

using Weltador.Application.PlantDesign.XmlLocalization;

namespace Weltador.Application.PlantDesign.CommonControls.Help
{
  public class HelpFile
  {
    private String SERVER_FILE_NAME;
    private String HELP_FILE_NAME = System.Windows.Forms.Application.StartupPath + "\\help\\AIIMHelpLinks.xml";
    private String SOLUTION_NAME = "Aiim";

    private LocalizeEngine translator;
    private String currentLang;
    private String helpPage;
    private String baseUrl;

    private XmlDocument helpFileDoc;
    private XmlDocument serverFileDoc;

    public HelpFile()
    {
      helpFileDoc = loadXML(HELP_FILE_NAME);
      SetServerFileName();
      serverFileDoc = loadXML(SERVER_FILE_NAME);
    }

    /// <summary>
    /// Returns null instead of throwing when the file is missing or is not well-formed XML.
    /// </summary>
    private XmlDocument loadXML(String pathFileName)
    {
      XmlDocument xmldoc = new XmlDocument();

      try
      {
        xmldoc.Load(pathFileName);
        return xmldoc;
      }
      catch (Exception)
      { }

      return null;
    }

    #region Internal functions
    public String Portlet
    {
      set { helpPage = GetHelpFile(value); }
    }

    public String BaseURL
    {
      set
      {
        baseUrl = value;
        // Appends a slash only when it is missing, so the later concatenation puts exactly one
        // separator before the language.
        if (!baseUrl.EndsWith("/"))
        {
          baseUrl += "/";
        }
      }
    }

    public LocalizeEngine Translator
    {
      get { return translator; }
      set { translator = value; }
    }

    /// <summary>
    /// Reloads the server file on each call, so a changed language applies to the next request; an
    /// empty CurrentLanguage element falls back to "en".
    /// </summary>
    private void GetCurrentLanguage()
    {
      serverFileDoc = loadXML(SERVER_FILE_NAME);
      currentLang = serverFileDoc.DocumentElement["CurrentLanguage"].InnerText;

      if (currentLang.Equals("") || currentLang == null)
      {
        currentLang = "en";
      }
    }

    /// <summary>
    /// Only Win32NT at version 6.1 or later (major 6 with minor 1 or more, or any higher major)
    /// switches to the per-user application-data folder; 6.0 keeps the startup-folder path.
    /// </summary>
    private void SetServerFileName()
    {
      OperatingSystem os = Environment.OSVersion;
     
      SERVER_FILE_NAME = System.Windows.Forms.Application.StartupPath + "\\Server.xml"; 

      if (os.Platform.Equals(PlatformID.Win32NT))
      {
        if (os.Version.Major.Equals(6))
        {
          if (os.Version.Minor >= 1)
          {
            SERVER_FILE_NAME = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
                                "\\WELTADOR Applications\\Asset Information Integration Manager 1.4.0\\Server.xml"; 
          }
        }
        else if (os.Version.Major > 6)
        {
          SERVER_FILE_NAME = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
                              "\\WELTADOR Applications\\Asset Information Integration Manager 1.4.0\\Server.xml"; 
        }
      }
    }

    /// <summary>
    /// Returns the File text of the first Portlet element whose name attribute matches exactly, or
    /// an empty string, and also stores it in helpPage.
    /// </summary>
    internal String GetHelpFile(String portlet)
    {
      helpPage = "";
      XmlNodeList portletNodes = helpFileDoc.DocumentElement.GetElementsByTagName("Portlet");

      foreach (XmlNode node in portletNodes)
        if (node.Attributes["name"].InnerText.Equals(portlet))
        {
          helpPage = node["File"].InnerText;
          break;
        }

      return helpPage;
    }

    /// <summary>
    /// Uses the same name match as GetHelpFile but leaves helpPage unchanged.
    /// </summary>
    internal bool isHelpFileAvailable(String portlet)
    {
      XmlNodeList portletNodes = helpFileDoc.DocumentElement.GetElementsByTagName("Portlet");

      foreach (XmlNode node in portletNodes)
        if (node.Attributes["name"].InnerText.Equals(portlet))
        {
          return true;
        }

      return false;
    }

    /// <summary>
    /// An empty helpPage means the portlet had no entry; with base "docs/", language "de" and page
    /// "x.htm" the opened path is "docs/de/Aiim/x.htm".
    /// </summary>
    internal void LoadHelpPage(Control control)
    {
      try
      {
        if (helpPage.Equals(""))
        {
          MessageBox.Show(this.translator.LoadString("TEXT_ERROR_HELP_FILE"));
          return;
        }
        GetCurrentLanguage();
        System.Windows.Forms.Help.ShowHelp(control, baseUrl + currentLang + "/" + SOLUTION_NAME + "/" + helpPage);
      }
      catch (Exception)
      {
        MessageBox.Show(this.translator.LoadString("TEXT_ERROR_HELP_FILE"));
      }
    }

    /// <summary>
    /// Opens a fixed about page for the current language, ignoring Portlet, with a new unparented
    /// control as owner.
    /// </summary>
    internal void LoadAboutPage()
    {
      try
      {
        GetCurrentLanguage();
        System.Windows.Forms.Help.ShowHelp(new Control(), baseUrl + currentLang + "/AssetInformationIntegrationManager/AboutAssetInformationIntegrationManagement.htm");
      }
      catch (Exception)
      {
        MessageBox.Show(this.translator.LoadString("TEXT_ERROR_HELP_FILE"));
      }
    }
    #endregion
  }
}
