-- The practice-list database: one row per practice database (UDL holds its encrypted connection string).
CREATE TABLE dbo.PracticeDBInfo (
  ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  PracticeName nvarchar(max) NULL,
  UDL nvarchar(max) NULL,
  LastOpenedDate datetime NULL,
  CreatedDate datetime NOT NULL)
GO
