/*
 * Checks that Print on the purchase and supply order screens renders a PDF into
 * UploadFiles/Temp.pdf and that the list page it returns then carries script that opens it.
 * PrintPreview deletes any earlier Temp.pdf first, so the text it reads back can only come from
 * this request. It turns the PDF into text with the pdftotext tool, which has to be on the path.
 */
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using Xunit;

namespace Ret.Tests
{
    [Collection("Site")]
    public class PrintTests
    {
        private readonly Site site;

        public PrintTests(Site site)
        {
            this.site = site;
        }

        /// <summary>Clicks Print on a list: the PDF's text and the list page it lands on.</summary>
        private (string pdf, string list) PrintPreview(string path)
        {
            string file = Path.Combine(site.Root, "UploadFiles", "Temp.pdf");
            File.Delete(file);
            HttpResponseMessage response = site.Client.GetAsync(path).Result;
            string list = Site.Read(response);
            // Passing - as the output file makes pdftotext write the text to standard output.
            using (Process p = Process.Start(new ProcessStartInfo("pdftotext", new[] { file, "-" }) { RedirectStandardOutput = true }))
            {
                return (p.StandardOutput.ReadToEnd(), list);
            }
        }

        private static bool OpensPdf(string page)
        {
            // Starts 20 characters past the start of the OpenPDF declaration, so the declaration
            // itself is not counted, then looks for a call. When the page has no such function,
            // IndexOf returns -1 and the search starts at index 19.
            return page.Substring(page.IndexOf("function OpenPDF") + 20).Contains("OpenPDF();");
        }

        [Fact]
        public void PurchasePrintPreviewMakesThePdfAndTheListOpensIt()
        {
            // Inserts by column order a vender, a company 2 purchase with serial 71, value 700,
            // GST 126 and total 826, and one line of 2 at 350 (700) at a slab of 18.
            site.Sql("insert into VenderModels (VenderID, VenderName, CompanyID) values (701, 'Print Vender', 1);"
                + "insert into PurchaseModels values (701, 71, '2026-04-02 00:00:00', 701, 700, 126, 826, 2);"
                + "insert into PurchaseTransModels values (7010, 701, 1, 1, 2, 1, 350, 700, 18, 126, 'P', 2);");
            (string pdf, string list) = PrintPreview("/Purchase/PrintPreview/701");
            Assert.Contains("Pur/SC/71", pdf);
            Assert.Contains("Cement bag", pdf);
            Assert.Contains("Print Vender", pdf);
            Assert.True(OpensPdf(list));
            // The list reached without printing must not call OpenPDF.
            Assert.False(OpensPdf(site.Get("/Purchase/Index")));
        }

        [Fact]
        public void SupplyOrderPrintPreviewMakesThePdfAndTheListOpensIt()
        {
            // The supply order keeps its customer id as the text '702'; its 500 plus 90 GST gives
            // the 590 total.
            site.Sql("insert into CustomerModels (CustomerID, CustomerName, CompanyID) values (702, 'Print Customer', 1);"
                + "insert into SupplyOrderModels values (702, 72, '2026-04-03 00:00:00', '702', 500, 90, 590, 0, 1);"
                + "insert into SupplyOrderTransModels values (7020, 702, 1, 1, 1, 2, 500, 500, 18, 90, 'S', 1);");
            (string pdf, string list) = PrintPreview("/SupplyOrder/PrintPreview/702");
            Assert.Contains("Sup/MC/72", pdf);
            Assert.Contains("Delivery", pdf);
            Assert.Contains("Print Customer", pdf);
            Assert.True(OpensPdf(list));
        }
    }
}
