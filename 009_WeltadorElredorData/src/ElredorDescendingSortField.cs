/*
 * Stands for a column in a sort list and marks it as descending. It holds no value of its own,
 * only the attribute type and value type taken over from the source column, so sort code can read
 * the direction and the types from it as from any attribute.
 */
using System;

namespace Weltador.Elredor.Data
{
    /// <summary>
    /// Sort field made by ElredorAttribute.Descending(): the same column, sorted descending.
    /// </summary>
    internal class ElredorDescendingSortField : ElredorAttribute
    {
        private ElredorAttributeType attributeType;
        private Type valueType;

        internal ElredorDescendingSortField(ElredorAttributeType attributeType, Type valueType)
        {
            this.attributeType = attributeType;
            this.valueType = valueType;
        }

        public override ElredorSortOrder SortDirection
        {
            get { return ElredorSortOrder.Descending; }
        }

        public override ElredorAttributeType GetAttributeType()
        {
            return attributeType;
        }

        public override Type GetValueType()
        {
            return valueType;
        }
    }
}
