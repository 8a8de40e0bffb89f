-- Stand-in for a Lytec billing database: the tables and columns 005's Lytec synchronizers read (their keys, modified
-- dates and the columns of 019's Seed.sql default column map), to run as a database of its own on the SQL Server
-- stand-in (stubs/SqlServer). Dependent rows refer to others by their Code (a patient by its Chart Number).
CREATE TABLE [Patient] (
  [Chart Number] nvarchar(20) NOT NULL PRIMARY KEY,
  [First Name] nvarchar(50) NULL,
  [Last Name] nvarchar(50) NULL,
  [Middle Initial] nvarchar(1) NULL,
  [Address 1] nvarchar(100) NULL,
  [Address 2] nvarchar(100) NULL,
  [City] nvarchar(50) NULL,
  [State] nvarchar(2) NULL,
  [Zip Code] nvarchar(10) NULL,
  [Home Phone] nvarchar(20) NULL,
  [Work Phone] nvarchar(20) NULL,
  [Mobile Phone] nvarchar(20) NULL,
  [Email] nvarchar(100) NULL,
  -- 1 male, 2 female, 3 unknown
  [Sex] int NULL,
  [Birth Date] datetime NULL,
  [Social Security Number] nvarchar(11) NULL,
  -- S, M, D, W, X (legally separated), P (partner), U
  [Marital Status] nvarchar(1) NULL,
  [Patient Type] nvarchar(20) NULL,
  [Patient Code] nvarchar(20) NULL,
  [Provider] nvarchar(20) NULL,
  [Referring Physician] nvarchar(20) NULL,
  [Facility] nvarchar(20) NULL,
  [Attorney] nvarchar(20) NULL,
  [Employer] nvarchar(20) NULL,
  [Insurance 1] nvarchar(20) NULL,
  [Insurance 1 Policy Number] nvarchar(30) NULL,
  [Insurance 1 Group Name] nvarchar(50) NULL,
  [Insurance 2] nvarchar(20) NULL,
  [Insurance 2 Policy Number] nvarchar(30) NULL,
  [Insurance 2 Group Name] nvarchar(50) NULL,
  [Inactive] bit NOT NULL DEFAULT 0,
  [Date Modified] datetime NULL)
GO
CREATE TABLE [Provider] (
  [Code] nvarchar(20) NOT NULL PRIMARY KEY,
  [First Name] nvarchar(50) NULL,
  [Last Name] nvarchar(50) NULL,
  [Middle Initial] nvarchar(1) NULL,
  [Name] nvarchar(100) NULL,
  [Address 1] nvarchar(100) NULL,
  [Address 2] nvarchar(100) NULL,
  [City] nvarchar(50) NULL,
  [State] nvarchar(2) NULL,
  [Zip Code] nvarchar(10) NULL,
  [Phone] nvarchar(20) NULL,
  [Fax] nvarchar(20) NULL,
  [Email] nvarchar(100) NULL,
  [NPI] nvarchar(10) NULL,
  [Location] nvarchar(20) NULL,
  [Inactive] bit NOT NULL DEFAULT 0,
  [Date Modified] datetime NULL)
GO
CREATE TABLE [Referring Physician] (
  [Code] nvarchar(20) NOT NULL PRIMARY KEY,
  [First Name] nvarchar(50) NULL,
  [Last Name] nvarchar(50) NULL,
  [Middle Initial] nvarchar(1) NULL,
  [Name] nvarchar(100) NULL,
  [Address 1] nvarchar(100) NULL,
  [Address 2] nvarchar(100) NULL,
  [City] nvarchar(50) NULL,
  [State] nvarchar(2) NULL,
  [Zip Code] nvarchar(10) NULL,
  [Phone] nvarchar(20) NULL,
  [Fax] nvarchar(20) NULL,
  [Email] nvarchar(100) NULL,
  [Inactive] bit NOT NULL DEFAULT 0,
  [Date Modified] datetime NULL)
GO
-- Employers (Type 1), attorneys (Type 2) and facilities (Type 3).
CREATE TABLE [Address] (
  [Code] nvarchar(20) NOT NULL,
  [Type] int NOT NULL,
  [Name] nvarchar(100) NULL,
  [Address 1] nvarchar(100) NULL,
  [Address 2] nvarchar(100) NULL,
  [City] nvarchar(50) NULL,
  [State] nvarchar(2) NULL,
  [Zip Code] nvarchar(10) NULL,
  [Phone] nvarchar(20) NULL,
  [Fax] nvarchar(20) NULL,
  [Email] nvarchar(100) NULL,
  [Inactive] bit NOT NULL DEFAULT 0,
  [Date Modified] datetime NULL,
  PRIMARY KEY ([Code], [Type]))
