// One HPI answer of a chief complaint as the complaint report prints it.
namespace MelriRel.BussinessManager.ListData
{
    public class PatientChiefComplaintHPIReportList
    {
        public int HPIID { get; set; }

        public string HPI { get; set; }

        public string Value { get; set; }
    }
}

namespace MelriRel.BussinessManager.Guides
{
    using System.Collections.Generic;
    using System.Linq;
    using MelriRel.DataAccess;
    using MelriRel.DataAccess.Entities;
    using WinApp.GeneralModules.DataAccess.Entities;

    // The HPI fields of chief-complaint templates.
    public static partial class ChiefComplaintMgr
    {
        public static IList<CCCustomTabField> GetCCCustomTabFields(IDataContextWrapper dc, int[] chiefComplaintIDs)
        {
            return dc.GetEntities<CCCustomTabField>().Where(x => chiefComplaintIDs.Contains(x.ChiefComplaintID))
                .OrderBy(x => x.SortNumber).ToList();
        }

        public static IList<CCCustomTabField> GetCCCustomTabFields(IDataContextWrapper dc, int chiefComplaintID)
        {
            return GetCCCustomTabFields(dc, new[] { chiefComplaintID });
        }
    }

    // An HPI answer as text, the way the custom field of its data type shows it.
    public static class CCCustomFieldHelper
    {
        public static string GetDisplayTextByDataType(IDataContextWrapper dc, string data, int dataTypeID)
        {
            return CustomTabField.GetDisplayText(dc, dataTypeID, data);
        }
    }
}
