/*
 * Abstract base for the Dsrd types, with a reflection-based ToString and an overridable
 * ClearArrays.
 */
using System.Reflection;
using System;

namespace Weltador.Application.Br.Core.DesignModel.DataStructures
{
    public abstract class DsrdBase
    {
        /// <summary>
        /// Prints a header holding the type name, then one "Name:\tvalue" line per public property;
        /// a null prints as empty, and a list prints its type name, not its items.
        /// </summary>
        public override string ToString()
        {
            string nl = Environment.NewLine;
            var result = new System.Text.StringBuilder($"{nl}===================" + GetType().Name + $"==============={nl}");
            foreach (PropertyInfo info in GetType().GetProperties())
            {
                result.Append(info.Name + ":\t" + info.GetValue(this, null) + nl);
            }
            return result.ToString();
        }

        /// <summary>
        /// Types with no child lists keep this no-op.
        /// </summary>
        public virtual void ClearArrays() { }
    }
}
