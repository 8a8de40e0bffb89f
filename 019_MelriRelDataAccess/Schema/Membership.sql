-- ASP.NET Membership part of the practice database: tables and the procedures the SqlMembershipProvider calls.
CREATE TABLE dbo.aspnet_SchemaVersions (
  Feature nvarchar(128) NOT NULL PRIMARY KEY,
  CompatibleSchemaVersion nvarchar(128) NOT NULL,
  IsCurrentVersion bit NOT NULL)
GO
INSERT INTO dbo.aspnet_SchemaVersions (Feature, CompatibleSchemaVersion, IsCurrentVersion) VALUES (N'common', N'1', 1)
INSERT INTO dbo.aspnet_SchemaVersions (Feature, CompatibleSchemaVersion, IsCurrentVersion) VALUES (N'membership', N'1', 1)
GO
CREATE TABLE dbo.aspnet_Applications (
  ApplicationId uniqueidentifier NOT NULL PRIMARY KEY DEFAULT NEWID(),
  ApplicationName nvarchar(256) NOT NULL,
  LoweredApplicationName nvarchar(256) NOT NULL UNIQUE,
  Description nvarchar(256) NULL)
GO
CREATE TABLE dbo.aspnet_Users (
  ApplicationId uniqueidentifier NOT NULL REFERENCES dbo.aspnet_Applications (ApplicationId),
  UserId uniqueidentifier NOT NULL PRIMARY KEY DEFAULT NEWID(),
  UserName nvarchar(256) NOT NULL,
  LoweredUserName nvarchar(256) NOT NULL,
  MobileAlias nvarchar(16) NULL,
  IsAnonymous bit NOT NULL DEFAULT 0,
  LastActivityDate datetime NOT NULL,
  UNIQUE (ApplicationId, LoweredUserName))
GO
CREATE TABLE dbo.aspnet_Membership (
  ApplicationId uniqueidentifier NOT NULL REFERENCES dbo.aspnet_Applications (ApplicationId),
  UserId uniqueidentifier NOT NULL PRIMARY KEY REFERENCES dbo.aspnet_Users (UserId),
  Password nvarchar(128) NOT NULL,
  PasswordFormat int NOT NULL DEFAULT 0,
  PasswordSalt nvarchar(128) NOT NULL,
  MobilePIN nvarchar(16) NULL,
  Email nvarchar(256) NULL,
  LoweredEmail nvarchar(256) NULL,
  PasswordQuestion nvarchar(256) NULL,
  PasswordAnswer nvarchar(128) NULL,
  IsApproved bit NOT NULL,
  IsLockedOut bit NOT NULL,
  CreateDate datetime NOT NULL,
  LastLoginDate datetime NOT NULL,
  LastPasswordChangedDate datetime NOT NULL,
  LastLockoutDate datetime NOT NULL,
  FailedPasswordAttemptCount int NOT NULL,
  FailedPasswordAttemptWindowStart datetime NOT NULL,
  FailedPasswordAnswerAttemptCount int NOT NULL,
  FailedPasswordAnswerAttemptWindowStart datetime NOT NULL,
  Comment nvarchar(max) NULL)
GO
-- 0 when the database holds the given version of a feature's schema.
CREATE PROCEDURE dbo.aspnet_CheckSchemaVersion @Feature nvarchar(128), @CompatibleSchemaVersion nvarchar(128) AS
BEGIN
  IF EXISTS (SELECT * FROM dbo.aspnet_SchemaVersions WHERE Feature = LOWER(@Feature) AND CompatibleSchemaVersion = @CompatibleSchemaVersion)
    RETURN 0
  RETURN 1
END
GO
-- Returns 6 for a taken user name, 7 for a taken e-mail (when unique), 10 for a taken user id.
CREATE PROCEDURE dbo.aspnet_Membership_CreateUser
  @ApplicationName nvarchar(256), @UserName nvarchar(256), @Password nvarchar(128), @PasswordSalt nvarchar(128),
  @Email nvarchar(256), @PasswordQuestion nvarchar(256), @PasswordAnswer nvarchar(128), @IsApproved bit,
  @CurrentTimeUtc datetime, @CreateDate datetime = NULL, @UniqueEmail int = 0, @PasswordFormat int = 0,
  @UserId uniqueidentifier OUTPUT AS
