/*
 * Provides an in-place button editor for choosing a lab name, for use inside grid cells. Its value
 * is the nullable entity ID, and the displayed text is looked up by that ID in the lab name list
 * held by its RepositoryItemLabNameButtonEditInPlace. Codes typed by the user are resolved through
 * LabNameMgr.
 */
using BindingOriented.Adapters;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using System;
using System.Linq;
using MelriRel.BussinessManager.Guides;
using MelriRel.BussinessManager.ListData;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using WinApp.DataAccess;
using WinApp.DataAccess.Interfaces;
using WinApp.Editors.Controls;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.GeneralModules.Interfaces;
using WinApp.Objects;
using WinApp.UICommon;

namespace MelriRel.DataControls
{
    public class LabNameButtonEditInPlace : BaseButtonEdit
    {
        protected override object DataSource => LabNameList.GetList();

        public override string Text
        {
            // Looks up the lab name whose ID equals NullableEntityID in the repository item's
            // cached list. If nothing matches, including when the ID is null, the result is null.
            get =>
              ((IDName)(((RepositoryItemLabNameButtonEditInPlace)Properties)).LabNames.FirstOrDefault(x => x.ID == this.NullableEntityID))?.Name;
            set => base.Text = value;
        }

        public override object EditValue
        {
            // Reads return the resolved entity ID, not whatever was last assigned, so grid cells
            // always see an ID.
            get => this.NullableEntityID;
            set => base.EditValue = value;
        }

        protected override INameCodeEntity DoGetEntity(string code) => LabNameMgr.GetSingleByCode(code);
        /// <summary>
        /// Uses the quick-add form registered for LabNameButtonEdit. If none is registered,
        /// FirstOrDefault yields a default pair, so this is null.
        /// </summary>
        protected override Func<System.Windows.Forms.Form> QuickFormFactory => L.Get<IQuickAddHelper>().GetQuickAddForms().FirstOrDefault(p => p.Key == typeof(LabNameButtonEdit)).Value;

        protected override string FormCaption => "Lab Names";
    }
}
