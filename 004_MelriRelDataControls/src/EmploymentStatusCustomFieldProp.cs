/*
 * Describes the employment-status custom field: it pairs a data type ID with the
 * EmploymentStatusLookUpEdit control and turns a stored value into text by matching it against the
 * members of the EmploymentStatuses enum.
 */
using System;
using MelriRel.DataAccess.Enums;
using WinApp.GeneralModules.DataAccess;
using WinApp.Objects;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess.Enums;
using System.Linq;

namespace MelriRel.DataControls
{
    public class EmploymentStatusCustomFieldProp : ComboBoxEditsCustomFieldProp
	{
		public override CustomFieldDataTypeID DataTypeID
		{
			get { return MelriRelCustomFieldDataTypeID.EmploymentStatus; }
		}
		public override Type ControlType
		{
            get { return typeof(EmploymentStatusLookUpEdit); }
		}

		public sealed override string GetDisplayText(IGMDataContextWrapper dc, string editValue)
		{
			var id = NumericHelper.Get_Null_Int(editValue);
			// An ID with no matching member makes FirstOrDefault return null, so ?.Name gives
			// null; only a null id yields an empty string.
			if (id != null) return EnumHelper.GetMembers(typeof(EmploymentStatuses)).FirstOrDefault(v => v.ID == (int)id)?.Name;
			return string.Empty;
		}
	}
}
