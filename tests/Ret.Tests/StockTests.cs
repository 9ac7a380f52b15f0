/*
 * Checks the stock reports against purchase and sale rows written straight into the database. The
 * helpers give each new purchase, purchase line and sale line the next free id, so tests can add
 * rows on top of what others left. Product ids 301–306 and names beginning "Stock" keep each
 * report row unique, and Row picks that row's cell texts out of the page.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Ret.Tests
{
    [Collection("Site")]
    public class StockTests
    {
        private readonly Site site;

        public StockTests(Site site)
        {
            this.site = site;
        }

        private void Product(int id, string name, double rate, double minimum)
        {
            site.Sql($"insert into ProductModels values ({id}, '{name}', 1, 1, {rate}, {minimum})");
        }

        private void Bought(int product, double quantity, string date = "2026-01-10")
        {
            // Returns max + 1, or 1 on an empty table. The same number is used as the purchase
            // serial, and times ten as the line id.
            int id = int.Parse(site.Sql("select ifnull(max(PurchaseID), 0) + 1 from PurchaseModels"));
            site.Sql($"insert into PurchaseModels values ({id}, {id}, '{date} 00:00:00', 1, 0, 0, 0, 1);"
                + $"insert into PurchaseTransModels values ({id * 10}, {id}, 1, {product}, {quantity}, 1, 1, 1, 0, 0, 'P', 1);");
        }

        private void Sold(int product, double quantity)
        {
            site.Sql($"insert into SalesTransModels values ((select ifnull(max(SalesTransID), 0) + 1 from SalesTransModels), 1, {product}, {quantity})");
        }

        /// <summary>The cells of the table row that names the product; null when there is none.</summary>
        private static string[] Row(string html, string name)
        {
            // The tempered pattern keeps each match inside a single row. The row must contain
            // ">name<" exactly, and only cells without nested tags are captured.
            Match row = Regex.Matches(html, @"<tr>(?:(?!</tr>).)*</tr>", RegexOptions.Singleline).FirstOrDefault(m => m.Value.Contains(">" + name + "<"));
            return row == null ? null : Regex.Matches(row.Value, @"<td[^>]*>([^<]*)</td>").Select(m => m.Groups[1].Value).ToArray();
        }

        [Fact]
        public void QuantityAndValueWiseShowWhatIsLeft()
        {
            Product(301, "Stock Sold Some", 100, 0);
            Product(302, "Stock Never Sold", 20, 0);
            Bought(301, 6);
            Bought(301, 4);
            Sold(301, 4);
            Bought(302, 5);

            string page = site.Get("/Stock/StockQuantityWise");
            // 6 + 4 bought, 4 sold, 6 left. The value-wise report then shows 6 × 100 = 600.00.
            Assert.Equal(new[] { "Stock Sold Some", "10", "4", "6" }, Row(page, "Stock Sold Some"));
            Assert.Equal(new[] { "Stock Never Sold", "5", "0", "5" }, Row(page, "Stock Never Sold"));

            page = site.Get("/Stock/StockValueWise");
            Assert.Equal(new[] { "Stock Sold Some", "6", "100.00", "600.00" }, Row(page, "Stock Sold Some"));
            Assert.Equal(new[] { "Stock Never Sold", "5", "20.00", "100.00" }, Row(page, "Stock Never Sold"));
        }

        [Fact]
        public void CriticalStockListsProductsBelowTheirMinimumAndTheDashboardAgrees()
        {
            Product(303, "Stock Below Minimum", 1, 10);
            Product(304, "Stock At Minimum", 1, 5);
            Bought(303, 12);
            Sold(303, 3);
            Bought(304, 5);

            string page = site.Get("/Stock/CriticalStock");
            // 12 − 3 = 9 is below the minimum of 10, so it is listed. 304 holds 5 against a
            // minimum of 5 and is left out, so only stock strictly below the minimum counts.
            Assert.Equal(new[] { "Stock Below Minimum", "12", "3", "9", "10" }, Row(page, "Stock Below Minimum"));
            Assert.Null(Row(page, "Stock At Minimum"));
            // One <tr> is the header, so the remaining rows (including other tests' products) are
            // what the dashboard figure must equal.
            int rows = Regex.Matches(page, "<tr>").Count - 1;
            Assert.Equal(rows.ToString(), Site.Cell(site.Get("/Dashboard/Index"), "CriticalStock"));
        }

        [Fact]
        public void DeadStockCountsPurchasesUpToTheDateAndDropsWhatIsGone()
        {
            Product(305, "Stock Old Purchase", 1, 0);
            Product(306, "Stock All Sold", 1, 0);
            Bought(305, 8, "2026-01-10");
            Bought(305, 5, "2026-06-10");
            Sold(305, 3);
            Bought(306, 2, "2026-01-10");
            Sold(306, 2);

            // The date is posted as dd/MM/yyyy. Only the January purchase of 8 is on or before it,
            // while all 3 sold count, leaving 5. Stock All Sold nets 2 − 2 = 0 and is dropped.
            string page = site.Post("/Stock/DeadStock", "DeadStockDate", "31/03/2026");
            Assert.Contains("Stock left of purchases up to 31/03/2026", page);
            Assert.Equal(new[] { "Stock Old Purchase", "8", "3", "5" }, Row(page, "Stock Old Purchase"));
            Assert.Null(Row(page, "Stock All Sold"));
        }
    }
}