BEGIN
  DECLARE @ApplicationId uniqueidentifier
  SELECT @ApplicationId = ApplicationId FROM dbo.aspnet_Applications WHERE LoweredApplicationName = LOWER(@ApplicationName)
  IF @ApplicationId IS NULL
  BEGIN
    SET @ApplicationId = NEWID()
    INSERT INTO dbo.aspnet_Applications (ApplicationId, ApplicationName, LoweredApplicationName) VALUES (@ApplicationId, @ApplicationName, LOWER(@ApplicationName))
  END
  IF EXISTS (SELECT * FROM dbo.aspnet_Users WHERE ApplicationId = @ApplicationId AND LoweredUserName = LOWER(@UserName))
    RETURN 6
  IF @UniqueEmail = 1 AND EXISTS (SELECT * FROM dbo.aspnet_Membership WHERE ApplicationId = @ApplicationId AND LoweredEmail = LOWER(@Email))
    RETURN 7
  IF @UserId IS NULL
    SET @UserId = NEWID()
  ELSE IF EXISTS (SELECT * FROM dbo.aspnet_Users WHERE UserId = @UserId)
    RETURN 10
  IF @CreateDate IS NULL
    SET @CreateDate = @CurrentTimeUtc
  INSERT INTO dbo.aspnet_Users (ApplicationId, UserId, UserName, LoweredUserName, IsAnonymous, LastActivityDate)
    VALUES (@ApplicationId, @UserId, @UserName, LOWER(@UserName), 0, @CreateDate)
  INSERT INTO dbo.aspnet_Membership (ApplicationId, UserId, Password, PasswordFormat, PasswordSalt, Email, LoweredEmail,
      PasswordQuestion, PasswordAnswer, IsApproved, IsLockedOut, CreateDate, LastLoginDate, LastPasswordChangedDate, LastLockoutDate,
      FailedPasswordAttemptCount, FailedPasswordAttemptWindowStart, FailedPasswordAnswerAttemptCount, FailedPasswordAnswerAttemptWindowStart)
    VALUES (@ApplicationId, @UserId, @Password, @PasswordFormat, @PasswordSalt, @Email, LOWER(@Email),
      @PasswordQuestion, @PasswordAnswer, @IsApproved, 0, @CreateDate, @CreateDate, @CreateDate, '17540101', 0, '17540101', 0, '17540101')
  RETURN 0
END
GO
CREATE PROCEDURE dbo.aspnet_Membership_GetUserByName
  @ApplicationName nvarchar(256), @UserName nvarchar(256), @CurrentTimeUtc datetime, @UpdateLastActivity bit = 0 AS
BEGIN
  DECLARE @UserId uniqueidentifier
  SELECT @UserId = u.UserId FROM dbo.aspnet_Applications a, dbo.aspnet_Users u, dbo.aspnet_Membership m
    WHERE a.LoweredApplicationName = LOWER(@ApplicationName) AND u.ApplicationId = a.ApplicationId
      AND u.LoweredUserName = LOWER(@UserName) AND m.UserId = u.UserId
  IF @UserId IS NULL
    RETURN -1
  IF @UpdateLastActivity = 1
    UPDATE dbo.aspnet_Users SET LastActivityDate = @CurrentTimeUtc WHERE UserId = @UserId
  SELECT m.Email, m.PasswordQuestion, m.Comment, m.IsApproved, m.CreateDate, m.LastLoginDate, u.LastActivityDate,
      m.LastPasswordChangedDate, u.UserId, m.IsLockedOut, m.LastLockoutDate
    FROM dbo.aspnet_Users u, dbo.aspnet_Membership m WHERE u.UserId = @UserId AND m.UserId = u.UserId
  RETURN 0
END
GO
CREATE PROCEDURE dbo.aspnet_Membership_GetUserByUserId
  @UserId uniqueidentifier, @CurrentTimeUtc datetime, @UpdateLastActivity bit = 0 AS
