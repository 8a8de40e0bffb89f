/*
 * Models a message recipient as an immutable record holding its kind, numeric entity ID, user GUID
 * and display name, built through one factory per kind. It also parses semicolon-separated
 * recipient strings into matched users or email addresses.
 */
using System;
using System.Collections.Generic;
using WinApp.DataHelpers;
using WinApp.Objects;
using System.Linq;

namespace WinApp.GeneralModules.Modules.MessageManagement
{
	public class Recipient
	{
		public RecipientType Type { get; }
		public int EntityID { get; }
		public Guid UserID { get; }
		public string Name { get; }

		public Recipient(RecipientType type, int entityID, Guid userID, string name)
		{
			Type = type;
			EntityID = entityID;
			UserID = userID;
			Name = name;
		}

		/// <summary>
		/// Users are identified by GUID, so EntityID is set to -1; the other factories set UserID
		/// to Guid.Empty instead.
		/// </summary>
		public static Recipient CreateUser(GuidName u) => new Recipient(RecipientType.User, -1, u.Guid, u.Name);

		public static Recipient CreateUserGroup(IDName g) => new Recipient(RecipientType.UserGroup, g.ID, Guid.Empty, g.Name);

		public static Recipient CreatePatient(IDName item) => new Recipient(RecipientType.PatientDirect, item.ID, Guid.Empty, item.Name);

		public static Recipient CreateProvider(IDName item) => new Recipient(RecipientType.ProviderDirect, item.ID, Guid.Empty, item.Name);

		public static Recipient CreateReferringPhysician(IDName item) => new Recipient(RecipientType.ReferringPhysicianDirect, item.ID, Guid.Empty, item.Name);

		public static List<GuidName> GetUserRecipients(IList<InactiveGuidName> users, string recipients)
		{
			var list = new List<GuidName>();
			if (StringHelper.IsBlank(recipients)) return list;

			foreach (var r in recipients.Split(';').Where(x => !StringHelper.IsBlank(x)))
			{
				// Matching uses the trimmed entry and ignores case, so "ann " matches "Ann". Names
				// with no match are dropped, and a repeated entry adds the same user twice.
				GuidName found = users.FirstOrDefault(u => string.Compare(u.Name, r.Trim(), StringComparison.OrdinalIgnoreCase) == 0);
				if(found != null)
					list.Add(found);
			}

			return list;
		}

		public static List<string> GetEmailRecipients(string recipients)
		{
			var list = new List<string>();

			if (!StringHelper.IsBlank(recipients))
				list = recipients.Split(';').Where(r => ValidatorBoolean.IsValidEmailAddress(r)).ToList();

			return list;
		}
	}
}
