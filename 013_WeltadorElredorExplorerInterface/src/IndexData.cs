/*
 * Holds index settings: a list of column names, a list of edited flags and a text-column flag. The
 * lists are created once and exposed without setters, so callers fill them in place.
 */
using System.Collections.Generic;
namespace Weltador.Elredor.Explorer.Interfaces
{
    public class IndexData
    {
        private List<string> columns = new List<string>();

        private List<bool> edited = new List<bool>();

        private bool containsTextColumn = false;

        public IndexData() { }

        public List<bool> Edited
        {
            get { return edited; }
        }

        public List<string> Columns
        {
            get { return columns; }
        }

        public bool ContainsTextColumn
        {
            get { return containsTextColumn; }
            set { containsTextColumn = value; }
        }
    }
}
