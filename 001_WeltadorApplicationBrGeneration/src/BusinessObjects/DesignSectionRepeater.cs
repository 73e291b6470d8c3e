/*
 * Models one repeating block of sheet lines in a design row, with its nested inner repeater linked
 * through MNext, and turns that nesting into line segments and offset/position maps. For structure
 * repeaters it maps a leaf value to a node of an analytical structure, found by
 * structureRequestIdentity in the shared design template. That mapping applies node or level
 * criteria, parameter references that start with "&", include/exclude node lists and leaf filters.
 * IsSatisfyStructureRepeater combines these checks across the repeaters of the same row. Validate
 * reports layout and settings errors against the repeater passed as last, which must enclose this
 * one. Exchange reads and writes every setting in one routine, and reading a structure repeater
 * also registers a new structure request with the report book.
 */
#region Using Directives

using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.Collections.Generic;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.DesignModel.StructureRepeaters;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.Factory;
using Weltador.Application.Br.Core.Interfaces.ConstructorArgs;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Util;



#endregion Using Directives

namespace Weltador.Application.Br.Generation.BusinessObjects {
	/// <summary>
	/// Design Section representing a repeater section
	/// </summary>
	public class DesignSectionRepeater : DesignSection, IReportSerializeable, Weltador.Application.Br.Core.DesignModel.Interfaces.IDesignSectionRepeater
	{
		#region Private Variables
		/// <summary>
		/// Serialized under the element name "suppress"; a non-empty value makes
		/// AdvancedSettingsAvailable true.
		/// </summary>
		private string defaultRepeaterValue = string.Empty;
		/// <summary>
		/// Key into BrDesignTemplate.Instance.AnalyticalStructureSet for the structure this
		/// repeater reads; stays -1 until it is set or loaded.
		/// </summary>
		private int structureRequestIdentity = -1;
        private SortOrder MSortOrder;
        /// <summary>
        /// Nesting depth within the row; IsSatisfyStructureRepeater treats repeaters with a higher
        /// Level as nested inside this one, and GetKeyValue passes it on to the row.
        /// </summary>
        public  int    MLevel           = 0;
        private bool   isHidden         = false;
        private bool   MBasicData       = false;
        /// <summary>
        /// Inner repeater nested inside this one's lines, or null for the innermost; the
        /// line-segment arithmetic and FindDesignSection assume its range lies within
        /// MStart..MStop.
        /// </summary>
        public DesignSectionRepeater MNext;
        public MetaDataItem MItem;
        /// <summary>
        /// Owning row; DesignRowNo, ReportSheet, ToString and both preceding-repeater lists
        /// dereference it, so it must be set before any of them is used.
        /// </summary>
        public DesignRow MDesignRow;

		/// <summary>
		/// Built lazily by GetCachedPrecedingRepeaters and kept until ResetRepeaterCache drops it.
		/// </summary>
		private List<DesignSectionRepeater> cachedPrecedingRepeaters;

		private List<LovParentItem> structureParentItems = new List<LovParentItem>();
		private StructRepeaterFilterMethod structureFilterMethod = StructRepeaterFilterMethod.Na;
		/// <summary>
		/// Node ids tested by IsSatisfyStructureFilterCriteria under Include and Exclude; filled
		/// from selected_filter_nodes when reading.
		/// </summary>
		private List<string> selectedFilterNodes = new List<string>();
		private MetaDataItem structureItem;
		private string structureValue;
		private StructureRepeaterCriteria nodeCriteria;
		/// <summary>
		/// Holds a node id or a level id; a leading '&amp;' marks a parameter name, replaced at
		/// evaluation time by the value in BrExecutionTemplate.Instance.ParamInputs when one
		/// exists.
		/// </summary>
		private string nodeLevelValue;				// since parameters can be used for the nodelevelvalue, this cannot be set as int
		private int criteriaNodeCount;
		private bool nodeLevelValueSetNull;
		private bool considerOnlyConnectedLeafs;
		private bool considerOnlyTheNode;
		private StructLeafFilterMethod structLeafFilterMethod;
		private bool nodeEntry = false;						// variable to check whether the values were entered through the SE window
																// or basic data creation

		private bool wbInsertNewValue = false;
		/// <summary>
		/// After CopyFromRepeater this is the same list instance as the source repeater's.
		/// </summary>
		private ArrayList wbNewRowValueList = new ArrayList();

		/// <summary>
		/// Maps a name to a metadata item; Exchange stores the item id and resolves it back through
		/// BrSystemTemplate on read.
		/// </summary>
		private Dictionary<string, MetaDataItem> virtualRepeaters = new Dictionary<string, MetaDataItem>();

		private string previousFieldName = string.Empty;
		private bool levelIdUpdated = false;

		#region structure repeater auto add variables
		/// <summary>
		/// These auto-add values are only stored and exposed through their properties; nothing else
		/// in this class reads them.
		/// </summary>
		private bool autoAddedStructureRepeater = false;
		private IExcelRange addedRange;
		private int numberOfRepeatersAdded = 0;
		private int originalFrom;
		private int originalTo;
		private string originalNodeLevelVal = null;
		private StructureRepeaterCriteria originalNodeCriteria = StructureRepeaterCriteria.Level;
		private bool isExcelGroupingAdded = false;

		#endregion
		#endregion Private Variables

		#region Properties

		public bool BasicData {
			get {  return MBasicData;  }
            set {  MBasicData = value;  }
		}

		public override int Level {
            get {  return MLevel;  }
            set {  MLevel = value;  }
		}

