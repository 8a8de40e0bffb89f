/*
 * Lookup editor that offers the CQM types from the shared constant list, sorted by name into a new
 * list each time it is read.
 */
using System.Collections.Generic;
using System.Linq;
using WinApp.Editors.Controls;
using WinApp.Objects;
using MelriRel.DataAccess;

namespace MelriRel.DataControls
{
    public class CQMLookUpEdit : BaseLookUpEdit
    {
        protected override List<IDName> DataSource =>
          ConstantList.CQMTypes.OrderBy(e => e.Name).ToList();

        protected override string Caption => "CQM";
    }
}
