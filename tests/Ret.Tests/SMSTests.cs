/*
 * Tests the SMS pages through the shared Site fixture. Each test posts forms, then checks three
 * things: the returned page, the database rows, and the JSON lines the site appends to
 * App_Data/SentSMS.txt, one per message. All tests in the "Site" collection share one database, so
 * each test uses its own mobile numbers and row ids so that other tests' rows never match its
 * queries.
 */
using System.IO;
using System.Linq;
using System.Text.Json;
using Xunit;

namespace Ret.Tests
{
    [Collection("Site")]
    public class SMSTests
    {
        private readonly Site site;

        public SMSTests(Site site)
        {
            this.site = site;
        }

        /// <summary>What the SMS stand-in recorded for the number, one form a message.</summary>
        private JsonElement[] Sent(string mobile)
        {
            // A missing file means nothing has been sent and gives an empty array. Otherwise every
            // line is parsed as one JSON object, and only those whose Mobile matches are kept, so
            // messages from other tests are ignored.
            string file = Path.Combine(site.Root, "App_Data", "SentSMS.txt");
            return (File.Exists(file) ? File.ReadAllLines(file) : new string[0]).Select(l => JsonDocument.Parse(l).RootElement)
                .Where(r => r.GetProperty("Mobile").GetString() == mobile).ToArray();
        }

        [Fact]
        public void SingleSMSIsLoggedSentAndLinkedToItsCustomerOrANewUnknownOne()
        {
            site.Sql("insert into CustomerModels (CustomerID, CustomerName, Mobile, CompanyID) values (501, 'Known Customer', '9600000501', 1)");
            string page = site.Post("/SMS/SMSSingle", "Mobile", "9600000501", "Message", "Hello");
            Assert.Contains("ShowMessage('SMS Send Successfully!');", page);
            // sqlite3 separates columns with '|', so this reads as CustomerID 501 with an SMSCount
            // of 1 for a five-character message.
            Assert.Equal("501|1|Hello", site.Sql("select CustomerID, SMSCount, SMSMessage from SMSTransModels where Mobile = '9600000501'"));
            JsonElement sent = Assert.Single(Sent("9600000501"));
            Assert.Equal("Hello|English", sent.GetProperty("Message").GetString() + "|" + sent.GetProperty("Language").GetString());

            // 161 characters is one past the 160 of a single part, and the row is expected to
            // record a count of 2.
            string longText = new string('x', 161);
            site.Post("/SMS/SMSSingle", "Mobile", "9600000502", "Message", longText);
            // No customer has 9600000502, so the send is expected to create one named 'Unknown'
            // and link the SMS row to that new ID.
            string customer = site.Sql("select CustomerID from CustomerModels where Mobile = '9600000502' and CustomerName = 'Unknown'");
            Assert.Equal(customer + "|2", site.Sql("select CustomerID, SMSCount from SMSTransModels where Mobile = '9600000502'"));
            Assert.Equal(longText, Assert.Single(Sent("9600000502")).GetProperty("Message").GetString());
        }

        [Fact]
        public void MultipleSMSGoesToEachCustomerByID()
        {
            site.Sql("insert into CustomerModels (CustomerID, CustomerName, Mobile, CompanyID) values (511, 'First', '9600000511', 1);"
                + "insert into CustomerModels (CustomerID, CustomerName, Mobile, CompanyID) values (512, 'Second', '9600000512', 1);");
            // CustomerIDs is a comma-separated list, and the success text carries how many
            // messages went out.
            string page = site.Post("/SMS/SMSMultiple", "CustomerIDs", "511,512", "Message", "Sale today");
            Assert.Contains("ShowMessage('2 SMS Send Successfully!');", page);
            Assert.Equal("511|9600000511\n512|9600000512", site.Sql("select CustomerID, Mobile from SMSTransModels where SMSMessage = 'Sale today' order by CustomerID"));
            Assert.Single(Sent("9600000511"));
            Assert.Single(Sent("9600000512"));
        }

