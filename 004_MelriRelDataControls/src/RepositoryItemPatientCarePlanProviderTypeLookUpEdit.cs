/*
 * Repository item for PatientCarePlanProviderTypeLookUpEdit, built on the shared base lookup
 * repository item. Register, run from the static constructor, adds the editor and repository item
 * pair to DevExpress's default registry under EditorName. It uses lookup view info and a button
 * painter.
 */
namespace MelriRel.DataControls
{
	using DevExpress.XtraEditors.Drawing;
	using DevExpress.XtraEditors.Registrator;
	using DevExpress.XtraEditors.ViewInfo;

	using WinApp.Editors.Controls;

	[UserRepositoryItem("Register")]
	public class RepositoryItemPatientCarePlanProviderTypeLookUpEdit : BaseRepositoryItemLookUpEdit
	{
		internal const string EditorName = "RepositoryItemPatientCarePlanProviderTypeLookUpEdit";

		static RepositoryItemPatientCarePlanProviderTypeLookUpEdit()
		{
			Register();
		}

		public override string EditorTypeName => EditorName;

		internal static void Register()
		{
			EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(EditorName, typeof(PatientCarePlanProviderTypeLookUpEdit),
				typeof(RepositoryItemPatientCarePlanProviderTypeLookUpEdit), typeof(LookUpEditViewInfo),
				new ButtonEditPainter(), true));
		}
	}
}
