/*
 * Ties the referring physician custom field type to ReferringPhysicianButtonEdit and converts both
 * ways between a stored physician ID and its name. GetDisplayTextCore turns an ID into a name;
 * GetDataByTextCore maps text to an ID string through the white-space-insensitive name lookup.
 */
using System;
using WinApp.GeneralModules.DataAccess.Enums;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.Entities;
using MelriRel.BussinessManager.Dictionaries;

namespace MelriRel.DataControls
{
	public class ReferringPhysicianCustomFieldProp : DictionariesCustomFieldProp
	{
		public override CustomFieldDataTypeID DataTypeID
		{
			get { return MelriRelCustomFieldDataTypeID.ReferringPhysician; }
		}
		public override Type ControlType
		{
			get { return typeof(ReferringPhysicianButtonEdit); }
		}

		protected override string GetDisplayTextCore(IDataContextWrapper dc, int id)
		{
			ReferringPhysician item = ReferringPhysicianMgr.GetSingle(dc, id);
			if (item != null) return item.Name;
			return string.Empty;
		}

		protected override string GetDataByTextCore(IDataContextWrapper dc, string text)
		{
			ReferringPhysician item = ReferringPhysicianMgr.GetSingleByWhiteSpaceInsensitiveName(dc, text);
			if (item != null) return item.ID.ToString();
			// Unmatched text gives an empty string, not null.
			return string.Empty;
		}
	}
}
