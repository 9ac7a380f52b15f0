/*
 * Sends SMS messages to one customer or to many, logs each send as a transaction record, and
 * manages the single SMS setup row, the send history and template lookups. Both send paths call
 * TextLib.SendSMS with "English" and save a record. The record's part count comes from
 * MessageCount, and its new ID is the table's highest ID plus one. The controller keeps one
 * context in db, which is disposed with the controller. SMSSingle, GetMessage,
 * CustomerAutoComplete and GetTempleteList open and dispose their own.
 */
using System;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Collections.Generic;

namespace Ret
{
    [FilterConfig.CheckLoginStatus]
    public class SMSController : Controller
    {
        /// <summary>
        /// Shared context for the actions that don't open their own; it is released in Dispose.
        /// </summary>
        public dbContext db = new dbContext();

        public ActionResult History()
        {
            ViewData["PageTitle"] = "SMS History";
            // Loads the whole transaction table, unfiltered and unpaged, as the page's model.
            List<SMSTransModel> s = db.SMSTransModels.ToList();
            return View(s);
        }

        
        public ActionResult SMSSingle()
        {
            ViewData["PageTitle"] = "Send SMS";


            return View();

        }
        [HttpPost]
        public ActionResult SMSSingle(SendSMS s)
        {
             string result;
            // An empty message is neither logged nor sent.
            if (string.IsNullOrEmpty(s.Message))
            {
                return View();
            }
           
            // A separate context, disposed at the end of the block, handles both the customer
            // lookup and the record insert.
            using (dbContext _db = new dbContext())
            {
                SMSTransModel smst = new SMSTransModel();
                // DefaultIfEmpty yields one null row on an empty table, which the lambda maps to
                // 0, so the first record gets ID 1. With IDs 1, 2 and 7 stored, the new one is 8.
                int id = _db.SMSTransModels.DefaultIfEmpty().Max(r => r == null ? 0 : r.SMSTransID);
                smst.SMSTransID = id + 1;
                smst.SMSDate = System.DateTime.Now;
                // Stores the number of message parts by length, so a 200-character message is
                // stored as 2.
                smst.SMSCount = MessageCount(s.Message.Length);
                smst.SMSMessage = s.Message;
                smst.Mobile = s.Mobile;
                try
                {
                    // When no customer has this mobile, FirstOrDefault returns null and reading
                    // CustomerID throws. The catch then creates the customer. When several
                    // customers share the mobile, the first is taken.
                    smst.CustomerID = _db.CustomerModels.Where(x => x.Mobile == s.Mobile).Select(y => new { y.CustomerID }).FirstOrDefault().CustomerID;
                }
                catch
                {
                    // Creates a placeholder customer for the unknown mobile, named "Unknown" with
                    // profession 1. It gets the next customer ID by the same max-plus-one rule.
                    CustomerModel cc = new CustomerModel();
                    int cid = _db.CustomerModels.DefaultIfEmpty().Max(r => r == null ? 0 : r.CustomerID);
                    cc.CustomerID = cid + 1;

                    smst.CustomerID = cc.CustomerID;
                    cc.Mobile = smst.Mobile;
                    cc.CustomerName = "Unknown";
                    cc.ProfessionID = 1;
                    _db.CustomerModels.Add(cc);
                    // The customer is saved on its own, before the record is added and saved.
                    _db.SaveChanges();
                }
                _db.SMSTransModels.Add(smst);
                _db.SaveChanges();

            } 
                // Sending comes after the using block, so it happens only once both saves have
                // succeeded, and a throwing save skips it. Nothing from SendSMS is checked, so the
                // success text below is set either way.
                TextLib.SendSMS(s.Mobile, s.Message, "English");
                result = "SMS Send Successfully!";
                // Wraps the result text in a script call string for the view to run.
                ViewBag.SweetMessage = string.Format("ShowMessage('{0}');", result);
           


            return View();

        }

        public ActionResult SMSMultiple()
        {
            ViewData["PageTitle"] = "Send SMS";

            return View();
        }
        [HttpPost]
        public ActionResult SMSMultiple(SendSMS s,FormCollection form)
        {
            // CustomerIDs is a comma-separated list of IDs. Each entry must parse as an integer,
            // or Convert.ToInt32 throws partway through the loop. No IDs, or an empty message,
            // sends nothing.
            if (string.IsNullOrEmpty(s.Message))
            {
                return View();
            }
            string CustomerIDs = form["CustomerIDs"];
            // RemoveEmptyEntries drops blank entries, so "3,,5," gives two IDs and the result
            // reads "2 SMS Send Successfully!".
            string[] IDs = CustomerIDs.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < IDs.Length; i++)
            {
                // The query selects the Mobile column for this customer ID. Its result is used
                // both as the send target and as the logged mobile.
                string mobile = DataLib.GetCellItems("Select Mobile From CustomerModels Where CustomerID =" + Convert.ToInt32(IDs[i]));
                // Each SMS goes out before its record is written. A save that throws therefore
                // stops the loop after that message has already been sent.
                TextLib.SendSMS(mobile,s.Message,"English");
           
                SMSTransModel smst = new SMSTransModel();
                int id = db.SMSTransModels.DefaultIfEmpty().Max(r => r == null ? 0 : r.SMSTransID);
                smst.SMSTransID = id + 1;
                smst.SMSDate = System.DateTime.Now;
                smst.SMSCount = MessageCount(s.Message.Length);
                smst.SMSMessage = s.Message;
                smst.Mobile =  mobile;
                smst.CustomerID =Convert.ToInt32(IDs[i]);
        
                db.SMSTransModels.Add(smst);
                // Saving inside the loop lets the next iteration's Max see this row, which keeps
                // IDs distinct across the batch.
                db.SaveChanges();
            }
            string result;

