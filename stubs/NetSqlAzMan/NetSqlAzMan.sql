-- Stand-in for NetSqlAzMan's storage: the tables stubs/NetSqlAzMan keeps stores, applications, items (with their
-- members), authorizations (with attributes) and database users in, in the database its connection string names.
CREATE TABLE dbo.netsqlazman_Stores (
  StoreId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  Name nvarchar(255) NOT NULL UNIQUE,
  Description nvarchar(1024) NULL)
GO
CREATE TABLE dbo.netsqlazman_Applications (
  ApplicationId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  StoreId int NOT NULL REFERENCES dbo.netsqlazman_Stores (StoreId),
  Name nvarchar(255) NOT NULL,
  Description nvarchar(1024) NULL,
  UNIQUE (StoreId, Name))
GO
CREATE TABLE dbo.netsqlazman_Items (
  ItemId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  ApplicationId int NOT NULL REFERENCES dbo.netsqlazman_Applications (ApplicationId),
  Name nvarchar(255) NOT NULL,
  Description nvarchar(1024) NULL,
  ItemType tinyint NOT NULL,
  UNIQUE (ApplicationId, Name))
GO
CREATE TABLE dbo.netsqlazman_ItemsHierarchy (
  ItemId int NOT NULL REFERENCES dbo.netsqlazman_Items (ItemId),
  MemberItemId int NOT NULL REFERENCES dbo.netsqlazman_Items (ItemId),
  PRIMARY KEY (ItemId, MemberItemId))
GO
CREATE TABLE dbo.netsqlazman_Authorizations (
  AuthorizationId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  ItemId int NOT NULL REFERENCES dbo.netsqlazman_Items (ItemId),
  OwnerSid nvarchar(255) NOT NULL,
  OwnerSidWhereDefined tinyint NOT NULL,
  ObjectSid nvarchar(255) NOT NULL,
  ObjectSidWhereDefined tinyint NOT NULL,
  AuthorizationType tinyint NOT NULL,
  ValidFrom datetime NULL,
  ValidTo datetime NULL)
GO
CREATE TABLE dbo.netsqlazman_AuthorizationAttributes (
  AuthorizationAttributeId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  AuthorizationId int NOT NULL REFERENCES dbo.netsqlazman_Authorizations (AuthorizationId),
  AttributeKey nvarchar(255) NOT NULL,
  AttributeValue nvarchar(4000) NOT NULL)
GO
CREATE TABLE dbo.netsqlazman_DBUsers (
  UserName nvarchar(255) NOT NULL PRIMARY KEY,
  CustomSid nvarchar(255) NOT NULL)
GO
