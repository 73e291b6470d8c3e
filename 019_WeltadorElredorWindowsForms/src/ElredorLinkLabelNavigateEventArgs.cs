using System;
using System.Windows.Forms;

using Weltador.Elredor.Core;
using Weltador.Elredor.ThemeManager;

namespace Weltador.Elredor.Windows.Forms
{
  /// <summary>
  /// Summary description for ElredorLinkLabelNavigateEventArgs.
  /// </summary>
  public class ElredorLinkLabelNavigateEventArgs : EventArgs
  {
    /// <summary>
    /// The address the link navigates to; handlers can replace it through Url.
    /// </summary>
    private string url;
    //---------------------------------------------------------------------------
    //-------------------------------------------------------- Constructor + Inits
    //---------------------------------------------------------------------------
    public ElredorLinkLabelNavigateEventArgs(string url)
    {
      this.url = url;
    }
    //---------------------------------------------------------------------------
    //------------------------------------------------------------------ Properties
    //---------------------------------------------------------------------------
    public string Url
    {
      get { return url; }
      set { url = value; }
    }
  }
}
