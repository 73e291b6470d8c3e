using System;
using Weltador.Elredor.Core;
using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Elredor.Explorer.Interfaces
{
	/// <summary>
	/// Contains events for Navigate methods
	/// </summary>
	public class ElredorNavigationEventArgs : System.EventArgs
	{
		private ElredorUrlAddress url;
		ElredorNavigatorEntry navigatorEntry;

		/// <summary>
		/// Creates a new ElredorNavigationEventArgs instance
		/// </summary>
		/// <param name="url"> Navigated URL </param>
		public ElredorNavigationEventArgs(ElredorUrlAddress url)
		{
			// Copies the address by formatting it and parsing it again, so later changes to the
			// caller's instance don't show up in these event args. A null url throws here.
			this.url = new ElredorUrlAddress(url.Format());
		}

		/// <summary>
		/// Creates a new ElredorNavigationEventArgs instance
		/// </summary>
		/// <param name="url"> Navigated URL </param>
		public ElredorNavigationEventArgs(string url)
		{
			// The string is parsed into a new address. No navigator entry is set, so
			// NavigatorEntry stays null.
			this.url = new ElredorUrlAddress(url);
		}

		/// <summary>
		/// Creates a new ElredorNavigationEventArgs instance
		/// </summary>
		/// <param name="url"> Navigated URL </param>
		/// <param name="navigatorEntry"> Navigator entry with some extra data provided by the navigation method caller</param>
		public ElredorNavigationEventArgs(ElredorUrlAddress url, ElredorNavigatorEntry navigatorEntry)
		{
			// Same copy through Format() as the single-argument overload. The entry itself is
			// stored by reference, not copied.
			this.url = new ElredorUrlAddress(url.Format());
			this.navigatorEntry = navigatorEntry;
		}

		/// <summary>
		/// Creates a new ElredorNavigationEventArgs instance
		/// </summary>
		/// <param name="url"> Navigated URL </param>
		/// <param name="navigatorEntry"> Navigator entry with some extra data provided by the navigation method caller</param>
		public ElredorNavigationEventArgs(string url, ElredorNavigatorEntry navigatorEntry)
		{
			this.url = new ElredorUrlAddress(url);
			this.navigatorEntry = navigatorEntry;
		}

		/// <summary>
		/// Returns an Weltador.Elredor.Core.ElredorUrlAddress instance containing the URL being navigated.
		/// </summary>
		public ElredorUrlAddress Url
		{
			// Always a copy made in the constructor, never the instance the caller passed in.
			get { return this.url; }
		}


		/// <summary>
		/// Returns a ElredorNavigatorEntry containing some extra data about the navigation
		/// </summary>
		public ElredorNavigatorEntry NavigatorEntry
		{
			// Null when built through the overloads that take only a URL.
			get { return this.navigatorEntry; }
		}


	}
	/// <summary>
	/// Extends Weltador.Elredor.Explorer.Interfaces.ElredorNavigationEventArgs, contains events for Navigate methods.
	/// </summary>
	public class ElredorNavigationErrorEventArgs : ElredorNavigationEventArgs
	{
		private Exception exception;

		/// <summary>
		/// Creates a new ElredorNavigationErrorEventArgs instance
		/// </summary>
		/// <param name="url"> The URL being navigated </param>
		/// <param name="exception"> The error that was generated.</param>
		public ElredorNavigationErrorEventArgs(ElredorUrlAddress url, Exception exception) : base(url)
		{
			// Stored as given and may be null. The navigator entry of the base is always null for
			// this type.
			this.exception = exception;
		}

		/// <summary>
		/// Creates a new ElredorNavigationErrorEventArgs instance
		/// </summary>
		/// <param name="url"> The URL being navigated </param>
		/// <param name="exception"> The error that was generated.</param>
		public ElredorNavigationErrorEventArgs(string url, Exception exception) : base(url)
		{
			this.exception = exception;
		}

		/// <summary>
		/// Returns the error that was generated.
		/// </summary>
		public Exception Exception
		{
			get { return this.exception; }
		}
	}
}
