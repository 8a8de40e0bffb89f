/*
 * Provides a text editor whose input is limited by a regular-expression mask to up to three
 * digits, a slash, then up to two digits. AgeTextEdit is the control and RepositoryItemAgeTextEdit
 * holds its settings; both static constructors register the pair with the DevExpress editor
 * registry, so either type can be used first.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Repository;

namespace WinApp.Editors.Controls {
	public class AgeTextEdit : TextEdit {
		static AgeTextEdit() {
			// Registration must happen before the editor is used so that the repository can create
			// this editor by its type name.
			RepositoryItemAgeTextEdit.Register();
		}

        public AgeTextEdit()
        {
		}

        /// <summary>
        /// Returns the displayed text, including the slash, rather than a parsed number.
        /// </summary>
        public string Age {
            get { return Text; }
        }

        public override string EditorTypeName { get { return "AgeTextEdit"; } }

        /// <summary>
        /// Hides the base Properties so callers get the typed repository item and can reach its
        /// mask settings directly.
        /// </summary>
        public new RepositoryItemAgeTextEdit Properties {
            get {
                return fProperties as RepositoryItemAgeTextEdit;
            }
        }

        /// <summary>
        /// Only a null EditValue counts as empty; an empty string does not.
        /// </summary>
        public bool IsEmpty {
            get {
                return EditValue == null;
            }
        }
    }

    [UserRepositoryItem("Register")]
    public class RepositoryItemAgeTextEdit : RepositoryItemTextEdit {
		internal const string EditorName = "AgeTextEdit";

		static RepositoryItemAgeTextEdit() {
			Register();
		}

		public RepositoryItemAgeTextEdit() {
		}

		/// <summary>
		/// Links the editor name to the control, its repository item, the standard text-edit view
		/// info and a text-edit painter.
		/// </summary>
		internal static void Register() {
			EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(EditorName, typeof(AgeTextEdit), typeof(RepositoryItemAgeTextEdit),
				typeof(TextEditViewInfo), new TextEditPainter(), true, null));
		}

		protected override MaskProperties CreateMaskProperties() {
            var result = base.CreateMaskProperties();
            // As a .NET regex this is \d?\d?\d?/\d?\d?, so "12/3" and "/" both match, while four
            // leading digits do not.
            result.EditMask = "\\d?\\d?\\d?/\\d?\\d?";
            result.MaskType = MaskType.Regular;
            // SaveLiteral keeps the slash in the stored value, and UseMaskAsDisplayFormat shows
            // the value through the same mask when not editing.
            result.SaveLiteral = true;
            result.UseMaskAsDisplayFormat = true;
            return result;
		}

		public override string EditorTypeName { get { return EditorName; } }
	}
}