BEGIN
  IF NOT EXISTS (SELECT * FROM dbo.aspnet_Membership WHERE UserId = @UserId)
    RETURN -1
  IF @UpdateLastActivity = 1
    UPDATE dbo.aspnet_Users SET LastActivityDate = @CurrentTimeUtc WHERE UserId = @UserId
  SELECT m.Email, m.PasswordQuestion, m.Comment, m.IsApproved, m.CreateDate, m.LastLoginDate, u.LastActivityDate,
      m.LastPasswordChangedDate, u.UserName, m.IsLockedOut, m.LastLockoutDate
    FROM dbo.aspnet_Users u, dbo.aspnet_Membership m WHERE u.UserId = @UserId AND m.UserId = u.UserId
  RETURN 0
END
GO
-- One page of the application's users by name; returns the number of all its users.
CREATE PROCEDURE dbo.aspnet_Membership_GetAllUsers @ApplicationName nvarchar(256), @PageIndex int, @PageSize int AS
BEGIN
  DECLARE @ApplicationId uniqueidentifier, @TotalRecords int
  SELECT @ApplicationId = ApplicationId FROM dbo.aspnet_Applications WHERE LoweredApplicationName = LOWER(@ApplicationName)
  IF @ApplicationId IS NULL
    RETURN 0
  SELECT @TotalRecords = COUNT(*) FROM dbo.aspnet_Membership WHERE ApplicationId = @ApplicationId
  SELECT UserName, Email, PasswordQuestion, Comment, IsApproved, CreateDate, LastLoginDate, LastActivityDate,
      LastPasswordChangedDate, UserId, IsLockedOut, LastLockoutDate
    FROM (SELECT u.UserName, m.Email, m.PasswordQuestion, m.Comment, m.IsApproved, m.CreateDate, m.LastLoginDate, u.LastActivityDate,
            m.LastPasswordChangedDate, u.UserId, m.IsLockedOut, m.LastLockoutDate, ROW_NUMBER() OVER (ORDER BY u.UserName) AS RowNumber
          FROM dbo.aspnet_Users u, dbo.aspnet_Membership m WHERE u.ApplicationId = @ApplicationId AND m.UserId = u.UserId) p
    WHERE RowNumber > @PageIndex * @PageSize AND RowNumber - @PageSize <= @PageIndex * @PageSize
    ORDER BY RowNumber
  RETURN @TotalRecords
END
GO
CREATE PROCEDURE dbo.aspnet_Membership_GetPasswordWithFormat
  @ApplicationName nvarchar(256), @UserName nvarchar(256), @UpdateLastLoginActivityDate bit, @CurrentTimeUtc datetime AS
BEGIN
  DECLARE @UserId uniqueidentifier
  SELECT @UserId = u.UserId FROM dbo.aspnet_Applications a, dbo.aspnet_Users u, dbo.aspnet_Membership m
    WHERE a.LoweredApplicationName = LOWER(@ApplicationName) AND u.ApplicationId = a.ApplicationId
      AND u.LoweredUserName = LOWER(@UserName) AND m.UserId = u.UserId
  IF @UserId IS NULL
    RETURN 1
  IF @UpdateLastLoginActivityDate = 1
  BEGIN
    UPDATE dbo.aspnet_Membership SET LastLoginDate = @CurrentTimeUtc WHERE UserId = @UserId AND IsApproved = 1
    UPDATE dbo.aspnet_Users SET LastActivityDate = @CurrentTimeUtc WHERE UserId = @UserId
  END
  SELECT m.Password, m.PasswordFormat, m.PasswordSalt, m.FailedPasswordAttemptCount, m.FailedPasswordAnswerAttemptCount,
      m.IsApproved, m.LastLoginDate, u.LastActivityDate
    FROM dbo.aspnet_Users u, dbo.aspnet_Membership m WHERE u.UserId = @UserId AND m.UserId = u.UserId
  RETURN 0
END
GO
-- After a password check: a right one clears the failure count (and stamps the login), a wrong one counts
-- within the attempt window and locks the account out at the maximum.
CREATE PROCEDURE dbo.aspnet_Membership_UpdateUserInfo
  @ApplicationName nvarchar(256), @UserName nvarchar(256), @IsPasswordCorrect bit, @UpdateLastLoginActivityDate bit,
  @MaxInvalidPasswordAttempts int, @PasswordAttemptWindow int, @CurrentTimeUtc datetime,
  @LastLoginDate datetime, @LastActivityDate datetime AS
