/*
 * Lookup editor for an immunization sub-status whose items depend on a chosen complete status. It
 * supplies no items of its own. A caller sets CompleteStatus, which looks up the matching status
 * by its trimmed code. The code/name sub-statuses of that status are then bound to the drop-down,
 * together with this editor's caption, code column and navigator text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using WinApp.Editors.Controls;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.Objects;
using MelriRel.DataAccess.BizEntities;

namespace MelriRel.DataControls
{
	public class ImmunizationCompleteSubStatusLookUpEdit : BaseCodeNameLookUpEdit
	{
		#region Static Constructors

		static ImmunizationCompleteSubStatusLookUpEdit()
		{
			RepositoryItemImmunizationCompleteSubStatusLookUpEdit.Register();
		}

		#endregion

		#region Constants

		public const string SubStatusCaption = "Sub Status";

		#endregion

		#region Public Properites

		public string CompleteStatus
		{
			set
			{
				if (this.DesignMode)
					return;

				// A null value is treated as empty text, and " RF " matches the code "RF" because
				// the value is trimmed. When no status matches, the method returns without
				// rebinding, so the previous items stay.
				var completeStatus = ImmunizationCompleteStatus.Items.FirstOrDefault(x => x.Code == (value ?? "").Trim());
				if (completeStatus == null)
					return;

				var subStatuses = RepositoryItemImmunizationCompleteSubStatusLookUpEdit.GetDataSouce(completeStatus);
				this.BindDDL(subStatuses, "Code", "Name", this.Caption, this.ShowCodeColumn, this.DataNavigatorText);
			}
		}

		#endregion

		#region Protected Properties

		/// <summary>
		/// Returns null; the items are bound through CompleteStatus instead.
		/// </summary>
		protected override List<NameCode> DataSource => null;

		protected override string Caption => SubStatusCaption;

		protected override bool ShowCodeColumn => true;

		#endregion
	}
}
