/*
 * Checks sign-in enforcement and the dashboard figures. Anonymous or wrongly signed-in clients are
 * built from the shared client's address but have no session, so they land on the login page. The
 * dashboard test reads the page before and after inserting its rows and compares differences,
 * because rows from other tests are already there.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Ret.Tests
{
    [Collection("Site")]
    public class StartTests
    {
        private readonly Site site;

        public StartTests(Site site)
        {
            this.site = site;
        }

        [Fact]
        public void AnonymousVisitorIsSentToSignIn()
        {
            // A bare HttpClient has no session cookie and follows redirects, so RequestUri shows
            // where the request finally ended.
            using (var anonymous = new HttpClient { BaseAddress = site.Client.BaseAddress })
            {
                HttpResponseMessage response = anonymous.GetAsync("/Dashboard/Index").Result;
                Assert.EndsWith("/Login/Index", response.RequestMessage.RequestUri.AbsolutePath);
                Assert.Contains("name=\"Password\"", Site.Read(response));

                site.Sql("insert into PurchaseModels values (9101, 9101, '2026-01-05 00:00:00', 1, 10, 0, 10, 1);"
                    + "insert into SupplyOrderModels values (9101, 9101, '2026-01-05 00:00:00', '1', 10, 0, 10, 0, 1);");
                // The anonymous delete posts must end on the login page and leave both 9101 rows
                // in place, checked as "1|1".
                Assert.EndsWith("/Login/Index", anonymous.PostAsync("/Purchase/Delete/9101", null).Result.RequestMessage.RequestUri.AbsolutePath);
                Assert.EndsWith("/Login/Index", anonymous.PostAsync("/SupplyOrder/Delete/9101", null).Result.RequestMessage.RequestUri.AbsolutePath);
                Assert.Equal("1|1", site.Sql("select (select count(*) from PurchaseModels where PurchaseID = 9101), (select count(*) from SupplyOrderModels where SupplyOrderID = 9101)"));
            }
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            using (var other = new HttpClient { BaseAddress = site.Client.BaseAddress })
            {
                var form = new FormUrlEncodedContent(new[] { new System.Collections.Generic.KeyValuePair<string, string>("UserName", "admin"), new("Password", "nope") });
                string page = Site.Read(other.PostAsync("/Login/Index", form).Result);
                Assert.Contains("Wrong user name or password", page);
                // The refused sign-in must not leave a session, so the dashboard still sends this
                // client to the login page.
                Assert.EndsWith("/Login/Index", other.GetAsync("/Dashboard/Index").Result.RequestMessage.RequestUri.AbsolutePath);
            }
        }

        [Fact]
        public void DashboardFollowsSalesPurchasesAndPayments()
        {
            string before = site.Get("/Dashboard/Index");
            string today = DateTime.Today.ToString("yyyy-MM-dd");
            // Takes the first of the previous month, or of February when today is in January. The
            // date stays in the current year but outside today and this month; for example,
            // 2026-05-15 gives 2026-04-01.
            string lastMonth = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(DateTime.Today.Month == 1 ? 1 : -1).ToString("yyyy-MM-dd");
            site.Sql("insert into SalesModels values (9001, '" + today + " 00:00:00', 123456.5);"
                + "insert into SalesModels values (9002, '" + lastMonth + " 00:00:00', 1000);"
                + "insert into CustomerPaymentModels values (9001, '" + today + " 00:00:00', 20000);"
                + "insert into CustomerPaymentModels values (9002, '" + lastMonth + " 00:00:00', 500);"
                + "insert into PurchaseModels values (9001, 9001, '" + today + " 00:00:00', 1, 1000, 180, 1180, 1);"
                + "insert into VenderPaymentModels values (9001, 1, '" + today + " 00:00:00', 700, 'P', 'Others', 'Cash', 1);");
            string after = site.Get("/Dashboard/Index");
            double Delta(string id) => Site.Number(Site.Cell(after, id)) - Site.Number(Site.Cell(before, id));

            // Only today's 20000 counts as received today, while the total adds the other month's
            // 500, giving 20500.
            Assert.Equal(20000, Delta("TodayPayRec"));
            Assert.Equal(20500, Delta("TotalPayRec"));
            // Sales are 123456.5 + 1000 = 124456.5, and the balance is sales minus receipts:
            // 124456.5 − 20500.
            Assert.Equal(124456.5, Delta("SaleSum"));
            Assert.Equal(124456.5 - 20500, Delta("Balance"), 3);
            Assert.Equal(700, Delta("TodayPayPay"));
            // The purchase total is 1180 (1000 plus 180 GST), so outstanding is 1180 − 700 paid =
            // 480, and stock value moves by purchases minus sales.
            Assert.Equal(1180, Delta("PurSum"));
            Assert.Equal(480, Delta("Outstanding"));
            Assert.Equal(1180 - 124456.5, Delta("StockSum"), 3);
            // Expects grouping in twos above the last three digits with two decimals, e.g.
            // 12,34,567.89.
            Assert.Matches(@"^\d{1,2}(,\d\d)*,\d{3}\.\d\d$", Site.Cell(after, "Balance"));

            var beforeMonths = System.Text.RegularExpressions.Regex.Matches(before, "class=\"month\">([^<]*)<");
            var afterMonths = System.Text.RegularExpressions.Regex.Matches(after, "class=\"month\">([^<]*)<");
            // Month cells appear in calendar order, so Month − 1 indexes this month. Only today's
            // 123456.5 sale falls in it.
            int month = DateTime.Today.Month - 1;
            Assert.Equal(123456.5, Site.Number(afterMonths[month].Groups[1].Value) - Site.Number(beforeMonths[month].Groups[1].Value));
        }
    }
}
