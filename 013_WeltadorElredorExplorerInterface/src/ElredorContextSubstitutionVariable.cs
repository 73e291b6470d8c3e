/*
 * Holds one substitution variable as a mutable record of three strings and three boolean flags;
 * each property reads or writes its own backing field without checks, so null strings pass
 * through.
 */
namespace Weltador.Elredor.Explorer.Interfaces
{
	public class ElredorContextSubstitutionVariable
	{
        private string id;
        public string DataType
        {
			get { return dataType; }
            set { dataType = value; }
        }
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        public bool Initialized
        {
            get { return initialized; }
            set { initialized = value; }
        }
        public string Value
        {
            get { return this.value; }
            // The this. prefix is required because the setter's implicit value parameter shadows
            // the field, so value = value would never store anything.
            set { this.value = value; }
        }
        public bool IsClientVariable
        {
            get { return isClientVariable; }
            set { isClientVariable = value; }
        }

        public bool IsTransient { get { return isTransient; } set { isTransient = value; } }
        private bool initialized;
        private bool isClientVariable;
        private bool isTransient;
        private string value;
        private string dataType;
	}
}
