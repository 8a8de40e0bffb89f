/*
 * Stores a file's bytes as a new Multimedia record in the data context. The path overload on the
 * singleton checks the file, reads it and hands off to the static byte-array overload. That
 * overload writes a copy into the storage folder from MultimediaCredential under a timestamped
 * name and also attaches the bytes, compressed, as MultimediaContent. It queues the insert, may
 * queue deletion of a replaced record, and sets the insert as the main audited action. It submits
 * unless told not to, then returns a MultimediaWrapper.
 */
namespace WinApp.GeneralModules.Modules.MultimediaManagement
{
    using DataAccess;
    using DataAccess.BizEntities;
    using DataAccess.Entities;
    using DataAccess.Enums;
    using DataHelpers;
    using Doddle.Linq.Audit;
    using Doddle.Linq.Audit.LinqToSql;
    using System;
    using System.Data.Linq;
    using System.IO;
    using System.Linq;
    using UICommon;

    public class MultimediaPersister : IMultimediaPersister
    {
        private static readonly MultimediaPersister s_instance = new MultimediaPersister();

        private MultimediaPersister()
        {
        }

        public static MultimediaPersister Instance
        {
            get { return s_instance; }
        }

        /// <summary>
        /// Passes isSubmit false, so nothing is written to the database until the caller submits
        /// dc.
        /// </summary>
        public static MultimediaWrapper SaveMessageAttachment(IGMDataContextWrapper dc, string localFullPath)
        {
            return Instance.Save(dc, localFullPath, MultimediaType.MessageAttachment.ID, isSubmit: false);
        }

        public MultimediaWrapper Save(IGMDataContextWrapper dc, string localFileFullPath, int multimediaType,
            int? categoryID = null, int? entityID = null, int? toBeDeletedMultimediaID = null, string showName = "",
            bool isSubmit = true)
        {
            // A blank path or a missing file returns null silently, with no message.
            if (StringHelper.IsBlank(localFileFullPath) || !File.Exists(localFileFullPath))
            {
                return null;
            }

            var localFile = new FileInfo(localFileFullPath);
            // The limit is 20,000,000 bytes. Larger files show a warning and return null, so
            // callers must handle null.
            if (localFile.Length > 20000000) //20MB
            {
                Messager.ShowWarning(null, "The file is too big to be handled!");
                return null;
            }

            var fileContent = File.ReadAllBytes(localFileFullPath);
            var localFileName = Path.GetFileName(localFileFullPath);
            return Save(dc, fileContent, localFileName, multimediaType, categoryID, entityID, toBeDeletedMultimediaID, showName, isSubmit);
        }

        public static MultimediaWrapper Save(IGMDataContextWrapper dc, byte[] content, string localFileName, int multimediaType, int? categoryID = null,
            int? entityID = null, int? tobeDeletedMultimediaID = null, string showName = "", bool isSubmit = true)
        {
            // Null or empty content returns null before any file is written or any record is
            // created.
            if (content == null || content.Length == 0)
            {
                return null;
            }

            if (categoryID == 0) //there is no 0 ID in Multimedia category
            {
                categoryID = null;
            }

            MultimediaCredential folder = MultimediaCredential.CreateInstance(dc);
            // The stored name is the folder path joined with a timestamped form of the local name.
            string internalName = Path.Combine(folder.Folder, TimestampFileName.GenerateFileName(localFileName));
            try
            {
                folder.CreateFile(content, internalName);
            }
            catch (Exception)
            {
                // If the write throws, the exception is swallowed and the record keeps only the
                // bare local name. The bytes are still stored in MultimediaContent below.
                internalName = localFileName;
            }

            var multimedia = Multimedia.CreateInstance(multimediaType, categoryID, entityID, internalName);
            if (!string.IsNullOrWhiteSpace(showName))
            {
                multimedia.ShowName = showName;
            }

            // Reuses any content object CreateInstance attached; otherwise it creates a compressed
            // one linked back to the record.
            var multimediaContent = multimedia.MultimediaContent ??
                                    new MultimediaContent { Multimedia = multimedia, IsCompressed = true };
            multimediaContent.Content = (Binary)MultimediaTransfer.GetFileBytes(content, multimediaContent.IsCompressed);
            dc.InsertOnSubmit(multimedia);

            // Only positive IDs are looked up. A record of type Common is never deleted here, even
            // when requested.
            if (tobeDeletedMultimediaID != null && tobeDeletedMultimediaID > 0)
            {
                var multi =
                    dc.Multimedias.FirstOrDefault(m => m.ID == tobeDeletedMultimediaID.Value);
                if (multi != null && multi.TypeID != MultimediaType.Common.ID)
                {
                    dc.DeleteOnSubmit(multi);
                }
            }

            // This is set before any submit, so the audit treats this Multimedia insert as the
            // main action.
            dc.MainAuditedTable = new MainAuditedTable { TableType = typeof(Multimedia), Action = AuditAction.Insert, Entity = multimedia };
            if (isSubmit)
            {
                dc.SubmitChanges();
            }

            return new MultimediaWrapper(multimedia, internalName);
        }
    }
}
