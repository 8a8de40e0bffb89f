/*
 * Ties the provider custom field type to ProviderButtonEdit and converts both ways between a
 * stored provider ID and its name. GetDisplayTextCore turns an ID into a name; GetDataByTextCore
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
	public class ProviderCustomFieldProp : DictionariesCustomFieldProp
	{
		public override CustomFieldDataTypeID DataTypeID
		{
			get { return MelriRelCustomFieldDataTypeID.Provider; }
		}
		public override Type ControlType
		{
			get { return typeof(ProviderButtonEdit); }
		}

		protected override string GetDisplayTextCore(IDataContextWrapper dc, int id)
		{
			Provider item = ProviderMgr.GetSingle(dc, id);
			if (item != null) return item.Name;
			// Unknown IDs give an empty string.
			return string.Empty;
		}

		protected override string GetDataByTextCore(IDataContextWrapper dc, string text)
		{
			Provider item = ProviderMgr.GetSingleByWhiteSpaceInsensitiveName(dc, text);
			if (item != null) return item.ID.ToString();
			return string.Empty;
		}
	}
}
