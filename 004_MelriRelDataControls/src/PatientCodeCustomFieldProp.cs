/*
 * Ties the patient code custom field to PatientCodeButtonEdit and converts between a stored
 * patient code ID and its name. GetDisplayTextCore turns an ID into a name; GetDataByTextCore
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
	public class PatientCodeCustomFieldProp : DictionariesCustomFieldProp
	{
		public override CustomFieldDataTypeID DataTypeID
		{
			get { return MelriRelCustomFieldDataTypeID.PatientCode; }
		}
		public override Type ControlType
		{
			get { return typeof(PatientCodeButtonEdit); }
		}

		protected override string GetDisplayTextCore(IDataContextWrapper dc, int id)
		{
			PatientCode item = PatientCodeMgr.GetSingle(dc, id);
			if (item != null) return item.Name;
			return string.Empty;
		}

		protected override string GetDataByTextCore(IDataContextWrapper dc, string text)
		{
			// This uses the cached variant, unlike most sibling properties here.
			PatientCode item = PatientCodeMgr.GetCachedSingleByWhiteSpaceInsensitiveName(dc, text);
			if (item != null) return item.ID.ToString();
			return string.Empty;
		}
	}
}
