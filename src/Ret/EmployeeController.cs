/*
 * Serves the employee master pages, which list, create, edit and delete employee records through
 * the Entity Framework context in db, with extra single-value reads and duplicate checks done
 * through DataLib. Creating an employee also creates a matching user account with a random
 * password. That password reaches the Index page through TempData after the redirect. The
 * signed-in company is read from Session["CompanyID"] and stamped on new and edited rows, and the
 * edit and delete posts use it to limit changes to that company's rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Data;
using System.Data.Entity;
using Select.HtmlToPdf;

namespace Ret
{
    [FilterConfig.CheckLoginStatus]
    public class EmployeeController : Controller
    {
        /// <summary>
        /// One context per controller instance, shared by every action and released in Dispose.
        /// </summary>
        public dbContext db = new dbContext();

        public ActionResult Index()
        {
            ViewBag.Level = "Home / Masters / Employee List";
            ViewBag.PageName = "Employee List";
            ViewBag.Action = "Index";
            ViewBag.Controller = "Employee";
            ViewData["PageTitle"] = "Employee Manager";
            // Create sets this TempData entry before redirecting here, so the message is shown
            // once on the next list view.
            ViewBag.SweetMessage = TempData["SweetMessage"];

            List<EmployeeModel> list = db.EmployeeModels.ToList();

            return View(list);
        }

        public ActionResult Create()
        {

            ViewBag.Level = "Home / Masters / Employee Create";
            ViewBag.PageName = "Employee Create";
            ViewBag.Action = "Index";
            ViewBag.Controller = "Employee";
            ViewData["PageTitle"] = "Employee Manager";

            return View();
        }

        [HttpPost]
        public ActionResult Create(EmployeeModel e)
        {
            if(ModelState.IsValid)
            {
                // The mobile number is checked against every stored employee, because it becomes
                // the new account's user name.
                if (DataLib.IsDuplicate("EmployeeModels", "Mobile", e.Mobile) == true)
                {
                    ModelState.AddModelError("Mobile", "Duplicate Record Found");
                    return View();
                }

                // DefaultIfEmpty with the null check yields 0 on an empty table, so the first ID
                // is 1. If the highest ID is 7, the new one is 8.
                int Max = db.EmployeeModels.DefaultIfEmpty().Max(r => r == null ? 0 : r.EmployeeID);
                e.EmployeeID = Max + 1;
                e.CompanyID = Convert.ToInt32(Session["CompanyID"]);

                // The upload is stored under a name built from the new ID, so with ID 8 it is
                // "Employee8".
                e.Picture = TextLib.UploadFilewithHTMLControl("FileUpload", "Employee" + e.EmployeeID.ToString());

                db.EmployeeModels.Add(e);

                // User IDs are numbered on their own, separately from employee IDs.
                int MaxUserID = db.UserModels.DefaultIfEmpty().Max(r => r == null ? 0 : r.UserID);
                MaxUserID = MaxUserID + 1;

                // Each account gets its own random password, shown once to the one who creates it.
                byte[] key = new byte[6];
                using (var random = new System.Security.Cryptography.RNGCryptoServiceProvider()) random.GetBytes(key);
                // The six random bytes format as twelve hex characters once BitConverter's dashes
                // are removed.
                string password = BitConverter.ToString(key).Replace("-", "");

                // The mobile number is the sign-in name, and every right flag starts as false.
                UserModel s = new UserModel()
                {
                    UserID = MaxUserID,
                    UserName = e.Mobile,
                    Password = password,
                    DisplayName = e.EmployeeName,
                    Email = e.Email,
                    Mobile = e.Mobile,
                    UserType = "Client",
                    WrightRights = false,
                    ReadRights = false,
                    SettingRights = false,
                    UserCreateRights = false,
                    AccountStatus = "Active",
                    CompanyID = Convert.ToInt32(Session["CompanyID"]),


                };

                db.UserModels.Add(s);

                // A single SaveChanges writes the employee and the user account together.
                db.SaveChanges();

                // The password is placed inside a script call that the Index view renders.
                TempData["SweetMessage"] = string.Format("ShowMessage('{0}');", "Sign-in password of the new employee: " + password);
                return RedirectToAction("Index");
            }

            return View();
        }
        
        // GET: Employee/Edit/5
        public ActionResult Edit(int id)
        {
            ViewBag.Level = "Home / Masters / Employee Update";
            ViewBag.PageName = "Employee Update";
            ViewBag.Action = "Index";
            ViewBag.Controller = "Employee";
            ViewData["PageTitle"] = "Employee Manager";


            EmployeeModel e = db.EmployeeModels.Where(x => x.EmployeeID == id).FirstOrDefault();
            // An unknown ID gives a 404 rather than an empty form.
            if (e == null)
            {
                return HttpNotFound();
            }
            // The stored picture is also passed in ViewData for the edit view.
            ViewData["Picture"] = e.Picture;
            return View(e);
        }

        // POST: Employee/Edit/5
        [HttpPost]

        public ActionResult Edit(EmployeeModel e)
        {
            // Only an employee of the signed-in company may be changed.
            if (DataLib.GetCellItems("Select CompanyID from EmployeeModels Where EmployeeID=@p0", e.EmployeeID) != Convert.ToString(Session["CompanyID"]))
            {
                // Any other company's employee, or one with no stored row, is treated as not
                // found.
                return HttpNotFound();
            }

            string SavedName = DataLib.GetCellItems("Select EmployeeName from EmployeeModels Where EmployeeID=" + e.EmployeeID.ToString());

            // The name is only checked for duplicates when it changed, so resaving the same name
            // does not match its own row.
            if (SavedName != e.EmployeeName)
            {
                if (DataLib.IsDuplicate("EmployeeModels", "EmployeeName", e.EmployeeName) == true)
                {
                    ModelState.AddModelError("EmployeeName", "Duplicate Record Found");
                    return View();
                }

                // A result of "No" means no file came with the post, so the stored picture is
                // kept.
                if (TextLib.UploadFilewithHTMLControl("FileUpload", "Employee" + e.EmployeeID.ToString()) != "No")
                {
                    e.Picture = TextLib.UploadFilewithHTMLControl("FileUpload", "Employee" + e.EmployeeID.ToString());
                }
                else
                {
                    e.Picture = DataLib.GetCellItems("Select Picture from EmployeeModels Where EmployeeID=" + e.EmployeeID.ToString());
                }

                if (ModelState.IsValid)
                {
                    e.CompanyID = Convert.ToInt32(Session["CompanyID"]);

                    // Marking the posted entity as Modified writes every column from the form.
                    // That is why Picture and CompanyID are filled in first.
                    db.Entry(e).State = EntityState.Modified;
                    db.SaveChanges();
                    return RedirectToAction("Index");
                }

                return View();
            }

            // For an unchanged name, the picture and save steps are the same as in the branch
            // above.
            if (TextLib.UploadFilewithHTMLControl("FileUpload", "Employee" + e.EmployeeID.ToString()) != "No")
            {
                e.Picture = TextLib.UploadFilewithHTMLControl("FileUpload", "Employee" + e.EmployeeID.ToString());
            }
            else
            {
                e.Picture = DataLib.GetCellItems("Select Picture from EmployeeModels Where EmployeeID=" + e.EmployeeID.ToString());
            }

            if (ModelState.IsValid)
            {
                e.CompanyID = Convert.ToInt32(Session["CompanyID"]);

                db.Entry(e).State = EntityState.Modified;
                db.SaveChanges();
                return RedirectToAction("Index");
            }

            return View();
        }

        // GET: Employee/Delete/5
        public ActionResult Delete(int id)
        {
            ViewBag.Level = "Home / Masters / Employee Delete";
            ViewBag.PageName = "Employee Delete";
            ViewBag.Action = "Index";
            ViewBag.Controller = "Employee";
            ViewData["PageTitle"] = "Employee Manager";

            // An unknown ID passes a null model to the view.
            EmployeeModel e = db.EmployeeModels.Where(x => x.EmployeeID == id).FirstOrDefault();
            return View(e);
        }

        // POST: Employee/Delete/5
        [HttpPost]
        public ActionResult Delete(int id, FormCollection collection)
        {
            try
            {
                int CompanyID = Convert.ToInt32(Session["CompanyID"]);
                // Rows are matched on both ID and company. When nothing matches, nothing is
                // removed and the redirect still happens.
                db.EmployeeModels.RemoveRange(db.EmployeeModels.Where(x => x.EmployeeID == id && x.CompanyID == CompanyID));
                db.SaveChanges();
                return RedirectToAction("Index");
            }
            catch
            {
                // Any failure while deleting shows the delete view again with no model.
                return View();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The context is disposed only on an explicit dispose, not when called from a
            // finalizer.
            if (disposing)
            {
                db.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
