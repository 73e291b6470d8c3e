/*
 * Single hook that signals the end of window creation.
 */
namespace Weltador.Elredor.Explorer.Interfaces
{
	public interface IElredorDownloadManager
	{
		void EndOfWindowCreation();
	}
}
