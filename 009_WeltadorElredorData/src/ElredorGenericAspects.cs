/*
 * Keeps one static map from aspect attribute strings to column collections, filled by Register and
 * read by GetMeta and Registered.
 */
using System.Collections;
namespace Weltador.Elredor.Data
{
	/// <summary>
	/// Holds the ElredorDataColumnCollection of the requested aspects
	/// </summary>
	public static class ElredorGenericAspects
	{
		static private Hashtable aspects;

		static ElredorGenericAspects()
		{
			aspects = new Hashtable();
		}

		public static void Register(string aspectAttribute, ElredorDataColumnCollection meta)
		{
			// Duplicates are ignored, so the first collection registered for a key is the one
			// kept.
			if (!aspects.ContainsKey(aspectAttribute))
			{
				aspects.Add(aspectAttribute, meta);
			}
		}

		public static ElredorDataColumnCollection GetMeta(string aspectAttribute)
		{
			if (aspects.ContainsKey(aspectAttribute))
			{
				return (ElredorDataColumnCollection)aspects[aspectAttribute];
			}
			// An unknown key gets a fresh empty collection rather than null, and that collection
			// is not stored.
			return new ElredorDataColumnCollection();
		}

		public static bool Registered(string aspectAttribute)
		{
			return aspects.ContainsKey(aspectAttribute);
		}
	}
}
