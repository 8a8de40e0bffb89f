/*
 * Generic lookup editor for NameCode or IDNameCode items, with the same Combo and Close buttons,
 * Delete-key clearing and ValueCleared event as BaseLookUpEdit, but without HasChanges. On load it
 * checks T at run time: NameCode lists are keyed by Code and IDNameCode lists by ID, both showing
 * Name, and any other T is not bound. Subclasses supply DataSource, Caption and ShowCodeColumn.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.Objects;

namespace WinApp.Editors.Controls
{
    [ToolboxItem(true)]
    public abstract class BaseOtherLookUpEdit<T> : LookUpEdit
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected abstract System.Collections.Generic.List<T> DataSource { get; }

        protected abstract string Caption { get; }

        /// <summary>
        /// Passed to BindDDL on load; BaseIDCodeNameLookUpEdit returns true.
        /// </summary>
        protected abstract bool ShowCodeColumn { get; }

        // The extra column bound beside the value and the text (none by default).
        protected virtual string DataNavigatorText => string.Empty;


        public bool DesignMode { get { return DesignHelper.IsDesignMode(); } }

        public event System.EventHandler ValueCleared;

        protected BaseOtherLookUpEdit() : base()
        {
            this.Properties.AllowNullInput = DefaultBoolean.True;
            this.Properties.NullText = null;

            this.SuspendLayout();

            this.Properties.Buttons.Clear();

            this.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo), new EditorButton(ButtonPredefines.Close) });

            this.ButtonClick += BaseLookUpEdit_ButtonClick;
            this.KeyDown += BaseLookUpEdit_KeyDown;

            this.ResumeLayout(false);
        }

        public void ClearValue()
        {
            // Reuses the button-click path by wrapping the editor's own Close button in event
            // args, so programmatic and clicked clears behave alike and both raise ValueCleared.
            BaseLookUpEdit_ButtonClick(this, new ButtonPressedEventArgs(this.Properties.Buttons.OfType<EditorButton>().FirstOrDefault(x => x.Kind == ButtonPredefines.Close)));
        }

        private void BaseLookUpEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Close)
            {
                ClearValue(sender as LookUpEdit);
            }
        }

        private void BaseLookUpEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                ClearValue(sender as LookUpEdit);
            }
        }

        private void ClearValue(LookUpEdit editor)
        {
            if (editor != null)
            {
                editor.CancelPopup();
                editor.EditValue = null;

                // Unlike BaseLookUpEdit, both the sender and the event args are null here.
                ValueCleared?.Invoke(null, null);
            }
        }


        protected override void OnLoaded()
        {
            base.OnLoaded();

            if (!DesignMode)
            {
                // T is compared exactly, so a type derived from NameCode or IDNameCode binds
                // nothing.
                if (typeof(T) == typeof(NameCode))
                {
                    var ddlItem = DataSource as System.Collections.Generic.List<NameCode>;
                    // NameCode items are keyed by Code, and an empty name is passed for the extra
                    // field.
                    DXLookUpEditExtensions.BindDDL(this, ddlItem, "Code", "Name", Caption, ShowCodeColumn, "");

                }
                else if (typeof(T) == typeof(IDNameCode))
                {
                    var ddlItem = DataSource as System.Collections.Generic.List<IDNameCode>;
                    // IDNameCode items are keyed by ID, with Code named as the extra field.
                    DXLookUpEditExtensions.BindDDL(this, ddlItem, "ID", "Name", Caption, ShowCodeColumn, "Code");

                }
            }
        }


    }
}
