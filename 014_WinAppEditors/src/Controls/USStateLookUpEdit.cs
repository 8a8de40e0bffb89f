/*
 * Provides a lookup editor listing states from US_State.OrderedStatus, built on BaseLookUpEdit,
 * which reads the overridden DataSource and Caption. The static constructors register the editor
 * with its repository item, and the repository item clears its buttons on every initialization
 * after the first.
 */
using System.ComponentModel;
using System.Collections.Generic;
using DevExpress.XtraEditors.Registrator;
using WinApp.Objects;

namespace WinApp.Editors.Controls {
	public class USStateLookUpEdit : BaseLookUpEdit {
		static USStateLookUpEdit() {
            RepositoryItemUSStateLookUpEdit.Register();
		}

		public USStateLookUpEdit() {}

		/// <summary>
		/// Adding to the container ties the control's disposal to that container.
		/// </summary>
		public USStateLookUpEdit(System.ComponentModel.IContainer container) {
			container.Add(this);
		}

		public override string EditorTypeName { get { return "USStateLookUpEdit"; } }

        /// <summary>
        /// Supplies the list the base lookup shows.
        /// </summary>
        protected override List<IDName> DataSource {
            get {
                return US_State.OrderedStatus;
            }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int? StateID {
			set {
				EditValue = value;
			}
		}

        protected override string Caption {
            get {
                return "States";
            }
        }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemUSStateLookUpEdit Properties {
			get {
				return base.Properties as RepositoryItemUSStateLookUpEdit;
			}
		}
	}

	[UserRepositoryItem("Register")]
	public class RepositoryItemUSStateLookUpEdit : DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit {
		internal const string EditorName = "USStateLookUpEdit";

		static RepositoryItemUSStateLookUpEdit() {
			Register();
		}

		public static void Register() {
			DevExpress.XtraEditors.Registrator.EditorRegistrationInfo.Default.Editors.Add(new DevExpress.XtraEditors.Registrator.EditorClassInfo(EditorName, typeof(USStateLookUpEdit), typeof(RepositoryItemUSStateLookUpEdit),
                typeof(DevExpress.XtraEditors.ViewInfo.LookUpEditViewInfo), new DevExpress.XtraEditors.Drawing.ButtonEditPainter(), true, null));
		}

		public override string EditorTypeName { get { return EditorName; } }

		public override void BeginInit() {
			// IsFirstInit is read before base.BeginInit so the value reflects the state on entry.
			var fIsFirstInit = IsFirstInit;
			base.BeginInit();
			if(!fIsFirstInit) {
				// Runs on every initialization except the first, removing any buttons present at
				// that point.
				Buttons.Clear();
			}
		}
	}


}