        /// <summary>
        /// Throws NullReferenceException if MDesignRow is not set; Exchange calls it when writing.
        /// </summary>
        public override int DesignRowNo {
            get {  return MDesignRow.Id;  }
		}

		public override IReportSheet ReportSheet {
			get {
				return MDesignRow.ReportSheet;
			}
		}

		public IDesignRow DesignRow {
			get {
				return MDesignRow;
			}
		}

		public DesignSectionRepeater NextRepeater {
			get {
				return MNext;
			}
		}

		public SortOrder SortOrder {
            get {  return MSortOrder;  }
            set {  MSortOrder = value;  }
		}

		/// <summary>
		/// Gives the data item retrieved
		/// </summary>
		public string FieldName {
			get {
                if (MItem != null)   return MItem.Id;
                else                 return "";
			}
		}

		public string PreviousFieldName {
			get {
				return  previousFieldName;
			}
			set {
				previousFieldName = value;
			}
		}

        /// <summary>
        /// Field and Item are two accessors for the same MItem.
        /// </summary>
        public MetaDataItem Field {
            get {  return MItem; }
            set {  MItem = value; }
        }

		public bool AutoAddedStructureRepeater {
			get {
				return  autoAddedStructureRepeater;
			}
			set {
				autoAddedStructureRepeater = value;
			}
		}

		public int NumberOfRepeatersAdded {
			get {
				return  numberOfRepeatersAdded;
			}
			set {
				numberOfRepeatersAdded = value;
			}
		}

		public Weltador.Application.Br.ExcelInterface.IExcelRange AddedRange {
			get {
				return  addedRange;
			}
			set {
				addedRange = value;
			}
		}

		public int StructureRequestIdentity {
			get { return structureRequestIdentity;}
			set { structureRequestIdentity = value;}
		}

        /// <summary>
        /// True only when MItem is set and is a structure item; Validate and Exchange make the same
        /// test directly.
        /// </summary>
        public bool IsStructureRepeater {
            get {
                if (MItem != null) {
                    if (MItem.IsStructureItem()) {
                        return true;
                    } else {
                        return false;
                    }
                } else {
                    return false;
                }
            }
        }

		public MetaDataItem StructureItem {
			get { return structureItem; }
			set { structureItem = value; }
		}

		public string StructureValue {
			get { return structureValue;}
			set { structureValue = value;}
		}


		public StructureRepeaterCriteria NodeCriteria {
			get { return nodeCriteria;}
			set { nodeCriteria = value;}
		}

		public string NodeLevelValue {
			get { return nodeLevelValue;}
			set { nodeLevelValue = value;}
		}

		public string DefaultRepeaterValue {
			get { return defaultRepeaterValue;}
			set { defaultRepeaterValue = value;}
		}

		public List<LovParentItem> StructureParentItems {
			get { return structureParentItems;}
			set { structureParentItems = value;}
		}

		public List<string> SelectedFilterNodes {
			get { return selectedFilterNodes;}
		}

		public StructRepeaterFilterMethod StructureFilterMethod {
			get { return structureFilterMethod;}
			set { structureFilterMethod = value;}
		}

		public bool NodeLevelValueSetNull {
			get { return nodeLevelValueSetNull; }
			set { nodeLevelValueSetNull = value; }
		}

		public bool ConsiderOnlyTheNode {
			get { return considerOnlyTheNode; }
			set { considerOnlyTheNode = value; }
		}

		public StructLeafFilterMethod StructLeafFilterMethod {
			get { return structLeafFilterMethod; }
			set { structLeafFilterMethod = value; }
		}

		public bool NodeEntry {
			get {return nodeEntry;}
			set { nodeEntry = value;}
		}

		public Dictionary<string, MetaDataItem> VirtualRepeaters {
			get { return  virtualRepeaters; }
			set { virtualRepeaters = value; }
		}

		/// <summary>
		/// This property indicates whether any setting made in the Manage Advanced Settings
		/// window has any changes. There is no point of saving changes to the xml in that case.
		/// </summary>
		public bool AdvancedSettingsAvailable {
			// Example: no virtual repeaters, an empty default value and the insert flag off give
			// false, so nothing needs saving.
			get {
				return (virtualRepeaters.Count > 0 || !String.IsNullOrEmpty(this.defaultRepeaterValue) || this.wbInsertNewValue) ;
			}
		}

		public bool WbInsertNewValue {
			get { return wbInsertNewValue;}
			set { wbInsertNewValue = value;}
		}

		public ArrayList WbNewRowValueList {
			get { return  wbNewRowValueList;}
		}

		public int OriginalFrom {
			get { return  originalFrom; }
			set { originalFrom = value; }
		}

		public int OriginalTo {
			get { return  originalTo; }
			set { originalTo = value; }
		}

		public string OriginalNodeLevelVal {
			get { return  originalNodeLevelVal; }
			set { originalNodeLevelVal = value; }
		}

		public StructureRepeaterCriteria OriginalNodeCriteria {
			get { return  originalNodeCriteria; }
			set { originalNodeCriteria = value; }
		}

		public bool IsExcelGroupingAdded {
			get { return  isExcelGroupingAdded; }
			set { isExcelGroupingAdded = value; }
		}

		public Weltador.Application.Br.Core.DesignModel.MetaDataModel.MetaDataItem Item {
			get {  return MItem; }
			set {  MItem = value; }
		}

		/// <summary>
		/// Assigning an object that is not a DesignSectionRepeater stores null, because of the as
		/// cast.
		/// </summary>
		public IDesignSectionRepeater Next { 
			get { return  MNext;}
			set { MNext = value as DesignSectionRepeater;}
		}
		
