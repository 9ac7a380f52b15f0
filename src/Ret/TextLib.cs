using System;
using System.Configuration;
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using Select.HtmlToPdf;

namespace Ret
{
    public static class TextLib
    {
        private static readonly NumberFormatInfo IndianFormat = new NumberFormatInfo { NumberGroupSizes = new[] { 3, 2 } };

        /// <summary>
        /// The amount with two decimals and Indian digit grouping: 1234567.5 gives 12,34,567.50.
        /// </summary>
        public static string IndianRuppes(double amount)
        {
            return amount.ToString("N2", IndianFormat);
        }

        public static string IndianRuppes(string amount)
        {
            return IndianRuppes(GetDouble(amount));
        }

        /// <summary>
        /// The text as a number; 0 when it is empty or no number.
        /// </summary>
        public static double GetDouble(string text)
        {
            double value;
            return double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        public static int GetMaxDataTableColoumn(DataTable dt, string column)
        {
            return dt.AsEnumerable().Select(r => Convert.ToInt32(r[column])).DefaultIfEmpty(0).Max();
        }

        /// <summary>
        /// Saves the file posted in the named input under UploadFiles as the given name plus the
        /// file's extension and returns its path; "No" when no file was posted.
        /// </summary>
        public static string UploadFilewithHTMLControl(string controlName, string fileName)
        {
            HttpPostedFile file = HttpContext.Current.Request.Files[controlName];
            if (file == null || file.ContentLength == 0)
            {
                return "No";
            }
            string path = "~/UploadFiles/" + fileName + Path.GetExtension(file.FileName);
            file.SaveAs(HttpContext.Current.Server.MapPath(path));
            return VirtualPathUtility.ToAbsolute(path);
        }

        /// <summary>
        /// Posts the message with the SMS setup's fields to the provider named in the SMSProviderUrl setting.
        /// </summary>
        public static void SendSMS(string mobile, string message, string language)
        {
            DataTable setup = DataLib.GetQueryTable("Select SMSProviderName, Sender, RequestID, RouteID, UserName, Password, SMSType From SMSSetupModels Where SmsSetupID = 1");
            var fields = new NameValueCollection { { "Mobile", mobile }, { "Message", message }, { "Language", language } };
            foreach (DataColumn column in setup.Columns)
            {
                fields.Add(column.ColumnName, setup.Rows.Count > 0 ? setup.Rows[0][column].ToString() : "");
            }
            using (var client = new WebClient())
            {
                client.UploadValues(ConfigurationManager.AppSettings["SMSProviderUrl"], fields);
            }
        }

        /// <summary>
        /// Fetches the page at the URL and saves its HTML to the file.
        /// </summary>
        public static void CSHTMLtoHTML(string url, string fileName)
        {
            using (var client = new WebClient())
            {
                client.Encoding = System.Text.Encoding.UTF8;
                File.WriteAllText(fileName, client.DownloadString(url));
            }
        }

        public static void HTMLtoPDF(string htmlFile, string pdfFile)
        {
            HtmlToPdf converter = new HtmlToPdf();
            PdfDocument doc = converter.ConvertUrl(htmlFile);
            doc.Save(pdfFile);
            doc.Close();
        }
    }
}
