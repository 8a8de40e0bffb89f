/*
 * Binds a fixed two-item lookup instead of reading from data. A true Flag is shown as "Retail" and
 * a false Flag as "Mail Order".
 */
using System.Collections.Generic;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using MelriRel.BussinessManager.ListData;
using WinApp.Editors.Controls;
using WinApp.Objects;

namespace MelriRel.DataControls
{
    public class PharmacyTypeLookUpEdit : BaseLookUpEdit
    {
        protected override void BindDataSourceCore()
        {
            var items = new List<FlagName>();
            items.Add(new FlagName() {Flag = true, Name = "Retail"});
            items.Add(new FlagName() {Flag = false, Name = "Mail Order"});

            // The columns are cleared first so that a repeated bind does not add a second "Type"
            // column. The edit value is Flag and the displayed text is Name.
            Properties.Columns.Clear();
            ((RepositoryItemLookUpEditBase)this.Properties).DataSource = items;
            ((RepositoryItemLookUpEditBase)this.Properties).DisplayMember = "Name";
            ((RepositoryItemLookUpEditBase)this.Properties).ValueMember = "Flag";
            Properties.Columns.Add(new LookUpColumnInfo("Name", "Type", 100));
        }

    }


}
