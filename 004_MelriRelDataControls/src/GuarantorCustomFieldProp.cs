/*
 * Ties the guarantor custom field type to GuarantorButtonEdit and converts both ways between a
 * stored guarantor ID and its name. GetDisplayTextCore turns an ID into a name; GetDataByTextCore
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
	public class GuarantorCustomFieldProp : DictionariesCustomFieldProp
	{
		public override CustomFieldDataTypeID DataTypeID
		{
			get { return MelriRelCustomFieldDataTypeID.Guarantor; }
		}
		public override Type ControlType
		{
			get { return typeof(GuarantorButtonEdit); }
		}

		protected override string GetDisplayTextCore(IDataContextWrapper dc, int id)
		{
			Guarantor item = GuarantorMgr.GetSingle(dc, id);
			if (item != null) return item.Name;
			return string.Empty;
		}

		protected override string GetDataByTextCore(IDataContextWrapper dc, string text)
		{
			Guarantor item = GuarantorMgr.GetSingleByWhiteSpaceInsensitiveName(dc, text);
			// Text matching no guarantor yields an empty string.
			if (item != null) return item.ID.ToString();
			return string.Empty;
		}
	}
}
