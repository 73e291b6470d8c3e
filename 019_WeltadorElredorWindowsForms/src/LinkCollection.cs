/*
 * Keeps link entries per link text in a Hashtable whose values are Link objects, each holding a
 * list of ElredorExtendedLinkText entries, one per occurrence of that text. The two Add methods
 * merge a new link into an existing key instead of failing on the duplicate, and GetURI reads an
 * entry back by text and occurrence. A nested SerializationBinder limits deserialization to the
 * types such a list is written with.
 */
using System;
using System.Collections;

namespace Weltador.Elredor.Windows.Forms
{
	/// <summary>
	/// Summary description for LinkCollection.
	/// </summary>
	[Serializable()]
	internal class LinkCollection : Hashtable
	{
		#region Ctor & Dtor

		public LinkCollection()
		{
		}

		public LinkCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{

		}
		
		#endregion

		#region Public Methods

		/// <summary>
		/// A duplicate key does not throw as in Hashtable: only the first entry of the incoming
		/// link is appended to the link already stored, found by the incoming link's LinkText, and
		/// the rest of its list is dropped.
		/// </summary>
		public override void Add(object key, object value)
		{
			Link tmpLink = (Link)value;
			if (this.Contains(key))
			{
				Link repositoryLink = (Link)this[tmpLink.LinkText];
				if (tmpLink.Links.Count > 0)
					repositoryLink.Links.Add(tmpLink.Links[0]);
				return;
			}
			base.Add(key, tmpLink);
		}


		/// <summary>
		/// Occurrence counts from 1. If the stored link has fewer entries than occurrence, the new
		/// entry is appended; otherwise it is inserted before the entry at that position. For
		/// example, with 2 stored entries, occurrence 5 appends at index 2 and occurrence 1 inserts
		/// at the front.
		/// </summary>
		public void Add(string text, Link linkobject, int occurrence)
		{
			Link tmpLink = linkobject;
			if (this.Contains(text))
			{
				Link repositoryLink = (Link)this[text];
				if (tmpLink.Links.Count == 0)
					return;
				if (repositoryLink.Links.Count < occurrence)
				{
					repositoryLink.Links.Add(tmpLink.Links[0]);
					return;
				}
				repositoryLink.Links.Insert(occurrence-1, tmpLink.Links[0]);
				return;
			}
			base.Add(text, tmpLink);
		}

		public ElredorExtendedLinkText GetURI(string text, int occurrence)
		{
			ElredorExtendedLinkText ret = ElredorExtendedLinkText.Empty;

			Link tmpLink = (Link)this[text];
			// An unknown text or an occurrence beyond the stored count returns
			// ElredorExtendedLinkText.Empty.
			if (tmpLink != null && tmpLink.Links.Count >= occurrence)
			{
				try 
				{
					// Occurrence counts from 1, so occurrence 1 reads index 0.
					ret = (ElredorExtendedLinkText)tmpLink.Links[occurrence-1];
				}
				catch(System.InvalidCastException e)
				{
					string expMsg = e.Message;
					string tmp = tmpLink.Links[occurrence-1].ToString();
					// An entry that is not an ElredorExtendedLinkText is rebuilt from its ToString
					// text as an inactive Uri entry.
					ret = new ElredorExtendedLinkText(tmp, tmp.Length, ElredorLinkActivationType.Uri, ElredorLinkActiveState.Inactive);;
				}
			}

			return ret;
		}

		public Link GetURI(string text)
		{
			// The Hashtable indexer gives null for a missing key, which turns into a new
			// Link.Empty.
			Link ret = (Link)this[text];
			if (ret != null)
				return ret;
			return Link.Empty;
		}
		#endregion

		/// <summary>
		/// Binds only the types a stored link list is written with, so reading one builds nothing else.
		/// </summary>
		internal sealed class TypeBinder : System.Runtime.Serialization.SerializationBinder
		{
			static readonly Type[] types = { typeof(LinkCollection), typeof(Link), typeof(ArrayList), typeof(ElredorExtendedLinkText), typeof(ElredorLinkActivationType), typeof(ElredorLinkActiveState) };

			/// <summary>
			/// Only the type name is compared and the assembly name is ignored. Any type outside
			/// the list throws SerializationException.
			/// </summary>
			public override Type BindToType(string assemblyName, string typeName)
			{
				foreach (Type type in types)
					if (type.FullName == typeName)
						return type;
				throw new System.Runtime.Serialization.SerializationException("A link list does not hold the type " + typeName + ".");
			}
		}
	}
}
