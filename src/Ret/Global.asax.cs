/*
 * Registers routes at startup: requests for .axd handlers bypass MVC, and all others map to
 * controller/action/id, defaulting to the Dashboard's Index.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace Ret
{
    public class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            RouteTable.Routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
            RouteTable.Routes.MapRoute("Default", "{controller}/{action}/{id}", new { controller = "Dashboard", action = "Index", id = UrlParameter.Optional });
        }
    }
}
