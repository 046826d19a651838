/*
 * At startup, turns on attribute routing, which DocumentController's Route attribute needs in
 * order to be reachable.
 */
using System.Web;
using System.Web.Http;

namespace QuataVel
{
    public class WebApiApplication : HttpApplication
    {
        protected void Application_Start()
        {
            GlobalConfiguration.Configure(config => config.MapHttpAttributeRoutes());
        }
    }
}
