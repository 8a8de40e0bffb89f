/*
 * A DevExpress grid column built from a SlimCustomTabField, using the field's name as its caption
 * and its prompt as its tooltip. RuntimeVisible turns display on and off together with the
 * column's Visible flag.
 */
using System;
using DevExpress.XtraGrid.Columns;
using WinApp.GeneralModules.DataAccess.BizEntities;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    public class CustomFieldGridColumn : GridColumn
    {
        private bool _runtimeVisible = true;

        public CustomFieldGridColumn(SlimCustomTabField field)
        {
            CustomTabField = field;
            // The name is a fresh GUID with an underscore prefix, and it is also the bound field
            // name, so each instance gets its own unbound key.
            Name           = "_" + Guid.NewGuid().ToString("N");
            FieldName      = Name;
            Caption        = field.Name;
            ToolTip        = field.Prompt;
            Visible        = true;
        }

        public SlimCustomTabField CustomTabField { get; private set; }

        public bool RuntimeVisible
        {
            get => _runtimeVisible;
            // Hiding also takes the column out of the customization form. Showing it again does
            // not put it back there.
            set
            {
                _runtimeVisible = value;
                Visible = value;
                if (!value)
                    OptionsColumn.ShowInCustomizationForm = false;
            }
        }
    }
}
