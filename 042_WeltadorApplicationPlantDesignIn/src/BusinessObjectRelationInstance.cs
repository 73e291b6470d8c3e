/*
 * A relation is a business object whose schema relation also lists relation points, and the points
 * named "Source" and "Target" each get an endpoint holder.
 */
using Weltador.Application.PlantDesign.Schema;

namespace Weltador.Application.PlantDesign.Instance
{
	public class BusinessObjectRelationInstance : BusinessObjectInstance
	{
		BusinessObjectRelationPointInstance source;
		BusinessObjectRelationPointInstance target;

		public BusinessObjectRelationInstance(AIBusinessObjectRelation schemaobject) : base(schemaobject)
		{
			// Other point names are ignored. A missing Source or Target leaves that endpoint null,
			// and a repeated name keeps the last point.
			foreach(AIBusinessObjectRelationPoint point in schemaobject.RelationPoints)
			{
				switch(point.Name)
				{
					case "Source":
				        source = new BusinessObjectRelationPointInstance(point);
						break;
					case "Target":
						target = new BusinessObjectRelationPointInstance(point);
						break;
				}
			}
		}

		/// <summary>
		/// Sets up the endpoints the same way as the other constructor, but with an ID given by the
		/// caller.
		/// </summary>
		public BusinessObjectRelationInstance(string sGUID, AIBusinessObjectRelation schemaobject) : base(sGUID, schemaobject)
		{
			foreach(AIBusinessObjectRelationPoint point in schemaobject.RelationPoints)
			{
				switch(point.Name)
				{
					case "Source":
						source = new BusinessObjectRelationPointInstance(point);
						break;
					case "Target":
						target = new BusinessObjectRelationPointInstance(point);
						break;
				}
			}
		}

		public BusinessObjectRelationPointInstance Source
		{
			get
			{
				return this.source;
			}
		}

		public BusinessObjectRelationPointInstance Target
		{
			get
			{
				return this.target;
			}
		}
	}
}
