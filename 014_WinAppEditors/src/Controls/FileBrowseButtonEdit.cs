/*
 * Button editor for picking a file path: the first button opens a file dialog and stores the
 * chosen path as EditValue, and the second clears it. Both buttons set HasChanges, which this
 * control itself only ever sets to true. The repository item blocks typing, supplies the two
 * buttons in that order, and shows the value through GetDisplayText, by default as a short file
 * name. Double-clicking starts the stored file when it exists and OpenFileOnDblClick is on.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.TextEditController;
using DevExpress.XtraEditors.ViewInfo;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WinApp.DataHelpers;

namespace WinApp.Editors.Controls
{
    public class FileBrowseButtonEdit : DevExpress.XtraEditors.ButtonEdit, IHasChangesComponent, IHasChangesGetterComponent
    {
        /// <summary>
        /// Starts as an open dialog and is replaced by a save dialog when IsSave is set to true;
        /// the same instance keeps its FileName between browses.
        /// </summary>
        FileDialog _ofdFile;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasChanges { get; set; }

        /// <summary>
        ///  should design this component as save style.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsSave { set { if (value) { _ofdFile = new SaveFileDialog { Filter = "xml files(*.xml)|*.xml|All files(*.*)|*.*", FileName = "CCD", DefaultExt = "xml", AddExtension = true, RestoreDirectory = true }; } } }

        /// <summary>
        /// Reads and writes the dialog's FileName, so setting it sets the starting name for the
        /// next browse.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string FileName { get { return _ofdFile.FileName; } set { _ofdFile.FileName = value; } }
        /// <summary>
        ///  A value indicating whether the control is currently in design mode.
        /// </summary>
        public bool DesignMode { get { return DesignHelper.IsDesignMode(); } }

        static FileBrowseButtonEdit()
        {
            RepositoryItemFileBrowseButtonEdit.Register();
        }

        public FileBrowseButtonEdit()
            : base()
        {
            _ofdFile = new OpenFileDialog();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemFileBrowseButtonEdit Properties
        {
            get { return base.Properties as RepositoryItemFileBrowseButtonEdit; }
        }

        public override string EditorTypeName
        {
            get { return RepositoryItemFileBrowseButtonEdit.EditorName; }
        }
        protected override void OnClickButton(EditorButtonObjectInfoArgs buttonInfo)
        {
            // Indexes 0 and 1 are the browse and clear buttons, in the order CreateDefaultButton
            // adds them.
            if (buttonInfo.Button.Index == 0)
            {
                // When the editor is read-only, the method returns before base.OnClickButton, so
                // the base handling is skipped as well.
                if (this.Properties.ReadOnly)
                    return;
                // Properties.FileFilter replaces the dialog filter on each browse, including the
                // xml filter set by IsSave.
                _ofdFile.Filter = Properties.FileFilter;
                if (DialogResult.OK == _ofdFile.ShowDialog())
                {
                    this.EditValue = _ofdFile.FileName;
                    HasChanges = true;
                }
            }
            else if (buttonInfo.Button.Index == 1)
            {
                if (this.Properties.ReadOnly)
                    return;
                this.EditValue = null;
                FileName = null;//must clean this value that is in circle using BrowseClick.
                HasChanges = true;
            }
            base.OnClickButton(buttonInfo);
        }
        protected override void OnDoubleClick(EventArgs e)
        {
            // Only paths that exist on disk are started; any other value is left alone.
            if (this.Properties.OpenFileOnDblClick && this.EditValue != null)
            {
                var file = this.EditValue.ToString();
                if (System.IO.File.Exists(file))
                {
                    UICommon.CallHelper.StartProcess(this, file);
                }
            }
            base.OnDoubleClick(e);
        }
    }
    [UserRepositoryItem("Register")]
    public class RepositoryItemFileBrowseButtonEdit : RepositoryItemButtonEdit
    {
        internal const string EditorName = "FileBrowseButtonEdit";

        static RepositoryItemFileBrowseButtonEdit()
        {
            Register();
        }

        public static void Register()
        {
            EditorHelper.RegisterEditor(EditorName, typeof(FileBrowseButtonEdit), typeof(RepositoryItemFileBrowseButtonEdit));
        }
        public bool OpenFileOnDblClick { get; set; } = true;
        [DefaultValue(true)]
        public bool ShowFileNameOnly { get; set; } = true;
        public RepositoryItemFileBrowseButtonEdit()
            : base()
        {
            // Users can't type a path; the value changes only through the buttons or through code.
            this.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.CustomDisplayText += Me_CustomDisplayText;
        }
        void Me_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            // Null or blank values keep the default display text.
            if (e.Value == null || e.Value.ToString().IsBlank())
                return;
            e.DisplayText = GetDisplayText(this.ShowFileNameOnly, e.Value);
        }
        public static string GetDisplayText(bool showFileNameOnly, object value)
        {
            if (showFileNameOnly)
                return TimestampFileName.GetShortFileName(value?.ToString(), true);
            // Without the short-name option, the value's string form is shown unchanged.
            if (value == null)
                return null;
            else
                return value.ToString();
        }

        /// <summary>
        /// The file filters to display in the dialog box,for exmaple, "C# files|*.cs|All files|*.*"
        /// </summary>
        [Description("The file filters to display in the dialog box,for exmaple, \"C# files|*.cs|All files|*.*\"")]
        public string FileFilter { get; set; }

        public override string EditorTypeName
        {
            get
            {
                return EditorName;
            }
        }

        public override void CreateDefaultButton()
        {
            // Browse is added first and clear second, and OnClickButton relies on that order.
            Buttons.Add(BrowserEditorButton.CreateInstance());
            Buttons.Add(ClearEditorButton.CreateInstance());
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            // This cast requires the source item to be a RepositoryItemFileBrowseButtonEdit; any
            // other item throws InvalidCastException after base.Assign has already run.
            var source = (RepositoryItemFileBrowseButtonEdit)item;
            this.OpenFileOnDblClick = source.OpenFileOnDblClick;
            this.FileFilter = source.FileFilter;
            this.ShowFileNameOnly = source.ShowFileNameOnly;
        }


    }

}
