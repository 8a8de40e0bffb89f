/*
 * Lookup editor that lists the members of the CarePlanProviderType enum as ID/name pairs, sorted
 * by name, under the caption "Types". Its static constructor registers the paired repository item
 * with DevExpress.
 */
namespace MelriRel.DataControls
{
	using System.Collections.Generic;
	using System.Linq;

	using WinApp.DataHelpers;
	using WinApp.Editors.Controls;
	using WinApp.Objects;
	using MelriRel.DataAccess.Enums;

	public class PatientCarePlanProviderTypeLookUpEdit : BaseLookUpEdit
	{
		#region Static Constructors

		static PatientCarePlanProviderTypeLookUpEdit()
		{
			RepositoryItemPatientCarePlanProviderTypeLookUpEdit.Register();
		}

		#endregion

		#region Protected Properties

		protected override List<IDName> DataSource => EnumHelper.GetMembers(typeof(CarePlanProviderType)).OrderBy(e => e.Name).ToList();

		protected override string Caption => "Types";

		#endregion
	}
}
