using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess;
using WinApp.Objects;

namespace WinApp.GeneralModules.Modules.ScheduleFilterControl
{

    public class ScheduleDashboardData
    {
        /// <summary>
        /// 得到schedule table显示的条件数据
        /// </summary>
        /// <returns></returns>
        public static ScheduleDashboardData GetScheduleDashboardData(IGMDataContextWrapper dc)
        {
            StringBuilder sb = new StringBuilder();
            // Six statements go in one batch; the reader below consumes the result sets strictly
            // in this order, so adding or moving a query means moving its read block too.
            sb.Append("SELECT ID,NAME from vProvider where Inactive = 0;");
            sb.Append("SELECT ID,NAME FROM Tol_ScheduleResource where Inactive = 0;");
            sb.Append("SELECT ID,NAME from Tol_ScheduleStatus;");
            //select back chosen resource id
            sb.Append("SELECT VALUE from Con_Setting WHERE [Key]='");
            // The per-user key is embedded as a literal, so single quotes are doubled to keep the
            // SQL string intact.
            sb.Append(App.AppendUserID("SCHEDULE_RESOURCE_CHOSEN")?.Replace("'", "''"));
            sb.Append("'");
            sb.Append(";");
            //select back chosen provider id
            sb.Append("SELECT VALUE from Con_Setting WHERE [Key]='");
            sb.Append(App.AppendUserID("SCHEDULE_Provider_CHOSEN")?.Replace("'", "''"));
            sb.Append("'");
            sb.Append(";");
            //select back chosen status id
            sb.Append("SELECT VALUE from Con_Setting WHERE [Key]='");
            sb.Append(App.AppendUserID("SCHEDULE_SCHEDULE_STATUS_CHOSEN")?.Replace("'", "''"));
            sb.Append("'");
            sb.Append(";");

            var result = new ScheduleDashboardData();
            // Each chosen-value loop keeps only the last row read, so duplicate setting keys
            // resolve to the final one returned, and no row leaves the value null.
            using (var reader = dc.ExecuteReader(sb.ToString()))
            {
                //get all provider
                while (reader.Read())
                {
                    result.Providers.Add(new IDName(NumericHelper.GetInt(reader["ID"]), reader["Name"]?.ToString()));
                }

                // "(None)" with ID 0 is appended after the real providers, so it appears last in
                // the list.
                result.Providers.Add(new IDName() { ID = 0, Name = "(None)" });

                //get all ScheduleResource
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        result.ScheduleResources.Add(new IDName(NumericHelper.GetInt(reader["ID"]), reader["Name"]?.ToString()));
                    }
                }


                // Unlike providers, the "(None)" status is added before the query rows, so it
                // appears first; resources get no "(None)" entry.
                result.ScheduleStatus.Add(new IDName() { ID = 0, Name = "(None)" });

                //get all ScheduleStatus
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        result.ScheduleStatus.Add(new IDName(NumericHelper.GetInt(reader["ID"]), reader["Name"]?.ToString()));
                    }
                }

                // If a result set is missing, NextResult returns false and the chosen value stays
                // null rather than throwing.
                if (reader.NextResult())
                {
                    //get back the value in the setting table, which means back which resource was chosen
                    while (reader.Read())
                    {
                        result.ScheduleResourceChosen = reader["VALUE"]?.ToString();
                    }
                }

                if (reader.NextResult())
                {
                    //get back the value in the setting table, which means back which provider was chosen
                    while (reader.Read())
                    {
                        result.ScheduleProviderChosen = reader["VALUE"]?.ToString();
                    }
                }

                if (reader.NextResult())
                {
                    //get back the value in the setting table, which means back which status was chosen
                    while (reader.Read())
                    {
                        result.ScheduleStatusChosen = reader["VALUE"]?.ToString();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// All Provider which is refered from vProvider
        /// </summary>
        public IList<IDName> Providers { get;} = new List<IDName>();

        /// <summary>
        /// AllScheduleResource in this list
        /// </summary>
        public IList<IDName> ScheduleResources { get; } = new List<IDName>();

        /// <summary>
        /// Which ScheduleResource  is chosen
        /// </summary>
        public string ScheduleResourceChosen { get; set; }

        /// <summary>
        /// Which Provider  is chosen
        /// </summary>
        public string ScheduleProviderChosen { get; set; }

        /// <summary>
        /// All ScheduleStatus in this list
        /// </summary>
        public IList<IDName> ScheduleStatus { get; } = new List<IDName>();

        /// <summary>
        /// Which ScheduleStatus  is chosen
        /// </summary>
        public string ScheduleStatusChosen { get; set; }
    }
}
