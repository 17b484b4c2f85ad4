// Stand-in for System.ServiceModel.Activation.ServiceRoute, which Mono lacks: a route that keeps
// its prefix as its Url and the service type that Host opens there.
using System.Web.Routing;

namespace System.ServiceModel.Activation
{
    public class ServiceRoute : Route
    {
        public ServiceRoute(string routePrefix, ServiceHostFactoryBase serviceHostFactory, Type serviceType) : base(routePrefix, null)
        {
            this.ServiceType = serviceType;
        }

        public Type ServiceType { get; private set; }
    }
}
