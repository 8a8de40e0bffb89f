/*
 * Provides data access for Task rows and their TaskUser links. Add and Update return the task ID,
 * or -1 when the entity fails the ID check for that operation. Add, Update and Delete set an audit
 * record on MainAuditedTable before they submit. UpdateTaskUsers and DeleteTaskByUser only queue
 * their changes, so the caller must call SubmitChanges on the same context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Doddle.Linq.Audit.LinqToSql;
using WinApp.DataAccess.Extensions;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess.Entities;

namespace WinApp.GeneralModules.DataAccess.Accessor
{
	internal static class TaskDAO
	{
		public static IQueryable<Task> GetList()
		{
			return GetList(new GMDataContext());
		}

		public static IQueryable<Task> GetList(GMDataContext dc)
		{
			return dc.Tasks;
		}

		public static Task GetSingle(GMDataContextWrapper dc, int id)
		{
			var task = dc.GMDataContext.Tasks.FirstOrDefault(entity => entity.ID == id);
			return task;
		}

		public static int Add(GMDataContextWrapper dc, Task entity)
		{
			// Precondition checking:
			// Cannot add the entity if ID is >0. 
			if (entity == null) return -1;
			// Returns -1 for a null entity or one that already has a positive ID. After the
			// submit, entity.ID holds the stored row's ID.
			if (entity.ID > 0) return -1;

			CheckRelatedEntities(dc, entity);

			dc.MainAuditedTable = new MainAuditedTable
			{
				TableType = typeof(Task),
				Action = Doddle.Linq.Audit.AuditAction.Add,
				Entity = entity
			};
			dc.GMDataContext.Tasks.InsertOnSubmit(entity);

			dc.GMDataContext.SubmitChanges();

			return entity.ID;
		}

		public static int Update(GMDataContextWrapper dc, Task entity)
		{
			// Precondition checking:
			// Can only update data if ID > 0.
			if (entity == null) return -1;
			// Returns -1 when the entity is null or has no positive ID.
			if (entity.ID <= 0) return -1;

			CheckRelatedEntities(dc, entity);

			dc.MainAuditedTable = new MainAuditedTable
			{
				TableType = typeof(Task),
				Action = Doddle.Linq.Audit.AuditAction.Update,
				Entity = entity
			};

			// The modified stamps are set only when the context has pending changes, and before
			// the submit, so they are saved in the same write. An unchanged task keeps its old
			// ModifiedDate and ModifiedBy.
			if (dc.GMDataContext.HasChanges())
			{
				entity.ModifiedDate = DateTime.Now;
				entity.ModifiedBy = App.UserName;
			}

			dc.GMDataContext.SubmitChanges();

			return entity.ID;
		}

		private static void CheckRelatedEntities(GMDataContextWrapper dc, Task entity)
		{
		}

		public static void Delete(int id)
		{
			// Uses a new context of its own and submits immediately. An unknown id returns without
			// any change.
			var dc = new GMDataContextWrapper(new GMDataContext(true));
			var entity = GetSingle(dc, id);
			if (entity == null) return;

			dc.GMDataContext.MainAuditedTable = new MainAuditedTable
			{
				TableType = typeof(Task),
				Action = Doddle.Linq.Audit.AuditAction.Delete,
				Entity = entity
			};
			dc.GMDataContext.Tasks.DeleteOnSubmit(entity);
			dc.GMDataContext.SubmitChanges();
		}

		public static void UpdateTaskUsers(GMDataContextWrapper dc, Task entity, IList<Guid> originalIDs, List<Guid> currentUserIDs)
		{
			// When the two ID lists are equal according to CollectionHelper.SequenceEqual, nothing
			// is queued.
			if (CollectionHelper.SequenceEqual(originalIDs.ToList(), currentUserIDs)) return;
			
			// Queues the deletion of every existing link, then adds one link per current ID. For
			// example, original [a, b] and current [b, c] remove both links and add b and c. A
			// null or empty current list leaves the task with no users.
			dc.GMDataContext.TaskUsers.DeleteAllOnSubmit(entity.TaskUsers);

			if (currentUserIDs != null && currentUserIDs.Count > 0)
			{
				foreach (var id in currentUserIDs)
				{
					entity.TaskUsers.Add(new TaskUser { UserID = id });
				}
			}
		}

		/// <summary>
		/// Runs on a new context of its own.
		/// </summary>
		public static bool HasUserTask(Guid userGID)
		{
			var dc = new GMDataContext();
			return dc.TaskUsers.Any(t => t.UserID == userGID);

		}

		public static void DeleteTaskByUser(GMDataContext dc, Guid userGID)
		{
			// Removes both the tasks the user created and every link that assigns the user to a
			// task. Each Any call runs its own query, and nothing is submitted here.
			var lstCreatedTask = dc.Tasks.Where(t => t.CreatorID == userGID);
			var lstTaskUser = dc.TaskUsers.Where(t => t.UserID == userGID);
			if(lstCreatedTask.Any())
			{
				dc.Tasks.DeleteAllOnSubmit(lstCreatedTask);
			}
			if(lstTaskUser.Any())
			{
				dc.TaskUsers.DeleteAllOnSubmit(lstTaskUser);
			}
		}
	}
}
