-- The practice database: the tables and views of the LINQ to SQL mappings (MelriRel.DataAccess, WinApp.GeneralModules,
-- Doddle's audit tables) and the procedures and functions the code calls. Load after Membership.sql (aspnet tables).
-- Views whose source the code does not show return NULL for the columns no table holds.
CREATE TABLE dbo.AgeRangeFormat (
  ID int IDENTITY(1,1) NOT NULL,
  TypeID int NOT NULL,
  FromMonths int NOT NULL,
  ToMonths int NULL,
  Unit nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.ANSUrl (
  ID int IDENTITY(1,1) NOT NULL,
  EngineUploadUrl nvarchar(max) NULL,
  EngineDownloadUrl nvarchar(max) NULL,
  CachedEngineUploadUrl nvarchar(max) NULL,
  CachedEngineDownloadUrl nvarchar(max) NULL,
  LastUploadRequestDate datetime NULL,
  LastDownloadRequestDate datetime NULL,
  LastCachedUploadRequestDate datetime NULL,
  LastCachedDownloadRequestDate datetime NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.AuditedTable (
  ID int IDENTITY(1,1) NOT NULL,
  GroupID int NULL,
  TableName varchar(100) NOT NULL,
  DisplayName varchar(100) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.AuditedTableGroup (
  ID int IDENTITY(1,1) NOT NULL,
  Name varchar(100) NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.AuditRecord (
  ID int IDENTITY(1,1) NOT NULL,
  Action tinyint NOT NULL,
  AuditDate datetime NOT NULL,
  EntityTable varchar(100) NULL,
  EntityTableKey varchar(100) NULL,
  UserName varchar(100) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.AuditRecordField (
  ID int IDENTITY(1,1) NOT NULL,
  AuditRecordID int NOT NULL,
  MemberName varchar(200) NULL,
  OldValue nvarchar(max) NULL,
  NewValue nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.CCDA_SchedulerTrigger (
  ID int IDENTITY(1,1) NOT NULL,
  HasEnabled bit NOT NULL,
  ExportFolder nvarchar(max) NULL,
  CCDAType int NOT NULL,
  SectionTypes nvarchar(max) NULL,
  LastExportedDate datetime NULL,
  StartDate datetime NOT NULL,
  StartTime bigint NOT NULL,
  EndDate datetime NULL,
  RecurrencyType int NOT NULL,
  RecurrencyInterval int NOT NULL,
  WeeklyWeekDays int NULL,
  MonthlyStyle int NOT NULL,
  MonthlyMonths nvarchar(max) NULL,
  MonthlyDates nvarchar(max) NULL,
  MonthlyOnWeekOfMonths nvarchar(max) NULL,
  MonthlyOnDayOfWeeks nvarchar(max) NULL,
  RepeatMinutes int NULL,
  RepeatEndTime bigint NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.ChartSummary (
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  Layout nvarchar(max) NULL,
  Inactive bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  TimeStamp rowversion NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.ChartTab (
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  Layout nvarchar(max) NULL,
  Inactive bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  TimeStamp rowversion NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Com_City (
  ID int IDENTITY(1,1) NOT NULL,
  Name nvarchar(max) NULL,
  StateID int NOT NULL,
  ZipCode nvarchar(max) NULL,
  ZipCodeExt nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Com_CustomFieldAccessLock (
  ID int IDENTITY(1,1) NOT NULL,
  EntityTypeID int NOT NULL,
  EntityID int NOT NULL,
  TabID int NOT NULL,
  RowID int NOT NULL,
  LockedBy nvarchar(max) NULL,
  LockedDate datetime NOT NULL,
  ClientIP nvarchar(max) NULL,
  ApplicationSessionID uniqueidentifier NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Com_CustomFieldData (
  ID int IDENTITY(1,1) NOT NULL,
  EntityTypeID int NOT NULL,
  EntityID int NULL,
  TabID int NOT NULL,
  FieldID int NOT NULL,
  RowID int NULL,
  Data nvarchar(max) NULL,
  IsDefault bit NOT NULL,
  ModifiedDate datetime NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Com_EntityAccessLock (
  ID int IDENTITY(1,1) NOT NULL,
  EntityID int NOT NULL,
  EntityTypeID int NOT NULL,
  LockedBy nvarchar(max) NULL,
  LockedDate datetime NOT NULL,
  LockMode nvarchar(max) NULL,
  ClientIP nvarchar(max) NULL,
  ApplicationSessionID uniqueidentifier NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Com_Multimedia (
  ID int IDENTITY(1,1) NOT NULL,
  TypeID int NOT NULL,
  CategoryID int NULL,
  EntityID int NULL,
  ShowName nvarchar(max) NULL,
  NameInDisk nvarchar(max) NULL,
  IsNeedSignoff bit NOT NULL,
  Signoff nvarchar(max) NULL,
  SignoffMessageID int NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Com_MultimediaCategory (
  ID int IDENTITY(1,1) NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  TimeStamp rowversion NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  Inactive bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Com_MultimediaContent (
  ID int IDENTITY(1,1) NOT NULL,
  MultimediaID int NOT NULL,
  Content varbinary(max) NULL,
  IsCompressed bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Com_PersOrg (
  ID int IDENTITY(1,1) NOT NULL,
  TypeID int NOT NULL,
  Code nvarchar(max) NULL,
  IsPerson bit NOT NULL,
  Name nvarchar(max) NULL,
  FirstName nvarchar(max) NULL,
  MiddleInitial nchar(1) NULL,
  LastName nvarchar(max) NULL,
  LastNameSuffix nvarchar(max) NULL,
  PreviousName nvarchar(max) NULL,
  ContactFirstName nvarchar(max) NULL,
  ContactLastName nvarchar(max) NULL,
  AddressLine nvarchar(max) NULL,
  CityName nvarchar(max) NULL,
  StateID int NULL,
  ZipCode nvarchar(max) NULL,
  ZipCodeExt nvarchar(max) NULL,
  CountryID int NULL,
  HomePhone nvarchar(max) NULL,
  OfficePhone nvarchar(max) NULL,
  OfficePhoneExt nvarchar(max) NULL,
  MobilePhone nvarchar(max) NULL,
  Fax nvarchar(max) NULL,
  PagerPhone nvarchar(max) NULL,
  OtherPhone nvarchar(max) NULL,
  PreferredPhoneMark int NULL,
  HomeEmail nvarchar(max) NULL,
  WorkEmail nvarchar(max) NULL,
  Inactive bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  FullTitle nvarchar(max) NULL,
  AddressLine1 nvarchar(max) NULL,
  AddressLine2 nvarchar(max) NULL,
  MaidenName nvarchar(max) NULL,
  PreviousMiddleName nvarchar(max) NULL,
  PreviousAddress1 nvarchar(max) NULL,
  PreviousAddress2 nvarchar(max) NULL,
  PreviousCityName nvarchar(max) NULL,
  PreviousStateID int NULL,
  PreviousZipCode nvarchar(max) NULL,
  PreviousZipCodeExt nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Com_Race (
  ID int IDENTITY(1,1) NOT NULL,
  Name nvarchar(max) NULL,
  Code nvarchar(max) NULL,
  RaceCode nvarchar(max) NULL,
  GeneralCode nvarchar(max) NULL,
  GeneralName nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Com_SchedulerTrigger (
  ID int IDENTITY(1,1) NOT NULL,
  UseType int NOT NULL,
  EnableType int NOT NULL,
  HasEnabled bit NOT NULL,
  ModifiedDate datetime NULL,
  ModifiedBy nvarchar(max) NULL,
  LytecEntityTypes nvarchar(max) NULL,
  StartDate datetime NOT NULL,
  StartTime bigint NOT NULL,
  EndDate datetime NULL,
  RecurrencyType int NOT NULL,
  RecurrencyInterval int NOT NULL,
  WeeklyWeekDays int NULL,
  MonthlyStyle int NOT NULL,
  MonthlyMonths nvarchar(max) NULL,
  MonthlyDates nvarchar(max) NULL,
  MonthlyOnWeekOfMonths nvarchar(max) NULL,
  MonthlyOnDayOfWeeks nvarchar(max) NULL,
  RepeatMinutes int NULL,
  RepeatEndTime bigint NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Com_SimpleContact (
  ID int IDENTITY(1,1) NOT NULL,
  Name nvarchar(max) NULL,
  Phone nvarchar(max) NULL,
  Notes nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Com_Valueset (
  ID int IDENTITY(1,1) NOT NULL,
  CQM int NULL,
  MeasureTitle nvarchar(max) NULL,
  QualityDataElement nvarchar(max) NULL,
  ValueSetOID nvarchar(max) NULL,
  Code nvarchar(max) NULL,
  Description nvarchar(max) NULL,
  CodeSystem nvarchar(max) NULL,
  CodeSystemOID nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Con_CustomFieldListData (
  ID int IDENTITY(1,1) NOT NULL,
  FieldID int NOT NULL,
  Name nvarchar(max) NULL,
  IsPrivate bit NOT NULL,
  Sequence int NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Con_CustomTab (
  ID int IDENTITY(1,1) NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  TimeStamp rowversion NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  EntityTypeID int NOT NULL,
  EntityID int NULL,
  DisplayWayID int NOT NULL,
  DisplayWay AS CAST(CASE DisplayWayID WHEN 1 THEN 'General' WHEN 2 THEN 'Grid' END AS nvarchar(20)),
  Sequence int NOT NULL,
  Inactive bit NOT NULL,
  Width int NULL,
  Height int NULL,
  LayoutXml nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Con_CustomTabField (
  ID int IDENTITY(1,1) NOT NULL,
  TabID int NOT NULL,
  Name nvarchar(max) NULL,
  Prompt nvarchar(max) NULL,
  Description nvarchar(max) NULL,
  DataTypeID int NOT NULL,
  Length int NULL,
  RangeStart nvarchar(max) NULL,
  RangeEnd nvarchar(max) NULL,
  Sequence int NOT NULL,
  SortNumber int NULL,
  ParentID int NULL,
  LocationX int NULL,
  LocationY int NULL,
  Width int NULL,
  Height int NULL,
  Inactive bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Con_DomainUser (
  ID int IDENTITY(1,1) NOT NULL,
  DomainName nvarchar(max) NULL,
  UserName nvarchar(max) NULL,
  UserID uniqueidentifier NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Con_GridLayout (
  ID int IDENTITY(1,1) NOT NULL,
  TableType nvarchar(max) NULL,
  TableID int NOT NULL,
  GridType nvarchar(max) NULL,
  LayoutXML xml NULL,
  ModifiedBy nvarchar(max) NULL,
  ModifiedDate datetime NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Con_PrintLayout (
  ID int IDENTITY(1,1) NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  TimeStamp rowversion NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  Type nvarchar(max) NULL,
  PrintContent nvarchar(max) NULL,
  IsDefault bit NOT NULL,
  IsSystem bit NOT NULL,
  IsWeb bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Con_ScanSetting (
  ID int IDENTITY(1,1) NOT NULL,
  UserName nvarchar(max) NULL,
  MultimediaType int NOT NULL,
  CategoryID int NULL,
  ResourceType int NOT NULL,
  Resolution int NOT NULL,
  ResolutionForCam int NOT NULL,
  Color bit NOT NULL,
  Gray bit NOT NULL,
  BW bit NOT NULL,
  PDF bit NOT NULL,
  JPG bit NOT NULL,
  TIFF bit NOT NULL,
  PNG bit NOT NULL,
  BMP bit NOT NULL,
  PageSize int NOT NULL,
  ADF bit NOT NULL,
  Duplex bit NOT NULL,
  ShowUI bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Con_Setting (
  ID int IDENTITY(1,1) NOT NULL,
  [Key] nvarchar(max) NULL,
  Value nvarchar(max) NULL,
  Description nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.CyreVelConfiguration (
  ID int IDENTITY(1,1) NOT NULL,
  BaseUrl nvarchar(max) NULL,
  AccountID nvarchar(max) NULL,
  ClientID nvarchar(max) NULL,
  ClientSecret nvarchar(max) NULL,
  IsEnabled bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.CyreVelEntityMap (
  ID int IDENTITY(1,1) NOT NULL,
  PsID nvarchar(max) NULL,
  EntityID int NOT NULL,
  EntityType nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.CyreVelPushedMessage (
  ID int IDENTITY(1,1) NOT NULL,
  Message nvarchar(max) NULL,
  IsSuccess bit NOT NULL,
  Response nvarchar(max) NULL,
  IPAddress nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.CyreVelRequestLog (
  ID int IDENTITY(1,1) NOT NULL,
  Url nvarchar(max) NULL,
  Request nvarchar(max) NULL,
  Response nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.CyreVelUser (
  ID int IDENTITY(1,1) NOT NULL,
  UserID uniqueidentifier NOT NULL,
  UserName nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dashboard (
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  Inactive bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  TimeStamp rowversion NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_Allergy (
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  Inactive bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  TimeStamp rowversion NOT NULL,
  TypeID int NULL,
  RxnormID bigint NULL,
  RxnormIDType nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_AllergyReaction (
  ID int IDENTITY(1,1) NOT NULL,
  Name nvarchar(max) NULL,
  SNOMEDCode nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_Attorney (
  PersOrgID int NOT NULL,
  TimeStamp rowversion NOT NULL,
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  Address1 nvarchar(max) NULL,
  Address2 nvarchar(max) NULL,
  City nvarchar(max) NULL,
  State nvarchar(max) NULL,
  ZipCode nvarchar(max) NULL,
  Phone nvarchar(max) NULL,
  Fax nvarchar(max) NULL,
  Email nvarchar(max) NULL,
  Inactive bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_Condition (
  ID int IDENTITY(1,1) NOT NULL,
  Name nvarchar(max) NULL,
  Inactive bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_DiagnosisCategories (
  ID int IDENTITY(1,1) NOT NULL,
  Name nvarchar(max) NULL,
  Description nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_DiagnosisCode (
  TimeStamp rowversion NOT NULL,
  ICD10Description nvarchar(max) NULL,
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  Description nvarchar(max) NULL,
  ICD9Code nvarchar(max) NULL,
  ICD10Code nvarchar(max) NULL,
  SnomedCode nvarchar(max) NULL,
  CategoryID int NULL,
  Inactive bit NOT NULL,
  IsMedicationIndication bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_DrinkingStatus (
  ID int IDENTITY(1,1) NOT NULL,
  Name nvarchar(max) NULL,
  Inactive bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_Employer (
  PersOrgID int NOT NULL,
  TimeStamp rowversion NOT NULL,
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  Address1 nvarchar(max) NULL,
  Address2 nvarchar(max) NULL,
  City nvarchar(max) NULL,
  State nvarchar(max) NULL,
  ZipCode nvarchar(max) NULL,
  Phone nvarchar(max) NULL,
  Fax nvarchar(max) NULL,
  Email nvarchar(max) NULL,
  Inactive bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_Exercise (
  ID int IDENTITY(1,1) NOT NULL,
  Name nvarchar(max) NULL,
  Inactive bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_Facility (
  PersOrgID int NOT NULL,
  TimeStamp rowversion NOT NULL,
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  Address1 nvarchar(max) NULL,
  Address2 nvarchar(max) NULL,
  City nvarchar(max) NULL,
  State nvarchar(max) NULL,
  ZipCode nvarchar(max) NULL,
  Phone nvarchar(max) NULL,
  Fax nvarchar(max) NULL,
  NPI nvarchar(max) NULL,
  Inactive bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_GeneralMedicationCategory (
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  Inactive bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  TimeStamp rowversion NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_Guarantor (
  TimeStamp rowversion NOT NULL,
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  FirstName nvarchar(max) NULL,
  LastName nvarchar(max) NULL,
  MiddleName nvarchar(max) NULL,
  Birthday datetime NULL,
  Sex nvarchar(max) NULL,
  SSN nvarchar(max) NULL,
  Address1 nvarchar(max) NULL,
  Address2 nvarchar(max) NULL,
  City nvarchar(max) NULL,
  State nvarchar(max) NULL,
  ZipCode nvarchar(max) NULL,
  HomePhone nvarchar(max) NULL,
  WorkPhone nvarchar(max) NULL,
  Email nvarchar(max) NULL,
  Inactive bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_HMItemName (
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  Description nvarchar(max) NULL,
  ChartField nvarchar(max) NULL,
  Inactive bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  TimeStamp rowversion NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_HPI (
  ID int IDENTITY(1,1) NOT NULL,
  Name nvarchar(max) NULL,
  Code nvarchar(max) NULL,
  Inactive bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_Immunization (
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  Inactive bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  TimeStamp rowversion NOT NULL,
  CVXCode nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_ImmunizationDevice (
  ID int IDENTITY(1,1) NOT NULL,
  Name nvarchar(max) NULL,
  Inactive bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_ImmunizationLocation (
  ID int IDENTITY(1,1) NOT NULL,
  Name nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_ImmunizationManufacturer (
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  Inactive bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_InsuranceCompany (
  TimeStamp rowversion NOT NULL,
  PersOrgID int NULL,
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  Address1 nvarchar(max) NULL,
  Address2 nvarchar(max) NULL,
  City nvarchar(max) NULL,
  State nvarchar(max) NULL,
  ZipCode nvarchar(max) NULL,
  Phone nvarchar(max) NULL,
  Fax nvarchar(max) NULL,
  PayerID nvarchar(max) NULL,
  Inactive bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_InsuranceContract (
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  InsuranceCompanyID int NULL,
  EffectiveDateStart datetime NULL,
  EffectiveDateEnd datetime NULL,
  ContractNumber nvarchar(max) NULL,
  GroupName nvarchar(max) NULL,
  AcceptAssignment bit NOT NULL,
  RelationshipID int NULL,
  Co_Pay decimal(18,2) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_Lab (
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  Inactive bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  TimeStamp rowversion NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_LabAbnormalFlag (
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_LabCategory (
  ID int IDENTITY(1,1) NOT NULL,
  Name nvarchar(max) NULL,
  Inactive bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_LabFacility (
  PersOrgID int NOT NULL,
  TimeStamp rowversion NOT NULL,
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  Address1 nvarchar(max) NULL,
  City nvarchar(max) NULL,
  State nvarchar(max) NULL,
  ZipCode nvarchar(max) NULL,
  Phone nvarchar(max) NULL,
  CLIA nvarchar(max) NULL,
  Inactive bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_Location (
  PersOrgID int NOT NULL,
  TimeStamp rowversion NOT NULL,
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  Address1 nvarchar(max) NULL,
  Address2 nvarchar(max) NULL,
  City nvarchar(max) NULL,
  State nvarchar(max) NULL,
  ZipCode nvarchar(max) NULL,
  Phone nvarchar(max) NULL,
  Fax nvarchar(max) NULL,
  Inactive bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_Medication (
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  Inactive bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  TimeStamp rowversion NOT NULL,
  RxnormID bigint NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_MedicationForm (
  ID int IDENTITY(1,1) NOT NULL,
  Name nvarchar(max) NULL,
  SnomedCode nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_MedicationFrequency (
  ID int IDENTITY(1,1) NOT NULL,
  Name nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_MedicationStrength (
  ID int IDENTITY(1,1) NOT NULL,
  Name nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_OrderCategory (
  ID int IDENTITY(1,1) NOT NULL,
  Name nvarchar(max) NULL,
  TypeID int NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_Organism (
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  Inactive bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_Patient (
  IsArchived bit NOT NULL,
  UpdoxPassword nvarchar(max) NULL,
  PatientAssociationID int NULL,
  PrimaryEmergencyContactID int NULL,
  TimeStamp rowversion NOT NULL,
  ID int IDENTITY(1,1) NOT NULL,
  PersOrgID int NOT NULL,
  PatientTypeID int NULL,
  IsNoFamilyMember bit NOT NULL,
  IsNoFamilyMemberModifiedDate datetime NULL,
  ImmunizationReporting bit NOT NULL,
  PhotoMediaID int NULL,
  PrimaryInsuranceContractID int NULL,
  SecondaryInsuranceContractID int NULL,
  TertiaryInsuranceContractID int NULL,
  QuaternaryInsuranceContractID int NULL,
  GuarantorID int NULL,
  EmployerID int NULL,
  AttorneyID int NULL,
  LocationID int NULL,
  FacilityID int NULL,
  ProviderID int NULL,
  ReferringPhysicianID int NULL,
  PatientCodeID int NULL,
  LastVisitDate datetime NULL,
  Notes nvarchar(max) NULL,
  Birthday datetime NULL,
  BirthdayHour int NULL,
  SSN nvarchar(max) NULL,
  Sex tinyint NULL,
  IsHispanic int NULL,
  MaritalStatusID int NULL,
  RaceIDs nvarchar(max) NULL,
  PreferredLanguageID int NULL,
  NewPatientDate datetime NULL,
  InitialVisitDate datetime NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  IsDeleted bit NOT NULL,
  DeleteDate datetime NULL,
  DeleteReason nvarchar(max) NULL,
  IsWrongChart bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientAllergy (
  PrimaryAllergySeverityID int NULL,
  DateIdentified datetime NOT NULL,
  PrimaryAllergyReactionID int NULL,
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  TypeID int NOT NULL,
  AllergyID int NULL,
  Name nvarchar(max) NULL,
  Reaction nvarchar(max) NULL,
  Severity nvarchar(max) NULL,
  OnsetDate datetime NULL,
  Comments nvarchar(max) NULL,
  IsActive bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  IsDeleted bit NOT NULL,
  DeleteDate datetime NULL,
  DeleteReason nvarchar(max) NULL,
  IsWrongChart bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientAmendment (
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  AmendmentDate datetime NOT NULL,
  StatusID int NOT NULL,
  Description nvarchar(max) NULL,
  Source nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  IsDeleted bit NOT NULL,
  DeleteDate datetime NULL,
  DeleteReason nvarchar(max) NULL,
  IsWrongChart bit NOT NULL,
  TimeStamp rowversion NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientAssociation (
  ID int IDENTITY(1,1) NOT NULL,
  ProviderID int NULL,
  ReferringPhysicianID int NULL,
  PCPID int NULL,
  LastSeenByPCP datetime NULL,
  FacilityID int NULL,
  AttorneyID int NULL,
  EmployerID int NULL,
  PharmacyID int NULL,
  SecondPharmacyID int NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientCarePlan (
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  Date datetime NOT NULL,
  Name nvarchar(max) NULL,
  Assessment nvarchar(max) NULL,
  Summary nvarchar(max) NULL,
  CarePlanProviderID int NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  IsDeleted bit NOT NULL,
  DeleteDate datetime NULL,
  DeleteReason nvarchar(max) NULL,
  IsWrongChart bit NOT NULL,
  TimeStamp rowversion NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientCarePlanEducation (
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  Date datetime NOT NULL,
  Summary nvarchar(max) NULL,
  Detail nvarchar(max) NULL,
  Url nvarchar(max) NULL,
  SourceID int NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  IsDeleted bit NOT NULL,
  DeleteDate datetime NULL,
  DeleteReason nvarchar(max) NULL,
  IsWrongChart bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientCarePlanGoal (
  Date datetime NOT NULL,
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  PatientCarePlanID int NOT NULL,
  Goal nvarchar(max) NULL,
  TargetDate datetime NULL,
  Comments nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientCarePlanHealthConcern (
  Date datetime NOT NULL,
  Status nvarchar(max) NULL,
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  PatientCarePlanID int NOT NULL,
  HealthConcern nvarchar(max) NULL,
  Comments nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientCarePlanInstruction (
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  Date datetime NULL,
  Instruction nvarchar(max) NULL,
  Comments nvarchar(max) NULL,
  CarePlanProviderID int NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  IsDeleted bit NOT NULL,
  DeleteDate datetime NULL,
  DeleteReason nvarchar(max) NULL,
  IsWrongChart bit NOT NULL,
  TimeStamp rowversion NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientCarePlanProvider (
  UserID uniqueidentifier NULL,
  Role nvarchar(max) NULL,
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  MemberType int NOT NULL,
  MemberID int NULL,
  Name nvarchar(max) NULL,
  Comments nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  IsDeleted bit NOT NULL,
  DeleteDate datetime NULL,
  DeleteReason nvarchar(max) NULL,
  IsWrongChart bit NOT NULL,
  TimeStamp rowversion NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientCarePlanReferral (
  RefererredToCarePlanProviderID int NULL,
  Description nvarchar(max) NULL,
  IsReportRequested bit NOT NULL,
  IsReportReceiveded bit NOT NULL,
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  Date datetime NULL,
  ReferringPhysicianID int NULL,
  Reason nvarchar(max) NULL,
  Comments nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  IsDeleted bit NOT NULL,
  DeleteDate datetime NULL,
  DeleteReason nvarchar(max) NULL,
  IsWrongChart bit NOT NULL,
  TimeStamp rowversion NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientCarePlanTreatment (
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  PatientCarePlanID int NOT NULL,
  Treatment nvarchar(max) NULL,
  Comments nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientChartAccess (
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  RestrictedUserIDs nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientChiefComplaint (
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  ChiefComplaintID int NULL,
  ComplaintDate datetime NOT NULL,
  Description nvarchar(max) NULL,
  Comments nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  IsDeleted bit NOT NULL,
  DeleteDate datetime NULL,
  DeleteReason nvarchar(max) NULL,
  IsWrongChart bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientChiefComplaintHPI (
  ID int IDENTITY(1,1) NOT NULL,
  PatientChiefComplaintID int NOT NULL,
  HPIID int NOT NULL,
  Data nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientChiefComplaintReview (
  ID int IDENTITY(1,1) NOT NULL,
  PatientChiefComplainID int NOT NULL,
  CustomFieldID int NULL,
  Value nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  TabTypeID int NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientClinicalAssessment (
  ClinicalAssessmentType nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  Description nvarchar(max) NULL,
  LOINC nvarchar(max) NULL,
  SNOMED nvarchar(max) NULL,
  ResultName nvarchar(max) NULL,
  ClinicalAssessmentDateTo datetime NULL,
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  ClinicalAssessmentID int NULL,
  AssessmentDate datetime NULL,
  Comments nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  IsDeleted bit NOT NULL,
  DeleteDate datetime NULL,
  DeleteReason nvarchar(max) NULL,
  IsWrongChart bit NOT NULL,
  TimeStamp rowversion NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientClinicalAssessmentSystem (
  ID int IDENTITY(1,1) NOT NULL,
  PatientClinicalAssessmentID int NOT NULL,
  ClinicalAssessmentSystemID int NULL,
  SystemType int NOT NULL,
  Value nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientClinicalEncounter (
  ProcedureCodeID int NULL,
  IsUseCPTCode bit NOT NULL,
  DescriptionEncounter nvarchar(max) NULL,
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  ScheduleID int NULL,
  ProviderID int NULL,
  HIESettingIDs nvarchar(max) NULL,
  ClinicalEncounterDateFrom datetime NULL,
  ClinicalEncounterDateTo datetime NULL,
  IsMedication bit NOT NULL,
  IsProblemList bit NOT NULL,
  IsAllergy bit NOT NULL,
  Description nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  IsDeleted bit NOT NULL,
  DeleteDate datetime NULL,
  DeleteReason nvarchar(max) NULL,
  IsWrongChart bit NOT NULL,
  TimeStamp rowversion NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientCode (
  TimeStamp rowversion NOT NULL,
  Description nvarchar(max) NULL,
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  Inactive bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientDiet (
  Period int NULL,
  PeriodUnitID int NULL,
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  Description nvarchar(max) NULL,
  Comments nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  IsDeleted bit NOT NULL,
  DeleteDate datetime NULL,
  DeleteReason nvarchar(max) NULL,
  IsWrongChart bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientDrinking (
  StatusID int NULL,
  Period int NULL,
  PeriodUnitID int NULL,
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  Description nvarchar(max) NULL,
  Comments nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  IsDeleted bit NOT NULL,
  DeleteDate datetime NULL,
  DeleteReason nvarchar(max) NULL,
  IsWrongChart bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientDrugUse (
  StatusID int NULL,
  Period int NULL,
  PeriodUnitID int NULL,
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  Description nvarchar(max) NULL,
  Comments nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  IsDeleted bit NOT NULL,
  DeleteDate datetime NULL,
  DeleteReason nvarchar(max) NULL,
  IsWrongChart bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientEmergencyAccess (
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  Reason nvarchar(max) NULL,
  UserName nvarchar(max) NULL,
  AccessDate datetime NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientExercise (
  Period int NULL,
  PeriodUnitID int NULL,
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  Description nvarchar(max) NULL,
  Comments nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  IsDeleted bit NOT NULL,
  DeleteDate datetime NULL,
  DeleteReason nvarchar(max) NULL,
  IsWrongChart bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientFamilyMember (
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  Name nvarchar(max) NULL,
  RelationshipID int NULL,
  MemberStatusID int NULL,
  Birthday datetime NULL,
  Sex tinyint NULL,
  Narrative nvarchar(max) NULL,
  ResponsiblePartyFlag bit NOT NULL,
  ReferencedPatientID int NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  IsDeleted bit NOT NULL,
  DeleteDate datetime NULL,
  DeleteReason nvarchar(max) NULL,
  IsWrongChart bit NOT NULL,
  TimeStamp rowversion NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientFamilyMemberCondition (
  Age int NULL,
  ConditionDate datetime NOT NULL,
  Name nvarchar(max) NULL,
  ID int IDENTITY(1,1) NOT NULL,
  FamilyMemberID int NOT NULL,
  ConditionID int NOT NULL,
  OnsetDate datetime NULL,
  Comments nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  IsDeleted bit NOT NULL,
  DeleteDate datetime NULL,
  DeleteReason nvarchar(max) NULL,
  IsWrongChart bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientHMAlert (
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  ItemTypeID int NOT NULL,
  ItemID int NOT NULL,
  HMDetailID int NULL,
  AlertText nvarchar(max) NULL,
  IsDismissed bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientHMRecord (
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  ItemTypeID int NOT NULL,
  ItemID int NOT NULL,
  HMDetailID int NULL,
  EntityID int NULL,
  OperationDate datetime NOT NULL,
  Value nvarchar(max) NULL,
  IsInactivate bit NOT NULL,
  Comments nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientHMTemplate (
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  TemplatedID int NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientImmunization (
  CompleteStatus nvarchar(max) NULL,
  Dose decimal(18,2) NULL,
  DoseUnit nvarchar(max) NULL,
  RouteID int NULL,
  CVXCode nvarchar(max) NULL,
  IsCurrent bit NOT NULL,
  InjectionDateTo datetime NULL,
  ProcedureCodeID int NULL,
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  GroupID uniqueidentifier NOT NULL,
  SendToRegistry bit NOT NULL,
  ImmunizationID int NULL,
  InjectionDate datetime NULL,
  LotNumber nvarchar(max) NULL,
  Comments nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  IsDeleted bit NOT NULL,
  DeleteDate datetime NULL,
  DeleteReason nvarchar(max) NULL,
  IsWrongChart bit NOT NULL,
  TimeStamp rowversion NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientImplantableDevice (
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  GroupID uniqueidentifier NOT NULL,
  TypeID int NOT NULL,
  SnomedCode nvarchar(max) NULL,
  DeviceIdentifier nvarchar(max) NULL,
  Description nvarchar(max) NULL,
  ImplantDate datetime NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  IsDeleted bit NOT NULL,
  DeleteDate datetime NULL,
  DeleteReason nvarchar(max) NULL,
  IsWrongChart bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientLabResult (
  Name nvarchar(max) NULL,
  ReceivedDate datetime NOT NULL,
  EndReceivedDate datetime NULL,
  IsSign bit NOT NULL,
  SignDate datetime NULL,
  SignName nvarchar(max) NULL,
  TimeStamp rowversion NOT NULL,
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  ParentID int NULL,
  LabNameID int NULL,
  Value nvarchar(max) NULL,
  Unit nvarchar(max) NULL,
  Range nvarchar(max) NULL,
  Flag nvarchar(max) NULL,
  Comments nvarchar(max) NULL,
  ObservedDate datetime NULL,
  ReportedDate datetime NULL,
  LabResultType int NOT NULL,
  GroupID uniqueidentifier NOT NULL,
  HL7FileGroupID uniqueidentifier NULL,
  FromHL7 bit NOT NULL,
  LabFacilityID int NULL,
  OrderingProviderID int NULL,
  MedicalDirector nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  IsDeleted bit NOT NULL,
  DeleteDate datetime NULL,
  DeleteReason nvarchar(max) NULL,
  IsWrongChart bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientLabResultSignature (
  ID int IDENTITY(1,1) NOT NULL,
  PatientLabResultID int NOT NULL,
  ProviderID int NOT NULL,
  SignDate datetime NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientMedication (
  Strength nvarchar(max) NULL,
  Duration nvarchar(max) NULL,
  Route nvarchar(max) NULL,
  Frequency nvarchar(max) NULL,
  IsAdministered bit NOT NULL,
  PrintOptionID int NULL,
  IsDispensed bit NOT NULL,
  PrescriptionStatus nvarchar(max) NULL,
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  TypeID int NOT NULL,
  MedicationID int NULL,
  Name nvarchar(max) NULL,
  Sig nvarchar(max) NULL,
  DiscontinuingReason nvarchar(max) NULL,
  StartDate datetime NULL,
  StopDate datetime NULL,
  Comments nvarchar(max) NULL,
  SignedProviderID int NULL,
  SignedDate datetime NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  IsDeleted bit NOT NULL,
  DeleteDate datetime NULL,
  DeleteReason nvarchar(max) NULL,
  IsWrongChart bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientNote (
  TypeID int NULL,
  SignDate datetime NULL,
  SignName nvarchar(max) NULL,
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  Name nvarchar(max) NULL,
  IsNote bit NOT NULL,
  NoteID int NULL,
  Session uniqueidentifier NULL,
  NoteDate datetime NULL,
  ProviderID int NULL,
  SignStatusID int NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  IsDeleted bit NOT NULL,
  DeleteDate datetime NULL,
  DeleteReason nvarchar(max) NULL,
  IsWrongChart bit NOT NULL,
  Notes varbinary(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientNoteAudit (
  ID int IDENTITY(1,1) NOT NULL,
  PatientNoteID int NOT NULL,
  AuditRecordID int NULL,
  Session uniqueidentifier NULL,
  Notes varbinary(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientNoteSignature (
  ID int IDENTITY(1,1) NOT NULL,
  PatientNoteID int NOT NULL,
  IsCosign bit NOT NULL,
  SignProviderID int NOT NULL,
  IsCosignRequired bit NULL,
  CosignProviderID int NULL,
  SignDate datetime NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientOrder (
  OrderCategoryID int NULL,
  OrderDate datetime NULL,
  LOINC nvarchar(max) NULL,
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NULL,
  OrderTemplateID int NULL,
  ScheduleID int NULL,
  ProviderID int NULL,
  StatusID int NOT NULL,
  Description nvarchar(max) NULL,
  Comments nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  IsDeleted bit NOT NULL,
  DeleteDate datetime NULL,
  DeleteReason nvarchar(max) NULL,
  IsWrongChart bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientOrderCustomField (
  ID int IDENTITY(1,1) NOT NULL,
  PatientOrderID int NOT NULL,
  CustomTabFieldID int NOT NULL,
  Value nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientPastIllness (
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  DiagnosisCodeID int NULL,
  DateIdentified datetime NULL,
  DateResolved datetime NULL,
  Description nvarchar(max) NULL,
  Comments nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  IsDeleted bit NOT NULL,
  DeleteDate datetime NULL,
  DeleteReason nvarchar(max) NULL,
  IsWrongChart bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientPastSurgery (
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  ProcedureCodeID int NULL,
  SurgeryDate datetime NULL,
  Description nvarchar(max) NULL,
  Comments nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  IsDeleted bit NOT NULL,
  DeleteDate datetime NULL,
  DeleteReason nvarchar(max) NULL,
  IsWrongChart bit NOT NULL,
  TimeStamp rowversion NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientProblem (
  PrimaryProcedureCodeID int NULL,
  Units int NULL,
  TargetSite nvarchar(max) NULL,
  ServiceLocationID int NULL,
  ProviderID int NULL,
  PatientImplantableDeviceID int NULL,
  DateIdentified datetime NOT NULL,
  HospitalAdmit datetime NULL,
  DischargeDates datetime NULL,
  Notes nvarchar(max) NULL,
  TimeStamp rowversion NOT NULL,
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  TypeID int NOT NULL,
  PrimaryDiagnosisCodeID int NULL,
  OnsetDate datetime NULL,
  ResolvedDate datetime NULL,
  Description nvarchar(max) NULL,
  Comments nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  IsDeleted bit NOT NULL,
  DeleteDate datetime NULL,
  DeleteReason nvarchar(max) NULL,
  IsWrongChart bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientResponsibleParty (
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  TypeID int NOT NULL,
  GuarantorID int NULL,
  FamilyMemberID int NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientReviews (
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  ReviewType nvarchar(max) NULL,
  DateReviewed datetime NOT NULL,
  Description nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientSmoking (
  Description nvarchar(max) NULL,
  AmountPerDay int NULL,
  Unit nvarchar(max) NULL,
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  StatusID int NULL,
  StartDate datetime NULL,
  EndDate datetime NULL,
  Comments nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  IsDeleted bit NOT NULL,
  DeleteDate datetime NULL,
  DeleteReason nvarchar(max) NULL,
  IsWrongChart bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientSocialHistory (
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  Occupation nvarchar(max) NULL,
  MaritalStatus nvarchar(max) NULL,
  Comments nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientTeleHealth (
  Status nvarchar(max) NULL,
  HostUserID nvarchar(max) NULL,
  HostJoinAt datetime NULL,
  HostLabel nvarchar(max) NULL,
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  UpdoxCallID nvarchar(max) NULL,
  ProviderID int NULL,
  Description nvarchar(max) NULL,
  CallTimeFrom datetime NULL,
  CallTimeTo datetime NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  IsDeleted bit NOT NULL,
  DeleteDate datetime NULL,
  DeleteReason nvarchar(max) NULL,
  IsWrongChart bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientTeleHealthAttachment (
  ID int IDENTITY(1,1) NOT NULL,
  PatientTeleHealthID int NOT NULL,
  AttachmentID nvarchar(max) NULL,
  FileName nvarchar(max) NULL,
  MimeType nvarchar(max) NULL,
  Content varbinary(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientTeleHealthNote (
  ID int IDENTITY(1,1) NOT NULL,
  PatientTeleHealthID int NOT NULL,
  Notes nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientTeleHealthParticipant (
  JoinAt datetime NULL,
  InviteDestination nvarchar(max) NULL,
  InviteMethod nvarchar(max) NULL,
  ID int IDENTITY(1,1) NOT NULL,
  PatientTeleHealthID int NOT NULL,
  Category nvarchar(max) NULL,
  ParticipantID nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientTextLabResult (
  TimeStamp rowversion NOT NULL,
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  TextLabCategoryID int NULL,
  LabFacilityID int NULL,
  OnDate datetime NULL,
  Content nvarchar(max) NULL,
  Comments nvarchar(max) NULL,
  FromHL7 bit NOT NULL,
  HL7FileGroupID uniqueidentifier NULL,
  MultimediaID int NULL,
  IsSigned bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  IsDeleted bit NOT NULL,
  DeleteDate datetime NULL,
  DeleteReason nvarchar(max) NULL,
  IsWrongChart bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientType (
  TimeStamp rowversion NOT NULL,
  Description nvarchar(max) NULL,
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  Inactive bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientVital (
  IsMetric bit NOT NULL,
  IsBPVital bit NOT NULL,
  Length decimal(18,2) NULL,
  O2Saturation decimal(18,2) NULL,
  InhaledOxygen decimal(18,2) NULL,
  BMIPercentile decimal(18,2) NULL,
  HeadCircumferencePercentile decimal(18,2) NULL,
  WeightForLengthPercentile decimal(18,2) NULL,
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  VitalDate datetime NULL,
  Height decimal(18,2) NULL,
  Weight decimal(18,2) NULL,
  BMI decimal(18,2) NULL,
  Systolic int NULL,
  Diastolic int NULL,
  Pulse int NULL,
  Temperature decimal(18,2) NULL,
  Respiration int NULL,
  Comments nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  IsDeleted bit NOT NULL,
  DeleteDate datetime NULL,
  DeleteReason nvarchar(max) NULL,
  IsWrongChart bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PatientWarning (
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  Content nvarchar(max) NULL,
  DisplayID int NOT NULL,
  IsReOccuring bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  IsDeleted bit NOT NULL,
  DeleteDate datetime NULL,
  DeleteReason nvarchar(max) NULL,
  IsWrongChart bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_Pharmacy (
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  Inactive bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  TimeStamp rowversion NOT NULL,
  PersOrgID int NULL,
  MainStorePhone nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_PreferredLanguage (
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  Inactive bit NOT NULL,
  ISOCode nvarchar(max) NULL,
  TimeStamp rowversion NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_ProcedureCode (
  ID int IDENTITY(1,1) NOT NULL,
  CPTCode nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  Description nvarchar(max) NULL,
  M1 nvarchar(max) NULL,
  M2 nvarchar(max) NULL,
  M3 nvarchar(max) NULL,
  M4 nvarchar(max) NULL,
  Inactive bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  TimeStamp rowversion NOT NULL,
  LOINC nvarchar(max) NULL,
  SnomedCode nvarchar(max) NULL,
  IsEncounter bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_Provider (
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  PersOrgID int NOT NULL,
  NPI nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  DirectEmail nvarchar(max) NULL,
  TimeStamp rowversion NOT NULL,
  ProviderLicenseID int NULL,
  ProviderTypeID int NOT NULL,
  LocationID int NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_ProviderLicense (
  ID int IDENTITY(1,1) NOT NULL,
  UPIN nvarchar(max) NULL,
  NPI nvarchar(max) NULL,
  GroupNPI nvarchar(max) NULL,
  DEANumber nvarchar(max) NULL,
  SSN nvarchar(max) NULL,
  SignatureOnFile bit NOT NULL,
  StateLicense1 nvarchar(max) NULL,
  StateLicense2 nvarchar(max) NULL,
  Other1 nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_RecreationalDrugUseStatus (
  ID int IDENTITY(1,1) NOT NULL,
  Name nvarchar(max) NULL,
  Inactive bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_ReferringPhysician (
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  PersOrgID int NOT NULL,
  NPI nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  DirectEmail nvarchar(max) NULL,
  TimeStamp rowversion NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_Route (
  ID int IDENTITY(1,1) NOT NULL,
  Name nvarchar(max) NULL,
  SnomedCode nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_School (
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  PersOrgID int NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  TimeStamp rowversion NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_TextLabReportName (
  ID int IDENTITY(1,1) NOT NULL,
  Name nvarchar(max) NULL,
  TextLabCategoryID int NULL,
  Inactive bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_VFCStatus (
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_VitalBPLocation (
  ID int IDENTITY(1,1) NOT NULL,
  Name nvarchar(max) NULL,
  Inactive bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Dic_VitalTemperatureLocation (
  ID int IDENTITY(1,1) NOT NULL,
  Name nvarchar(max) NULL,
  Inactive bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.DrFirstRequestLog (
  ID int IDENTITY(1,1) NOT NULL,
  Command nvarchar(max) NULL,
  Url nvarchar(max) NULL,
  RequestXml nvarchar(max) NULL,
  ResponseXml nvarchar(max) NULL,
  IsSuccess bit NOT NULL,
  ErrorText nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.FHIRRequestLog (
  ID int IDENTITY(1,1) NOT NULL,
  Url nvarchar(max) NULL,
  Request nvarchar(max) NULL,
  Response nvarchar(max) NULL,
  ResponseIsSuccess bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.FHIRSetting (
  MeldRxAPIURL nvarchar(max) NULL,
  AuthorizationURL nvarchar(max) NULL,
  ClientID nvarchar(max) NULL,
  SampleOrganization nvarchar(max) NULL,
  ID int IDENTITY(1,1) NOT NULL,
  AdminPassword nvarchar(max) NULL,
  ClientSecret nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.FlowChart (
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  Inactive bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  TimeStamp rowversion NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Gui_CCCustomTabField (
  ID int IDENTITY(1,1) NOT NULL,
  ChiefComplaintID int NOT NULL,
  HPIID int NOT NULL,
  DataTypeID int NOT NULL,
  SortNumber int NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Gui_ChiefComplaint (
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  Description nvarchar(max) NULL,
  Inactive bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  TimeStamp rowversion NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Gui_ClinicalAssessment (
  TimeStamp rowversion NOT NULL,
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  CustomTabID int NULL,
  Inactive bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Gui_ClinicalAssessmentSystem (
  TimeStamp rowversion NOT NULL,
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  PositiveCustomTabID int NULL,
  NegativeCustomTabID int NULL,
  OtherCustomTabID int NULL,
  Inactive bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Gui_HMTemplate (
  TimeStamp rowversion NOT NULL,
  ID int IDENTITY(1,1) NOT NULL,
  Name nvarchar(max) NULL,
  Code nvarchar(max) NULL,
  Inactive bit NOT NULL,
  Description nvarchar(max) NULL,
  TriggerDiagnosisCodeID int NULL,
  TriggerMedicationID int NULL,
  TriggerLabNameID int NULL,
  IsVital bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Gui_HMTemplateDetail (
  ID int IDENTITY(1,1) NOT NULL,
  TemplateID int NOT NULL,
  ItemTypeID int NOT NULL,
  HMItemNameID int NOT NULL,
  ItemText nvarchar(max) NULL,
  TriggerName nvarchar(max) NULL,
  RuleText nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Gui_LabDataType (
  ID int IDENTITY(1,1) NOT NULL,
  Name nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Gui_LabDataTypeData (
  ID int IDENTITY(1,1) NOT NULL,
  DataTypeID int NOT NULL,
  Data nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Gui_LabName (
  TimeStamp rowversion NOT NULL,
  LOINC nvarchar(max) NULL,
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  DataTypeID int NULL,
  IsNumeric bit NOT NULL,
  Unit nvarchar(max) NULL,
  Range nvarchar(max) NULL,
  Inactive bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Gui_LabNameDetail (
  ID int IDENTITY(1,1) NOT NULL,
  LabNameID int NOT NULL,
  Sex tinyint NULL,
  AgeFrom int NULL,
  AgeTo int NULL,
  NormalLow decimal(18,2) NULL,
  NormalHigh decimal(18,2) NULL,
  NotNumericReferenceRange nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Gui_Note (
  TimeStamp rowversion NOT NULL,
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  IsNote bit NOT NULL,
  TypeID int NOT NULL,
  Content nvarchar(max) NULL,
  Inactive bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Gui_NoteCode (
  ID int IDENTITY(1,1) NOT NULL,
  Keys nvarchar(max) NULL,
  Description nvarchar(max) NULL,
  Expression nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Gui_NoteLetterType (
  Inactive bit NOT NULL,
  LOINCCode nvarchar(max) NULL,
  ID int IDENTITY(1,1) NOT NULL,
  Name nvarchar(max) NULL,
  IsNote bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Gui_OrderTemplate (
  TimeStamp rowversion NOT NULL,
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  OrderContentTypeID int NOT NULL,
  Content nvarchar(max) NULL,
  PrintLayoutID int NULL,
  Inactive bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Gui_RosGuide (
  TimeStamp rowversion NOT NULL,
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  PositiveCustomTabID int NULL,
  NegativeCustomTabID int NULL,
  OtherCustomTabID int NULL,
  Inactive bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Gui_SpecimenSource (
  ID int IDENTITY(1,1) NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  Inactive bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Gui_TextLabCategory (
  LOINC nvarchar(max) NULL,
  ID int IDENTITY(1,1) NOT NULL,
  Name nvarchar(max) NULL,
  Description nvarchar(max) NULL,
  Inactive bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.HealthLanguageSetting (
  ID int IDENTITY(1,1) NOT NULL,
  IsEable bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.HIESetting (
  ID int IDENTITY(1,1) NOT NULL,
  Name nvarchar(max) NULL,
  Url nvarchar(max) NULL,
  IsAutoExport bit NOT NULL,
  Inactive bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.HL7ActiveComputer (
  ID int IDENTITY(1,1) NOT NULL,
  ComputerName nvarchar(max) NULL,
  HL7ConnectorVersion nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.HL7Connection (
  ID int IDENTITY(1,1) NOT NULL,
  Name nvarchar(max) NULL,
  MessageType nvarchar(max) NULL,
  Version nvarchar(max) NULL,
  Destination int NOT NULL,
  FacilityID int NULL,
  Inactive bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  IncomingDirectory nvarchar(max) NULL,
  ArchiveDirectory nvarchar(max) NULL,
  ErrorDirectory nvarchar(max) NULL,
  OutputDirectory nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.HL7ConnectionEntityMatching (
  ID int IDENTITY(1,1) NOT NULL,
  ConnectionID int NOT NULL,
  Type int NOT NULL,
  Sequence nvarchar(max) NULL,
  InternalFieldID int NOT NULL,
  Operator nvarchar(max) NULL,
  DataFormat nvarchar(max) NULL,
  Function int NOT NULL,
  IsBranch bit NOT NULL,
  SortOrder int NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.HL7ConnectionMSHMapping (
  ID int IDENTITY(1,1) NOT NULL,
  ConnectionID int NOT NULL,
  Sequence nvarchar(max) NULL,
  Value nvarchar(max) NULL,
  InternalFieldID nvarchar(max) NULL,
  ConditionalExpression nvarchar(max) NULL,
  SortOrder int NOT NULL,
  DataTypeID int NOT NULL,
  Rule nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.HL7ConnectionSegment (
  ID int IDENTITY(1,1) NOT NULL,
  ConnectionID int NOT NULL,
  ParentSegmentID int NULL,
  Code nvarchar(max) NULL,
  Description nvarchar(max) NULL,
  SegmentType int NOT NULL,
  IsRepeating bit NOT NULL,
  SortOrder int NOT NULL,
  IsTextImageLab bit NOT NULL,
  ConditionalExpression nvarchar(max) NULL,
  FindParentLabResultExpression nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.HL7ConnectionTextLabCondition (
  ID int IDENTITY(1,1) NOT NULL,
  ConnectionID int NOT NULL,
  Value nvarchar(max) NULL,
  FileID uniqueidentifier NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.HL7Interval (
  ID int IDENTITY(1,1) NOT NULL,
  ConnectionIDs nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  SendIntervalSecond int NOT NULL,
  ReceiveIntervalSecond int NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.HL7OutHistory (
  ID int IDENTITY(1,1) NOT NULL,
  EntityID int NOT NULL,
  EntityTypeID int NOT NULL,
  GroupID uniqueidentifier NOT NULL,
  FilePath nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.HL7SegmentSequenceMapping (
  ID int IDENTITY(1,1) NOT NULL,
  SegmentID int NOT NULL,
  InternalFieldID nvarchar(max) NULL,
  Sequence nvarchar(max) NULL,
  SortOrder int NOT NULL,
  ConditionalExpression nvarchar(max) NULL,
  Rule nvarchar(max) NULL,
  IsUserDefinedRepeatingField bit NOT NULL,
  DataTypeID int NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.HL7SequenceMappingCrossReference (
  ID int IDENTITY(1,1) NOT NULL,
  SequenceMappingID int NOT NULL,
  ExternalValue nvarchar(max) NULL,
  InternalValue nvarchar(max) NULL,
  InternalFieldIDForImporting nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.HL7SystemDataType (
  ID int IDENTITY(1,1) NOT NULL,
  DataType nvarchar(max) NULL,
  Sequence int NOT NULL,
  Description nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.HL7SystemField (
  ID int IDENTITY(1,1) NOT NULL,
  SegmentCode nvarchar(max) NULL,
  Sequence int NOT NULL,
  Description nvarchar(max) NULL,
  DataType nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.HL7SystemSegment (
  SegmentID nvarchar(max) NOT NULL,
  ParentSegmentID nvarchar(max) NULL,
  MessageCode nvarchar(max) NULL,
  Version nvarchar(max) NULL,
  Code nvarchar(max) NULL,
  Description nvarchar(max) NULL,
  SegmentType int NOT NULL,
  IsRepeating bit NOT NULL,
  OrderNumber int NOT NULL,
  PRIMARY KEY (SegmentID))
GO
CREATE TABLE dbo.Lytec_Entity (
  ID int IDENTITY(1,1) NOT NULL,
  EntityTypeID int NOT NULL,
  LytecEntityID nvarchar(max) NULL,
  EntityID nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Lytec_IDModified (
  ID int IDENTITY(1,1) NOT NULL,
  SessionID uniqueidentifier NOT NULL,
  LytecEntityID nvarchar(max) NULL,
  ModifiedDate datetime NULL,
  CreatedDate datetime NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Lytec_LytecColumnMap (
  ID int IDENTITY(1,1) NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  EntityTypeID int NOT NULL,
  FieldID int NOT NULL,
  LytecColumnName nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Lytec_LytecDatabaseSetting (
  ID int IDENTITY(1,1) NOT NULL,
  ConnectionString nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Lytec_LytecTableFilter (
  ID int IDENTITY(1,1) NOT NULL,
  EntityTypeID int NOT NULL,
  FilterDate datetime NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Lytec_LytecValueMapping (
  ID int IDENTITY(1,1) NOT NULL,
  LytecValue nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  FieldID int NOT NULL,
  InsideValue nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Practice (
  ID int IDENTITY(1,1) NOT NULL,
  Name nvarchar(max) NULL,
  TaxID nvarchar(max) NULL,
  PersOrgID int NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  GID uniqueidentifier NOT NULL,
  UpdoxAccountID nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.RcopiaChangedEntity (
  ID int IDENTITY(1,1) NOT NULL,
  EntityType int NOT NULL,
  EntityID int NOT NULL,
  CreatedDate datetime NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.RcopiaChangedEntitySession (
  ID int IDENTITY(1,1) NOT NULL,
  SessionID uniqueidentifier NOT NULL,
  EntityType int NOT NULL,
  RcopiaChangedEntityID int NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.RcopiaEntity (
  ID int IDENTITY(1,1) NOT NULL,
  EntityType int NOT NULL,
  EntityID int NOT NULL,
  RcopiaID bigint NOT NULL,
  IsCreatedByRcopia bit NOT NULL,
  CreatedDate datetime NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.RcopiaEntityUpdateHistory (
  ID int IDENTITY(1,1) NOT NULL,
  EntityType int NOT NULL,
  PatientID int NULL,
  LastUpdatedDate datetime NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.RcopiaErrorLog (
  ID int IDENTITY(1,1) NOT NULL,
  EntityType int NOT NULL,
  EntityID int NOT NULL,
  RcopiaID bigint NULL,
  ErrorText nvarchar(max) NULL,
  EntityModifiedDate datetime NOT NULL,
  CreatedDate datetime NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.RcopiaNeverUploadedPatientSession (
  ID int IDENTITY(1,1) NOT NULL,
  SessionID uniqueidentifier NOT NULL,
  PatientID int NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.RcopiaPatient (
  PatientID int NOT NULL,
  RcopiaID bigint NULL,
  RcopiaMasterID bigint NULL,
  Status nvarchar(max) NULL,
  ModifiedDate datetime NULL,
  PRIMARY KEY (PatientID))
GO
CREATE TABLE dbo.RcopiaSetting (
  ID int IDENTITY(1,1) NOT NULL,
  IsEnabled bit NOT NULL,
  VendorUserName nvarchar(max) NULL,
  VendorPassword nvarchar(max) NULL,
  PracticeUserName nvarchar(max) NULL,
  SystemName nvarchar(max) NULL,
  SendIntervalTime int NULL,
  ReceiveIntervalTime int NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.SuperBillDiagnosisCode (
  ID int IDENTITY(1,1) NOT NULL,
  MainID int NOT NULL,
  DiagnosisCodeID int NOT NULL,
  PatientProblemID int NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.SuperBillMain (
  ID int IDENTITY(1,1) NOT NULL,
  PatientID int NOT NULL,
  DateOfService datetime NOT NULL,
  ProviderID int NULL,
  Notes nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.SuperBillProcedureCode (
  ID int IDENTITY(1,1) NOT NULL,
  MainID int NOT NULL,
  CPTCodeID int NOT NULL,
  M1 nvarchar(max) NULL,
  M2 nvarchar(max) NULL,
  M3 nvarchar(max) NULL,
  M4 nvarchar(max) NULL,
  Unit int NOT NULL,
  OrderID int NOT NULL,
  PatientProblemID int NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.SuperBillSelection (
  ID int IDENTITY(1,1) NOT NULL,
  SuperBillDiagnosisCodeID int NULL,
  SuperBillProcedureCodeID int NULL,
  IsSelected bit NOT NULL,
  SortOrder int NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Tol_Message (
  ID int IDENTITY(1,1) NOT NULL,
  SenderID uniqueidentifier NOT NULL,
  FromEmail nvarchar(max) NULL,
  [To] nvarchar(max) NULL,
  Cc nvarchar(max) NULL,
  Bcc nvarchar(max) NULL,
  Subject nvarchar(max) NULL,
  Content nvarchar(max) NULL,
  ContentText nvarchar(max) NULL,
  PriorityID int NOT NULL,
  MessageType nvarchar(max) NULL,
  MessageTemplateID int NULL,
  EntityID int NULL,
  SentOn datetime NOT NULL,
  IsSent bit NOT NULL,
  FlagID int NULL,
  BoxStatusID int NULL,
  UpdoxMessageID bigint NULL,
  FaxBusyAttempt int NOT NULL,
  IsForwarded bit NOT NULL,
  ForwardedDate datetime NULL,
  ForwardedBy nvarchar(max) NULL,
  IsPrinted bit NOT NULL,
  PrintedDate datetime NULL,
  PrintedBy nvarchar(max) NULL,
  IsCopiedToPatient bit NOT NULL,
  CopiedToPatientDate datetime NULL,
  CopiedToPatientBy nvarchar(max) NULL,
  CreatedBy nvarchar(max) NULL,
  CreatedDate datetime NULL,
  ModifiedDate datetime NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Tol_MessageAttachment (
  ID int IDENTITY(1,1) NOT NULL,
  MessageID int NOT NULL,
  FileID int NOT NULL,
  IsAttachPatient bit NOT NULL,
  OrderNo int NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Tol_MessageTemplate (
  ID int IDENTITY(1,1) NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  TimeStamp rowversion NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  Subject nvarchar(max) NULL,
  Content nvarchar(max) NULL,
  PriorityID int NOT NULL,
  [To] nvarchar(max) NULL,
  Cc nvarchar(max) NULL,
  Bcc nvarchar(max) NULL,
  EntityID int NULL,
  SentOn datetime NULL,
  IsDeleted bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Tol_Schedule (
  TimeStamp rowversion NOT NULL,
  ID int IDENTITY(1,1) NOT NULL,
  Subject nvarchar(max) NULL,
  Description nvarchar(max) NULL,
  StartTime datetime NOT NULL,
  EndTime datetime NOT NULL,
  AllDay bit NOT NULL,
  Type int NOT NULL,
  LabelID int NULL,
  StatusID int NULL,
  Location nvarchar(max) NULL,
  RecurrenceInfo nvarchar(max) NULL,
  ReminderInfo nvarchar(max) NULL,
  ResourceId int NULL,
  ResourceSet xml NULL,
  UserID int NULL,
  CustomFieldTypeID int NOT NULL,
  CustomFieldEntityID int NULL,
  CustomFieldProviderID int NULL,
  CustomFieldReasonID int NULL,
  CustomFieldRoomID int NULL,
  CustomFieldStatusID int NULL,
  CustomFieldValue decimal(18,2) NULL,
  CustomFieldWorkflowInstanceIDs nvarchar(max) NULL,
  HL7UniqueID nvarchar(max) NULL,
  HL7EventType nvarchar(max) NULL,
  EventTypeID int NULL,
  Duration int NULL,
  DurationUnit nvarchar(max) NULL,
  IsFromLyte bit NOT NULL,
  CreatedDate datetime NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Tol_ScheduleReason (
  ID int IDENTITY(1,1) NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  TimeStamp rowversion NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  Duration int NULL,
  DurationUnit nvarchar(max) NULL,
  Color nvarchar(max) NULL,
  Value decimal(18,2) NULL,
  Inactive bit NOT NULL,
  IsStartNewClinicalEncounter bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Tol_ScheduleReasonWorkflowMapping (
  ID int IDENTITY(1,1) NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  TimeStamp rowversion NOT NULL,
  ScheduleReasonID int NOT NULL,
  ScheduleStatusID int NULL,
  WorkflowIDs nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Tol_ScheduleResource (
  ID int IDENTITY(1,1) NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  TimeStamp rowversion NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  Inactive bit NOT NULL,
  IsPublic bit NOT NULL,
  IsSendReminder bit NOT NULL,
  MondayStartTime datetime NULL,
  MondayEndTime datetime NULL,
  TuesdayStartTime datetime NULL,
  TuesdayEndTime datetime NULL,
  WednesdayStartTime datetime NULL,
  WednesdayEndTime datetime NULL,
  ThursdayStartTime datetime NULL,
  ThursdayEndTime datetime NULL,
  FridayStartTime datetime NULL,
  FridayEndTime datetime NULL,
  SaturdayStartTime datetime NULL,
  SaturdayEndTime datetime NULL,
  SundayStartTime datetime NULL,
  SundayEndTime datetime NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Tol_ScheduleResourceBlackDate (
  ID int IDENTITY(1,1) NOT NULL,
  ScheduleResourceId int NOT NULL,
  BlackDate datetime NOT NULL,
  Description nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Tol_ScheduleRoom (
  ID int IDENTITY(1,1) NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  TimeStamp rowversion NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  Inactive bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Tol_ScheduleStatus (
  ID int IDENTITY(1,1) NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  TimeStamp rowversion NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  Color nvarchar(max) NULL,
  Inactive bit NOT NULL,
  IsShowRooms bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Tol_Task (
  ID int IDENTITY(1,1) NOT NULL,
  Subject nvarchar(max) NULL,
  Description nvarchar(max) NULL,
  EntityID int NULL,
  StatusID int NOT NULL,
  PriorityID int NOT NULL,
  PercentCompleted decimal(18,2) NOT NULL,
  StartDate datetime NULL,
  DueDate datetime NULL,
  CreatorID uniqueidentifier NOT NULL,
  CreatedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  ModifiedDate datetime NULL,
  WorkflowInstanceTaskID int NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Tol_TaskUser (
  ID int IDENTITY(1,1) NOT NULL,
  TaskID int NOT NULL,
  UserID uniqueidentifier NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Tol_UserMessage (
  ID int IDENTITY(1,1) NOT NULL,
  MessageID int NOT NULL,
  UserID uniqueidentifier NOT NULL,
  BoxTypeID int NOT NULL,
  FolderID int NULL,
  IsRead bit NOT NULL,
  BoxStatusID int NULL,
  ModifiedDate datetime NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Tol_UserMessageFolder (
  ID int IDENTITY(1,1) NOT NULL,
  UserID uniqueidentifier NOT NULL,
  Name nvarchar(max) NULL,
  ParentID int NULL,
  IsDeleted bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Tol_Workflow (
  ID int IDENTITY(1,1) NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  TimeStamp rowversion NOT NULL,
  Code nvarchar(max) NULL,
  Name nvarchar(max) NULL,
  Description nvarchar(max) NULL,
  Inactive bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Tol_WorkflowInstance (
  ID int IDENTITY(1,1) NOT NULL,
  WorkflowID int NULL,
  WorkFlowName nvarchar(max) NULL,
  RelatedEntityID int NULL,
  StatusID int NOT NULL,
  StartedDate datetime NULL,
  CompletedDate datetime NULL,
  CreatedDate datetime NULL,
  CreatedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Tol_WorkflowInstanceTask (
  ID int IDENTITY(1,1) NOT NULL,
  WorkflowInstanceID int NOT NULL,
  TaskID int NOT NULL,
  Sequence int NOT NULL,
  AssignedToUserGroupID int NULL,
  AssignedToUserID uniqueidentifier NULL,
  DueInDays int NULL,
  Description nvarchar(max) NULL,
  OrderNo int NOT NULL,
  StatusID int NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Tol_WorkflowTask (
  ID int IDENTITY(1,1) NOT NULL,
  WorkflowID int NOT NULL,
  TaskID int NOT NULL,
  Sequence int NOT NULL,
  AssignedToUserGroupID int NULL,
  AssignedToUserID uniqueidentifier NULL,
  DueInDays int NULL,
  Description nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.UpdoxRequestLog (
  ID int IDENTITY(1,1) NOT NULL,
  Url nvarchar(max) NULL,
  Request nvarchar(max) NULL,
  Response nvarchar(max) NULL,
  ResponseIsSuccess bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.UpdoxSetting (
  ApplicationID nvarchar(max) NULL,
  ApplicationPassword nvarchar(max) NULL,
  UpdoxUrl nvarchar(max) NULL,
  VideoCallServiceUrl nvarchar(max) NULL,
  ID int IDENTITY(1,1) NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.UpdoxSyncRecord (
  ID int IDENTITY(1,1) NOT NULL,
  VideoCallDetailSyncDate datetime NULL,
  VideoCallAttachmentSyncDate datetime NULL,
  LocationSync datetime NULL,
  ScheduleResourceSync datetime NULL,
  PatientSync datetime NULL,
  PatientSyncFromDate datetime NULL,
  AppointmentSync datetime NULL,
  AppointmentSyncFromDate datetime NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.UpdoxWebhookSetting (
  ID int IDENTITY(1,1) NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.UserGroup (
  ID int IDENTITY(1,1) NOT NULL,
  Name nvarchar(max) NULL,
  IsAdmin bit NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.UserGroupUser (
  ID int IDENTITY(1,1) NOT NULL,
  UserGroupID int NOT NULL,
  UserID uniqueidentifier NOT NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.UserPreference (
  ID int IDENTITY(1,1) NOT NULL,
  UserID uniqueidentifier NOT NULL,
  ChartTabID int NULL,
  DashboardID int NULL,
  IsOpenDashboardAtLogin bit NOT NULL,
  IsNoteSignaturePasswordRequired bit NOT NULL,
  IsLabSignaturePasswordRequired bit NOT NULL,
  IsRxSignaturePasswordRequired bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.UserPreferenceHeaderFooter (
  ID int IDENTITY(1,1) NOT NULL,
  UserID uniqueidentifier NOT NULL,
  HasHeader bit NOT NULL,
  HasFooter bit NOT NULL,
  IsDifferenctFirstPage bit NOT NULL,
  IsDifferentOddEvenPage bit NOT NULL,
  FirstPageHeader nvarchar(max) NULL,
  OddPageHeader nvarchar(max) NULL,
  EvenPageHeader nvarchar(max) NULL,
  FirstPageFooter nvarchar(max) NULL,
  OddPageFooter nvarchar(max) NULL,
  EvenPageFooter nvarchar(max) NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.Users (
  ID int IDENTITY(1,1) NOT NULL,
  UserID uniqueidentifier NOT NULL,
  FirstName nvarchar(max) NULL,
  LastName nvarchar(max) NULL,
  ProviderID int NULL,
  ForwardToProviderID int NULL,
  IsLocked bit NOT NULL,
  IsChangePasswordAtNextLogin bit NOT NULL,
  CreatedDate datetime NOT NULL,
  CreatedBy nvarchar(max) NULL,
  ModifiedDate datetime NOT NULL,
  ModifiedBy nvarchar(max) NULL,
  UpdoxUserID nvarchar(max) NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.VersionCurrentApplication (
  ID int IDENTITY(1,1) NOT NULL,
  ApplicationName nvarchar(max) NULL,
  VersionNo nvarchar(max) NULL,
  UpdatedDate datetime NULL,
  PRIMARY KEY (ID))
GO
CREATE TABLE dbo.VersionHistory (
  ID int IDENTITY(1,1) NOT NULL,
  VersionNo nvarchar(max) NULL,
  UpdatedDate datetime NOT NULL,
  PRIMARY KEY (ID))
GO
-- MelriRel.DataAccess.Entities.vCCDASchedulerTrigger
CREATE VIEW dbo.vCCDASchedulerTrigger AS SELECT b.ID, b.ExportFolder, b.CCDAType, b.SectionTypes, b.LastExportedDate FROM dbo.CCDA_SchedulerTrigger b
GO
-- WinApp.GeneralModules.DataAccess.Entities.vCustomFieldData
CREATE VIEW dbo.vCustomFieldData AS SELECT b.ID, b.EntityTypeID, b.EntityID, b.TabID, b.FieldID, b.RowID, b.Data, b.IsDefault, b.ModifiedDate, b.ModifiedBy, CAST(NULL AS nvarchar(max)) AS FieldName, CAST(NULL AS int) AS DataTypeID, CAST(NULL AS bit) AS Inactive, CAST(NULL AS nvarchar(max)) AS TabName FROM dbo.Com_CustomFieldData b
GO
-- MelriRel.DataAccess.Entities.vHMTemplateDetailWithRule
CREATE VIEW dbo.vHMTemplateDetailWithRule AS SELECT b.ID, b.TemplateID, CAST(NULL AS nvarchar(max)) AS TemplateName, b.ItemTypeID, b.HMItemNameID, b.ItemText, b.TriggerName, b.RuleText, CAST(NULL AS int) AS RuleID, CAST(NULL AS int) AS AgeFrom, CAST(NULL AS int) AS AgeTo, CAST(NULL AS nvarchar(max)) AS Sex, CAST(NULL AS int) AS IntervalDays, CAST(NULL AS int) AS UserGroupID, CAST(NULL AS int) AS TriggerEntityID FROM dbo.Gui_HMTemplateDetail b
GO
-- WinApp.GeneralModules.DataAccess.Entities.vMessageMultimedia (source unknown)
CREATE VIEW dbo.vMessageMultimedia AS SELECT CAST(NULL AS int) AS ID, CAST(NULL AS int) AS MessageID, CAST(NULL AS int) AS MultiMediaID, CAST(NULL AS nvarchar(max)) AS ShowName, CAST(NULL AS nvarchar(max)) AS NameInDisk FROM (SELECT 1 AS x) AS b WHERE 1 = 0
GO
-- WinApp.GeneralModules.DataAccess.Entities.vMultimedia
CREATE VIEW dbo.vMultimedia AS SELECT b.ID, b.TypeID, b.CategoryID, b.EntityID, b.ShowName, b.NameInDisk, CAST(NULL AS nvarchar(max)) AS CategoryName, b.IsNeedSignoff, b.Signoff, b.CreatedDate, b.CreatedBy FROM dbo.Com_Multimedia b
GO
-- MelriRel.DataAccess.Entities.vPatientAllergyList
CREATE VIEW dbo.vPatientAllergyList AS SELECT b.ID, b.PatientID, b.TypeID, b.Name, b.Reaction, b.Severity, b.OnsetDate, b.IsDeleted, b.CreatedDate FROM dbo.Dic_PatientAllergy b
GO
-- MelriRel.DataAccess.Entities.vPatientCarePlan
CREATE VIEW dbo.vPatientCarePlan AS SELECT b.ID, b.PatientID, b.Name, b.Date, b.IsDeleted FROM dbo.Dic_PatientCarePlan b
GO
-- MelriRel.DataAccess.Entities.vPatientChiefComplaintHPIList
CREATE VIEW dbo.vPatientChiefComplaintHPIList AS SELECT b.ID, b.PatientChiefComplaintID, b.HPIID, CAST(NULL AS nvarchar(max)) AS HPIName, CAST(NULL AS int) AS SortNumber, b.Data FROM dbo.Dic_PatientChiefComplaintHPI b
GO
-- MelriRel.DataAccess.Entities.vPatientChiefComplaintList
CREATE VIEW dbo.vPatientChiefComplaintList AS SELECT b.ID, b.PatientID, b.ChiefComplaintID, b.ComplaintDate, b.Description, CAST(NULL AS nvarchar(max)) AS CCName FROM dbo.Dic_PatientChiefComplaint b
GO
-- MelriRel.DataAccess.Entities.vPatientClinicalAssessmentSystem
CREATE VIEW dbo.vPatientClinicalAssessmentSystem AS SELECT b.ID, CAST(NULL AS int) AS PatientID, b.PatientClinicalAssessmentID, CAST(NULL AS int) AS RowID, CAST(NULL AS int) AS TabTypeID, b.ClinicalAssessmentSystemID, CAST(NULL AS nvarchar(max)) AS SystemName, CAST(NULL AS nvarchar(max)) AS AttributeName, CAST(NULL AS nvarchar(max)) AS AttributeDescription, CAST(NULL AS int) AS FieldDateTypeID, CAST(NULL AS nvarchar(max)) AS Data, CAST(NULL AS nvarchar(max)) AS Note, CAST(NULL AS bit) AS IsDeleted FROM dbo.Dic_PatientClinicalAssessmentSystem b
GO
-- MelriRel.DataAccess.Entities.vPatientImmunizationList
CREATE VIEW dbo.vPatientImmunizationList AS SELECT b.ID, b.PatientID, CAST(NULL AS nvarchar(max)) AS Name, b.InjectionDate, b.IsDeleted, b.CreatedDate FROM dbo.Dic_PatientImmunization b
GO
-- MelriRel.DataAccess.Entities.vPatientList
CREATE VIEW dbo.vPatientList AS SELECT b.ID, b.Birthday, p.AddressLine1 AS AddressLine1, p.AddressLine2 AS AddressLine2, p.CityName AS City, p.Code AS Code, CAST(NULL AS nvarchar(max)) AS ContactAlias, CAST(NULL AS nvarchar(max)) AS ContactNickName, p.Fax AS Fax, p.FirstName AS FirstName, p.HomeEmail AS HomeEmail, p.HomePhone AS HomePhone, p.LastName AS LastName, p.MaidenName AS MaidenName, p.MiddleInitial AS MiddleName, p.MobilePhone AS MobilePhone, p.Name AS Name, p.OtherPhone AS OtherPhone, p.PagerPhone AS PagerPhone, p.WorkEmail AS WorkEmail, p.OfficePhone AS WorkPhone, p.ZipCode AS ZipCode FROM dbo.Dic_Patient b LEFT JOIN dbo.Com_PersOrg p ON p.ID = b.PersOrgID
GO
-- MelriRel.BussinessManager.ListData.PatientList (XPO): the patient picker's server-mode list, as PatientListWithoutXPO fills it.
CREATE VIEW dbo.PatientList AS SELECT b.ID, p.Name, p.Code, p.Inactive, p.FirstName, p.LastName, p.AddressLine AS Address, p.ZipCode, p.StateID,
  p.CityName AS City, p.HomePhone, p.OfficePhone AS WorkPhone, p.MobilePhone, p.Fax, ISNULL(p.PreferredPhoneMark, 0) AS PreferredPhoneMark,
  p.HomeEmail, p.PagerPhone, p.WorkEmail, p.OtherPhone, c.Name AS PatientCode, t.Name AS PatientType, b.LastVisitDate, b.InitialVisitDate,
  b.NewPatientDate, CAST(0 AS bit) AS IsInterpreterNeeded, l.Name AS PreferredLanguage, CAST(NULL AS nvarchar(max)) AS PreferredContact, b.SSN,
  b.Sex, b.Birthday, b.BirthdayHour, b.MaritalStatusID, b.IsHispanic AS HispanicID, b.RaceIDs
  FROM dbo.Dic_Patient b JOIN dbo.Com_PersOrg p ON p.ID = b.PersOrgID LEFT JOIN dbo.Dic_PatientCode c ON c.ID = b.PatientCodeID
  LEFT JOIN dbo.Dic_PatientType t ON t.ID = b.PatientTypeID LEFT JOIN dbo.Dic_PreferredLanguage l ON l.ID = b.PreferredLanguageID
GO
-- MelriRel.DataAccess.Entities.vPatientMedicationList
CREATE VIEW dbo.vPatientMedicationList AS SELECT b.IsDispensed, b.PrescriptionStatus, b.ID, b.PatientID, b.TypeID, b.Name, b.Sig, b.StartDate, b.StopDate, b.IsDeleted, b.CreatedDate FROM dbo.Dic_PatientMedication b
GO
-- MelriRel.DataAccess.Entities.vPatientNote
CREATE VIEW dbo.vPatientNote AS SELECT b.ID, b.PatientID, CAST(NULL AS nvarchar(max)) AS PatientName, CAST(NULL AS nvarchar(max)) AS PatientCode, CAST(NULL AS nvarchar(max)) AS Address, CAST(NULL AS nvarchar(max)) AS City, CAST(NULL AS int) AS StateID, CAST(NULL AS nvarchar(max)) AS ZipCode, CAST(NULL AS tinyint) AS Sex, CAST(NULL AS datetime) AS DOB, b.TypeID, b.NoteDate, b.Name, CAST(NULL AS int) AS ChiefComplaintID, CAST(NULL AS nvarchar(max)) AS CCName, b.NoteID, b.IsNote, b.IsDeleted, CAST(NULL AS bit) AS IsSign, CAST(NULL AS int) AS SignProviderID, CAST(NULL AS nvarchar(max)) AS ProviderName, CAST(NULL AS int) AS SignStatus, CAST(NULL AS bit) AS IsCosigned, CAST(NULL AS bit) AS IsCosignRequired, CAST(NULL AS datetime) AS CosignDate, CAST(NULL AS nvarchar(max)) AS CosignName, CAST(NULL AS int) AS CosignProviderID, CAST(NULL AS nvarchar(max)) AS CosignProviderName, b.CreatedDate, b.CreatedBy, b.ModifiedDate, b.ModifiedBy FROM dbo.Dic_PatientNote b
GO
-- MelriRel.DataAccess.Entities.vPatientOrderList
CREATE VIEW dbo.vPatientOrderList AS SELECT b.ID, b.PatientID, CAST(NULL AS nvarchar(max)) AS PatientName, CAST(NULL AS nvarchar(max)) AS Name, CAST(NULL AS nvarchar(max)) AS ProviderIDs, b.StatusID, CAST(NULL AS int) AS OrderContentTypeID, CAST(NULL AS uniqueidentifier) AS AssignToUserID, CAST(NULL AS int) AS AssignToUserGroupID, b.IsDeleted, b.CreatedDate FROM dbo.Dic_PatientOrder b
GO
-- MelriRel.DataAccess.Entities.vPatientPastIllnessList
CREATE VIEW dbo.vPatientPastIllnessList AS SELECT b.ID, b.PatientID, CAST(NULL AS nvarchar(max)) AS Name, CAST(NULL AS nvarchar(max)) AS DeletedName, b.IsDeleted, b.IsWrongChart, b.DeleteDate, b.DeleteReason FROM dbo.Dic_PatientPastIllness b
GO
-- MelriRel.DataAccess.Entities.vPatientPastSurgeryList
CREATE VIEW dbo.vPatientPastSurgeryList AS SELECT b.ID, b.PatientID, CAST(NULL AS nvarchar(max)) AS Name, CAST(NULL AS nvarchar(max)) AS DeletedName, b.IsDeleted, b.IsWrongChart, b.DeleteDate, b.DeleteReason FROM dbo.Dic_PatientPastSurgery b
GO
-- MelriRel.DataAccess.Entities.vPatientProblemList
CREATE VIEW dbo.vPatientProblemList AS SELECT b.ID, b.PatientID, b.TypeID, CAST(NULL AS nvarchar(max)) AS Name, CAST(NULL AS nvarchar(max)) AS Code, b.PrimaryDiagnosisCodeID, b.OnsetDate, b.ResolvedDate, b.IsDeleted, b.CreatedDate FROM dbo.Dic_PatientProblem b
GO
-- MelriRel.DataAccess.Entities.vPatientTeleHealth
CREATE VIEW dbo.vPatientTeleHealth AS SELECT b.ID, b.PatientID, b.UpdoxCallID, CAST(NULL AS nvarchar(max)) AS ProviderName, b.Description, b.CallTimeFrom, b.CallTimeTo, b.IsDeleted FROM dbo.Dic_PatientTeleHealth b
GO
-- MelriRel.DataAccess.Entities.vPatientTextLabResultList
CREATE VIEW dbo.vPatientTextLabResultList AS SELECT b.ID, b.PatientID, CAST(NULL AS nvarchar(max)) AS PatientName, CAST(NULL AS nvarchar(max)) AS CategoryName, CAST(NULL AS nvarchar(max)) AS LabFacilityName, b.OnDate, b.IsSigned, b.IsDeleted, b.CreatedDate FROM dbo.Dic_PatientTextLabResult b
GO
-- MelriRel.DataAccess.Entities.vPatientVitalList
CREATE VIEW dbo.vPatientVitalList AS SELECT b.ID, b.PatientID, b.VitalDate, b.Height, b.Weight, b.BMI, b.Systolic, b.Diastolic, b.Pulse, b.Temperature, b.IsDeleted, b.CreatedDate FROM dbo.Dic_PatientVital b
GO
-- MelriRel.DataAccess.Entities.vProvider
CREATE VIEW dbo.vProvider AS SELECT b.ID, b.Code, p.Name AS NAME, p.Inactive AS Inactive, p.AddressLine1 AS AddressLine1, p.AddressLine2 AS AddressLine2, p.CityName AS City, CAST(NULL AS nvarchar(max)) AS DEANumber, p.Fax AS Fax, p.FirstName AS FirstName, CAST(NULL AS nvarchar(max)) AS GroupNPI, p.HomeEmail AS HomeEmail, p.HomePhone AS HomePhone, p.LastName AS LastName, CAST(NULL AS nvarchar(max)) AS LicenseSSN, p.MiddleInitial AS MiddleInitial, p.MobilePhone AS MobilePhone, b.NPI, p.OfficePhoneExt AS OfficePhoneExt, CAST(NULL AS nvarchar(max)) AS Other1, p.OtherPhone AS OtherPhone, p.PagerPhone AS PagerPhone, CAST(NULL AS nvarchar(max)) AS StateLicense1, CAST(NULL AS nvarchar(max)) AS StateLicense2, CAST(NULL AS nvarchar(max)) AS UPIN, p.WorkEmail AS WorkEmail, p.OfficePhone AS WorkPhone, p.ZipCode AS ZipCode FROM dbo.Dic_Provider b LEFT JOIN dbo.Com_PersOrg p ON p.ID = b.PersOrgID
GO
-- MelriRel.DataAccess.Entities.vScheduleList
CREATE VIEW dbo.vScheduleList AS SELECT b.ID, b.Description, b.HL7UniqueID, b.Location, b.Subject FROM dbo.Tol_Schedule b
GO
-- MelriRel.DataAccess.Entities.vSlimDiagnosisCode
CREATE VIEW dbo.vSlimDiagnosisCode AS SELECT b.ID, b.Code, b.Name, b.ICD9Code, b.ICD10Code, b.SnomedCode, b.Inactive FROM dbo.Dic_DiagnosisCode b
GO
-- MelriRel.DataAccess.Entities.vSuperBillSelection
CREATE VIEW dbo.vSuperBillSelection AS SELECT b.ID, b.SuperBillProcedureCodeID, b.SuperBillDiagnosisCodeID, CAST(NULL AS nvarchar(max)) AS CPTCode, CAST(NULL AS nvarchar(max)) AS ICDCode10, b.IsSelected, b.SortOrder FROM dbo.SuperBillSelection b
GO
-- Dashboards of the general modules (015's DashboardLayout reads them with plain SQL).
CREATE TABLE dbo.Tol_Dashboard (
  ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  Name nvarchar(100) NULL,
  ControlsValue nvarchar(max) NULL)
GO
-- Numbers handed out per sequence type (spGetSequenceNumber).
CREATE TABLE dbo.SequenceNumber (
  Type varchar(50) NOT NULL PRIMARY KEY,
  LastNumber int NOT NULL)
GO
-- Reserves @Step numbers of the sequence @Type and returns the first of them.
CREATE PROCEDURE dbo.spGetSequenceNumber @Type varchar(50), @Step int AS
BEGIN
  IF NOT EXISTS (SELECT * FROM dbo.SequenceNumber WHERE Type = @Type)
    INSERT INTO dbo.SequenceNumber (Type, LastNumber) VALUES (@Type, 0)
  UPDATE dbo.SequenceNumber SET LastNumber = LastNumber + @Step WHERE Type = @Type
  SELECT LastNumber - @Step + 1 AS SequenceNumber FROM dbo.SequenceNumber WHERE Type = @Type
END
GO
-- Links the audit record of a note save to the note's editing session.
CREATE PROCEDURE dbo.spAuditPatientNote @Session uniqueidentifier, @AuditRecordID int AS
BEGIN
  UPDATE dbo.Dic_PatientNoteAudit SET AuditRecordID = @AuditRecordID WHERE Session = @Session AND AuditRecordID IS NULL
END
GO
-- 1 when an appointment uses the schedule resource.
CREATE FUNCTION dbo.funIsScheduleResourceExist (@ResourceID int) RETURNS bit AS
BEGIN
  RETURN (SELECT CAST(CASE WHEN EXISTS (SELECT * FROM dbo.Tol_Schedule WHERE ResourceId = @ResourceID) THEN 1 ELSE 0 END AS bit))
END
GO
-- Locks a custom field tab row for a user unless it is locked already.
CREATE PROCEDURE dbo.spLockCustomFieldEntity @EntityID int, @EntityTypeID int, @TabID int, @RowID int, @LockedBy varchar(50) AS
BEGIN
  IF NOT EXISTS (SELECT * FROM dbo.Com_CustomFieldAccessLock WHERE EntityID = @EntityID AND EntityTypeID = @EntityTypeID AND TabID = @TabID AND RowID = @RowID)
    INSERT INTO dbo.Com_CustomFieldAccessLock (EntityTypeID, EntityID, TabID, RowID, LockedBy, LockedDate) VALUES (@EntityTypeID, @EntityID, @TabID, @RowID, @LockedBy, GETDATE())
END
GO
CREATE PROCEDURE dbo.spUnLockCustomFieldEntity @EntityID int, @EntityTypeID int, @TabID int, @RowID int AS
BEGIN
  DELETE FROM dbo.Com_CustomFieldAccessLock WHERE EntityID = @EntityID AND EntityTypeID = @EntityTypeID AND TabID = @TabID AND RowID = @RowID
END
GO
-- Locks an entity for a user unless someone holds it, and returns the lock that stands.
CREATE PROCEDURE dbo.Splockentity @EntityID int, @EntityTypeID int, @LockedBy varchar(50), @ClientIP varchar(50), @ApplicationSessionID uniqueidentifier AS
BEGIN
  IF NOT EXISTS (SELECT * FROM dbo.Com_EntityAccessLock WHERE EntityID = @EntityID AND EntityTypeID = @EntityTypeID)
    INSERT INTO dbo.Com_EntityAccessLock (EntityID, EntityTypeID, LockedBy, LockedDate, LockMode, ClientIP, ApplicationSessionID) VALUES (@EntityID, @EntityTypeID, @LockedBy, GETDATE(), N'Edit', @ClientIP, @ApplicationSessionID)
  SELECT ID, LockedDate, LockedBy, LockMode, ClientIP, ApplicationSessionID FROM dbo.Com_EntityAccessLock WHERE EntityID = @EntityID AND EntityTypeID = @EntityTypeID
END
GO
-- Releases the user's lock of the entity taken in the application session.
CREATE PROCEDURE dbo.Spunlockentity @EntityID int, @EntityTypeID int, @LockedBy varchar(50), @ApplicationSesssionID uniqueidentifier AS
BEGIN
  DELETE FROM dbo.Com_EntityAccessLock WHERE EntityID = @EntityID AND EntityTypeID = @EntityTypeID AND LockedBy = @LockedBy AND ApplicationSessionID = @ApplicationSesssionID
END
GO
-- The tasks a user created or is assigned to (all tasks for NULL), with the creator's and the assignees' names.
CREATE PROCEDURE dbo.sp_Task @UserGID uniqueidentifier AS
BEGIN
  SELECT t.ID, t.CreatorID, c.UserName AS CreatorName, t.Subject, t.CreatedDate, t.PriorityID, t.StatusID, t.StartDate, t.DueDate, t.EntityID,
    (SELECT STRING_AGG(u.UserName, N', ') FROM dbo.Tol_TaskUser tu JOIN dbo.aspnet_Users u ON u.UserId = tu.UserID WHERE tu.TaskID = t.ID) AS AssignedTo
  FROM dbo.Tol_Task t LEFT JOIN dbo.aspnet_Users c ON c.UserId = t.CreatorID
  WHERE @UserGID IS NULL OR t.CreatorID = @UserGID OR EXISTS (SELECT * FROM dbo.Tol_TaskUser tu WHERE tu.TaskID = t.ID AND tu.UserID = @UserGID)
END
GO
