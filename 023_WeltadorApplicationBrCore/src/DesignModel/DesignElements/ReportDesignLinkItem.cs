/*
 * Holds the filter criteria for one design cell and turns each raw criterion value into a
 * condition text before storing it. AddCriteria rewrites the second entry of a name/value pair
 * into an "= ...", "IN ..." or "IS NULL" clause. The choice depends on the data type and on
 * whether the value comes from a structure item; the pair is then kept. Exchange writes or reads
 * the cell key and the stored pairs, so the saved text is the already rewritten condition.
 * ReportDesignLinkItems creates these objects for each cell and sends criteria to them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces;

namespace Weltador.Application.Br.Core.DesignModel.DesignElements
{
    /// <summary>
    /// ReportDesignLinkItem
    ///</summary>
	public class ReportDesignLinkItem : IReportSerializeable {

	    /// <summary>
	    /// DesignCellKey
	    ///</summary>
		private CellKey designCellKey;

        /// <summary>
        /// CriteriaList
        ///</summary>
        private List<string[]> criteriaList = new List<string[]>();

        /// <summary>
        /// Constructor
        ///</summary>
		public ReportDesignLinkItem () 
		{
			// The parameterless form starts with an empty CellKey so that Exchange has an instance
			// to read the key into.
			designCellKey = new CellKey ();
		}

        /// <summary>
        /// Contructor
        ///</summary>
		public ReportDesignLinkItem (CellKey cellKey)
		{
			designCellKey = cellKey;
		}

		/// <summary>
		/// Expects criteria[0] to be the field name and criteria[1] the raw value. The array is
		/// changed in place and that same array is added to the list, so the caller also sees the
		/// rewritten value. For example, a non-structure number value "5" becomes "= 5".
		/// </summary>
		public void AddCriteria (string[] criteria, Datatype type, bool structureItem)
		{
			if (structureItem)
			{
				// A structure value may carry several alternatives joined by '^'. For example,
				// "A^B" of string type becomes IN "A","B" when the current culture's list
				// separator is a comma, and number values "1^2" become IN 1,2.
				string[] split = criteria[1].Split (
					new char[] {'^'});
				// With no '^' present, a single value becomes an equality test, quoted only for
				// strings.
				if (split.Length == 1)
				{
					if (type == Datatype.TypeString)
					{
						criteria[1] = "= \"" + criteria[1] + "\"";
					}
					else
					{
						criteria[1] = "= " + criteria[1];
					}
				}
				else
				{
					for (int i = 0; i < split.Length; i++)
					{
						if (i == 0)
						{
							if (type == Datatype.TypeString)
							{
								criteria[1] = "IN \"" + split[0] + "\"";
							}
							else
							{
								criteria[1] = "IN " + split[0];
							}
						}
						else
						{
							if (type == Datatype.TypeString)
							{
                                // The separator comes from the current culture, so the same input
                                // yields different text under a culture whose list separator is,
                                // for example, a semicolon.
                                criteria[1] = criteria[1] + CultureInfo.CurrentCulture.TextInfo
                                            .ListSeparator +
                                "\"" + split[i] + "\"";
							}
							else
							{
                                criteria[1] = criteria[1] +  CultureInfo.CurrentCulture.TextInfo
                                            .ListSeparator +
                                split[i];
							}
						}
					}
				}
			}
			else 
			{
			    // Outside structure items, an empty or null value becomes IS NULL.
			    if ((string.IsNullOrEmpty(criteria[1])))
			    {
                    criteria[1] = "IS NULL";    
			    }
                else if (type == Datatype.TypeNumber && criteria[1].Equals("-0.091") ||
                    (type == Datatype.TypeDate && criteria[1].Equals("0")))
                {
                    // These exact texts for numbers and dates are also stored as IS NULL instead
                    // of being compared as values.
                    criteria[1] = "IS NULL";
                }
                else if (type == Datatype.TypeString)
                {
                    criteria[1] = "= \"" + criteria[1] + "\"";
                }
                else
                {
                    criteria[1] = "= " + criteria[1];
				}
			}
			// Every call appends, even when the same field name was added before.
			criteriaList.Add (criteria);
		}

	    /// <summary>
	    /// DesignCellKey
	    ///</summary>
        public CellKey DesignCellKey
        {
            get
            {
                return designCellKey;
            }
        }

	    /// <summary>
	    /// CriteriaList
	    ///</summary>
        public List<string[]> CriteriaList
        {
            get
            {
                return criteriaList;
            }
        }

        #region IReportSerializeable Members
        /// <summary>
        /// Reading appends the stored pairs to criteriaList without clearing it and without
        /// rewriting them, since they were saved already formatted.
        /// </summary>
        public void Exchange(IReportSerializer serializer)
        {
            serializer.Start("report_design_item");
	        designCellKey.Exchange (serializer);
            // The order is fixed: the cell key first, then criteria_list with one field element
            // per pair, holding name and then value.
            if (serializer.WriteMode)
            {
                serializer.Start("criteria_list");
                foreach (string[] criteria in criteriaList)
                {
                    serializer.Start("field");
                    serializer.Exchange("name", criteria[0]);
                    serializer.Exchange("value", criteria[1]);
                    serializer.End("field");
                }
                serializer.End("criteria_list");
            }
            else
            {
                if (serializer.IsEmptyElement)
                {
                    serializer.Start("criteria_list");
                }
                else
                {
                    serializer.Start("criteria_list");
                    // Each child of criteria_list is read as one field with its name and value.
                    while (serializer.IsStartElement())
                    {
                        string[] criteria = new string[2];
                        serializer.Start("field");
                        criteria[0] = serializer.Exchange("name", criteria[0]);
                        criteria[1] = serializer.Exchange("value", criteria[1]);
                        criteriaList.Add(criteria);
                        serializer.End("field");
                    }
                    serializer.End("criteria_list");
                }
            }
            serializer.End("report_design_item");
        }
        #endregion
    }
}
