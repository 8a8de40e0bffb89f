/*
 * Builds a ribbon page with Save and Save & Close buttons, followed by image, clipboard, tool,
 * tool-settings, color and view groups. Callers enable or disable buttons by action through
 * SetButtonEnabled, which resolves each action with FindButton to this page's Save button or a
 * clipboard-group button. Those lookups rely on InitializeComponent having created the fields and
 * ClipboardGroup, so the constructor runs it first.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using PaintDotNet.Resources;
using System;
using System.ComponentModel;

namespace PaintDotNet.Menus
{
    public class FilePage
        : PdnRibbonPage
    {
        private PdnBarButtonItem menuFileSave;
        private PdnBarButtonItem menuFileSaveAndClose;

        public ToolPageGroup ToolGroup { get; private set; }
        public ToolConfigPageGroup ToolConfigGroup { get; private set; }
        public ClipboardPageGroup ClipboardGroup { get; private set; }
        public ImagePageGroup ImageGroup { get; private set; }
        public ColorPageGroup ColorGroup { get; private set; }
        public ViewPageGroup ViewGroup { get; private set; }

        public FilePage()
        {
            InitializeComponent();
        }

        public void UpdateSelectionClipboardButtons(
            DocumentWorkspace activeDocumentWorkspace)
        {
            // A missing workspace and an empty selection are treated alike. FindButton returns
            // null for Deselect and CropToSelection, so only Cut and Copy actually change.
            if (activeDocumentWorkspace == null ||
                activeDocumentWorkspace.Selection.IsEmpty)
            {
                SetButtonEnabled(CommonAction.Cut, false);
                SetButtonEnabled(CommonAction.Copy, false);
                SetButtonEnabled(CommonAction.Deselect, false);
                SetButtonEnabled(CommonAction.CropToSelection, false);
            }
            else
            {
                SetButtonEnabled(CommonAction.Cut, true);
                SetButtonEnabled(CommonAction.Copy, true);
                SetButtonEnabled(CommonAction.Deselect, true);
                SetButtonEnabled(CommonAction.CropToSelection, true);
            }
        }

        public void UpdateHistoryButtons(
            DocumentWorkspace activeDocumentWorkspace)
        {
            if (activeDocumentWorkspace == null)
            {
                SetButtonEnabled(CommonAction.Undo, false);
                SetButtonEnabled(CommonAction.Redo, false);
            }
            else
            {
                // Undo needs more than one history entry, so a count of 1 leaves it disabled. Redo
                // needs just one entry.
                if (activeDocumentWorkspace.History.UndoStack.Count > 1)
                {
                    SetButtonEnabled(CommonAction.Undo, true);
                }
                else
                {
                    SetButtonEnabled(CommonAction.Undo, false);
                }

                if (activeDocumentWorkspace.History.RedoStack.Count > 0)
                {
                    SetButtonEnabled(CommonAction.Redo, true);
                }
                else
                {
                    SetButtonEnabled(CommonAction.Redo, false);
                }
            }
        }

        /// <summary>
        /// The groups appear on the page in the order they are added to Groups. The doubled
        /// ampersand in the caption shows one literal "&amp;" instead of marking a mnemonic.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuFileSave = new PdnBarButtonItem();
            this.menuFileSaveAndClose = new PdnBarButtonItem();

            PdnPageGroup fileGroup = new PdnPageGroup();
            fileGroup.ItemLinks.AddRange(new BarItem[] { 
                this.menuFileSaveAndClose,
                this.menuFileSave});
            fileGroup.Name = "FileGroup";
            fileGroup.Text = "File";

            this.Name = "Menu.File";
            this.Text = "File";
            
            //
            // menuFileSave
            //
            this.menuFileSave.Name = "Save";
            this.menuFileSave.ImageOptions.LargeImage = PdnResources.GetImage("Icons.save_32.png");
            this.menuFileSave.RibbonStyle = RibbonItemStyles.Large;
            this.menuFileSave.Caption = "Save";
            this.menuFileSave.ItemClick += MenuFileSave_Click;
            //
            // menuFileSaveAndClose
            //
            this.menuFileSaveAndClose.Name = "SaveAndClose";
            this.menuFileSaveAndClose.ImageOptions.LargeImage = PdnResources.GetImage("Icons.save_close_32.png");
            this.menuFileSaveAndClose.RibbonStyle = RibbonItemStyles.All;
            this.menuFileSaveAndClose.Caption = "Save && Close";
            this.menuFileSaveAndClose.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.menuFileSaveAndClose.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.menuFileSaveAndClose.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.menuFileSaveAndClose.ItemClick += MenuFileSaveClose_Click;

            Groups.Add(fileGroup);

            ImageGroup = new ImagePageGroup();
            Groups.Add(ImageGroup);

            ClipboardGroup = new ClipboardPageGroup();
            Groups.Add(ClipboardGroup);

            ToolGroup = new ToolPageGroup();
            ToolGroup.SetTools(DocumentWorkspace.ToolInfos);
            Groups.Add(ToolGroup);

            ToolConfigGroup = new ToolConfigPageGroup();
            Groups.Add(ToolConfigGroup);

            ColorGroup = new ColorPageGroup();
            Groups.Add(ColorGroup);

            ViewGroup = new ViewPageGroup();
            Groups.Add(ViewGroup);
        }

        public void SetButtonEnabled(
            CommonAction action,
            bool enabled)
        {
            // Actions that FindButton maps to null are ignored silently.
            PdnBarButtonItem toolButton = FindButton(action);

            if (toolButton != null)
            {
                toolButton.Enabled = enabled;
            }
        }

        /// <summary>
        /// CropToSelection, Deselect and Print return null, and SetButtonEnabled skips those. Save
        /// maps to this page's button, and clipboard and history actions are passed to
        /// ClipboardGroup. Any other action throws, and SetButtonEnabled does not catch the
        /// exception.
        /// </summary>
        private PdnBarButtonItem FindButton(CommonAction action)
        {
            if (action == CommonAction.CropToSelection ||
                action == CommonAction.Deselect ||
                action == CommonAction.Print)
            {
                return null;
            }

            PdnBarButtonItem ret;

            switch (action)
            {
                case CommonAction.Save:
                    ret = this.menuFileSave;
                    break;

                case CommonAction.Cut:
                case CommonAction.Copy:
                case CommonAction.Paste:
                case CommonAction.Undo:
                case CommonAction.Redo:
                    ret = ClipboardGroup.FindButton(action);
                    break;

                default:
                    throw new InvalidEnumArgumentException();
            }

            return ret;
        }

        /// <summary>
        /// Only the Save button follows the active document here; the Save &amp; Close button keeps
        /// its current state.
        /// </summary>
        public override void UpdateItemState()
        {
            if (this.AppWorkspace.ActiveDocumentWorkspace != null)
            {
                this.menuFileSave.Enabled = true;
            }
            else
            {
                this.menuFileSave.Enabled = false;
            }
        }

        void MenuFileSave_Click(object sender, EventArgs e)
        {
            var doc = this.AppWorkspace.ActiveDocumentWorkspace;
            if (doc != null)
            {
                doc.DoSaveImage();
            }
        }

        void MenuFileSaveClose_Click(object sender, EventArgs e)
        {
            var doc = this.AppWorkspace.ActiveDocumentWorkspace;
            if (doc != null)
            {
                doc.DoSaveImage();
                // The form is closed after DoSaveImage returns. If the workspace has no form, the
                // null-conditional call skips the close.
                this.AppWorkspace.FindForm()?.Close();
            }
        }
    }
}
