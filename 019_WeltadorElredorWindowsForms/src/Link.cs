using System;
using System.Collections;

namespace Weltador.Elredor.Windows.Forms
{
	/// <summary>
	/// Summary description for Link.
	/// </summary>
	[Serializable()]
	internal class Link
	{
		#region Class Fields

		string text;
		ArrayList links;

		#endregion

		#region Ctor & Dtor

		/// <summary>
		/// The URI wrapper is always built, but an empty URI leaves the list empty, so such a Link
		/// has no occurrences.
		/// </summary>
		internal Link(string linktext, string uri)
		{
			text = linktext;
			links = new ArrayList();
			ElredorExtendedLinkText tmpUri = new ElredorExtendedLinkText(uri, uri.Length, ElredorLinkActivationType.Uri, ElredorLinkActiveState.Inactive);

			if (uri.Length > 0)
				links.Add(tmpUri);
		}
		internal Link(string linktext, ElredorExtendedLinkText xtendedText)
		{
			text = linktext;
			links = new ArrayList();
			if (!xtendedText.IsEmpty())
				links.Add(xtendedText);
		}

		#endregion

		#region Properties
		public string LinkText
		{
			get { return text; }
			set { text = value; }
		}

		public ArrayList Links 
		{
			get { return links; }
		}

		public static Link Empty
		{
			get {return new Link(String.Empty, ElredorExtendedLinkText.Empty); }
		}
		#endregion

		//******************************************************************
		#region Public Methods

		/// <summary>
		/// To retrieve the locations of the links for the specified occurrence of the text. There could be multiple links 
		/// associated to a particular occurence of the text. For e.g. msdn.microsoft.com can be accessed thru the full uri 
		/// http://msdn.microsoft.com or thru the partial uri www.msdn.microsoft.com or as just msdn.microsoft.com
		/// </summary>
		/// <param name="occurrence">Specify the occurrence of the text for which you need to retrive the link.
		/// This is relevant when the same text has been used more than once in the text in the associated control.</param>
		public ElredorExtendedLinkText GetUri(int occurrence)
		{
			ElredorExtendedLinkText ret;
			ret = new ElredorExtendedLinkText();
			
			// Occurrence is 1-based; a value of zero or less still enters this branch and indexes
			// below zero.
			if (occurrence <= links.Count)
			{
				try 
				{
					ret = (ElredorExtendedLinkText)links[occurrence-1];
				}
				catch(System.InvalidCastException e)
				{
					string expMsg = e.Message;
					string tmp = links[occurrence-1].ToString();
					ret = new ElredorExtendedLinkText(tmp, tmp.Length, ElredorLinkActivationType.Uri, ElredorLinkActiveState.Inactive);;
				}
			}

			return ret;
		}
		#endregion

		/// <summary>
		/// Emptiness depends only on the text; a Link with text but no URIs is not empty.
		/// </summary>
		public bool IsEmpty()
		{
			if (text.Length > 0)
				return false;
			return true;
		}
	}
}
