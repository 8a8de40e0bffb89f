/*
 * An abstract grid lookup editor with a dropdown button and a delete button. The delete button or
 * the Delete key clears its value and raises ValueCleared. Subclasses supply DataSource and
 * Caption, which are bound once the editor loads outside design mode.
 */
using System;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using WinApp.DataHelpers;
using WinApp.Editors.DXUtil.Extensions;

namespace WinApp.Editors.Controls
{
    [ToolboxItem(false)]
    public abstract class BaseGridLookUpEdit : GridLookUpEdit
    {
        /// <summary>
        /// Raised with a null sender and null args, and only when a value was actually cleared.
        /// </summary>
        public event EventHandler ValueCleared;

        protected BaseGridLookUpEdit()
        {
            // Null input is allowed, since ClearValue sets EditValue to null.
            base.Properties.AllowNullInput = DefaultBoolean.True;
            this.Properties.NullText = null;
            this.SuspendLayout();
            this.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.Properties.View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.Properties.View.Name = "grvMain";
            this.Properties.View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.Properties.View.OptionsView.ShowGroupPanel = false;
            this.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.BaseLookUpEdit_ButtonClick);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BaseLookUpEdit_KeyDown);
            this.ResumeLayout(false);
        }

        private void BaseLookUpEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Delete)
            {
                this.ClearValue((GridLookUpEdit)sender);
            }
        }

        private void BaseLookUpEdit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Delete)
            {
                this.ClearValue((GridLookUpEdit)sender);
            }
        }

        protected void ClearValue(GridLookUpEdit editor)
        {
            // An editor that is already empty is left alone, so pressing Delete on it raises no
            // ValueCleared.
            if (editor != null && editor.EditValue != null)
            {
                editor.CancelPopup();
                editor.EditValue = null;
                ValueCleared?.Invoke(null, null);
            }
        }
        protected abstract object DataSource { get; }
        protected abstract string Caption { get; }

        public new bool DesignMode
        {
            get
            {
                return DesignHelper.IsDesignMode();
            }
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();

            // Binding is skipped in design mode, so the abstract DataSource is not read there.
            if (!DesignMode)
            {
                this.DoBindDataSource();
            }
        }

        protected virtual void DoBindDataSource()
        {
            // Passes the data source, "ID" and Caption to BindDDL. Subclasses override this to
            // bind differently.
            this.Properties.BindDDL(DataSource, "ID", Caption);
        }
    }
}
