/*
 * Provides a base editor form that runs a fixed load sequence, tracks unsaved changes and sends
 * save, cancel, refresh and close through overridable hooks. The change state is a private flag
 * OR-ed with the HasChanges of every collected child component and of every editable,
 * non-read-only grid view. Save runs DoValidation, then DoSave, then one after-save hook chosen by
 * the result, and finally DoNotifyChanges. SaveBeforeLeaving wraps Save in a Yes/No/Cancel prompt,
 * which both closing and refreshing use. Keyboard handling adds button shortcuts, grid navigation
 * keys and Escape-to-close, and text controls record focus so DoCopy and DoPaste act on the last
 * one focused.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraRichEdit;
using WinApp.DataHelpers;
using WinApp.Editors.Controls;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.Exceptions;
using WinApp.Resources;
using WinApp.UICommon;

namespace WinApp.Editors.Forms
{
    /// <summary>
    /// Supports 4 basic operations for Save, Cancel, Close and Refresh below: 
    /// Save: Tell system that you want to save. 
    ///       After validating all the changes, Save = 'DoSave' + 'DoAfterSave...'
    /// Cancel: To Cancel the changes, and data will not be reloaded and
    ///       still displayed as the changes.
    /// </summary>
    public class BaseWindow : DevExpress.XtraEditors.XtraForm, IBaseForm, IBasicOperation,
        IHasChangesComponent, IHasChangesGetterComponent, IHasChangesSetterComponent
    {
        /// <summary>
        /// Explicit change flag set through the HasChanges setter; when true it makes the getter
        /// return without scanning child components.
        /// </summary>
        private bool _hasChanges;
        /// <summary>
        /// When false, Save returns NoAction without validating, and FormClosing skips the save
        /// prompt.
        /// </summary>
        protected bool _canSave = true;
        /// <summary>
        /// Set by the base DoAfterLoaded, which OnShown calls once the form is visible.
        /// </summary>
        protected bool _isLoaded;

        /// <summary>
        /// Public entry for saving; runs the full Save sequence with no data argument.
        /// </summary>
        public OperationResult ISave()
        {
            return Save();
        }

        /// <summary>
        /// Prompts only when the form-level HasChanges and at least one child getter both report
        /// changes. A form marked changed only through the private flag, with no changed child,
        /// returns without asking. A Yes answer runs CancelChanges, which clears the flags only if
        /// DoCancelChanges returns true.
        /// </summary>
        public virtual void ICancel()
        {
            if (!HasChanges)
                return;

            var anyChanges = GetChangedComponent<IHasChangesGetterComponent>()
                .Any(c => c != null && c.HasChanges);
            if (!anyChanges)
                return;

            if (Messager.ShowConfirm(this,
                    "Do you want to cancel the changes?")
                == DialogResult.Yes)
            {
                CancelChanges();
            }
        }

        public virtual void IClose()
        {
            Close();
        }

        /// <summary>
        /// A Cancel from the save prompt (chosen by the user or caused by a failed save) stops the
        /// refresh. Otherwise the whole LoadMe sequence runs again with layout suspended, and
        /// finally makes sure ResumeLayout runs even if a load hook throws.
        /// </summary>
        public virtual void IRefresh()
        {
            if (SaveBeforeLeaving() == DialogResult.Cancel)
                return;

            SuspendLayout();
            try
            {
                LoadMe();
            }
            finally
            {
                ResumeLayout();
            }
        }

        /// <summary>
        /// When true, FormClosing lets the form close without the save prompt.
        /// </summary>
        protected virtual bool IgnoreCheckingChangedOnClosing
        {
            get => false;
        }

        /// <summary>
        /// Always false in design mode. Otherwise it is true if the private flag is set or if any
        /// collected getter component reports HasChanges. Setting false also clears every setter
        /// component through SetUnchanged.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool HasChanges
        {
            get
            {
                if (DesignMode)
                    return false;

                if (_hasChanges)
                    return _hasChanges;

                // Components are collected again on every read, so controls present at the time of
                // the read are included.
                var changedComponent = GetChangedComponent<IHasChangesGetterComponent>();

                var rs = changedComponent.Where(x => x != null && x.HasChanges).ToList();

                return rs.Count > 0;
            }
            set
            {
                _hasChanges = value;

                // Setting true leaves child components untouched; the getter then reports true
                // until the flag is cleared.
                if (!value) SetUnchanged();
            }
        }

        /// <summary>
        /// cleanup all editing intentions, and set Has Changed status as false.
        /// </summary>
        protected virtual void DoSetAsUnchanged()
        {
            // Clears the child flags and the private flag first, then tells subclasses through
            // DoNotifyChanges that the form is unchanged.
            SetUnchanged();
            DoNotifyChanges(false);
        }

        /// <summary>
        /// Resets only components that implement IHasChangesSetterComponent; components that expose
        /// only a getter keep their own state.
        /// </summary>
        private void SetUnchanged()
        {
            foreach (var co in GetChangedComponent<IHasChangesSetterComponent>())
            {
                co.HasChanges = false;
            }

            _hasChanges = false;
        }

        /// <summary>
        /// Collects the descendants returned for T. It then adds the BaseGridView views of each
        /// BaseGrid that are editable, not read-only and also implement T. Views sit in a grid's
        /// Views collection rather than among its child controls, so they are gathered separately.
        /// Callers filter out null entries themselves.
        /// </summary>
        private IList<T> GetChangedComponent<T>()
            where T : class
        {
            var componentList = new List<T>();

            //get all components within this form
            componentList.AddRange(this.Descendants<T>().ToList());

            //add the editable, non-readonly grid views.
            var gridViews = this
                .Descendants<BaseGrid>()
                .SelectMany(x => x.Views.OfType<BaseGridView>())
                .Where(x => x.Editable && !x.OptionsBehavior.ReadOnly)
                .ToList();

            componentList.AddRange(gridViews.OfType<T>());

            return componentList;
        }

        /// <summary>
        /// The subclass rolls back data in DoCancelChanges; a false result keeps the change flags,
        /// so the form still counts as changed.
        /// </summary>
        protected void CancelChanges()
        {
            var cancelled = DoCancelChanges();
            if (cancelled)
                DoSetAsUnchanged();
        }

        /// <summary>
        /// The base version reports success without rolling anything back, so edited data stays on
        /// screen while the flags are cleared.
        /// </summary>
        protected virtual bool DoCancelChanges()
        {
            return true;
        }

        /// <summary>
        /// Called with false after a reset. Save's finally block calls it with true unless the save
        /// succeeded.
        /// </summary>
        protected virtual void DoNotifyChanges(bool isChanged)
        {
        }

        protected void NotifyInvalidation(string msg)
        {
            Messager.ShowWarning(this, msg);
        }

        /// <summary>
        /// Called when the user answers No in SaveBeforeLeaving, after the change flags have been
        /// reset.
        /// </summary>
        protected virtual void DoCancelValidationErrors()
        {
        }

        /// <summary>
        /// Return false to block saving; a non-blank errorText is shown as a warning and Save
        /// returns Fail.
        /// </summary>
        protected virtual bool DoValidation(out string errorText)
        {
            errorText = string.Empty;
            return true;
        }

        /// <summary>
        /// Override this to save.
        /// </summary>
        protected virtual OperationResult DoSave(object data = null)
        {
            // With NoAction, Save runs DoAfterSaveNoAction, and DoNotifyChanges receives true.
            return OperationResult.NoAction;
        }

        /// <summary>
        /// Success resets all change flags; an override that skips the base call keeps them set.
        /// </summary>
        protected virtual void DoAfterSaveSuccessfully()
        {
            DoSetAsUnchanged();
        }

        protected virtual void DoAfterSaveNoAction()
        {
        }

        protected virtual void DoAfterSaveFailed()
        {
        }

        /// <summary>
        /// Returns Yes at once when nothing has changed. Otherwise the three-button prompt decides:
        /// Yes saves and turns a Fail into Cancel so callers stay where they are; No drops the
        /// flags and validation errors; Cancel is returned unchanged. A Yes whose save returns
        /// NoAction or Success still returns Yes.
        /// </summary>
        protected virtual DialogResult SaveBeforeLeaving()
        {
            if (!HasChanges)
                return DialogResult.Yes;

            var select = Messager.ShowConfirm3Buttons(this, StringResources.SAVE_MESSAGE);
            if (select == DialogResult.Yes)
            {
                if (Save() == OperationResult.Fail)
                {
                    return DialogResult.Cancel;
                }
            }
            else if (select == DialogResult.No)
            {
                DoSetAsUnchanged();
                DoCancelValidationErrors();
            }

            return select;
        }

        /// <summary>
        /// Example: when validation passes and DoSave returns Success, DoAfterSaveSuccessfully
        /// resets the flags, DoCheckPermissions runs and DoNotifyChanges(false) fires. If DoSave
        /// throws a ValidationException, the result dialog is shown, the result becomes Fail and
        /// the finally block still calls DoNotifyChanges(true).
        /// </summary>
        protected OperationResult Save(object data = null)
        {
            var result = OperationResult.NoAction;

            // Returns before the try block, so no validation, after-save hook or change
            // notification runs.
            if (!_canSave) return result;

            try
            {
                // The base DoValidation leaves HasChanges as it is, so change flags are kept
                // until DoAfterSaveSuccessfully resets them.
                if (DoValidation(out var errorText))
                {
                    result = DoSave(data);

                    switch (result)
                    {
                        case OperationResult.Success:
                            DoAfterSaveSuccessfully();
                            break;

                        case OperationResult.Fail:
                            DoAfterSaveFailed();
                            break;

                        case OperationResult.NoAction:
                            DoAfterSaveNoAction();
                            break;
                    }

                    // Permissions are checked again after every validated save, whatever DoSave
                    // returned.
                    DoCheckPermissions();
                }
                else
                {
                    result = OperationResult.Fail;

                    if (!StringHelper.IsBlank(errorText))
                        NotifyInvalidation(errorText);
                }
            }
            catch (ValidationException ex)
            {
                // Each handler reports the error in its own way, sets Fail and runs
                // DoAfterSaveFailed; the specific exception types are caught before the general
                // Exception handler.
                ValidationResultDialog.ShowValidationResult(this, ex);
                result = OperationResult.Fail;
                DoAfterSaveFailed();
            }
            catch (BaseException ex)
            {
                result = OperationResult.Fail;
                Messager.ShowError(this, ex);
                DoAfterSaveFailed();
            }
            catch (Exception ex)
            {
                result = OperationResult.Fail;
                ExceptionHelper.ShowAndLogException(this, ex);
                DoAfterSaveFailed();
            }
            finally
            {
                // Any outcome other than Success, including NoAction, reports the form as still
                // changed.
                var isChanged = result != OperationResult.Success;
                DoNotifyChanges(isChanged);
            }

            return result;
        }

        protected virtual void DoInit_Fields()
        {
        }

        protected virtual void DoInit_Common()
        {
        }

        protected virtual void DoLoadData()
        {
        }

        protected virtual void DoCheckPermissions()
        {
        }

        /// <summary>
        /// Called from OnShown only when the form is visible and not in design mode.
        /// </summary>
        protected virtual void DoAfterLoaded()
        {
            _isLoaded = true;
        }

        /// <summary>
        /// Runs from FormClosed, after the close was allowed; true selects saving rather than
        /// restoring.
        /// </summary>
        protected virtual void DoSaveLayout()
        {
            FormLayoutHelper.SaveOrRestoreGridLayout(this, true);
        }

        protected virtual void DoRestoreLayout()
        {
            FormLayoutHelper.SaveOrRestoreGridLayout(this, false);
        }

        protected virtual IButtonControl CloseButton
        {
            get => null;
        }

        /// <summary>
        /// Due to the dependent LayoutXml function, 
        /// for saving layout, we will always do loading-data before restore layout
        /// for not saving, we can do restoring layout before data loading.
        /// </summary>
        protected virtual bool RestoreLayoutBeforeLoadingData
        {
            // False by default, so LoadMe restores grid layouts after DoLoadData and
            // DoCheckPermissions have run.
            get => false;
        }

        /// <summary>
        /// Button shortcuts are tried first, then grid navigation, then Escape. Escape closes only
        /// when Validate succeeds, and Close still passes through FormClosing, where the save
        /// prompt can cancel it.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (ProcessButtonShortcut(ref msg, keyData))
                return true;

            if (ProcessGridShortcut(keyData))
                return true;

            //Handle shortcut Esc
            if (keyData == Keys.Escape)
            {
                //when user presses ESC key, we check validating and close the Window
                if (Validate())
                {
                    Close();
                    return true;
                }

                //Stop closing if validating error
                return base.ProcessCmdKey(ref msg, keyData);
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Home, End, PageUp and PageDown move rows in the focused grid only when no cell editor is
        /// open, so the keys still work inside an active editor. Returning false passes the key on.
        /// </summary>
        private bool ProcessGridShortcut(Keys keyData)
        {
            GridView gridView = null;
            switch (keyData)
            {
                case Keys.Home:
                    gridView = GetProcessingGridView();
                    if (gridView != null && gridView.ActiveEditor == null)
                    {
                        gridView.MoveFirst();
                        return true;
                    }

                    return false;

                case Keys.PageUp:
                    gridView = GetProcessingGridView();
                    if (gridView != null && gridView.ActiveEditor == null)
                    {
                        gridView.MovePrevPage();
                        return true;
                    }

                    return false;

                case Keys.End:
                    gridView = GetProcessingGridView();
                    if (gridView != null && gridView.ActiveEditor == null)
                    {
                        gridView.MoveLast();
                        return true;
                    }

                    return false;

                case Keys.PageDown:
                    gridView = GetProcessingGridView();
                    if (gridView != null && gridView.ActiveEditor == null)
                    {
                        gridView.MoveNextPage();
                        return true;
                    }

                    return false;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns null for rich text and memo editors so their navigation keys are not taken over.
        /// It also returns null when the focused control is not a GridControl or its main view is
        /// not a GridView.
        /// </summary>
        private GridView GetProcessingGridView()
        {
            var foucusedControl = GetFocusedControl();
            if (foucusedControl is RichEditControl ||
                foucusedControl is DevExpress.XtraEditors.MemoEdit)
                return null;

            return (foucusedControl as DevExpress.XtraGrid.GridControl)?.MainView as GridView;
        }

        /// <summary>
        /// Win32 GetFocus returns the handle of the window that has keyboard focus on the calling
        /// thread, or zero when there is none.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr GetFocus();

        private static Control GetFocusedControl()
        {
            Control control = null;
            var focusedHandle = GetFocus();
            if (focusedHandle != IntPtr.Zero)
                // Note that if the focused Control is not a .Net control, then this will return null.
                control = Control.FromHandle(focusedHandle);
            return control;
        }

        /// <summary>
        /// Delete and Insert click the visible Delete and New buttons; F3 and F2 click the first
        /// visible button in the SaveAndClose or Apply list. When no shortcut matches, it returns
        /// the base key processing result, so ProcessCmdKey stops there if the base handled the
        /// key.
        /// </summary>
        private bool ProcessButtonShortcut(ref Message msg, Keys keyData)
        {
            //for New and Delete Button
            var frmNewDelete = this as IShortcutNewDeleteForm;
            if (frmNewDelete != null)
            {
                if (frmNewDelete.DeleteButton != null && frmNewDelete.DeleteButton.Visible &&
                    keyData == Keys.Delete)
                {
                    frmNewDelete.DeleteButton.PerformClick();
                    return true;
                }

                if (frmNewDelete.NewButton != null && frmNewDelete.NewButton.Visible &&
                    keyData == Keys.Insert)
                {
                    frmNewDelete.NewButton.PerformClick();
                    return true;
                }
            }

            //for Apply and Save&Close button
            var frmApplyCloseForm = this as IShortcutSaveAndCloseForm;
            if (frmApplyCloseForm != null)
            {
                if (frmApplyCloseForm.SaveAndCloseButtons != null && keyData == Keys.F3)
                {
                    // If every button in the list is hidden, F3 falls through to the remaining
                    // checks.
                    var firstVisibleButton =
                        frmApplyCloseForm.SaveAndCloseButtons.FirstOrDefault(c => c.Visible);

                    if (firstVisibleButton != null)
                    {
                        firstVisibleButton.PerformClick();
                        return true;
                    }
                }

                if (frmApplyCloseForm.ApplyButtons != null && keyData == Keys.F2)
                {
                    var firstVisibleButton =
                        frmApplyCloseForm.ApplyButtons.FirstOrDefault(c => c.Visible);

                    if (firstVisibleButton != null)
                    {
                        firstVisibleButton.PerformClick();
                        return true;
                    }
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Tooltips name the shortcut key. Delete and New buttons get theirs only if they are
        /// visible when the form is shown; Apply and Save&amp;Close buttons get theirs whatever
        /// their visibility.
        /// </summary>
        private void SetShortcutButtonToolTip()
        {
            var frmNewDelete = this as IShortcutNewDeleteForm;
            if (frmNewDelete != null)
            {
                if (frmNewDelete.DeleteButton != null && frmNewDelete.DeleteButton.Visible)
                {
                    frmNewDelete.DeleteButton.ToolTip = "Delete";
                }

                if (frmNewDelete.NewButton != null && frmNewDelete.NewButton.Visible)
                {
                    frmNewDelete.NewButton.ToolTip = "Insert";
                }
            }

            var frmApply = this as IShortcutSaveAndCloseForm;
            if (frmApply != null)
            {
                if (frmApply.ApplyButtons != null)
                {
                    foreach (var b in frmApply.ApplyButtons)
                    {
                        b.ToolTip = "F2";
                    }
                }

                if (frmApply.SaveAndCloseButtons != null)
                {
                    foreach (var b in frmApply.SaveAndCloseButtons)
                    {
                        b.ToolTip = "F3";
                    }
                }
            }
        }

        /// <summary>
        /// Steps through controls in tab order, going into a control's children when it has any. It
        /// activates the first control that CanGetFocus accepts and stops when GetNextControl
        /// returns null.
        /// </summary>
        private void FocusFirstEditableControl()
        {
            //if the Window is not displayed, simply exit automatically
            if (!Visible)
                return;

            //getting the first tabindex control
            var ctl = GetNextControl(this, true);
            while (ctl != null)
            {
                ctl = ctl.Controls.Count > 0 ? ctl.GetNextControl(ctl, true) : GetNextControl(ctl, true);
                if (ctl != null && CanGetFocus(ctl))
                {
                    ActiveControl = ctl;
                    return;
                }
            }
        }

        /// <summary>
        /// Accepts only focusable DevExpress BaseEdit editors that are not read-only, and excludes
        /// check boxes and filter controls, so standard WinForms controls are never chosen.
        /// </summary>
        private static bool CanGetFocus(Control ctrl)
        {
            if (!ctrl.CanFocus)
                return false;

            if (ctrl is DevExpress.XtraEditors.CheckEdit)
                return false;

            if (ctrl is DevExpress.XtraEditors.FilterControl)
                return false;

            var xtraCtrl = ctrl as DevExpress.XtraEditors.BaseEdit;
            if (xtraCtrl != null && !xtraCtrl.Properties.ReadOnly)
                return true;

            return false;
        }

        /// <summary>
        /// All design-mode checks in this class use this property, which asks DesignHelper.
        /// </summary>
        public bool DesignMode => DesignHelper.IsDesignMode();

        /// <summary>
        /// Marks the request handled, calls ShowHelp on the IShowHelp returned by L.Get, then lets
        /// base processing run.
        /// </summary>
        protected override void OnHelpRequested(HelpEventArgs e)
        {
            e.Handled = true;
            L.Get<IShowHelp>().ShowHelp();
            base.OnHelpRequested(e);
        }

        /// <summary>
        /// ForceRemotingCompatibilityMode is set through the class name, so it is static and
        /// affects every DevExpress simple popup form in the process.
        /// </summary>
        public BaseWindow()
        {
            InitializeComponent();
            DevExpress.XtraEditors.Popup.SimplePopupBaseForm.ForceRemotingCompatibilityMode = true;
        }

        /// <summary>
        /// Skips the prompt when the form ignores change checks or saving is disabled. Otherwise a
        /// Cancel from SaveBeforeLeaving, whether chosen by the user or caused by a failed save,
        /// keeps the form open.
        /// </summary>
        private void BaseWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (IgnoreCheckingChangedOnClosing)
                return;

            if (!_canSave) return;

            if (SaveBeforeLeaving() == DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }

            e.Cancel = false;
        }

        /// <summary>
        /// FormClosed fires only for closes that were not cancelled, so grid layouts are saved each
        /// time the form actually closes.
        /// </summary>
        private void BaseWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            DoSaveLayout();
        }

        /// <summary>
        /// LoadMe runs before base.OnLoad, so Load event handlers see the initialised data.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (!DesignMode)
            {
                LoadMe();
            }

            base.OnLoad(e);
        }

        /// <summary>
        /// The order is fixed: field init, common init, early layout restore if chosen, data load,
        /// permission check, then late layout restore. Example: with RestoreLayoutBeforeLoadingData
        /// false (the default), layouts are restored after data and permissions are in place.
        /// </summary>
        private void LoadMe()
        {
            DoInit_Fields();
            DoInit_Common();

            if (RestoreLayoutBeforeLoadingData)
            {
                DoRestoreLayout();
            }

            DoLoadData();
            DoCheckPermissions();

            if (!RestoreLayoutBeforeLoadingData)
            {
                DoRestoreLayout();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            // Shown is raised first; then a visible form marks itself loaded, focuses the first
            // editable control and sets the shortcut tooltips.
            base.OnShown(e);

            if (Visible)
            {
                if (!DesignMode)
                {
                    DoAfterLoaded();
                }
                FocusFirstEditableControl();
                SetShortcutButtonToolTip();
            }
        }

        /// <summary>
        /// Each flag limits its own handler to a single subscription pass over the control tree.
        /// </summary>
        private bool _gotFocusSubscribedOnVisibleChanged;
        private bool _gotFocusSubscribedInSizedChanged;

        private void BaseWindow_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible && !_gotFocusSubscribedOnVisibleChanged)
            {
                SubscribeGotFocusForTextBox();
                _gotFocusSubscribedOnVisibleChanged = true;
            }
        }

        private void BaseWindow_SizeChanged(object sender, EventArgs e)
        {
            if (Visible && !_gotFocusSubscribedInSizedChanged)
            {
                SubscribeGotFocusForTextBox();
                _gotFocusSubscribedInSizedChanged = true;
            }
        }

        private void SubscribeGotFocusForTextBox()
        {
            SubscribeTextBoxGotFocus(this);
        }

        /// <summary>
        /// Walks every nested control recursively and hooks GotFocus on TextEdit, RichTextBox and
        /// RichEditControl instances, so the last focused one is remembered. Controls added after
        /// the pass are not hooked.
        /// </summary>
        private void SubscribeTextBoxGotFocus(Control control)
        {
            foreach (Control subControl in control.Controls)
            {
                if (subControl is DevExpress.XtraEditors.TextEdit ||
                    subControl is RichTextBox ||
                    subControl is RichEditControl)
                {
                    subControl.GotFocus += TextBox_GotFocus;
                }

                SubscribeTextBoxGotFocus(subControl);
            }
        }

        /// <summary>
        /// Same walk as the subscribe pass; Dispose uses it to detach the handlers.
        /// </summary>
        private void UnSubscribeTextBoxGotFocus(Control control)
        {
            foreach (Control subControl in control.Controls)
            {
                if (subControl is DevExpress.XtraEditors.TextEdit ||
                    subControl is RichTextBox ||
                    subControl is RichEditControl)
                {
                    subControl.GotFocus -= TextBox_GotFocus;
                }

                UnSubscribeTextBoxGotFocus(subControl);
            }
        }

        /// <summary>
        /// Last text control that received focus. It stays set after focus moves elsewhere, so
        /// DoCopy and DoPaste act on it.
        /// </summary>
        private Control _focusedControl;

        private void TextBox_GotFocus(object sender, EventArgs e)
        {
            _focusedControl = (Control)sender;
        }

        /// <summary>
        /// Does nothing until some hooked text control has received focus.
        /// </summary>
        public virtual void DoCopy()
        {
            if (_focusedControl is DevExpress.XtraEditors.TextEdit xtraTextEdit)
            {
                xtraTextEdit.Copy();
            }
            else if (_focusedControl is RichTextBox richTextBox)
            {
                richTextBox.Copy();
            }
            else if (_focusedControl is RichEditControl richEditControl)
            {
                richEditControl.Copy();
            }
        }

        public virtual void DoPaste()
        {
            if (_focusedControl is DevExpress.XtraEditors.TextEdit xtraTextEdit)
            {
                xtraTextEdit.Paste();
            }
            else if (_focusedControl is RichTextBox richTextBox)
            {
                richTextBox.Paste();
            }
            else if (_focusedControl is RichEditControl richEditControl)
            {
                richEditControl.Paste();
            }
        }

        /// <summary>
        /// Once the handle exists, base processing, which raises SizeChanged, is posted to the
        /// message queue and runs after the current message instead of immediately.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            if (!DesignMode && IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(() => base.OnSizeChanged(e)));
            }
            else
            {
                base.OnSizeChanged(e);
            }
        }
        /// <summary>
        /// Detaches the GotFocus subscriptions and the four form events attached in
        /// InitializeComponent before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                UnSubscribeTextBoxGotFocus(this);
                FormClosing -= BaseWindow_FormClosing;
                FormClosed -= BaseWindow_FormClosed;
                SizeChanged -= BaseWindow_SizeChanged;
                VisibleChanged -= BaseWindow_VisibleChanged;

                _focusedControl?.Dispose();
                _focusedControl = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the default size, Tahoma font and double buffering, and wires the form events that
        /// drive the closing prompt, layout saving and focus tracking.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(284, 264);
            DoubleBuffered = true;
            Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = "BaseWindow";
            Text = "Base Window";
            FormClosing += BaseWindow_FormClosing;
            FormClosed += BaseWindow_FormClosed;
            SizeChanged += BaseWindow_SizeChanged;
            VisibleChanged += BaseWindow_VisibleChanged;
            ResumeLayout(false);
        }
    }
}
