/*
 * Lookup editor over IDName items with Combo and Close buttons; Close or the Delete key clears the
 * value and raises ValueCleared. Items come from the overridable DataSource and Caption and are
 * bound by BindDDL when the control loads, unless IsBindDataSourceOnDemand is true, in which case
 * the owner calls BindDataSource. Subclasses that bind must override Caption.
 */
using WinApp.Editors.DXUtil.Extensions;
using WinApp.Objects;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using WinApp.DataHelpers;
using WinApp.Exceptions;

namespace WinApp.Editors.Controls
{
    [ToolboxItem(true)]
    public class BaseLookUpEdit : LookUpEdit, IHasChangesComponent
    {
        public bool DesignMode { get { return DesignHelper.IsDesignMode(); } }

        public event EventHandler ValueCleared;

        /// <summary>
        /// When true, OnLoaded skips binding, and the list stays empty until the owner calls
        /// BindDataSource.
        /// </summary>
        protected virtual bool IsBindDataSourceOnDemand { get { return false; } }

        public BaseLookUpEdit() : base()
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

        public void BindDataSource()
        {
            BindDataSourceCore();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int EntityID
        {
            get
            {
                return this.EditValue.GetInt();
            }
        }

        public virtual int? NullableEntityID
        {
            get
            {
                return this.EditValue.Get_Null_Int();
            }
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

                // Raised with a null sender after EditValue is already null, so handlers see the
                // cleared state.
                ValueCleared?.Invoke(null, EventArgs.Empty);
            }
        }


        protected override void OnLoaded()
        {
            base.OnLoaded();

            // Binding is skipped at design time and for on-demand subclasses.
            if (!DesignMode && !IsBindDataSourceOnDemand)
            {
                BindDataSourceCore();
            }
        }

        protected virtual void BindDataSourceCore()
        {
            // BindDataSource and OnLoaded both end here, so a non-on-demand control that also
            // calls BindDataSource binds twice.
            DXLookUpEditExtensions.BindDDL(this, DataSource, Caption, SortByName);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected virtual bool SortByName => true;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected virtual List<IDName> DataSource => new List<IDName>();

        /// <summary>
        /// The base getter throws MethodOrPropertyNotImplementException naming the concrete type,
        /// so binding fails without an override.
        /// </summary>
        protected virtual string Caption => throw new MethodOrPropertyNotImplementException(this.GetType(), "Caption");

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasChanges { get; set; }
    }
}
