/*
 * Pairs two strings, view hints and view functions. The constructor sets them and the properties
 * can replace them later; the class stores them without checking or parsing.
 */
namespace Weltador.Elredor.Explorer.Interfaces
{
    public class SearchHints
    {
        private string viewHints;
        private string viewFunctions;

        public SearchHints(string viewHints, string viewFunctions)
        {
            this.viewHints = viewHints;
            this.viewFunctions = viewFunctions;
        }

        public string ViewFunctions
        {
            get
            {
                return viewFunctions;
            }
            set
            {
                viewFunctions = value;
            }
        }

        public string ViewHints
        {
            get
            {
                return viewHints;
            }
            set
            {
                viewHints = value;
            }
        }
    }
}
