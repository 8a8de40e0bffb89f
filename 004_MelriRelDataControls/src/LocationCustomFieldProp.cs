/*
 * Ties the location custom field type to LocationButtonEdit and converts between a stored location
 * ID and its name. GetDisplayTextCore asks LocationMgr for the name directly; GetDataByTextCore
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
	public class LocationCustomFieldProp : DictionariesCustomFieldProp
	{
		public override CustomFieldDataTypeID DataTypeID
		{
			get { return MelriRelCustomFieldDataTypeID.Location; }
		}
		public override Type ControlType
		{
			get { return typeof(LocationButtonEdit); }
		}

		protected override string GetDisplayTextCore(IDataContextWrapper dc, int id)
		{
			// A null name becomes an empty string.
			return LocationMgr.GetName(dc, id) ?? string.Empty;
		}

		protected override string GetDataByTextCore(IDataContextWrapper dc, string text)
		{
			Location item = LocationMgr.GetSingleByWhiteSpaceInsensitiveName(dc, text);
			if (item != null) return item.ID.ToString();
			return string.Empty;
		}
	}
}
