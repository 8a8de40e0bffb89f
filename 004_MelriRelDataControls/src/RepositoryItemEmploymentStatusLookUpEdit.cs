/*
 * A repository item for the employment-status lookup. It registers itself with DevExpress and
 * implements ICustomFieldDataSource, which custom-field editors use to fill its list. The list is
 * the constant employment statuses ordered by name, bound with the same caption as the standalone
 * editor.
 */
using DevExpress.XtraEditors.Repository;
using System.Collections.Generic;
using System.Linq;
using WinApp.DataAccess;
using WinApp.Editors.Controls;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.Objects;
using MelriRel.DataAccess;

namespace MelriRel.DataControls
{
    [DevExpress.XtraEditors.Registrator.UserRepositoryItem("Register")]
    public class RepositoryItemEmploymentStatusLookUpEdit : RepositoryItemLookUpEdit, ICustomFieldDataSource
    {
        /// <summary>
        /// One name is shared by EditorTypeName and Register, so the two cannot drift apart.
        /// </summary>
        internal const string EditorName = "EmploymentStatusLookUpEdit";

        static RepositoryItemEmploymentStatusLookUpEdit()
        {
            Register();
        }

        public RepositoryItemEmploymentStatusLookUpEdit() : base()
        {
            // The buttons the base adds by default are removed, so this item starts with none.
            Buttons.Clear();
        }

        public override string EditorTypeName => EditorName;

        /// <summary>
        /// Returns a new list sorted by name on each call. The constant list itself is not
        /// reordered.
        /// </summary>
        public static List<IDName> GetDataSource()
        {
            return ConstantList.EmploymentStatuses
                .OrderBy(c => c.Name)
                .ToList();
        }

        /// <summary>
        /// Fills this repository item through the BindReDDL extension, using the sorted statuses
        /// and the EmploymentStatusLookUpEdit caption.
        /// </summary>
        public void BindDataSource()
        {
            this.BindReDDL(GetDataSource(), EmploymentStatusLookUpEdit.CAPTION);
        }

        internal static void Register()
        {
            // Registers a lookup-style editor that links EditorName to the control type and this
            // repository item type.
            EditorHelper.RegisterLookUpEditor(EditorName, typeof(EmploymentStatusLookUpEdit), typeof(RepositoryItemEmploymentStatusLookUpEdit));
        }
    }
}