BEGIN
  DECLARE @UserId uniqueidentifier, @Count int, @WindowStart datetime
  SELECT @UserId = u.UserId, @Count = m.FailedPasswordAttemptCount, @WindowStart = m.FailedPasswordAttemptWindowStart
    FROM dbo.aspnet_Applications a, dbo.aspnet_Users u, dbo.aspnet_Membership m
    WHERE a.LoweredApplicationName = LOWER(@ApplicationName) AND u.ApplicationId = a.ApplicationId
      AND u.LoweredUserName = LOWER(@UserName) AND m.UserId = u.UserId
  IF @UserId IS NULL
    RETURN 1
  IF @IsPasswordCorrect = 1
  BEGIN
    UPDATE dbo.aspnet_Membership SET FailedPasswordAttemptCount = 0, FailedPasswordAttemptWindowStart = '17540101' WHERE UserId = @UserId
    IF @UpdateLastLoginActivityDate = 1
    BEGIN
      UPDATE dbo.aspnet_Membership SET LastLoginDate = @LastLoginDate WHERE UserId = @UserId
      UPDATE dbo.aspnet_Users SET LastActivityDate = @LastActivityDate WHERE UserId = @UserId
    END
    RETURN 0
  END
  IF @CurrentTimeUtc > DATEADD(minute, @PasswordAttemptWindow, @WindowStart)
  BEGIN
    SET @Count = 1
    SET @WindowStart = @CurrentTimeUtc
  END
  ELSE
    SET @Count = @Count + 1
  UPDATE dbo.aspnet_Membership SET FailedPasswordAttemptCount = @Count, FailedPasswordAttemptWindowStart = @WindowStart WHERE UserId = @UserId
  IF @Count >= @MaxInvalidPasswordAttempts
    UPDATE dbo.aspnet_Membership SET IsLockedOut = 1, LastLockoutDate = @CurrentTimeUtc WHERE UserId = @UserId
  RETURN 0
END
GO
CREATE PROCEDURE dbo.aspnet_Membership_SetPassword
  @ApplicationName nvarchar(256), @UserName nvarchar(256), @NewPassword nvarchar(128), @PasswordSalt nvarchar(128),
  @CurrentTimeUtc datetime, @PasswordFormat int = 0 AS
BEGIN
  DECLARE @UserId uniqueidentifier
  SELECT @UserId = u.UserId FROM dbo.aspnet_Applications a, dbo.aspnet_Users u
    WHERE a.LoweredApplicationName = LOWER(@ApplicationName) AND u.ApplicationId = a.ApplicationId AND u.LoweredUserName = LOWER(@UserName)
  IF @UserId IS NULL
    RETURN 1
  UPDATE dbo.aspnet_Membership SET Password = @NewPassword, PasswordFormat = @PasswordFormat, PasswordSalt = @PasswordSalt,
      LastPasswordChangedDate = @CurrentTimeUtc WHERE UserId = @UserId
  RETURN 0
END
GO
-- Returns 99 for a locked-out account and 3 for a wrong password answer (an account without one takes any).
CREATE PROCEDURE dbo.aspnet_Membership_ResetPassword
  @ApplicationName nvarchar(256), @UserName nvarchar(256), @NewPassword nvarchar(128), @MaxInvalidPasswordAttempts int,
  @PasswordAttemptWindow int, @PasswordSalt nvarchar(128), @CurrentTimeUtc datetime, @PasswordFormat int = 0,
  @PasswordAnswer nvarchar(128) = NULL AS
BEGIN
  DECLARE @UserId uniqueidentifier, @IsLockedOut bit, @Answer nvarchar(128)
  SELECT @UserId = u.UserId, @IsLockedOut = m.IsLockedOut, @Answer = m.PasswordAnswer
    FROM dbo.aspnet_Applications a, dbo.aspnet_Users u, dbo.aspnet_Membership m
    WHERE a.LoweredApplicationName = LOWER(@ApplicationName) AND u.ApplicationId = a.ApplicationId
      AND u.LoweredUserName = LOWER(@UserName) AND m.UserId = u.UserId
  IF @UserId IS NULL
    RETURN 1
  IF @IsLockedOut = 1
    RETURN 99
  IF @PasswordAnswer IS NOT NULL AND @Answer IS NOT NULL AND @Answer <> @PasswordAnswer
    RETURN 3
  UPDATE dbo.aspnet_Membership SET Password = @NewPassword, PasswordFormat = @PasswordFormat, PasswordSalt = @PasswordSalt,
      LastPasswordChangedDate = @CurrentTimeUtc WHERE UserId = @UserId
  RETURN 0
