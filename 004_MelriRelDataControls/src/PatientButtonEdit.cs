/*
 * Provides a button editor for choosing a patient, plus grid repository items for it and for a
 * lab-name editor. Its find dialog reads patients through an XPO instant-feedback source bound to
 * the PatientList type. DoGetEntity resolves a typed code through PatientMgr.GetSingleByCode, and
 * the quick-add form is picked by this editor's type. When the dialog's grid gets its data,
 * demographic ID columns are hidden. SetEditValue loads a patient by ID, pushes its ID, name and
 * code into the editor, and shows the name as the edit value.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.BussinessManager.ListData;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using WinApp.DataAccess.Interfaces;
using WinApp.Editors.Controls;
using WinApp.Editors.Forms;
using WinApp.GeneralModules.Interfaces;
using WinApp.Objects;
using WinApp.UICommon;

namespace MelriRel.DataControls
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(PatientButtonEdit), "PatientButtonEdit.bmp")]
    public class PatientButtonEdit : BaseButtonEdit, IScheduleCustomEntityControl
    {
        /// <summary>
        /// A single source for the control's lifetime; the constructor sets its object type before
        /// DataSource hands it out.
        /// </summary>
        private readonly XPInstantFeedbackSource _xpAsyncServerModeSource =
            new XPInstantFeedbackSource();

        public PatientButtonEdit()
            : base() {
            this._xpAsyncServerModeSource.ObjectType = typeof(PatientList);
        }

        protected override object DataSource
        {
            get { return _xpAsyncServerModeSource; }
        }

        /// <summary>
        /// Hidden from designer serialization, so form designer code never stores a value for it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsInactive {
            get;
            set;
        }

        protected override INameCodeEntity DoGetEntity(string code)
        {
            return PatientMgr.GetSingleByCode(code);
        }

        /// <summary>
        /// Takes the factory whose key is this editor's type from the quick-add helper's registered
        /// forms.
        /// </summary>
        protected override System.Func<Form> QuickFormFactory
        {
            get
            {
                return L.Get<IQuickAddHelper>().GetQuickAddForms().FirstOrDefault(p => p.Key == typeof (PatientButtonEdit)).Value;
            }
        }

        protected override string FormCaption
        {
            get { return "Patients"; }
        }

        /// <summary>
        /// Builds a new list on each read; these field names are hidden from the find dialog's
        /// filter grid.
        /// </summary>
        protected List<string> ColumnsToHide {
            get {
                return new List<string>() {
                        "MaritalStatusID",
                        "StateID",
                        "HispanicID",
                        "RaceIDs",
                        "Sex",
                    };
            }
        }


        /// <summary>
        /// Does nothing when entityID is null or no patient has that ID, so the current value stays
        /// as it was.
        /// </summary>
        public void SetEditValue(int? entityID)
        {
            if (entityID != null)
            {
                // Reads through its own new DataContextWrapper rather than one supplied by the
                // caller.
                Patient entity = PatientMgr.GetSingle(new DataContextWrapper(), entityID.Value);
                if (entity != null)
                {
                    IDNameCodeEntity item = new IDNameCodeEntity(entity.ID, entity.Name, entity.Code);
                    this.SetValues(item);
                    // SetValues stores the ID, name and code item first; EditValue is then set to
                    // the name, so the editor shows the patient's name.
                    this.EditValue = item.Name;
                }
            }
        }

        /// <summary>
        /// Called with the find dialog when its grid data source changes; passes ColumnsToHide to
        /// the filter control.
        /// </summary>
        protected override void GridDataSourceChanged(FindDialog findDialog)
        {
            findDialog.FilterControl.HideColumns(ColumnsToHide);
        }

        /// <summary>
        /// Explicit interface implementation that forwards to the inherited NullableEntityID, so it
        /// is reachable only through IScheduleCustomEntityControl.
        /// </summary>
        int? IScheduleCustomEntityControl.NullableEntityID
        {
            get { return this.NullableEntityID; }
        }
    }

    /// <summary>
    /// The static constructor runs once, before the first instance, and pairs the editor name with
    /// PatientButtonEdit and this repository item type.
    /// </summary>
    [DevExpress.XtraEditors.Registrator.UserRepositoryItem("Register")]
    public class RepositoryItemPatientButtonEdit : RepositoryItemBaseButtonEdit {
        static RepositoryItemPatientButtonEdit() {
            EditorHelper.RegisterEditor(EditorName, typeof(PatientButtonEdit), typeof(RepositoryItemPatientButtonEdit));
        }
        internal const string EditorName = "PatientButtonEdit";
        public RepositoryItemPatientButtonEdit() : base() { }

        public override string EditorTypeName {
            get { return EditorName; }
        }
    }

    /// <summary>
    /// Registers under its own editor name but pairs that name with LabNameButtonEdit, so cells
    /// using this item are edited with that control.
    /// </summary>
    [DevExpress.XtraEditors.Registrator.UserRepositoryItem("Register")]
    public class RepositoryItemPatientLabNameButtonEdit : RepositoryItemBaseButtonEdit {
        static RepositoryItemPatientLabNameButtonEdit() {
            EditorHelper.RegisterEditor(EditorName, typeof(LabNameButtonEdit), typeof(RepositoryItemPatientLabNameButtonEdit));
        }
        internal const string EditorName = "PatientLabNameButtonEdit";
        public RepositoryItemPatientLabNameButtonEdit() : base() { }

        public override string EditorTypeName {
            get { return EditorName; }
        }
    }

}
