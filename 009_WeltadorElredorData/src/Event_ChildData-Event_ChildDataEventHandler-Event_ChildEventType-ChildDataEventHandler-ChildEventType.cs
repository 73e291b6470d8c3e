/*
 * Declares the internal handler delegate and the kinds of child event it carries: edit, populate,
 * dirty state, row, column and validation notices.
 */
namespace Weltador.Elredor.Data
{
	internal  delegate void ChildDataEventHandler( object sender, ChildDataEventArgs e );
	internal  enum ChildEventType
	{
		BeginEdit,
		CancelEdit,
		EndEdit,
		DeferredPopulate,
		UnmarshalComplete,
		Dirty,
		Clean,
		RowAdded,
		RowRemoved,
		ColumnChanging,
		ColumnChanged,
		ValidateRowError,
		RowStateChanged,
		CheckRowAddAllowed,
		RemovedRowAddAttempt,
		ClearComplete
	};
}
