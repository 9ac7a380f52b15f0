/*
 * Builds per-product stock figures for reporting views. Purchase and sales quantities are summed
 * per product by two grouped queries and left-joined in memory on ProductID, so stock is purchased
 * minus sold. Each action repeats this aggregation, turns the LINQ result into a DataTable through
 * DataLib, and hands it to its view through Session. The critical stock path joins the result with
 * each product's minimum level and keeps the rows below it, and CriticalStockCount returns only
 * that row count. The dead stock path takes a cutoff date from a form post and counts only
 * purchases dated on or before it.
 */
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Data;

namespace Ret
{
    public class StockController : Controller
    {

        // GET: /Stock/StockQuantityWise

        public ActionResult StockQuantityWise()
        {
            // Purchases drive the report: the join below starts from p, so a product that was sold
            // but never purchased has no row here and never appears.
            var p=DataLib.GetQueryTable("Select ProductID, SUM(Quantity) as PQty From PurchaseTransModels GROUP BY ProductID");
            var s = DataLib.GetQueryTable("Select ProductID, SUM(Quantity) as SQty From SalesTransModels GROUP BY ProductID");
            // The group join with DefaultIfEmpty is a left outer join. A purchase row with no
            // matching sales yields a null leftJoin, which counts as zero sold. For example, 50
            // bought with no sales gives SalesQty 0 and StockQty 50, while 50 bought and 30 sold
            // gives StockQty 20.
            var stock = (
                  from pt in p.AsEnumerable()
                  join st in s.AsEnumerable() on pt.Field<Int32>("ProductID") equals st.Field<Int32>("ProductID") into tempJoin
                  from leftJoin in tempJoin.DefaultIfEmpty()
                  select new
                  {
                      // Field<Int32> and Field<Double> cast the column values directly, so
                      // ProductID must come back as int and the summed quantities as double, or
                      // the cast throws.
                      ProductID = pt.Field<Int32>("ProductID"),
                      PurchaseQty = pt.Field<Double>("PQty"),
                      SalesQty = leftJoin == null ? 0 : leftJoin.Field<Double>("SQty"),
                      StockQty = pt.Field<Double>("PQty") - (leftJoin == null ? 0 : leftJoin.Field<Double>("SQty"))
                  }).ToList();
            DataTable stockQtyList = DataLib.LINQResultToDataTable(stock);
            // The view reads the table from session under this key. DeadStock's POST writes the
            // same key, so whichever of the two ran last in the session decides what it holds.
            Session.Add("StockQtyList", stockQtyList);

            return View();
        }

        // GET: /Stock/StockValueWise

        public ActionResult StockValueWise()
        {
            var p = DataLib.GetQueryTable("Select ProductID, SUM(Quantity) as PQty From PurchaseTransModels GROUP BY ProductID");
            var s = DataLib.GetQueryTable("Select ProductID, SUM(Quantity) as SQty From SalesTransModels GROUP BY ProductID");
            var stock = (
                  from pt in p.AsEnumerable()
                  join st in s.AsEnumerable() on pt.Field<Int32>("ProductID") equals st.Field<Int32>("ProductID") into tempJoin
                  from leftJoin in tempJoin.DefaultIfEmpty()
                  select new
                  {
                      ProductID = pt.Field<Int32>("ProductID"),
                      PurchaseQty = pt.Field<Double>("PQty"),
                      SalesQty = leftJoin == null ? 0 : leftJoin.Field<Double>("SQty"),
                      StockQty = pt.Field<Double>("PQty") - (leftJoin == null ? 0 : leftJoin.Field<Double>("SQty"))
                  }).ToList();
            DataTable stockList = DataLib.LINQResultToDataTable(stock);
            // This stores the same rows and columns as the quantity report, under a separate key
            // for the value view.
            Session.Add("StockValueList", stockList);

            return View();
        }

        // GET: /Stock/CriticalStock

        public ActionResult CriticalStock()
        {
            var p = DataLib.GetQueryTable("Select ProductID, SUM(Quantity) as PQty From PurchaseTransModels GROUP BY ProductID");
            var s = DataLib.GetQueryTable("Select ProductID, SUM(Quantity) as SQty From SalesTransModels GROUP BY ProductID");
            var stock = (
                  from pt in p.AsEnumerable()
                  join st in s.AsEnumerable() on pt.Field<Int32>("ProductID") equals st.Field<Int32>("ProductID") into tempJoin
                  from leftJoin in tempJoin.DefaultIfEmpty()
                  select new
                  {
                      ProductID = pt.Field<Int32>("ProductID"),
                      PurchaseQty = pt.Field<Double>("PQty"),
                      SalesQty = leftJoin == null ? 0 : leftJoin.Field<Double>("SQty"),
                      StockQty = pt.Field<Double>("PQty") - (leftJoin == null ? 0 : leftJoin.Field<Double>("SQty"))
                  }).ToList();
            DataTable dtStock = DataLib.LINQResultToDataTable(stock);

            // The join below is an inner join, so a stock row with no matching product row here is
            // left out of the critical list.
            var pl = DataLib.GetQueryTable("Select ProductID, StockMinimumLevel From ProductModels");
            
            // The test is a strict less-than: with a minimum of 25, stock 20 is listed and stock
            // 25 is not.
            var stocklessthanminimum = (
                  from s1 in dtStock.AsEnumerable()
                  join pl1 in pl.AsEnumerable() on s1.Field<Int32>("ProductID") equals pl1.Field<Int32>("ProductID")
                  where s1.Field<Double>("StockQty") < pl1.Field<Double>("StockMinimumLevel")
                  select new
                  {
                      ProductID = s1.Field<Int32>("ProductID"),
                      PurchaseQty = s1.Field<Double>("PurchaseQty"),
                      SalesQty = s1.Field<Double>("SalesQty"),
                      StockQty = s1.Field<Double>("StockQty"),
                      StockMinimumLevel = pl1.Field<Double>("StockMinimumLevel")
                  }).ToList();

            DataTable criticalList = DataLib.LINQResultToDataTable(stocklessthanminimum);

            Session.Add("CriticalStock", criticalList);

            return View();
        }

