using System;
using System.Collections.Generic;
using System.Diagnostics;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Server.BrClientFrameworkServicesHandler;
using Weltador.Application.Br.Util;
using Weltador.Application.ExcelReporter.ServerAccess;
using DesignHandler = Weltador.Application.Br.Server.BrClientReportDesignHandler;

namespace Weltador.Application.ExcelReporter
{
    /// <summary>
    /// The links of the report: the zoom-in and drill-down URLs of the information sources, made
    /// into report URLs whose IFSREPITEM("item id") placeholders are filled per cell, the web
    /// client's location and the opening of a link in the browser.
    /// </summary>
    public static class UrlManager
    {
        public static Url GetFormatedUrl(DesignHandler.XlrFactMapZoomInUrl zoomInUrl)
        {
            List<string> keyItems = new List<string>();
            foreach (DesignHandler.XlrFactMapZoomInUrlItem item in zoomInUrl.ZoomInUrlItems)
            {
                keyItems.Add(string.IsNullOrEmpty(item.DimensionItemId) ? item.FactItemId : item.DimensionItemId);
            }
            return GetFormatedUrl(zoomInUrl.UrlText, zoomInUrl.UrlString, zoomInUrl.UrlLink, zoomInUrl.ClientType, UrlType.ZoomIn, keyItems);
        }

        public static Url GetFormatedUrl(DesignHandler.XlrFactMapDrillDownUrl drillDownUrl)
        {
            List<string> keyItems = new List<string>();
            foreach (DesignHandler.XlrFactMapDrillDownUrlItem item in drillDownUrl.DrillDownUrlItems)
            {
                keyItems.Add(string.IsNullOrEmpty(item.DimensionItemId) ? item.FactItemId : item.DimensionItemId);
            }
            return GetFormatedUrl(drillDownUrl.UrlText, drillDownUrl.UrlString, drillDownUrl.UrlLink, drillDownUrl.ClientType, UrlType.DrillDown, keyItems);
        }

        /// <summary>
        /// The address is the URL string (or else the link) of the server; a web client link that
        /// is not absolute is taken from the web client's location. Null when there is no address,
        /// or a relative web client link while that location is unknown.
        /// </summary>
        private static Url GetFormatedUrl(string caption, string urlString, string urlLink, DesignHandler.XlrUrlClientType? clientType, UrlType type, List<string> keyItems)
        {
            string address = string.IsNullOrEmpty(urlString) ? urlLink : urlString;
            if (string.IsNullOrEmpty(address))
            {
                return null;
            }
            if (clientType == DesignHandler.XlrUrlClientType.Aurena && !Uri.IsWellFormedUriString(address, UriKind.Absolute))
            {
                string location = GetAurenaLocation();
                if (string.IsNullOrEmpty(location))
                {
                    return null;
                }
                address = location.TrimEnd('/') + "/" + address.TrimStart('/');
            }

            Url url = new Url { Caption = string.IsNullOrEmpty(caption) ? address : caption, Address = address, Type = type };
            foreach (string keyItem in keyItems)
            {
                if (!string.IsNullOrEmpty(keyItem))
                {
                    url.AddKeyItem(keyItem);
                }
            }
            return url;
        }

        /// <summary>The web client's location (system setting SYSTEM_URL); empty while not logged on.</summary>
        public static string GetAurenaLocation()
        {
            if (ServerAccessor.Instance.SessionContext == null)
            {
                return string.Empty;
            }
            ElredorSetting setting = ServerAccessor.Instance.GetElredorSetting(SystemParameterNames.SYSTEM_URL);
            return setting == null || setting.Value == null ? string.Empty : setting.Value;
        }

        /// <summary>Opens the link with the program the system has for it (the browser).</summary>
        public static void LaunchUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            try
            {
                Process.Start(url);
            }
            catch (Exception ex)
            {
                ErrorManager.Report(ex);
            }
        }
    }
}
