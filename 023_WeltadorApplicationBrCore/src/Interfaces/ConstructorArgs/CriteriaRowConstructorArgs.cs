/*
 * IConstructorArgs for a criteria row. It is built from raw field-name and value text, empty, or
 * by copying an existing ICriteriaRow. All properties have private setters, so they change only
 * through these constructors.
 */
using System.Collections;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;

namespace Weltador.Application.Br.Core.Interfaces.ConstructorArgs
{
    public class CriteriaRowConstructorArgs:IConstructorArgs
    {
        /// <summary>
        /// Stays Unknown, and Values stays empty, unless the args are built from an ICriteriaRow.
        /// </summary>
        public ReportOperator Operator { get; private set; } = ReportOperator.Unknown;

        public ArrayList Values { get; private set; } = new ArrayList();

        public string RawFieldName { get; private set; }

        public string RawValue { get; private set; }

        public MetaDataItem Item { get; private set; }


        public CriteriaRowConstructorArgs(string rawFieldName, string rawFieldValue)
        {
            RawFieldName = rawFieldName;
            RawValue = rawFieldValue;
        }

        /// <summary>
        /// Leaves the raw texts and Item null.
        /// </summary>
        public CriteriaRowConstructorArgs()
        {
            
        }

        public CriteriaRowConstructorArgs(ICriteriaRow source)
        {
            Operator = source.Operator;
            // A new ArrayList is made, so adding or removing values here leaves the source row's
            // list unchanged; the elements themselves are shared.
            Values = new ArrayList(source.Values);
            Item = source.Item;
            RawFieldName = source.RawFieldName;
            RawValue = source.RawValue;
        }
    }
}
