/*
 * Supplies a lookup editor whose items are the age-range format types from ConstantList, sorted by
 * name, shown under the caption "Formats"; each read of DataSource builds a new sorted list.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using WinApp.Editors.Controls;
using WinApp.Objects;
using MelriRel.DataAccess;

namespace MelriRel.DataControls
{
    [ToolboxBitmap(typeof(AgeRangeFormatTypeLookUpEdit), "AgeRangeFormatTypeLookUpEdit.bmp")]
    public class AgeRangeFormatTypeLookUpEdit: BaseLookUpEdit
    {
        protected override List<IDName> DataSource =>
            ConstantList.AgeRangeFormatTypes.OrderBy(e => e.Name).ToList();

        protected override string Caption => "Formats";
    }
}
