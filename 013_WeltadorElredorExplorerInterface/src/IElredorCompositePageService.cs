/*
 * Gathers a composite page, its overview, two designers and a context layout behind one service,
 * together with two admin flags.
 */
namespace Weltador.Elredor.Explorer.Interfaces
{
	public interface IElredorCompositePageService
	{
		IElredorCompositePage CompositePage { get; }
		IElredorCompositePageOverview Overview { get; }
		IElredorCompositePageDataSourceDesigner DataSourceDesigner { get; }
		IElredorCompositePageElementDesigner ElementDesigner { get; }
		IElredorCompositePageContextLayout ContextLayout { get; }
		bool IsAdminGranted { get; }
		bool IsAdminToolsInstalled { get; }
	}
}
