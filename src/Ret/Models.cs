/*
 * Entity classes for the app's tables, reached through the dbContext sets, plus the row type the
 * purchase and supply order screens return as JSON. Every entity key carries
 * DatabaseGeneratedOption.None, so the database assigns no ids and whatever saves a new row must
 * set its key first. Most tables hold a CompanyID, the value sign-in puts in session alongside the
 * user id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Ret
{
    public class EmployeeModel
    {
        /// <summary>
        /// With no store-generated key, EF inserts whatever EmployeeID holds, so two new rows left
        /// at 0 would clash on the key.
        /// </summary>
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int EmployeeID { get; set; }
        public string EmployeeName { get; set; }
        public string Mobile { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// Holds the app-absolute URL that TextLib.UploadFilewithHTMLControl returns, such as
        /// /UploadFiles/Employee&lt;id&gt;.png.
        /// </summary>
        public string Picture { get; set; }
        public int CompanyID { get; set; }
    }

    public class UserModel
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int UserID { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// Sign-in compares this column for equality with the posted password.
        /// </summary>
        public string Password { get; set; }
        public string DisplayName { get; set; }
        public string Email { get; set; }
        public string Mobile { get; set; }
        public string UserType { get; set; }
        public bool WrightRights { get; set; }
        public bool ReadRights { get; set; }
        public bool SettingRights { get; set; }
        public bool UserCreateRights { get; set; }
        /// <summary>
        /// Sign-in accepts only rows where this equals "Active"; any other value keeps the user
        /// out.
        /// </summary>
        public string AccountStatus { get; set; }
        /// <summary>
        /// Copied into Session["CompanyID"] at sign-in.
        /// </summary>
        public int CompanyID { get; set; }
    }

    public class CompanyModel
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int CompanyID { get; set; }
        public string CompanyName { get; set; }
        public string InvoicePrefix { get; set; }
    }

    public class ProductModel
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int ProductID { get; set; }
        public string ProductName { get; set; }
    }

    public class VenderModel
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int VenderID { get; set; }
        public string VenderName { get; set; }
        public string Address { get; set; }
        public string State { get; set; }
        public string City { get; set; }
        public string Mobile { get; set; }
        /// <summary>
        /// The purchase form posts this value as WhatsApp, and it is read back from this column.
        /// </summary>
        public string Whatsup { get; set; }
        public string Email { get; set; }
        public string GSTNo { get; set; }
        public int CompanyID { get; set; }
    }

    public class CustomerModel
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int CustomerID { get; set; }
        public string CustomerName { get; set; }
        public string Address { get; set; }
        public string State { get; set; }
        public string City { get; set; }
        public string Mobile { get; set; }
        /// <summary>
        /// Spelled differently from VenderModel.Whatsup; EF names columns after properties, so
        /// queries must use each table's own spelling.
        /// </summary>
        public string Whatup { get; set; }
        public string Email { get; set; }
        public int ProfessionID { get; set; }
        public int CompanyID { get; set; }
    }

    /// <summary>
    /// PurchaseTotal is PurchaseValue plus PurchaseGST; for example, an item list summing to 352400
    /// with 63120 GST is stored with a total of 415520.
    /// </summary>
    public class PurchaseModel
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int PurchaseID { get; set; }
        /// <summary>
        /// The print view shows this number after a prefix; serial 71 prints as Pur/SC/71.
        /// </summary>
        public int SerialNo { get; set; }
        public DateTime PurchaseDate { get; set; }
        public int VenderID { get; set; }
        public double PurchaseValue { get; set; }
        public double PurchaseGST { get; set; }
        public double PurchaseTotal { get; set; }
        public int CompanyID { get; set; }
    }

    /// <summary>
    /// One line of a purchase. Amount is Quantity times Rate and GSTAmount is Amount times GSTSlab
    /// over 100; for example, 1000 at 350 gives 350000, and at 18 that is 63000 of GST.
    /// </summary>
    public class PurchaseTransModel
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int PurchaseTransID { get; set; }
        public int PurchaseID { get; set; }
        public int ProductSerNo { get; set; }
        public int ProductID { get; set; }
        public double Quantity { get; set; }
        public int UnitID { get; set; }
        public double Rate { get; set; }
        public double Amount { get; set; }
        public double GSTSlab { get; set; }
        public double GSTAmount { get; set; }
        /// <summary>
        /// Holds the iType value given when the line was added to the list.
        /// </summary>
        public string ItemType { get; set; }
        public int CompanyID { get; set; }
    }

    /// <summary>
    /// Same shape as PurchaseModel, with a customer in place of the vender; the total is value plus
    /// GST, such as 500 plus 90 giving 590.
    /// </summary>
    public class SupplyOrderModel
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int SupplyOrderID { get; set; }
        public int SerialNo { get; set; }
        public DateTime SupplyOrderDate { get; set; }
        public string CustomerID { get; set; }
        public double SupplyOrderValue { get; set; }
        public double SupplyOrderGST { get; set; }
        public double SupplyOrderTotal { get; set; }
        public double Progress { get; set; }
        public int CompanyID { get; set; }
    }

    /// <summary>
    /// Same arithmetic as PurchaseTransModel: one unit at 500 is 500, and at a slab of 18 its GST
    /// is 90.
    /// </summary>
    public class SupplyOrderTransModel
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int SupplyOrderTransID { get; set; }
        public int SupplyOrderID { get; set; }
        public int ProductSerNo { get; set; }
        public int ProductID { get; set; }
        public double Quantity { get; set; }
        public int UnitID { get; set; }
        public double Rate { get; set; }
        public double Amount { get; set; }
        public double GSTSlab { get; set; }
        public double GSTAmount { get; set; }
        public string ItemType { get; set; }
        public int CompanyID { get; set; }
    }

    /// <summary>
    /// A receipt, stored with PaymentMethod R, is kept with a negated Amount (120 is stored as
    /// -120), while a P entry stays positive, so adding a vender's amounts nets the two.
    /// </summary>
    public class VenderPaymentModel
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int PaymentID { get; set; }
        public int VenderID { get; set; }
        public DateTime TransactionDate { get; set; }
        public double Amount { get; set; }
        public string PaymentMethod { get; set; }
        public string PaymentType { get; set; }
        public string PaymentMode { get; set; }
        public int CompanyID { get; set; }
    }

    public class CustomerPaymentModel
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int PaymentID { get; set; }
        public DateTime TransactionDate { get; set; }
        public double Amount { get; set; }
    }

    public class SalesModel
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int SalesID { get; set; }
        public DateTime SalesDate { get; set; }
        public double SaleTotal { get; set; }
    }

    public class SMSTransModel
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int SMSTransID { get; set; }
        public DateTime SMSDate { get; set; }
        public int SMSCount { get; set; }
        public string SMSMessage { get; set; }
        public string Mobile { get; set; }
        public int CustomerID { get; set; }
    }

    /// <summary>
    /// TextLib.SendSMS reads the row with SmsSetupID 1 and posts each of its columns as a form
    /// field named after the column, next to Mobile, Message and Language.
    /// </summary>
    public class SMSSetupModel
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int SmsSetupID { get; set; }
        public string SMSProviderName { get; set; }
        public string Sender { get; set; }
        public string RequestID { get; set; }
        public string RouteID { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string SMSType { get; set; }
    }

    public class SMSTempleteModel
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int SMSTempleteID { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
    }

    public class SendSMS
    {
        public string Mobile { get; set; }
        public string Message { get; set; }
    }

    /// <summary>
    /// One row of the item table that the purchase screens show, with the running totals.
    /// </summary>
    public class PTransaction
    {
        /// <summary>
        /// Money values arrive already formatted as text in the IndianRuppes style, for example
        /// 4,15,521.18, while Quantity and GSTSlab stay numeric. The last row of a list carries
        /// TotalAmount, TotalGST and GrandTotal summed over every row in it, and Unit holds a unit
        /// name such as Nos rather than an id.
        /// </summary>
        public PTransaction(int SerNo, int ItemID, string ItemName, double Quantity, string Unit, string Rate, string Amount,
            double GSTSlab, string GSTAmount, string TotalAmount, string TotalGST, string GrandTotal)
        {
            this.SerNo = SerNo;
            this.ItemID = ItemID;
            this.ItemName = ItemName;
            this.Quantity = Quantity;
            this.Unit = Unit;
            this.Rate = Rate;
            this.Amount = Amount;
            this.GSTSlab = GSTSlab;
            this.GSTAmount = GSTAmount;
            this.TotalAmount = TotalAmount;
            this.TotalGST = TotalGST;
            this.GrandTotal = GrandTotal;
        }

        public int SerNo { get; set; }
        public int ItemID { get; set; }
        public string ItemName { get; set; }
        public double Quantity { get; set; }
        public string Unit { get; set; }
        public string Rate { get; set; }
        public string Amount { get; set; }
        public double GSTSlab { get; set; }
        public string GSTAmount { get; set; }
        public string TotalAmount { get; set; }
        public string TotalGST { get; set; }
        public string GrandTotal { get; set; }
    }

    /// <summary>
    /// The same row for the supply order screens.
    /// </summary>
    public class QTransaction : PTransaction
    {
        /// <summary>
        /// Passes every argument to PTransaction unchanged and adds no members.
        /// </summary>
        public QTransaction(int SerNo, int ItemID, string ItemName, double Quantity, string Unit, string Rate, string Amount,
            double GSTSlab, string GSTAmount, string TotalAmount, string TotalGST, string GrandTotal)
            : base(SerNo, ItemID, ItemName, Quantity, Unit, Rate, Amount, GSTSlab, GSTAmount, TotalAmount, TotalGST, GrandTotal)
        {
        }
    }
}
