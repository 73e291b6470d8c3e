/*
 * Holds the name of a compound-row attribute and the name of the attribute that mirrors it, both
 * set once by the internal constructor and exposed read-only.
 */
namespace Weltador.Elredor.Data
{
	/// <summary>
	/// Summary description for ElredorReferenceMirrorColumn.
	/// </summary>
	public class ElredorReferenceMirrorColumn
	{
		string compoundRowAttributeName;
		string mirrorAttributeName;
		bool clearIfNull;

		internal ElredorReferenceMirrorColumn(string compoundRowAttributeName, string mirrorAttributeName)
		{
			this.compoundRowAttributeName = compoundRowAttributeName;
			this.mirrorAttributeName = mirrorAttributeName;
			// Nothing else in this class changes this field, so ClearIfNull always reads false.
			this.clearIfNull = false;
		}

		public string CompoundRowAttributeName
		{
			get
			{
				return compoundRowAttributeName;
			}
		}

		public string MirrorAttributeName
		{
			get
			{
				return mirrorAttributeName;
			}
		}

		public bool ClearIfNull
		{
			get
			{
				return clearIfNull;
			}
		}
	}
}
