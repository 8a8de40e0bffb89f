using System.Linq;
using WinApp.GeneralModules.DataAccess.Entities;

namespace WinApp.GeneralModules.DataAccess.Accessor
{
    // The days a schedule resource is blocked; changes are saved with the resource's rules.
    public class ScheduleResourceBlackDateDAO : BaseDAO
    {
        public static readonly ScheduleResourceBlackDateDAO Instance = new ScheduleResourceBlackDateDAO();

        public void SaveOrUpdate(IGMDataContextWrapper dc)
        {
            dc.SubmitChanges();
        }

        // Marks the day for deletion; the caller's submit removes it.
        public static void Delete(IGMDataContextWrapper dc, int id)
        {
            var blackDate = dc.ScheduleResourceBlackDates.FirstOrDefault(x => x.ID == id);
            if (blackDate != null)
            {
                dc.DeleteOnSubmit(blackDate);
            }
        }
    }
}
