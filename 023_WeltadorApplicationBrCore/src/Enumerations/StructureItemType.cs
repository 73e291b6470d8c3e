/*
 * Kinds of structure item, each numbered explicitly so stored numbers keep their meaning. Values 0
 * to 7 are the documented id and description forms.
 */
namespace Weltador.Application.Br.Core.Enumerations
{
	public enum StructureItemType
	{
		///   0   "Levelid
		LevelId = 0,

		///   1   "Levelid.description
		LevelIdDescription = 1,

		///   2   "Nodeid
		NodeId = 2,

		///   3   "Nodeid.descrition
		NodeIdDescription = 3,

		///   4   Operinary item, 1.2.3.4 example
		OrdinaryItem = 4,

		///   5   "Structureid
		StructureId = 5,

		///   6   "Strutureid.Description
		StructureIdDescription = 6,

		/// 7 Leaf Id
		LeafId = 7,
		/// <summary>
		/// Values 8 through 18 continue the numbering after LeafId without gaps.
		/// </summary>
		ConstantItem = 8,
		GroupItem = 9,
		NodeItem = 10,
		ForeignKeyItem = 11,
		ForeignKeyItemCalculated = 12,
		Strc = 13,
		Leaf = 14,
		Field = 15,
		Repeater = 16,
		RepeaterStrc = 17,
		RepeaterLeaf = 18
	}
}
