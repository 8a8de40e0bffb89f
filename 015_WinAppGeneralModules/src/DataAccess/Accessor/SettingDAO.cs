/*
 * Reads and writes Setting rows, which are key and value pairs. Some methods work on the caller's
 * data context wrapper, while others create their own context through the L.Get factory or a new
 * GMDataContext. Every write goes through one of the Save overloads, which set an Update audit
 * record on MainAuditedTable and then submit. As a result, inserts made through Add and
 * SaveSetting are also audited as updates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Doddle.Linq.Audit.LinqToSql;
using WinApp.DataAccess.Connection;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.UICommon;

namespace WinApp.GeneralModules.DataAccess.Accessor
{
	public static class SettingDAO
	{
		public static string GetValue(IGMDataContextWrapper dc, string key)
		{
			var setting = dc.GetEntities<Setting>().FirstOrDefault(s => s.Key == key);
			return setting?.Value;
		}

		/// <summary>
		/// Opens its own context from the factory, so the returned settings are not tracked by any
		/// context the caller holds.
		/// </summary>
		public static SettingCollection GetSettings(string[] keys)
		{
			var result = L.Get<IGMDataContextWrapperFactory>().Create(false).GetEntities<Setting>().Where(s => keys.Contains(s.Key)).ToList();
			return new SettingCollection(result);
		}

		public static Dictionary<string, string> GetValues(IGMDataContextWrapper dc, params string[] keys)
		{
			// A null or empty key list returns an empty dictionary without a query.
			if (keys == null || keys.Length == 0)
				return new Dictionary<string, string>();

			var settings = dc.Settings.Where(s => keys.Contains(s.Key));
			// Loads all the matching keys in one query, projected to Key and Value only.
			var settingsList = settings.Select(x => new { x.Key, x.Value }).ToList();


			var result = new Dictionary<string, string>();
			// Each requested key gets an entry, set to null when no row exists. A key listed twice
			// makes Dictionary.Add throw an ArgumentException.
			foreach (var key in keys)
			{
				result.Add(key, settingsList.FirstOrDefault(x => x.Key == key)?.Value);
			}

			return result;
		}

		public static Setting GetSingle(string key)
		{
			var setting = L.Get<IGMDataContextWrapperFactory>().Create(false).GetEntities<Setting>().FirstOrDefault(s => s.Key == key);
			return setting;
		}

		public static Setting GetSingle(IGMDataContextWrapper dc, string key)
		{
			var setting = dc.GetEntities<Setting>().FirstOrDefault(s => s.Key == key);
			return setting;
		}

		public static Setting GetFirstOrDefault(GMDataContextWrapper dc, string key)
		{
			var setting = dc.GMDataContext._Settings.FirstOrDefault(s => s.Key == key);
			return setting;
		}

		public static IQueryable<Setting> GetList(IGMDataContextWrapper dc)
		{
			return dc.GetEntities<Setting>();
		}
		/// <summary>
		/// StartsWith makes this a prefix match on Key against the underlying _Settings table.
		/// </summary>
		public static List<Setting> GetList(GMDataContextWrapper dc, string settingPrefix)
		{
			return dc.GMDataContext._Settings.Where(s => s.Key.StartsWith(settingPrefix)).ToList();
		}

		public static void AddWithoutSubmit(IGMDataContextWrapper dc, Setting s)
		{
			dc.InsertOnSubmit(s);
		}

		public static int Add(IGMDataContextWrapper dc, Setting s)
		{
			dc.InsertOnSubmit(s);
			// The ID is read after Save has submitted the insert, so it reflects any value
			// assigned by the database.
			Save(dc, s);
			return s.ID;
		}

		public static void Save(IGMDataContextWrapper dc)
		{
			// All settings from dc.Settings are given an audit entry, then a single SubmitChanges
			// runs after the loop.
			foreach (var s in dc.Settings)
			{
				dc.MainAuditedTable = new MainAuditedTable
				{
					TableType = typeof(Setting),
					Action = Doddle.Linq.Audit.AuditAction.Update,
					Entity = s
				};
			}

			dc.SubmitChanges();
		}

		public static void SaveOrUpdate(IGMDataContextWrapper dc, string key, string value)
		{
			var setting = GetSingle(dc, key);
			if (setting == null)
			{
				setting = new Setting();
				setting.Key = key;
				setting.Value = value;
				Add(dc, setting);
			}
			else
			{
				setting.Key = key;
				setting.Value = value;
				Save(dc, setting);
			}
		}

		/// <summary>
		/// The key is made specific to each user by App.AppendUserID, so each user keeps their own
		/// chosen resources.
		/// </summary>
		public static void SaveResourceSetting(string selectedResources)
		{
			SaveSetting(selectedResources, App.AppendUserID("SCHEDULE_RESOURCE_CHOSEN"));
		}

		public static void SaveSetting(string selectedIDs, string settingKey)
		{
			// A null or empty selection returns before any database access, so the previously
			// stored value stays in place.
			if (string.IsNullOrEmpty(selectedIDs)) return;
			var gmDCWrapper = new GMDataContextWrapper(new GMDataContext());
			var setting = GetFirstOrDefault(gmDCWrapper, settingKey);
			if (setting == null)
			{
				setting = new Setting();
				setting.Key = settingKey;
				// The new row is only queued here. The Save call below submits the insert and the
				// value together.
				AddWithoutSubmit(gmDCWrapper, setting);
			}
			setting.Value = selectedIDs;
			Save(gmDCWrapper, setting);
		}
		public static void Save(IGMDataContextWrapper dc, Setting s)
		{
			dc.MainAuditedTable = new MainAuditedTable
			{
				TableType = typeof(Setting),
				Action = Doddle.Linq.Audit.AuditAction.Update,
				Entity = s
			};
			dc.SubmitChanges();
		}
	}
}