		public bool LevelIdUpdated {
			get { return  levelIdUpdated;}
			set { levelIdUpdated = value;}
		}
		#endregion Properties

		#region Constructors

        /// <summary>
        /// Each constructor takes the next id from the shared MNextId counter and then increments
        /// it, so successive instances get increasing ids.
        /// </summary>
        public DesignSectionRepeater() {
            MSortOrder = SortOrder.Asc;
            MLevel = 0;
            MId = MNextId.Value++;
        }


        public DesignSectionRepeater(DesignSectionRepeaterConstructorArgs args) : this(args.Start, args.Stop) { }

        /// <summary>
        /// start and stop are inclusive line numbers, as IsInsideRepeatingSection and the segment
        /// arithmetic show.
        /// </summary>
        public DesignSectionRepeater(int start, int stop) {
            this.MStart = start;
            this.MStop = stop;
            MSortOrder = SortOrder.Asc;
            MLevel = 0;
            MId = MNextId.Value++;
        }

        #endregion Constructors


		protected override List<int[]> BuildLineSegments() {
			List<int[]> segments;
			int[] element;

			segments = new List<int[]>();
			if (LinesBefore() > 0) {
				element = new int[2];
				element[0] = MStart;
                element[1] = MStart + LinesBefore() - 1;
				segments.Add(element);
			}
			if (LinesAfter() > 0) {
				element = new int[2];
				element[0] = MStop - LinesAfter() + 1;
				element[1] = MStop;
				segments.Add(element);
			}           
			return segments;
		}

		public override void Calc() {
			// Must run after MStart, MStop and MNext are final, because the segments are computed
			// from them once and stored.
			MLineSegments = BuildLineSegments();
		}

		/// <summary>
		/// Maps a sheet position to an offset within this repeater's own lines, collapsing the
		/// inner block. With 10..20 and inner 12..17 (6 child lines), position 11 gives 1 and
		/// position 18 gives 8 - 6 = 2. Positions inside the inner block get no separate handling.
		/// </summary>
		public override int CalcOffset(int position) {
			position -= MStart;
			if (position < LinesBefore()) {
				return position;
			}
			else {
				return position - LinesChildren();
			}
		}

		/// <summary>
		/// Inverse of CalcOffset for the same layout: offset 1 gives 11, and offset 2 gives 10 + 2
		/// + 6 = 18.
		/// </summary>
		public override int CalcPosition(int offset) {
			if (offset < LinesBefore()) {
				return (MStart + offset);
			}
			else {
				return (MStart + offset + LinesChildren());
			}
        }


        public override bool IsInsideRepeatingSection(int position) {
            if ((position < MStart) || (position > MStop)) {
                return false;
            }
            else {
                return true;
            }
        }
		
		/// <summary>
		/// Descends the MNext chain while pos lies within the next repeater's inclusive range and
		/// returns the innermost one found. A pos outside the inner range returns this repeater,
		/// even when pos is outside this one too.
		/// </summary>
		public override Weltador.Application.Br.Core.DesignModel.Interfaces.IDesignSection FindDesignSection(int pos) {
			if (MNext == null) {
				return this;
			}
			else if ((pos >= MNext.MStart) && (pos <= MNext.MStop)) {
				return MNext.FindDesignSection(pos);
			}
			else {
				return this;
			}
		}

        /// <summary>
        /// Returns the row's repeaters in row order, from the first up to and including this one;
        /// throws ReportException when this instance is not in MDesignRow.Repeaters.
        /// </summary>
        public ArrayList GetPrecedingRepeaters() {
            ArrayList outList = new ArrayList();
            foreach (DesignSectionRepeater repIn in MDesignRow.Repeaters) {
                outList.Add(repIn);
                if (repIn == this) {
                    return outList;
                }
            }
            throw new ReportException(); // Repeater not in row's list
        }


		/// <summary>
		/// Same walk as GetPrecedingRepeaters, but the list is cached. When this instance is
		/// missing from the row, the row's whole list is cached and returned instead of throwing.
		/// Later calls return the cache unchanged, so ResetRepeaterCache must be called after the
		/// row's repeaters change.
		/// </summary>
		public List<DesignSectionRepeater> GetCachedPrecedingRepeaters() {
			if (cachedPrecedingRepeaters == null) {
				cachedPrecedingRepeaters = new List<DesignSectionRepeater>();
				foreach (DesignSectionRepeater repIn in MDesignRow.Repeaters) {
					cachedPrecedingRepeaters.Add(repIn);
					if (repIn == this) {
						return cachedPrecedingRepeaters;
					}
				}
			}
			return cachedPrecedingRepeaters;
		}

		public void ResetRepeaterCache() {
			if (cachedPrecedingRepeaters != null) {
				cachedPrecedingRepeaters.Clear();
				cachedPrecedingRepeaters = null;
			}
		}


        public override KeyValue GetKeyValue(MetaDataItem item, ref bool blockInheritance, KeyValueType type) {
            return MDesignRow.GetKeyValue(item, MLevel, ref blockInheritance, type);
        }

		/// <summary>
		/// Lines below the inner repeater, or the whole range when there is none: 10..20 with the
		/// inner one ending at 17 gives 3, and with no inner one gives 11.
		/// </summary>
		public int LinesAfter() {
			if (MNext == null) {
				return MStop - MStart + 1;
			}
			else {
                return MStop - MNext.MStop;
			}
		}

