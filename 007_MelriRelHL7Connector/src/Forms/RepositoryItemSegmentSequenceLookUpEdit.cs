/*
 * A repository item for SegmentSequenceLookUpEdit that also builds its list entries. GetDataSource
 * turns the system sequence for a version, message type and segment code into IDName entries, and
 * BindReDDL binds them by ID and Name. Registration pairs SegmentSequenceLookUpEdit with this item
 * under EditorName.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using System.ComponentModel;
using WinApp.Editors.Controls;
using WinApp.Objects;
using WinApp.Editors.DXUtil.Extensions;
using MelriRel.BussinessManager.HL7;

namespace MelriRel.HL7Connector.Forms
{
	[UserRepositoryItem("Register")]
	public class RepositoryItemSegmentSequenceLookUpEdit : RepositoryItemLookUpEdit
	{
		internal static string EditorName;

		static RepositoryItemSegmentSequenceLookUpEdit()
		{
			// Unlike the cross-reference item, this uses the repository item's own type name
			// rather than the editor's; EditorTypeName returns the same value, so registration and
			// lookup still match.
			EditorName = typeof(RepositoryItemSegmentSequenceLookUpEdit).Name;
			RepositoryItemSegmentSequenceLookUpEdit.Register();
		}

		internal static void Register()
		{
			EditorHelper.RegisterEditor(EditorName, typeof(SegmentSequenceLookUpEdit), typeof(RepositoryItemSegmentSequenceLookUpEdit));
		}

		public static List<IDName> GetDataSource(string version, string messageType, string segmentCode)
		{
			List<IDName> result = new List<IDName>();

			// IDs are positions starting at 1, not codes from the source; for example, three
			// fields get IDs 1, 2 and 3 in enumeration order.
			int id = 1;
            foreach (var field in HL7SystemMgr.GetSystemSequence(version, messageType, segmentCode))
			{
				result.Add(new IDName(id++, field.Description));
			}

			return result;
		}

		public RepositoryItemSegmentSequenceLookUpEdit()
		{
			// The drop-down shows up to 20 rows at a time.
			this.DropDownRows = 20;
		}

		public override string EditorTypeName
		{
			get
			{
				return EditorName;
			}
		}

        public void BindReDDL(string version, string eventType, string hl7ConnectionSegmentCode)
        {
            var data = GetDataSource(version, eventType, hl7ConnectionSegmentCode);
            this.BindReDDL(data, "ID", "Name");
        }
	}
}
