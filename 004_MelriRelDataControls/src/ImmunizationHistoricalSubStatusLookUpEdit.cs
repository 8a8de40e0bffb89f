/*
 * Lookup editor that lists the historical immunization sub-statuses as code/name pairs, sorted by
 * code, with the code column shown. A new list is built on each read of DataSource.
 */
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.BizEntities;
using WinApp.Editors.Controls;
using WinApp.Objects;

namespace MelriRel.DataControls
{
  public class ImmunizationHistoricalSubStatusLookUpEdit : BaseCodeNameLookUpEdit
  {
    private const string StatusCaption = "Sub Status";

    protected override List<NameCode> DataSource =>
      ImmunizationHistoricalSubStatus.Items
      .Select(e => new NameCode(e.Code, e.Name)).OrderBy(e => e.Code).ToList();

    protected override string Caption => "Sub Status";

    protected override bool ShowCodeColumn => true;
  }
}
