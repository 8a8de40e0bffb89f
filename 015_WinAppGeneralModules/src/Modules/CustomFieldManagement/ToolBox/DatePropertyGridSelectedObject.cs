/*
 * Exposes a custom field's RangeStart and RangeEnd strings as DateTime properties in the property
 * grid's Range category. Reads parse the stored text, and writes store a standard date string or
 * clear the value.
 */
using System;
using System.ComponentModel;
using System.Data.SqlTypes;

using WinApp.DataHelpers;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement.ToolBox
{
    /// <summary>
    /// A custom PropertyGridSelectObject for Date
    /// </summary>
    public class DatePropertyGridSelectedObject : DefaultPropertyGridSelectedObject
    {
        /// <summary>
        /// The constructor
        /// </summary>
        /// <param name="templateControl"></param>
        public DatePropertyGridSelectedObject(CustomFieldTemplate templateControl) : base(templateControl)
        {
        }

        /// <summary>
        /// Gets or sets the start date
        /// </summary>
        [Category("Range"), Description("Range Start")]
        public DateTime Start
        {
            get
            {
                DateTime startDate;
                // A null or unparsable RangeStart reads as DateTime.MinValue, which the setter
                // turns back into null.
                if (DateTimeHelper.TryParse(_templateControl.CustomField.RangeStart, out startDate))
                {
                    return startDate;
                }
                return DateTime.MinValue;
            }
            set
            {
                // Dates at or before SqlDateTime.MinValue (1753-01-01) cannot be stored in SQL
                // datetime, so they clear the range instead.
                if (value <= SqlDateTime.MinValue.Value)
                {
                    _templateControl.CustomField.RangeStart = null;
                    return;
                }
                _templateControl.CustomField.RangeStart = DateTimeHelper.FormatStandardDate(value);
            }
        }

        /// <summary>
        /// Gets or sets the end date
        /// </summary>
        [Category("Range"), Description("Range End")]
        public DateTime End
        {
            get
            {
                DateTime endDate;
                if (DateTimeHelper.TryParse(_templateControl.CustomField.RangeEnd, out endDate))
                {
                    // Unlike Start, End drops the time part, so a stored value with 14:30 reads
                    // back as midnight of that day.
                    return endDate.Date;
                }
                return DateTime.MinValue;
            }
            set
            {
                if (value <= SqlDateTime.MinValue.Value)
                {
                    _templateControl.CustomField.RangeEnd = null;
                    return;
                }
                _templateControl.CustomField.RangeEnd = DateTimeHelper.FormatStandardDate(value);
            }
        }
    }
}
