/*
 * Represents one expanded instance of a design repeater, identified by the key value it was
 * grouped on, with child groups for the next repeater level. DefineSections walks an array of keys
 * (one per repeater level) down from the root, reuses existing children or creates a chain through
 * DefineChildren, and reports the deepest group reached in the sections list. CalcLayout then
 * assigns each group its output line span MStart..MStop. The position and range methods translate
 * design line offsets into those lines, climbing to MParent or descending into children until
 * design row and level match the requested repeater.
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
	public class ReportSectionGroup : ReportSection, IComparable, IReportSerializeableWithKey, IReportSectionGroup
	{
		#region Private Fields

		/// <summary>
		/// Index of this group in the key array; the keyed constructor and AddChild keep it equal
		/// to the index used for MKey.
		/// </summary>
		private int MDepth;
		/// <summary>
		/// First and last output line of the group as set by CalcLayout; MStop is inclusive.
		/// </summary>
		public int MStart;
		public int MStop;
		/// <summary>
		/// Header and footer line counts of the repeater template, copied from the definition by
		/// the keyed constructor.
		/// </summary>
		private int MLinesBefore;
		private int MLinesAfter = 1;
		private OrderedDictionary mChildren = new OrderedDictionary();
		private DesignSectionRepeater mDefinition;
		/// <summary>
		/// Value this group was grouped on; CompareTo sorts by it.
		/// </summary>
		private object MKey;
		public ReportSection MParent;
		public bool MWritebackCompareSumExists;
		/// <summary>
		/// Set when a non-transaction dataset row reached this group; MWritebackCompareSumExists is
		/// the counterpart for transaction rows.
		/// </summary>
		public bool MSumExists;
		private bool MDatasetRowManuallyAdded;

		#endregion Private Fields

		#region Public Constructors

		/// <summary>
		/// Takes the key and the repeater at index depth, so both lists need at least depth+1
		/// entries.
		/// </summary>
		public ReportSectionGroup (List<IDesignSectionRepeater> repeaters, object[] keys, int depth,bool manualyAddedRow)
		{
			MDepth = depth;
			MKey = keys [MDepth];
			mDefinition = (DesignSectionRepeater)repeaters [MDepth];
			MDatasetRowManuallyAdded = manualyAddedRow;
            MLinesBefore = mDefinition.LinesBefore ();
			MLinesAfter = mDefinition.LinesAfter ();
		}

		/// <summary>
		/// Leaves the definition null; after reading, ReportSectionRoot.Exchange calls SetParent to
		/// attach definitions and parents.
		/// </summary>
		public ReportSectionGroup ()
		{
		}

		#endregion Public Constructors

		#region Public Properties

		public int FirstLine {
			get { return MStart; }
		}

		public object Key {
			get { return MKey; }
		}

		private int LineCount {
			get { return (MStop - MStart + 1); }
		}

		/// <summary>
		/// Lines between header and footer, i.e. the children's lines: MStart 10, MStop 19, one
		/// line before and two after give 10 - 2 - 1 = 7.
		/// </summary>
		private int LinesChildren {
			get { return (LineCount - mDefinition.LinesAfter () - mDefinition.LinesBefore ()); }
		}

		public IReportSection Parent {
			get { return MParent; }
		}

		/// <summary>
		/// Rebuilt on every read; drops child groups whose SumExists() is false and keeps non-group
		/// entries.
		/// </summary>
		public override OrderedDictionary ExpandableChildren {
			get {
				OrderedDictionary orderDictionary = new OrderedDictionary ();
				foreach (DictionaryEntry line in mChildren) {
                    if (! (line.Value is ReportSectionGroup) || ((ReportSectionGroup)line.Value).SumExists()) {
					    orderDictionary.Add (line.Key, line.Value);
                    }
				}
				return orderDictionary;
			}
		}

		/// <summary>
		/// Looks at this group's flag and its direct children's flags only, not at grandchildren.
		/// </summary>
		public bool SumExists ()
		{
            if (!MSumExists) {
		        foreach (ReportSectionGroup group in Children.Values) {
                    if (group.MSumExists) {
                        return true;
                    }
                }
                return false;
		    }
            return true;
		}

		public override OrderedDictionary Children {
			get { return mChildren; }
		}

		public override IDesignSection Definition {
			get { return mDefinition; }
		}

		public int RepeaterLevel {
			get { return mDefinition.Level; }
		}

		public bool DatasetRowManuallyAdded {
			get { return MDatasetRowManuallyAdded; }
		}

		/// <summary>
		/// Explicit interface member that reads and writes the raw flag, unlike the SumExists()
		/// method, which also checks the children.
		/// </summary>
		bool IReportSectionGroup.SumExists {
			get { return MSumExists; } set {	MSumExists=value;	} 
		}


		public bool WritebackCompareSumExists {
			get { return MWritebackCompareSumExists; } set { MWritebackCompareSumExists = value; }
		}

		#endregion Public Properties

		#region Private Methods

		/// <summary>
		/// The key combines the child's design row id with its key value through the base
		/// GetHashCode overload.
		/// </summary>
		private void AddChild (ReportSectionGroup line)
		{
			line.MParent = this;
			line.MDepth = MDepth + 1;
			object key = GetHashCode (line.mDefinition.DesignRow.Id, line.Key);
			mChildren.Add (key, line);
		}

		#endregion Private Methods

		#region Public Methods

		/// <summary>
		/// Lays out depth-first in current child order. For example, offset 5 with one line before
		/// and one after and two one-line children places the children at 6 and 7, sets MStart 5
		/// and MStop 8, and returns offset 9.
		/// </summary>
		public void CalcLayout (ref int offset)
		{
            // A group reached only by transaction rows and without sums takes no lines: offset is
            // unchanged and MStart equals MStop.
            if (MWritebackCompareSumExists && !SumExists()) {
                MStart = offset;
                MStop = offset;
                return;
            }
			MStart = offset;
			offset += MLinesBefore;
			foreach (ReportSectionGroup child in mChildren.Values) {
				child.CalcLayout (ref offset);
			}
			offset += MLinesAfter;
			MStop = offset - 1;
		}

		/// <summary>
		/// Offsets inside the header count from MStart, and later offsets land in the footer. With
		/// MStart 5, MStop 8 and one line before and after, offset 0 gives 5 and offset 1 gives 8 -
		/// 1 + 1 - 1 + 1 = 8.
		/// </summary>
		public override int CalcPosition (int offset)
		{
			if (offset < MLinesBefore) {
				return MStart + offset;
			} else {
				return MStop - MLinesAfter + offset - MLinesBefore + 1;
			}
		}

		/// <summary>
		/// Keys must be mutually IComparable; a non-ascending sort order negates the result, so
		/// Sort's OrderBy yields descending order.
		/// </summary>
		public int CompareTo (Object obj)
		{
			ReportSectionGroup rsg = (ReportSectionGroup)obj;
			int ret = ((IComparable)MKey).CompareTo (rsg.MKey);
			if (mDefinition.SortOrder == SortOrder.Asc) {
				return ret;
			} else {
				return -ret;
			}
		}

		public void DefineSections (int designRow, object[] keys, DatasetType type, List<IDesignSectionRepeater> repeaters, List<ReportSection> sections, bool manualyAddedRow)
		{
			// The key array ends at this depth, so this group is the target: it is flagged and
			// reported.
			if (keys.Length == MDepth + 1) {
				//this section is defined only by a repeater
                if (type == DatasetType.Transaction) {
                    MWritebackCompareSumExists = true;                    
                }else {
					MSumExists = true;
				}
				sections.Add (this);
			} else {
				bool rowsPassedBelow = false;
				object nextKey = keys [MDepth + 1];
				if (mChildren.Count > 0) {
					if (nextKey == null && type == DatasetType.Comparison) {
						//MValues and MComparisons combinations have null values for repeaters between subrepeaters and superrepeaters evne if theese do not exttractly belong to one another.
						//This return all sum rows uder the super repeater
                        rowsPassedBelow = true;
						foreach (ReportSectionGroup child in mChildren.Values) {
							child.DefineSections (designRow, keys, type, repeaters, sections, manualyAddedRow);
						}
					} else {
						// Otherwise the child is looked up by design row and next key; a missing
						// child leaves rowsPassedBelow false.
						object key = GetHashCode (designRow, nextKey);
						ReportSectionGroup child = (ReportSectionGroup)mChildren [key];
						if (child != null) {
							child.DefineSections (designRow, keys, type, repeaters, sections, manualyAddedRow);
							rowsPassedBelow = true;
						}
					}
				}
                // Only a non-null next key creates new children; a null next key that was not
                // fanned out adds nothing to sections.
                if (!rowsPassedBelow && nextKey != null) {
					DefineChildren (repeaters, keys, type, sections, manualyAddedRow);
				}
			}
		}
		
		/// <summary>
		/// Creates one group per remaining key level and reports the deepest new group, or this one
		/// if none was created. From depth 0 with three keys it creates the depth 1 and depth 2
		/// groups and reports the depth 2 group.
		/// </summary>
		public void DefineChildren (List<IDesignSectionRepeater> repeaters, object[] keys, DatasetType type, List<ReportSection> sections, bool manualyAddedRow)
		{
			ReportSectionGroup currentSection = this;
			for (int i = this.MDepth + 1; i < keys.Length; i++) {
				DesignSectionRepeater rep=(DesignSectionRepeater)repeaters [i];
				// Comparison rows stop at a null key, or at a repeater that is neither a structure
				// repeater in a row using dynamic structure repeaters nor a basic-data repeater.
				if (type == DatasetType.Comparison && (keys [i] == null || (!(rep.DesignRow.DynamicStructureRepeatersUsed && rep.IsStructureRepeater) && !rep.BasicData))) {
					break;
				}
				ReportSectionGroup child = new ReportSectionGroup (repeaters, keys, i,manualyAddedRow);
				if (type == DatasetType.Transaction) {
					child.MWritebackCompareSumExists = true;
				} else {
					child.MSumExists = true;
				}

				// Each new group becomes the parent of the next, forming a single chain.
				currentSection.AddChild (child);
				currentSection = child;
			}
			sections.Add (currentSection);
		}

		/// <summary>
		/// Reads or writes these fields in this fixed order. Definition, parent and the sum flags
		/// are not exchanged, and SetParent supplies the first two after reading.
		/// </summary>
		public void Exchange (IReportSerializer ser)
		{
			ser.Start ("report_section_group");
			MDepth = ser.Exchange ("depth", MDepth);
			MStart = ser.Exchange ("start", MStart);
			MStop = ser.Exchange ("stop", MStop);
			MLinesBefore = ser.Exchange ("lines_before", MLinesBefore);
			MLinesAfter = ser.Exchange ("lines_after", MLinesAfter);
			MKey = ser.ExchangeObject ("key", MKey);
			mChildren = ser.Exchange2 ("children", typeof(ReportSectionGroup), mChildren);
			ser.End ("report_section_group");
		}

		/// <summary>
		/// Collects the groups in this subtree whose definition level equals the requested one;
		/// design rows are not compared.
		/// </summary>
		public System.Collections.ArrayList GetChildrenOf (DesignSectionRepeater designSection)
		{
			System.Collections.ArrayList list = new System.Collections.ArrayList ();
			if (designSection.Level == mDefinition.Level) {
				list.Add (this);
			} else {
				foreach (ReportSectionGroup child in mChildren.Values) {
					list.AddRange (child.GetChildrenOf (designSection));
				}
			}
			return list;
		}

		public override int GetPosition (DesignSection repeater, int offset, bool first)
		{
			// A different design row or a deeper repeater is resolved by the parent, up to the
			// root.
			if (mDefinition.DesignRowNo != repeater.DesignRowNo || mDefinition.Level > repeater.Level) {
				return MParent.GetPosition (repeater, offset, first);
			}
			// For a deeper repeater only the first or last child is followed down; the result is
			// -1 when there are no children.
			if (mDefinition.Level < repeater.Level) {
				if (mChildren.Count == 0) {
					return -1;
				}
				ReportSectionGroup rg;
				if (first) {
					rg = (ReportSectionGroup)(mChildren [0]);
				} else {
					rg = (ReportSectionGroup)(mChildren [mChildren.Count - 1]);
				}
				return rg.GetPosition (repeater, offset, first);
			}
			// At the matching level, footer offsets skip the children's lines: MStart 5,
			// LinesChildren 2 and offset 1 give 8, the same line CalcPosition returns.
			if (offset < mDefinition.LinesBefore ()) {
				return MStart + offset;
			} else {
				return MStart + LinesChildren + offset;
			}
		}

		public override System.Collections.ArrayList GetRange (DesignSection fromRepeater, int fromOffset, bool fromFixedOffset, DesignSection toRepeater, int toOffset, bool toFixedOffset)
		{
            // If The repeaters are from different sections, up one level
			if (mDefinition.DesignRowNo != fromRepeater.DesignRowNo || mDefinition.Level > fromRepeater.Level) {
				return MParent.GetRange (fromRepeater, fromOffset, fromFixedOffset, toRepeater, toOffset, toFixedOffset);
			}
            // If any ( or both ) repeaters is lower, calculate all underlying ranges
			if (mDefinition.Level < fromRepeater.Level) {
				ArrayList ranges = new ArrayList ();
				ArrayList list;
				foreach (ReportSectionGroup child in mChildren.Values) {
					list = child.GetRange (fromRepeater, fromOffset, fromFixedOffset, toRepeater, toOffset, toFixedOffset);
					ranges.AddRange (list);
				}
				return ranges;
			}
            // Calcualte top reference line
            int fromRow;
            int toRow;
            
            // Fixed offsets are measured from the parent's first expandable child rather than from
            // this group, so every instance resolves a fixed reference to the same lines; without
            // a parent, this group is used.
            var parentRepeaterSection = (MParent != null) ? (ReportSectionGroup) MParent.ExpandableChildren[0] : this;
            ArrayList result = new ArrayList();
            
            if (fromOffset < mDefinition.LinesBefore()) {
                fromRow = fromFixedOffset ? parentRepeaterSection.MStart + fromOffset : MStart + fromOffset;
            } else {
                fromRow = fromFixedOffset ? parentRepeaterSection.MStart + parentRepeaterSection.LinesChildren + fromOffset : MStart + LinesChildren + fromOffset;
            }

            if (toRepeater != null) { // If only one cell/repeater no need to calcuate second
                if (toOffset < mDefinition.LinesBefore()) {
                    toRow = toFixedOffset ? parentRepeaterSection.MStart + toOffset : MStart + toOffset;
                } else {
                    toRow = toFixedOffset ? parentRepeaterSection.MStart + parentRepeaterSection.LinesChildren + toOffset : MStart + LinesChildren + toOffset;
                }
           
                // With a second repeater the result holds an int[] pair; otherwise it holds a
                // single boxed row number.
                var range = new[] {fromRow, toRow};
                result.Add(range);
            }
            else {
                result.Add(fromRow);
            }
            
		    return result;
		}

		public override ArrayList GetRangeForFormula (DesignSection fromRepeater, int fromRow, int fromOffset,
			ref bool fromFixedOffset, DesignSection toRepeater, int toRow, int toOffset, ref bool toFixedOffset,
			int currentRowOrColumn, int designCellRowOrColumn, bool isExternalLink, bool isInsideRepeatingSection,
			int repeaterDisplacement, bool isExternalSheet, bool isDesignInsideRepeatingSection)
		{
			var result = new ArrayList ();

			// An outer reference is one that is neither inside a repeating section nor an external
			// link.
			var isOuterReference = isInsideRepeatingSection == false && isExternalLink == false;

			// External links always climb to the parent and so end in the root's version; outer
			// references climb only on a design row or level mismatch.
			if (isOuterReference || isExternalLink) {
				// If The repeaters are from different sections, up one level
				if (isExternalLink || mDefinition.DesignRowNo != fromRepeater.DesignRowNo ||
					mDefinition.Level > fromRepeater.Level) {
					return MParent.GetRangeForFormula (fromRepeater, fromRow, fromOffset, ref fromFixedOffset, toRepeater,
						toRow, toOffset, ref toFixedOffset, currentRowOrColumn, designCellRowOrColumn, isExternalLink,
						isInsideRepeatingSection, repeaterDisplacement, isExternalSheet, isDesignInsideRepeatingSection);
				}
			}

			// Outer references recompute rows from the offsets; a toRow of 0 means there is no
			// second end and stays 0.
			if (isOuterReference && designCellRowOrColumn != 0) {
				fromRow = CalcPosition (fromOffset);
				if (toRow != 0) {
					toRow = CalcPosition (toOffset);
				}
			}

			if ((isExternalLink || isOuterReference || isExternalSheet) && designCellRowOrColumn != 0) {
				// Design cells inside a repeating section shift non-fixed rows by the current row
				// minus the displacement: current 20, displacement 5 and fromRow 3 give 18.
				if (isDesignInsideRepeatingSection) {
					if (!fromFixedOffset) {
						fromRow = currentRowOrColumn - repeaterDisplacement + fromRow;
					}
					if (!toFixedOffset && toRow != 0) {
						toRow = currentRowOrColumn - repeaterDisplacement + toRow;
					}
				}

				// Negative rows are clamped to 1. A reversed pair is swapped together with its
				// fixed flags, which the caller sees through the ref parameters.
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
				// Here the result is two separate boxed ints, unlike the int[] pair that GetRange
				// returns.
				result.Add (fromRow);
				result.Add (toRow);
				return result;
			}
			return GetRange (fromRepeater, fromOffset, fromFixedOffset, toRepeater, toOffset, toFixedOffset);
		}

		/// <summary>
		/// Same navigation as GetRange, but it returns the groups at the requested repeater's level
		/// instead of line numbers.
		/// </summary>
		public override System.Collections.ArrayList GetReportSections (DesignSection designSection)
		{
			if (mDefinition.DesignRowNo != designSection.DesignRowNo || mDefinition.Level > designSection.Level) {
				return MParent.GetReportSections (designSection);
			}
			if (mDefinition.Level < designSection.Level) {
				ArrayList childSections = new ArrayList ();
				ArrayList list;
				foreach (ReportSectionGroup child in mChildren.Values) {
					list = child.GetReportSections (designSection);
					childSections.AddRange (list);
				}
				return childSections;
			}
			ArrayList sections = new ArrayList ();
			sections.Add (this);
			return sections;
		}

		/// <summary>
		/// Rebinds definitions down the subtree, giving each level the NextRepeater of its parent's
		/// definition.
		/// </summary>
		public void SetParent (ReportSection parent, DesignSectionRepeater repeater)
		{
			mDefinition = repeater;
			MParent = parent;
			// A missing repeater marks the shared report book obsolete and stops, so this group's
			// children keep their previous parent and definition.
			if (repeater == null) {
				BrDesignTemplate.Instance.ReportBook.Obsolete = true;
				return;
			}
			foreach (ReportSectionGroup child in mChildren.Values) {
				child.SetParent (this, repeater.NextRepeater);
			}
		}

		/// <summary>
		/// Re-inserts children in CompareTo order under their original keys, then sorts each child
		/// that has children of its own.
		/// </summary>
		public void Sort ()
		{
			Dictionary<object, object> helperDict = new Dictionary<object, object> ();
			foreach (DictionaryEntry pair in mChildren) {
				helperDict.Add (pair.Key, pair.Value);
			}
			mChildren.Clear ();
			var orderedChildren=helperDict.OrderBy(p=>p.Value);
			foreach (var pair in orderedChildren) {
				mChildren.Add (pair.Key, pair.Value);
			}
			foreach (ReportSectionGroup child in mChildren.Values) {
				if (child.mChildren.Count > 0) {
					child.Sort ();
				}
			}
		}

		#endregion Public Methods
	}
}
