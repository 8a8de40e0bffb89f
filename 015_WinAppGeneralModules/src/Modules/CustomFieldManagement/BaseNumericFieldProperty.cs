/*
 * Shared base for the numeric custom field kinds (monetary, whole number and real number). It
 * turns on range support, so the base DoValidation passes a filled-in range to the range check
 * below, and it gives every numeric subclass the same number property grid object. Subclasses
 * still supply the data type, the control type and the text conversions.
 */
using System;
using System.Linq;
using DevExpress.XtraEditors.Repository;
using WinApp.DataHelpers;
using WinApp.Exceptions;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.Modules.CustomFieldManagement.ToolBox;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    public abstract class BaseNumericFieldProperty : GeneralCustomFieldPropBase
    {
        /// <summary>
        /// Sealed to true. This makes CustomFieldPropBase.DoValidation call DoValidationCore for
        /// non-blank ranges, and makes AllowEdit open the range start and range end columns.
        /// </summary>
        protected sealed override bool SupportRange
        {
            get { return true; }
        }

        /// <summary>
        /// An error is added when Range Start is greater than or equal to Range End. For example, 10 to
        /// 1 is flagged and 1 to 10 passes.
        /// </summary>
        protected sealed override ModelStateDictionary DoValidationCore(CustomTabField field)
        {
            var state = new ModelStateDictionary();

            // Both range texts are read with NumericHelper.GetInt and widened to decimal.
            // DoValidation has already returned early if either end was blank.
            decimal from = NumericHelper.GetInt(field.RangeStart);
            decimal to = NumericHelper.GetInt(field.RangeEnd);

            if (from >= to) 
                state.AddModelError("Range", 
                    new SimpleException("Range End must be greater than Range Start!"));

            return state;
        }

        /// <summary>
        /// Sealed, so every numeric kind edits its settings through the same number property grid
        /// object.
        /// </summary>
        public sealed override DefaultPropertyGridSelectedObject CreatePropertyGridSelectedObject(
            CustomFieldTemplate templateControl)
        {
            return new NumberPropertyGridSelectedObject(templateControl);
        }
    }
}
