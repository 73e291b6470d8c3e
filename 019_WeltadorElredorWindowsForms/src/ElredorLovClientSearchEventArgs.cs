/*
 * Event data that carries one ElredorClientSearch, handed to the constructor and exposed read-only
 * as ClientSearch.
 */
using System;
using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Elredor.Windows.Forms
{

	public class ElredorLovClientSearchEventArgs : System.EventArgs
	{
		private ElredorClientSearch clientsearch;

		public ElredorLovClientSearchEventArgs (ElredorClientSearch clientsearch)
		{
			this.clientsearch = clientsearch;
		}

		public ElredorClientSearch ClientSearch
		{
			get
            { return clientsearch; }
		}
	}
}
