/*
 * Forms the root of the section tree and holds, for each design row, an ordered set of top-level
 * groups keyed by design row index and key value. DefineSections routes each dataset row's keys
 * into the matching top group or creates a new one. CalcLayout assigns output lines row by row,
 * keeping the template lines between repeaters as static lines, and CalcPosition maps root-level
 * template offsets onto the laid-out lines. Position and range queries are answered here for the
 * root itself or handed to the top groups of the requested design row. Children is a cached merge
 * of all rows, dropped by DefineSections, Sort and Clear.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces;
using IReportSerializer = Weltador.Application.Br.Core.Interfaces.IReportSerializer;
using System.Linq;

namespace Weltador.Application.Br.Generation.BusinessObjects
{
	public class ReportSectionRoot : ReportSection, IReportSerializeable
	{
		#region Private Fields

		/// <summary>
		/// Lazy merged view of mDesignRows built by Children; null means it has to be rebuilt.
		/// </summary>
		private OrderedDictionary mChildren;
		/// <summary>
		/// One dictionary of top-level groups per design row, indexed by design row number.
		/// </summary>
		private OrderedDictionary[] mDesignRows;
		private DesignSectionRoot mDefinition;

		#endregion Private Fields

		#region Public Constructors

		/// <summary>
		/// Starts with an empty group set for every design row, so later indexing by row number
		/// stays in range.
		/// </summary>
		public ReportSectionRoot (DesignSectionRoot definition)
		{
			mDefinition = definition;
			int count = definition.DesignRowCount;
			mDesignRows = new OrderedDictionary[count];
			for (int i = 0; i < count; i++) {
				mDesignRows [i] = new OrderedDictionary ();
			}
		}

		#endregion Public Constructors

		#region Public Properties

		public override OrderedDictionary ExpandableChildren {
			get { return Children; }
		}

		public override OrderedDictionary Children {
			get {
				if (mChildren == null) {
					mChildren = new OrderedDictionary ();
					for (int designRow = 0; designRow < mDesignRows.Length; designRow++) {
						foreach (ReportSectionGroup child in mDesignRows [designRow].Values) {
							// Keys combine the design row index with the group's key value.
							object key = GetHashCode (designRow, child.Key);
							mChildren.Add (key, child);
						}
					}
				}
				return mChildren;
			}
		}

		public override IDesignSection Definition {
			get { return mDefinition; }
		}

		#endregion Public Properties

		#region Public Methods

		public void CalcLayout ()
		{
			int offset = 1;
			int lastOccupied = 1;
			for (int designRow = 0; designRow < mDefinition.DesignRowCount; designRow++) {
				// Only the outermost repeater of each row defines the row's template span.
				DesignSectionRepeater repeater = mDefinition.GetRepeater (designRow, 0);
				offset += repeater.FirstLine - lastOccupied;
				lastOccupied = repeater.LastLine + 1;
				foreach (ReportSectionGroup child in mDesignRows [designRow].Values) {
					child.CalcLayout (ref offset);
				}
			}
		}

		/// <summary>
		/// Treats offset as a count of template lines outside any repeater and walks the design
		/// rows, consuming the static lines before each one. With the layout example above, offset
		/// 1 gives 2 and offset 3 gives 14.
		/// </summary>
		public override int CalcPosition (int offset)
		{
			int lastDesignRowEnd = 1;
			int currentPosition = 1;
			int base_result;
			for (int designRow = 0; designRow < mDesignRows.GetLength (0); designRow++) {
				DesignSectionRepeater repeater = mDefinition.GetRepeater (designRow, 0);
				base_result = repeater.FirstLine - 1 - lastDesignRowEnd + 1;
				if (offset < base_result) {
					return currentPosition + offset;
				} else {
					offset -= base_result;
				}
				OrderedDictionary sections = mDesignRows [designRow];
				// An empty row advances only by the static lines before it, since it produced no
				// output lines.
				if (sections.Count > 0) {
					currentPosition = ((ReportSectionGroup)(sections [sections.Count - 1])).MStop + 1;
				} else {
					currentPosition += base_result;
				}
				lastDesignRowEnd = repeater.LastLine + 1;
			}
			// Lines after the last design row continue after the last placed group.
			return currentPosition + offset;
		}

		public void Exchange (IReportSerializer serializer)
		{
			// An empty element only opens the element and leaves the rows as constructed.
			if (serializer.IsEmptyElement) {
				serializer.Start ("report_section_root");
				return;
			}
			serializer.Start ("report_section_root");
			if (serializer.WriteMode) {
				for (int i = 0; i < mDesignRows.Length; i++) {
					mDesignRows [i] = serializer.Exchange2 ("sections", typeof(ReportSectionGroup), mDesignRows [i]);
				}
			} else {
				int count = 0;
				// Reads every consecutive sections element; any beyond the design row count are
				// read but discarded.
				while (serializer.IsStartElement ("sections")) {
					OrderedDictionary od = serializer.Exchange2 ("sections", typeof(ReportSectionGroup), null);
					if (count < mDesignRows.Length) {
						mDesignRows [count] = od;
					}
					count++;
				}
				// Only a matching count restores definitions and parents, starting each row's top
				// groups at that row's first repeater; a mismatch marks the report book obsolete
				// instead.
				if (count == mDesignRows.Length) {
					for (int designRow = 0; designRow < mDesignRows.Length; designRow++) {
						DesignSectionRepeater repeater = (DesignSectionRepeater)((DesignRow)(mDefinition.DesignRows [designRow])).Repeaters [0];
						foreach (ReportSectionGroup rsg in mDesignRows [designRow].Values) {
							rsg.SetParent (this, repeater);
						}
					}
				} else {
					BrDesignTemplate.Instance.ReportBook.Obsolete = true;
				}
			}
			serializer.End ("report_section_root");
		}

		/// <summary>
		/// keys holds one value per repeater of the design row, outermost first.
		/// </summary>
		public void DefineSections (int designRow, object[] keys, DatasetType type, List<ReportSection> sections,bool manualyAddedRow)
		{
			bool rowPassedBelow = false;
			List<IDesignSectionRepeater> repeaters = mDefinition.GetRepeaters (designRow);
			DesignSectionRepeater repeater = (DesignSectionRepeater)repeaters [0];
			if (mDesignRows [designRow].Count > 0) {
				if (keys [0] == null) {
					//MValues and MComparisons combinations have null values for repeaters between subrepeaters and superrepeaters evne if theese do not exttractly belong to one another.
					//This return all sum rows uder the super repeater
					rowPassedBelow = true;
					foreach (ReportSectionGroup rsg in mDesignRows [designRow].Values) {
						rsg.DefineSections (designRow, keys, type, repeaters, sections,manualyAddedRow);
					}
				} else {
					// An existing top group gets its flag set here before the keys descend
					// further.
					object key = GetHashCode (designRow, keys [0]);
					ReportSectionGroup section=(ReportSectionGroup) mDesignRows [designRow] [key];
					if (section!= null) {
						rowPassedBelow = true;
                        if (type == DatasetType.Transaction) {
                            section.MWritebackCompareSumExists = true;
                        }else {
							section.MSumExists = true;
						}
						section.DefineSections (designRow, keys, type, repeaters, sections,manualyAddedRow);
					}
				}
			}
			if (rowPassedBelow) {
				return;
			}
			// A new top group is created only for a non-null first key, and for comparison rows
			// only when the outer repeater holds basic data; otherwise nothing is reported.
			if (keys [0] != null && (type == DatasetType.Regular || type == DatasetType.Transaction || type == DatasetType.Empty || (type == DatasetType.Comparison && repeater.BasicData))) {
				ReportSectionGroup child = new ReportSectionGroup (repeaters, keys, 0,manualyAddedRow);
				// DefineChildren builds the rest of the chain and reports the deepest group, or
				// the new group itself when keys has one entry.
				child.DefineChildren (repeaters, keys, type, sections,manualyAddedRow);
				child.MParent = this;
				// Adding to a row invalidates the merged Children cache.
				mChildren = null;
				object key = GetHashCode (designRow, child.Key);
				mDesignRows [designRow].Add (key, child);
                if (type == DatasetType.Transaction) {
                    child.MWritebackCompareSumExists = true;                    
                }else {
					child.MSumExists = true;
				}
			}
		}

		public System.Collections.ArrayList GetChildrenOf (DesignSection designSection)
		{
			System.Collections.ArrayList list = new System.Collections.ArrayList ();
			// For non-root sections, every top group of the row contributes, including groups
			// without sums.
			if (designSection is DesignSectionRoot) {
				list.Add (this);
			} else {
				foreach (ReportSectionGroup child in GetSections(designSection.DesignRowNo,false)) {
					list.AddRange (child.GetChildrenOf ((DesignSectionRepeater)designSection));
				}
			}
			return list;
		}

		public override int GetPosition (DesignSection repeater, int offset, bool first)
		{
			// The root itself, or a repeater directly under it, resolves to a static line through
			// CalcPosition.
			if (mDefinition == repeater || mDefinition.ParentId == repeater.Id) {
				return CalcPosition (offset);
			} else {
				int pos;
				OrderedDictionary od = mDesignRows [repeater.DesignRowNo];
				// Other repeaters follow the first or last top group of their row; the result is
				// -1 when the row is empty.
				if (first) {
					pos = 0;
				} else {
					pos = od.Count - 1;
				}
				if (pos < 0 || pos >= od.Count) {
					return -1;
				}
				ReportSectionGroup rg = (ReportSectionGroup)od [pos];
				return rg.GetPosition (repeater, offset, first);
			}
		}

		public override System.Collections.ArrayList GetRange (DesignSection fromRepeater, int fromOffset, bool fromFixedOffset, DesignSection toRepeater, int toOffset, bool toFixedOffset)
		{
			// The pair form is used only when both ends refer to the root; otherwise the result is
			// a single boxed position.
			if (mDefinition == fromRepeater) {
				ArrayList list = new ArrayList ();
				if (toRepeater == mDefinition) {
					int[] range = new int[2];
					range [0] = CalcPosition (fromOffset);
					range [1] = CalcPosition (toOffset);
					list.Add (range);
				} else {
					list.Add (CalcPosition (fromOffset));
				}
				return list;
			} else {
				ArrayList ranges = new ArrayList ();
				ArrayList list;
				// Each top group of the row contributes its ranges in row order.
				foreach (ReportSectionGroup child in mDesignRows [fromRepeater.DesignRowNo].Values) {
					list = child.GetRange (fromRepeater, fromOffset, fromFixedOffset, toRepeater, toOffset, toFixedOffset);
					ranges.AddRange (list);
				}
				return ranges;
			}
		}

		public override ArrayList GetRangeForFormula (DesignSection fromRepeater, int fromRow, int fromOffset,
			ref bool fromFixedOffset, DesignSection toRepeater, int toRow, int toOffset, ref bool toFixedOffset,
			int currentRowOrColumn, int designCellRowOrColumn, bool isExternalLink, bool isInsideRepeatingSection,
			int repeaterDisplacement, bool isExternalSheet, bool isDesignInsideRepeatingSection)
		{
			var result = new ArrayList ();

			// Same row recomputing, clamping and swapping as the group version, but there is no
			// parent to climb to.
			var isOuterReference = isInsideRepeatingSection == false && isExternalLink == false;

			if (isOuterReference && designCellRowOrColumn != 0) {
				fromRow = CalcPosition (fromOffset);
				if (toRow != 0) {
					toRow = CalcPosition (toOffset);
				}
			}

			if ((isExternalLink || isOuterReference || isExternalSheet) && designCellRowOrColumn != 0) {
				if (isDesignInsideRepeatingSection) {
					if (!fromFixedOffset) {
						fromRow = currentRowOrColumn - repeaterDisplacement + fromRow;
					}
					if (!toFixedOffset && toRow != 0) {
						toRow = currentRowOrColumn - repeaterDisplacement + toRow;
					}
				}

				if (fromRow < 0) {
					fromRow = 1;
				}
				if (toRow < 0) {
					toRow = 1;
				}
				if (toRow != 0 && fromRow > toRow) {
					int reversedToRow = fromRow;
					bool reverseToFixedOffset = fromFixedOffset;
					fromRow = toRow;
					fromFixedOffset = toFixedOffset;
					toRow = reversedToRow;
					toFixedOffset = reverseToFixedOffset;
				}
				result.Add (fromRow);
				result.Add (toRow);
				return result;
			}
			return GetRange (fromRepeater, fromOffset, fromFixedOffset, toRepeater, toOffset, toFixedOffset);
		}

		public override System.Collections.ArrayList GetReportSections (DesignSection designSection)
		{
			if (mDefinition == designSection) {
				ArrayList sections = new ArrayList ();
				sections.Add (this);
				return sections;
			} else {
				ArrayList list = new ArrayList ();
				foreach (ReportSectionGroup child in mDesignRows[designSection.DesignRowNo].Values) {
					ArrayList childSections = child.GetReportSections (designSection);
					list.AddRange (childSections);
				}
				return list;
			}
		}

		/// <summary>
		/// expandableOnly drops groups whose SumExists() is false; a row number past the end gives
		/// an empty list.
		/// </summary>
		public ArrayList GetSections (int designRow, bool expandableOnly)
		{
			ArrayList list = new ArrayList ();
			if (mDesignRows != null && designRow < mDesignRows.Length) {
				OrderedDictionary od = mDesignRows [designRow];
				for (int c = 0; c < od.Count; c++) {
				    if (!expandableOnly || !(od[c] is ReportSectionGroup) || ((ReportSectionGroup)od[c]).SumExists()) {
					    list.Add (od [c]);
				    }
				}
			}
			return list;
		}

		/// <summary>
		/// Sorts each design row's top groups by CompareTo under their original keys, then sorts
		/// every group recursively; the cache is dropped because the order changes.
		/// </summary>
		public void Sort ()
		{
			mChildren = null;
			foreach (OrderedDictionary od in mDesignRows) {
				Dictionary<object, object> helperDict = new Dictionary<object, object> ();
				foreach (DictionaryEntry pair in od) {
					helperDict.Add (pair.Key, pair.Value);
				}
				od.Clear ();
			    var orderedDict=helperDict.OrderBy(p=>p.Value);

				foreach (var pair in orderedDict) {
					od.Add (pair.Key, pair.Value);
				}
				foreach (ReportSectionGroup rsg in od.Values) {
					rsg.Sort ();
				}
			}
		}

		/// <summary>
		/// Replaces the rows with an empty array, so later loops see no design rows and GetSections
		/// returns an empty list.
		/// </summary>
		public void Clear ()
		{
			mDesignRows = new OrderedDictionary[0];
			mChildren = null;
		}

		#endregion Public Methods
	}
}
