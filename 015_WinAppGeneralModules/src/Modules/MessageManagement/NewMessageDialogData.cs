/*
 * Holds the recipient candidates for a new-message dialog, which are users, user groups, patients,
 * providers and referring physicians, all loaded together by CreateInstance. GetAllRecipients
 * turns each active candidate into a Recipient. The GetRecipients overloads resolve typed,
 * semicolon-separated names against the same lists. GetPatient finds a patient from a two-part
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WinApp.DataAccess.Interfaces;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.Interfaces;
using WinApp.Objects;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules.MessageManagement {
	public class NewMessageDialogData {
		/// <summary>
		/// Default empty lists keep an instance made without CreateInstance usable in the lookups.
		/// </summary>
		public IList<InactiveGuidName> Users { get; private set; } = new List<InactiveGuidName>();
		public IList<IDName> UserGroups { get; private set; } = new List<IDName>();
		public IList<IDName> Providers { get; private set; } = new List<IDName>();
		public IList<IDName> ReferringPhysicians { get; private set; } = new List<IDName>();
		public IList<IDNameCode> Patients { get; private set; } = new List<IDNameCode>();

		/// <summary>
		/// Loads every recipient source once per dialog; Patients is empty when no entity detail
		/// helper is available or it returns no patient list.
		/// </summary>
		public static NewMessageDialogData CreateInstance(IGMDataContextWrapper dc) {
			var data = new NewMessageDialogData {
				Users = L.Get<IUserDataHelper>().GetUserNames(dc),
				Patients = Entry.Instance.EntityDetailHelper?.GetPatientDirect(dc)?.ToList() ?? new List<IDNameCode>(),
				Providers = L.Get<IProviderHelper>().GetProviderNames(dc),
				ReferringPhysicians = L.Get<IProviderHelper>().GetDirectEmailReferringPhysicianNames(),
				UserGroups = L.Get<IUserDataHelper>().GetUserGroups(dc),
			};

			return data;
		}

		public List<Recipient> GetAllRecipients() {
			var list = new List<Recipient>();
			// Inactive users are left out here, but the name lookup in GetRecipients still matches
			// them.
			foreach (var item in this.Users.Where(x => !x.Inactive)) {
				list.Add(Recipient.CreateUser(item));
			}
			foreach (var item in this.UserGroups) {
				list.Add(Recipient.CreateUserGroup(item));
			}
			foreach (var item in this.Patients) {
				list.Add(Recipient.CreatePatient(item));
			}
			foreach (var item in this.Providers) {
				list.Add(Recipient.CreateProvider(item));
			}
			foreach (var item in this.ReferringPhysicians) {
				list.Add(Recipient.CreateReferringPhysician(item));
			}

			return list;
		}

		public List<Recipient> GetRecipients(string to, string cc, string bcc) {
			var list = new List<Recipient>();
			// Results are concatenated in to, cc, bcc order, and duplicates are not removed, so a
			// name typed in two fields yields two Recipient entries.
			list.AddRange(this.GetRecipients(to));
			list.AddRange(this.GetRecipients(cc));
			list.AddRange(this.GetRecipients(bcc));

			return list;
		}

		public List<Recipient> GetRecipients(string recipients) {
			var list = new List<Recipient>();
			if (StringHelper.IsBlank(recipients)) return list;

			// Example: "Ann Lee; ;bob" splits into three parts; the blank middle part is skipped
			// and the other two are trimmed before matching.
			var names = recipients.Split(';');
			for (int i = 0; i < names.Length; i++) {
				string r = names[i];
				if (!StringHelper.IsBlank(r)) {
					// Lookup order is users, patients, providers, then referring physicians, using
					// an ordinal case-insensitive comparison. The first list with a match wins,
					// user groups are never matched by name, and unmatched names are dropped
					// without error.
					var user = this.Users.FirstOrDefault(u => string.Compare(u.Name, r.Trim(), StringComparison.OrdinalIgnoreCase) == 0);
					if (user != null) {
						list.Add(Recipient.CreateUser(user));
					}
					else {
						var p = GetByName(this.Patients, r);
						if (p != null) {
							list.Add(Recipient.CreatePatient(p));
						}
						else {
							var pv = GetByName(this.Providers, r);
							if (pv != null) {
								list.Add(Recipient.CreateProvider(pv));
							}
							else {
								var rf = GetByName(this.ReferringPhysicians, r);
								if (rf != null) {
									list.Add(Recipient.CreateReferringPhysician(rf));
								}
							}
						}
					}
				}
			}

			return list;
		}

		/// <summary>
		/// Shared case-insensitive name match; only the search text is trimmed, not the stored
		/// names.
		/// </summary>
		private T GetByName<T>(IList<T> entities, string r) where T : IDName {
			return entities.FirstOrDefault(u => string.Compare(u.Name, r.Trim(), StringComparison.OrdinalIgnoreCase) == 0);
		}

		public IDNameCode GetPatient(string[] patientNames) {
			if (patientNames == null) return null;
			// Only arrays of exactly two parts are used. Each part must appear as a case-sensitive
			// substring of the patient name, in either order, and the first such patient is
			// returned.
			if (patientNames.Length == 2) {
				return this.Patients.FirstOrDefault(p => p.Name.Contains(patientNames[0]) && p.Name.Contains(patientNames[1]));
			}

			return null;
		}
	}
}
