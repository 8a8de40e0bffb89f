/*
 * Defines a fixed set of dashboard module kinds as shared static instances, each carrying a
 * numeric ID.
 */
namespace WinApp.GeneralModules.Modules
{
    public class DashboardModuleType
    {
        public int ID { get; private set; }

        /// <summary>
        /// Protected, so only this type and its subclasses can create new kinds.
        /// </summary>
        protected DashboardModuleType(int id)
        {
            this.ID = id;
        }

        public static readonly DashboardModuleType Message = new DashboardModuleType(100);
        public static readonly DashboardModuleType Schedule = new DashboardModuleType(101);
        public static readonly DashboardModuleType Task = new DashboardModuleType(102);
    }
}
