/*
 * Repository item paired with ImmunizationCompleteSubStatusLookUpEdit. Register adds the pair to
 * DevExpress's default editor registry under EditorName, using lookup view info and a button
 * painter. GetDataSouce returns the code/name sub-statuses belonging to one complete status, which
 * the editor's CompleteStatus setter binds.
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
	public class RepositoryItemImmunizationCompleteSubStatusLookUpEdit : RepositoryItemLookUpEdit
	{
		internal const string EditorName = "RepositoryItemImmunizationCompleteSubStatusLookUpEdit";

		static RepositoryItemImmunizationCompleteSubStatusLookUpEdit()
		{
			Register();
		}

		internal static void Register()
		{
			EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(EditorName, typeof(ImmunizationCompleteSubStatusLookUpEdit),
				typeof(RepositoryItemImmunizationCompleteSubStatusLookUpEdit), typeof(LookUpEditViewInfo),
				new ButtonEditPainter(), true));
		}

		public override string EditorTypeName => EditorName;

		/// <summary>
		/// The editor passes a status it has already matched by code from
		/// ImmunizationCompleteStatus.Items.
		/// </summary>
		internal static List<NameCode> GetDataSouce(ImmunizationCompleteStatus completeStatus)
		{
			return ImmunizationCompleteSubStatus.GetNameCodes(completeStatus).ToList();
		}
	}
}
