/*
 * Holds one parts-list row as plain settable properties, with no logic or validation: text fields
 * describing the item, then six double-valued price fields and a status string.
 */
using System.Web;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Net.Mail;
using Select.HtmlToPdf;
using System.Data.OleDb;

namespace BizLibrary {
    public class PartsListBML {
        public string ItemNumber { get; set; }
        public string Description { get; set; }
        public string Color { get; set; }
        public string Material { get; set; }
        public string Plating { get; set; }
        public string CertClass { get; set; }
        public string unit { get; set; }
        /// <summary>
        /// The price fields are doubles, so any price left unset reads as 0 rather than as missing.
        /// </summary>
        public double PriceLastYear { get; set; }
        public double PriceLastYear_second { get; set; }
        public double PriceLastYear_third { get; set; }
        public double Price_fourth { get; set; }
        public double Price_current { get; set; }
        public double Price_now { get; set; }
        public string item_status { get; set; }

    }

}
