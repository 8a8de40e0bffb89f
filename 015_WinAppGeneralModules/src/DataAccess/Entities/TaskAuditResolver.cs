/*
 * Tells the audit framework how Task changes are recorded. It registers extra columns for the Task
 * table, then replaces raw IDs and collections with readable text: priority and status become enum
 * names, the entity ID becomes a patient name, task users become a comma-joined list of names, and
 * the description has its HTML stripped.
 */
using System;
using System.Linq;
using Doddle.Linq.Audit;
using Doddle.Linq.Audit.LinqToSql;
using System.Data.Linq;
using WinApp.DataHelpers;
using WinApp.Editors.DXUtil;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Interfaces;
using WinApp.Objects;
using WinApp.UICommon;

namespace WinApp.GeneralModules.DataAccess.Entities
{
  public class TaskAuditResolver : AuditPropertyResolver<Task>
  {
    public TaskAuditResolver(IAuditableDataContext dc) : base(dc) { }

    protected override void PrepareAuditableTables(IAuditableDataContext dc)
    {
      // Columns are registered as varchar under the table name without its schema; Priority,
      // Status, Patient, TaskUsers and Description are the names CustomizeProperties later fills.
      var tableName = TableHelper.GetTableNameWithoutSchema(typeof(Task));
      AudMemoryData.AddAuditableTableResult(dc, tableName, "Priority", "varchar");
      AudMemoryData.AddAuditableTableResult(dc, tableName, "Patient", "varchar");
      AudMemoryData.AddAuditableTableResult(dc, tableName, "Status", "varchar");
      AudMemoryData.AddAuditableTableResult(dc, tableName, "TaskUsers", "varchar");
      AudMemoryData.AddAuditableTableResult(dc, tableName, "Resource", "varchar");
      AudMemoryData.AddAuditableTableResult(dc, tableName, "FieldType", "varchar");
      AudMemoryData.AddAuditableTableResult(dc, tableName, "Location", "varchar");
      AudMemoryData.AddAuditableTableResult(dc, tableName, "User", "varchar");
      AudMemoryData.AddAuditableTableResult(dc, tableName, "Description", "varchar");
    }

    protected override void CustomizeProperties(IAuditableDataContext dc)
    {
      CustomizeProperty(p => p.PriorityID, id => GetPriorityName(id), "Priority");
      CustomizeProperty(p => p.StatusID, id => GetStatusName(id), "Status");
      CustomizeProperty(p => p.EntityID, id => GetPatientName(dc, id), "Patient");
      CustomizeProperty(p => p.TaskUsers, users => GetUserName(dc, users), "TaskUsers");
      CustomizeProperty(p => p.Description, id => DXHelper.ClearHtml(id), "Description");
    }

    private string GetUserName(IAuditableDataContext dc, EntitySet<TaskUser> users)
    {
      // The full user list is fetched on every call, and dc must also implement IGetSequenceNumber
      // or the cast throws.
      var names = L.Get<IUserDataHelper>().GetUserNames((IGetSequenceNumber)dc);
      string userName = null;
      foreach (var user in users)
      {
        if (names.Any(p => p.Guid == user.UserID))
        {
          // Names are built with a leading comma and trimmed at the end, so names A and B give
          // ",A,B" and then "A,B"; if no user matches, the result is null.
          userName = userName + "," + names.FirstOrDefault(p => p.Guid == user.UserID)?.Name;
        }
      }
      return userName?.Trim(',');
    }

    private string GetPatientName(IAuditableDataContext dc, int? id)
    {
      // A null ID returns null before the helper is checked, so the exception is thrown only for
      // real IDs; an unknown ID also yields null.
      if (!id.HasValue) return null;
      var helper = Entry.Instance.EntityDetailHelper;
      if (helper == null) throw new Exception("To use this method, the Entry.EntityDetailHelper must be set first.");
      return helper.GetEntityNames(dc).FirstOrDefault(p => p.ID == id)?.Name;
    }

    private string GetPriorityName(int? id)
    {
      // Unlike the patient lookup, a null ID gives an empty string here.
      if (id != null)
        return ((TaskPriority)id.Value).ToString();
      return string.Empty;
    }

    private string GetStatusName(int? id)
    {
      if (id != null)
        return ((TaskStatus)id.Value).ToString();
      return string.Empty;
    }
  }
}
