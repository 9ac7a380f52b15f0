using System.Web.Mvc;

namespace Ret
{
    public class FilterConfig
    {
        /// <summary>
        /// Sends a visitor who has not signed in to the sign-in screen.
        /// </summary>
        public class CheckLoginStatus : ActionFilterAttribute
        {
            public override void OnActionExecuting(ActionExecutingContext filterContext)
            {
                if (filterContext.HttpContext.Session["UserID"] == null)
                {
                    filterContext.Result = new RedirectResult("~/Login/Index");
                }
            }
        }
    }
}
