/*
 * Fixes the group identity that combo-box style custom field properties share: both group members
 * are sealed, so every subclass reports the name ComboBoxEdits and the ID 400 from the constant
 * below.
 */
using WinApp.Editors.Controls;
using WinApp.GeneralModules.DataAccess;
using System.Windows;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.BussinessManager.Dictionaries;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using WinApp.DataHelpers;

namespace MelriRel.DataControls
{
	public abstract class ComboBoxEditsCustomFieldProp : BelneTorCustomFieldProp
	{
		public const int ComboBoxEdits = 400;

		public sealed override string GroupName { get { return "ComboBoxEdits"; } }

		public sealed override int GroupID { get { return ComboBoxEdits; } }

	}
}
