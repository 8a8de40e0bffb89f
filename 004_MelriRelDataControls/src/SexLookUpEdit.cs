/*
 * Provides a sex lookup bound to ConstantList.SexWithUnknown, with a write-only Sex property that
 * sets the selected value, and a repository item that registers the editor under the name
 * SexLookUpEdit.
 */
namespace MelriRel.DataControls
{
    using DataAccess;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using System.ComponentModel;
    using WinApp.DataHelpers;
    using WinApp.Editors.Controls;

    public class SexLookUpEdit : BaseLookUpEdit
    {
        /// <summary>
        /// Hidden from designer serialization so the form designer does not write this setter-only
        /// value into generated code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public byte? Sex
        {
            set
            {
                if (value.HasValue)
                {
                    // The byte passes through NumericHelper.GetInt before becoming EditValue; a
                    // null Sex clears the selection.
                    EditValue = NumericHelper.GetInt(value.Value);
                }
                else
                {
                    EditValue = null;
                }
            }
        }

        protected override string Caption
        {
            get { return "Sex"; }
        }

        protected override void BindDataSourceCore()
        {
            var list = ConstantList.SexWithUnknown;
            // Columns are cleared first so that binding again does not add a second Name column.
            Properties.Columns.Clear();
            Properties.DataSource = list;
            Properties.DisplayMember = "Name";
            Properties.ValueMember = "ID";
            Properties.Columns.Add(new LookUpColumnInfo("Name", "Sex", 100));
        }
    }

    [DevExpress.XtraEditors.Registrator.UserRepositoryItem("Register")]
    public class RepositoryItemSexLookUpEdit : RepositoryItemLookUpEdit
    {
        static RepositoryItemSexLookUpEdit()
        {
            // Static field initializers run before this body, so EditorName is already set here
            // although it is declared below.
            EditorHelper.RegisterEditor(EditorName, typeof(SexLookUpEdit), typeof(RepositoryItemSexLookUpEdit));
        }

        internal static string EditorName = "SexLookUpEdit";

        public override string EditorTypeName
        {
            get { return EditorName; }
        }
    }
}
