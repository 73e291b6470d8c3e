/*
 * Keeps one ReportDesignLinkItem per report cell key in a Hashtable, so criteria can be added and
 * looked up by cell. An item must be created with AddReportItem before AddCriteriaItem can reach
 * it. Both methods return false instead of throwing when the key is already present or missing.
 * Lookups rely on CellKey's equality and hash code, because Hashtable uses them.
 */
using System;
using System.Collections;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces;

namespace Weltador.Application.Br.Core.DesignModel.DesignElements
{
    public class ReportDesignLinkItems : IReportSerializeable
	{

		private Hashtable reportDesignItems = new Hashtable ();

        /// <summary>
        /// Constructor for 
        ///</summary>
		public ReportDesignLinkItems ()
		{
		}

	    /// <summary>
	    /// ReportDesignItems
	    ///</summary>
        public Hashtable ReportDesignItems
        {
            get
            {
                return reportDesignItems;
            }
        }

        /// <summary>
        /// AddReportItem
        ///</summary>
		public bool AddReportItem (CellKey cellKey, CellKey designKey)
		{
			// A duplicate key keeps the existing item and its criteria, and the new design key is
			// ignored.
			if (!reportDesignItems.Contains (cellKey))
			{
				ReportDesignLinkItem reportDesignLinkItem 
					= new ReportDesignLinkItem (designKey);
				reportDesignItems.Add (cellKey, reportDesignLinkItem);
				return true;
			}
			return false;
		}

		public bool AddCriteriaItem (CellKey cellKey, string[] criteria, Datatype type, bool structureItem)
		{
			// Returns false and drops the criteria when no item was created for this cell.
			if (reportDesignItems.Contains (cellKey))
			{
				((ReportDesignLinkItem) reportDesignItems[cellKey])
					.AddCriteria (criteria, type, structureItem);
				return true;
			}
			return false;
		}

		public ReportDesignLinkItem GetReportItem (CellKey cellKey)
		{
			if (reportDesignItems.Contains (cellKey))
			{
				return (ReportDesignLinkItem) reportDesignItems[cellKey];
			}
			return null;
		}

		public void Clear ()
		{
			reportDesignItems.Clear();
		}

        #region IReportSerializeable Members

        public void Exchange(IReportSerializer ser)
        {
            // The field is replaced by the table the serializer returns, keyed by CellKey with
            // ReportDesignLinkItem values, so a table obtained earlier through ReportDesignItems
            // may no longer be the current one.
            reportDesignItems = ser.Exchange(
                "report_design_items",
                typeof(CellKey), typeof(ReportDesignLinkItem),
                reportDesignItems);
        }

        #endregion
    }
}
