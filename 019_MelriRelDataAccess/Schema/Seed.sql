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
-- Lytec
-- The default Lytec column map: which Lytec column (stubs/Lytec/Lytec.sql) feeds each sync field (FieldIDs of
-- 019's LytecFieldIDs.cs and HL7FieldIDs.cs), per Lytec entity type (LytecEntityType IDs).
INSERT INTO dbo.Lytec_LytecColumnMap (EntityTypeID, FieldID, LytecColumnName, CreatedDate, CreatedBy, ModifiedDate, ModifiedBy)
  SELECT t, f, c, '2026-01-01', N'admin', '2026-01-01', N'admin' FROM (VALUES
  (1, 1101, N'[Chart Number]'), (1, 1003, N'[First Name]'), (1, 1004, N'[Last Name]'), (1, 1203, N'[Middle Initial]'), (1, 1008, N'[Address 1]'),
  (1, 1009, N'[Address 2]'), (1, 1011, N'[City]'), (1, 1202, N'[State]'), (1, 1010, N'[Zip Code]'), (1, 1012, N'[Home Phone]'),
  (1, 1013, N'[Work Phone]'), (1, 1014, N'[Mobile Phone]'), (1, 1016, N'[Email]'), (1, 1002, N'[Sex]'), (1, 1007, N'[Birth Date]'),
  (1, 1207, N'[Social Security Number]'), (1, 1208, N'[Marital Status]'), (1, 1215, N'[Patient Type]'), (1, 1214, N'[Patient Code]'),
  (1, 1228, N'[Provider]'), (1, 1229, N'[Referring Physician]'), (1, 1232, N'[Facility]'), (1, 1233, N'[Attorney]'), (1, 1234, N'[Employer]'),
  (1, 1301, N'[Insurance 1]'), (1, 1302, N'[Insurance 1 Policy Number]'), (1, 1303, N'[Insurance 1 Group Name]'),
  (1, 1311, N'[Insurance 2]'), (1, 1312, N'[Insurance 2 Policy Number]'), (1, 1313, N'[Insurance 2 Group Name]'), (1, 1206, N'[Inactive]'),
  (5, 102005, N'[Code]'), (5, 102001, N'[First Name]'), (5, 102002, N'[Last Name]'), (5, 102003, N'[Middle Initial]'), (5, 102004, N'[Name]'),
  (5, 102006, N'[Address 1]'), (5, 102007, N'[Address 2]'), (5, 102009, N'[City]'), (5, 102028, N'[State]'), (5, 102008, N'[Zip Code]'),
  (5, 102011, N'[Phone]'), (5, 102014, N'[Fax]'), (5, 102017, N'[Email]'), (5, 102020, N'[NPI]'), (5, 102031, N'[Location]'), (5, 102029, N'[Inactive]'),
  (6, 108001, N'[Code]'), (6, 108002, N'[First Name]'), (6, 108003, N'[Last Name]'), (6, 108004, N'[Middle Initial]'), (6, 108005, N'[Name]'),
  (6, 108006, N'[Address 1]'), (6, 108007, N'[Address 2]'), (6, 108008, N'[City]'), (6, 108009, N'[State]'), (6, 108010, N'[Zip Code]'),
  (6, 108013, N'[Phone]'), (6, 108015, N'[Fax]'), (6, 108020, N'[Email]'), (6, 108021, N'[Inactive]'),
  (4, 104001, N'[Code]'), (4, 104005, N'[Name]'), (4, 104006, N'[Address 1]'), (4, 104007, N'[Address 2]'), (4, 104008, N'[City]'), (4, 104009, N'[State]'),
  (4, 104010, N'[Zip Code]'), (4, 104013, N'[Phone]'), (4, 104015, N'[Fax]'), (4, 104020, N'[Email]'), (4, 104021, N'[Inactive]'),
  (11, 103001, N'[Code]'), (11, 103005, N'[Name]'), (11, 103006, N'[Address 1]'), (11, 103007, N'[Address 2]'), (11, 103008, N'[City]'), (11, 103009, N'[State]'),
  (11, 103010, N'[Zip Code]'), (11, 103013, N'[Phone]'), (11, 103015, N'[Fax]'), (11, 103020, N'[Email]'), (11, 103021, N'[Inactive]'),
  (12, 105001, N'[Code]'), (12, 105005, N'[Name]'), (12, 105006, N'[Address 1]'), (12, 105007, N'[Address 2]'), (12, 105008, N'[City]'), (12, 105009, N'[State]'),
  (12, 105010, N'[Zip Code]'), (12, 105013, N'[Phone]'), (12, 105015, N'[Fax]'), (12, 105020, N'[Email]'), (12, 105021, N'[Inactive]'),
  (2, 106001, N'[Code]'), (2, 106005, N'[Name]'), (2, 106006, N'[Address 1]'), (2, 106007, N'[Address 2]'), (2, 106008, N'[City]'), (2, 106009, N'[State]'),
  (2, 106010, N'[Zip Code]'), (2, 106013, N'[Phone]'), (2, 106015, N'[Fax]'), (2, 106021, N'[Inactive]'),
  (13, 107001, N'[Code]'), (13, 107005, N'[Name]'), (13, 107006, N'[Address 1]'), (13, 107007, N'[Address 2]'), (13, 107008, N'[City]'), (13, 107009, N'[State]'),
  (13, 107010, N'[Zip Code]'), (13, 107013, N'[Phone]'), (13, 107015, N'[Fax]'), (13, 107021, N'[Inactive]'),
  (3, 109001, N'[Code]'), (3, 109002, N'[First Name]'), (3, 109003, N'[Middle Name]'), (3, 109004, N'[Last Name]'), (3, 109005, N'[Birth Date]'),
  (3, 109006, N'[Social Security Number]'), (3, 109007, N'[Address 1]'), (3, 109008, N'[Address 2]'), (3, 109009, N'[City]'), (3, 109010, N'[State]'),
  (3, 109011, N'[Zip Code]'), (3, 109012, N'[Home Phone]'), (3, 109013, N'[Work Phone]'), (3, 109014, N'[Email]'),
  (14, 110001, N'[Code]'), (14, 110002, N'[Description]'), (14, 110004, N'[Inactive]'),
  (15, 111001, N'[Code]'), (15, 111002, N'[Description]'), (15, 111004, N'[Inactive]'),
  (9, 112001, N'[Code]'), (9, 112003, N'[Description]'), (9, 112004, N'[Inactive]'),
  (10, 113001, N'[Code]'), (10, 113002, N'[ICD-9 Code]'), (10, 113003, N'[Description]'), (10, 113004, N'[ICD-10 Code]'), (10, 113006, N'[Inactive]'),
  (8, 114001, N'[Description]'), (8, 114002, N'[Color]'),
  (16, 115001, N'[Name]'),
  (7, 101002, N'[Name]'), (7, 101004, N'[Reason]'), (7, 101006, N'[Chart]')) m(t, f, c)
GO
