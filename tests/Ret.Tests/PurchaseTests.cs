/*
 * Exercises the purchase screens of the running site: building an item list through the AJAX
 * endpoints, saving it with a new vender, the search, sort and paging endpoint, edit, delete and
 * vender payments. The site keeps the item list between requests of the shared client, so each
 * test opens a Create or Edit page before changing it. Items parses one JSON reply, and
 * SeedPurchase writes a vender, a purchase and two lines straight into the database.
 */
using System.Linq;
using System.Text.Json;
using Xunit;

namespace Ret.Tests
{
    [Collection("Site")]
    public class PurchaseTests
    {
        private readonly Site site;

        public PurchaseTests(Site site)
        {
            this.site = site;
        }

        private JsonElement Items(string url)
        {
            return JsonDocument.Parse(site.Get(url)).RootElement;
        }

        private int SeedPurchase(string vender, double total)
        {
            // ifnull makes the first id 1 on an empty table; the next id is one past the current
            // highest.
            int id = int.Parse(site.Sql("select ifnull(max(PurchaseID), 0) + 1 from PurchaseModels"));
            int venderID = int.Parse(site.Sql("select ifnull(max(VenderID), 0) + 1 from VenderModels"));
            // The purchase's serial equals its id, and its value and total are the given amount
            // with GST 0. The lines are 2 at 100 (200, GST 36 at 18) and 1 at 50 (50, GST 2.5 at
            // 5), which need not add up to that amount.
            site.Sql($"insert into VenderModels (VenderID, VenderName, CompanyID) values ({venderID}, '{vender}', 1);"
                + $"insert into PurchaseModels values ({id}, {id}, '2026-01-05 00:00:00', {venderID}, {total}, 0, {total}, 1);"
                + $"insert into PurchaseTransModels values ({id * 10}, {id}, 1, 1, 2, 1, 100, 200, 18, 36, 'P', 1);"
                + $"insert into PurchaseTransModels values ({id * 10 + 1}, {id}, 2, 2, 1, 1, 50, 50, 5, 2.5, 'P', 1);");
            return id;
        }

        [Fact]
        public void CreateWithItemsAndANewVenderStoresPurchaseItemsAndVender()
        {
            site.Get("/Purchase/Create");
            Items("/Purchase/AddTransData?iID=1&iQty=1000&iRate=350&iType=P");
            Items("/Purchase/AddTransData?iID=1&iQty=1&iRate=1&iType=P");
            JsonElement items = Items("/Purchase/AddTransData?iID=2&iQty=2&iRate=1200&iType=P");
            // Traced: 1000 at 350 is 350000 with 63000 GST, 1 at 1 is 1 with 0.18 GST, and 2 at
            // 1200 is 2400 with 120 GST, giving 352401 plus 63120.18, which is 415521.18.
            Assert.Equal("4,15,521.18", items[2].GetProperty("GrandTotal").GetString());
            items = Items("/Purchase/RemoveTransData?iSer=2");
            Assert.Equal(new[] { 1, 3 }, items.EnumerateArray().Select(i => i.GetProperty("SerNo").GetInt32()));
            // Without the 1 at 1 line, the sums drop to 352400, 63120 and 415520.
            Assert.Equal("3,52,400.00|63,120.00|4,15,520.00", string.Join("|", new[] { "TotalAmount", "TotalGST", "GrandTotal" }.Select(f => items[1].GetProperty(f).GetString())));
            Assert.Equal("Nos", items[0].GetProperty("Unit").GetString());
            // AutoFillData answers with one JSON string whose fields are joined by ^.
            Assert.Equal("\"Hour^18^500\"", site.Get("/Purchase/AutoFillData?iID=1&iType=S"));

            // VenderHiddenID 0 together with the vender fields creates a new vender row, which the
            // lookup by name below finds.
            site.Post("/Purchase/Create", "CompanyID", "2", "PurchaseDate", "2026-12-10", "VenderHiddenID", "0", "VenderName", "Shree Traders", "Address", "Main Road",
                "State", "KA", "City", "Mysuru", "Mobile", "9811111111", "WhatsApp", "9811111112", "Email", "s@t.in", "GSTNo", "29ABC");

            string vender = site.Sql("select VenderID from VenderModels where VenderName = 'Shree Traders'");
            Assert.Equal("Mysuru|9811111112|29ABC", site.Sql($"select City, Whatsup, GSTNo from VenderModels where VenderID = {vender}"));
            string purchase = site.Sql($"select PurchaseID from PurchaseModels where VenderID = {vender}");
            // The stored value, GST and total are the item list's sums, held as reals.
            Assert.Equal("1|352400.0|63120.0|415520.0", site.Sql($"select SerialNo, PurchaseValue, PurchaseGST, PurchaseTotal from PurchaseModels where PurchaseID = {purchase}"));
            // Each line's GST is Amount times slab over 100: 350000 at 18 gives 63000, and 2400 at
            // 5 gives 120.
            Assert.Equal("1|1|1000.0|63000.0\n3|2|2.0|120.0", site.Sql($"select ProductSerNo, ProductID, Quantity, GSTAmount from PurchaseTransModels where PurchaseID = {purchase} order by ProductSerNo"));
        }

