/*
 * On application start, registers a route so requests under the "Entities" path reach the Entities
 * service through WebServiceHostFactory, which hosts it for its WebGet URI templates.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.Routing;
using System.ServiceModel.Activation;
namespace ChinookDataPortal
{
    public class Global : System.Web.HttpApplication
    {

        void Application_Start(object sender, EventArgs e)
        {
            // Create a routing table for our services
            RegisterRoutes();
        }

        void RegisterRoutes()
        {
            RouteTable.Routes.Add(new ServiceRoute("Entities", new WebServiceHostFactory(),
                typeof(Entities)));
        }
    }
}
