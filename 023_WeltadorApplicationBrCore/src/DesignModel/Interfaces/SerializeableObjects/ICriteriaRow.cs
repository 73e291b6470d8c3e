/*
 * Declares one serializable, sortable criteria row. A row holds an item, an operator and a list of
 * values, with the raw field name and raw value text alongside them.
 */
#region Using Directives

using System;
using System.Collections;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces;

#endregion

namespace Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects
{
    /// <summary>
    /// Description of CriteriaRow.
    /// </summary>
    public interface ICriteriaRow : IReportSerializeable, IComparable
    {
        ArrayList Values { get; set; }

        ReportOperator Operator { get; set; }

        MetaDataItem Item { get; set; }

        Datatype DataType { get; }

        string RawValue { get; set; }

        string RawFieldName { get; set; }

        bool IsEmpty();

        KeyValue GetKeyValue(MetaDataItem item);

        /// <summary>
        /// There are two parse entry points. ParseRaw returns nothing, while ParseSafe returns a
        /// bool that callers can test.
        /// </summary>
        void ParseRaw();

        bool ParseSafe();

        ICriteriaRow Clone();
    }
}
