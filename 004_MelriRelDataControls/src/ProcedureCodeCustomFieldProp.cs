/*
 * Ties the procedure code custom field to ProcedureCodeButtonEdit and converts between a stored
 * procedure code ID and text.
 */
using System;
using WinApp.GeneralModules.DataAccess.Enums;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.Entities;
using MelriRel.BussinessManager.Dictionaries;

namespace MelriRel.DataControls
{
	public class ProcedureCodeCustomFieldProp : DictionariesCustomFieldProp
	{
		public override CustomFieldDataTypeID DataTypeID
		{
			get { return MelriRelCustomFieldDataTypeID.ProcedureCode; }
		}
		public override Type ControlType
		{
			get { return typeof(ProcedureCodeButtonEdit); }
		}

		protected override string GetDisplayTextCore(IDataContextWrapper dc, int id)
		{
			// Display text is the procedure's Name.
			ProcedureCode item = ProcedureCodeMgr.GetSingle(dc, id);
			if (item != null) return item.Name;
			return string.Empty;
		}

		protected override string GetDataByTextCore(IDataContextWrapper dc, string text)
		{
			// Parsing matches the CPT code, not the name, so feeding a displayed Name back in need
			// not find the same record.
			ProcedureCode item = ProcedureCodeMgr.GetSingleByWhiteSpaceInsensitiveCPTCode(dc, text);
			if (item != null) return item.ID.ToString();
			return string.Empty;
		}
	}
}
