/*
 * Button editor that holds a media file path as EditValue and tracks a media record through
 * MultimediaData: the ID loaded with the record and an ID picked since. SetDataWhenLoading fills
 * it from an ID. The browse and clear buttons call SetDataOnChanging, which marks HasChanges. Save
 * then returns the picked library ID or persists the file, and in both cases deletes the old
 * non-common media. The repository item registers the editor, shows a short file name, and inside
 * a grid copies a change into the focused CustomFieldDataRow.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using WinApp.DataAccess;
using WinApp.DataHelpers;
using WinApp.Editors;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Modules.CustomFieldManagement;
using WinApp.GeneralModules.Modules.MultimediaManagement;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Controls
{
    [ToolboxBitmap(typeof(MultimediaBrowseButtonEdit), "MultimediaBrowseButtonEdit.bmp")]
    public class MultimediaBrowseButtonEdit : ButtonEdit, IHasChangesSetterComponent
    {
        /// <summary>
        /// Registration runs here too, so creating the editor first still registers it.
        /// </summary>
        static MultimediaBrowseButtonEdit()
        {
            RepositoryItemMultimediaBrowseButtonEdit.Register();
        }

        public MultimediaBrowseButtonEdit()
        {
        }

        public event ButtonPressedEventHandler OKClicked;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasChanges { get; set; }

        public bool DesignMode => DesignHelper.IsDesignMode();

        /// <summary>
        /// Called when a record is loaded; a null ID clears the value, and a non-null one looks up
        /// the file path, with a blank path shown as empty.
        /// </summary>
        public void SetDataWhenLoading(int? originalMultimediaID)
        {
            HasChanges = false;

            if (originalMultimediaID == null)
            {
                // Null and 0 both mean no media here; Save deletes only IDs above 0.
                MultimediaData.OriginalMultimediaID = 0;
                MultimediaData.UpdatedMultimediaID = 0;
                EditValue = null;
            }
            else
            {
                MultimediaData.OriginalMultimediaID = originalMultimediaID;
                MultimediaData.UpdatedMultimediaID = 0;

                var fileName = MultimediaFileName.GetMultimediaFilePath(new GMDataContextWrapper(), originalMultimediaID);
                EditValue = StringHelper.IsBlank(fileName) ? null : fileName;
            }
        }

        /// <summary>
        /// HasChanges is set before EditValue so that the repository item's EditValueChanged
        /// handler sees the change and copies it into the grid row.
        /// </summary>
        public void SetDataOnChanging(int? updatedMultimediaID, string filePath)
        {
            HasChanges = true;
            MultimediaData.UpdatedMultimediaID = updatedMultimediaID;
            EditValue = filePath;
        }

        private void SetDataOnSaved(int originalID, string filePath)
        {
            HasChanges = false;
            MultimediaData.OriginalMultimediaID = originalID;
            MultimediaData.UpdatedMultimediaID = 0;
            EditValue = filePath;
        }

        /// <summary>
        /// Returns the ID the record should store: null when the editor is empty, the original ID
        /// when nothing changed, the picked library ID when there is one, or else the ID of a newly
        /// persisted file. Example: original 5 and library pick 9 deletes media 5 and returns 9.
        /// </summary>
        public int? Save(IGMDataContextWrapper dc, int multimediaTypeID)
        {
            if (EditValue == null) return null;

            var oldID = MultimediaData.OriginalMultimediaID;

            // The old media is deleted only once a change is known and the new value is in place.
            if (!HasChanges) return oldID;

            // A positive updated ID means an existing library item was picked, so no file is
            // persisted.
            if (MultimediaData.UpdatedMultimediaID > 0)
            {
                //删除原来的非公用多媒体
                if (oldID != null && oldID > 0)
                    MultimediaDAO.DeleteNonCommonMultimedia(oldID.Value);
                return MultimediaData.UpdatedMultimediaID;
            }

            // On a null result the old media and the pending change are kept.
            var result = MultimediaPersister.Instance.Save(dc, EditValue.ToString(), multimediaTypeID, null, null, null, "", true);
            if (result != null)
            {
                // The saved ID becomes the original and HasChanges is cleared, so a second Save
                // without changes returns that ID and deletes nothing.
                SetDataOnSaved(result.MultimediaID, result.NewPath);

                //删除原来的非公用多媒体
                if (oldID != null && oldID > 0)
                    MultimediaDAO.DeleteNonCommonMultimedia(oldID.Value);
            }

            return result?.MultimediaID;
        }

        /// <summary>
        /// Returns true only when the value is a path to an existing file on this machine, which
        /// CallHelper.StartProcess then opens.
        /// </summary>
        public bool OpenFile()
        {
            if (EditValue != null)
            {
                var fileName = EditValue.ToString();
                if (System.IO.File.Exists(fileName))
                {
                    CallHelper.StartProcess(this, fileName);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Acts only for database storage: the content is written to the path held in EditValue and
        /// then opened through Process.Start; other storage types do nothing.
        /// </summary>
        public void OpenFile(GMDataContextWrapper dc, int? multimediaID)
        {
            var value = EditValue?.ToString() ?? "";
            if (StringHelper.IsBlank(value)) return;

            var storageSetting = MultimediaCredential.CreateInstance(dc);
            if (storageSetting.StorageType == MultimediaStorageType.Database)
            {
                var fileName = EditValue.ToString();
                if (MultimediaTransfer.CreateFileFromDatabase(dc, multimediaID, fileName, true))
                    Process.Start(fileName);
            }
        }

        /// <summary>
        /// Runs the browse handler as if button 0 had been clicked.
        /// </summary>
        public void ShowDialog()
        {
            OnClickButton(new EditorButtonObjectInfoArgs(Properties.Buttons[0], Properties.Appearance));
        }

        /// <summary>
        /// Created once with both IDs 0 and never replaced; the setters above change its
        /// properties.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MultimediaData MultimediaData { get; } = new MultimediaData(0, 0);

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemMultimediaBrowseButtonEdit Properties => base.Properties as RepositoryItemMultimediaBrowseButtonEdit;

        public override string EditorTypeName => "MultimediaBrowseButtonEdit";

        /// <summary>
        /// Button 0 browses, through the library dialog when the library is supported (its callback
        /// supplies the picked media ID) or a plain file dialog otherwise (no ID). Button 1 clears
        /// the value but still marks a change. The base handler runs for every button afterwards.
        /// </summary>
        protected override void OnClickButton(EditorButtonObjectInfoArgs buttonInfo)
        {
            if (buttonInfo.Button.Index == 0)
            {
                if (Entry.Instance.SupportMultimediaLibrary)
                {
                    using (var dialog = new MultimediaBrowserDialog(true, me =>
                    {
                        SetDataOnChanging(me.MultimediaID, me.FileNameWithPath);
                        OKClicked?.Invoke(me, new ButtonPressedEventArgs(buttonInfo.Button));
                    }))
                        dialog.ShowDialog(this);
                }
                else
                {
                    using (var dialog = new MultimediaBrowserWithoutLibraryDialog())
                        if (dialog.ShowDialog(this) == DialogResult.OK)
                        {
                            SetDataOnChanging(null, dialog.FileNameWithPath);
                            OKClicked?.Invoke(dialog, new ButtonPressedEventArgs(buttonInfo.Button));
                        }
                }
            }
            else if (buttonInfo.Button.Index == 1)
            {
                SetDataOnChanging(null, null);
            }
            base.OnClickButton(buttonInfo);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            OpenFile();
            base.OnDoubleClick(e);
        }
    }

    /// <summary>
    /// Registered under the editor name; new instances hide the text box, show a short file name
    /// and get browse and clear buttons.
    /// </summary>
    [UserRepositoryItem("Register")]
    public class RepositoryItemMultimediaBrowseButtonEdit : RepositoryItemButtonEdit
    {
        internal const string EditorName = "MultimediaBrowseButtonEdit";

        static RepositoryItemMultimediaBrowseButtonEdit()
        {
            Register();
        }

        public static void Register()
        {
            EditorHelper.RegisterEditor(EditorName, typeof(MultimediaBrowseButtonEdit), typeof(RepositoryItemMultimediaBrowseButtonEdit));
        }

        public RepositoryItemMultimediaBrowseButtonEdit()
        {
            TextEditStyle = TextEditStyles.HideTextEditor;
            CustomDisplayText += Me_CustomDisplayText;
            EditValueChanged += Me_EditValueChanged;
        }

        private void Me_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // Null or blank values keep the default display text.
            if (e.Value == null || StringHelper.IsBlank(e.Value.ToString())) return;

            e.DisplayText = TimestampFileName.GetShortFileName(e.Value.ToString(), true);
        }

        private void Me_EditValueChanged(object sender, EventArgs e)
        {
            // Only changes flagged by HasChanges are copied into a grid row.
            var me = sender as MultimediaBrowseButtonEdit;
            if (!me.HasChanges) return;

            // During in-place grid editing the grid is the editor's parent; outside a grid, or
            // without a focused CustomFieldDataRow, nothing is copied.
            var baseGrid = me.Parent as BaseGrid;
            var row = (baseGrid?.MainView as BaseGridView)?.GetFocusedRow() as System.Data.DataRowView;
            var dr = row?.Row as CustomFieldDataRow;

            if (dr != null)
            {
                dr.MultimediaChanged = true;
                dr.OrignialMultidediaID = me.MultimediaData.OriginalMultimediaID.ToString();
                dr.UpdatedMultimediaID = me.MultimediaData.UpdatedMultimediaID;
            }
        }

        public override string EditorTypeName => EditorName;

        /// <summary>
        /// Button order matters: OnClickButton treats index 0 as browse and index 1 as clear.
        /// </summary>
        public override void CreateDefaultButton()
        {
            Buttons.Add(BrowserEditorButton.CreateInstance());
            Buttons.Add(ClearEditorButton.CreateInstance());
        }
    }
}
