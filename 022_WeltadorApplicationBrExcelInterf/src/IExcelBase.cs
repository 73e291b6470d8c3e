namespace Weltador.Application.Br.ExcelInterface
{
	/// <summary>
	/// Base excel object
	/// </summary>
	public interface IExcelBase
	{
		/// <summary>
		/// Return Excel Interop object
		/// </summary>
		object ContextObject { get; }

		/// <summary>
		/// Releases the wrapped COM object and returns the remaining reference count. After this
		/// the wrapper must not be used.
		/// </summary>
		int ReleaseComObject();

		/// <summary>
		/// Tells whether the wrapped object is a live COM object.
		/// </summary>
		bool IsComObject();
	}
}
