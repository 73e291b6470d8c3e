/*
 * Provides the shared base for nodes of the generated report's section tree, where each node
 * keeps, for every other section it is paired with, a SectionDataSource of dataset rows.
 * AddDataRow fills these per-pair sources. InheritRows later merges the sources of descendant
 * sections on both sides into an ancestor pair by recursing through the Children of this section
 * and of the paired one. Identity is by reference, with a per-thread sequence number as hash code
 * so nodes can serve as dictionary keys.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces;
using IReportSerializer = Weltador.Application.Br.Core.Interfaces.IReportSerializer;
using System.Collections;
using System.Threading;

namespace Weltador.Application.Br.Generation.BusinessObjects
{
	public abstract class ReportSection : IReportSection
	{
		#region Private Fields

		/// <summary>
		/// Keyed by the paired section (passed as columnSection or colSection); each value holds
		/// the rows for that pair.
		/// </summary>
		private Dictionary<ReportSection, SectionDataSource> MDataRowsCombo = new Dictionary<ReportSection, SectionDataSource> ();
		/// <summary>
		/// Paired sections whose descendants InheritRows has already merged, so repeat calls do not
		/// add the same rows twice.
		/// </summary>
		private HashSet<ReportSection> mInheritedCombo = new HashSet<ReportSection> ();
		private int mId;
		/// <summary>
		/// ThreadLocal gives each thread its own counter starting at 0, so ids are distinct only
		/// among sections created on the same thread.
		/// </summary>
		private static  ThreadLocal<int> mNextId = new ThreadLocal<int> (() => { return 0; });

		#endregion Private Fields

		#region Public Constructors

		public ReportSection ()
		{
			mId = mNextId.Value++;
		}

		#endregion Public Constructors

		#region Public Properties

		public abstract OrderedDictionary Children { get; }

		public abstract OrderedDictionary ExpandableChildren { get; }

		public abstract IDesignSection Definition { get; }

		#endregion Public Properties

		#region Public Methods

		public abstract int GetPosition (DesignSection designSection, int offset, bool first);

		public abstract int CalcPosition (int offset);

		public abstract ArrayList GetRange (DesignSection fromRepeater, int fromOffset, bool fromFixedOffset, DesignSection toRepeater, int toOffset, bool toFixedOffset);

		public abstract ArrayList GetReportSections (DesignSection designSection);

		public abstract ArrayList GetRangeForFormula (DesignSection fromRepeater, int fromRow, int fromOffset,
			ref bool fromFixedOffset, DesignSection toRepeater, int toRow, int toOffset, ref bool toFixedOffset,
			int currentRowOrColumn, int designCellRowOrColumn, bool isExternalLink, bool isInsideRepeatingSection,
			int repeaterDisplacement, bool isExternalSheet, bool isDesignInsideRepeatingSection);

		public void AddDataRow (ReportSection columnSection, IDataSet dataset, int row)
		{
			var dr = GetCommonDataRows (columnSection);
			if (dr == null) {
				dr = new SectionDataSource ();
				MDataRowsCombo.Add (columnSection, dr);
			}
			dr.Add (dataset, row);
		}

		/// <summary>
		/// Reference equality; together with the id-based hash code this makes each instance its
		/// own dictionary key.
		/// </summary>
		public override bool Equals (object other)
		{
			return (this == other);
		}

		public override int GetHashCode ()
		{
			return mId;
		}

		public SectionDataSource GetCommonDataRows (ReportSection other)
		{
			SectionDataSource dr = null;
			MDataRowsCombo.TryGetValue (other, out dr);
			return dr;
		}

		public SectionDataSource InheritRows (ReportSection colSection)
		{
			SectionDataSource other, dataRows;
			if (!MDataRowsCombo.TryGetValue (colSection, out dataRows)) {
				dataRows = new SectionDataSource ();
				MDataRowsCombo.Add (colSection, dataRows);
			}
			// HashSet.Add returns false for a pair already processed, and the existing source is
			// then returned without merging again.
			if (!mInheritedCombo.Add (colSection)) {
				return dataRows;
			}
			// Merges this section's child groups against the same paired section, then this
			// section against each child of the paired one, recursing down both trees.
			foreach (ReportSectionGroup rowSection in this.Children.Values) {
				other = rowSection.InheritRows (colSection);
				if (other != null) {
					dataRows.Add (other);
				}
			}
			foreach (ReportSectionGroup childGroup in colSection.Children.Values) {
				other = InheritRows (childGroup);
				if (other != null) {
					dataRows.Add (other);
				}
			}
			return dataRows;
		}

		#endregion Public Methods

		#region Internal Methods

		/// <summary>
		/// Builds a child key from design row and key value: designRowNum 2 and a key hashing to 42
		/// give 30000042. The key must not be null.
		/// </summary>
		internal int GetHashCode (int designRowNum, object key)
		{
			return 10000000 * (designRowNum + 1) + key.GetHashCode ();
		}

		#endregion Internal Methods
	}
}
