/*
 * Moves the current user's messages between custom folders and the inbox, recording each move as
 * an audited update. MoveToFolder and MoveBackInbox both go through UpdateFolder. UpdateFolder
 * looks the message up by App.UserGID and submits at once.
 */
using System;
using System.Data.Linq.SqlClient;
using System.Linq;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.Objects;
using WinApp.DataHelpers;
using Doddle.Linq.Audit;
using Doddle.Linq.Audit.LinqToSql;

namespace WinApp.GeneralModules.DataAccess.Accessor
{
	public class UserMessageDAO
	{
		public static void MoveBackInbox(IGMDataContextWrapper dc, int messageId)
		{
			UpdateFolder(dc, messageId, null);
		}

		public static void DeleteFolder(IGMDataContextWrapper dc, int folderID)
		{
			// Messages in the folder go back to the inbox before the folder is removed, and both
			// changes go out in one SubmitChanges.
			IQueryable<UserMessage> userMessagesInFolder = dc.UserMessages.Where(p => p.FolderID == folderID);
			foreach (UserMessage userMessage in userMessagesInFolder)
			{
				userMessage.FolderID = null;
				userMessage.BoxTypeID = (int) Enums.MessageBoxType.Inbox;
			}

			UserMessageFolderDAO.Delete(dc, folderID);
			dc.SubmitChanges();
		}

		private static void UpdateFolder(IGMDataContextWrapper dc, int messageId, int? folderID)
		{
			UserMessage userMessage = GetSingle(dc, App.UserGID, messageId);
			// A null FolderID is how the inbox is represented; BoxTypeID is left unchanged here.
			userMessage.FolderID = folderID;

            MainAuditedTable mainAuditedTable = new MainAuditedTable
            {
                TableType = typeof(UserMessage),
                Action = AuditAction.Update,
                Entity = userMessage
            };
            dc.MainAuditedTable = mainAuditedTable;

            dc.SubmitChanges();
		}

		public static void MoveToFolder(IGMDataContextWrapper dc, int messageId, int folderID)
		{
			UpdateFolder(dc, messageId, folderID);
		}

		public static UserMessage GetSingle(IGMDataContextWrapper dc, Guid userID, int messageID)
		{
			UserMessage entity =
				dc.UserMessages.FirstOrDefault(msg => msg.UserID == userID && msg.MessageID == messageID);

			return entity;
		}
	}
}
