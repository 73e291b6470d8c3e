using System.Collections.Generic;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using System.Threading;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;

using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;

namespace Weltador.Application.Br.Generation.BusinessObjects
{
	/// <summary>
	/// Base for one section of a report design; derived classes supply the line segments,
	/// offset/position mapping and nested-section lookup.
	/// </summary>
	public abstract class DesignSection : IDesignSection
	{

		#region public methods
		public abstract void Calc();
		public abstract KeyValue GetKeyValue(MetaDataItem item, ref bool blockInheritance, KeyValueType type);
		#endregion

		#region abstract properties

		public abstract IReportSheet ReportSheet
		{
			get;
		}

		/// <summary>
		/// Gets the design row no.
		/// </summary>
		/// <value>The design row no.</value>
		public abstract int DesignRowNo
		{
			get;
		}

		/// <summary>
		/// Gets or sets the level.
		/// </summary>
		/// <value>The level.</value>
		public abstract int Level
		{
			get;
			set;
		}

		#endregion

		#region properties

		/// <summary>
		/// Gets the line segments.
		/// </summary>
		/// <value>The line segments.</value>
		public List<int[]> LineSegments
		{
			get
			{
				// Built once on first read and cached; later reads return the same list until
				// MLineSegments is reset to null.
				if (MLineSegments == null)
				{
					MLineSegments = BuildLineSegments();
				}
				return MLineSegments;
			}
		}

		/// <summary>
		/// Gets the id.
		/// </summary>
		/// <value>The id.</value>
		public int Id
		{
			get { return MId; }
		}

		/// <summary>
		/// Gets or sets the first line.
		/// </summary>
		/// <value>The first line.</value>
		public int FirstLine
		{
			get { return MStart; }
			set { MStart = value; }
		}

		public int LastLine
		{
			get { return MStop; }
			set { MStop = value; }
		}
		
		/// <summary>
		/// Gets the line count.
		/// </summary>
		/// <value>The line count.</value>
		public int LineCount
		{
			// Both ends are inclusive, so lines 5 to 7 give a count of 3.
			get { return MStop - MStart + 1; }
		}

		/// <summary>
		/// Gets the parent id.
		/// </summary>
		/// <value>The parent id.</value>
		public int ParentId
		{
			get { return MParentId; }
			set { MParentId = value; }
		}

		#endregion

		#region protected properties

		/// <summary>
		/// Builds the line segments.
		/// </summary>
		/// <returns>The line segments.</returns>
		protected abstract List<int[]> BuildLineSegments();

		#endregion

		#region fields

		protected List<int[]> MLineSegments;
		protected int MStart;
		protected int MStop;
		protected int MId = -1;
		private int MParentId = -1;

		/// <summary>
		/// Per-thread counter, so ids handed out on different threads are not coordinated and can
		/// repeat across threads.
		/// </summary>
		protected static ThreadLocal<int> MNextId = new ThreadLocal<int>(() => { return 0; });

		#endregion

		#region ctor

		public DesignSection()
		{
		}

		#endregion
		#region overrides

		public override bool Equals(object other)
		{
			// Reference equality: two sections with the same lines and id are still different.
			return this == other;
		}

		public override int GetHashCode()
		{
			// Stays consistent with Equals because equal references share MId; if MId changes
			// while the section sits in a hash set or dictionary, it can no longer be found.
			return MId;
		}
		#endregion

		public abstract int CalcOffset(int position);

		public abstract int CalcPosition(int offset);

		public abstract IDesignSection FindDesignSection(int pos);
		public abstract bool IsInsideRepeatingSection(int position);
	}
}