		/// <summary>
		/// Lines above the inner repeater: 12 - 10 = 2 in the running example, and 0 without an
		/// inner repeater.
		/// </summary>
		public int LinesBefore() {
			if (MNext == null) {
				return 0;
			}
			else {
                return MNext.MStart - MStart;
			}
		}

		/// <summary>
		/// Lines taken by the inner block, found as the total minus the lines before and after: 11
		/// - 3 - 2 = 6.
		/// </summary>
		private int LinesChildren() {
			if (MNext == null) {
				return 0;
			}
			else {
				return MStop - MStart + 1 - LinesAfter() - LinesBefore();
			}
		}

		/// <summary>
		/// Decides whether a node passes the include/exclude list. A parameter-driven node level
		/// skips the list entirely. Include accepts a null node value as well as listed ones;
		/// Exclude, and any other method, rejects only listed values.
		/// </summary>
		public bool IsSatisfyStructureFilterCriteria(string nodeValue, bool parameterUsed) {
			if (parameterUsed) {
				return true;
			}

			switch (structureFilterMethod) {
				case StructRepeaterFilterMethod.Na:
					return true;

				case StructRepeaterFilterMethod.Include:
					if (nodeValue == null || (selectedFilterNodes.Contains(nodeValue))) {
						return true;
					}
					else {
						return false;
					}
							
				case StructRepeaterFilterMethod.Exclude:
				default:
					if (selectedFilterNodes.Contains(nodeValue)) {
						return false;
					}
					else {
						return true;
					}
			}
		}

		/// <summary>
		/// Finds the node id that a leaf value maps to in this repeater's structure, or null. The
		/// leaf is located through DsrdLeafNodes, its KeyPath is split on '^', and nodeLevelValue
		/// (after any '&amp;' substitution) picks the node. Under Node criteria the node is
		/// returned only when its id appears in the path; otherwise the index from
		/// StructureControllerUtil.GetLevelIdIndex selects the path entry. parameterUsed is written
		/// only when the leaf is found.
		/// </summary>
		public string GetRelevantNodeValue(object leafValue, ref bool parameterUsed) {

			StructureNode node = null;
			AnalyticalStructure anaStructure = (AnalyticalStructure)BrDesignTemplate.Instance.AnalyticalStructureSet[structureRequestIdentity];

			if (leafValue != null && anaStructure != null) {
				string structureNodeId = null;

				if (anaStructure.DsrdLeafNodes.ContainsKey(leafValue.ToString())) {
					structureNodeId = anaStructure.DsrdLeafNodes[leafValue.ToString()];
				}

				if (!string.IsNullOrEmpty(structureNodeId)) {
					StructureNode leafInRequestedStructure = anaStructure.DsrdStructureNodes[structureNodeId];
					string leafDomainVal = nodeLevelValue;
					// '&Name' refers to input parameter Name; when no such parameter exists, the
					// literal text stays in use.
					if (leafDomainVal != null && leafDomainVal.StartsWith("&")) {
						parameterUsed = true;
						ReportParameterValue parameter = BrExecutionTemplate.Instance.ParamInputs[leafDomainVal.Substring(1)];
						if (parameter != null) {
							leafDomainVal = parameter.Value;
						}
					}
					else {
						parameterUsed = false;
					}

					if (leafInRequestedStructure != null) {
						string[] parentLeafNodePath = leafInRequestedStructure.KeyPath.Split('^');
						if (nodeCriteria.Equals(StructureRepeaterCriteria.Node)) {
							for (int pos = 0; pos < parentLeafNodePath.Length; pos++) {
								if (parentLeafNodePath[pos] == leafDomainVal) {
									node = anaStructure.DsrdStructureNodes[leafDomainVal];
									break;
								}
							}
						}
						else if (leafDomainVal != null) {
							int position = StructureControllerUtil.GetLevelIdIndex(leafDomainVal, anaStructure);

							// Index -1 and the last path entry are both rejected. Example: path
							// A^B^C with index 1 gives B, while index 2 or -1 gives null.
							if ((position < parentLeafNodePath.Length - 1) && (position > -1)) {
								node = anaStructure.DsrdStructureNodes[parentLeafNodePath[position]];
							}
						}
					}
				}
			}

			if (node != null) {
				return node.NodeId;
			}
			else {
				return null;
			}
		}

