/*
 * Abstract typed table base that passes its column collection to the base table, hides Columns
 * from designer serialization and creates sibling tables by reflection.
 */
using System;
using System.ComponentModel;

namespace Weltador.Elredor.Data.Typed
{
    public abstract class ElredorTypedDataTableBase : ElredorDataTable
    {
        protected ElredorTypedDataTableBase(ElredorDataColumnCollection cols) : base(cols)
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ElredorDataColumnCollection Columns
        {
            get => base.Columns;
        }

        internal override ElredorDataTable CreateEmptySibling()
        {
            // Invokes the public parameterless constructor of the runtime type, so every concrete
            // subclass needs one or this call fails.
            return (ElredorDataTable)GetType().GetConstructor(Type.EmptyTypes).Invoke(new object[] { });
        }
    }
}
