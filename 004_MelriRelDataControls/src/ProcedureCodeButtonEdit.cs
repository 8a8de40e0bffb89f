/*
 * Button editor for picking an active procedure code. The find dialog is backed by an XPO source
 * over ActiveProcedureCodeList that is created once per control. Typed codes are resolved through
 * ProcedureCodeMgr.GetSingleByCode, and the quick-add form is found by this editor's type. When
 * the dialog's grid gets its data, the column bound to CPTCode has its caption relabelled.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.BussinessManager.ListData;
using MelriRel.DataAccess;
using WinApp.DataAccess.Interfaces;
using WinApp.Editors.Controls;
using WinApp.Editors.Forms;
using WinApp.GeneralModules.Interfaces;
using WinApp.Objects;
using WinApp.UICommon;

namespace MelriRel.DataControls
{
    [ToolboxBitmap(typeof(ProcedureCodeButtonEdit), "ProcedureCodeButtonEdit.bmp")]
    public class ProcedureCodeButtonEdit : BaseButtonEdit
    {

        /// <summary>
        /// Scans every column of the dialog's grid view. Only a column whose field name is exactly
        /// CPTCode is renamed, and nothing changes when there is no such column.
        /// </summary>
        protected override void GridDataSourceChanged(FindDialog findDialog)
        {
            foreach (GridColumn col in findDialog.FilterControl.GridView.Columns)
            {
                if (col.FieldName == "CPTCode") { col.Caption = "CPT® Code"; }
            }
        }

        /// <summary>
        /// Built by the field initializer, so every DataSource read returns this same source
        /// object.
        /// </summary>
        private readonly XPOSource _xpAsyncServerModeSource =
            new XPOSource(typeof(ActiveProcedureCodeList));

        protected override object DataSource
        {
            get { return _xpAsyncServerModeSource; }
        }


        protected override INameCodeEntity DoGetEntity(string code)
        {
            return ProcedureCodeMgr.GetSingleByCode(code);
        }

        protected override System.Func<Form> QuickFormFactory
        {
            get
            {
                return L.Get<IQuickAddHelper>().GetQuickAddForms().FirstOrDefault(p => p.Key == typeof(ProcedureCodeButtonEdit)).Value;
            }
        }

        protected override string FormCaption
        {
            get { return "Procedure Codes"; }
        }

    }

    [DevExpress.XtraEditors.Registrator.UserRepositoryItem("Register")]
    public class RepositoryItemProcedureCodeButtonEdit : RepositoryItemBaseButtonEdit {
        static RepositoryItemProcedureCodeButtonEdit() {
            // Runs once before the first instance is created, registering the name with both the
            // editor and the repository item type.
            EditorHelper.RegisterEditor(EditorName, typeof(ProcedureCodeButtonEdit), typeof(RepositoryItemProcedureCodeButtonEdit));
        }
        internal const string EditorName = "ProcedureCodeButtonEdit";
        public RepositoryItemProcedureCodeButtonEdit() : base() { }

        public override string EditorTypeName {
            get { return EditorName; }
        }
    }

}
