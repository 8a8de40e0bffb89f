/*
 * Supplies a grid lookup editor for HPI entries, captioned through the shared CAPTION constant.
 * The repository item loads and sorts the HPI rows and can also expose them as code/name pairs. It
 * can add or remove a Delete button that clears the owner's value, and it binds itself as a
 * custom-field source. Registration runs from either type's static constructor and uses the
 * lookup-editor registration route.
 */
using System.Collections.Generic;
using MelriRel.DataAccess;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using System.Linq;
using System.ComponentModel;
using WinApp.Editors.Controls;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.Objects;
using WinApp.UICommon;

namespace MelriRel.DataControls
{
    public class HPILookUpEdit : IDNameGridLookUpEdit<IDNameInactive>
    {
        /// <summary>
        /// Shared with BindDataSource, so the lookup and the custom-field binding show the same
        /// caption.
        /// </summary>
        public const string CAPTION = "HPI";

        static HPILookUpEdit()
        {
            RepositoryItemHPIGridLookUpEdit.Register();
        }

        protected override IList<IDNameInactive> GridDataSource
        {
            get { return RepositoryItemHPIGridLookUpEdit.GetHPIs(); }
        }

        protected override string Caption
        {
            get { return CAPTION; }
        }

        public override string EditorTypeName
        {
            get { return "HPILookUpEdit"; }
        }
    }
    [UserRepositoryItem("Register")]
    public class RepositoryItemHPIGridLookUpEdit : RepositoryItemGridLookUpEdit, ICustomFieldDataSource
    {
        internal const string EditorName = "HPILookUpEdit";

        static RepositoryItemHPIGridLookUpEdit()
        {
            Register();
        }

        public RepositoryItemHPIGridLookUpEdit()
        {
            // An empty NullText leaves the editor blank rather than showing placeholder text when
            // no HPI is chosen.
            NullText = string.Empty;
        }

        public override string EditorTypeName
        {
            get { return EditorName; }
        }

        public static IList<IDNameInactive> GetHPIs()
        {
            return L.Get<IDataContextWrapperFactory>().Create(false)
                .HPIs.ToList()
                .Select(c => new IDNameInactive(c.ID, c.Name, c.Inactive)).OrderBy(c => c.Name).ToList();
        }

        /// <summary>
        /// Converts each HPI ID to text and pairs it with the name, keeping the name order from
        /// GetHPIs.
        /// </summary>
        public static IList<NameCode> GetHPIIDNames()
        {
            return GetHPIs().Select(e => new NameCode(e.ID.ToString(), e.Name)).ToList();
        }

        /// <summary>
        /// Setter only, and hidden from designer serialization. Each true assignment adds another
        /// Delete button and another click subscription, so it should be set true once.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowDeleteButton
        {
            set
            {
                if (value)
                {
                    var deleteButton = new EditorButton(ButtonPredefines.Delete);
                    ButtonClick += RepositoryItemHPIGridLookUpEdit_ButtonClick;
                    Buttons.Add(deleteButton);
                }
                else
                {
                    // Walks backward so that RemoveAt does not shift unvisited buttons, and
                    // removes every Delete-kind button. The click handler stays attached but has
                    // no Delete button left to react to.
                    for (int i = Buttons.Count - 1; i >= 0; i--)
                    {
                        if (Buttons[i].Kind == ButtonPredefines.Delete)
                            Buttons.RemoveAt(i);
                    }
                }
            }
        }

        private void RepositoryItemHPIGridLookUpEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Clears the value only when this item belongs to a live editor. An item without an
            // owner ignores the click.
            if (e.Button.Kind == ButtonPredefines.Delete
                && OwnerEdit != null)
                OwnerEdit.EditValue = null;
        }

        #region ICustomFieldDataSource Members
        public void BindDataSource()
        {
            // Casts each row to IDName and binds the list under the same caption the lookup
            // control uses.
            this.BindDDL(GetHPIs().Select(x => (IDName)x).ToList(), HPILookUpEdit.CAPTION);
        }
        #endregion

        internal static void Register()
        {
            WinApp.Editors.Controls.EditorHelper.RegisterLookUpEditor(
                EditorName,
                typeof(HPILookUpEdit), typeof(RepositoryItemHPIGridLookUpEdit));
        }
    }
}
