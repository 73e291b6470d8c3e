/*
 * Maps a source-type name to a localized display string. The name is matched against the names of
 * the XlrEnabledSourceType enum members, and the matching resource text is returned.
 */
namespace Weltador.Application.ExcelReporter
{
    using Weltador.Application.Br.ExcelInterface;
    using Weltador.Application.Br.Util;
    using System;
    using System.Windows.Forms;

    public class TranslateHelper : ITranslateHelper
    {
        /// <summary>
        /// enumSourceType must not be null, since Equals is called on it; the comparisons are exact
        /// and case-sensitive, so "online" would not match "OnLine".
        /// </summary>
        public string GetTranslatedUsedSourceType( string enumSourceType )
        {
            if ( enumSourceType.Equals( Br.Server.BrClientReportDesignHandler.XlrEnabledSourceType.OnLine.ToString() ) )
            {
                return Properties.Resources.MSGSOURCETYPEONLINE;
            }
            else if ( enumSourceType.Equals( Br.Server.BrClientReportDesignHandler.XlrEnabledSourceType.DataMart.ToString() ) )
            {
                return Properties.Resources.MSGSOURCETYPEDATAMART;
            }
            else if( enumSourceType.Equals( Br.Server.BrClientReportDesignHandler.XlrEnabledSourceType.NotDefined.ToString() ) )
            {
                return Properties.Resources.MSGSOURCETYPEDEFAULT;
            }

            // A name matching none of the three members yields null rather than a fallback text,
            // so callers must handle null.
            return null;
        }
    }

}
