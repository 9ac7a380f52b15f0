-- The database of the back end (SQLite, standing in for SQL Server). start.sh runs this file when
-- App_Data/Ret.db is missing. Integer columns are int and reals float, so tables read back as Int32
-- and Double; keys are computed by the controllers.
CREATE TABLE CompanyModels (CompanyID int PRIMARY KEY, CompanyName nvarchar, InvoicePrefix nvarchar);
CREATE TABLE UserModels (UserID int PRIMARY KEY, UserName nvarchar, Password nvarchar, DisplayName nvarchar, Email nvarchar, Mobile nvarchar, UserType nvarchar,
  WrightRights bit NOT NULL DEFAULT 0, ReadRights bit NOT NULL DEFAULT 0, SettingRights bit NOT NULL DEFAULT 0, UserCreateRights bit NOT NULL DEFAULT 0, AccountStatus nvarchar, CompanyID int NOT NULL DEFAULT 0);
CREATE TABLE EmployeeModels (EmployeeID int PRIMARY KEY, EmployeeName nvarchar, Mobile nvarchar, Email nvarchar, Picture nvarchar, CompanyID int NOT NULL DEFAULT 0);
CREATE TABLE UnitModels (UnitID int PRIMARY KEY, UnitName nvarchar);
CREATE TABLE GSTSlabModels (GSTSlabID int PRIMARY KEY, PercentValue float NOT NULL DEFAULT 0);
CREATE TABLE ProductModels (ProductID int PRIMARY KEY, ProductName nvarchar, UnitID int, GSTSlabID int, MRPRate float NOT NULL DEFAULT 0, StockMinimumLevel float NOT NULL DEFAULT 0);
CREATE TABLE ServiceModels (ServiceID int PRIMARY KEY, ServiceName nvarchar, UnitID int, GSTSlabID int, Charge float NOT NULL DEFAULT 0);
CREATE TABLE VenderModels (VenderID int PRIMARY KEY, VenderName nvarchar, Address nvarchar, State nvarchar, City nvarchar, Mobile nvarchar, Whatsup nvarchar, Email nvarchar, GSTNo nvarchar, CompanyID int NOT NULL DEFAULT 0);
CREATE TABLE CustomerModels (CustomerID int PRIMARY KEY, CustomerName nvarchar, Address nvarchar, State nvarchar, City nvarchar, Mobile nvarchar, Whatup nvarchar, Email nvarchar,
  ProfessionID int NOT NULL DEFAULT 0, CompanyID int NOT NULL DEFAULT 0);
CREATE TABLE PurchaseModels (PurchaseID int PRIMARY KEY, SerialNo int NOT NULL, PurchaseDate datetime NOT NULL, VenderID int NOT NULL, PurchaseValue float NOT NULL, PurchaseGST float NOT NULL, PurchaseTotal float NOT NULL, CompanyID int NOT NULL);
CREATE TABLE PurchaseTransModels (PurchaseTransID int PRIMARY KEY, PurchaseID int NOT NULL, ProductSerNo int NOT NULL, ProductID int NOT NULL, Quantity float NOT NULL, UnitID int NOT NULL,
  Rate float NOT NULL, Amount float NOT NULL, GSTSlab float NOT NULL, GSTAmount float NOT NULL, ItemType nvarchar, CompanyID int NOT NULL);
CREATE TABLE SupplyOrderModels (SupplyOrderID int PRIMARY KEY, SerialNo int NOT NULL, SupplyOrderDate datetime NOT NULL, CustomerID nvarchar, SupplyOrderValue float NOT NULL, SupplyOrderGST float NOT NULL,
  SupplyOrderTotal float NOT NULL, Progress float NOT NULL, CompanyID int NOT NULL);
CREATE TABLE SupplyOrderTransModels (SupplyOrderTransID int PRIMARY KEY, SupplyOrderID int NOT NULL, ProductSerNo int NOT NULL, ProductID int NOT NULL, Quantity float NOT NULL, UnitID int NOT NULL,
  Rate float NOT NULL, Amount float NOT NULL, GSTSlab float NOT NULL, GSTAmount float NOT NULL, ItemType nvarchar, CompanyID int NOT NULL);
CREATE TABLE SalesModels (SalesID int PRIMARY KEY, SalesDate datetime NOT NULL, SaleTotal float NOT NULL);
CREATE TABLE SalesTransModels (SalesTransID int PRIMARY KEY, SalesID int, ProductID int NOT NULL, Quantity float NOT NULL);
CREATE TABLE VenderPaymentModels (PaymentID int PRIMARY KEY, VenderID int NOT NULL, TransactionDate datetime NOT NULL, Amount float NOT NULL, PaymentMethod nvarchar, PaymentType nvarchar, PaymentMode nvarchar, CompanyID int NOT NULL);
CREATE TABLE CustomerPaymentModels (PaymentID int PRIMARY KEY, TransactionDate datetime NOT NULL, Amount float NOT NULL);
CREATE TABLE SMSTransModels (SMSTransID int PRIMARY KEY, SMSDate datetime NOT NULL, SMSCount int NOT NULL, SMSMessage nvarchar, Mobile nvarchar, CustomerID int NOT NULL);
CREATE TABLE SMSSetupModels (SmsSetupID int PRIMARY KEY, SMSProviderName nvarchar, Sender nvarchar, RequestID nvarchar, RouteID nvarchar, UserName nvarchar, Password nvarchar, SMSType nvarchar);
CREATE TABLE SMSTempleteModels (SMSTempleteID int PRIMARY KEY, Title nvarchar, Message nvarchar);

-- Seed: one company and one user to sign in with (admin / admin).
INSERT INTO CompanyModels VALUES (1, 'My Company', 'MC');
INSERT INTO UserModels VALUES (1, 'admin', 'admin', 'Administrator', '', '', 'Admin', 1, 1, 1, 1, 'Active', 1);
