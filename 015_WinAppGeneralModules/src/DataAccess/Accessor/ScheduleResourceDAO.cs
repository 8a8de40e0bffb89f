/*
 * Records and reads the scheduling rules for a schedule resource and provides the basic lookups
 * and writes for ScheduleResource rows. GetApplyRule first checks whether the date is one of the
 * resource's black dates. If it is not, GetApplyRule reads that weekday's start and end times from
 * the same row and turns them into hour and minute fields through SetRuleHours. The static add,
 * update and delete methods each set MainAuditedTable on the wrapper before submitting, so the
 * audit entry describes the change that the same SubmitChanges call writes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess.Entities;

namespace WinApp.GeneralModules.DataAccess.Accessor
{
	public class ScheduleResourceDAO : BaseDAO
	{
		public static readonly ScheduleResourceDAO Instance = new ScheduleResourceDAO();

		public void SaveOrUpdate(IGMDataContextWrapper dc)
		{
			Audit<ScheduleResource>(dc);
			dc.SubmitChanges();
		}

		/// <summary>
		/// A black date short-circuits the lookup. The returned rule then has only IsBlackDate set,
		/// and its hour, minute and blank fields keep their defaults. Otherwise the rule is
		/// replaced by a new one from GetScheduleTimeSpan, so IsBlackDate is left at its default of
		/// false.
		/// </summary>
		public ScheduleResourceApplyRule GetApplyRule(IGMDataContextWrapper dc, int resourceId, DateTime scheduleDate)
		{
			ScheduleResourceApplyRule rule = new ScheduleResourceApplyRule();
			rule.IsBlackDate = IsBlackDate(dc, resourceId, scheduleDate);

			if (rule.IsBlackDate)
				return rule;

			rule = GetScheduleTimeSpan(dc, resourceId, scheduleDate);

			return rule;
		}

		/// <summary>
		/// Reads only the two columns that match the weekday of scheduleDate. The date part itself
		/// is not used here. For example, a Wednesday date takes WednesdayStartTime and
		/// WednesdayEndTime.
		/// </summary>
		private ScheduleResourceApplyRule GetScheduleTimeSpan(IGMDataContextWrapper dc, int resourceId, DateTime scheduleDate)
		{
			ScheduleResource r = dc.ScheduleResources.FirstOrDefault(x => x.ID == resourceId);
			var day = scheduleDate.DayOfWeek;
			DateTime? startTime = null;
			DateTime? endTime = null;
			switch (day)
			{
				case DayOfWeek.Monday:
					startTime = r.MondayStartTime;
					endTime = r.MondayEndTime;
					break;
				case DayOfWeek.Tuesday:
					startTime = r.TuesdayStartTime;
					endTime = r.TuesdayEndTime;
					break;
				case DayOfWeek.Wednesday:
					startTime = r.WednesdayStartTime;
					endTime = r.WednesdayEndTime;
					break;
				case DayOfWeek.Thursday:
					startTime = r.ThursdayStartTime;
					endTime = r.ThursdayEndTime;
					break;
				case DayOfWeek.Friday:
					startTime = r.FridayStartTime;
					endTime = r.FridayEndTime;
					break;
				case DayOfWeek.Saturday:
					startTime = r.SaturdayStartTime;
					endTime = r.SaturdayEndTime;
					break;
				case DayOfWeek.Sunday:
					startTime = r.SundayStartTime;
					endTime = r.SundayEndTime;
					break;
			}

			// Only the time of day of the stored values matters from here on. Their date parts are
			// ignored.
			return SetRuleHours(startTime, endTime);
		}

		/// <summary>
		/// A missing value sets the matching Is...Blank flag instead of the hour and minute. For
		/// example, a start of 08:30 and no end gives StartHourOfDay 8, StartMinuteOfDay 30 and
		/// IsEndBlank true, while EndHourOfDay and EndMinuteOfDay stay at their defaults.
		/// </summary>
		private ScheduleResourceApplyRule SetRuleHours(DateTime? startTime, DateTime? endTime)
		{
			ScheduleResourceApplyRule rule = new ScheduleResourceApplyRule();
			if (!endTime.HasValue)
			{
				rule.IsEndBlank = true;
			}
			else
			{
				rule.EndHourOfDay = endTime.Value.Hour;
				rule.EndMinuteOfDay = endTime.Value.Minute;
			}

			if (!startTime.HasValue)
			{
				rule.IsStartBlank = true;
			}
			else
			{
				rule.StartHourOfDay = startTime.Value.Hour;
				rule.StartMinuteOfDay = startTime.Value.Minute;
			}
			return rule;
		}

		/// <summary>
		/// Returns false when no resource has resourceId, because of the null-conditional operator.
		/// Black dates are compared to scheduleDate by exact equality, so a scheduleDate that
		/// carries a time of day matches only a stored value with that same time.
		/// </summary>
		private bool IsBlackDate(IGMDataContextWrapper dc, int resourceId, DateTime scheduleDate)
		{
			ScheduleResource r = dc.ScheduleResources.FirstOrDefault(x => x.ID == resourceId);
			var blackDate = r?.ScheduleResourceBlackDates.FirstOrDefault(x => x.BlackDate == scheduleDate);
			return blackDate != null;
		}

		#region Common data access methods.

		/// <summary>
		/// Default interface for retrieving records.
		/// If no record is found with input parameters, null is returned.
		/// </summary>
		public static ScheduleResource GetSingle(IGMDataContextWrapper dc, int id)
		{
			return dc.ScheduleResources.FirstOrDefault(r => r.ID == id);
		}

		/// <summary>
		/// Default interface for retrieving records.
		/// If no record is found with input parameters, null is returned.
		/// </summary>
		public static ScheduleResource GetSingleByWhiteSpaceInsensitiveName(IGMDataContextWrapper dc, string name)
		{
			// Blank names return null without running a query.
			if (StringHelper.IsBlank(name)) return null;

			// Spaces are removed on both sides of the comparison before trimming, so "Room A" and
			// "RoomA" match. Tabs or other whitespace inside the name still count.
			return dc.ScheduleResources.FirstOrDefault(r => r.Name.Replace(" ", string.Empty).Trim() == name.Replace(" ", string.Empty).Trim());
		}

		/// <summary>
		/// Default interface for retrieving records.
		/// </summary>
		public static IQueryable<ScheduleResource> GetList(IGMDataContextWrapper dc)
		{
			return dc.ScheduleResources;
		}

		public static IList<ScheduleResource> GetList(IGMDataContextWrapper dc, ReadOnlyCollection<int> ids)
		{
			// Copies the IDs into an array so the lookup can reuse the int[] overload.
			int[] entityIDs = ids.ToArray();
			return GetList(dc, entityIDs);
		}

		/// <summary>
		/// Default interface for retrieving records.
		/// </summary>
		public static IList<ScheduleResource> GetList(IGMDataContextWrapper dc, int[] entityIDs)
		{
			// Contains over the array selects every resource whose ID is listed. An empty array
			// gives an empty list.
			return dc.ScheduleResources.Where(x => entityIDs.Contains(x.ID)).ToList();
		}
		/// <summary>
		/// Returns a deferred query, so the Inactive filter runs only when the caller enumerates
		/// it.
		/// </summary>
		public static IQueryable<ScheduleResource> GetActiveList(IGMDataContextWrapper dc)
		{
			return dc.ScheduleResources.Where(p => !p.Inactive);
		}
		/// <summary>
		/// Default interface for deleting records.
		/// </summary>
		public static void Delete(GMDataContextWrapper dc, int id)
		{
			// Takes the concrete wrapper because it works on the underlying GMDataContext
			// directly. An unknown id returns without any change.
			var entity = dc.GMDataContext.ScheduleResources.FirstOrDefault(r => r.ID == id);
			if (entity == null) return;

			dc.MainAuditedTable = new Doddle.Linq.Audit.LinqToSql.MainAuditedTable
			{
				TableType = typeof(ScheduleResource),
				Action = Doddle.Linq.Audit.AuditAction.Delete,
				Entity = entity
			};
			dc.GMDataContext.ScheduleResources.DeleteOnSubmit(entity);
			dc.GMDataContext.SubmitChanges();
		}

		/// <summary>
		/// Default interface for adding new records.
		/// </summary>
		public static void Add(IGMDataContextWrapper dc, ScheduleResource entity)
		{
			dc.MainAuditedTable = new Doddle.Linq.Audit.LinqToSql.MainAuditedTable
			{
				TableType = typeof(ScheduleResource),
				Action = Doddle.Linq.Audit.AuditAction.Add,
				Entity = entity
			};
			// The audit record is set before the insert is queued, so it is in place when
			// SubmitChanges runs.
			dc.InsertOnSubmit(entity);
			dc.SubmitChanges();
		}

		/// <summary>
		/// Default interface for updating new records.
		/// </summary>
		public static int Update(IGMDataContextWrapper dc, ScheduleResource entity)
		{
			// Check the pre-requisite for updating entity.
			if (entity == null) return -1;
			// Returns -1 for a null entity or one without a positive ID, and writes nothing.
			// Nothing attaches the entity here, so SubmitChanges saves only what the context is
			// already tracking.
			if (entity.ID <= 0) return -1;

			dc.MainAuditedTable = new Doddle.Linq.Audit.LinqToSql.MainAuditedTable
			{
				TableType = typeof(ScheduleResource),
				Action = Doddle.Linq.Audit.AuditAction.Update,
				Entity = entity
			};
			dc.SubmitChanges();
			return entity.ID;
		}

		#endregion Common data access methods.
	}
}