		/// <summary>
		/// Returns the text the given structure item shows for a leaf value. null means the leaf is
		/// excluded (IsSatisfyStructureRepeater rejects it); String.Empty means it is kept with no
		/// value. Node criteria without ConsiderOnlyTheNode is turned into the node's level id and
		/// handled as a level; Node with ConsiderOnlyTheNode matches the node itself in the leaf's
		/// key path. The structureItem parameter, not the field of that name, decides which
		/// property is returned.
		/// </summary>
		public string GetStructureItemValue(DimensionItem structureItem, object leafValue) {
			StructureNode relevantNode = null;
			string returnValue = null;
			bool parameterUsed = false;
			AnalyticalStructure anaStructure = (AnalyticalStructure)BrDesignTemplate.Instance.AnalyticalStructureSet[structureRequestIdentity];

			if (leafValue != null && anaStructure != null) {
				string structureLeafId = null;

				if (anaStructure.DsrdLeafNodes.ContainsKey(leafValue.ToString())) {
					structureLeafId = anaStructure.DsrdLeafNodes[leafValue.ToString()];
				}

				if (!string.IsNullOrEmpty(structureLeafId)) {  // leaf found in the structure
					string levelValue = nodeLevelValue;

					if (levelValue != null && levelValue.StartsWith("&")) {
						GetParameterValue(ref levelValue);
						parameterUsed = true;
					}
					else {
						parameterUsed = false;
					}

					// After this substitution levelValue holds a level id, so the Node-only branch
					// below is skipped and the level branch runs.
					if (this.nodeCriteria == StructureRepeaterCriteria.Node && !this.ConsiderOnlyTheNode) {
						// if the node id was entered, get the LovValue
						StructureNode selectedNode = anaStructure.DsrdStructureNodes[levelValue];
						if (selectedNode != null) {
							levelValue = selectedNode.LevelId;
						}
					}


					// in the gui, if the Level ID was selected and Consider Only the node is checked
					// the node which is selected for the Level ID split refers to the leafvalue NodeID
					// or shoudl return null

					StructureNode wantedStructureLevelNode = null;
					if (anaStructure.DsrdStructureNodes.ContainsKey(structureLeafId)) {
						wantedStructureLevelNode = anaStructure.DsrdStructureNodes[structureLeafId];
					}


					if (wantedStructureLevelNode != null) {
						string[] wantedLevelNodeKeys = wantedStructureLevelNode.KeyPath.Split('^');

						if (this.nodeCriteria.Equals(StructureRepeaterCriteria.Node) && this.considerOnlyTheNode) { // node selected and turn on the consider only this node
							for (int pos = 0; pos < wantedLevelNodeKeys.Length; pos ++) {
								if (wantedLevelNodeKeys[pos] == levelValue) {
									// A match in the path is then narrowed by the leaf filter.
									// Directly drops it unless its key path has the leaf's length,
									// and Indirectly drops it when it does. The break ends the
									// search in every case.
									relevantNode = anaStructure.DsrdStructureNodes[levelValue];

									// debatable - seem uneasy with user intentions, but this is how we decided to do it.
									if (this.structLeafFilterMethod == StructLeafFilterMethod.Directly) {
										if (relevantNode.KeyPath.Split('^').Length != wantedLevelNodeKeys.Length)	{	// node is not a leaf
											relevantNode = null;
										}
									}
									else if (this.structLeafFilterMethod == StructLeafFilterMethod.Indirectly) {
										if (relevantNode.KeyPath.Split('^').Length == wantedLevelNodeKeys.Length)	{ // node is a leaf
											relevantNode = null;
										}
									}
									break;		// to skip the false assertions of the following lines, it breaks here
								}
							}

							// No usable match: if the selected node lies deeper than this leaf,
							// return empty so the row is kept without a value; otherwise fall
							// through to the final null for Node-only mode.
							if (relevantNode == null) {
								StructureNode relatedParentNode = null;
								if (anaStructure.DsrdStructureNodes.ContainsKey(levelValue)) {
									relatedParentNode = anaStructure.DsrdStructureNodes[levelValue];
								}
	
								if (relatedParentNode != null && relatedParentNode.KeyPath.Split('^').Length > wantedLevelNodeKeys.Length) {
									// for instance, node 100 selected, leaf is the only node 1100. in this case 1100 is not the node,
									// has a longer keyPath than the leaf
									return String.Empty;
								}
							}
						}
						else if (levelValue != null) {  // Level id selected, or if Node selected, without consider only this node
							int position = StructureControllerUtil.GetLevelIdIndex(levelValue, anaStructure);

							// Same bounds as in GetRelevantNodeValue. The entry at Length - 2
							// counts as the leaf level: with four keys, position 2 is the leaf, so
							// Directly keeps only that position and Indirectly keeps every other
							// valid position.
							if ((position < wantedLevelNodeKeys.Length - 1) && (position > -1)) {
								StructureNode node = anaStructure.DsrdStructureNodes[wantedLevelNodeKeys[position]];

								// Nodes whose id starts with the temporary-node marker give an
								// empty value before any filtering.
								if (node.NodeId.StartsWith("-<?-TEMP_NODE-?>-")) {
									return String.Empty;
								}

								if (this.IsSatisfyStructureFilterCriteria(node.NodeId, parameterUsed)) {
									if (this.structLeafFilterMethod == StructLeafFilterMethod.Directly) {
										if (wantedLevelNodeKeys.Length - 1 == (position + 1)) {  // node is leaf
											relevantNode = node;
										}
										else {
											return null;		// leaf filter method does not considered this leaf
										}
									}
									else if (this.structLeafFilterMethod == StructLeafFilterMethod.Indirectly) {
										if (wantedLevelNodeKeys.Length - 1 == (position + 1)) {  // node is leaf
											return null;		// leaf filter method does not considered this leaf
										}
										else {
											relevantNode = node;
										}
									}
									else if (this.structLeafFilterMethod == StructLeafFilterMethod.All) {
										relevantNode = node;
									}
								}
								else {
									return null;           // if not satisfied with this leaf filtering criteria, return null;
								}
							}
						}
					}
				}
			}	

			if (relevantNode != null) {
				switch (structureItem.StructureItemType) {
					case StructureItemType.NodeId:
						returnValue = relevantNode.NodeId;
						break;
					case StructureItemType.NodeIdDescription:
						returnValue = relevantNode.NodeIdDescription;
						break;
					case StructureItemType.LevelId:
						returnValue = relevantNode.LevelId;
						break;
					case StructureItemType.LevelIdDescription:
						// A level missing from DsrdStructureLevels leaves returnValue null.
						StructureLevel level = anaStructure.DsrdStructureLevels[relevantNode.LevelId];
						if (level != null) {
							returnValue = level.LevelIdDescription;
						}
						break;
					case StructureItemType.StructureId:
						returnValue = anaStructure.StructureItemValue;
						break; 
					case StructureItemType.StructureIdDescription:
						returnValue = anaStructure.StructureItemDesc;
						break;
					default:
						returnValue = null;
						break;
				}
				return returnValue;

			}
			else {
				// No node was resolved: only Node criteria with ConsiderOnlyTheNode reports
				// exclusion with null; every other case returns empty.
				if (nodeCriteria.Equals(StructureRepeaterCriteria.Node)) {
					if (considerOnlyTheNode) {
						return null;		// important for deciding the heirarchy level
					}
					else {
						return String.Empty;
					}
				}
				else {
					return string.Empty;
				}
			}
		}

