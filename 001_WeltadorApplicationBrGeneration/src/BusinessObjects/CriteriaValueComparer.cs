/*
 * Orders criteria values by comparing their string forms with an invariant-culture Comparer, so
 * the order does not depend on the machine's culture, and any null sorts before every non-null
 * value.
 */
using System;
using System.Collections;
using System.Globalization;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.Util;

namespace Weltador.Application.Br.Generation.BusinessObjects
{
    #region CriteriaValueComparer
    /// <summary>
    /// Compares two criteria values so that they appear in the same order the tree nodes are displayed.
    /// </summary>
    internal class CriteriaValueComparer : IComparer
    {
        #region IComparer Members

        int IComparer.Compare(Object x, Object y)
        {
            var vc = new Comparer(CultureInfo.InvariantCulture);
            if (x == null && y == null)
                return 0;

            if (x == null)
                return -1;

            if (y == null)
                return 1;

            // Values are compared as text, not by their own types: 10 and 9 become "10" and "9",
            // and "10" sorts first because its leading 1 comes before 9.
            return vc.Compare(x.ToString(), y.ToString());
        }

        #endregion
    }
    #endregion CriteriaValueComparer
}
