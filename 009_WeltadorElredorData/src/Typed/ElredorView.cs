/*
 * Typed row type whose static Schema is built lazily on first read as an empty column collection,
 * hiding the base Schema.
 */
namespace Weltador.Elredor.Data.Typed
{
    public class ElredorView : ElredorTypedDataRowBase
    {
        /// <summary>
        /// Static, so one collection is shared by every instance and subclass.
        /// </summary>
        private static ElredorDataColumnCollection schema;

        protected ElredorView(ElredorDataColumnCollection schema) : base(schema)
        {
        }

        protected ElredorView(ElredorDataColumnCollection schema, object[] values)
        : base(schema, values)
        {
        }
        
        public static new ElredorDataColumnCollection Schema
        {
            get
            {
                if (schema == null)
                {
                    FillSchema();
                }
                return schema;
            }
        }

        private static void FillSchema()
        {
            ElredorDataColumnCollection s = new ElredorDataColumnCollection();
            schema = s;
        }
    }
}
