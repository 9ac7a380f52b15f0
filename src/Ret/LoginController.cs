/*
 * Signs users in. The GET shows the form; the POST looks for an active user whose name and
 * password both match and, on success, puts the user and company ids in session and goes to the
 * dashboard.
 */
using System.Linq;
using System.Web.Mvc;

namespace Ret
{
    public class LoginController : Controller
    {
        public dbContext db = new dbContext();

        public ActionResult Index()
        {
            ViewData["PageTitle"] = "Sign In";
            return View();
        }

        [HttpPost]
        public ActionResult Index(string UserName, string Password)
        {
            UserModel user = db.UserModels.Where(x => x.UserName == UserName && x.Password == Password && x.AccountStatus == "Active").FirstOrDefault();
            if (user == null)
            {
                ViewData["PageTitle"] = "Sign In";
                ViewBag.Message = "Wrong user name or password";
                return View();
            }
            // CheckLoginStatus lets a request through only while UserID is in session, so setting
            // it here is what opens the other screens.
            Session["UserID"] = user.UserID;
            Session["CompanyID"] = user.CompanyID;
            return RedirectToAction("Index", "Dashboard");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                db.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
