-- The share database (BelneTorShare, beside the practice list): the tables of ShareDbContext, the products' update settings and licences.
CREATE TABLE dbo.UpdateSetting (
  ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(50) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(50) NULL,
  ProductName nvarchar(200) NOT NULL,
  UpdateMethod nvarchar(50) NOT NULL,
  FtpServerType int NOT NULL,
  FtpPort int NULL,
  FtpUrl nvarchar(200) NOT NULL,
  FtpUserName nvarchar(200) NOT NULL,
  FtpPassword nvarchar(200) NOT NULL,
  LocalFolder nvarchar(2000) NULL,
  ProxyType int NULL,
  ProxyNeedAuthenticate bit NULL,
  ProxyHost nvarchar(200) NULL,
  ProxyPort int NULL,
  ProxyUserName nvarchar(200) NULL,
  ProxyPassword nvarchar(200) NULL)
GO
CREATE TABLE dbo.License (
  ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  CreatedBy varchar(50) NOT NULL,
  CreatedDate datetime NOT NULL,
  ModifiedBy varchar(50) NOT NULL,
  ModifiedDate datetime NOT NULL,
  ProductName nvarchar(200) NOT NULL,
  Xml xml NOT NULL)
GO
