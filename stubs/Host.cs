// Stand-in for IIS and ASP.NET: starts Global as ASP.NET does, then serves each ServiceRoute with
// a self-hosted WebServiceHost, as WebServiceHostFactory would.
using System;
using System.Linq;
using System.Reflection;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using System.Threading;
using System.Web.Routing;

namespace ChinookDataPortal
{
    public static class Host
    {
        public static void Main(string[] args)
        {
            Uri baseAddress = new Uri(args.Length > 0 ? args[0] : "http://127.0.0.1:8080/");
            typeof(Global).GetMethod("Application_Start", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(new Global(), new object[] { null, EventArgs.Empty });
            foreach (ServiceRoute route in RouteTable.Routes.OfType<ServiceRoute>())
            {
                WebServiceHost host = new WebServiceHost(route.ServiceType, new Uri(baseAddress, route.Url));
                host.Open();
                Console.WriteLine("Listening on " + host.BaseAddresses[0]);
            }
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
