/*
 * Checks supply orders from numbering through create, pending, progress, edit and delete. Items
 * are built up with the AddTransData, LoadTransData and RemoveTransData GETs, and the following
 * Create or Edit post stores them without listing them. That means the item list lives in the
 * signed-in client's server-side state between requests, so those calls must come first and in
 * order. SeedOrder writes a ready order directly for the tests that don't go through Create.
 */
using System.Text.Json;
using Xunit;

namespace Ret.Tests
{
    [Collection("Site")]
    public class SupplyOrderTests
    {
        private readonly Site site;

        public SupplyOrderTests(Site site)
        {
            this.site = site;
        }

        private int SeedOrder(int customer, double progress)
        {
            // Seeds one line of 3 × 100 = 300 with 18% GST of 54, so the header holds 300, 54 and
            // 354. The id doubles as the serial number, and the customer id is stored as text.
            int id = int.Parse(site.Sql("select ifnull(max(SupplyOrderID), 0) + 1 from SupplyOrderModels"));
            site.Sql($"insert into SupplyOrderModels values ({id}, {id}, '2026-02-01 00:00:00', '{customer}', 300, 54, 354, {progress}, 1);"
                + $"insert into SupplyOrderTransModels values ({id * 10}, {id}, 1, 1, 3, 1, 100, 300, 18, 54, 'P', 1);");
            return id;
        }

        [Fact]
        public void CreateWithANewCustomerStoresOrderItemsAndCustomer()
        {
            // The next number is company 2's highest serial plus one, shown with the seeded short
            // code as "Sup/SC/n".
            string serial = site.Sql("select ifnull(max(SerialNo), 0) + 1 from SupplyOrderModels where CompanyID = 2");
            Assert.Equal($"\"Sup/SC/{serial}\"", site.Get("/SupplyOrder/GetSupplyOrderNo?CompID=2"));
            site.Get("/SupplyOrder/Create");
            site.Get("/SupplyOrder/AddTransData?iID=2&iQty=2&iRate=1000&iType=P");
            JsonElement items = JsonDocument.Parse(site.Get("/SupplyOrder/AddTransData?iID=1&iQty=3&iRate=500&iType=S")).RootElement;
            // Steel rod uses the 5% slab, so 2 × 1000 plus 100 is 2100. Delivery uses the Hour
            // unit and 18%, so 3 × 500 plus 270 is 1770. The second item's GrandTotal is the
            // running 3870.
            Assert.Equal("Delivery|Hour|3,870.00", items[1].GetProperty("ItemName").GetString() + "|" + items[1].GetProperty("Unit").GetString() + "|" + items[1].GetProperty("GrandTotal").GetString());

            // CustomerHiddenID 0 makes the post create a customer from the remaining fields, and
            // the test expects that customer stored with company 1.
            site.Post("/SupplyOrder/Create", "CompanyID", "2", "SupplyOrderDate", "2026-12-13", "CustomerHiddenID", "0", "CustomerName", "Order Customer", "Address", "Lane 1",
                "State", "KA", "City", "Hubli", "Mobile", "9500000001", "WhatsApp", "9500000002", "Email", "o@c.in", "ProfessionID", "3");

            string customer = site.Sql("select CustomerID from CustomerModels where CustomerName = 'Order Customer'");
            Assert.Equal("Hubli|9500000002|3|1", site.Sql($"select City, Whatup, ProfessionID, CompanyID from CustomerModels where CustomerID = {customer}"));
            // CustomerID is a text column here, so the id is quoted.
            string order = site.Sql($"select SupplyOrderID from SupplyOrderModels where CustomerID = '{customer}'");
            // 2000 + 1500 = 3500 value, 100 + 270 = 370 GST, and progress starts at 0.
            Assert.Equal($"{serial}|2|3500.0|370.0|3870.0|0.0", site.Sql($"select SerialNo, CompanyID, SupplyOrderValue, SupplyOrderGST, SupplyOrderTotal, Progress from SupplyOrderModels where SupplyOrderID = {order}"));
            Assert.Equal("1|2|P|1|100.0\n2|1|S|2|270.0", site.Sql($"select ProductSerNo, ProductID, ItemType, UnitID, GSTAmount from SupplyOrderTransModels where SupplyOrderID = {order} order by ProductSerNo"));
            Assert.Contains("Order Customer", site.Get("/SupplyOrder/Index"));
        }

        [Fact]
        public void PendingListsOrdersUnderFullProgressAndProgressUpdates()
        {
            site.Sql("insert into CustomerModels (CustomerID, CustomerName, CompanyID) values (601, 'Pending Customer', 1), (602, 'Finished Customer', 1)");
            int pending = SeedOrder(601, 40);
            SeedOrder(602, 100);
            string page = site.Get("/SupplyOrder/PendingSupplyOrder");
            Assert.Contains("Pending Customer", page);
            // Pending means progress below 100, so the order at 40 is listed and the one at 100 is
            // not.
            Assert.DoesNotContain("Finished Customer", page);

            site.Post("/SupplyOrder/UpdateProgress", "SupplyOrderID", pending.ToString(), "NewProgress", "100");
            Assert.Equal("100.0", site.Sql($"select Progress from SupplyOrderModels where SupplyOrderID = {pending}"));
            Assert.DoesNotContain("Pending Customer", site.Get("/SupplyOrder/PendingSupplyOrder"));
        }

        [Fact]
        public void EditReplacesTheItems()
        {
            site.Sql("insert into CustomerModels (CustomerID, CustomerName, CompanyID) values (611, 'Edit Customer', 1)");
            int id = SeedOrder(611, 25);
            Assert.Contains($"LoadTransData('{id}','611');", site.Get($"/SupplyOrder/Edit/{id}"));
            // Loads the stored item as serial 1, adds product 2 as serial 2, then removes serial
            // 1. Only the new line is saved, and it keeps serial 2.
            site.Get($"/SupplyOrder/LoadTransData?SupID={id}");
            site.Get("/SupplyOrder/AddTransData?iID=2&iQty=1&iRate=200&iType=P");
            site.Get("/SupplyOrder/RemoveTransData?iSer=1");

            site.Post("/SupplyOrder/Edit", "SupplyOrderID", id.ToString(), "Progress", "25", "CompanyID", "1", "SupplyOrderDate", "2026-02-02", "CustomerHiddenID", "611");

            Assert.Equal("2|2|1.0|1", site.Sql($"select ProductSerNo, ProductID, Quantity, CompanyID from SupplyOrderTransModels where SupplyOrderID = {id}"));
            // 1 × 200 at 5% gives 10 GST and 210 total, and the serial still equals the id from
            // SeedOrder.
            Assert.Equal($"{id}|611|200.0|10.0|210.0|25.0", site.Sql($"select SerialNo, CustomerID, SupplyOrderValue, SupplyOrderGST, SupplyOrderTotal, Progress from SupplyOrderModels where SupplyOrderID = {id}"));
        }

        [Fact]
        public void DeleteRemovesOrderAndItems()
        {
            int id = SeedOrder(1, 0);
            Assert.Contains("Delete this supply order", site.Get($"/SupplyOrder/Delete/{id}"));
            site.Post($"/SupplyOrder/Delete/{id}");
            Assert.Equal("0|0", site.Sql($"select (select count(*) from SupplyOrderModels where SupplyOrderID = {id}), (select count(*) from SupplyOrderTransModels where SupplyOrderID = {id})"));
        }
    }
}
