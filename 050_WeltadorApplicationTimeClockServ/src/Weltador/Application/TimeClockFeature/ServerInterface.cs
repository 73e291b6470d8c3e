/*
 * An activity handler that is its own ITimeClockUtil: the property returns this same instance, and
 * the parameterless constructor hands a null context to the base.
 */
using Weltador.Elredor.AccessProvider.Activity;

namespace Weltador.Application.TimeClockFeature
{
    internal class ServerInterface : ElredorActivityHandlerBase, ITimeClockUtil
    {
        public ServerInterface() :base(null)
        {
            
        }
        public ServerInterface(ElredorActivityContext ctx)
     : base(ctx)
        {
        }

        public ITimeClockUtil TimeClockUtil
        {
            get
            {
                return this;
            }
        }
    }
}
