-- The rows a new practice database starts with (loaded after Membership.sql, Practice.sql and stubs/NetSqlAzMan/NetSqlAzMan.sql;
-- part of 002's MelriRel.bak):
-- the Membership account Admin with the default password 002 replaces (!123abc, hashed with SHA1 and its salt),
-- its user row, and the administrators' group it belongs to.
INSERT INTO dbo.aspnet_Applications (ApplicationId, ApplicationName, LoweredApplicationName) VALUES ('6f1f4bb0-5b4e-4c1b-9a52-3f2a7d0e9c11', N'MelriRel', N'melrirel')
INSERT INTO dbo.aspnet_Users (ApplicationId, UserId, UserName, LoweredUserName, IsAnonymous, LastActivityDate)
  VALUES ('6f1f4bb0-5b4e-4c1b-9a52-3f2a7d0e9c11', 'edd5acd2-22c6-4942-8bf4-dc1be3ea7a19', N'Admin', N'admin', 0, '2026-01-01')
INSERT INTO dbo.aspnet_Membership (ApplicationId, UserId, Password, PasswordFormat, PasswordSalt, IsApproved, IsLockedOut, CreateDate, LastLoginDate,
  LastPasswordChangedDate, LastLockoutDate, FailedPasswordAttemptCount, FailedPasswordAttemptWindowStart, FailedPasswordAnswerAttemptCount, FailedPasswordAnswerAttemptWindowStart)
  VALUES ('6f1f4bb0-5b4e-4c1b-9a52-3f2a7d0e9c11', 'edd5acd2-22c6-4942-8bf4-dc1be3ea7a19', N'CwhRvg7U1TaAIt/FFS2ktMeprTI=', 1, N'DpAzR76QtsjcouWU4XrLYg==', 1, 0,
  '2026-01-01', '2026-01-01', '2026-01-01', '1754-01-01', 0, '1754-01-01', 0, '1754-01-01')
INSERT INTO dbo.Users (UserID, FirstName, LastName, IsLocked, IsChangePasswordAtNextLogin, CreatedDate, CreatedBy, ModifiedDate, ModifiedBy)
  VALUES ('edd5acd2-22c6-4942-8bf4-dc1be3ea7a19', N'Clinic', N'Admin', 0, 0, '2026-01-01', N'admin', '2026-01-01', N'admin')
INSERT INTO dbo.UserGroup (Name, IsAdmin) VALUES (N'Administrators', 1)
INSERT INTO dbo.UserGroupUser (UserGroupID, UserID) SELECT ID, 'edd5acd2-22c6-4942-8bf4-dc1be3ea7a19' FROM dbo.UserGroup WHERE IsAdmin = 1
GO
-- Multimedia: where files are kept (Multimedia Storage's settings: type 3 is this computer) and a category to import into.
INSERT INTO dbo.Con_Setting ([Key], Value) VALUES (N'MULTIMEDIA_STORAGE_TYPE', N'3'), (N'MULTIMEDIA_STORAGE_FOLDER', NULL),
  (N'MULTIMEDIA_STORAGE_FOLDER_USERNAME', NULL), (N'MULTIMEDIA_STORAGE_FOLDER_PASSWORD', NULL), (N'MULTIMEDIA_STORAGE_FOLDER_DOMAIN', NULL)
INSERT INTO dbo.Com_MultimediaCategory (CreatedDate, CreatedBy, ModifiedBy, ModifiedDate, Code, Name, Inactive)
  VALUES ('2026-01-01', N'admin', N'admin', '2026-01-01', N'GEN', N'General', 0)
GO
-- The permission store the client reads at login (App.RefreshUserPermissionCache): JustNotesStore with its application
-- JustNotesWinApp, no items yet; administrators pass App.CheckAccess without them.
INSERT INTO dbo.netsqlazman_Stores (Name, Description) VALUES (N'JustNotesStore', N'')
INSERT INTO dbo.netsqlazman_Applications (StoreId, Name, Description) SELECT StoreId, N'JustNotesWinApp', N'' FROM dbo.netsqlazman_Stores WHERE Name = N'JustNotesStore'
GO
