/*
 * A WinForms PropertyGrid whose built-in description pane is replaced by a DevExpress label. The
 * label shows the type name of the custom control being edited. When the selected object is a
 * DefaultPropertyGridSelectedObject, every property edit is checked by validating a copy of the
 * template control's custom field. An edit that fails validation is reverted and its message is
 * shown to the user.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.Modules.CustomFieldManagement.ToolBox;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    //为了应对自定义字段控制的属性值不同导致描述内容频繁改变而不得不使用自定义描述用的属性面板
    internal class CustomPropertyGrid : PropertyGrid
    {
        private readonly Control _ctrlDescription;
        private readonly Control _ctrlDescriptionLabel;
        private readonly Control _gvProperty;

        public CustomPropertyGrid()
        {
            Dock                  =  DockStyle.Fill;
            SelectedObjectsChanged += CustomPropertyGrid_SelectedObjectsChanged;
            PropertyValueChanged   += CustomPropertyGrid_PropertyValueChanged;
            // The grid's inner child controls are matched by runtime type name. The help pane's
            // own contents are cleared, and it then holds only the label.
            foreach (Control c in Controls)
            {
                var type = c.GetType();
                if (type.Name == "DocComment")
                {
                    _ctrlDescription = c;
                    _ctrlDescription.Controls.Clear();
                    _ctrlDescriptionLabel = new LabelControl
                                            {
                                                Text     = string.Empty,
                                                Location = new System.Drawing.Point(10, 10)
                                            };
                    _ctrlDescription.Controls.Add(_ctrlDescriptionLabel);
                }
                else if (type.Name == "PropertyGridView")
                    _gvProperty = c;
            }
        }

        private void CustomPropertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Any other selection, including none, just blanks the label.
            if (!(SelectedObject is DefaultPropertyGridSelectedObject selectedObject))
            {
                _ctrlDescriptionLabel.Text = string.Empty;
                return;
            }

            // Validation runs on a copy taken from the edited template control's field. A new data
            // context is created for each edit.
            var field = selectedObject.TemplateControl.CustomField.ToField().CopyTo(false);
            try
            {
                var wrapper = new GMDataContextWrapper(new GMDataContext());
                field.Validate(wrapper).ThrowException();
            }
            catch (WinApp.Exceptions.ValidationException ex)
            {
                // Writes the old value back through the changed property's descriptor, which
                // reverts the edit in the grid. The message box is parented to the form that
                // contains the description pane.
                e.ChangedItem.PropertyDescriptor?.SetValue(SelectedObject, e.OldValue);
                Messager.ShowOk(_ctrlDescription.FindForm(), ex.Message);
            }
        }

        private void CustomPropertyGrid_SelectedObjectsChanged(object s, EventArgs e)
        {
            if (!(SelectedObject is DefaultPropertyGridSelectedObject propObj))
            {
                _ctrlDescriptionLabel.Text = string.Empty;
                return;
            }

            var des      = propObj;
            var obj      = des.TemplateControl.CustomControl;
            // The out value is not used. Only the display type name is shown.
            var desTypeN = CustomFieldPropBase.GetCustomControlTypeName(obj.GetType(), out _);

            _ctrlDescriptionLabel.Text = $"Type: {desTypeN}";
        }
    }
}