END
GO
CREATE PROCEDURE dbo.aspnet_Membership_UnlockUser @ApplicationName nvarchar(256), @UserName nvarchar(256) AS
BEGIN
  DECLARE @UserId uniqueidentifier
  SELECT @UserId = u.UserId FROM dbo.aspnet_Applications a, dbo.aspnet_Users u
    WHERE a.LoweredApplicationName = LOWER(@ApplicationName) AND u.ApplicationId = a.ApplicationId AND u.LoweredUserName = LOWER(@UserName)
  IF @UserId IS NULL
    RETURN 1
  UPDATE dbo.aspnet_Membership SET IsLockedOut = 0, FailedPasswordAttemptCount = 0, FailedPasswordAttemptWindowStart = '17540101',
      FailedPasswordAnswerAttemptCount = 0, FailedPasswordAnswerAttemptWindowStart = '17540101', LastLockoutDate = '17540101'
    WHERE UserId = @UserId
  RETURN 0
END
GO
-- Returns 1 for an unknown user name and 7 for an e-mail another user has (when unique).
CREATE PROCEDURE dbo.aspnet_Membership_UpdateUser
  @ApplicationName nvarchar(256), @UserName nvarchar(256), @Email nvarchar(256), @Comment nvarchar(max), @IsApproved bit,
  @LastLoginDate datetime, @LastActivityDate datetime, @UniqueEmail int, @CurrentTimeUtc datetime AS
BEGIN
  DECLARE @UserId uniqueidentifier, @ApplicationId uniqueidentifier
  SELECT @UserId = u.UserId, @ApplicationId = a.ApplicationId FROM dbo.aspnet_Applications a, dbo.aspnet_Users u, dbo.aspnet_Membership m
    WHERE a.LoweredApplicationName = LOWER(@ApplicationName) AND u.ApplicationId = a.ApplicationId
      AND u.LoweredUserName = LOWER(@UserName) AND m.UserId = u.UserId
  IF @UserId IS NULL
    RETURN 1
  IF @UniqueEmail = 1 AND EXISTS (SELECT * FROM dbo.aspnet_Membership WHERE ApplicationId = @ApplicationId AND UserId <> @UserId AND LoweredEmail = LOWER(@Email))
    RETURN 7
  UPDATE dbo.aspnet_Users SET LastActivityDate = @LastActivityDate WHERE UserId = @UserId
  UPDATE dbo.aspnet_Membership SET Email = @Email, LoweredEmail = LOWER(@Email), Comment = @Comment, IsApproved = @IsApproved,
      LastLoginDate = @LastLoginDate WHERE UserId = @UserId
  RETURN 0
END
GO
-- @TablesToDeleteFrom: 1 membership (the practice database keeps no roles, profiles or web parts, bits 2, 4, 8).
-- The user row goes with its membership row.
CREATE PROCEDURE dbo.aspnet_Users_DeleteUser
  @ApplicationName nvarchar(256), @UserName nvarchar(256), @TablesToDeleteFrom int, @NumTablesDeletedFrom int OUTPUT AS
BEGIN
  DECLARE @UserId uniqueidentifier
  SET @NumTablesDeletedFrom = 0
  SELECT @UserId = u.UserId FROM dbo.aspnet_Applications a, dbo.aspnet_Users u
    WHERE a.LoweredApplicationName = LOWER(@ApplicationName) AND u.ApplicationId = a.ApplicationId AND u.LoweredUserName = LOWER(@UserName)
  IF @UserId IS NULL
    RETURN 0
  IF (@TablesToDeleteFrom & 1) <> 0
  BEGIN
    DELETE FROM dbo.aspnet_Membership WHERE UserId = @UserId
    DELETE FROM dbo.aspnet_Users WHERE UserId = @UserId
    SET @NumTablesDeletedFrom = 2
  END
  RETURN 0
END
GO
