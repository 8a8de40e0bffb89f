/*
 * Ties the insurance custom field to InsuranceButtonEdit and converts between a stored insurance
 * company ID and its name. GetDisplayTextCore turns an ID into a name; GetDataByTextCore maps text
 * to an ID string through the white-space-insensitive name lookup.
 */
using System;
using WinApp.GeneralModules.DataAccess.Enums;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.Entities;
using MelriRel.BussinessManager.Dictionaries;

namespace MelriRel.DataControls
{
	public class InsuranceCustomFieldProp : DictionariesCustomFieldProp
	{
		public override CustomFieldDataTypeID DataTypeID
		{
            // The data type ID is InsuranceCompany, differing from this class's name.
            get { return MelriRelCustomFieldDataTypeID.InsuranceCompany; }
		}
		public override Type ControlType
		{
			get { return typeof(InsuranceButtonEdit); }
		}

		protected override string GetDisplayTextCore(IDataContextWrapper dc, int id)
		{
			InsuranceCompany item = InsuranceCompanyMgr.GetSingle(dc, id);
			if (item != null) return item.Name;
			return string.Empty;
		}

		protected override string GetDataByTextCore(IDataContextWrapper dc, string text)
		{
			InsuranceCompany item = InsuranceCompanyMgr.GetSingleByWhiteSpaceInsensitiveName(dc, text);
			if (item != null) return item.ID.ToString();
			return string.Empty;
		}
	}
}