		/// <summary>
		/// Checks a node value and a leaf value against this repeater's filter, then against each
		/// repeater of the same row in order. Repeaters that have a StructureItem and a higher
		/// Level must also pass their own filter for the node derived from the leaf. Each
		/// repeater's GetStructureItemValue must not return null. The first repeater whose Field is
		/// not a DimensionItem ends the check with true, so the repeaters after it are not
		/// examined.
		/// </summary>
		public bool IsSatisfyStructureRepeater(string structureNodeValue, string structureLeafValue) {
			bool parameterUsed = false;
			string structureInfo = null;

			if (structureNodeValue != null) {
				// parameterUsed is still false here, so the parameter bypass never applies to this
				// first check.
				if (IsSatisfyStructureFilterCriteria(structureNodeValue, parameterUsed) == false) {
					// structure nodes which are not satisfying the filter criteria will be omitted
					return false;
				}
			}

			foreach (DesignSectionRepeater rep in this.DesignRow.Repeaters) {
				if (rep.StructureItem != null && rep.Level > this.Level) {
					// nested structure repeaters, only valid for outer repeaters
					string structureValue = rep.GetRelevantNodeValue(structureLeafValue, ref parameterUsed);
					if (rep.IsSatisfyStructureFilterCriteria(structureValue, parameterUsed) == false) {
						return false;
					}
				}

				structureInfo = null;
				if (rep.Field is DimensionItem) {
					structureInfo = rep.GetStructureItemValue(rep.Field as DimensionItem, structureLeafValue);
				}
				else {
					return true;     // handles backward compatibility, a repeater without structure.
				}

				if (structureInfo == null) {
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Copies the line range, parent and structure settings from another repeater. repIn must
		/// be a DesignSectionRepeater: the as cast gives null otherwise, and the first member
		/// access throws. nodeCriteria is reset to Level rather than copied. nodeLevelValue,
		/// considerOnlyTheNode, selectedFilterNodes, virtualRepeaters, Level, SortOrder, BasicData
		/// and MNext keep their current values. structureParentItems and wbNewRowValueList become
		/// shared list instances, so a change through either repeater affects both.
		/// </summary>
		public void CopyFromRepeater(IDesignSectionRepeater repIn) {

			DesignSectionRepeater repToCopyFrom = repIn as DesignSectionRepeater;

			this.MStart = repToCopyFrom.FirstLine;
			this.MStop = repToCopyFrom.LastLine;
			this.ParentId = repToCopyFrom.ParentId;

			this.structureItem = repToCopyFrom.StructureItem;
			this.structureValue = repToCopyFrom.StructureValue;
			this.nodeCriteria = StructureRepeaterCriteria.Level;
			this.defaultRepeaterValue = repToCopyFrom.DefaultRepeaterValue;
			this.structureRequestIdentity = repToCopyFrom.StructureRequestIdentity;
			this.structureParentItems = repToCopyFrom.StructureParentItems;
			this.structureFilterMethod = repToCopyFrom.StructureFilterMethod;
			this.criteriaNodeCount = repToCopyFrom.criteriaNodeCount;
			this.nodeLevelValueSetNull = repToCopyFrom.nodeLevelValueSetNull;
			this.considerOnlyConnectedLeafs = repToCopyFrom.considerOnlyConnectedLeafs;
			this.structLeafFilterMethod = repToCopyFrom.StructLeafFilterMethod;
			this.wbInsertNewValue = repToCopyFrom.WbInsertNewValue;
			this.wbNewRowValueList = repToCopyFrom.WbNewRowValueList;
			this.previousFieldName = repToCopyFrom.PreviousFieldName;
			this.MItem = repToCopyFrom.MItem;
			this.MDesignRow = repToCopyFrom.MDesignRow;

			this.defaultRepeaterValue = repToCopyFrom.defaultRepeaterValue;
		}

		/// <summary>
		/// Replaces a '&amp;Name' reference with the value of input parameter Name, and leaves it
		/// unchanged when ParamInputs gives null. The caller must already have checked for the
		/// leading '&amp;'.
		/// </summary>
		private void GetParameterValue(ref string nodeLevelValue) {
			ReportParameterValue parameter = BrExecutionTemplate.Instance.ParamInputs[nodeLevelValue.Substring(1)];
			if (parameter != null) {
				nodeLevelValue = parameter.Value;
			}
		}

		/// <summary>
		/// Reports every problem through ErrorManager without stopping, and updates
		/// loc.LocationTypeDetail before each group so each message points at the completeness,
		/// start or stop part. last is the repeater whose range must enclose this one: with last
		/// 10..20, this 12..25 passes the start check but fails the stop check. Equal ranges with
		/// different BasicData are reported as an overlap. A structure repeater needs a structure
		/// value, and under Node criteria a node level value as well.
		/// </summary>
		public void Validate(DesignSectionRepeater last, Location loc) {
            if (MItem == null) {
				// if the item is entered in the WB, this will come inside it
				loc.LocationTypeDetail = LocationTypeDetail.RepeaterComplete;
				loc.DataItemId = this.previousFieldName;
				ErrorManager.ReportError(Translations.Instance.MSGDESIGNSECTIONDIMENSIONRQD, loc);
            }
            loc.LocationTypeDetail = LocationTypeDetail.RepeaterStart;
            if (MStart == -1) {
                ErrorManager.ReportError(Translations.Instance.MSGDESIGNSECTIONSTARTRQD, loc);
			}
			else if (last != null && last.MStart != -1) {
				if (last.MStart > this.MStart || last.MStop < this.MStart) {
                    ErrorManager.ReportError(Translations.Instance.MSGDESIGNSECTIONINVALIDINNERREPEATER, loc);
				}
			}

			loc.LocationTypeDetail = LocationTypeDetail.RepeaterStop;
            if (MStop == -1) {
                ErrorManager.ReportError(Translations.Instance.MSGDESIGNSECTIONSTOPRQD, loc);
            }
            else if (MStart > MStop) {
                ErrorManager.ReportError(Translations.Instance.MSGDESIGNSECTIONINLALIDSTOP, loc);
            }
			else {
				if (last != null && last.MStop != -1) {
					if (last.MStop < this.MStop || last.MStart > this.MStop) {
                        ErrorManager.ReportError(Translations.Instance.MSGDESIGNSECTIONINVALIDINNERREPEATER, loc);
					}
				}
				if (last != null && last.MStop == this.MStop && last.MStart == this.MStart && last.MBasicData != this.MBasicData) {
                    ErrorManager.ReportError(new ErrorMessage(Translations.Instance.MSGOVERLAPPDIFFER, loc, true));
				}
			}

            if (MItem != null && MItem.IsStructureItem()) {
                if (structureValue == null) {
                    ErrorManager.ReportError(Translations.Instance.MSGENTERSTRUCTUREINFOR, loc);
                }
                if (nodeCriteria == StructureRepeaterCriteria.Node && nodeLevelValue == null) {
                    ErrorManager.ReportError(Translations.Instance.MSGENTERSTRNODELEVELIFOR, loc);
                }
            }

			// The row must be a DesignRow for this cast. A basic-data repeater on a structure item
			// is rejected when the row uses structure repeaters.
			if ((this.DesignRow as DesignRow).IsStructureRepeaterUsed && this.BasicData && this.MItem != null && this.MItem.IsStructureItem()) {
				ErrorManager.ReportError(Translations.Instance.MSGBASICREPNOTALLOWEDSTRUCT, loc);
			}

			// This repeater must enable inserting new values when the one passed as last does.
			if (last != null && last.WbInsertNewValue && !this.WbInsertNewValue) {
				ErrorManager.ReportError(Translations.Instance.MSGSELECTINSERTNEWVALUESFORWB, loc);
			}

        }

		public override string ToString() {
            return ReportSheet.SheetName + " - " + FieldName + " (" + MStart + " to " + MStop + ")";
		}

        /// <summary>
        /// Because this serialization function serializes both read and write the obvious will not happen.
        /// Never the less both read and write works !!!!!!
        /// </summary>
		public void Exchange(IReportSerializer ser) {

            // One routine serves both directions. Each Exchange call writes the given value in
            // write mode and returns the stored value in read mode, so the assignments load the
            // fields on read. Start and End calls must stay paired and in this order, because the
            // element sequence is the stored format.
            ser.Start("repeater");

            // The result is not assigned, so a read keeps the id set by the constructor.
            ser.Exchange("id", Id);
            this.FirstLine = ser.Exchange("first_line", this.FirstLine);
            this.LastLine = ser.Exchange("last_line", this.LastLine);
            MSortOrder = (SortOrder)ser.Exchange("sort_order", (int)MSortOrder);
            MLevel = ser.Exchange("level", MLevel);

            // Optional elements are always written but read only when present, so input without
            // them keeps the field defaults.
            if (ser.WriteMode || ser.IsStartElement("is_hidden")) {
                isHidden = ser.Exchange("is_hidden", isHidden);
            }

            // The row number is written for reference only; on read the value is discarded.
            if (ser.ReadMode) {
                ser.Exchange("design_row", -1);
            }
            else {
                ser.Exchange("design_row", DesignRowNo);
            }

            if (ser.WriteMode) {
                // Write mode requires MItem to be set; a read resolves the stored id through
                // BrSystemTemplate.
                ser.Exchange("item", MItem.Id);
            }
            else {
                MItem = BrSystemTemplate.Instance.GetMetaDataItem(ser.Exchange("item", (String) null));
            }

            if (ser.WriteMode || ser.IsStartElement("basic_data")) {
				MBasicData = ser.Exchange("basic_data", this.MBasicData);
			}

			// Each entry becomes a pair of string serializers: the dictionary key, and the id of
			// the mapped item.
			if (ser.WriteMode && this.virtualRepeaters.Count > 0) {
				Hashtable virtualRepeaterEntries = new Hashtable();
				foreach (KeyValuePair<string, MetaDataItem> vRepeater in this.virtualRepeaters) {
					IStringSerializer key = SerializerFactory.GetSerializer(SerializerType.String) as IStringSerializer;
					key.Value = vRepeater.Key;
					IStringSerializer value = SerializerFactory.GetSerializer(SerializerType.String) as IStringSerializer;
					value.Value = vRepeater.Value.Id;
					virtualRepeaterEntries.Add(key, value);
				}
				virtualRepeaterEntries = ser.Exchange("virtualRepeaters", typeof(IStringSerializer), typeof(IStringSerializer), virtualRepeaterEntries);
			}

			// Entries are added to the existing dictionary, so a key that is already present makes
			// Dictionary.Add throw.
			if (ser.ReadMode && ser.IsStartElement("virtualRepeaters")) {	//we have found virtual repeaters
				Hashtable virtualRepeaters = new Hashtable();
				virtualRepeaters = ser.Exchange("virtualRepeaters", typeof(IStringSerializer), typeof(IStringSerializer), virtualRepeaters);
				foreach(DictionaryEntry de in virtualRepeaters) {
					IStringSerializer keyToSerializable = (IStringSerializer) de.Key;
					IStringSerializer ValueToSerializable = (IStringSerializer) de.Value;

					MetaDataItem verifiedMetaDataItem = BrSystemTemplate.Instance.GetMetaDataItem(ValueToSerializable.Value);

					this.virtualRepeaters.Add(keyToSerializable.Value, verifiedMetaDataItem);
				}
			}

			if (ser.ReadMode && ser.IsStartElement("enable_wb_insert_new_value")) {
				this.wbInsertNewValue = ser.Exchange("enable_wb_insert_new_value", this.wbInsertNewValue);
			}

			if (ser.WriteMode) {
				wbInsertNewValue = ser.Exchange("enable_wb_insert_new_value", this.wbInsertNewValue);
			}

			// && binds before ||: the block is written when MItem is a structure item and read
			// when the element is present.
			if (ser.WriteMode && MItem.IsStructureItem() || (ser.ReadMode && ser.IsStartElement("structure_repeater_info"))) {
				ser.Start("structure_repeater_info");
				if (ser.WriteMode) {
					if (structureItem != null) {
						ser.Exchange("structure_item", structureItem.Id);
					}
					else {
						ser.Exchange("structure_item", (string) null);
					}
				}
				else {
					structureItem = BrSystemTemplate.Instance.GetMetaDataItem(ser.Exchange("structure_item", (string) null));
				}
				structureValue = ser.Exchange("structure_value", structureValue);
				nodeCriteria = (StructureRepeaterCriteria) ser.Exchange("node_criteria", (int) nodeCriteria);
				nodeLevelValue = ser.Exchange("node_level_value", nodeLevelValue);
				defaultRepeaterValue = ser.Exchange("suppress", defaultRepeaterValue);

				structureRequestIdentity = ser.Exchange("structure_request_identity", structureRequestIdentity);
				structureParentItems = ser.Exchange<LovParentItem>("structure_parent_items", typeof(LovParentItem), structureParentItems);

				structureFilterMethod = (StructRepeaterFilterMethod) ser.Exchange("structure_filter_method", (int) structureFilterMethod);
				// Filter nodes are stored as a count followed by that many node_value elements;
				// reading appends them to selectedFilterNodes.
				if (ser.IsStartElement("selected_filter_nodes")) {
					ser.Start("selected_filter_nodes");
					if (ser.WriteMode) {
						ser.Exchange("criteria_node_count", selectedFilterNodes.Count);
						foreach (string node in selectedFilterNodes) {
							ser.Exchange("node_value", node);
						}
					}
					else {
						// A missing count reads as -1, so the loop adds nothing.
						criteriaNodeCount = ser.Exchange("criteria_node_count", -1);
						for (int i = 0; i < criteriaNodeCount; i++) {
							string nodeVal = ser.Exchange("node_value", (string) null);
							selectedFilterNodes.Add(nodeVal);
						}
					}
					ser.End("selected_filter_nodes");
				}
				if (ser.WriteMode || ser.IsStartElement("node_level_value_set_null")) {
					nodeLevelValueSetNull = ser.Exchange("node_level_value_set_null", nodeLevelValueSetNull);
				}
				if (ser.IsStartElement("consider_only_connected_leafs")) {
					considerOnlyConnectedLeafs = ser.Exchange("consider_only_connected_leafs", considerOnlyConnectedLeafs);
				}
				if (ser.WriteMode || ser.IsStartElement("consider_only_the_node")) {
					considerOnlyTheNode = ser.Exchange("consider_only_the_node", considerOnlyTheNode);
				}
				if (ser.WriteMode || ser.IsStartElement("structure_leaf_filter_method")) {
					structLeafFilterMethod = (StructLeafFilterMethod) ser.Exchange("structure_leaf_filter_method", (int) structLeafFilterMethod);
				}
				if (ser.WriteMode || ser.IsStartElement("is_structure_repeater")) {
					// The tag is written and read, but its value is discarded.
					bool isStructureRepeater = false;	// this tag will only be for reference
					isStructureRepeater = ser.Exchange("is_structure_repeater", isStructureRepeater);
				}

				// Runs only when reading, and needs structureItem, structureValue and
				// structureParentItems already loaded, so it must stay after them. It creates a
				// request with identity -1 and adds it to the report book.
				if (!ser.WriteMode && structureItem != null && structureItem is DimensionItem && (structureItem as DimensionItem).IsStructureItem()) {
					StructureRequest request = Weltador.Application.Br.Core.DesignModel.StructureRepeaters.StructureRequestFactory.CreateNewRequest(-1, structureItem.Id, structureValue, structureParentItems);
					Weltador.Application.Br.Core.ContainerObjects.BrDesignTemplate.Instance.ReportBook.AddStructureRequestToCollection(request);
				}

				ser.End("structure_repeater_info");
			}


			ser.End("repeater");
		}
	}
}
