/*
 * Ties the patient custom field to PatientButtonEdit and converts between a patient ID and the
 * Name column of vPatientList. Both directions query the view directly instead of a manager class.
 */
using System;
using System.Linq;
using WinApp.GeneralModules.DataAccess.Enums;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.Entities;
using MelriRel.BussinessManager.Dictionaries;
using WinApp.DataHelpers;

namespace MelriRel.DataControls
{
	public class PatientCustomFieldProp : DictionariesCustomFieldProp
	{
		public override CustomFieldDataTypeID DataTypeID
		{
			get { return MelriRelCustomFieldDataTypeID.Patient; }
		}
		public override Type ControlType
		{
			get { return typeof(PatientButtonEdit); }
		}

		protected override string GetDisplayTextCore(IDataContextWrapper dc, int id)
		{
            vPatientList item = dc.GetEntities<vPatientList>().FirstOrDefault(x => x.ID == id);
			if (item != null) return item.Name;
			return string.Empty;
		}

		protected override string GetDataByTextCore(IDataContextWrapper dc, string text)
		{
            // Loads the whole view into memory, then compares each name in turn.
            var list = dc.GetEntities<vPatientList>().ToList();
            var value = text != null ? StringExtensions.RemoveWhiteSpace(text) : null;
            // Both sides pass through RemoveWhiteSpace and are compared ordinally, ignoring case;
            // the first match wins. A null text matches a patient whose Name is null, since both
            // sides are then null.
            var item = list.FirstOrDefault(c => string.Equals(c.Name != null ? StringExtensions.RemoveWhiteSpace(c.Name) : null, value, StringComparison.OrdinalIgnoreCase));
            // Unlike sibling properties, a miss returns null rather than an empty string.
            if (item == null) return null;
            return item.ID.ToString();
		}
	}
}
