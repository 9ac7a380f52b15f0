/*
 * Builds the dashboard figures: totals of customer and vendor payments, sales and purchases are
 * read through the EF context, formatted with TextLib.IndianRuppes and put in ViewData for the
 * view. Monthly sale totals for the current year come from raw SQL through DataLib.GetCellItems,
 * one query per month. The controller owns the context and releases it in Dispose.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Ret
{
    [FilterConfig.CheckLoginStatus]
    public class DashboardController : Controller
    {
        public dbContext db = new dbContext();
        public ActionResult Index()
        {
            // DefaultIfEmpty(0) makes Sum return 0 on an empty table, so every figure below has a
            // value even with no rows.
            double TodayPayRec = db.CustomerPaymentModels.Where(d => d.TransactionDate == DateTime.Today).Select(r => r.Amount).DefaultIfEmpty(0).Sum();
            ViewData["TodayPayRec"] = TextLib.IndianRuppes(TodayPayRec);
            double TotalPayRec = db.CustomerPaymentModels.Select(r => r.Amount).DefaultIfEmpty(0).Sum();
            ViewData["TotalPayRec"] = TextLib.IndianRuppes(TotalPayRec);

            double SaleSum = db.SalesModels.Select(r => r.SaleTotal).DefaultIfEmpty(0).Sum();
            ViewData["SaleSum"] = TextLib.IndianRuppes(SaleSum);
            // This is sales not yet paid for: sales of 50,000 minus 32,000 received gives 18,000.
            double Balance = SaleSum - TotalPayRec;
            ViewData["Balance"] = TextLib.IndianRuppes(Balance);//pending

            double TodayPayPay = db.VenderPaymentModels.Where(d => d.TransactionDate == DateTime.Today).Select(r => r.Amount).DefaultIfEmpty(0).Sum();
            ViewData["TodayPayPay"] = TextLib.IndianRuppes(TodayPayPay);
            double TotalPayPay = db.VenderPaymentModels.Select(r => r.Amount).DefaultIfEmpty(0).Sum();
            ViewData["TotalPayPay"] = TextLib.IndianRuppes(TotalPayPay);//total paid

            double PurSum = db.PurchaseModels.Select(r => r.PurchaseTotal).DefaultIfEmpty(0).Sum();
            ViewData["PurSum"] = TextLib.IndianRuppes(PurSum);
            double Outstanding = PurSum - TotalPayPay;
            ViewData["Outstanding"] = TextLib.IndianRuppes(Outstanding);//outstanding

            // Index i holds month i+1 of the current year, as the string returned by
            // GetSaleMonthWise.
            string[] SaleList = new string[12];
            for (int i = 0; i < 12; i++)
            {
                SaleList[i] = GetSaleMonthWise(DateTime.Today.Year, (i + 1));
            }
            ViewData["SaleList"] = SaleList;
            ViewBag.PurchaseSum = TextLib.GetDouble(DataLib.GetCellItems("Select SUM(PurchaseTotal) From PurchaseModels"));
            ViewBag.SaleTotal = TextLib.GetDouble(DataLib.GetCellItems("Select SUM(SaleTotal) From SalesModels"));
            // ViewBag and ViewData share one dictionary, so these keys read the two sums set just
            // above.
            ViewBag.StockSum = Convert.ToDouble(ViewData["PurchaseSum"]) - Convert.ToDouble(ViewData["SaleTotal"]);
            return View();
        }
        public string GetSaleMonthWise(int Year, int Month)
        {
            int MonthDay = DateTime.DaysInMonth(Year, Month);
            // The dates are built day-first to match SQL Server style 103, so February 2024 gives
            // 01-2-2024 to 29-2-2024.
            string StartDate = "01-" + Month.ToString() + "-" + Year.ToString();
            string EndDate = MonthDay.ToString() + "-" + Month.ToString() + "-" + Year.ToString();
            string TotalSale = DataLib.GetCellItems("select sum(SaleTotal) from SalesModels where SalesDate between convert(datetime,'" + StartDate + "',103) and convert(datetime,'" + EndDate + "',103)");
            // An empty cell result becomes "0", so every month has a number.
            if (TotalSale.Equals(""))
            {
                return "0";
            }
            return TotalSale;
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
