/*
 * Models one design row or design column of a report sheet. The row holds an ordered list of
 * section repeaters, each spanning a first and last sheet line, plus its own criteria and flags
 * for structure and dynamic grouping, and it hangs off a DesignSectionRoot parent. The copy
 * constructors and MoveDesignRow rebuild every repeater shifted by a line offset, then Calc
 * relinks the repeaters into a chain numbered from level 1. Sorting through CompareTo uses a
 * per-thread order set by the static SortOrder setter. Validate reports problems through
 * ErrorManager against a Location it changes as it goes, and Exchange reads or writes the row
 * through a report serializer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.Interfaces.ConstructorArgs;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.Util;

namespace Weltador.Application.Br.Generation.BusinessObjects
{
	/// <summary>
	/// For FIXED
	/// Describes design rows. Contains sorting mechanism.
	/// </summary>
	public class DesignRow : IDesignRow, IReportSerializeable, IComparable
	{
		#region Members

		/// <summary>
		/// Per-thread sort direction read by CompareTo; every thread starts at Asc, so setting it
		/// on one thread leaves sorts on other threads unchanged.
		/// </summary>
		private static ThreadLocal<SortOrder> mSortOrder = new ThreadLocal<SortOrder>(() => SortOrder.Asc);
		private int mId;
		private string mName;
		/// <summary>
		/// Ordered repeaters: index 0 is level 1 and supplies FirstLine and LastLine, and Calc
		/// links each entry to the one after it.
		/// </summary>
		private List<IDesignSectionRepeater> mRepeaters = new List<IDesignSectionRepeater>();
		private DesignSectionRoot mParent;
		private Criterias mCriterias = new Criterias();
		private bool showAllStructureNodes = false;
		private bool autoStructureRepeatersAdded = false;
		private bool showOnlyConnectedToStructure = true;
		/// <summary>
		/// Cache flag for IsStructureRepeaterUsed2; once set by either structure property it stays
		/// set.
		/// </summary>
		private bool isStructureRepeaterUsedSet = false;
		private bool isStructureRepeaterUsed = false;
		private List<VirtualCritera> virtualCriteraList = new List<VirtualCritera>();
		private bool skipGroupBy = false;
		private ArrayList cachedRepeaterSet = new ArrayList();
		private string cellStyle = string.Empty;
		private bool dynamicStructureRepeatersUsed = false;
		private List<string> structureStyleList = new List<string>();
		private int totalNumberOfDynamicGroupings = 0;
		#endregion

		/// <summary>
		/// Leaves the row unattached with id -1 and no name; DesignType, ReportSheet and
		/// GetUniqueRowName all dereference mParent, so a parent must be set through SetParent
		/// before they are used.
		/// </summary>
		internal DesignRow()
		{
			this.mId = -1;
			this.mParent = null;
			this.mName = null;
		}

		/// <summary>
		/// The name is the localized column prefix when the parent holds design columns, otherwise
		/// the row prefix, followed by the id; id 3 gives the prefix plus "3". No repeaters are
		/// created.
		/// </summary>
		public DesignRow(int id, DesignSectionRoot parent)
		{
			string prefix = parent.DesignType == DesignType.DesignColumns ? Translations.Instance.MSGDESIGNCOLUMNPREFIX : Translations.Instance.MSGDESIGNROWPREFIX;

			this.mId = id;
			this.mParent = parent;
			this.mName = prefix + this.mId.ToString();
		}

		/// <summary>
		/// Same naming as above plus one level-1 repeater spanning start..stop; its MNext and
		/// MDesignRow stay unset until Calc runs.
		/// </summary>
		public DesignRow(int id, DesignSectionRoot parent, int start, int stop)
		{
			this.mId = id;
			this.mParent = parent;
			string prefix = parent.DesignType == DesignType.DesignColumns ? Translations.Instance.MSGDESIGNCOLUMNPREFIX : Translations.Instance.MSGDESIGNROWPREFIX;
			this.mName = prefix + this.mId.ToString();
			DesignSectionRepeater r = new DesignSectionRepeater(start, stop);
			r.MLevel = 1;
			this.mRepeaters.Add(r);
		}

		//-----------------------------------------------------------------------------
		//------------------  DesignRow (attributes, parent)  -------------------------
		//-----------------------------------------------------------------------------

		public DesignRow(int newId, DesignRow source, DesignSectionRoot parent, int start, bool sheetRepeaters = false)
		{
			int offset = start - source.FirstLine;
			this.mId = newId;
			this.mParent = parent;
			// Must come after mParent is assigned, because GetUniqueRowName walks the parent's
			// DesignRows.
			this.mName = this.GetUniqueRowName(source.Name);
			this.dynamicStructureRepeatersUsed = source.DynamicStructureRepeatersUsed;

			foreach (DesignSectionRepeater sr in source.mRepeaters)
			{
				DesignSectionRepeater rep = null;
				rep = new DesignSectionRepeater(sr.FirstLine + offset, sr.LastLine + offset);
				// This still points into the source's chain; the Calc call at the end overwrites
				// it with a link to the copy's own next repeater.
				rep.MNext = sr.MNext;
				rep.MDesignRow = this;
				rep.MLevel = sr.MLevel;
				rep.Field = sr.Field;				
				rep.BasicData = sr.BasicData;
				rep.SortOrder = sr.SortOrder;
				rep.StructureItem = sr.StructureItem;
				rep.StructureValue = sr.StructureValue;
				rep.NodeCriteria = sr.NodeCriteria;
				rep.NodeLevelValue = sr.NodeLevelValue;
				rep.DefaultRepeaterValue = sr.DefaultRepeaterValue;
				rep.StructureParentItems = sr.StructureParentItems;
				rep.StructureRequestIdentity = sr.StructureRequestIdentity;
				rep.StructureFilterMethod = sr.StructureFilterMethod;
				rep.ConsiderOnlyTheNode = sr.ConsiderOnlyTheNode;
				rep.StructLeafFilterMethod = sr.StructLeafFilterMethod;
				// Auto-added structure repeater markers are carried over only for sheet-level
				// copies.
				if (sheetRepeaters)
				{
					rep.AutoAddedStructureRepeater = sr.AutoAddedStructureRepeater;
					rep.NumberOfRepeatersAdded = sr.NumberOfRepeatersAdded;
				}
				// Filter nodes are added one by one into the new repeater's own list, and
				// VirtualRepeaters gets a new dictionary whose MetaDataItem values are the same
				// instances as the source's.
				foreach (string item in sr.SelectedFilterNodes)
				{
					rep.SelectedFilterNodes.Add(item);
				}

				rep.VirtualRepeaters = new Dictionary<string, MetaDataItem>(sr.VirtualRepeaters);
				rep.WbInsertNewValue = sr.WbInsertNewValue;
				this.mRepeaters.Add(rep);
				// ParentId records which source repeater this copy came from.
				rep.ParentId = sr.Id;
			}

			foreach (string item in source.StructureStyleList)
			{
				this.structureStyleList.Add(item);
			}

			this.virtualCriteraList = new List<VirtualCritera>(source.virtualCriteraList);
			this.skipGroupBy = source.skipGroupBy;
			this.cellStyle = source.cellStyle;
			if (sheetRepeaters)
			{
				this.autoStructureRepeatersAdded = source.AutoStructureRepeatersAdded;
			}
			// Relinks MNext, MDesignRow and MLevel across the new repeaters before the criteria
			// are copied.
			this.Calc();
			this.mCriterias.CopyFrom(source.mCriterias);            
		}

		#region IDesignRow Members

		public DesignRow(DesignRowConstructorArgs args)
		{
			string prefix;
			// Three paths: no source and start 0 gives a named row without repeaters, no source
			// otherwise gives one level-1 repeater on Start..Stop, and a source gives the shifted
			// copy below. The naming casts throw if Parent is not a DesignSectionRoot, while the
			// `as` assignment would store null.
			if (args.Source == null && args.Start == 0)
			{
				 prefix = ((DesignSectionRoot)args.Parent).DesignType == DesignType.DesignColumns ? Translations.Instance.MSGDESIGNCOLUMNPREFIX : Translations.Instance.MSGDESIGNROWPREFIX;
				 this.mId = args.Id;
				 this.mParent = args.Parent as DesignSectionRoot;
				 this.mName = prefix + this.mId.ToString();
				 return;
			}
			if (args.Source == null)
			{
				this.mId = args.Id;
				this.mParent = args.Parent as DesignSectionRoot;
				prefix = ((DesignSectionRoot)args.Parent).DesignType == DesignType.DesignColumns ? Translations.Instance.MSGDESIGNCOLUMNPREFIX : Translations.Instance.MSGDESIGNROWPREFIX;
				this.mName = prefix + this.mId.ToString();
				DesignSectionRepeater r = new DesignSectionRepeater(args.Start, args.Stop);
				r.MLevel = 1;
				this.mRepeaters.Add(r);
				return;
			}

			//since constructor is not inheriting from this, copied here
			int offset = args.Start - args.Source.FirstLine;
			this.mId = args.Id;
			this.mParent = args.Parent as DesignSectionRoot;
			this.mName = this.GetUniqueRowName(args.Source.Name);
			this.dynamicStructureRepeatersUsed = args.Source.DynamicStructureRepeatersUsed;

			// Source has to be a DesignRow here, since its private repeater list and fields are
			// read directly.
			foreach (DesignSectionRepeater sr in (args.Source as DesignRow).mRepeaters)
			{
				DesignSectionRepeater rep = null;
				rep = new DesignSectionRepeater(sr.FirstLine + offset, sr.LastLine + offset);
				rep.MNext = sr.MNext;
				rep.MDesignRow = this;
				rep.MLevel = sr.MLevel;
				rep.Field = sr.Field;
				rep.BasicData = sr.BasicData;
				rep.SortOrder = sr.SortOrder;
				rep.StructureItem = sr.StructureItem;
				rep.StructureValue = sr.StructureValue;
				rep.NodeCriteria = sr.NodeCriteria;
				rep.NodeLevelValue = sr.NodeLevelValue;
				rep.DefaultRepeaterValue = sr.DefaultRepeaterValue;
				rep.StructureParentItems = sr.StructureParentItems;
				rep.StructureRequestIdentity = sr.StructureRequestIdentity;
				rep.StructureFilterMethod = sr.StructureFilterMethod;
				rep.ConsiderOnlyTheNode = sr.ConsiderOnlyTheNode;
				rep.StructLeafFilterMethod = sr.StructLeafFilterMethod;
				if(args.SheetRepeaters)
				{
					rep.AutoAddedStructureRepeater = sr.AutoAddedStructureRepeater;
					rep.NumberOfRepeatersAdded = sr.NumberOfRepeatersAdded;
				}
				foreach (string item in sr.SelectedFilterNodes)
				{
					rep.SelectedFilterNodes.Add(item);
				}
            
				rep.VirtualRepeaters = new Dictionary<string, MetaDataItem>(sr.VirtualRepeaters);
                rep.WbInsertNewValue = sr.WbInsertNewValue;
				this.mRepeaters.Add(rep);
				rep.ParentId = sr.Id;
			}
			foreach(string item in args.Source.StructureStyleList)
			{
				this.structureStyleList.Add(item);
			}

			this.virtualCriteraList = new List<VirtualCritera>((args.Source as DesignRow).virtualCriteraList);
			this.skipGroupBy = (args.Source as DesignRow).skipGroupBy;
			this.cellStyle = (args.Source as DesignRow).cellStyle;
			// As with the other copy constructor, auto-added markers follow only for sheet copies.
			if(args.SheetRepeaters)
			{
				this.autoStructureRepeatersAdded = (args.Source as DesignRow).AutoStructureRepeatersAdded;
			}
			this.Calc();
			this.mCriterias.CopyFrom((args.Source as DesignRow).mCriterias);
		}

		public int Id
		{
			get { return this.mId; }
			set { this.mId = value; }
		}

		public string Name
		{
			get { return this.mName; }
			set { this.mName = value; }
		}

		/// <summary>
		/// Needs a parent; a row built with the parameterless constructor throws here until
		/// SetParent is called.
		/// </summary>
		public DesignType DesignType
		{
			get
			{
				return this.mParent.DesignType;
			}
		}

		public List<IDesignSectionRepeater> Repeaters
		{
			get { return this.mRepeaters; }
			// Replacing the list also asks the parent to recalculate, see SetRepeaters.
			set { this.SetRepeaters(value); }
		}

		public ICriterias Criterias
		{
			get { return this.mCriterias; }
		}

		public IDesignSectionRoot Parent
		{
			get { return this.mParent; }
		}
		/// <summary>
		/// Get the reportsheet object
		/// </summary>
		public IReportSheet ReportSheet
		{
			get
			{
				return this.mParent.ReportSheet as ReportSheet;
			}
		}
		/// <summary>
		/// Gets value determining whether dynamic hieararchy repeaters used in the row
		/// </summary>
		public bool DynamicStructureRepeatersUsed
		{
			get { return this.dynamicStructureRepeatersUsed; }
		}

		public List<string> StructureStyleList
		{
			get
			{
				return structureStyleList;
			}
			set
			{
				this.structureStyleList = value;
			}
		}

		/// <summary>
		/// Span of the outermost, level-1 repeater; a row with no repeaters reports 0 for both
		/// FirstLine and LastLine.
		/// </summary>
		public int FirstLine
		{
			get
			{
				if (this.mRepeaters.Count > 0)
				{
					return ((DesignSectionRepeater)this.mRepeaters[0]).FirstLine;
				}
				else
				{
					return 0;
				}
			}
		}

		public int LastLine
		{
			get
			{
				if (this.mRepeaters.Count > 0)
				{
					return ((DesignSectionRepeater)this.mRepeaters[0]).LastLine;
				}
				else
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// Always rescans the repeaters and refreshes the cache that IsStructureRepeaterUsed2
		/// reads.
		/// </summary>
		public bool IsStructureRepeaterUsed
		{
			get
			{
				this.isStructureRepeaterUsed = GetIsStructureRepeaterUsed();
				this.isStructureRepeaterUsedSet = true;
				
				return this.isStructureRepeaterUsed;
			}
		}
        
		public ArrayList CachedRepeaterSet
		{
			get { return this.cachedRepeaterSet; }
			set { this.cachedRepeaterSet = value; }
		}

		/// <summary>
		/// After the first computation this returns the cached value without rescanning, so a
		/// change to the repeaters shows up here only after IsStructureRepeaterUsed has been read
		/// again.
		/// </summary>
		public bool IsStructureRepeaterUsed2
		{
			get
			{
				if (this.isStructureRepeaterUsedSet)
				{
					return this.isStructureRepeaterUsed;
				}
				this.isStructureRepeaterUsed = GetIsStructureRepeaterUsed();
				this.isStructureRepeaterUsedSet = true;

				return this.isStructureRepeaterUsed;
			}
		}

		public bool AutoStructureRepeatersAdded
		{
			get { return this.autoStructureRepeatersAdded; }
			set { this.autoStructureRepeatersAdded = value; }
		}

		/// <summary>
		/// Write-only; it changes only the calling thread's CompareTo ordering.
		/// </summary>
		public static SortOrder SortOrder
		{
			set { DesignRow.mSortOrder.Value = value; }
		}

		/// <summary>
		/// Basic repeaters are allowed only when none of the three criteria levels uses advanced
		/// criteria, checked from narrowest to widest: this row, its sheet, then the report book.
		/// </summary>
		public bool BasicRepeaterAllowed
		{
			get
			{
				if (mCriterias.UseAdvancedCriteria)
					return false;

				if (this.ReportSheet.Criterias.UseAdvancedCriteria)
					return false;

				if ((BrDesignTemplate.Instance.ReportBook.ReportCriterias as Criterias).UseAdvancedCriteria)
					return false;

				return true;
			}
		}

		/// <summary>
		/// True as soon as any repeater carries basic data.
		/// </summary>
		public bool BasicRepeaterDesignRow
		{
			get
			{
				foreach (IDesignSectionRepeater repeater in mRepeaters)
				{
					if ((repeater as DesignSectionRepeater).BasicData)
						return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Get or set whether the design row should be shown only if it is connected to the structure
		/// </summary>
		public bool ShowOnlyConnectedToStructure
		{
			get { return this.showOnlyConnectedToStructure; }
			set { this.showOnlyConnectedToStructure = value; }
		}
		/// <summary>
		/// Get or set whether the design row should show all the structure nodes
		/// </summary>
		public bool ShowAllStructureNodes
		{
			get { return this.showAllStructureNodes; }
			set { this.showAllStructureNodes = value; }
		}
		/// <summary>
		/// Gets the virtual criteria list for this designrow
		/// </summary>
		public List<VirtualCritera> VirtualCriteraList
		{
			get { return virtualCriteraList; }
		}
		/// <summary>
		/// Get or set whether to skip generalGroupBy calculation during generation on this Design row
		/// </summary>
		public bool SkipGroupBy
		{
			get { return this.skipGroupBy; }
			set { this.skipGroupBy = value; }
		}

		public string CellStyle
		{
			get { return this.cellStyle; }
			set { this.cellStyle = value; }
		}

		public int TotalNumberOfDynamicGroupings
		{
			get { return totalNumberOfDynamicGroupings; }
			set { totalNumberOfDynamicGroupings = value; }
		}
		/// <summary>
		/// Gets a value determining whether a structure repeater is used in the design row
		/// </summary>
		private bool GetIsStructureRepeaterUsed()
		{
			// A repeater counts as a structure repeater when it has a StructureItem; the cast
			// assumes every entry is a DesignSectionRepeater.
			foreach (IDesignSectionRepeater item in this.mRepeaters)
			{
				if ((item as DesignSectionRepeater).StructureItem != null)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Gets a object containing the combined criteria for this design row
		/// </summary>
		/// <returns>Object containing the combined criteria</returns>
		public ICombinedCriteria GetCombinedCriterias()
		{
			// Criteria are added widest first, report book then sheet then row, and built with a
			// null argument before being returned.
			CombinedCriteria criterias = new CombinedCriteria();
			criterias.Add(BrDesignTemplate.Instance.ReportBook.ReportCriterias as Criterias);
			criterias.Add((this.mParent.ReportSheet as ReportSheet).Criterias as Criterias);
			criterias.Add(this.Criterias as Criterias);
			criterias.Build(null);

			return criterias;
		}

		#endregion

		/// <summary>
		/// An offset of 0 returns this same instance. Otherwise a new row with the same id and name
		/// is built with every repeater shifted by offSet lines, so -2 moves 12..14 to 10..12, and
		/// it replaces this row in the parent's list.
		/// </summary>
		public DesignRow MoveDesignRow(int offSet)
		{
			if (!offSet.Equals(0))
			{
				int offset = this.FirstLine;
				DesignRow dr = new DesignRow(this.mId, this.mParent);
				// The constructor gave a default prefixed name; the original name is restored
				// here.
				dr.Name = this.mName;
				List<IDesignSectionRepeater> repList = new List<IDesignSectionRepeater>();

				foreach (DesignSectionRepeater sr in this.mRepeaters)
				{
					DesignSectionRepeater rep = null;
					rep = new DesignSectionRepeater(sr.FirstLine + offSet, sr.LastLine + offSet);
					rep.MNext = sr.MNext;
					rep.MDesignRow = dr;
					rep.MLevel = sr.MLevel;
					rep.Field = sr.Field;
					rep.BasicData = sr.BasicData;
					rep.SortOrder = sr.SortOrder;
					rep.StructureItem = sr.StructureItem;
					rep.StructureValue = sr.StructureValue;
					rep.NodeCriteria = sr.NodeCriteria;
					rep.NodeLevelValue = sr.NodeLevelValue;
                    rep.DefaultRepeaterValue = sr.DefaultRepeaterValue;
					rep.StructureParentItems = sr.StructureParentItems;
					rep.StructureRequestIdentity = sr.StructureRequestIdentity;
					rep.StructureFilterMethod = sr.StructureFilterMethod;
					rep.ConsiderOnlyTheNode = sr.ConsiderOnlyTheNode;
					rep.StructLeafFilterMethod = sr.StructLeafFilterMethod;
					foreach (string item in sr.SelectedFilterNodes)
					{
						rep.SelectedFilterNodes.Add(item);
					}
                    
					rep.VirtualRepeaters = new Dictionary<string, MetaDataItem>(sr.VirtualRepeaters);
                    rep.WbInsertNewValue = sr.WbInsertNewValue;
					repList.Add(rep);
				}
				dr.mCriterias.CopyFrom(this.mCriterias);
				// Taken before the replacement; this row must be in the parent's DesignRows, or
				// the indexer on the next lines gets -1 and throws.
				int rowInitialIndex = this.mParent.DesignRows.IndexOf(this);
				// SetRepeaters already triggers a parent Calc, but the parent recalculates again
				// at the end, after the new row sits in the list and all its flags are copied.
				dr.SetRepeaters(repList);
				dr.mParent.DesignRows[rowInitialIndex] = dr; // Keep row order
				dr.ShowOnlyConnectedToStructure = this.showOnlyConnectedToStructure;
				dr.ShowAllStructureNodes = this.showAllStructureNodes;
				dr.virtualCriteraList = new List<VirtualCritera>(this.virtualCriteraList);
				dr.skipGroupBy = this.skipGroupBy;
				dr.cellStyle = this.cellStyle;
				dr.structureStyleList = new List<string>(this.structureStyleList);
				dr.dynamicStructureRepeatersUsed = this.dynamicStructureRepeatersUsed;
				dr.mParent.Calc();
				return dr;
			}
			else
				return this;

		}

		public void SetDynamicStructureRepeatersUsed(bool val)
		{
			this.dynamicStructureRepeatersUsed = val;
		}

		/// <summary>
		/// Links repeaters in list order: each MNext points to the following one and the last to
		/// null, and levels count from 1, so three repeaters get levels 1, 2, 3. Every repeater's
		/// own Calc runs only after the whole chain is linked.
		/// </summary>
		public void Calc()
		{
			int i = 1;
			foreach (DesignSectionRepeater sr in this.mRepeaters)
			{
				if (this.mRepeaters.Count > i)
				{
					sr.MNext = (DesignSectionRepeater)this.mRepeaters[i];
				}
				else
				{
					sr.MNext = null;
				}
				sr.MDesignRow = this;
				sr.MLevel = i++;
			}

			foreach (IDesignSectionRepeater rep in this.mRepeaters)
			{
				(rep as DesignSectionRepeater).Calc();
			}
		}

		#region IComparable Members

		/// <summary>
		/// Throws ArgumentException for anything that is not a DesignRow; the direction of the
		/// comparison comes from the thread's mSortOrder.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj is DesignRow)
			{
				// The order comes from the calling thread's mSortOrder value: Desc orders bottom-up,
				// Asc and None (OrderDesignRows, whose order the layout and expansion walk top-down)
				// by first line. A non-DesignRow argument throws instead of being ordered.
				if (mSortOrder.Value != SortOrder.Desc)
				{
					return (this.FirstLine.CompareTo((obj as DesignRow).FirstLine));
				}
				else
				{
					return ((obj as DesignRow).FirstLine.CompareTo(this.FirstLine));
				}
			}
			else
			{
				throw new ArgumentException(Translations.Instance.MSGDESIGNROWTYPE);
			}
		}
		#endregion

		/// <summary>
		/// Searches from index level-1 down to 0, so the nearest enclosing repeater wins; level 3
		/// checks indexes 2, 1, 0. A match yields a KeyValue with the 1-based repeater level and
		/// this row's id. Without a match the row criteria answer, receiving blockInheritance by
		/// reference. A level above the repeater count throws.
		/// </summary>
		public KeyValue GetKeyValue(MetaDataItem item, int level, ref bool blockInheritance, KeyValueType type)
		{
			for (int i = level - 1; i >= 0; i--)
			{
				DesignSectionRepeater repeater = (DesignSectionRepeater)mRepeaters[i];
				if (item.Id.Equals(repeater.Field.Id))
				{
					KeyValue kv = new KeyValue(repeater.Field);
					kv.Repeater = i + 1;
					kv.DesignRowNo = this.mId;
					kv.Type = type;
					return kv;
				}
			}
			return this.mCriterias.GetKeyValue(item, ref blockInheritance);
		}

		/// <summary>
		/// Compares the outer spans only. Touching lines count as overlap, so 5..8 and 8..10 are
		/// reported. The message uses column wording when loc.Type is a column title and row
		/// wording otherwise.
		/// </summary>
		public void Overlapp(DesignRow other, Location loc)
		{
			if (this.FirstLine > other.LastLine)
			{
				return;
			}
			if (this.LastLine < other.FirstLine)
			{
				return;
			}

			if (loc.Type == LocationType.COLUMNTITLE)
			{
				ErrorManager.ReportError(
					string.Format(
						Translations.Instance.MSGOVERLAP,
						Translations.Instance.MSGREPORTGRIDDESIGNCOLUMN,
						this.mName,
						Translations.Instance.MSGREPORTGRIDDESIGNCOLUMN,
						other.mName),
					loc);
			}
			else
			{
				ErrorManager.ReportError(
					string.Format(
						Translations.Instance.MSGOVERLAP,
						Translations.Instance.MSGREPORTGRIDDESIGNROW,
						this.mName,
						Translations.Instance.MSGREPORTGRIDDESIGNROW,
						other.mName),
					loc);
			}
		}

		/// <summary>
		/// Only swaps the reference; the row is not added to the parent's DesignRows.
		/// </summary>
		public void SetParent(DesignSectionRoot rootParent)
		{
			this.mParent = rootParent;
		}

		/// <summary>
		/// The parent recalculates only when attached; without a parent the new repeaters keep
		/// whatever links they already had.
		/// </summary>
		private void SetRepeaters(List<IDesignSectionRepeater> repeaters)
		{
			this.mRepeaters = repeaters;
			if (this.mParent != null)
				this.mParent.Calc();
		}

		#region IValidatable Members

		/// <summary>
		/// Changes the shared loc as it goes (type, RowNo, DesignRow or DesignCol, Repeater,
		/// DataItemId), so the caller sees the last values afterwards. Row criteria are checked
		/// first under the row or column type, then the title type is used for the name and the
		/// repeaters.
		/// </summary>
		public void Validate(Location loc)
		{
			loc.Type = this.DesignType == DesignType.DesignColumns ? LocationType.DesignColumn : LocationType.DesignRow;
			this.mCriterias.Validate(loc);
			DesignSectionRepeater prev = null;
			loc.RowNo = 0;

			loc.Type = this.DesignType == DesignType.DesignColumns ? LocationType.COLUMNTITLE : LocationType.ROWTITLE;
			if ((this.mName == null) || (this.mName.Length == 0))
			{
				if (this.DesignType == DesignType.MIXED)
				{
					ErrorManager.ReportError(Translations.Instance.MSGDESIGNROWNAMENULL, loc);
				}
				else
				{
					ErrorManager.ReportError(Translations.Instance.MSGDESIGNCOLUMNAMENULL, loc);
				}
			}
			if (loc.Type == LocationType.ROWTITLE)
			{
				loc.DesignRow = this.mId;
			}
			else
			{
				loc.DesignCol = this.mId;
			}
			List<string> detailCell = new List<string>();
			// Each repeater is validated against its predecessor (null for the first), with RowNo
			// as its 0-based position. Distinct non-empty StructureValues are collected for the
			// dynamic check.
			foreach (DesignSectionRepeater rep in this.mRepeaters)
			{
				loc.Repeater = rep.Id;
				loc.DataItemId = rep.FieldName;
				rep.Validate(prev, loc);
				prev = rep;
				loc.RowNo++;
				if(!string.IsNullOrEmpty(rep.StructureValue)
					&& !detailCell.Contains(rep.StructureValue))
				{
					detailCell.Add(rep.StructureValue);
				}
			}

			// Dynamic structure repeaters are rejected on design columns, and on rows whose
			// repeaters carry more than two distinct structure values.
			if (this.dynamicStructureRepeatersUsed)
			{
				if (this.DesignType == DesignType.DesignColumns)
				{
					ErrorManager.ReportError(Translations.Instance.MSGDYNAMICNOTSUPPORTED, loc);
				}
				if (detailCell.Count > 2)
				{
					ErrorManager.ReportError(Translations.Instance.MSGDYNAMICREPPERROW, loc);
				}
			}

			// When basic repeaters are not allowed, one error is reported per basic repeater, and
			// RowNo advances only for those repeaters.
			if (!this.BasicRepeaterAllowed)
			{
				if (this.BasicRepeaterDesignRow)
				{
					loc.RowNo = 0;
					foreach (IDesignSectionRepeater repeater in this.mRepeaters)
					{
						if ((repeater as DesignSectionRepeater).BasicData)
						{
							ErrorManager.ReportError(new ErrorMessage(Translations.Instance.MSGBASICREPEATERNOTALLOWED, loc));
							loc.RowNo++;
						}
					}
				}
			}
			else
			{
				// In XML mode, nested basic repeaters are checked unless
				// ALLOW_NESTED_BASIC_REPEATERS reads exactly "TRUE". A missing factory, parameter
				// set or value leaves "FALSE", and the comparison is case-sensitive.
				if (BrSystemTemplate.Instance.Mode == ReportMode.XML)
				{
					string val = "FALSE";
					IBrSystemConfigurationFactory f = BrExecutionContext.GetFactory(typeof(IBrSystemConfigurationFactory)) as IBrSystemConfigurationFactory;
					if (f != null && f.GetSystemParameters() != null && f.GetSystemParameters().GetSystemParameterValue(SystemParameterNames.ALLOW_NESTED_BASIC_REPEATERS) != null)
					{
						val = f.GetSystemParameters().GetSystemParameterValue(SystemParameterNames.ALLOW_NESTED_BASIC_REPEATERS);
					}
					if (!("TRUE".Equals(val)))
					{
						foreach (DesignSectionRepeater rep in this.mRepeaters)
						{
							if (rep.BasicData)
							{
								MetaDataItem item = rep.MItem;
								// Each deeper basic repeater whose item is not related to the
								// outer item's parent dimension is reported at RowNo = its level
								// minus 1, its 0-based position.
								foreach (DesignSectionRepeater innerRep in this.mRepeaters)
								{
									if ((innerRep.BasicData) && (innerRep.MLevel > rep.MLevel) && (!BrSystemTemplate.Instance.RelatedDimensions(item.Parent, innerRep.MItem)))
									{
										loc.RowNo = innerRep.MLevel - 1;
										loc.LocationTypeDetail = LocationTypeDetail.RepeaterBasicData;
										ErrorManager.ReportError(new ErrorMessage(Translations.Instance.MSGNONESTEDREPEATER, loc));
									}
								}
							}
						}
					}
				}
			}
			// Runs after all other checks: any design row on a fixed sheet adds this error.
			if(loc.Sheet.IsFixedSheet)
			{
				ErrorManager.ReportError(Translations.Instance.MSGERRORFIXEDSHEET, loc);
			}
		}
		#endregion

		#region IXmlSerializeable Members
		public override string ToString()
		{
			// Returns the name, which is null for a row built with the parameterless constructor
			// and never named.
			return this.mName;
		}
		/// <summary>
		/// Get uniquely generated design row name
		/// </summary>
		/// <returns>A design row name not yet used in the parent</returns>
		private string GetUniqueRowName(string suffix)
		{
			// Starts from the copy-of text with an empty index. Each parent row whose name equals
			// the current candidate raises the index and reformats it, so the first clash yields
			// "(2)", the next "(3)". This is a single pass over the rows in list order.
			string uniqueRowName = string.Format(Translations.Instance.MSGDESIGNROWCOPYOF, string.Empty, suffix);
			int index = 1;
			foreach(IDesignRow row in mParent.DesignRows)
			{
				if(row.Name == uniqueRowName)
				{
					index = index + 1;
					uniqueRowName = string.Format(Translations.Instance.MSGDESIGNROWCOPYOF, string.Format("({0})", index), suffix);
				}
			}
			return uniqueRowName;
		}

		public void Exchange(IReportSerializer ser)
		{
			// One method for both directions. Optional elements are guarded by IsStartElement, so
			// on read each is taken only when the next element carries that name, otherwise the
			// field keeps its current value. They are checked in this fixed order.
			ser.Start("design_row");
			this.mId = ser.Exchange("id", this.mId);
			if (ser.WriteMode || ser.IsStartElement("name"))
			{
				this.mName = ser.Exchange("name", this.mName);
			}
			this.mRepeaters = ser.Exchange<IDesignSectionRepeater>("repeaters", typeof(DesignSectionRepeater), this.mRepeaters);

			// On read, one virtual criterion is built per repeater that has virtual repeaters,
			// appended to the existing list.
			if (ser.ReadMode)
			{
				foreach (DesignSectionRepeater rep in this.mRepeaters)
				{
					if (rep.VirtualRepeaters.Count > 0)
					{
						this.VirtualCriteraList.Add(new VirtualCritera(rep.MItem, rep.VirtualRepeaters));
					}
				}
			}
			if (ser.WriteMode || ser.IsStartElement("skipGroupBy"))
			{
				this.skipGroupBy = ser.Exchange("skipGroupBy", this.skipGroupBy);
			}
			if (ser.WriteMode || ser.IsStartElement("cellStyle"))
			{
				this.cellStyle = ser.Exchange("cellStyle", this.cellStyle);
			}
			this.mCriterias.Exchange(ser);
			// On read, Calc links the loaded repeaters after the criteria are in place.
			if (!ser.WriteMode)
			{
				this.Calc();
			}
			if (ser.WriteMode || ser.IsStartElement("show_only_connected_to_structure"))
			{
				this.showOnlyConnectedToStructure = ser.Exchange("show_only_connected_to_structure", this.showOnlyConnectedToStructure);
			}
			// The style list travels inside the dynamic_structures_used branch; it is written only
			// when non-empty, and on read styles are consumed until no start element remains.
			if (ser.WriteMode || ser.IsStartElement("dynamic_structures_used"))
			{
				this.dynamicStructureRepeatersUsed = ser.Exchange("dynamic_structures_used", this.dynamicStructureRepeatersUsed);
				if (ser.WriteMode)
				{
					if (this.structureStyleList.Count > 0)
					{
						ser.Start("structure_style_list");
						foreach (string item in this.structureStyleList)
						{
							ser.Exchange("style", item);
						}
						ser.End("structure_style_list");
					}
				}
				else
				{
					if (ser.IsStartElement("structure_style_list"))
					{
						ser.Start("structure_style_list");
						while (ser.IsStartElement())
						{
							string item = null;
							item = ser.Exchange("style", item);
							this.structureStyleList.Add(item);
						}
						ser.End("structure_style_list");

					}
				}

			}
			// The final optional element, show_all_structure_nodes, is read only when present and
			// otherwise keeps its current value.
			if (ser.WriteMode || ser.IsStartElement("show_all_structure_nodes"))
			{
				this.showAllStructureNodes = ser.Exchange("show_all_structure_nodes", this.showAllStructureNodes);
			}
		
            ser.End("design_row");
		}
    
		#endregion
	}
}
