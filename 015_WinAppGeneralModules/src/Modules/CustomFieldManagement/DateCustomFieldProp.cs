/*
 * Describes the date custom field, edited with BaseDateEdit or RepositoryItemDateEdit; an optional
 * range sets the editor's minimum and maximum dates. Stored values and typed text both go through
 * DateTimeHelper and come out in its standard date format, and unparsable input gives an empty
 * string. Range validation is turned on, and DoValidationCore checks that the two ends are in
 * order.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using WinApp.DataHelpers;
using WinApp.Editors.Controls;
using WinApp.Exceptions;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Modules.CustomFieldManagement.ToolBox;
using WinApp.Resources;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    public class DateCustomFieldProp : GeneralCustomFieldPropBase
    {
        public override CustomFieldDataTypeID DataTypeID
        {
            get { return CustomFieldDataTypeID.Date; }
        }

        public override Type ControlType
        {
            get { return typeof (BaseDateEdit); }
        }

        /// <summary>
        /// Values DateTimeHelper cannot parse display as empty; valid ones are reformatted to the
        /// standard date format.
        /// </summary>
        public override string GetDisplayText(IGMDataContextWrapper dc, string editValue)
        {
            DateTime value;
            if (!DateTimeHelper.TryParse(editValue, out value))
                return string.Empty;

            return DateTimeHelper.FormatStandardDate(value);
        }

        /// <summary>
        /// Uses the same normalising as the display text, so the stored value is always the
        /// standard date text or empty.
        /// </summary>
        public override string GetDataByText(IGMDataContextWrapper dc, int? fieldID, string text)
        {
            DateTime value;
            if (!DateTimeHelper.TryParse(text, out value))
                return string.Empty;

            return DateTimeHelper.FormatStandardDate(value);
        }

        protected override bool SupportRange
        {
            get { return true; }
        }

        protected sealed override ModelStateDictionary DoValidationCore(CustomTabField field)
        {
            var state = new ModelStateDictionary();

            DateTime from, to;
            // If either end fails to parse, no error is added. Only two valid dates are compared,
            // and equal dates count as an error.
            if (!DateTimeHelper.TryParse(field.RangeStart, out from) ||
                !DateTimeHelper.TryParse(field.RangeEnd, out to))
                return state;

            if (from >= to)
                state.AddModelError("Range",
                    new SimpleException(StringResources.Range_End_must_be_greater_than_Range_Start));

            return state;
        }

        public override Control CreateControl(SlimCustomTabField field)
        {
            var ret = base.CreateControl(field) as BaseDateEdit;

            // The mask also serves as the display format, so the shown date follows the mask
            // pattern.
            ret.Properties.Mask.UseMaskAsDisplayFormat = true;

            if (field == null)
                return ret;

            SetRIProperties(field, ret.Properties);
            // Starts the new control with no value after the limits are applied.
            ret.EditValue = null;

            return ret;
        }

        public override RepositoryItem Create_RI_Editor(SlimCustomTabField field)
        {
            var ret = new RepositoryItemDateEdit();

            ret.Mask.UseMaskAsDisplayFormat = true;
            // Adds one default button to the editor's time part.
            ret.VistaTimeProperties.Buttons.AddRange(new[] {new EditorButton()});

            if (field == null)
                return ret;

            SetRIProperties(field, ret);
            
            return ret;
        }

        /// <summary>
        /// Both factory methods call this, so the single control and the grid cell share the same
        /// limits. The bounds are parsed with DateTime.TryParse under the current culture, and an
        /// unparsable end leaves that limit unset.
        /// </summary>
        private void SetRIProperties(SlimCustomTabField field, RepositoryItemDateEdit ri)
        {
            ri.Mask.UseMaskAsDisplayFormat = true;
            ri.VistaTimeProperties.Buttons.AddRange(new[] {new EditorButton()});

            DateTime to, from;
            if (field.RangeStart != null
                && DateTime.TryParse(field.RangeStart, out from))
                ri.MinValue = from;

            if (field.RangeEnd != null
                && DateTime.TryParse(field.RangeEnd, out to))
                ri.MaxValue = to;
        }

        public override DefaultPropertyGridSelectedObject CreatePropertyGridSelectedObject(
            CustomFieldTemplate templateControl)
        {
            return new DatePropertyGridSelectedObject(templateControl);
        }
    }
}
