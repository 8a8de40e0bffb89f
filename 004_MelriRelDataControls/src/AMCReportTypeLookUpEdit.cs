/*
 * Supplies a not-null lookup editor with the AMCReportType enum members whose ID is 16 or less,
 * under the caption "AMC Report Type".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WinApp.Editors.Controls;
using MelriRel.DataAccess.Enums;
using WinApp.DataHelpers;
using WinApp.Objects;

namespace MelriRel.DataControls
{
    public class AMCReportTypeLookUpEdit : BaseNotNullLookUpEdit
    {
        protected override List<IDName> DataSource
        {
            get
            {
                // The list is rebuilt on every read, and members with ID above 16 are filtered
                // out.
                return EnumHelper.GetMembers(typeof(AMCReportType)).Where(c=> c.ID<=16).ToList();
            }
        }

        protected override string Caption
        {
            get { return "AMC Report Type"; }
        }
    }
}
