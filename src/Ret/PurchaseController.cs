/*
 * Handles purchase invoices for the list grid, create, edit, delete, print and vendor payment
 * screens, storing purchase headers, line items and vendors through Entity Framework and raw SQL
 * helpers. While a purchase is entered or edited, its line items live in a DataTable kept in the
 * session under "PTrans". The GET Create, Edit and Delete actions build it empty, and
 * AddTransData, RemoveTransData and LoadTransData change it and return the lines with running
 * totals. The POST Create and Edit actions sum it into the header totals and write it out as
 * PurchaseTransModels rows. New IDs and serial numbers are the current maximum plus one, and
 * Payment keeps the vendor ID in the session between its GET and POST.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Linq.Dynamic.Core;
using System.Reflection;
using System.Web.Configuration;

namespace Ret
{
    public class PurchaseController : Controller
    {
        /// <summary>
        /// Shared context for every action except GetIndex, which opens its own; it is released in
        /// Dispose at the end of the request.
        /// </summary>
        public dbContext db = new dbContext();
        /// <summary>
        /// Only a holder while the line table is built; MVC makes a new controller per request, so
        /// the table lasts between requests only through the "PTrans" session entry, not through
        /// this field.
        /// </summary>
        public DataTable PTrans;

        // GET: Purchase
        public ActionResult Index()
        {
            ViewData["PageTitle"] = "Purchase Manager";
            return View();
        }

        /// <summary>
        /// Answers the list grid's server-side request: it reads paging, sort and search fields
        /// from the posted form, runs one query, and echoes draw back so the client can match the
        /// reply to its request.
        /// </summary>
        [System.Web.Mvc.HttpPost]
        public ActionResult GetIndex()
        {
            // Takes the values that receieve from web
            var draw = Request.Form.GetValues("draw").FirstOrDefault();
            // start and length are row offset and page size as strings; Convert.ToInt32 below
            // throws on text that is not a number.
            var start = Request.Form.GetValues("start").FirstOrDefault();
            var length = Request.Form.GetValues("length").FirstOrDefault();
            // The posted order index selects the column name, e.g. order[0][column]=3 reads
            // columns[3][name].
            var sortColumn = Request.Form.GetValues("columns[" + Request.Form.GetValues("order[0][column]").FirstOrDefault() + "][name]").FirstOrDefault();
            string sortColumnDir = "";
            // Sorting by PurchaseID ignores the posted direction and is always descending, so the
            // newest purchase stays on top.
            if (sortColumn == "PurchaseID")
            {
                sortColumnDir = "desc";
            }
            else
            {
                sortColumnDir = Request.Form.GetValues("order[0][dir]").FirstOrDefault();
            }
            var searchValue = Request.Form.GetValues("search[value]").FirstOrDefault();

            // Pagination Length
            int pageSize = length != null ? Convert.ToInt32(length) : 0;
            // Stating Row of the page
            int skip = start != null ? Convert.ToInt32(start) : 0;
            // Despite its name, this ends up holding the count after searching, and it is sent as
            // both recordsFiltered and recordsTotal.
            int recordsTotal = 0;

            // A separate context in a using block, disposed as soon as the JSON result is built.
            using (var dbase = new dbContext())
            {
                // Inner join, so a purchase whose VenderID has no vendor row never appears in the
                // grid.
                var List1 =
                        dbase.PurchaseModels
                        .Join(dbase.VenderModels, t1 => t1.VenderID, t2 => t2.VenderID,
                        (t1, t2) => new { PurchaseID = t1.PurchaseID, SerialNo = t1.SerialNo, PurchaseDate = t1.PurchaseDate, VenderName = t2.VenderName, PurchaseValue = t1.PurchaseValue, PurchaseGST = t1.PurchaseGST, PurchaseTotal = t1.PurchaseTotal, VenderID = t2.VenderID });
                // Apply Shorting to the values
                PropertyInfo sortProperty = string.IsNullOrEmpty(sortColumn)
                    ? null
                    : List1.ElementType.GetProperty(sortColumn, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                // Only names of the projected properties are accepted, matched without regard to
                // case; any other or empty name falls to the default order below.
                if (sortProperty != null)
                {
                    string direction = string.Equals(sortColumnDir, "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc";
                    // The property's own Name is used, not the posted text, so the casing is
                    // correct for Dynamic LINQ, e.g. "vendername" becomes "VenderName asc"; any
                    // direction other than "desc" is taken as ascending.
                    List1 = List1.OrderBy(sortProperty.Name + " " + direction);
                }
                else
                {
                    // Paging needs an order: the newest purchase first.
                    List1 = List1.OrderByDescending(x => x.PurchaseID);
                }

                // The search text is matched as a substring of each field's string form, including
                // numbers and the date, so "18" finds any serial, amount or date containing those
                // digits.
                if (!string.IsNullOrEmpty(searchValue))
                {
                    List1 = List1.Where(m =>
                    m.SerialNo.ToString().Contains(searchValue) ||
                    m.PurchaseDate.ToString().Contains(searchValue) ||
                    m.VenderName.Contains(searchValue) ||
                    m.PurchaseValue.ToString().Contains(searchValue) ||
                    m.PurchaseGST.ToString().Contains(searchValue) ||
                    m.PurchaseTotal.ToString().Contains(searchValue));
                }

                // Pagination and Searchng done
                recordsTotal = List1.Count();
                // A missing length gives pageSize 0, and Take(0) returns no rows while the count
                // is still reported.
                var data = List1.Skip(skip).Take(pageSize).ToList();
                return Json(new { draw = draw, recordsFiltered = recordsTotal, recordsTotal = recordsTotal, data = data }, JsonRequestBehavior.AllowGet);
            }
        }

        // GET: Create
        [FilterConfig.CheckLoginStatus]
        public ActionResult Create()
        {
            // The ten columns match the indexes listed in AddTransData; Unit holds the UnitID as
            // text, and POST Create parses it back to an int.
            PTrans = new DataTable();
            PTrans.Columns.AddRange(new DataColumn[]
            {
                    new DataColumn("SerNo", typeof(int)),
                    new DataColumn("ItemID", typeof(int)),
                    new DataColumn("ItemName", typeof(string)),
                    new DataColumn("Quantity", typeof(double)),
                    new DataColumn("Unit", typeof(string)),
                    new DataColumn("Rate", typeof(double)),
                    new DataColumn("Amount", typeof(double)),
                    new DataColumn("GSTSlab", typeof(double)),
                    new DataColumn("GSTAmount", typeof(double)),
                    new DataColumn("ItemType", typeof(string))
            });
            // Session.Add replaces any table left from an earlier purchase, so each new entry
            // starts empty.
            Session.Add("PTrans", PTrans);
            ViewData["PageTitle"] = "Purchase Manager";
            return View();
        }

        // POST: Create
        [System.Web.Mvc.HttpPost]
        [FilterConfig.CheckLoginStatus]
        public ActionResult Create(PurchaseModel p, FormCollection form)
        {
            // SerialNo and VenderID are worked out here rather than posted, so their validation
            // errors are dropped before the check.
            ModelState.Remove("SerialNo");
            ModelState.Remove("VenderID");
            if (ModelState.IsValid)
            {
                //Data to store in Purchase Trans
                DataTable dt = Session["PTrans"] as DataTable;
                // Get the Maximum ID from the Database and Increment it by 1
                int mPurID = db.PurchaseModels.DefaultIfEmpty().Max(r => r == null ? 0 : r.PurchaseID);
                p.PurchaseID = mPurID + 1;
                // Creating Serial Number
                int mSerialNo = db.PurchaseModels.Where(x => x.CompanyID == p.CompanyID).DefaultIfEmpty().Max(x => x == null ? 0 : x.SerialNo);
                p.SerialNo = mSerialNo + 1;
                int id = p.PurchaseID;
                // Convert.ToInt32 turns a missing or null field into 0, which is the signal to
                // create a new vendor from the form.
                p.VenderID = Convert.ToInt32(form["VenderHiddenID"]);
                if (p.VenderID == 0)
                {
                    // The vendor is saved before the purchase so that the purchase can point at
                    // its new ID.
                    VenderModel v = new VenderModel();
                    int mID = db.VenderModels.DefaultIfEmpty().Max(r => r == null ? 0 : r.VenderID);
                    v.VenderID = mID + 1;
                    p.VenderID = v.VenderID;
                    v.VenderName = form["VenderName"].ToString();
                    v.Address = form["Address"].ToString();
                    v.State = form["State"].ToString();
                    v.City = form["City"].ToString();
                    v.Mobile = form["Mobile"].ToString();
                    v.Whatsup = form["WhatsApp"].ToString();
                    v.Email = form["Email"].ToString();
                    v.GSTNo = form["GSTNo"].ToString();
                    v.CompanyID = Convert.ToInt32(Session["CompanyID"]);
                    db.VenderModels.Add(v);
                    db.SaveChanges();
                }
                // Totals come from the session line table, which the GET Create must have put
                // there; e.g. amounts 100 and 250 with GST 18 and 45 give value 350, GST 63 and
                // total 413.
                p.PurchaseValue = DataLib.DataTableColumnSumDouble(dt, "Amount");
                p.PurchaseGST = DataLib.DataTableColumnSumDouble(dt, "GSTAmount");
                p.PurchaseTotal = p.PurchaseValue + p.PurchaseGST;

                db.PurchaseModels.Add(p);
                db.SaveChanges();
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        PurchaseTransModel pt = new PurchaseTransModel();
                        // The maximum is read again for every row, and SaveChanges runs inside the
                        // loop, so each row sees the previous one and IDs go up by one, e.g. max
                        // 40 and three rows give 41, 42, 43.
                        int mTransID = db.PurchaseTransModels.DefaultIfEmpty().Max(r => r == null ? 0 : r.PurchaseTransID);
                        pt.PurchaseTransID = mTransID + 1;
                        // id was copied from PurchaseID before the vendor branch, so lines link to
                        // the header saved above.
                        pt.PurchaseID = id;
                        pt.ProductSerNo = Convert.ToInt32(dr["SerNo"].ToString());
                        pt.ProductID = Convert.ToInt32(dr["ItemID"].ToString());
                        pt.Quantity = Convert.ToDouble(dr["Quantity"].ToString());
                        pt.UnitID = Convert.ToInt32(dr["Unit"].ToString());
                        pt.Rate = Convert.ToDouble(dr["Rate"].ToString());
                        pt.Amount = Convert.ToDouble(dr["Amount"].ToString());
                        pt.GSTSlab = Convert.ToDouble(dr["GSTSlab"].ToString());
                        pt.GSTAmount = Convert.ToDouble(dr["GSTAmount"].ToString());
                        pt.ItemType = dr["ItemType"].ToString();
                        // Lines take CompanyID from the session, while the header keeps the posted
                        // CompanyID.
                        pt.CompanyID = Convert.ToInt32(Session["CompanyID"]);
                        db.PurchaseTransModels.Add(pt);
                        db.SaveChanges();
                    }
                }

                return RedirectToAction("Index");
            }
            return View();
        }

        // GET: Edit
        [FilterConfig.CheckLoginStatus]
        public ActionResult Edit(int id)
        {
            // Starts an empty line table; the view's LoadTransData call then fills it from the
            // stored lines of this purchase.
            PTrans = new DataTable();
            PTrans.Columns.AddRange(new DataColumn[]
            {
                    new DataColumn("SerNo", typeof(int)),
                    new DataColumn("ItemID", typeof(int)),
                    new DataColumn("ItemName", typeof(string)),
                    new DataColumn("Quantity", typeof(double)),
                    new DataColumn("Unit", typeof(string)),
                    new DataColumn("Rate", typeof(double)),
                    new DataColumn("Amount", typeof(double)),
                    new DataColumn("GSTSlab", typeof(double)),
                    new DataColumn("GSTAmount", typeof(double)),
                    new DataColumn("ItemType", typeof(string))
            });
            Session.Add("PTrans", PTrans);
            ViewData["PageTitle"] = "Purchase Manager";
            // A missing purchase leaves this null, and the next line then throws.
            var purchase = db.PurchaseModels.Where(x => x.PurchaseID == id).FirstOrDefault();
            ViewData["VenderName"] = DataLib.GetCellItems("Select VenderName from VenderModels Where VenderID =" + purchase.VenderID);
            var Prefix = DataLib.GetCellItems("Select InvoicePrefix From CompanyModels Where CompanyID=" + purchase.CompanyID);
            // Display number built from the company's invoice prefix and this purchase's serial,
            // e.g. prefix "A" and serial 12 give "Sup/A/12".
            ViewData["SerNo"] = "Sup/" + Prefix + "/" + purchase.SerialNo;

            // Script text placed in the view, passing the purchase and vendor IDs to the page's
            // LoadTransData function.
            ViewBag.TransData = String.Format("LoadTransData('{0}','{1}');", id, purchase.VenderID);
            return View(purchase);
        }

        // POST: Edit
        [System.Web.Mvc.HttpPost]
        [FilterConfig.CheckLoginStatus]
        public ActionResult Edit(PurchaseModel p, FormCollection form)
        {
            ModelState.Remove("SerialNo");
            if (ModelState.IsValid)
            {
                DataTable dt = Session["PTrans"] as DataTable;
                // Unlike Create, no vendor is added here; the hidden ID is used as posted, and a
                // missing one becomes 0.
                p.VenderID = Convert.ToInt32(form["VenderHiddenID"]);
                p.PurchaseValue = DataLib.DataTableColumnSumDouble(dt, "Amount");
                p.PurchaseGST = DataLib.DataTableColumnSumDouble(dt, "GSTAmount");
                p.PurchaseTotal = p.PurchaseValue + p.PurchaseGST;
                var SavedCompanyID = DataLib.GetCellItems("Select CompanyID From PurchaseModels Where PurchaseID=" + p.PurchaseID);
                // GetCellItems returns text, so the posted CompanyID is compared as a string; if
                // the company is the same, the stored serial is kept.
                if (SavedCompanyID == p.CompanyID.ToString())
                {
                    var sn = DataLib.GetCellItems("Select SerialNo from PurchaseModels Where PurchaseID=" + p.PurchaseID);
                    p.SerialNo = Convert.ToInt32(sn);
                }
                else
                {
                    // Moving the purchase to another company gives it the next serial in that
                    // company, as in Create.
                    int mSerialNo = db.PurchaseModels.Where(x => x.CompanyID == p.CompanyID).DefaultIfEmpty().Max(x => x == null ? 0 : x.SerialNo);
                    p.SerialNo = mSerialNo + 1;
                }
                // Marking the whole entity Modified writes every column from the posted model, so
                // any field left out of the form is saved as its default.
                db.Entry(p).State = EntityState.Modified;
                db.SaveChanges();
                // The header is saved first, then the lines are replaced from the session table.
                UpdatePurchaseTrans(p.PurchaseID, dt);
                return RedirectToAction("Index");
            }
            return View();
        }


        // GET: Delete
        [FilterConfig.CheckLoginStatus]
        public ActionResult Delete(int id)
        {
            // Resets the session table so the confirmation page shows only this purchase's lines
            // once its script loads them.
            PTrans = new DataTable();
            PTrans.Columns.AddRange(new DataColumn[]
            {
                    new DataColumn("SerNo", typeof(int)),
                    new DataColumn("ItemID", typeof(int)),
                    new DataColumn("ItemName", typeof(string)),
                    new DataColumn("Quantity", typeof(double)),
                    new DataColumn("Unit", typeof(string)),
                    new DataColumn("Rate", typeof(double)),
                    new DataColumn("Amount", typeof(double)),
                    new DataColumn("GSTSlab", typeof(double)),
                    new DataColumn("GSTAmount", typeof(double)),
                    new DataColumn("ItemType", typeof(string))
            });
            Session.Add("PTrans", PTrans);
            ViewData["PageTitle"] = "Purchase Manager";
            var purchase = db.PurchaseModels.Where(x => x.PurchaseID == id).FirstOrDefault();
            // Only the purchase ID is passed here, unlike Edit.
            ViewBag.TransData = String.Format("LoadTransData('{0}');", id);
            return View(purchase);
        }

        // POST: Delete
        [System.Web.Mvc.HttpPost]
        [FilterConfig.CheckLoginStatus]
        public ActionResult Delete(int id, FormCollection collection)
        {
            // The header goes first and the lines after, each with its own SaveChanges; an ID with
            // no match removes nothing and still redirects.
            db.PurchaseModels.RemoveRange(db.PurchaseModels.Where(x => x.PurchaseID == id));
            db.SaveChanges();
            db.PurchaseTransModels.RemoveRange(db.PurchaseTransModels.Where(x => x.PurchaseID == id));
            db.SaveChanges();
            return RedirectToAction("Index");
        }

        #region AutoComplete

        /// <summary>
        /// Contains becomes a substring match in SQL, so "oil" finds names with "oil" anywhere; all
        /// matches are returned, with no limit.
        /// </summary>
        public JsonResult ProductAutoComplete(string Prefix)
        {
            var m = (from x in db.ProductModels
                     where x.ProductName.Contains(Prefix)
                     select new { x.ProductID, x.ProductName }).ToList();
            return Json(m, JsonRequestBehavior.AllowGet);
        }

        public JsonResult VenderAutoComplete(string Prefix)
        {
            var m = (from x in db.VenderModels
                     where x.VenderName.Contains(Prefix)
                     select new { x.VenderID, x.VenderName }).ToList();
            return Json(m, JsonRequestBehavior.AllowGet);
        }


        #endregion


        #region Table_Functions

        /// <summary>
        /// Adds one product or service line to the session table and returns every line with
        /// running totals; iType "P" means product, and any other value is read as a service.
        /// </summary>
        public JsonResult AddTransData(string iID, double iQty, double iRate, string iType)
        {
            DataTable dt = Session["PTrans"] as DataTable;
            int itemID;
            // An unparsable ID leaves itemID at 0, and the lookups below then find nothing.
            int.TryParse(iID, out itemID);

            /* Row[0] = SerNo
            Row[1] = ItemID
            Row[2] = ItemName
            Row[3] = Quantity
            Row[4] = Unit
            Row[5] = Rate
            Row[6] = Amount
            Row[7] = GSTSlab
            Row[8] = GSTAmount
            Row[9] = ItemType*/

            if (iType == "P")
            {
                var iUnitID = DataLib.GetCellItems("Select UnitID From ProductModels Where ProductID =" + itemID);
                var iGSTSlabID = DataLib.GetCellItems("Select GSTSlabID From ProductModels Where ProductID = " + itemID);
                var iName = DataLib.GetCellItems("Select ProductName From ProductModels Where ProductID = " + itemID);
                var iRatePer = DataLib.GetCellItems("Select PercentValue From GSTSlabModels Where GSTSlabID = " + iGSTSlabID);
                // Amount is quantity times rate and GST is that amount times the slab percent: qty
                // 5 at rate 20 gives 100, and an 18 percent slab gives 18.
                var iAmount = iQty * iRate;
                var igst = iAmount * Convert.ToDouble(iRatePer) / 100;

                // The new line's SerNo is one above the value GetMaxDataTableColoumn returns for
                // SerNo; the string ID and percent are converted by the DataTable to the column
                // types.
                dt.Rows.Add(TextLib.GetMaxDataTableColoumn(dt, "SerNo") + 1, iID, iName, iQty, iUnitID, iRate, iAmount, iRatePer, igst, iType);
            }
            else
            {
                var iUnitID = DataLib.GetCellItems("Select UnitID From ServiceModels Where ServiceID =" + itemID);
                var iGSTSlabID = DataLib.GetCellItems("Select GSTSlabID From ServiceModels Where ServiceID = " + itemID);
                var iName = DataLib.GetCellItems("Select ServiceName From ServiceModels Where ServiceID = " + itemID);
                var iRatePer = DataLib.GetCellItems("Select PercentValue From GSTSlabModels Where GSTSlabID = " + iGSTSlabID);
                var iAmount = iQty * iRate;
                var igst = iAmount * Convert.ToDouble(iRatePer) / 100;

                dt.Rows.Add(TextLib.GetMaxDataTableColoumn(dt, "SerNo") + 1, iID, iName, iQty, iUnitID, iRate, iAmount, iRatePer, igst, iType);
            }

            // The totals add up row by row, so each row carries the sums up to itself and the last
            // row has the grand totals: rows 100/18 and 200/36 carry 100, 18, 118 and then 300,
            // 54, 354.
            double tAmount = 0;
            double tTax = 0;
            List<PTransaction> List = new List<PTransaction>();

            foreach (DataRow dr1 in dt.Rows)
            {
                tAmount += Convert.ToDouble(dr1["Amount"].ToString());
                var mAmount = TextLib.IndianRuppes(tAmount);

                tTax += Convert.ToDouble(dr1["GSTAmount"].ToString());
                var mTax = TextLib.IndianRuppes(tTax);

                var tTotal = tAmount + tTax;
                var mTotal = TextLib.IndianRuppes(tTotal);

                // The unit name is looked up for display, while the table itself keeps only the
                // UnitID.
                List.Add(new PTransaction(
                    Convert.ToInt32(dr1["SerNo"].ToString()),
                    Convert.ToInt32(dr1["ItemID"].ToString()),
                    dr1["ItemName"].ToString(),
                    Convert.ToDouble(dr1["Quantity"].ToString()),
                    DataLib.GetCellItems("Select UnitName From UnitModels Where UnitID =" + dr1["Unit"].ToString()),
                    TextLib.IndianRuppes(dr1["Rate"].ToString()),
                    TextLib.IndianRuppes(dr1["Amount"].ToString()),
                    Convert.ToDouble(dr1["GSTSlab"].ToString()),
                    TextLib.IndianRuppes(dr1["GSTAmount"].ToString()),
                    mAmount,
                    mTax,
                    mTotal));
            }
            return Json(List, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Removes every line whose SerNo equals iSer and returns the rest with running totals as
        /// in AddTransData; the remaining lines keep their numbers, so removing 2 from 1, 2, 3
        /// leaves 1 and 3.
        /// </summary>
        public JsonResult RemoveTransData(string iSer)
        {
            DataTable dt = Session["PTrans"] as DataTable;

            /* Row[0] = SerNo
             Row[1] = ItemID
             Row[2] = ItemName
             Row[3] = Quantity
             Row[4] = Unit
             Row[5] = Rate
             Row[6] = Amount
             Row[7] = GSTSlab
             Row[8] = GSTAmount
             Row[9] = ItemType*/

            for (int i = dt.Rows.Count - 1; i >= 0; i--)
            {
                // The loop walks backwards because Delete on a row that is still in the Added
                // state takes it out of the collection at once, which would shift later indexes.
                DataRow dr = dt.Rows[i];
                if (dr["SerNo"].ToString().Equals(iSer))
                    dr.Delete();
            }
            // AcceptChanges drops rows marked Deleted; without it the loop below and the later
            // sums would meet rows whose values can no longer be read.
            dt.AcceptChanges();

            double tAmount = 0;
            double tTax = 0;
            List<PTransaction> List = new List<PTransaction>();

            foreach (DataRow dr1 in dt.Rows)
            {
                tAmount += Convert.ToDouble(dr1["Amount"].ToString());
                var mAmount = TextLib.IndianRuppes(tAmount);

                tTax += Convert.ToDouble(dr1["GSTAmount"].ToString());
                var mTax = TextLib.IndianRuppes(tTax);

                var tTotal = tAmount + tTax;
                var mTotal = TextLib.IndianRuppes(tTotal);

                List.Add(new PTransaction(
                    Convert.ToInt32(dr1["SerNo"].ToString()),
                    Convert.ToInt32(dr1["ItemID"].ToString()),
                    dr1["ItemName"].ToString(),
                    Convert.ToDouble(dr1["Quantity"].ToString()),
                    DataLib.GetCellItems("Select UnitName From UnitModels Where UnitID =" + dr1["Unit"].ToString()),
                    TextLib.IndianRuppes(dr1["Rate"].ToString()),
                    TextLib.IndianRuppes(dr1["Amount"].ToString()),
                    Convert.ToDouble(dr1["GSTSlab"].ToString()),
                    TextLib.IndianRuppes(dr1["GSTAmount"].ToString()),
                    mAmount,
                    mTax,
                    mTotal));
            }
            return Json(List, JsonRequestBehavior.AllowGet);
        }

        #endregion


        /// <summary>
        /// Returns unit name, GST percent and default rate as one string joined by "^"; products
        /// take MRPRate and services take Charge.
        /// </summary>
        public JsonResult AutoFillData(string iID, string iType)
        {
            string msg;
            int itemID;
            int.TryParse(iID, out itemID);
            if (iType == "P")
            {
                var iUnitID = DataLib.GetCellItems("Select UnitID From ProductModels Where ProductID =" + itemID);
                var iUnitName = DataLib.GetCellItems("Select UnitName From UnitModels Where UnitID =" + iUnitID);
                var iGSTSlabID = DataLib.GetCellItems("Select GSTSlabID From ProductModels Where ProductID = " + itemID);
                var iRatePer = DataLib.GetCellItems("Select PercentValue From GSTSlabModels Where GSTSlabID = " + iGSTSlabID);
                var iPurRate = DataLib.GetCellItems("Select MRPRate From ProductModels Where ProductID =" + itemID);
                msg = (iUnitName + "^" + iRatePer + "^" + iPurRate);
            }
            else
            {
                var iUnitID = DataLib.GetCellItems("Select UnitID From ServiceModels Where ServiceID =" + itemID);
                var iUnitName = DataLib.GetCellItems("Select UnitName From UnitModels Where UnitID =" + iUnitID);
                var iGSTSlabID = DataLib.GetCellItems("Select GSTSlabID From ServiceModels Where ServiceID = " + itemID);
                var iRatePer = DataLib.GetCellItems("Select PercentValue From GSTSlabModels Where GSTSlabID = " + iGSTSlabID);
                var iRate = DataLib.GetCellItems("Select Charge From ServiceModels Where ServiceID =" + itemID);
                msg = (iUnitName + "^" + iRatePer + "^" + iRate);
            }
            return Json(msg, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns nine vendor fields, each followed by "^", so the string ends with a "^";
        /// SingleOrDefault throws on duplicate IDs, and a missing vendor throws when c is read.
        /// </summary>
        public JsonResult VenderAutoFill(int VenderID)
        {
            string msg;
            var c = db.VenderModels.Where(x => x.VenderID == VenderID).SingleOrDefault();
            msg = c.VenderID + "^" + c.VenderName + "^" + c.Address + "^" + c.State + "^" + c.City + "^" + c.Mobile + "^" + c.Whatsup + "^" + c.Email + "^" + c.GSTNo + "^";
            return Json(msg, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// Copies the stored lines of a purchase into the session table, replacing what it held,
        /// and returns them with running totals as in AddTransData.
        /// </summary>
        public JsonResult LoadTransData(string PurID)
        {
            int purchaseID;
            // An unparsable PurID gives 0, and no lines load.
            int.TryParse(PurID, out purchaseID);
            DataTable dt = DataLib.GetQueryTable("Select * from PurchaseTransModels Where PurchaseID =" + purchaseID);
            DataTable dt2 = Session["PTrans"] as DataTable;
            // Clear keeps the columns set up by the GET action, so the session table must already
            // exist.
            dt2.Clear();
            foreach (DataRow dr in dt.Rows)
            {
                /*--------Setting load data--------*/
                dt2.Rows.Add
                    (
                        Convert.ToInt32(dr["ProductSerNo"].ToString()),
                        Convert.ToInt32(dr["ProductID"].ToString()),
                        DataLib.GetCellItems("Select ProductName From ProductModels Where ProductID=" + dr["ProductID"].ToString()),
                        Convert.ToDouble(dr["Quantity"].ToString()),
                        dr["UnitID"].ToString(),
                        Convert.ToDouble(dr["Rate"].ToString()),
                        Convert.ToDouble(dr["Amount"].ToString()),
                        Convert.ToDouble(dr["GSTSlab"].ToString()),
                        Convert.ToDouble(dr["GSTAmount"].ToString()),
                        dr["ItemType"].ToString()

                    );
            }
            double tAmount = 0;
            double tTax = 0;
            List<PTransaction> List = new List<PTransaction>();

            foreach (DataRow dr1 in dt2.Rows)
            {
                tAmount += Convert.ToDouble(dr1["Amount"].ToString());
                var mAmount = TextLib.IndianRuppes(tAmount);

                tTax += Convert.ToDouble(dr1["GSTAmount"].ToString());
                var mTax = TextLib.IndianRuppes(tTax);

                var tTotal = tAmount + tTax;
                var mTotal = TextLib.IndianRuppes(tTotal);

                List.Add(new PTransaction(
                    Convert.ToInt32(dr1["SerNo"].ToString()),
                    Convert.ToInt32(dr1["ItemID"].ToString()),
                    dr1["ItemName"].ToString(),
                    Convert.ToDouble(dr1["Quantity"].ToString()),
                    DataLib.GetCellItems("Select UnitName From UnitModels Where UnitID =" + dr1["Unit"].ToString()),
                    TextLib.IndianRuppes(dr1["Rate"].ToString()),
                    TextLib.IndianRuppes(dr1["Amount"].ToString()),
                    Convert.ToDouble(dr1["GSTSlab"].ToString()),
                    TextLib.IndianRuppes(dr1["GSTAmount"].ToString()),
                    mAmount,
                    mTax,
                    mTotal));
            }
            return Json(List, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Replaces the lines of a purchase: all stored lines are deleted, then each session row is
        /// inserted with a fresh ID, so line IDs change on every save and an empty table leaves the
        /// purchase with no lines.
        /// </summary>
        public void UpdatePurchaseTrans(int id, DataTable dt)
        {
            db.PurchaseTransModels.RemoveRange(db.PurchaseTransModels.Where(x => x.PurchaseID == id));
            db.SaveChanges();
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    PurchaseTransModel pt = new PurchaseTransModel();
                    // Read again for every row, as in Create, because each row's SaveChanges
                    // raises the maximum.
                    int mID = db.PurchaseTransModels.DefaultIfEmpty().Max(r => r == null ? 0 : r.PurchaseTransID);
                    pt.PurchaseTransID = mID + 1;
                    pt.PurchaseID = id;
                    pt.ProductSerNo = Convert.ToInt32(dr["SerNo"].ToString());
                    pt.ProductID = Convert.ToInt32(dr["ItemID"].ToString());
                    pt.Quantity = Convert.ToDouble(dr["Quantity"].ToString());
                    pt.UnitID = Convert.ToInt32(dr["Unit"].ToString());
                    pt.Rate = Convert.ToDouble(dr["Rate"].ToString());
                    pt.Amount = Convert.ToDouble(dr["Amount"].ToString());
                    pt.GSTSlab = Convert.ToDouble(dr["GSTSlab"].ToString());
                    pt.GSTAmount = Convert.ToDouble(dr["GSTAmount"].ToString());
                    pt.ItemType = dr["ItemType"].ToString();
                    pt.CompanyID = Convert.ToInt32(Session["CompanyID"]);
                    db.PurchaseTransModels.Add(pt);
                    db.SaveChanges();
                }
            }
        }


        /// <summary>
        /// Gives the number the next purchase of a company would get, as "Pur/" plus prefix plus
        /// serial; nothing is stored, so Create works the serial out again when it saves, and a
        /// missing company throws at p.InvoicePrefix.
        /// </summary>
        public JsonResult GetPurchaseNo(int CompID)
        {
            string msg;
            var p = db.CompanyModels.Where(x => x.CompanyID == CompID).SingleOrDefault();
            // The next serial number of the company, as Create stores it.
            int mSerialNo = db.PurchaseModels.Where(x => x.CompanyID == CompID).DefaultIfEmpty().Max(x => x == null ? 0 : x.SerialNo);
            mSerialNo++;
            msg = "Pur/" + p.InvoicePrefix + "/" + mSerialNo;
            return Json(msg, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Print Section
        /// </summary>
        public ActionResult PrintPreview(int id)
        {
            // Absolute URL of the Print action on the same host and port as this request, so the
            // rendered page is fetched over HTTP.
            string _url = HttpContext.Request.Url.GetLeftPart(UriPartial.Authority) + "/Purchase/Print/" + id;
            // Both files sit at fixed paths, so every call overwrites the previous preview.
            TextLib.CSHTMLtoHTML(_url, Server.MapPath("~/UploadFiles/temp.html"));
            TextLib.HTMLtoPDF(Server.MapPath("~/UploadFiles/temp.html"), Server.MapPath("~/UploadFiles/Temp.pdf"));
            // A script call handed to the Index view through TempData, which lasts only until the
            // next request reads it.
            TempData["OpenPDFfile"] = "OpenPDF();";
            return RedirectToAction("Index");
        }

        public ActionResult Print(int id)
        {
            ViewData["id"] = id;
            return View();
        }


        //=========================================================================================

        #region VenderPayment
        //=========================================Payment Detail==========================
        public ActionResult Payment(int id)
        {
            ViewData["PageTitle"] = "Vender Payment";
            ViewData["VenderName"] = GetVenderName(id);
            // The vendor ID is kept for the POST, which reads it from the session rather than from
            // the form.
            Session["VenderID"] = id;
            return View();
        }

        [System.Web.Mvc.HttpPost]
        [FilterConfig.CheckLoginStatus]
        public ActionResult Payment(VenderPaymentModel obj)
        {
            if (ModelState.IsValid)
            {
                int mID = db.VenderPaymentModels.DefaultIfEmpty().Max(r => r == null ? 0 : r.PaymentID);
                obj.PaymentID = mID + 1;
                // The cast throws if the session no longer holds VenderID, for example when the
                // GET was never called.
                obj.VenderID = (int)Session["VenderID"];
                obj.CompanyID = (int)Session["CompanyID"];

                // A receipt is stored as a negative amount, e.g. 500 becomes -500, so payments and
                // receipts can be summed together.
                if (obj.PaymentMethod.Equals("R"))
                {
                    obj.Amount *= -1;
                }
                db.VenderPaymentModels.Add(obj);
                db.SaveChanges();
                // Cleared only after a save; on invalid input it stays so the form can be posted
                // again.
                Session.Remove("VenderID");
                return RedirectToAction("Index");
            }
            ViewData["VenderName"] = GetVenderName((int)Session["VenderID"]);
            return View();
        }

        public string GetVenderName(int id)
        {
            // SingleOrDefault gives null for an unknown ID, and reading VenderName then throws.
            var c = db.VenderModels.Where(x => x.VenderID == id).SingleOrDefault();
            return (c.VenderName);
        }

        /// <summary>
        /// The first entry has an empty Value so that nothing is chosen by default; "P" and "R" are
        /// the codes the Payment POST checks.
        /// </summary>
        public static List<SelectListItem> GetPaymentMethodList()
        {
            var mList = new List<SelectListItem>()
            {
                new SelectListItem(){Text="Select",Value=""},
                new SelectListItem(){ Text = "Payment", Value = "P" },
                new SelectListItem(){ Text = "Reciept", Value = "R" }
            };
            return mList;
        }

        public static List<SelectListItem> GetPaymentTypeList()
        {
            var mList = new List<SelectListItem>()
            {
                new SelectListItem(){Text="Select",Value=""},
                new SelectListItem(){ Text = "Advance Payment", Value = "Advance Payment" },
                new SelectListItem(){ Text = "Part Payment", Value = "Part Payment" },
                new SelectListItem(){ Text = "FullPayment", Value = "FullPayment" },
                new SelectListItem(){ Text = "Others", Value = "Others" }
            };
            return mList;
        }

        public static List<SelectListItem> GetPaymentModeList()
        {
            var mList = new List<SelectListItem>()
            {
                new SelectListItem(){Text="Select",Value=""},
                new SelectListItem(){ Text = "Cash", Value = "Cash" },
                new SelectListItem(){ Text = "Cheque", Value = "Cheque" },
                new SelectListItem(){ Text = "RTGS/NEFT", Value = "RTGS/NEFT" },
                new SelectListItem(){ Text = "Google Pay", Value = "Google Pay" },
                new SelectListItem(){ Text = "Phone Pay", Value = "Phone Pay" },
                new SelectListItem(){ Text = "Others", Value = "Others" }
            };
            return mList;
        }
        #endregion

        /// <summary>
        /// Only the shared context is disposed here; GetIndex disposes its own in its using block.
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
