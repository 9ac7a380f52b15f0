/*
 * Manages supply orders in an MVC web app: listing, creating, editing, deleting, progress updates
 * and printing. An order's line items are staged in a session DataTable under the key "SOTrans".
 * Create, Edit, Delete and ViewPendingSupplyOrderList reset that table when they open a form;
 * AddTransData, RemoveTransData and LoadTransData then change it and return every row with running
 * totals as JSON. The POST Create and Edit actions read the staged table, sum its Amount and
 * GSTAmount columns into the order header, save the header, and then write one
 * SupplyOrderTransModels row per staged line. New IDs and serial numbers are the current maximum
 * plus one, so each SaveChanges must land before the next maximum is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Data;

namespace Ret
{
    public class SupplyOrderController : Controller
    {
        /// <summary>
        /// One context per controller instance, shared by every action and released in the Dispose
        /// override at the end.
        /// </summary>
        public dbContext db = new dbContext();

        /// <summary>
        /// Built fresh by the form-opening actions and stored in Session; the JSON and POST actions
        /// read the table back from Session rather than from this field.
        /// </summary>
        public DataTable SOTrans;

        public ActionResult Index()
        {
            ViewData["PageTitle"] = "Supply Order Manager";
            // Newest orders come first because higher SupplyOrderIDs were assigned later by the
            // max-plus-one scheme.
            var supplyorders = db.SupplyOrderModels.OrderByDescending(x => x.SupplyOrderID).ToList();
            return View(supplyorders);
        }

        public ActionResult PendingSupplyOrder()
        {
            ViewData["PageTitle"] = "Pending Supply Order";

            // An order counts as pending while Progress is below 100. Create starts it at 0, and
            // UpdateProgress is the only action here that changes it directly.
            var supplyorders = db.SupplyOrderModels.Where(x => x.Progress < 100).OrderByDescending(x => x.SupplyOrderID).ToList();
            return View(supplyorders);
        }

        public ActionResult ViewPendingSupplyOrderList(int id)
        {
            // Column order matters: AddTransData and LoadTransData fill rows positionally in
            // exactly this order. Unit holds a unit ID as text, which is turned into a unit name
            // only when rows are returned as JSON.
            SOTrans = new DataTable();
            SOTrans.Columns.AddRange(new DataColumn[10]
            {
                new DataColumn("SerNo",typeof(int)),
                new DataColumn("ItemID",typeof(int)),
                new DataColumn("ItemName",typeof(string)),
                new DataColumn("Quantity",typeof(double)),
                new DataColumn("Unit",typeof(string)),
                new DataColumn("Rate",typeof(double)),
                new DataColumn("Amount",typeof(double)),
                new DataColumn("GSTSlab",typeof(double)),
                new DataColumn("GSTAmount",typeof(double)),
                new DataColumn("ItemType",typeof(string)),
            });
            // Storing a new empty table under the same key drops any lines staged by an earlier
            // form in this session.
            Session.Add("SOTrans", SOTrans);

            ViewData["PageTitle"] = "Supply Order Manager";
            SupplyOrderModel supplyOrderModel = db.SupplyOrderModels.Where(x => x.SupplyOrderID == id).FirstOrDefault();

            string Prefix = DataLib.GetCellItems("Select InvoicePrefix From CompanyModels Where CompanyID=" + supplyOrderModel.CompanyID.ToString());
            // The display number joins the company's invoice prefix and the per-company serial;
            // for example, prefix ABC and serial 7 give Sup/ABC/7, the same format
            // GetSupplyOrderNo returns.
            ViewData["SerNo"] = "Sup/" + Prefix + "/" + supplyOrderModel.SerialNo.ToString();
            // A script snippet carrying the order id, e.g. LoadTransData('12'); for id 12.
            // LoadTransData below is the matching action that refills the session table from the
            // saved lines.
            ViewBag.TransData = string.Format("LoadTransData('{0}');", id.ToString());
            return View(supplyOrderModel);
        }

        public ActionResult Create()
        {
            // Same ten-column schema as the other form-opening actions; all copies must stay
            // identical because rows are added positionally.
            SOTrans = new DataTable();
            SOTrans.Columns.AddRange(new DataColumn[10]
            {
                new DataColumn("SerNo",typeof(int)),
                new DataColumn("ItemID",typeof(int)),
                new DataColumn("ItemName",typeof(string)),
                new DataColumn("Quantity",typeof(double)),
                new DataColumn("Unit",typeof(string)),
                new DataColumn("Rate",typeof(double)),
                new DataColumn("Amount",typeof(double)),
                new DataColumn("GSTSlab",typeof(double)),
                new DataColumn("GSTAmount",typeof(double)),
                new DataColumn("ItemType",typeof(string)),
            });
            Session.Add("SOTrans", SOTrans);

            ViewData["PageTitle"] = "Supply Order Manager";            
            return View();
        }

        [HttpPost]
        [FilterConfig.CheckLoginStatus]
        public ActionResult Create(SupplyOrderModel s, FormCollection form)
        {
            // SerialNo is computed below rather than posted, so its validation error is removed
            // before IsValid is checked.
            ModelState.Remove("SerialNo");
            if (ModelState.IsValid)
            {
                // Lines staged through AddTransData and RemoveTransData since this form was
                // opened.
                DataTable dt = Session["SOTrans"] as DataTable;

                // DefaultIfEmpty yields one null when the table is empty, so Max returns 0 and the
                // first order gets ID 1; with a current maximum of 41 the new order gets 42.
                int newID = db.SupplyOrderModels.DefaultIfEmpty().Max(r => r == null ? 0 : r.SupplyOrderID);
                s.SupplyOrderID = newID + 1;
                // Kept so each line row below can point at its header.
                int SupID = s.SupplyOrderID;

                //Max serial is fetched per company
                int newSerial = db.SupplyOrderModels.Where(x => x.CompanyID == s.CompanyID).DefaultIfEmpty().Max(x => x == null ? 0 : x.SerialNo);
                // Serials count per company: if company 1 has serials 1 to 5, the next is 6,
                // whatever other companies hold.
                s.SerialNo = newSerial + 1;

                s.CustomerID = form["CustomerHiddenID"];
                //if Control Name = "0" the customer have to save through Details provided.
                if (s.CustomerID == "0")
                {
                    // A customer entered by hand is saved first so the order can store the new
                    // customer's ID, as text, in CustomerID.
                    CustomerModel customer = new CustomerModel();
                    // Same max-plus-one scheme as order IDs; an empty table gives customer ID 1.
                    int newCustomerID = db.CustomerModels.DefaultIfEmpty().Max(r => r == null ? 0 : r.CustomerID);
                    customer.CustomerID = newCustomerID + 1;
                    s.CustomerID = customer.CustomerID.ToString();
                    customer.CustomerName = form["CustomerName"].ToString();
                    customer.Address = form["Address"].ToString();
                    customer.State = form["State"].ToString();
                    customer.City = form["City"].ToString();
                    customer.Mobile = form["Mobile"].ToString();
                    customer.Whatup = form["WhatsApp"].ToString();
                    customer.Email = form["Email"].ToString();
                    // Convert.ToInt32 throws a FormatException if ProfessionID is not a whole
                    // number, and the order is then not saved.
                    customer.ProfessionID = Convert.ToInt32(form["ProfessionID"].ToString());

                    // The customer's company comes from the logged-in session, not from the
                    // CompanyID posted with the order.
                    customer.CompanyID = Convert.ToInt32(Session["CompanyID"]);

                    db.CustomerModels.Add(customer);
                    // Saved at once so the customer row exists before the order that refers to it.
                    db.SaveChanges();
                }

                // Totals come from the staged lines, not from posted values. Lines with Amount 100
                // and 250 and GSTAmount 18 and 45 give value 350, GST 63 and total 413.
                s.SupplyOrderValue = DataLib.DataTableColumnSumDouble(dt, "Amount");
                s.SupplyOrderGST = DataLib.DataTableColumnSumDouble(dt, "GSTAmount");
                s.SupplyOrderTotal = s.SupplyOrderValue + s.SupplyOrderGST;
                // New orders start at 0 and so show up in PendingSupplyOrder.
                s.Progress = 0;
                
                db.SupplyOrderModels.Add(s);
                // The header is saved before its lines are written.
                db.SaveChanges();

                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow r in dt.Rows)
                    {
                        SupplyOrderTransModel SupReq = new SupplyOrderTransModel();
                        // The line ID is recomputed on each pass, and this works only because
                        // SaveChanges runs inside the loop. With a current maximum of 10, three
                        // lines get 11, 12 and 13; saving only once after the loop would give all
                        // three the same ID.
                        int Tid = db.SupplyOrderTransModels.DefaultIfEmpty().Max(x => x == null ? 0 : x.SupplyOrderTransID);
                        SupReq.SupplyOrderTransID = Tid + 1;
                        SupReq.SupplyOrderID = SupID;
                        SupReq.ProductSerNo = Convert.ToInt32(r["SerNo"].ToString());
                        SupReq.ProductID = Convert.ToInt32(r["ItemID"].ToString());
                        SupReq.Quantity = Convert.ToDouble(r["Quantity"].ToString());
                        // The Unit column stores the unit ID as text, so it is parsed back to an
                        // integer here.
                        SupReq.UnitID = Convert.ToInt32(r["Unit"].ToString());
                        SupReq.Rate = Convert.ToDouble(r["Rate"].ToString());
                        SupReq.Amount = Convert.ToDouble(r["Amount"].ToString());
                        SupReq.GSTSlab = Convert.ToDouble(r["GSTSlab"].ToString());
                        SupReq.GSTAmount = Convert.ToDouble(r["GSTAmount"].ToString());
                        SupReq.ItemType = r["ItemType"].ToString();
                        SupReq.CompanyID = Convert.ToInt32(Session["CompanyID"]);

                        db.SupplyOrderTransModels.Add(SupReq);
                        db.SaveChanges();
                    }

                }

                return RedirectToAction("Index");
            }

            // An invalid post returns the form without a model, and the session table keeps its
            // staged lines.
            return View();
        }

        public ActionResult Edit(int id)
        {
            SOTrans = new DataTable();
            SOTrans.Columns.AddRange(new DataColumn[10]
            {
                new DataColumn("SerNo",typeof(int)),
                new DataColumn("ItemID",typeof(int)),
                new DataColumn("ItemName",typeof(string)),
                new DataColumn("Quantity",typeof(double)),
                new DataColumn("Unit",typeof(string)),
                new DataColumn("Rate",typeof(double)),
                new DataColumn("Amount",typeof(double)),
                new DataColumn("GSTSlab",typeof(double)),
                new DataColumn("GSTAmount",typeof(double)),
                new DataColumn("ItemType",typeof(string)),
            });
            Session.Add("SOTrans", SOTrans);

            ViewData["PageTitle"] = "Supply Order Manager";

            SupplyOrderModel supplyOrderModel = db.SupplyOrderModels.Where(x => x.SupplyOrderID == id).FirstOrDefault();
            // The numeric customer ID is kept here before CustomerID is overwritten with the
            // customer's name for display.
            int CustID = Convert.ToInt32(supplyOrderModel.CustomerID);
            // CustomerID now carries a name, not an ID. The real ID travels to the page only
            // through the TransData snippet below.
            supplyOrderModel.CustomerID = DataLib.GetCellItems("Select CustomerName from CustomerModels Where CustomerID =" + CustID.ToString());

            string Prefix = DataLib.GetCellItems("Select InvoicePrefix From CompanyModels Where CompanyID=" + supplyOrderModel.CompanyID.ToString());

            ViewData["SerNo"] = "Sup/" + Prefix + "/" + supplyOrderModel.SerialNo.ToString();
            // Unlike the other form actions, this snippet passes two arguments: the order id and
            // the customer ID, e.g. LoadTransData('12','5');.
            ViewBag.TransData = string.Format("LoadTransData('{0}','{1}');", id, CustID);

            return View(supplyOrderModel);
        }

        [HttpPost]
        [FilterConfig.CheckLoginStatus]
        public ActionResult Edit(SupplyOrderModel so, FormCollection form)
        {
            ModelState.Remove("SerialNo");
            if (ModelState.IsValid)
            {
                DataTable dt = Session["SOTrans"] as DataTable;

                // The posted customer ID is stored as given; there is no branch for a new customer
                // here, unlike Create.
                so.CustomerID = form["CustomerHiddenID"];

                // Totals are recomputed from the staged lines the same way as in Create.
                so.SupplyOrderValue = DataLib.DataTableColumnSumDouble(dt, "Amount");
                so.SupplyOrderGST = DataLib.DataTableColumnSumDouble(dt, "GSTAmount");
                so.SupplyOrderTotal = so.SupplyOrderValue + so.SupplyOrderGST;
                
                // The stored company is compared as text with the posted one. If it is the same
                // company, the order keeps its serial. If it moved, it gets the next serial in the
                // new company; for example, serial 4 in company 1 moved to company 2, whose
                // highest serial is 9, becomes 10.
                string SavedCompanyID = DataLib.GetCellItems("Select CompanyID From SupplyOrderModels Where SupplyOrderID =" + so.SupplyOrderID.ToString());
                if (SavedCompanyID == so.CompanyID.ToString())
                {
                    string Sno = DataLib.GetCellItems("Select SerialNo from SupplyOrderModels Where SupplyOrderID =" + so.SupplyOrderID.ToString());
                    so.SerialNo = Convert.ToInt32(Sno);
                }
                else
                {
                    int newSerial = db.SupplyOrderModels.Where(x => x.CompanyID == so.CompanyID).DefaultIfEmpty().Max(x => x == null ? 0 : x.SerialNo);
                    so.SerialNo = newSerial + 1;
                }

                // Attaching the posted object as Modified writes all of its mapped fields, so
                // fields not set here, such as Progress, take whatever the posted model carries.
                db.Entry(so).State = System.Data.Entity.EntityState.Modified;
                db.SaveChanges();

                // The lines are replaced only after the header is saved.
                UpdateEstimateTrans(so.SupplyOrderID,dt);

                return RedirectToAction("Index");
            }

            return View();
        }

        /// <summary>
        /// Shows the order read-only before the POST Delete; its lines are loaded into the session
        /// table the same way ViewPendingSupplyOrderList does it.
        /// </summary>
        public ActionResult Delete(int id)
        {
            SOTrans = new DataTable();
            SOTrans.Columns.AddRange(new DataColumn[10]
            {
                new DataColumn("SerNo",typeof(int)),
                new DataColumn("ItemID",typeof(int)),
                new DataColumn("ItemName",typeof(string)),
                new DataColumn("Quantity",typeof(double)),
                new DataColumn("Unit",typeof(string)),
                new DataColumn("Rate",typeof(double)),
                new DataColumn("Amount",typeof(double)),
                new DataColumn("GSTSlab",typeof(double)),
                new DataColumn("GSTAmount",typeof(double)),
                new DataColumn("ItemType",typeof(string)),
            });
            Session.Add("SOTrans", SOTrans);

            ViewData["PageTitle"] = "Supply Order Manager";
            SupplyOrderModel supplyOrderModel = db.SupplyOrderModels.Where(x => x.SupplyOrderID == id).FirstOrDefault();
            string Prefix = DataLib.GetCellItems("Select InvoicePrefix From CompanyModels Where CompanyID=" + supplyOrderModel.CompanyID.ToString());
            ViewData["SerNo"] = "Sup/" + Prefix + "/" + supplyOrderModel.SerialNo.ToString();
            ViewBag.TransData = string.Format("LoadTransData('{0}');", id.ToString());
            return View(supplyOrderModel);
        }

        [HttpPost]
        [FilterConfig.CheckLoginStatus]
        public ActionResult Delete(int id, FormCollection collection)
        {
            // The header and its lines are removed in two separate saves. An id that matches
            // nothing removes no rows and still redirects.
            db.SupplyOrderModels.RemoveRange(db.SupplyOrderModels.Where(x => x.SupplyOrderID == id));
            db.SaveChanges();

            db.SupplyOrderTransModels.RemoveRange(db.SupplyOrderTransModels.Where(x => x.SupplyOrderID == id));
            db.SaveChanges();

            return RedirectToAction("Index");
        }

        /// <summary>
        /// Adds one staged line and returns all staged rows. iType "P" takes the unit, GST slab and
        /// name from ProductModels; any other value takes them from ServiceModels. If iID does not
        /// parse, the item ID is 0.
        /// </summary>
        public JsonResult AddTransData(string iID, double iQty, double iRate, string iType)
        {
            DataTable dt = Session["SOTrans"] as DataTable;

            int itemID;
            int.TryParse(iID, out itemID);

            if (iType == "P")
            {
                string Unt = DataLib.GetCellItems("Select UnitID From ProductModels Where ProductID =" + itemID.ToString());
                string GstSlabID = DataLib.GetCellItems("Select GSTSlabID From ProductModels Where ProductID = " + itemID.ToString());
                string ItemName = DataLib.GetCellItems("Select ProductName From ProductModels Where ProductID = " + itemID.ToString());
                // The slab's percentage, read as text and converted below.
                string Per = DataLib.GetCellItems("Select PercentValue From GSTSlabModels Where GSTSlabID = " + GstSlabID);

                double Amt = iQty * iRate;
                // For example, quantity 2 at rate 150 gives Amount 300; with an 18 percent slab
                // the GST amount is 54.
                double GstAmt = Amt * Convert.ToDouble(Per) / 100;
                // The new SerNo is one above the value GetMaxDataTableColoumn returns for SerNo.
                // The text values (iID, Unt, Per) are converted by the DataTable to each column's
                // declared type, in column order.
                dt.Rows.Add(TextLib.GetMaxDataTableColoumn(dt, "SerNo") + 1, iID, ItemName, iQty, Unt, iRate, Amt, Per, GstAmt, iType);

            }
            else
            {

                string Unt = DataLib.GetCellItems("Select UnitID From ServiceModels Where ServiceID =" + itemID.ToString());
                string GstSlabID = DataLib.GetCellItems("Select GSTSlabID From ServiceModels Where ServiceID = " + itemID.ToString());
                string ItemName = DataLib.GetCellItems("Select ServiceName From ServiceModels Where ServiceID = " + itemID.ToString());
                string Per = DataLib.GetCellItems("Select PercentValue From GSTSlabModels Where GSTSlabID = " + GstSlabID);

                double Amt = iQty * iRate;
                double GstAmt = Amt * Convert.ToDouble(Per) / 100;
                dt.Rows.Add(TextLib.GetMaxDataTableColoumn(dt, "SerNo") + 1, iID, ItemName, iQty, Unt, iRate, Amt, Per, GstAmt, iType);
            }


            Double totalAmt = 0;
            Double gsttotalAmt = 0;

            List<QTransaction> List_1 = new List<QTransaction>();

            // The totals are running sums, so each row carries the totals up to and including
            // itself and the last row holds the order totals. Rows with amounts 300 and 200 and
            // GST 54 and 36 show totals 300/54/354 and then 500/90/590.
            foreach (DataRow r in dt.Rows)
            {
                totalAmt += Convert.ToDouble(r["Amount"].ToString());
                string ITotalAmt = TextLib.IndianRuppes(totalAmt);

                gsttotalAmt += Convert.ToDouble(r["GSTAmount"].ToString());
                string IGstTotalAmt = TextLib.IndianRuppes(gsttotalAmt);

                Double Gtot = totalAmt + gsttotalAmt;
                string IGtot = TextLib.IndianRuppes(Gtot);

                List_1.Add(new QTransaction(
                                            Convert.ToInt32(r["SerNo"].ToString())
                                            ,
                                            Convert.ToInt32(r["ItemID"].ToString()),

                                            r["ItemName"].ToString(),
                                            Convert.ToDouble(r["Quantity"].ToString()),
                                            DataLib.GetCellItems("Select UnitName From UnitModels Where UnitID =" + r["Unit"].ToString()),
                                            TextLib.IndianRuppes(r["Rate"].ToString()),
                                            TextLib.IndianRuppes(r["Amount"].ToString()),//For giving Rupees
                                            Convert.ToDouble(r["GSTSlab"].ToString()),
                                            TextLib.IndianRuppes(r["GSTAmount"].ToString()),//For giving Rupees
                                            ITotalAmt,
                                            IGstTotalAmt,
                                            IGtot
                                          ));
            }

            // AllowGet lets the page fetch this JSON with a GET request.
            return Json(List_1, JsonRequestBehavior.AllowGet);

        }

        /// <summary>
        /// Removes every staged row whose SerNo, as text, equals iSer, then returns the remaining
        /// rows with running totals.
        /// </summary>
        public JsonResult RemoveTransData(string iSer)
        {

            DataTable dt = Session["SOTrans"] as DataTable;

            // The loop runs backwards because deleting a row in Added state removes it from the
            // collection at once, which would skip the next row in a forward loop.
            for (int i = dt.Rows.Count - 1; i >= 0; i--)
            {
                DataRow dr = dt.Rows[i];
                if (dr["SerNo"].ToString().Equals(iSer))
                {
                    dr.Delete();
                }
            }

            // Commits deletions of rows that were only marked, so the loop below sees just the
            // rows that remain.
            dt.AcceptChanges();

            // Remaining SerNos are not renumbered: removing 2 from 1, 2, 3 leaves 1 and 3, and the
            // next AddTransData gives 4.
            Double totalAmt = 0;
            Double gsttotalAmt = 0;

            List<QTransaction> List_1 = new List<QTransaction>();

            foreach (DataRow r in dt.Rows)
            {
                totalAmt += Convert.ToDouble(r["Amount"].ToString());
                string ITotalAmt = TextLib.IndianRuppes(totalAmt);

                gsttotalAmt += Convert.ToDouble(r["GSTAmount"].ToString());
                string IGstTotalAmt = TextLib.IndianRuppes(gsttotalAmt);

                Double Gtot = totalAmt + gsttotalAmt;
                string IGtot = TextLib.IndianRuppes(Gtot);

                List_1.Add(new QTransaction(
                                            Convert.ToInt32(r["SerNo"].ToString()),
                                            Convert.ToInt32(r["ItemID"].ToString()),

                                            r["ItemName"].ToString(),
                                            Convert.ToDouble(r["Quantity"].ToString()),
                                            DataLib.GetCellItems("Select UnitName From UnitModels Where UnitID =" + r["Unit"].ToString()),
                                            TextLib.IndianRuppes(r["Rate"].ToString()),
                                            TextLib.IndianRuppes(r["Amount"].ToString()),//For giving Rupees
                                            Convert.ToDouble(r["GSTSlab"].ToString()),
                                            TextLib.IndianRuppes(r["GSTAmount"].ToString()),//For giving Rupees
                                            ITotalAmt,
                                            IGstTotalAmt,
                                            IGtot
                                          ));
            }

            return Json(List_1, JsonRequestBehavior.AllowGet);


        }

        /// <summary>
        /// Static helper for company drop-downs. It uses its own short-lived context, and its first
        /// entry "Select" with an empty value serves as the placeholder.
        /// </summary>
        public static List<SelectListItem> GetCompanyList()
        {
            List<SelectListItem> Clist = new List<SelectListItem>();
            dbContext dc = new dbContext();
            List<CompanyModel> Companylist = dc.CompanyModels.ToList();

            Clist.Add(new SelectListItem() { Text = "Select", Value = "" });
            foreach (var item in Companylist)
            {
                Clist.Add(new SelectListItem() { Text = item.CompanyName, Value = item.CompanyID.ToString() });
            }

            dc.Dispose();

            return Clist;
        }

        /// <summary>
        /// Copies an order's saved lines into the session table so they can be edited and re-saved.
        /// ProductSerNo becomes SerNo, so line numbering carries over. The name comes from
        /// ProductModels or ServiceModels, depending on ItemType. If SupID does not parse, order 0
        /// is queried.
        /// </summary>
        public JsonResult LoadTransData(string SupID)
        {
            int supplyOrderID;
            int.TryParse(SupID, out supplyOrderID);

            DataTable dt = DataLib.GetQueryTable("Select * from SupplyOrderTransModels Where SupplyOrderID =" + supplyOrderID.ToString());
            DataTable rt = Session["SOTrans"] as DataTable;
            // Clearing first lets repeated calls refill the table without duplicating rows.
            rt.Clear();

            foreach (DataRow r in dt.Rows)
            {
                if (r["ItemType"].ToString() == "P")
                {
                    rt.Rows.Add(
                                Convert.ToInt32(r["ProductSerNo"].ToString()),
                                Convert.ToInt32(r["ProductID"].ToString()),
                                DataLib.GetCellItems("Select ProductName From ProductModels Where ProductID=" + r["ProductID"].ToString()),
                                Convert.ToDouble(r["Quantity"].ToString()),
                                r["UnitID"].ToString(),
                                Convert.ToDouble(r["Rate"].ToString()),
                                Convert.ToDouble(r["Amount"].ToString()),
                                Convert.ToDouble(r["GSTSlab"].ToString()),
                                Convert.ToDouble(r["GSTAmount"].ToString()),
                                r["ItemType"].ToString()
                              );
                }
                else
                {
                    rt.Rows.Add(
                                Convert.ToInt32(r["ProductSerNo"].ToString()),
                                Convert.ToInt32(r["ProductID"].ToString()),
                                DataLib.GetCellItems("Select ServiceName From ServiceModels Where ServiceID=" + r["ProductID"].ToString()),
                                Convert.ToDouble(r["Quantity"].ToString()),
                                r["UnitID"].ToString(),
                                Convert.ToDouble(r["Rate"].ToString()),
                                Convert.ToDouble(r["Amount"].ToString()),
                                Convert.ToDouble(r["GSTSlab"].ToString()),
                                Convert.ToDouble(r["GSTAmount"].ToString()),
                                r["ItemType"].ToString()
                              );
                }
            }

            Double totalAmt = 0;
            Double gsttotalAmt = 0;

            List<QTransaction> List_1 = new List<QTransaction>();

            // Same running-total JSON shape as AddTransData and RemoveTransData, so the page can
            // handle all three responses alike.
            foreach (DataRow r in rt.Rows)
            {
                totalAmt += Convert.ToDouble(r["Amount"].ToString());
                string ITotalAmt = TextLib.IndianRuppes(totalAmt);

                gsttotalAmt += Convert.ToDouble(r["GSTAmount"].ToString());
                string IGstTotalAmt = TextLib.IndianRuppes(gsttotalAmt);

                Double Gtot = totalAmt + gsttotalAmt;
                string IGtot = TextLib.IndianRuppes(Gtot);

                List_1.Add(new QTransaction(

                    Convert.ToInt32(r["SerNo"].ToString()),
                    Convert.ToInt32(r["ItemID"].ToString()),

                                            r["ItemName"].ToString(),
                                            Convert.ToDouble(r["Quantity"].ToString()),
                                            DataLib.GetCellItems("Select UnitName From UnitModels Where UnitID =" + r["Unit"].ToString()),
                                            TextLib.IndianRuppes(r["Rate"].ToString()),
                                            TextLib.IndianRuppes(r["Amount"].ToString()),//For giving Rupees
                                            Convert.ToDouble(r["GSTSlab"].ToString()),
                                            TextLib.IndianRuppes(r["GSTAmount"].ToString()),//For giving Rupees
                                            ITotalAmt,
                                            IGstTotalAmt,
                                            IGtot

                                          ));
            }

            return Json(List_1, JsonRequestBehavior.AllowGet);

        }

        /// <summary>
        /// Replaces an order's lines by deleting all stored rows and reinserting one per staged
        /// row, so line IDs change on every edit. An empty table leaves the order with no lines.
        /// </summary>
        public void UpdateEstimateTrans(int id, DataTable dt)
        {
            db.SupplyOrderTransModels.RemoveRange(db.SupplyOrderTransModels.Where(x => x.SupplyOrderID == id));
            db.SaveChanges();


            if (dt.Rows.Count > 0)
            {
                foreach (DataRow r in dt.Rows)
                {
                    SupplyOrderTransModel SupReq = new SupplyOrderTransModel();
                    // As in Create, each row is saved before the next maximum is read, so each new
                    // ID is unique.
                    int Tid = db.SupplyOrderTransModels.DefaultIfEmpty().Max(x => x == null ? 0 : x.SupplyOrderTransID);
                    SupReq.SupplyOrderTransID = Tid + 1;
                    SupReq.SupplyOrderID = id;

                    SupReq.ProductSerNo = Convert.ToInt32(r["SerNo"].ToString());
                    SupReq.ProductID = Convert.ToInt32(r["ItemID"].ToString());
                    SupReq.Quantity = Convert.ToDouble(r["Quantity"].ToString());
                    SupReq.UnitID = Convert.ToInt32(r["Unit"].ToString());
                    SupReq.Rate = Convert.ToDouble(r["Rate"].ToString());
                    SupReq.Amount = Convert.ToDouble(r["Amount"].ToString());
                    SupReq.GSTSlab = Convert.ToDouble(r["GSTSlab"].ToString());
                    SupReq.GSTAmount = Convert.ToDouble(r["GSTAmount"].ToString());
                    SupReq.ItemType = r["ItemType"].ToString();
                    SupReq.CompanyID = Convert.ToInt32(Session["CompanyID"]);

                    db.SupplyOrderTransModels.Add(SupReq);
                    db.SaveChanges();
                }
            }
        }

        [FilterConfig.CheckLoginStatus]
        public ActionResult UpdateProgress(int SupplyOrderID, double NewProgress)
        {

            // SingleOrDefault throws if more than one order has this ID. The new value is stored
            // as given, and the order leaves the pending list once it reaches 100.
            SupplyOrderModel sup = db.SupplyOrderModels.Where(x => x.SupplyOrderID == SupplyOrderID).SingleOrDefault();
            sup.Progress = NewProgress;
            db.SaveChanges();
            return RedirectToAction("Index");

        }

        /// <summary>
        /// Previews the next order number for a company, using the same per-company max-plus-one
        /// rule and format as Create. Create recomputes the serial when it saves, so the saved
        /// number comes from the data at that moment.
        /// </summary>
        public JsonResult GetSupplyOrderNo(int CompID)
        {
            string Prefix = DataLib.GetCellItems("Select InvoicePrefix from CompanyModels where CompanyID = " + CompID);
            int newSerial = db.SupplyOrderModels.Where(x => x.CompanyID == CompID).DefaultIfEmpty().Max(x => x == null ? 0 : x.SerialNo);
            newSerial = newSerial + 1;
            string NewSerialNo = "Sup/" + Prefix + "/" + newSerial.ToString();
            return Json(NewSerialNo, JsonRequestBehavior.AllowGet);
        }

        public ActionResult PrintPreview(int id)
        {
            // Absolute URL of the Print action on the same host, e.g. scheme, host and port
            // followed by /SupplyOrder/Print/12.
            string path = HttpContext.Request.Url.GetLeftPart(UriPartial.Authority) + "/SupplyOrder/Print/" + id;

            // The rendered HTML goes to a fixed file name, so each preview overwrites the last
            // one.
            TextLib.CSHTMLtoHTML(path, Server.MapPath("~/UploadFiles/temp.html"));

            // The PDF is also a fixed file, built from that HTML, so it reflects the most recent
            // preview on this server.
            TextLib.HTMLtoPDF(Server.MapPath("~/UploadFiles/temp.html"), Server.MapPath("~/UploadFiles/Temp.pdf"));
            // TempData passes a script call across the redirect so Index can open the generated
            // PDF.
            TempData["OpenPDFfile"] = "OpenPDF();";

            return RedirectToAction("Index");
        }

        public ActionResult Print(int id)
        {
            // Only the id reaches the view; this action loads no data itself.
            ViewData["id"] = id;

            return View();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Releases the shared context when MVC disposes the controller.
                db.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
