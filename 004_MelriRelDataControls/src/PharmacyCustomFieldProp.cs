/*
 * Ties the pharmacy custom field type to PharmacyButtonEdit and converts both ways between a
 * stored pharmacy ID and its name. GetDisplayTextCore turns an ID into a name; GetDataByTextCore
 * maps text to an ID string through the white-space-insensitive name lookup.
 */
using System;
using WinApp.GeneralModules.DataAccess.Enums;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.Entities;
using MelriRel.BussinessManager.Dictionaries;

namespace MelriRel.DataControls
{
	public class PharmacyCustomFieldProp : DictionariesCustomFieldProp
	{
		public override CustomFieldDataTypeID DataTypeID
		{
			get { return MelriRelCustomFieldDataTypeID.Pharmacy; }
		}
		public override Type ControlType
		{
			get { return typeof(PharmacyButtonEdit); }
		}

		protected override string GetDisplayTextCore(IDataContextWrapper dc, int id)
		{
            Pharmacy item = PharmacyMgr.GetSingle(dc, id);
			if (item != null) return item.Name;
			return string.Empty;
		}

		protected override string GetDataByTextCore(IDataContextWrapper dc, string text)
		{
            Pharmacy item = PharmacyMgr.GetSingleByWhiteSpaceInsensitiveName(dc, text);
			if (item != null) return item.ID.ToString();
			// Unmatched text yields an empty string.
			return string.Empty;
		}
	}
}
