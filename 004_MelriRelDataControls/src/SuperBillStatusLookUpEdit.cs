/*
 * Lookup editor that lists the SuperBillStatus enum members, copied into new ID/name items, under
 * the caption "Status".
 */
namespace MelriRel.DataControls
{
    using System.Collections.Generic;
    using System.Linq;
    using WinApp.DataHelpers;
    using WinApp.Editors.Controls;
    using WinApp.Objects;
    using MelriRel.DataAccess.Enums;

    public class SuperBillStatusLookUpEdit : BaseLookUpEdit
    {
        protected override List<IDName> DataSource => EnumHelper.GetMembers(typeof(SuperBillStatus)).Select(e => new IDName
        {
            ID = e.ID,
            Name = e.Name
        }).ToList();

        protected override string Caption => "Status";
    }
}
