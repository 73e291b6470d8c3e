using Weltador.Application.Br.Expansion;

namespace Weltador.Application.Br.Rendering
{
    /// <summary>
    /// This class will be initialized when BR Core dll is loaded. It will contain static methods for registrering all objects that
    /// need to replaceses at construction in a Br assembly that is depending on the BrCore assembly.
    /// </summary>
    public class RenderingDependencyLoader
    {
        /// <summary>
        /// Forwards to the expansion loader so registrations from that assembly are in place before
        /// rendering objects are constructed.
        /// </summary>
        public static void Init()
        {
            ExpansionDependencyLoader.Init();
        }
    }
}
