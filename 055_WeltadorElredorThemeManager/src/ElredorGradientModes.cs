/*
 * Holds no members; its private constructor prevents any instance.
 */
namespace Weltador.Elredor.ThemeManager
{
    public sealed class ElredorGradientModes
    {
        private ElredorGradientModes()
        {
        }
	}
}