        [Fact]
        public void GetIndexSearchesSortsAndPages()
        {
            SeedPurchase("Zeta Search Supplies", 700);
            SeedPurchase("Alpha Search Supplies", 900);
            SeedPurchase("Other Vender", 100);
            string[] Names(string json) => JsonDocument.Parse(json).RootElement.GetProperty("data").EnumerateArray().Select(p => p.GetProperty("VenderName").GetString()).ToArray();

            // Sorts on column 1, named PurchaseTotal, ascending and filters on the vender name
            // text, so the third purchase drops out and 700 comes before 900; recordsTotal counts
            // the two matches.
            string json = site.Post("/Purchase/GetIndex", "draw", "3", "start", "0", "length", "10", "order[0][column]", "1", "order[0][dir]", "asc",
                "columns[1][name]", "PurchaseTotal", "search[value]", "Search Supplies");
            Assert.Equal(new[] { "Zeta Search Supplies", "Alpha Search Supplies" }, Names(json));
            Assert.Equal(2, JsonDocument.Parse(json).RootElement.GetProperty("recordsTotal").GetInt32());

            // Sorted by VenderName, the matches run Alpha then Zeta, and start 1 with length 1
            // leaves only Zeta.
            json = site.Post("/Purchase/GetIndex", "draw", "4", "start", "1", "length", "1", "order[0][column]", "0", "order[0][dir]", "asc",
                "columns[0][name]", "VenderName", "search[value]", "Search Supplies");
            Assert.Equal(new[] { "Zeta Search Supplies" }, Names(json));
        }

        [Fact]
        public void EditReplacesTheItems()
        {
            int id = SeedPurchase("Edit Vender", 250);
            string vender = site.Sql($"select VenderID from PurchaseModels where PurchaseID = {id}");
            string page = site.Get($"/Purchase/Edit/{id}");
            // The edit page calls LoadTransData with the purchase id and the vender id, which
            // reloads the saved lines into the list.
            Assert.Contains($"LoadTransData('{id}','{vender}');", page);
            Assert.Contains("value=\"Edit Vender\"", page);
            Assert.Equal(2, Items($"/Purchase/LoadTransData?PurID={id}").GetArrayLength());
            Items("/Purchase/RemoveTransData?iSer=1");
            Items("/Purchase/AddTransData?iID=1&iQty=4&iRate=100&iType=P");

            site.Post("/Purchase/Edit", "PurchaseID", id.ToString(), "CompanyID", "1", "PurchaseDate", "2026-02-01", "VenderHiddenID", vender);

            Assert.Equal("2|2|1.0\n3|1|4.0", site.Sql($"select ProductSerNo, ProductID, Quantity from PurchaseTransModels where PurchaseID = {id} order by ProductSerNo"));
            // Value is 50 plus 400, which is 450, and GST is 2.5 plus 72, which is 74.5; the
            // posted date is stored with a midnight time, and the serial is unchanged.
            Assert.Equal($"{id}|450.0|74.5|2026-02-01 00:00:00", site.Sql($"select SerialNo, PurchaseValue, PurchaseGST, PurchaseDate from PurchaseModels where PurchaseID = {id}"));
        }

        [Fact]
        public void DeleteRemovesPurchaseAndItems()
        {
            int id = SeedPurchase("Delete Vender", 250);
            Assert.Contains("Delete purchase", site.Get($"/Purchase/Delete/{id}"));
            site.Post($"/Purchase/Delete/{id}");
            // Both counts are 0, so the lines go with their purchase.
            Assert.Equal("0|0", site.Sql($"select (select count(*) from PurchaseModels where PurchaseID = {id}), (select count(*) from PurchaseTransModels where PurchaseID = {id})"));
        }

        [Fact]
        public void PaymentIsStoredAndAReceiptNegative()
        {
            int id = SeedPurchase("Payment Vender", 250);
            string vender = site.Sql($"select VenderID from PurchaseModels where PurchaseID = {id}");
            Assert.Contains("Vender: Payment Vender", site.Get($"/Purchase/Payment/{vender}"));
            site.Post($"/Purchase/Payment/{vender}", "PaymentMethod", "P", "PaymentType", "Part Payment", "PaymentMode", "Cash", "Amount", "300", "TransactionDate", "2026-03-01");
            site.Get($"/Purchase/Payment/{vender}");
            site.Post($"/Purchase/Payment/{vender}", "PaymentMethod", "R", "PaymentType", "Others", "PaymentMode", "Cheque", "Amount", "120", "TransactionDate", "2026-03-02");
            // The R entry of 120 is stored as -120 and the P entry stays 300; both rows take
            // CompanyID 1, which the form does not send.
            Assert.Equal("P|300.0|Part Payment|Cash|1\nR|-120.0|Others|Cheque|1",
                site.Sql($"select PaymentMethod, Amount, PaymentType, PaymentMode, CompanyID from VenderPaymentModels where VenderID = {vender} order by PaymentID"));
        }
    }
}
