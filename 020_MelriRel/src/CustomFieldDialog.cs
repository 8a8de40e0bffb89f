// Settings > Custom Fields: 015's field designer for the patients' custom tab (a grid tab, one row per record). OK saves the tab
// and its fields; Preview shows them on their runtime tab.
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MelriRel.DataAccess.Enums;
using WinApp.Editors;
using WinApp.Editors.Forms;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Modules.CustomFieldManagement;
using WinApp.UICommon;

namespace MelriRel
{
    public class CustomFieldDialog : OKCancelDialog
    {
        private readonly GridCustomFieldDesigner _designer = new GridCustomFieldDesigner { Dock = DockStyle.Fill };
        private readonly CustomTab _tab;

        public CustomFieldDialog()
        {
            Text = "Custom Fields - Patient";
            ClientSize = new Size(800, 450);
            OKCancelPanel.ApplyButtonVisible = false;
            var preview = new SimpleButton { Text = "Preview", Location = new Point(8, 5), Size = new Size(75, 23) };
            preview.Click += (s, e) => _designer.ShowPreview();
            OKCancelPanel.Controls.Add(preview);
            Controls.Add(_designer);
            _designer.BringToFront();
            // Read apart from the saving context: the save maps the fields onto that context's rows.
            _tab = CustomTabDAO.GetGridList(new GMDataContextWrapper(), (int)CustomFieldEntityType.Patient).FirstOrDefault()
                ?? new CustomTab { Name = "Patient Fields", Code = "PATIENT", EntityTypeID = (int)CustomFieldEntityType.Patient, DisplayWayID = (int)CustomTabDisplayWay.Grid };
        }

        public GridCustomFieldDesigner Designer => _designer;

        protected override void DoLoadData()
        {
            _designer.LoadEntity(_tab);
        }

        protected override OperationResult DoSave(object data = null)
        {
            _designer.MainGridView.PostEditor();
            // A field refused by the grid's validation (e.g. one without a name) keeps the dialog open, unless No to the grid's question drops it.
            if (!_designer.MainGridView.UpdateCurrentRow()) return OperationResult.Failed;
            // One submit saves the tab with its fields (SaveOrUpdate's TransactionScope fails under Mono: "Transaction failed").
            CustomTabDAO.SaveOrUpdateCore(new GMDataContextWrapper(), _tab, _tab.CustomTabFields.ToList());
            return OperationResult.Success;
        }
    }
}
