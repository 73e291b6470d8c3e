using System;
using System.Collections;
using Weltador.Elredor.Buffer;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.AccessProvider.PLSQL
{
    /// <summary>
    /// A collection of ElredorBindVariable instances. Each of the instances will be
    /// handled in the order they are found within the collection. The collection
    /// expects the bind variables to be supplied in the same order as the PL/SQL procedure
    /// signature.
    /// </summary>
    public class ElredorBindVariableCollection : CollectionBase
    {

        /// <summary>
        /// Default constructor
        /// </summary>
        public ElredorBindVariableCollection()
        {
        }

        /// <summary>
        /// Adds a bind variable to the collection
        /// </summary>
        /// <param name="bindVariable">Bind variable instance</param>
        public void Add(ElredorBindVariable bindVariable)
        {
            // Order matters: variables are bound in insertion order, which must follow the
            // procedure signature.
            this.InnerList.Add(bindVariable);
        }

        // Generic private method to add bind variables. Uses the supplied attribute
        // and direction.
        private void AddVariable(string name, Weltador.Elredor.Data.ElredorAttribute elredorAttribute, ElredorBindVariableDirection direction)
        {
            this.InnerList.Add(new ElredorBindVariable(direction, name, elredorAttribute));
        }

        /// <summary>
        /// Adds a Text bind variable to the collection
        /// </summary>
        /// <param name="name">Bind variable name</param>
        /// <param name="initialValue">Initial value</param>
        /// <param name="direction">Bind variable direction</param>
        public void AddElredorTextVariable(string name, string initialValue, ElredorBindVariableDirection direction)
        {
            AddVariable(name, new ElredorTextAttribute(initialValue), direction);
        }

        /// <summary>
        /// Adds a Number bind variable to the collection
        /// </summary>
        /// <param name="name">Bind variable name</param>
        /// <param name="initialValue">Initial value</param>
        /// <param name="direction">Bind variable direction</param>
        public void AddElredorNumberVariable(string name, double initialValue, ElredorBindVariableDirection direction)
        {
            AddVariable(name, new ElredorNumberAttribute(initialValue), direction);
        }

        /// <summary>
        /// Adds a Decimal bind variable to the collection
        /// </summary>
        /// <param name="name">Bind variable name</param>
        /// <param name="initialValue">Initial value</param>
        /// <param name="direction">Bind variable direction</param>
        public void AddElredorDecimalVariable(string name, decimal initialValue, ElredorBindVariableDirection direction)
        {
            AddVariable(name, new ElredorDecimalAttribute(initialValue), direction);
        }

        /// <summary>
        /// Adds a Binary bind variable to the collection
        /// </summary>
        /// <param name="name">Bind variable name</param>
        /// <param name="initialValue">Initial value</param>
        /// <param name="direction">Bind variable direction</param>
        public void AddElredorBinaryVariable(string name, byte[] initialValue, ElredorBindVariableDirection direction)
        {
            AddVariable(name, new ElredorBinaryAttribute(initialValue), direction);
        }

        /// <summary>
        /// Adds a LongText bind variable to the collection
        /// </summary>
        /// <param name="name">Bind variable name</param>
        /// <param name="initialValue">Initial value</param>
        /// <param name="direction">Bind variable direction</param>
        public void AddElredorLongTextVariable(string name, string initialValue, ElredorBindVariableDirection direction)
        {
            AddVariable(name, new ElredorLongTextAttribute(initialValue), direction);
        }

        /// <summary>
        /// Adds a TimeStamp bind variable to the collection
        /// </summary>
        /// <param name="name">Bind variable name</param>
        /// <param name="initialValue">Initial value</param>
        /// <param name="direction">Bind variable direction</param>
        public void AddElredorTimeStampVariable(string name, DateTime initialValue, ElredorBindVariableDirection direction)
        {
            AddVariable(name, new ElredorTimeStampAttribute(initialValue), direction);
        }




        /// <summary>
        /// Returns the relevant bind variable identified by an integer index 
        /// </summary>
        public ElredorBindVariable this[int index]
        {
            get
            {
                return (ElredorBindVariable)this.InnerList[index];
            }
        }

        /// <summary>
        /// Returns the relevant bind variable identified by a name. The name  is
        /// qualified to be unique within the variable context.
        /// </summary>
        public ElredorBindVariable this[string name]
        {
            get
            {
                return this[this.IndexOf(name)];
            }
        }

        // Finds the index of the variable identified by a name

        private int IndexOf(string name)
        {
            for (int i = 0; i < this.InnerList.Count; i++)
            {
                if (this[i].Name == name)
                    return i;
            }
            // Looking up a missing name throws instead of returning null, so the string indexer
            // never yields null.
            throw new ArgumentException("No bind variable named '" + name + "' found", "name");
        }

		// Saves the contents of the collection to a byte array. This byte array must be such
		// that the corresponding LoadBytes method can restore the collection to its original
		// state at a later stage.

		internal byte[] SaveBytes()
		{
			// Each variable becomes one item holding name, type marker, direction marker and value
			// text, which LoadBytes decodes field for field.
			ElredorBuffer buf = new ElredorBuffer();
			foreach (ElredorBindVariable var in this.InnerList)
			{
				string type = null;
				string attrString = null;
				type = var.Value.TypeMarker;
				// Null is written as a null value string instead of text, so loading can restore
				// IsNull rather than parsing an empty value.
				if (var.Value.IsNull)
					attrString = null;
				else
					attrString = var.Value.ToString();

				buf.Add(new ElredorItem(var.Name, type, var.DirectionMarker, attrString));
			}

			return buf.SaveBytes();
		}

		// Loads the contents of the buffer into the collection

		internal void LoadBytes(byte[] data)
		{
			ElredorBuffer buf = new ElredorBuffer();
			buf.LoadBytes(data);

			// Do initial setup if the collection is empty
			if (this.Count == 0)
			{
				// A scratch row supplies the columns needed to create typed attributes of the
				// right kind.
				ElredorDataRow rec = new ElredorDataRow();
				for (int i = 0; i < buf.Count; i++)
				{
					ElredorItem item = buf[i];
					ElredorDataColumn col = new ElredorDataColumn(item.Name, ElredorDataColumn.GetType(item.Type));
					rec.Columns.Add(col);
					Weltador.Elredor.Data.ElredorAttribute a = col.NewAttribute(rec);
					if (item.Value == null)
						a.IsNull = true;
					else
						a.Parse(item.Value);
					
					ElredorBindVariableDirection direction = ElredorBindVariable.GetDirection(item.Status);
					this.Add(new ElredorBindVariable(direction, item.Name, a));
				}
			}
			else
			{
				// A filled collection only takes back values for OUT and IN_OUT variables; IN
				// values are left unchanged, and every non-IN variable needs an item with its name
				// in the buffer.
				foreach (ElredorBindVariable var in this.InnerList)
				{
					if (var.Direction != ElredorBindVariableDirection.In)
					{
						ElredorItem item = buf[var.Name];
						
						string val = item.Value;
						if (val == null)
							var.Value.IsNull = true;
						else
							var.Value.Parse(val);
					}
				}
			}
		}

    }
}