        [Fact]
        public void DeleteHistoryRemovesTheRowAndShowsTheList()
        {
            // The explicit ids 9501 and 9502 let the test delete one row and then check that the
            // other survives.
            site.Sql("insert into SMSTransModels values (9501, '2026-01-01 10:00:00', 1, 'Old message', '9600000521', 1);"
                + "insert into SMSTransModels values (9502, '2026-01-01 11:00:00', 1, 'Kept message', '9600000522', 1);");
            Assert.Contains("Old message", site.Get("/SMS/History"));
            string page = site.Post("/SMS/DeleteHistory/9501");
            Assert.DoesNotContain("Old message", page);
            Assert.Contains("Kept message", page);
            Assert.Equal("0", site.Sql("select count(*) from SMSTransModels where SMSTransID = 9501"));
        }

        [Fact]
        public void SetupIsCreatedOnFirstVisitSavedAndSentWithEachSMS()
        {
            // Emptying the table makes the next GET a first visit, which is expected to create row
            // 1 with empty Sender and UserName.
            site.Sql("delete from SMSSetupModels");
            site.Get("/SMS/SMSSetup");
            Assert.Equal("1||", site.Sql("select SmsSetupID, Sender, UserName from SMSSetupModels"));
            site.Post("/SMS/SMSSetup", "SmsSetupID", "1", "SMSProviderName", "Local", "Sender", "RETAIL", "RequestID", "R1", "RouteID", "4",
                "UserName", "shop", "Password", "secret", "SMSType", "Text");
            Assert.Contains("value=\"RETAIL\"", site.Get("/SMS/SMSSetup"));

            site.Post("/SMS/SMSSingle", "Mobile", "9600000531", "Message", "With setup");
            JsonElement sent = Assert.Single(Sent("9600000531"));
            // The sent record is expected to carry Sender, UserName, Password and RouteID from the
            // saved setup.
            Assert.Equal("RETAIL|shop|secret|4", string.Join("|", new[] { "Sender", "UserName", "Password", "RouteID" }.Select(f => sent.GetProperty(f).GetString())));
        }

        [Fact]
        public void TempletesAreCreatedEditedDeletedAndLookedUp()
        {
            site.Post("/SMSTemplete/Create", "Title", "Diwali", "Message", "Happy Diwali");
            string id = site.Sql("select SMSTempleteID from SMSTempleteModels where Title = 'Diwali'");
            // GetMessage answers with the message text as a JSON string, which is why the expected
            // value keeps its quotes.
            Assert.Equal("\"Happy Diwali\"", site.Post("/SMS/GetMessage", "TempleteID", id));
            Assert.Contains(">Diwali</option>", site.Get("/SMS/SMSSingle"));

            // Titles must be unique. A second Diwali is refused on create, and so is renaming
            // Diwali to Holi on edit, while saving Diwali under its own title is accepted.
            Assert.Contains("Duplicate Record Found", site.Post("/SMSTemplete/Create", "Title", "Diwali", "Message", "Again"));
            site.Post("/SMSTemplete/Create", "Title", "Holi", "Message", "Happy Holi");
            Assert.Contains("Duplicate Record Found", site.Post("/SMSTemplete/Edit/" + id, "SMSTempleteID", id, "Title", "Holi", "Message", "x"));
            site.Post("/SMSTemplete/Edit/" + id, "SMSTempleteID", id, "Title", "Diwali", "Message", "Shubh Deepavali");
            Assert.Equal("Diwali|Shubh Deepavali", site.Sql("select Title, Message from SMSTempleteModels where SMSTempleteID = " + id));

            // The third ServiceModels column is a unit id (the seeded Delivery uses 2, shown as
            // Hour). This row puts the template's id number there, and the template must still be
            // deletable.
            site.Sql("insert into ServiceModels values (541, 'Unit with the same id', " + id + ", 1, 0)");
            Assert.Contains("Delete the template Diwali", site.Get("/SMSTemplete/Delete/" + id));
            site.Post("/SMSTemplete/Delete/" + id);
            Assert.Equal("0", site.Sql("select count(*) from SMSTempleteModels where SMSTempleteID = " + id));
        }
    }
}
