/*
 * Sets the app up once at startup: Web API settings first, then global MVC filters, then a single
 * MVC route.
 */
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Routing;

namespace MvcApplication2
{
    public class MvcApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            WebApiConfig.Register(GlobalConfiguration.Configuration);
            FilterConfig.RegisterGlobalFilters(GlobalFilters.Filters);
            // With no defaults given, a URL must supply both the controller and action segments.
            RouteTable.Routes.MapRoute("Default", "{controller}/{action}");
        }
    }
}
