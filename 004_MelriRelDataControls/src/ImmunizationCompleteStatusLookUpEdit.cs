/*
 * Lookup editor for an immunization's complete status, with code/name items and the editor name
 * both supplied by its repository item. TriggerSubStatus links it to a sub-status editor. When the
 * current code is Refused or Not Administered, the sub-status editor is shown and filled with the
 * sub-statuses of that code. For any other value, including null, the sub-status editor is cleared
 * and hidden. The entity's sub-status property is also set to null, so no sub-status is left
 * behind for a status that has none.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using WinApp.DataHelpers;
using WinApp.Editors.Controls;
using WinApp.Objects;
using MelriRel.DataAccess.BizEntities;

namespace MelriRel.DataControls
{
  public class ImmunizationCompleteStatusLookUpEdit : BaseCodeNameLookUpEdit
  {
	public void TriggerSubStatus<TEntity>(ImmunizationCompleteSubStatusLookUpEdit lkpSubStatus,
	  TEntity entity, Expression<Func<TEntity, string>> subStatusGetter)
	{
	  if ((this.EditValue?.ToString() ?? "") == ImmunizationCompleteStatus.Refused.Code ||
		  (this.EditValue?.ToString() ?? "") == ImmunizationCompleteStatus.NotAdministered.Code)
	  {
		lkpSubStatus.Visible = true;
		// The sub-status editor's CompleteStatus setter rebinds its drop-down to the sub-statuses
		// of this code.
		lkpSubStatus.CompleteStatus = this.EditValue?.ToString() ?? "";
		lkpSubStatus.ClosePopup();
	  }
	  else
	  {
		lkpSubStatus.EditValue = null;
		lkpSubStatus.Text = null;
		lkpSubStatus.Visible = false;
		lkpSubStatus.ClosePopup();
		// The setter is built from the getter expression, so the expression must point at a string
		// member of TEntity that can be written.
		DynamicPropertyHelper.CreateSetter<TEntity, string>(subStatusGetter)(entity, null);
	  }
	}

	/// <summary>
	/// Registers the editor with the DevExpress editor registry when the type is first used.
	/// </summary>
	static ImmunizationCompleteStatusLookUpEdit()
	{
	  RepositoryItemImmunizationCompleteStatusLookUpEdit.Register();
	}

	#region Protected Properties

	protected override List<NameCode> DataSource => RepositoryItemImmunizationCompleteStatusLookUpEdit.GetDataSouce();

	protected override string Caption => "Complete Status";

	protected override bool ShowCodeColumn => true;

	#endregion

	public override string EditorTypeName => RepositoryItemImmunizationCompleteStatusLookUpEdit.EditorName;
  }
}