          result= IDs.Length.ToString() + " SMS Send Successfully!";
          ViewBag.SweetMessage = string.Format("ShowMessage('{0}');", result);

         
            return View();

        }

        public ActionResult SMSSetup()
        {
            int ct = db.SMSSetupModels.Count();
            // With no setup row yet, a blank row with ID 1 is seeded and the page opens without a
            // model. On later visits the row with ID 1 is loaded for editing.
            if (ct == 0)
            {
                SMSSetupModel s = new SMSSetupModel();
                s.SmsSetupID = 1;
                s.SMSProviderName = "";
                s.Sender = "";
                s.RequestID = "";
                s.RouteID = "";
                s.UserName = "";
                s.Password = "";
                s.SMSType = "";

                db.SMSSetupModels.Add(s);
                db.SaveChanges();

                ViewData["PageTitle"] = "SMS Setup Manager";
                return View();
            }
            else
            {
                ViewData["PageTitle"] = "SMS Setup Manager";
                SMSSetupModel s = db.SMSSetupModels.Where(x => x.SmsSetupID == 1).FirstOrDefault();

                return View(s);
            }



        }
        [HttpPost]
        public ActionResult SMSSetup(SMSSetupModel s)
        {
            // Attaching the posted model as Modified writes every column of the row with its key,
            // so each field is saved exactly as posted.
            db.Entry(s).State = EntityState.Modified;
            db.SaveChanges();
            ViewData["PageTitle"] = "SMS Setup";


            return View();

        }

        [HttpPost]
        public ActionResult DeleteHistory(int id)
        {

            // RemoveRange over the filter removes nothing and raises no error when no record has
            // this ID.
            db.SMSTransModels.RemoveRange(db.SMSTransModels.Where(x => x.SMSTransID == id));
            db.SaveChanges();


            ViewData["PageTitle"] = "SMS History";
            List<SMSTransModel> s = db.SMSTransModels.ToList();
            // Returns the refreshed history list as the model for this action's own view.
            return View(s);
        }

        [HttpPost]
        public ActionResult GetMessage(string TempleteID)
        {
            dbContext d = new dbContext();
            // Convert.ToInt32 turns a null ID into 0 and throws on non-numeric text.
            int templeteid = Convert.ToInt32(TempleteID);
            // SingleOrDefault throws if more than one template has this ID.
            SMSTempleteModel s = d.SMSTempleteModels.Where(x => x.SMSTempleteID == templeteid).SingleOrDefault();
            d.Dispose();
            // A template ID with no match leaves s null, and gives an empty text.
            return Json(s == null ? "" : s.Message, JsonRequestBehavior.AllowGet);
        }

        public JsonResult CustomerAutoComplete(string Prefix)
        {
            dbContext _db = new dbContext();

            // Matches customers whose name begins with the given prefix and returns only their
            // mobile and name.
            var csinfo = _db.CustomerModels.Where(x => x.CustomerName.StartsWith(Prefix)).Select(x => new { x.Mobile, x.CustomerName }).ToList();
            _db.Dispose();
            return Json(csinfo, JsonRequestBehavior.AllowGet);
        }

     
        /// <summary>
        /// Static, so it opens its own context instead of using db.
        /// </summary>
        public static List<SelectListItem> GetTempleteList()
        {
            var tplist = new List<SelectListItem>();
            dbContext d = new dbContext();
            List<SMSTempleteModel> tlst = d.SMSTempleteModels.ToList();
            // An entry "Select" with an empty value comes first, followed by one entry per
            // template whose value is the template ID.
            tplist.Add(new SelectListItem { Text = "Select", Value = "" });

            foreach (var tm in tlst)
            {
                tplist.Add(new SelectListItem
                {
                    Text = tm.Title,
                    Value = tm.SMSTempleteID.ToString()
                });

            }
            d.Dispose();
            return tplist;
        }



        /// <summary>
        /// Maps a message length to 160-character parts: 1 to 160 gives 1, 161 to 320 gives 2, and
        /// so on up to 640, which gives 4. Because temp starts at 1, lengths of 0 or below, or
        /// above 640, also return 1.
        /// </summary>
        public int MessageCount(int Len)
        {
            int temp=1;
            if (Len > 0 && Len <= 160)
            {
                temp = 1;
            }
            else if (Len > 160 && Len <= 320)
            {
                temp = 2;
            }
            else if (Len > 320 && Len <= 480)
            {
                temp = 3;
            }
            else if (Len > 480 && Len <= 640)
            {
                temp = 4;
            }

            return temp;
        }

        /// <summary>
        /// Releases the shared context together with the controller.
        /// </summary>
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
