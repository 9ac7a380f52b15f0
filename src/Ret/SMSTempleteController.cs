/*
 * Lists, creates, edits and deletes SMS templates, keeping titles unique by calling
 * DataLib.IsDuplicate on the Title column. New templates get the highest existing ID plus one.
 * Edits and deletes act on the row that matches the posted or routed ID, through the shared
 * context db, which Dispose releases.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Ret
{
    [FilterConfig.CheckLoginStatus]
    public class SMSTempleteController : Controller
    {
        //
        // GET: /SMSTemplete/
        public dbContext db = new dbContext();

        public ActionResult Index()
        {
            ViewData["PageTitle"] = "SMS Templete List";
            List<SMSTempleteModel> s = db.SMSTempleteModels.ToList();
            return View(s);
        }

        public ActionResult Create()
        {
            ViewData["PageTitle"] = "SMS Templete Manager";

            return View();
        }

        [HttpPost]
        public ActionResult Create(SMSTempleteModel sms)
        {
            // The duplicate check runs first: a clash returns the form with an error on Title
            // before any ID is assigned.
            if (DataLib.IsDuplicate("SMSTempleteModels", "Title", sms.Title))
            {

                ModelState.AddModelError("Title", "Duplicate Record Found");

                return View();
            }
            // An empty table maps to 0, so the first template gets ID 1; with IDs up to 4, the new
            // one is 5.
            int id = db.SMSTempleteModels.DefaultIfEmpty().Max(r => r == null ? 0 : r.SMSTempleteID);
            sms.SMSTempleteID = id + 1;

            // The ID is set before validation, and an invalid model returns the form without
            // saving.
            if (ModelState.IsValid)
            {

                db.SMSTempleteModels.Add(sms);

                db.SaveChanges();



                return RedirectToAction("Index");
            }
            return View();
           

        }

        public ActionResult Edit(int id)
        {
            ViewData["PageTitle"] = "SMS Templete Manager";
            // FirstOrDefault gives null for an unknown ID, and the view then receives no template.
            SMSTempleteModel s = db.SMSTempleteModels.Where(x => x.SMSTempleteID == id).FirstOrDefault();
            return View(s);

        }
        [HttpPost]
        public ActionResult Edit(SMSTempleteModel sms)
        {

            // Reads the stored title for this template's ID to tell whether the edit changes it.
            string title = DataLib.GetCellItems("Select Title from SMSTempleteModels Where  SMSTempleteID=" + sms.SMSTempleteID.ToString());
            // An unchanged title skips the duplicate check, because the template's own row already
            // holds that title. A changed title must not match any stored title.
            if (title == sms.Title)
            {
                if (ModelState.IsValid)
                {
                    // Marking the posted model as Modified overwrites every column of the row with
                    // this ID.
                    db.Entry(sms).State = EntityState.Modified;
                    db.SaveChanges();



                    return RedirectToAction("Index");
                }
                return View();

            }
            if (DataLib.IsDuplicate("SMSTempleteModels", "Title", sms.Title))
            {

                ModelState.AddModelError("Title", "Duplicate Record Found");

                return View();
            }

            if (ModelState.IsValid)
            {
                db.Entry(sms).State = EntityState.Modified;
                db.SaveChanges();



                return RedirectToAction("Index");
            }
            return View();

        }

        public ActionResult Delete(int id)
        {
            ViewData["PageTitle"] = "SMS Templete Manager";
            SMSTempleteModel u = db.SMSTempleteModels.Where(x => x.SMSTempleteID == id).FirstOrDefault();
            return View(u);
        }
        [HttpPost]
        public ActionResult Delete(int id, FormCollection collection)
        {
            try
            {
                // Deletes each template with this ID, and removes nothing when none matches. Any
                // exception from the delete or the save returns the delete view without a model.
                db.SMSTempleteModels.RemoveRange(db.SMSTempleteModels.Where(x => x.SMSTempleteID == id));
                db.SaveChanges();


                return RedirectToAction("Index");
            }
            catch
            {
                return View();
            }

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
