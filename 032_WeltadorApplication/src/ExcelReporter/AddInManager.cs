/*
 * Finds the connection COM add-in by ProgId in the host application's COMAddIns, caches it, and
 * reads or writes properties on its automation object through late-bound reflection. Every
 * property call first makes sure the add-in is connected, so it may load the add-in. If no
 * matching add-in exists, setters do nothing and the getter returns the caller's default.
 */
using System;
using System.Reflection;
using Microsoft.Office.Core;

namespace Weltador.Application.ExcelReporter
{
    static class AddInManager
    {
        /// <summary>
        /// Set only after a successful lookup, so a failed search leaves it null and is repeated on
        /// the next call.
        /// </summary>
        static COMAddIn connectionAddIn = null;
        static String connectionAddInNameClickOnce = "Weltador.Application.BusinessAnalyticsAddIn";
        static String connectionAddInNameWinowsInst = "BusinessAnalyticsAddIn";

        private static COMAddIn GetConnectionAddIn()
        {
            if (connectionAddIn != null)
            {
                return connectionAddIn;
            }
            if (ReportDesigner.ReportController.Application != null)
            {
                foreach (COMAddIn addIn in ReportDesigner.ReportController.Application.COMAddIns)
                {
                    // Either ProgId matches, and the first match in collection order is cached.
                    if (connectionAddInNameClickOnce.Equals(addIn.ProgId) || connectionAddInNameWinowsInst.Equals(addIn.ProgId))
                    {
                        connectionAddIn = addIn;
                        return connectionAddIn;
                    }
                }
            }
            return null;
        }

        private static object GetConnectionAddInObject()
        {
            COMAddIn addIn = GetConnectionAddIn();
            if (addIn != null)
            {
                // Setting Connect to true loads the add-in so that Object can be used; an add-in
                // that is already connected and has a non-null Object is left as it is.
                if (addIn.Connect == false || addIn.Object == null)
                {
                    addIn.Connect = true;
                }
                return addIn.Object;
            }
            return null;
        }

        public static void SetConnectionAddInProperty(String name, params Object[] values)
        {
            object addInObject = GetConnectionAddInObject();
            if (addInObject != null)
            {
                // The name must match a settable property on the add-in object, and values are
                // passed to the InvokeMember call as its arguments.
                addInObject.GetType().InvokeMember(name, BindingFlags.SetProperty, null, addInObject, values);
            }
        }

        public static Object GetConnectionAddInProperty(String name, object defValue)
        {
            object addInObject = GetConnectionAddInObject();
            if (addInObject != null)
            {
                return addInObject.GetType().InvokeMember(name, BindingFlags.GetProperty, null, addInObject, null);
            }
            return defValue;
        }

        public static Boolean IsConnectionAddInConnected()
        {
            COMAddIn addIn = GetConnectionAddIn();
            if (addIn != null && addIn.Connect)
            {
                return true;
            }
            return false;
        }
    }
}
