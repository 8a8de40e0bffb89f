/*
 * Serves ScheduleRoom queries and saves through the shared Instance. It uses BaseDAO.Audit to
 * record audit entries for whatever ScheduleRoom changes a caller has already made on the context.
 * The query methods return IQueryable, so filtering and execution happen when the caller
 * enumerates them. GetSingleByWhiteSpaceInsensitiveName matches names while ignoring their
 * spacing.
 */
using System.Linq;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.UICommon;
using WinApp.Objects;

namespace WinApp.GeneralModules.DataAccess.Accessor
{
    /// <summary>
    /// Access data of table [ScheduleRoom].
    /// </summary>
    public class ScheduleRoomDAO : BaseDAO
    {

        public static readonly ScheduleRoomDAO Instance = new ScheduleRoomDAO();

        /// <summary>
        /// Get data with IQueryable
        /// </summary>
        /// <param name="dc">Specified datacontext.</param>
        /// <returns>IQueryable object </returns>
        public IQueryable<ScheduleRoom> GetList(IGMDataContextWrapper dc)
        {
            return dc.ScheduleRooms;
        }

        public IQueryable<IDName> GetIDNames(IGMDataContextWrapper dc)
        {
            return dc.ScheduleRooms.Select(x => new IDName
            {
                ID = x.ID,
                Name = x.Name
            });
        }


        /// <summary>
        /// Submits everything pending on dc, after Audit has set audit entries only for
        /// ScheduleRoom inserts, updates and deletes; the caller must make those changes on dc
        /// first.
        /// </summary>
        public void SaveOrUpdate(IGMDataContextWrapper dc)
        {
            Audit<ScheduleRoom>(dc);
            dc.SubmitChanges();
        }

        public int Add(IGMDataContextWrapper dc, ScheduleRoom entity)
        {
            dc.MainAuditedTable = new Doddle.Linq.Audit.LinqToSql.MainAuditedTable
            {
                TableType = typeof(ScheduleRoom),
                Action = Doddle.Linq.Audit.AuditAction.Insert,
                Entity = entity
            };

            dc.InsertOnSubmit(entity);
            dc.SubmitChanges();
            return entity.ID;
        }

        /// <summary>
        /// To get the entity data by primary key.
        /// </summary>
        /// <param name="dc">Specified datacontext.</param>
        /// <param name="entityID">primary key</param>
        /// <returns>entity object</returns>
        public ScheduleRoom GetSingle(IGMDataContextWrapper dc, int entityID)
        {
            return dc.ScheduleRooms.FirstOrDefault(c => c.ID == entityID);
        }

        public ScheduleRoom GetSingleByWhiteSpaceInsensitiveName(IGMDataContextWrapper dc, string name)
        {
            // A null or blank name returns null without querying. Otherwise the stored side drops
            // spaces and trims, so a stored "Room 1" becomes "Room1" and matches an input whose
            // cleaned form is "Room1".
            var wPName = name != null ? name.RemoveWhiteSpace() : null;
            if (StringHelper.IsBlank(wPName))
            {
                return null;
            }
            else
            {
                return dc.ScheduleRooms.FirstOrDefault(entity => entity.Name != null && entity.Name.Replace(" ", string.Empty).Trim() == wPName);
            }
        }
    }
}
