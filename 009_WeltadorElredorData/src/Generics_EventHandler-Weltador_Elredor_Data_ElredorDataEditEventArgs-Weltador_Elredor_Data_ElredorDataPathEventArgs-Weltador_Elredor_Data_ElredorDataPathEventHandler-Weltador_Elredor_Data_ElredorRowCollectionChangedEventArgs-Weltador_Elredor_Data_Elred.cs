using System.Resources;

namespace Weltador.Elredor.Data
{
	///<summary>
	/// Emitted when row edit events occur that are not discoverable via collection events for non
	/// populated collections.
	///</summary>
	public delegate void ElredorDataEditEventHandler( object sender, ElredorDataEditEventArgs e);
	///<summary>
	/// The event is either emitted if relayed from a child dataset, or an enrolled sender has bubbled it.
	///</summary>
	public delegate void ElredorDataPathEventHandler( object sender, ElredorDataPathEventArgs e);
	///<summary>
	/// Emitted when row edit events occur that are not discoverable via collection events for non
	/// populated collections.
	///</summary>
	public delegate void ElredorRowCollectionChangedEventHandler(object sender, ElredorRowCollectionChangedEventArgs e);
	///<summary>
	/// Emitted when row edit events occur that are not discoverable via collection events for non
	/// populated collections.
	///</summary>
	public delegate void ElredorRowStateChangedEventHandler(object sender, ElredorRowStateChangedEventArgs e);
}
