/*
 * Shows VFC status entries as a code/name lookup: the constructor sizes the popup, DataSource
 * reads items through a new data context on each call and sorts them by code, and ShowCodeColumn
 * turns on the code column beside the name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using WinApp.Editors.Controls;
using WinApp.Objects;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess;
using WinApp.UICommon;

namespace MelriRel.DataControls
{
    public class VFCStatusLookUpEdit : BaseCodeNameLookUpEdit
    {
        private const string StatusCaption = "VFC Status";

        private System.ComponentModel.IContainer components;

        public VFCStatusLookUpEdit()
        {
            // Sizes the drop-down to 11 rows and lets the popup resize to fit its columns, never
            // smaller than 480 by 180.
            Properties.DropDownRows = 11;
            Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            Properties.PopupFormMinSize = new System.Drawing.Size(480, 180);
        }

        protected override List<NameCode> DataSource
        {
            get
            {
                // Each read creates a fresh data context; items sort by code to line up with the
                // shown code column.
                return VFCStatus.GetItems(L.Get<IDataContextWrapperFactory>().Create(false)).Select(e => new WinApp.Objects.NameCode(e.Code, e.Name)).OrderBy(e => e.Code).ToList();
            }
        }

        protected override string Caption
        {
            get { return StatusCaption; }
        }

        protected override bool ShowCodeColumn
        {
            get
            {
                return true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container only on explicit disposal and when it exists, then lets the
            // base editor release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
