// Stand-in for DotNetNuke (the host program): a skin's request that the host put jQuery and jQuery UI
// on the page. It records the request for the current page, nothing more.
using System.Web;

namespace DotNetNuke.Framework
{
    public class jQuery
    {
        public static void RequestRegistration()
        {
            HttpContext.Current.Items["jQueryRequested"] = true;
        }

        public static void RequestUIRegistration()
        {
            HttpContext.Current.Items["jQueryUIRequested"] = true;
        }
    }
}
