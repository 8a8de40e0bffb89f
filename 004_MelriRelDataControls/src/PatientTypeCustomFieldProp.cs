/*
 * Ties the patient type custom field to PatientTypeButtonEdit and converts between a stored
 * patient type ID and its name. GetDisplayTextCore turns an ID into a name; GetDataByTextCore
 * resolves text through the cached white-space-insensitive name lookup.
 */
using System;
using WinApp.GeneralModules.DataAccess.Enums;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.Entities;
using MelriRel.BussinessManager.Dictionaries;

namespace MelriRel.DataControls
{
	public class PatientTypeCustomFieldProp : DictionariesCustomFieldProp
	{
		public override CustomFieldDataTypeID DataTypeID
		{
			get { return MelriRelCustomFieldDataTypeID.PatientType; }
		}
		public override Type ControlType
		{
			get { return typeof(PatientTypeButtonEdit); }
		}

		protected override string GetDisplayTextCore(IDataContextWrapper dc, int id)
		{
			PatientType item = PatientTypeMgr.GetSingle(dc, id);
			if (item != null) return item.Name;
			return string.Empty;
		}

		protected override string GetDataByTextCore(IDataContextWrapper dc, string text)
		{
			PatientType item = PatientTypeMgr.GetCachedSingleByWhiteSpaceInsensitiveName(dc, text);
			if (item != null) return item.ID.ToString();
			// Unmatched text yields an empty string.
			return string.Empty;
		}
	}
}
