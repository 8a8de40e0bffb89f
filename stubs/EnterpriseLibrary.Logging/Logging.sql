-- The logging database of the Enterprise Library Logging stand-in's database listener: run it on the database chosen in
-- Logging Settings' Database tab. WriteLog keeps an entry and gives its LogId; AddCategory files the entry under its category.
CREATE TABLE dbo.Log (LogId int IDENTITY(1,1) PRIMARY KEY, Timestamp datetime NOT NULL, Message nvarchar(max) NULL)
GO
CREATE TABLE dbo.CategoryLog (LogId int NOT NULL, CategoryName nvarchar(64) NOT NULL)
GO
CREATE PROCEDURE dbo.WriteLog @Timestamp datetime, @Message nvarchar(max), @LogId int OUTPUT AS
BEGIN
  INSERT INTO dbo.Log (Timestamp, Message) VALUES (@Timestamp, @Message)
  SET @LogId = SCOPE_IDENTITY()
END
GO
CREATE PROCEDURE dbo.AddCategory @CategoryName nvarchar(64), @LogId int AS
BEGIN
  INSERT INTO dbo.CategoryLog (LogId, CategoryName) VALUES (@LogId, @CategoryName)
END
GO
