using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.DataStructures;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.DesignModel.StructureRepeaters;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.ExcelInterface.Enumerations;
using Weltador.Application.Br.Generation.BusinessObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Weltador.Application.Br.Generation
{
    /// <summary>
    /// Has only static members. The working maps and counters are ThreadLocal, so each thread
    /// builds structures in its own maps, while the finished structures go to the shared
    /// BrDesignTemplate singleton.
    /// </summary>
    public class StructureControllerUtil
    {
        /// <summary>
        /// These two dictionaries having NodeId as key
        /// </summary>
        private static readonly ThreadLocal<Dictionary<string, StructureNode>> DsrdStructureNodes = new ThreadLocal<Dictionary<string, StructureNode>>(() => { return new Dictionary<string, StructureNode>(); });
        /// <summary>
        /// Keyed by LevelId, as every Add below shows. BuildLevelStructure fills it when the
        /// response lists levels; otherwise FindRootNodes and AddChildNodes fill it with numbered
        /// levels.
        /// </summary>
        private static readonly ThreadLocal<Dictionary<string, StructureLevel>> DsrdStructureLevels = new ThreadLocal<Dictionary<string, StructureLevel>>(() => { return new Dictionary<string, StructureLevel>(); });

        /// <summary>
        /// Keeps track of the root nodes
        /// </summary>
        private static readonly ThreadLocal<List<StructureNode>> RootNodes = new ThreadLocal<List<StructureNode>>(() => { return new List<StructureNode>(); });

        /// <summary>
        /// for levels given as numbers(if no level details are provided)
        /// </summary>
        private static ThreadLocal<int> structureLevelId = new ThreadLocal<int>();

        /// <summary>
        /// Running index handed to each level found by AddChildLevels. It is reset to 0 per
        /// response, so the parentless level gets 0 and the others get 1, 2, ... in depth-first
        /// visit order.
        /// </summary>
        private static ThreadLocal<int> structLevelIndex = new ThreadLocal<int>();

        /// <summary>
        /// Keep track of desird leaf node
        /// </summary>
        private static readonly ThreadLocal<Dictionary<string, string>> DsrdLeafNodes = new ThreadLocal<Dictionary<string, string>>(() => { return new Dictionary<string, string>(); });

        /// <summary>
        /// to keep temp node names for level wise nodes
        /// </summary>
        private static ThreadLocal<int> tempNodeCount = new ThreadLocal<int>();

        /// <summary>
        /// Returns the Index of the named level in the structure's level map, or -1 when the lookup
        /// yields null.
        /// </summary>
        public static int GetLevelIdIndex(string relatedLevel, AnalyticalStructure structure)
        {
            StructureLevel level = structure.DsrdStructureLevels[relatedLevel];
            if (level != null)
            {
                return level.Index;
            }
            return -1;
        }

        /// <summary>
        /// Rebuilds the template's AnalyticalStructureSet from the responses in dsrd, one
        /// AnalyticalStructure per response.
        /// </summary>
        public static void AnalyzeDsrdStructureResponse(Dsrd dsrd)
        {
            // The set lives on the shared template singleton, so structures from any earlier call
            // are discarded here.
            BrDesignTemplate.Instance.AnalyticalStructureSet.Clear();
            foreach (DsrdStructResponse xlresponse in dsrd.XlrStructResponses)
            {
                // The thread-local maps are working state shared by the helper methods, so they
                // are emptied per response. tempNodeCount and structureLevelId are not reset here,
                // so temporary node ids keep counting up across responses on the same thread.
                DsrdStructureNodes.Value.Clear();
                RootNodes.Value.Clear();
                DsrdStructureLevels.Value.Clear();
                DsrdLeafNodes.Value.Clear();
                structLevelIndex.Value = 0;

                // A response with at least one level entry counts as carrying level details.
                // Otherwise levels are numbered from the node tree, with the root level "1" at
                // index 0.
                bool isLevelDetailsAvailable = false;
                if (xlresponse.Levels.Count > 0)
                {
                    isLevelDetailsAvailable = true;
                }
                FindRootNodes(xlresponse, isLevelDetailsAvailable);

                if (isLevelDetailsAvailable)
                {
                    // Levels must be registered before AddChildNodes runs, because that method
                    // looks up each node's explicit LevelId in the level map to decide how far to
                    // pad its key path.
                    BuildLevelStructure(xlresponse);
                }

                // Create all child objects and add to relevant nodes
                foreach (StructureNode node in RootNodes.Value)
                {
                    // Each root starts a depth-first walk that attaches every node reachable
                    // through ParentNodeId links. Nodes whose parent chain never reaches a root
                    // are not added.
                    AddChildNodes(xlresponse, node, isLevelDetailsAvailable);
                }

                // RequestId is cast to int and becomes the set key; repeaters later look their
                // structure up with StructureRequestIdentity.
                AnalyticalStructure analyticalStructure = new AnalyticalStructure(
                        (int)xlresponse.RequestId, xlresponse.StructureItemId,
                        xlresponse.StructureIdDescription, xlresponse.StructureItemValue);

                // These calls run before the next response clears the thread-local maps at the top
                // of the loop.
                analyticalStructure.CopyStructureNodes(DsrdStructureNodes.Value);
                analyticalStructure.CopyStructureLevels(DsrdStructureLevels.Value);
                analyticalStructure.CopyLeafNodes(DsrdLeafNodes.Value);
                // LevelCount is the deepest KeyPath, temporary padding nodes included; a root A
                // with child B and grandchild C gives 3.
                analyticalStructure.LevelCount = GetStructureLevelCount(analyticalStructure);
                BrDesignTemplate.Instance.AnalyticalStructureSet.Add(analyticalStructure.RequestId, analyticalStructure);
            }
        }


        /// <summary>
        /// Recursively adds every response node whose ParentNodeId equals parentNode.NodeId, giving
        /// each one a LevelId, a KeyPath and its leaf mappings before descending into it. Each call
        /// scans the full node list, so the work grows with the number of nodes times the number of
        /// parents visited.
        /// </summary>
        private static void AddChildNodes(DsrdStructResponse structureResponse, StructureNode parentNode, bool isLevelDetailsAvailable)
        {
            foreach (DsrdStructResponseNode node in structureResponse.Nodes)
            {
                // Skip processing the node if it is already in the dictionary
                if (!DsrdStructureNodes.Value.ContainsKey(node.NodeId) && !string.IsNullOrEmpty(node.ParentNodeId) && node.ParentNodeId.Equals(parentNode.NodeId))
                {
                    StructureNode newNode = new StructureNode(node.NodeId, node.NodeIdDescription, node.ParentNodeId);
                    if (!string.IsNullOrEmpty(node.LevelId))
                    {
                        newNode.LevelId = node.LevelId;
                    }
                    else
                    {
                        // Without an explicit level, the level is the parent's LevelId parsed as
                        // an integer plus one, so parent levels must be numeric here. A root on
                        // "1" gives children "2" and grandchildren "3", and the number stays in
                        // structureLevelId for the level entry made further down.
                        structureLevelId.Value = int.Parse(parentNode.LevelId) + 1;
                        newNode.LevelId = structureLevelId.Value.ToString();
                    }
                    string aggregatedParentNodePath = parentNode.KeyPath;

                    // An explicit level id is looked up with the dictionary indexer, which throws
                    // KeyNotFoundException for an absent key, so every explicit node LevelId has
                    // to be among the registered levels. The null check only covers a stored null.
                    if (!string.IsNullOrEmpty(node.LevelId))
                    {
                        // Level node has been provided but parent structure level has been given
                        // to only few levels.
                        StructureLevel levelDetails = DsrdStructureLevels.Value[node.LevelId];
                        if (levelDetails != null)
                        {
                            int currentLevelIndex = levelDetails.Index;
                            string[] strs = aggregatedParentNodePath.Split('^');
                            // Padding makes the node's depth equal its level Index plus one. For
                            // example, parent path "A^" splits into two parts, giving depth 1; for
                            // a level with Index 3 the distance is 3 - 1 = 2, so two temporary ids
                            // are appended and the node's own path ends at depth 4.
                            if ((strs.Length - 1) < currentLevelIndex )
                            {
                                int distance = currentLevelIndex - (strs.Length - 1);
                                for (int idx = 0; idx < distance; idx++)
                                {
                                    // Add temporary node details into the dictionary.
                                    aggregatedParentNodePath += "-<?-TEMP_NODE-?>-" + tempNodeCount.Value + "^";
                                    StructureNode tmpNode = new StructureNode("-<?-TEMP_NODE-?>-" + tempNodeCount.Value, "-", node.ParentNodeId);
                                    tmpNode.KeyPath = aggregatedParentNodePath;
                                    DsrdStructureNodes.Value.Add(tmpNode.NodeId, tmpNode);
                                    tempNodeCount.Value++;
                                }
                            }
                        }
                    }

                    // KeyPath is the parent's path, with any padding, plus this id and a '^'
                    // terminator, for example "A^B^"; depth is taken from the number of '^'
                    // characters.
                    newNode.KeyPath = aggregatedParentNodePath + node.NodeId + "^";
                    DsrdStructureNodes.Value.Add(newNode.NodeId, newNode);
                    // Leaf ids map to the id of the node that lists them; a leaf id repeated
                    // anywhere in the response makes Dictionary.Add throw.
                    foreach (DsrdStructResponseLeaf leaf in node.Leaves)
                    {
                        DsrdLeafNodes.Value.Add(leaf.LeafId, node.NodeId);
                    }

                    // processing one below levels of root levels
                    if (!isLevelDetailsAvailable)
                    {
                        // Numbered levels get an Index one less than their numeric id, so level
                        // "2" has Index 1. Only the first node that reaches a level creates its
                        // entry.
                        StructureLevel level = new StructureLevel(newNode.LevelId, structureLevelId.Value - 1);
                        if (!DsrdStructureLevels.Value.ContainsKey(newNode.LevelId))
                        {
                            DsrdStructureLevels.Value.Add(newNode.LevelId, level);
                        }
                    }

                    // Recursion descends depth-first before the remaining siblings of newNode are
                    // matched.
                    AddChildNodes(structureResponse, newNode, isLevelDetailsAvailable);
                }
            }
        }

        /// <summary>
        /// giving next level to the root level 1
        /// </summary>
        /// <param name="structureResponse"></param>
        private static void BuildLevelStructure(DsrdStructResponse structureResponse)
        {
            // Only the first parentless level starts the level tree, because the loop breaks after
            // it. Levels not reachable from that root through ParentLevelId are never registered.
            foreach (DsrdStructResponseLevel level in structureResponse.Levels)
            {
                // Filter root level first(those levels which does not having parent level)
                if (string.IsNullOrEmpty(level.ParentLevelId) || level.ParentLevelId.Equals(""))
                {
                    // The root level always gets Index 0.
                    StructureLevel newLevel = new StructureLevel(level.LevelId, level.LevelIdDescription, level.ParentLevelId, 0);
                    DsrdStructureLevels.Value.Add(level.LevelId, newLevel);
                    AddChildLevels(structureResponse, newLevel);
                    break;
                }
            }
        }

        /// <summary>
        /// Depth-first walk over the response levels that registers each child of parent with the
        /// next structLevelIndex value. Because the counter is shared across branches, Index
        /// reflects visit order. In a single chain L1 &gt; L2 &gt; L3 the indexes are 0, 1, 2, but
        /// a second child of L1 visited after that chain gets 3 although it sits one level below
        /// the root.
        /// </summary>
        private static void AddChildLevels(DsrdStructResponse structureResponse, StructureLevel parent)
        {
            foreach (DsrdStructResponseLevel level in structureResponse.Levels)
            {
                if (!string.IsNullOrEmpty(level.ParentLevelId) && level.ParentLevelId.Equals(parent.LevelId))
                {
                    structLevelIndex.Value += 1;
                    StructureLevel newLevel = new StructureLevel(level.LevelId, level.LevelIdDescription,
                    level.ParentLevelId, structLevelIndex.Value);
                    // A level id listed twice makes Dictionary.Add throw, so level ids must be
                    // unique within a response.
                    DsrdStructureLevels.Value.Add(level.LevelId, newLevel);
                    AddChildLevels(structureResponse, newLevel);
                }
            }
        }

        /// <summary>
        /// Finds the root nodes on the structure
        /// </summary>
        /// <param name="structureResponse"></param>
        private static void FindRootNodes(DsrdStructResponse structureResponse, bool isLevelDetailsAvailable)
        {
            // Roots are nodes with no ParentNodeId. Several roots are allowed, and each starts its
            // own walk in AnalyzeDsrdStructureResponse.
            foreach (DsrdStructResponseNode node in structureResponse.Nodes)
            {
                // filter out the root node which does not having parent node
                if (string.IsNullOrEmpty(node.ParentNodeId) || node.ParentNodeId.Equals(""))
                {
                    StructureNode newNode = new StructureNode(node.NodeId, node.NodeIdDescription, node.ParentNodeId);
                    if (!string.IsNullOrEmpty(node.LevelId))
                    {
                        newNode.LevelId = node.LevelId;
                    }
                    else {
                        // A root with no level id is placed on level "1", which the numbered-level
                        // arithmetic in AddChildNodes and GetLevelBelow builds on.
                        newNode.LevelId = "1";
                    }
                    // A root's path holds only its own id, which gives depth 1.
                    newNode.KeyPath = node.NodeId + "^";
                    RootNodes.Value.Add(newNode);
                    DsrdStructureNodes.Value.Add(newNode.NodeId, newNode);
                    foreach (DsrdStructResponseLeaf leaf in node.Leaves)
                    {
                        DsrdLeafNodes.Value.Add(leaf.LeafId, node.NodeId);
                    }

                    // if there are no level details defined(there are only nodes),Processing the top level node.
                    if (!isLevelDetailsAvailable)
                    {
                        // In the numbered scheme the root level gets Index 0. Only the first root
                        // creates the entry; later roots on the same level reuse it.
                        StructureLevel level = new StructureLevel(newNode.LevelId, 0);
                        if (!DsrdStructureLevels.Value.ContainsKey(newNode.LevelId))
                        {
                            DsrdStructureLevels.Value.Add(newNode.LevelId, level);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the deepest node depth in the structure, or 0 when it has no nodes. Splitting
        /// "A^B^C^" on '^' yields four parts, the last one empty, so the depth is 4 - 1 = 3.
        /// </summary>
        private static int GetStructureLevelCount(AnalyticalStructure structure)
        {
            int count = 0;
            foreach (StructureNode node in structure.DsrdStructureNodes.Values)
            {
                string[] levels = node.KeyPath.Split('^');
                if (count < (levels.Length - 1))
                {
                    // array length including the trailing empty element
                    count = levels.Length - 1;
                }
            }
            return count;
        }

        /// <summary>
        /// Returns the LevelId of the first level that has no ParentLevelId. It returns "1" when
        /// the structure has no levels at all, and an empty string when levels exist but each one
        /// has a parent.
        /// </summary>
        public static string GetTopLevel(AnalyticalStructure structure)
        {
            if (structure.DsrdStructureLevels.Count > 0)
            {
                // Got the root level
                foreach (StructureLevel level in structure.DsrdStructureLevels.Values)
                {
                    if (string.IsNullOrEmpty(level.ParentLevelId))
                    {
                        return level.LevelId;
                    }
                }
            }
            else
            {
                return "1";
            }
            return "";
        }


        /// <summary>
        /// Two repeaters refer to the same structure when their structure ids and values are equal
        /// and their parent item lists are either both null or hold the same Value at each
        /// position. Two empty lists count as equal.
        /// </summary>
        public static bool CompareStructures(string sourceStructureId, string sourceStructureValue, List<LovParentItem> sourceParents,
            string structureId, string structureValue, List<LovParentItem> parents)
        {
            // String ids and values are compared with ordinal equality, so case differences make
            // the structures differ.
            if (sourceStructureId != structureId || sourceStructureValue != structureValue)
            {
                return false;
            }
            // A null list never matches a non-null one, even an empty one.
            if (sourceParents != null && parents == null)
            {
                return false;
            } else if (sourceParents == null && parents != null)
            {
                return false;
            }
            if (sourceParents != null)
            {
                if (sourceParents.Count != parents.Count)
                {
                    return false;
                }
                int count = 0;
                foreach (LovParentItem source in sourceParents)
                {
                    // Items are compared by position, so the same values in another order do not
                    // match.
                    LovParentItem target = parents[count];
                    count++;
                    if (source.Value != target.Value)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the id of the level directly below levelAbove, or an empty string when none is
        /// found.
        /// </summary>
        public static string GetLevelBelow(AnalyticalStructure structure, string levelAbove)
        {
            string result = "";
            // Levels seeded without level details are numbered "1", "2", ... by their index.
            if (!structure.DsrdStructureLevels.Values.All(l => l.LevelId == (l.Index + 1).ToString()))
            {
                foreach (StructureLevel level in structure.DsrdStructureLevels.Values)
                {
                    if (level.ParentLevelId == levelAbove)
                    {
                        return level.LevelId;
                    }
                }
            }
            else
            {
                try
                {
                    // For example, "2" gives "3". A non-numeric levelAbove makes int.Parse throw,
                    // and the catch turns that into an empty result.
                    result = (int.Parse(levelAbove) + 1).ToString();
                }
                catch (Exception)
                {
                    result = "";
                }
            }
            return result;
        }

        /// <summary>
        /// For mirror rows in the templates, set level information if given.
        /// example, given LEVEL_92 and we need to set structure repeaters in both design row and column with same level.
        /// </summary>
        public static void SetStructureLevelInfo()
        {
            // Walks every repeater of every row and column design section that has a structure
            // item and resolves its requested value into a level id. It then hands that id to
            // FillNodeLevelDetails, which assigns levels to the deeper repeaters of the same row.
            foreach (BusinessObjects.ReportSheet reportSheet in BrDesignTemplate.Instance.ReportBook.ReportSheets)
            {
                foreach (DesignRow designRow in reportSheet.DesignSectionRows.DesignRows)
                {
                    foreach (DesignSectionRepeater reper in designRow.Repeaters)
                    {
                        if (reper.StructureItem != null)
                        {
                            // Send json only if structure details are provided
                            AnalyticalStructure analyticalStructure = (AnalyticalStructure)
                                   BrDesignTemplate.Instance.AnalyticalStructureSet[reper.StructureRequestIdentity];
                            if (analyticalStructure != null)
                            {
                                // The requested value is normalised first: null becomes empty. A
                                // value marked as set automatically through NodeLevelValueSetNull
                                // is also treated as empty, so automatic values are recomputed
                                // rather than built upon.
                                string levelValueIn = reper.NodeLevelValue;
                                if (levelValueIn == null)
                                { levelValueIn = ""; }
                                if (reper.NodeLevelValueSetNull)
                                { levelValueIn = ""; }

                                // A leading '&' refers to an execution parameter. When that
                                // parameter exists, its value replaces the reference, and under
                                // node criteria a value that is a node id becomes that node's
                                // LevelId. An unknown parameter leaves the '&' text in place, and
                                // FillNodeLevelDetails then assigns nothing in that row.
                                if (levelValueIn.StartsWith("&"))
                                {
                                    if (BrExecutionTemplate.Instance.ParamInputs.ContainsKey(levelValueIn.Substring(1)))
                                    {
                                        levelValueIn = BrExecutionTemplate.Instance.ParamInputs[levelValueIn.Substring(1)].Value;
                                        if (reper.NodeCriteria == StructureRepeaterCriteria.Node)
                                        {
                                            if (analyticalStructure.DsrdStructureNodes.ContainsKey(levelValueIn))
                                            {
                                                levelValueIn = analyticalStructure.DsrdStructureNodes[levelValueIn].LevelId;
                                            }
                                        }
                                    }

                                }
                                // Under node criteria a node id is mapped to its LevelId, so
                                // FillNodeLevelDetails works with level ids; a node "B" on level
                                // "2" becomes "2".
                                if (reper.NodeCriteria == StructureRepeaterCriteria.Node)
                                {
                                    if (analyticalStructure.DsrdStructureNodes.ContainsKey(levelValueIn))
                                    {
                                        levelValueIn = analyticalStructure.DsrdStructureNodes[levelValueIn].LevelId;
                                    }
                                }
                                FillNodeLevelDetails(reper.Level, reper.StructureItem.Id, reper.StructureValue, reper.StructureParentItems, designRow,
                                        levelValueIn, analyticalStructure);
                            }
                        }
                    }
                }

                // Column sections repeat the same resolution, except that NodeLevelValueSetNull is
                // not checked here, so an automatically set column value is kept as input.
                foreach (DesignRow columnRow in reportSheet.DesignSectionColumns.DesignRows)
                {
                    foreach (DesignSectionRepeater columnReper in columnRow.Repeaters)
                    {
                        if (columnReper.StructureItem != null)
                        {
                            // Send json only if structure details are provided
                            AnalyticalStructure analyticalStructure = (AnalyticalStructure)
                                   BrDesignTemplate.Instance.AnalyticalStructureSet[columnReper.StructureRequestIdentity];
                            if (analyticalStructure != null)
                            {
                                string levelValueIn = columnReper.NodeLevelValue;
                                if (levelValueIn == null)
                                { levelValueIn = ""; }
                                if (levelValueIn.StartsWith("&"))
                                {
                                    if (BrExecutionTemplate.Instance.ParamInputs.ContainsKey(levelValueIn.Substring(1)))
                                    {
                                        levelValueIn = BrExecutionTemplate.Instance.ParamInputs[levelValueIn.Substring(1)].Value;
                                        if (columnReper.NodeCriteria == StructureRepeaterCriteria.Node)
                                        {
                                            if (analyticalStructure.DsrdStructureNodes.ContainsKey(levelValueIn))
                                            {
                                                levelValueIn = analyticalStructure.DsrdStructureNodes[levelValueIn].LevelId;
                                            }
                                        }
                                    }

                                }
                                if (columnReper.NodeCriteria == StructureRepeaterCriteria.Node)
                                {
                                    if (analyticalStructure.DsrdStructureNodes.ContainsKey(levelValueIn))
                                    {
                                        levelValueIn = analyticalStructure.DsrdStructureNodes[levelValueIn].LevelId;
                                    }
                                }
                                FillNodeLevelDetails(columnReper.Level, columnReper.StructureItem.Id, columnReper.StructureValue, columnReper.StructureParentItems,
                                    columnRow, levelValueIn, analyticalStructure);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Fills NodeLevelValue on repeaters of designRow that lack one, starting from levelValueIn
        /// or, when that is empty, from the structure's top level. Each deeper repeater of the same
        /// structure gets the level below the one assigned just before it. LevelIdUpdated makes
        /// each repeater take an automatic value at most once.
        /// </summary>
        private static void FillNodeLevelDetails(int levelIndex, String structureItem, String structureItemValue, List<LovParentItem> parentItems,
            DesignRow designRow, string levelValueIn, AnalyticalStructure structure)
        {
            string levelValueNew = levelValueIn;
            // levelValueNew is the level that the next assignment builds on.
            if (levelValueNew == "")
            {
                levelValueNew = GetTopLevel(structure);
            }

            int newLevelIndexToSearch = -1;
            foreach (DesignSectionRepeater reper in designRow.Repeaters)
            {
                // Only when no level was requested does the repeater at levelIndex itself receive
                // the top level. NodeLevelValueSetNull marks that value as automatic.
                if (reper.Level == levelIndex && levelValueIn == "")
                {
                    if (!reper.LevelIdUpdated)
                    {
                        reper.NodeLevelValue = levelValueNew;
                        reper.NodeLevelValueSetNull = true;
                        reper.LevelIdUpdated = true;
                    }
                }
                // Only deeper repeaters that hold a structure item are candidates. An unresolved
                // '&' parameter disables automatic levels for the whole row.
                if (reper.Level > levelIndex && reper.Field.IsStructureItem())
                {
                    if (!levelValueIn.StartsWith("&"))
                    {
                        // Dynamically give levels only if they are not already defined.
                        if (CompareStructures(structureItem, structureItemValue, parentItems, reper.StructureItem.Id,
                                reper.StructureValue, reper.StructureParentItems))
                        {
                            // The first deeper repeater of the same structure that has a
                            // user-defined level stops the walk, so the repeaters after it keep
                            // whatever they have.
                            if (!string.IsNullOrEmpty(reper.NodeLevelValue) && !reper.NodeLevelValueSetNull)
                            {
                                break; // reper already has a defined level/or previously added level
                            }
                            // means repeaters can be configured
                            if (structure != null)
                            {
                                // After the first automatic assignment, newLevelIndexToSearch
                                // holds that repeater's Level, and Repeaters[Level - 1] reads its
                                // value back, which relies on Level being the 1-based list
                                // position that AdjustRepeaterStartStop sets. For example, top
                                // level "1" gives the Level 2 repeater "2", and the Level 3
                                // repeater then reads "2" and gets "3".
                                if (newLevelIndexToSearch != -1)
                                {
                                    levelValueNew = designRow.Repeaters[(newLevelIndexToSearch - 1)].NodeLevelValue;
                                }
                                // An empty start level yields an empty value instead of a lookup.
                                string nodeValueIn = (levelValueNew == "") ? "" : GetLevelBelow(structure, levelValueNew);
                                // to avoid giving level details if they are already provided
                                if (string.IsNullOrEmpty(reper.NodeLevelValue) || reper.NodeLevelValueSetNull)
                                {
                                    if (!reper.LevelIdUpdated)
                                    {
                                        reper.NodeLevelValue = nodeValueIn;
                                        newLevelIndexToSearch = reper.Level;
                                        reper.NodeLevelValueSetNull = true;
                                        reper.LevelIdUpdated = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Expands dynamic structure repeaters in every report sheet. For each qualifying repeater
        /// it inserts sheet rows and cloned repeaters for the levels below its start level, and
        /// records the backup sheet, added range, added count and original lines. dsrdIn is read as
        /// a Dsrd and analysed first, so the structures used are the ones just received.
        /// </summary>
        public static void AutoGenerateStructureRepeaters(object dsrdIn)
        {
            bool hasRepeatersUsedInTemplate = false;

            IExcelWorksheet excelDesignSheet = null;
            BrDesignTemplate.Instance.DynamicStructuresDesginRestored = false;
            AnalyzeDsrdStructureResponse(dsrdIn as Dsrd);

            // Copy origianl design sheet, which will use for the dynamic template build
            // Deactivate the original status after the copy
            bool isInitialBackupDone = false;

            foreach (IReportSheet reportSheet in BrDesignTemplate.Instance.ReportBook.ReportSheets)
            {
                reportSheet.IsDynamicStructureUsed = false;
                // Sheet protection is lifted for the edit and restored by ForcedProtect after the
                // sheet's rows are processed.
                ProtectionUtil.ForcedUnprotect(reportSheet.ExcelDesignSheet);
                // The backup flag is per sheet, so each sheet is copied at most once, before its
                // first insertion.
                isInitialBackupDone = false ;

                for (int i = 0; i < reportSheet.DesignSectionRows.DesignRows.Count; i++)
                {
                    IDesignRow designRow = reportSheet.DesignSectionRows.DesignRows[i];
                    if (designRow.DynamicStructureRepeatersUsed)
                    {
                        reportSheet.IsDynamicStructureUsed = true;
                        int numberOfAddedRows = 0;
                        // AutoStructureRepeatersAdded keeps a row from being expanded a second
                        // time if this method runs again on the same design.
                        if (!designRow.AutoStructureRepeatersAdded && designRow.IsStructureRepeaterUsed)
                        {
                            int numberOfRowsToInsert = 0;
                            int nodeCellLocation = 2;
                            // The repeater list grows inside this loop. queryNo is advanced past
                            // each inserted clone so clones are not expanded again, while
                            // currentRepNo keeps the source repeater's position.
                            for (int queryNo = 0; queryNo < designRow.Repeaters.Count; queryNo++)
                            {
                                IDesignSectionRepeater rep = designRow.Repeaters[queryNo];
                                int currentRepNo = queryNo;
                                if (rep.Item.IsStructureItem())
                                {
                                    excelDesignSheet = reportSheet.ExcelDesignSheet;
                                    int startLine = rep.FirstLine;

                                    AnalyticalStructure structure = (AnalyticalStructure)
                                            BrDesignTemplate.Instance.AnalyticalStructureSet[rep.StructureRequestIdentity];

                                    // By default one row is added per level below the top, so a
                                    // structure with LevelCount 4 adds 3 rows. Without a structure
                                    // the count stays 0 and nothing is inserted.
                                    if (structure != null)
                                    {
                                        // Claculating the row insertion count
                                        numberOfRowsToInsert = (structure.LevelCount - 1);
                                    }

                                    // caching original values
                                    if (rep.OriginalNodeLevelVal == null)
                                    {
                                        // The designer's NodeLevelValue is kept once, before
                                        // SetStructureSlicerSelection may replace it. The criteria
                                        // copy is taken only while OriginalNodeCriteria still
                                        // equals Level.
                                        rep.OriginalNodeLevelVal = rep.NodeLevelValue;
                                    }
                                    if (rep.OriginalNodeCriteria == StructureRepeaterCriteria.Level)
                                    {
                                        rep.OriginalNodeCriteria = rep.NodeCriteria;
                                    }

                                    // read user selection from tree
                                    if (structure != null)
                                    {
                                        // A tree selection, or the repeater's own level or node
                                        // value, can replace the default count.
                                        numberOfRowsToInsert = SetStructureSlicerSelection(numberOfRowsToInsert, rep, structure);
                                    }

                                    // DYNAMIC REPETER LINES INSERTION
                                    if (numberOfRowsToInsert != 0)
                                    {
                                        // The row is marked as expanded as soon as one of its
                                        // repeaters inserts rows.
                                        designRow.AutoStructureRepeatersAdded = true;

                                        IExcelRange r;
                                        // The backup is taken from the design sheet before its
                                        // first row insertion. An existing backup sheet is cleared
                                        // and refilled, then hidden.
                                        if (!isInitialBackupDone)
                                        {
                                            IExcelWorksheet backupExcelSheet = GetBackupExcelSheet(reportSheet.SheetName);
                                            backupExcelSheet.ClearSheet();
                                            BrSystemTemplate.Instance.ExcelApplication.Copy(reportSheet.ExcelDesignSheet, ref backupExcelSheet);
                                            backupExcelSheet.Visible = XlSheetVisibility.Hidden;
                                            isInitialBackupDone = true;
                                        }

                                        // r is the whole sheet row of the repeater's first line.
                                        // Its first and last non-empty cells bound the columns
                                        // whose design cells are copied and styled, and the first
                                        // cell also serves as the last when GetLastNonEmptyCell
                                        // returns -1.
                                        r = excelDesignSheet.GetRange(excelDesignSheet.GetRange(startLine, 1), excelDesignSheet.GetRange(startLine, 1)).EntireRow;
                                        nodeCellLocation = r.GetFirstNonEmptyCell();// The current value is the first Dynamic Node Value Column
                                        int nodeCellLocationLast = r.GetLastNonEmptyCell() != -1 ? r.GetLastNonEmptyCell() : nodeCellLocation;
                                        excelDesignSheet.SetSummaryRowsToAbove();

                                        for (int k = 0; k < numberOfRowsToInsert; k++)
                                        {
                                            // Clones go directly after the source repeater in
                                            // order, so clone k, counting from 0, lands at
                                            // position currentRepNo + k + 1, one level deeper than
                                            // the clone before it.
                                            DesignSectionRepeater newRep = CreateNewStructureRepeater(numberOfRowsToInsert, rep, k);
                                            designRow.Repeaters.Insert(queryNo + 1, newRep);
                                            queryNo++;
                                        }
                                        hasRepeatersUsedInTemplate = true;
                                        // This runs after the clones are in the list, so Level is
                                        // renumbered across the whole list; the clones' line
                                        // ranges were already computed from the unadjusted source
                                        // repeater.
                                        AdjustRepeaterStartStop(designRow, numberOfRowsToInsert, currentRepNo);

                                        #region  SETTING SCOPE OF THE ROW TO BE INSERTED
                                        // The new rows are startLine + 1 through startLine +
                                        // numberOfRowsToInsert; with startLine 10 and 3 rows that
                                        // is 11 to 13.
                                        IExcelRange insertRowScopeByRow = excelDesignSheet.GetRange(excelDesignSheet.GetRange(startLine + 1, 1), excelDesignSheet.GetRange(startLine + numberOfRowsToInsert, 1)).EntireRow;
                                        #endregion

                                        #region INSERT NEW ROWS AND UPDATE ATTRS OF ORIGINAL REPEATER ROW
                                        // InsertDeleteExcelLines receives the first new row and
                                        // the count before the sheet rows are physically inserted.
                                        // The whole source row is then copied into each new row.
                                        reportSheet.InsertDeleteExcelLines(insertRowScopeByRow.Row, numberOfRowsToInsert, DesignType.DesignRows, true);
                                        insertRowScopeByRow.Insert(XlInsertShiftDirection.xlShiftDown);
                                        r.Copy(excelDesignSheet.GetRange(excelDesignSheet.GetRange(startLine + 1, 1), excelDesignSheet.GetRange(startLine + numberOfRowsToInsert, 1)).EntireRow, true);
                                        #endregion

                                        // Design cells between the first and last non-empty
                                        // columns are copied from the source row into each new
                                        // row.
                                        for (int m = nodeCellLocation; m <= nodeCellLocationLast; m++)
                                        {
                                            for (int k = 1; k <= numberOfRowsToInsert; k++)
                                            {
                                                CellKey originalCell = new CellKey(startLine, m);
                                                CellKey newCell = new CellKey(startLine + k, m);
                                                reportSheet.CopyDesignCell(originalCell, newCell, reportSheet);
                                            }
                                        }
                                        #region SETTING THE ORIGINAL REPEATER STYLE/FORMAT STYLE
                                        // The source row keeps indentation 0 and takes
                                        // StructureStyleList[0] when that entry is present. If
                                        // applying the style throws, it is applied through
                                        // SetMissingStyleAndIndentation instead.
                                        IExcelRange originalRepeaterRange = excelDesignSheet.GetRange(excelDesignSheet.GetRange(startLine, nodeCellLocation), excelDesignSheet.GetRange(startLine, nodeCellLocationLast));

                                        try
                                        {
                                            if (designRow.StructureStyleList.Count > 0 && !string.IsNullOrEmpty(designRow.StructureStyleList[0]))
                                            {
                                                originalRepeaterRange.SetStyle(designRow.StructureStyleList[0]);
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            originalRepeaterRange.SetMissingStyleAndIndentation(designRow.StructureStyleList[0], 0);
                                        }
                                        #endregion

                                        #region USING THE FORMULAS FROM THE SOURCE REPEATER
                                        // Each new row receives the whole source row's formulas.
                                        for (int k = 0; k < numberOfRowsToInsert; k++)
                                        {
                                            excelDesignSheet.GetRange(excelDesignSheet.GetRange((startLine + k + 1), 1), excelDesignSheet.GetRange((startLine + k + 1), 1)).EntireRow.Formula = r.Formula;
                                        }
                                        #endregion

                                        #region SET THE INDENTATION AND APPLY THE STYLE
                                        // New row k, counting from 0, takes StructureStyleList[k +
                                        // 1] and indentation k + 1, or no style when the list is
                                        // shorter or the entry is empty; with three rows the
                                        // indents are 1, 2 and 3. The last styled column can move
                                        // to the last non-empty cell found in the probed cell.
                                        for (int k = 0; k < numberOfRowsToInsert; k++)
                                        {
                                            IExcelRange newRowKRange_6_5 = excelDesignSheet.GetRange(excelDesignSheet.GetRange(rep.FirstLine + numberOfAddedRows + k + 1, nodeCellLocation), excelDesignSheet.GetRange(rep.FirstLine + numberOfAddedRows + k + 1, nodeCellLocation));
                                            if (newRowKRange_6_5.GetLastNonEmptyCell() != -1)
                                            {
                                                nodeCellLocationLast = newRowKRange_6_5.GetLastNonEmptyCell();
                                            }

                                            IExcelRange newStyleRange = excelDesignSheet.GetRange(excelDesignSheet.GetRange(rep.FirstLine + k + 1, nodeCellLocation), excelDesignSheet.GetRange(rep.FirstLine + k + 1, nodeCellLocationLast));
                                            try
                                            {
                                                if (designRow.StructureStyleList.Count > (k + 1))
                                                {
                                                    if (!string.IsNullOrEmpty(designRow.StructureStyleList[(k + 1)]))
                                                    {
                                                        newStyleRange.SetStyleAndIndentation(designRow.StructureStyleList[(k + 1)], (k + 1));
                                                    }
                                                    else
                                                    {
                                                        newStyleRange.SetStyleAndIndentation(null, (k + 1));
                                                    }
                                                }
                                                else
                                                {
                                                    newStyleRange.SetStyleAndIndentation(null, (k + 1));
                                                }

                                            }
                                            catch (Exception)
                                            {
                                                newStyleRange.SetMissingStyleAndIndentation(designRow.StructureStyleList[(k + 1)], (k + 1));
                                            }
                                        }
                                        #endregion

                                        //saving the range for future use to roll back the inserted rows at low level execution
                                        rep.AddedRange = insertRowScopeByRow;
                                        // saving the number of rows added to be protected for low level execution
                                        rep.NumberOfRepeatersAdded = numberOfRowsToInsert;
                                        // numberOfAddedRows sums the insertions of all structure
                                        // repeaters in the row and is passed to
                                        // SetRepeaterGroupings.
                                        numberOfAddedRows = numberOfRowsToInsert + numberOfAddedRows;
                                    }
                                }
                            }
                            // Groupings are built once per row, after all its repeaters are
                            // expanded; with no added rows the call returns at once.
                            SetRepeaterGroupings(designRow, numberOfAddedRows, excelDesignSheet);

                        } // Auto structure repeater not added and design row using the structure repeaters
                    } // Check for the design row using dynamic structure repeaters
                } // Design row iteration

                if (excelDesignSheet != null)
                {
                    // excelDesignSheet is set only when a row in this sheet had a structure
                    // repeater, so only such sheets are collapsed. It is reset before the next
                    // sheet.
                    excelDesignSheet.CollapseRowGroupings();
                }

                excelDesignSheet = null;
                ProtectionUtil.ForcedProtect(reportSheet.ExcelDesignSheet);
            }

            // Once any rows were inserted, the dataset repeaters are moved into
            // DatasetRepeatersCopy, which is cleared first, and the live collection is emptied.
            if (hasRepeatersUsedInTemplate)
            {
                // Move original dataset to backup
                BrDesignTemplate.Instance.DatasetRepeatersCopy.Clear();
                foreach (int dRepeaterKy in BrDesignTemplate.Instance.DatasetRepeaters.Keys)
                {
                    BrDesignTemplate.Instance.DatasetRepeatersCopy.Add(dRepeaterKy,
                                BrDesignTemplate.Instance.DatasetRepeaters[dRepeaterKy]);
                }
                BrDesignTemplate.Instance.DatasetRepeaters.Clear();
            }

        }

        /// <summary>
        /// Read the user selection from the tree displayed in design env.
        /// </summary>
        /// <param name="numberOfRowsToInsert"></param>
        /// <param name="rep"></param>
        /// <param name="structure"></param>
        /// <returns></returns>
        private static int SetStructureSlicerSelection(int numberOfRowsToInsert, IDesignSectionRepeater rep, AnalyticalStructure structure)
        {
            TreeSelection treeSelection;
            int numberOfLevelsBelow = 0;
            // When the report book holds any tree selection, only the one keyed by this repeater's
            // id counts. A repeater with no entry, or with no SelectedLevel, keeps the count it
            // came in with. Without any selections, the count comes from the repeater's own
            // NodeLevelValue and criteria.
            if (BrDesignTemplate.Instance.ReportBook.StructureSelectionInfo.Count > 0)
            {
                if (BrDesignTemplate.Instance.ReportBook.StructureSelectionInfo.ContainsKey(rep.Id))
                {
                    treeSelection = BrDesignTemplate.Instance.ReportBook.StructureSelectionInfo[rep.Id];
                    if (treeSelection.SelectedLevel != null)
                    {
                        // For a structure of depth 4 and a selected level whose first node sits at
                        // depth 2, there are 2 levels below. AllLevels takes all of them;
                        // otherwise the requested LevelCount is capped at that number, so
                        // LevelCount 5 still gives 2.
                        numberOfLevelsBelow = GetNumberOfLevelsBelowFromLevel(structure, treeSelection.SelectedLevel);
                        if (treeSelection.AllLevels)
                        {
                            numberOfRowsToInsert = numberOfLevelsBelow;
                        }
                        else if (treeSelection.LevelCount > numberOfLevelsBelow)
                        {
                            numberOfRowsToInsert = numberOfLevelsBelow;
                        }
                        else
                        {
                            numberOfRowsToInsert = treeSelection.LevelCount;
                        }

                        // Selecting a single node switches the repeater to node criteria on that
                        // node. Otherwise it uses level criteria on the selected level and clears
                        // the automatic flag, so FillNodeLevelDetails treats the value as
                        // user-defined.
                        if (treeSelection.SelectedNodeOnly)
                        {
                            rep.NodeLevelValue = treeSelection.SelectedNode;
                            rep.NodeCriteria = StructureRepeaterCriteria.Node;
                            rep.ConsiderOnlyTheNode = true;
                        }
                        else
                        {
                            rep.NodeLevelValue = treeSelection.SelectedLevel;
                            rep.NodeCriteria = StructureRepeaterCriteria.Level;
                            rep.NodeLevelValueSetNull = false;
                            rep.ConsiderOnlyTheNode = false;
                        }
                    }
                }
            }
            else
            {
                // for when structure is defined without tree nodes
                if (string.IsNullOrEmpty(rep.NodeLevelValue))
                {
                    // With no value the repeater starts at the top, so every level but the first
                    // gets a row.
                    numberOfLevelsBelow = structure.LevelCount - 1;
                }
                else
                {
                    if (rep.NodeCriteria == StructureRepeaterCriteria.Level)
                    {
                        numberOfLevelsBelow = GetNumberOfLevelsBelowFromLevel(structure, rep.NodeLevelValue);
                    }
                    else if (rep.NodeCriteria == StructureRepeaterCriteria.Node)
                    {
                        numberOfLevelsBelow = GetNumberOfLevelsBelowByNode(structure, rep.NodeLevelValue);
                    }
                }
                // Criteria other than Level or Node leave the count at 0, so no rows are added.
                numberOfRowsToInsert = numberOfLevelsBelow;
            }
            return numberOfRowsToInsert;
        }

        /// <summary>
        /// Calculate number of rows available in the structure for the given node level value
        /// </summary>
        /// <param name="structure"></param>
        /// <param name="NodeId"></param>
        /// <returns></returns>
        private static int GetNumberOfLevelsBelowByNode(AnalyticalStructure structure, string NodeId)
        {
            // The depth below a node is the structure depth minus the node's own depth: with depth
            // 4 and KeyPath "A^B^" the result is 4 - 2 = 2. An id with no matching node gives 0.
            int structureLevelMax = GetStructureLevelCount(structure);
            int numberOfLevelsBelow = 0;
            foreach (StructureNode node in structure.DsrdStructureNodes.Values)
            {
                if (node.NodeId.Equals(NodeId))
                {
                    string[] levels = node.KeyPath.Split('^');
                    numberOfLevelsBelow = (structureLevelMax - (levels.Length - 1));
                    return numberOfLevelsBelow;
                }
            }
            return numberOfLevelsBelow;
        }

        /// <summary>
        /// To Calculate the number of rows available in the structure
        /// </summary>
        /// <param name="structure"></param>
        /// <param name="LevelId"></param>
        /// <returns></returns>
        private static int GetNumberOfLevelsBelowFromLevel(AnalyticalStructure structure, string LevelId)
        {
            // Uses the first node on LevelId that the enumeration reaches, so the result assumes
            // every node on that level has the same depth. No node on that level gives 0.
            int structureLevelMax = GetStructureLevelCount(structure);
            int numberOfLevelsBelow = 0;

            foreach (StructureNode node in structure.DsrdStructureNodes.Values)
            {
                if (node.LevelId.Equals(LevelId))
                {
                    string[] levels = node.KeyPath.Split('^');
                    numberOfLevelsBelow = (structureLevelMax - (levels.Length - 1));
                    return numberOfLevelsBelow;
                }
            }
            return numberOfLevelsBelow;
        }

        /// <summary>
        /// Create a cloned repeater for a given asource repeater
        /// </summary>
        /// <param name="numberOfRowsToInsert"></param>
        /// <param name="rep"></param>
        /// <param name="k"></param>
        /// <returns></returns>
        private static DesignSectionRepeater CreateNewStructureRepeater(int numberOfRowsToInsert, IDesignSectionRepeater rep, int k)
        {
            DesignSectionRepeater newRep = new DesignSectionRepeater
            {
                DefaultRepeaterValue = "--",
            };
            newRep.CopyFromRepeater(rep);
            newRep.FirstLine = rep.FirstLine + k + 1;
            newRep.LastLine = rep.LastLine + numberOfRowsToInsert;
            newRep.Level = rep.Level + k + 1;
            // Values which should not get displayed in the edit Dsrd
            newRep.AutoAddedStructureRepeater = true;
            return newRep;
        }


        /// <summary>
        /// Change the insertion offsets of the original configured repeaters to the new repeater levels.
        /// Consider the tree selection level, and only change the original one
        /// </summary>
        /// <param name="row"></param>
        /// <param name="currentRepNo"></param>
        private static void AdjustRepeaterStartStop(IDesignRow row, int numberOfRowsToInsert, int currentRepNo)
        {
            // Renumbers each repeater's Level to its 1-based list position and shifts line ranges
            // for the rows inserted below the repeater at currentRepNo. Repeaters up to and
            // including that one enclose the new rows, so only their LastLine grows, while later
            // non-clone repeaters move down whole. OriginalFrom and OriginalTo are recorded on the
            // first adjustment only, 0 meaning not yet recorded. With 2 rows inserted, an
            // enclosing repeater on 5 to 12 becomes 5 to 14, and a later one on 13 to 13 becomes
            // 15 to 15.
            for (int j = 0; j < row.Repeaters.Count; j++)
            {
                IDesignSectionRepeater r = row.Repeaters[j];
                r.Level = j + 1;
                // Two conditions, either existing rep below the tree selection(start and end no change)
                // Else change the fromLine, endLine (move down)
                if (currentRepNo >= j)
                {
                    // Need to change the End Line, go for above the structure, use original vals if available.
                    if (r.OriginalTo == 0)
                    {
                        r.OriginalTo = r.LastLine;
                    }
                    if (r.OriginalFrom == 0)
                    {
                        r.OriginalFrom = r.FirstLine;
                    }
                    r.LastLine = r.LastLine + numberOfRowsToInsert;
                }
                else if (!r.AutoAddedStructureRepeater)
                {
                    // These repeaters, move down
                    if (r.OriginalTo == 0)
                    {
                        r.OriginalTo = r.LastLine;
                    }
                    if (r.OriginalFrom == 0)
                    {
                        r.OriginalFrom = r.FirstLine;
                    }
                    r.FirstLine = r.FirstLine + numberOfRowsToInsert;
                    r.LastLine = r.LastLine + numberOfRowsToInsert;
                }
                // Next is assigned only for indexes below Count - 2, so the last two repeaters get
                // no Next link from this loop.
                if (j < row.Repeaters.Count - 2)
                {
                    IDesignSectionRepeater next = row.Repeaters[j + 1];
                    r.Next = next;
                }
            }
        }

        /// <summary>
        /// Indents the single cell in column nodeCellLocation of row rep.FirstLine +
        /// totalNumberOfRowsToInsert + k + 1 by k + 1 steps and returns that cell's range.
        /// </summary>
        private static IExcelRange SetIndentation(IExcelWorksheet excelSheet, int totalNumberOfRowsToInsert, int nodeCellLocation, IDesignSectionRepeater rep, int k)
        {
            IExcelRange newRowKRange_6_5 = excelSheet.GetRange(excelSheet.GetRange(((rep.FirstLine + totalNumberOfRowsToInsert + k) + 1), nodeCellLocation), excelSheet.GetRange(((rep.FirstLine + totalNumberOfRowsToInsert + k) + 1), nodeCellLocation));

            newRowKRange_6_5.InsertIndent(k + 1);
            return newRowKRange_6_5;
        }

        /// <summary>
        /// Adds Excel outline groupings over the row's repeaters after rows were inserted, using
        /// one outline level per list position. The number made is stored in
        /// TotalNumberOfDynamicGroupings.
        /// </summary>
        private static void SetRepeaterGroupings(IDesignRow row, int totalNumberOfRowsToInsert, IExcelWorksheet excelSheet)
        {
            if (totalNumberOfRowsToInsert == 0)
            {
                return;
            }

            //As the grouping levels shift if a grouping has been added for a repeater which has been added before it
            int previousRepeaterFirstLine = 0;
            int previousRepeaterLastLine = 0;
            int totalNumberOfGroupingsAdded = 0;

            // The repeater at index 0 is never grouped, and a repeater with the same line range as
            // the one before it is skipped because it would cover the same rows. At most seven
            // groupings are made; past that, or when grouping throws, IsExcelGroupingAdded is set
            // to false.
            for (int j = 0; j < row.Repeaters.Count - 1; j++)
            {
                IDesignSectionRepeater r = row.Repeaters[j];
                IDesignSectionRepeater next = row.Repeaters[j + 1];

                if (j == 0){ continue; }

                if (previousRepeaterFirstLine == r.FirstLine && previousRepeaterLastLine == r.LastLine){ continue; }

                if (totalNumberOfGroupingsAdded < 7)
                {
                    try
                    {
                        IExcelRange groupingRange = excelSheet.GetRange(excelSheet.GetRange(r.FirstLine, 1), excelSheet.GetRange(r.LastLine, 1));
                        // The outline level is the list index, so the repeater at index 2 gets
                        // outline level 2.
                        groupingRange.SetOutlineLevel(j);
                        groupingRange.Group();
                        r.IsExcelGroupingAdded = true;
                        totalNumberOfGroupingsAdded++;
                    }
                    catch
                    {
                        r.IsExcelGroupingAdded = false;
                    }
                }
                else
                {
                    r.IsExcelGroupingAdded = false;
                }

                previousRepeaterFirstLine = r.FirstLine;
                previousRepeaterLastLine = r.LastLine;

                // The loop stops before the last repeater, so that one is handled here with
                // outline level j + 1 unless its range equals the one just processed. With only
                // two repeaters the single pass ends at index 0, and no grouping is made.
                if (j == (row.Repeaters.Count - 2))
                {
                    if (previousRepeaterFirstLine != next.FirstLine || previousRepeaterLastLine != next.LastLine)
                    {
                        if (totalNumberOfGroupingsAdded < 7)
                        {
                            try
                            {
                                IExcelRange langestStructureRepeaterGroupingRange = excelSheet.GetRange(excelSheet.GetRange(next.FirstLine, 1), excelSheet.GetRange(next.LastLine, 1));
                                langestStructureRepeaterGroupingRange.SetOutlineLevel(j + 1);
                                langestStructureRepeaterGroupingRange.Group();
                                next.IsExcelGroupingAdded = true;
                                totalNumberOfGroupingsAdded++;
                            }
                            catch
                            {
                                next.IsExcelGroupingAdded = false;
                            }
                        }
                        else
                        {
                            next.IsExcelGroupingAdded = false;
                        }
                    }
                }
            }
            row.TotalNumberOfDynamicGroupings = totalNumberOfGroupingsAdded;
        }

        /// <summary>
        /// Returns the hidden backup sheet for originalSheetName in the execution workbook. It
        /// reuses a sheet carrying the "__dy_str_backup_" prefixed name if one exists and otherwise
        /// adds a hidden one; AutoGenerateStructureRepeaters clears a reused sheet before copying
        /// into it.
        /// </summary>
        public static IExcelWorksheet GetBackupExcelSheet(String originalSheetName)
        {
            String backupSheetName = "__dy_str_backup_" + originalSheetName;
            foreach (IExcelWorksheet backupSheet in BrSystemTemplate.Instance.ExcelApplication.ExecWb.WorkSheets)
            {
                if (backupSheet.Name.Equals(backupSheetName))
                {
                    return backupSheet;
                }
            }
            return BrSystemTemplate.Instance.ExcelApplication.ExecWb.AddSheet(backupSheetName, XlSheetVisibility.Hidden);
        }
    }
}