        // GET: /Stock/DeadStock

        public ActionResult DeadStock()
        {

            // This marks the page as showing no results yet; the POST sets it to "Yes" after
            // building the table.
            ViewBag.Display = "Nos";

            return View();
        }

        // POST: /Stock/DeadStock

        [HttpPost]
        public ActionResult DeadStock(FormCollection form)
        {
            // If the DeadStockDate field is missing, the indexer returns null and ToString throws.
            string date = form["DeadStockDate"].ToString();
            // The en-GB culture reads the entered date day first, and input that does not parse
            // throws FormatException.
            DateTime purchaseDate = DateTime.Parse(date, CultureInfo.GetCultureInfo("en-GB"));
            // The date is rewritten in a fixed day-first text form that matches the dd/mm/yyyy
            // order CONVERT style 103 reads in the query.
            string purchaseDateText = purchaseDate.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
            // Only purchases whose header date is on or before the cutoff are summed, joining the
            // header and line tables on PurchaseID.
            var pq = " SELECT PurchaseTransModels.ProductID,SUM(Quantity) as PQty FROM PurchaseModels, PurchaseTransModels WHERE PurchaseModels.PurchaseID = PurchaseTransModels.PurchaseID and PurchaseDate <= CONVERT(datetime, '" + purchaseDateText + "',103)GROUP BY PurchaseTransModels.ProductID";           
            var p = DataLib.GetQueryTable(pq);
            // Sales are totalled over all dates, not limited by the cutoff, so the remainder is
            // purchases up to the date minus every recorded sale.
            var s = DataLib.GetQueryTable("Select ProductID, SUM(Quantity) as SQty From SalesTransModels GROUP BY ProductID");
            // Only products with a positive remainder are kept. For example, 40 bought by the
            // cutoff and 40 sold drops the row, while 40 bought and 10 sold stays with StockQty
            // 30.
            var stock = (
                  from pt in p.AsEnumerable()
                  join st in s.AsEnumerable() on pt.Field<Int32>("ProductID") equals st.Field<Int32>("ProductID") into tempJoin
                  from leftJoin in tempJoin.DefaultIfEmpty()
                  where (pt.Field<Double>("PQty") - (leftJoin == null ? 0 : leftJoin.Field<Double>("SQty"))) > 0
                  select new
                  {
                      ProductID = pt.Field<Int32>("ProductID"),
                      PurchaseQty = pt.Field<Double>("PQty"),
                      SalesQty = leftJoin == null ? 0 : leftJoin.Field<Double>("SQty"),
                      StockQty = pt.Field<Double>("PQty") - (leftJoin == null ? 0 : leftJoin.Field<Double>("SQty"))
                  }).ToList();          
            DataTable stockQtyList = DataLib.LINQResultToDataTable(stock);
            Session.Add("StockQtyList", stockQtyList);
            ViewBag.Display = "Yes";
            // The posted date text goes back to the view unchanged, not the parsed value.
            ViewBag.Date = date;

            return View();
        }

        /// <summary>
        /// This method is static and uses no request state, so it can be called without a
        /// controller instance. It repeats the CriticalStock computation and returns how many
        /// products are below their minimum, or 0 when none are.
        /// </summary>
        public static int CriticalStockCount()
        {
            var p = DataLib.GetQueryTable("Select ProductID, SUM(Quantity) as PQty From PurchaseTransModels GROUP BY ProductID");
            var s = DataLib.GetQueryTable("Select ProductID, SUM(Quantity) as SQty From SalesTransModels GROUP BY ProductID");
            var stock = (
                  from pt in p.AsEnumerable()
                  join st in s.AsEnumerable() on pt.Field<Int32>("ProductID") equals st.Field<Int32>("ProductID") into tempJoin
                  from leftJoin in tempJoin.DefaultIfEmpty()
                  select new
                  {
                      ProductID = pt.Field<Int32>("ProductID"),
                      PurchaseQty = pt.Field<Double>("PQty"),
                      SalesQty = leftJoin == null ? 0 : leftJoin.Field<Double>("SQty"),
                      StockQty = pt.Field<Double>("PQty") - (leftJoin == null ? 0 : leftJoin.Field<Double>("SQty"))
                  }).ToList();
            DataTable dtStock = DataLib.LINQResultToDataTable(stock);

            var pl = DataLib.GetQueryTable("Select ProductID, StockMinimumLevel From ProductModels");

            var stocklessthanminimum = (
                  from s1 in dtStock.AsEnumerable()
                  join pl1 in pl.AsEnumerable() on s1.Field<Int32>("ProductID") equals pl1.Field<Int32>("ProductID")
                  where s1.Field<Double>("StockQty") < pl1.Field<Double>("StockMinimumLevel")
                  select new
                  {
                      ProductID = s1.Field<Int32>("ProductID"),
                      PurchaseQty = s1.Field<Double>("PurchaseQty"),
                      SalesQty = s1.Field<Double>("SalesQty"),
                      StockQty = s1.Field<Double>("StockQty"),
                      StockMinimumLevel = pl1.Field<Double>("StockMinimumLevel")
                  }).ToList();

            DataTable criticalList = DataLib.LINQResultToDataTable(stocklessthanminimum);
            if (criticalList.Rows.Count > 0) { return criticalList.Rows.Count; } else { return 0; }
        }
    }
}
