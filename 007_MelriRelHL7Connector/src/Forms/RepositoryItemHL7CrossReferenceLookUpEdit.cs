/*
 * A repository item paired with HL7CrossReferenceLookUpEdit. The static constructor sets
 * EditorName to that editor's type name and registers the editor and item pair through
 * EditorHelper, and EditorTypeName returns the same name.
 */
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using WinApp.Editors.Controls;

namespace MelriRel.HL7Connector.Forms
{
	/// <summary>
	/// The attribute names Register as the method DevExpress calls to register this item.
	/// </summary>
	[UserRepositoryItem("Register")]
	public class RepositoryItemHL7CrossReferenceLookUpEdit : RepositoryItemLookUpEdit
	{
		/// <summary>
		/// Holds the editor's type name, so the registration and EditorTypeName agree.
		/// </summary>
		internal static string EditorName;

		static RepositoryItemHL7CrossReferenceLookUpEdit()
		{
			EditorName = typeof(HL7CrossReferenceLookUpEdit).Name;
			RepositoryItemHL7CrossReferenceLookUpEdit.Register();
		}

		internal static void Register()
		{
			EditorHelper.RegisterEditor(EditorName, typeof(HL7CrossReferenceLookUpEdit), typeof(RepositoryItemHL7CrossReferenceLookUpEdit));
		}

		public RepositoryItemHL7CrossReferenceLookUpEdit()
		{
		}

		public override string EditorTypeName
		{
			get
			{
				return EditorName;
			}
		}
	}
}
