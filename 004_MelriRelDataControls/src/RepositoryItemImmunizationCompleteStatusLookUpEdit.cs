/*
 * Repository item paired with ImmunizationCompleteStatusLookUpEdit. Register adds the editor and
 * repository item pair to DevExpress's default editor registry under EditorName, using lookup view
 * info and a button painter. GetDataSouce builds the complete-status items as code/name pairs
 * sorted by name, and the editor's DataSource reads them from here.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using WinApp.Objects;
using MelriRel.DataAccess.BizEntities;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;

namespace MelriRel.DataControls
{
  [UserRepositoryItem("Register")]
  public class RepositoryItemImmunizationCompleteStatusLookUpEdit : RepositoryItemLookUpEdit
  {
	internal const string EditorName = "RepositoryItemImmunizationCompleteStatusLookUpEdit";


	static RepositoryItemImmunizationCompleteStatusLookUpEdit()
	{
	  RepositoryItemImmunizationCompleteStatusLookUpEdit.Register();
	}

	internal static void Register()
	{
	  EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(EditorName,
		  typeof(ImmunizationCompleteStatusLookUpEdit), typeof(RepositoryItemImmunizationCompleteStatusLookUpEdit),
		  typeof(LookUpEditViewInfo), new ButtonEditPainter(), true));
	}

	/// <summary>
	/// Returns the same name used in Register, so DevExpress links this repository item to the
	/// registered editor.
	/// </summary>
	public override string EditorTypeName => EditorName;

	internal static List<NameCode> GetDataSouce()
	{
	  return ImmunizationCompleteStatus.Items.Select(e => new NameCode(e.Code, e.Name))
		.OrderBy(e => e.Name).ToList();
	}
  }
}