GO
CREATE TABLE [Insurance] (
  [Code] nvarchar(20) NOT NULL PRIMARY KEY,
  [Name] nvarchar(100) NULL,
  [Address 1] nvarchar(100) NULL,
  [Address 2] nvarchar(100) NULL,
  [City] nvarchar(50) NULL,
  [State] nvarchar(2) NULL,
  [Zip Code] nvarchar(10) NULL,
  [Phone] nvarchar(20) NULL,
  [Fax] nvarchar(20) NULL,
  [Inactive] bit NOT NULL DEFAULT 0,
  [Date Modified] datetime NULL)
GO
CREATE TABLE [Location] (
  [Code] nvarchar(20) NOT NULL PRIMARY KEY,
  [Name] nvarchar(100) NULL,
  [Address 1] nvarchar(100) NULL,
  [Address 2] nvarchar(100) NULL,
  [City] nvarchar(50) NULL,
  [State] nvarchar(2) NULL,
  [Zip Code] nvarchar(10) NULL,
  [Phone] nvarchar(20) NULL,
  [Fax] nvarchar(20) NULL,
  [Inactive] bit NOT NULL DEFAULT 0,
  [Date Modified] datetime NULL)
GO
CREATE TABLE [Guarantor] (
  [Code] nvarchar(20) NOT NULL PRIMARY KEY,
  [First Name] nvarchar(50) NULL,
  [Middle Name] nvarchar(50) NULL,
  [Last Name] nvarchar(50) NULL,
  [Birth Date] datetime NULL,
  [Social Security Number] nvarchar(11) NULL,
  [Address 1] nvarchar(100) NULL,
  [Address 2] nvarchar(100) NULL,
  [City] nvarchar(50) NULL,
  [State] nvarchar(2) NULL,
  [Zip Code] nvarchar(10) NULL,
  [Home Phone] nvarchar(20) NULL,
  [Work Phone] nvarchar(20) NULL,
  [Email] nvarchar(100) NULL,
  [Date Modified] datetime NULL)
GO
CREATE TABLE [Patient Type] (
  [Code] nvarchar(20) NOT NULL PRIMARY KEY,
  [Description] nvarchar(100) NULL,
  [Inactive] bit NOT NULL DEFAULT 0)
GO
CREATE TABLE [Patient Code] (
  [Code] nvarchar(20) NOT NULL PRIMARY KEY,
  [Description] nvarchar(100) NULL,
  [Inactive] bit NOT NULL DEFAULT 0)
GO
CREATE TABLE [Procedure] (
  [Code] nvarchar(20) NOT NULL PRIMARY KEY,
  [Description] nvarchar(255) NULL,
  [Inactive] bit NOT NULL DEFAULT 0,
  [Date Modified] datetime NULL)
GO
CREATE TABLE [Diagnosis] (
  [Code] nvarchar(20) NOT NULL PRIMARY KEY,
  [ICD-9 Code] nvarchar(10) NULL,
  [ICD-10 Code] nvarchar(10) NULL,
  [Description] nvarchar(255) NULL,
  [Inactive] bit NOT NULL DEFAULT 0,
  [Date Modified] datetime NULL)
GO
-- Color: a Windows RGB value (0x00BBGGRR).
CREATE TABLE [Appointment Reason] (
  [Code] nvarchar(20) NOT NULL PRIMARY KEY,
  [Description] nvarchar(100) NULL,
  [Color] int NULL)
GO
CREATE TABLE [Resource] (
  [Code] nvarchar(20) NOT NULL PRIMARY KEY,
  [Name] nvarchar(100) NULL)
GO
-- Appointment is the appointment's text, Length its minutes; the start is Appt Date plus the time of day of Appt Time.
CREATE TABLE [Appointment] (
  [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  [Chart] nvarchar(20) NULL,
  [Name] nvarchar(100) NULL,
  [Appointment] nvarchar(255) NULL,
  [Appointment Note] nvarchar(255) NULL,
  [Appt Date] datetime NULL,
  [Appt Time] datetime NULL,
  [Length] int NULL,
  [Reason] nvarchar(20) NULL,
  [Date Modified] datetime NULL)
GO
