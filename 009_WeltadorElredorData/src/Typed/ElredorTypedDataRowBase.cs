using System;

namespace Weltador.Elredor.Data.Typed
{
    /// <summary>
    /// Base of the generated (typed) row classes: a fixed schema, so columns unknown to it are
    /// read and dropped, and clones of the same typed class.
    /// </summary>
    public abstract class ElredorTypedDataRowBase : ElredorDataRow
    {
        protected ElredorTypedDataRowBase(ElredorDataColumnCollection schema)
            : base(schema)
        {
        }

        protected ElredorTypedDataRowBase(ElredorDataColumnCollection schema, object[] values)
            : base(schema, values)
        {
        }

        protected override bool DynamicMeta
        {
            get { return false; }
        }

        /// <summary>
        /// A typed class with a public parameterless constructor clones into its own class; others
        /// clone as the base does.
        /// </summary>
        public override ElredorDataRow Clone(bool includeAttributes)
        {
            System.Reflection.ConstructorInfo constructor = GetType().GetConstructor(Type.EmptyTypes);
            if (constructor == null)
                return base.Clone(includeAttributes);

            ElredorDataRow clone = (ElredorDataRow)constructor.Invoke(new object[0]);
            clone.SetRowIdentity(RowIdentity);
            if (includeAttributes)
                clone.LoadDataRow(this);
            else
                clone.RowState = RowState;
            return clone;
        }
    }
}
