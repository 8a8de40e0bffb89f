/*
 * Ties the facility custom field type to FacilityButtonEdit and converts both ways between a
 * stored facility ID and its name. GetDisplayTextCore turns an ID into a name; GetDataByTextCore
 * turns typed text into an ID string through the white-space-insensitive name lookup.
 */
using System;
using WinApp.GeneralModules.DataAccess.Enums;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.Entities;
using MelriRel.BussinessManager.Dictionaries;

namespace MelriRel.DataControls
{
	public class FacilityCustomFieldProp : DictionariesCustomFieldProp
	{
		public override CustomFieldDataTypeID DataTypeID
		{
			get { return MelriRelCustomFieldDataTypeID.Facility; }
		}
		public override Type ControlType
		{
			get { return typeof(FacilityButtonEdit); }
		}

		protected override string GetDisplayTextCore(IDataContextWrapper dc, int id)
		{
			Facility item = FacilityMgr.GetSingle(dc, id);
			// An unknown ID gives an empty string, never null.
			if (item != null) return item.Name;
			return string.Empty;
		}

		protected override string GetDataByTextCore(IDataContextWrapper dc, string text)
		{
			Facility item = FacilityMgr.GetSingleByWhiteSpaceInsensitiveName(dc, text);
			if (item != null) return item.ID.ToString();
			return string.Empty;
		}
	}
}
