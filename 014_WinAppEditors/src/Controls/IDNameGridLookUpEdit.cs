/*
 * Abstract grid lookup whose rows come from a subclass's GridDataSource. DoBindDataSource binds
 * that list with ID as the value and Name as the display text. The constructor sets a small popup
 * and replaces the buttons with a combo button and a delete button; the delete button clears the
 * value. It also hooks a row filter that hides inactive rows, except the row that is currently
 * selected. EntityID and NullableEntityID read the selected ID from EditValue.
 */
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WinApp.DataHelpers;
using WinApp.Objects;
using WinApp.Editors.DXUtil.Extensions;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid;

namespace WinApp.Editors.Controls
{
    [ToolboxItem(false)]
    public abstract class IDNameGridLookUpEdit<T> : BaseGridLookUpEdit
    {
        public bool DesignMode
        {
            get
            {
                return DesignHelper.IsDesignMode();
            }
        }

        protected IDNameGridLookUpEdit()
            : base()
        {
            // Layout is suspended while the popup size and buttons change, then resumed without an
            // immediate relayout.
            this.SuspendLayout();
            this.Properties.PopupFormSize = new Size(90, 170);
            this.Properties.View.OptionsView.ShowIndicator = false;
            this.Properties.Buttons.Clear();
            // The default buttons are cleared first, so only the combo and delete buttons remain.
            this.Properties.Buttons.AddRange(new EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Combo), new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Delete) });
            this.ResumeLayout(false);
            this.Properties.View.CustomRowFilter += View_CustomRowFilter;
            this.Properties.ButtonClick += Properties_ButtonClick;
        }
        public int EntityID
        {
            get
            {
                return NumericHelper.GetInt(this.EditValue);
            }
        }
        public int? NullableEntityID
        {
            get
            {
                return NumericHelper.Get_Null_Int(this.EditValue);
            }
        }
        private void Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
                ClearValue((DevExpress.XtraEditors.GridLookUpEdit)sender);
        }

        private void View_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            // Rows that are not IDNameInactive return without setting Handled, so default
            // filtering applies to them.
            var entity = (Properties.View.GetRow(e.ListSourceRow) as IDNameInactive);
            if (entity == null)
                return;
            var curr_id = NumericHelper.GetInt(this.EditValue);
            // Example: if EditValue is 7 and row 7 is inactive, that row stays visible; an
            // inactive row 8 is hidden.
            if (entity.ID == curr_id)
                e.Visible = true;
            else
                e.Visible = !entity.Inactive;
            // Setting Handled makes the grid use this visibility instead of its own filter result.
            e.Handled = true;
        }


        /// <summary>
        /// Sealed, so subclasses supply rows only through GridDataSource and cannot change how the
        /// binding is done.
        /// </summary>
        protected sealed override void DoBindDataSource()
        {
            // Binding data source
            this.Properties.BindDDL(DataSource, "ID", "Name", this.Caption);
        }
        protected abstract IList<T> GridDataSource { get; }

        /// <summary>
        /// The base class's DataSource returns the subclass's typed list.
        /// </summary>
        protected sealed override object DataSource { get { return GridDataSource; } }
    }
}
