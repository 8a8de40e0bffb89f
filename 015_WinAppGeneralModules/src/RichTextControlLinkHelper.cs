/*
 * Builds and parses the href strings of HTML anchors used as rich-text links that open a detail
 * form or a workflow task form. The Create methods write "OpenForm?Type=..&ID=.." or
 * "OpenTaskForm?TaskID=..&EntityID=.." hrefs, and the IsTo methods recover the values by finding
 * those keys with IndexOf and slicing between them, so parsing depends on the key order the Create
 * methods write.
 */
using System.Linq;
using WinApp.DataHelpers;
using WinApp.GeneralModules.Interfaces;
using WinApp.Objects;
using WinApp.UICommon;

namespace WinApp.GeneralModules
{
    public static class RichTextControlLinkHelper
    {
        #region Form

        public static string CreateFormHref(System.Type formType, int id, string title)
        {
            // The type is interpolated through Type.ToString, which yields its namespace-qualified
            // name.
            return $"<a href='OpenForm?Type={formType}&ID={id}' title={title}>{title}</a>";
        }

        /// <summary>
        /// Parse at given controlLinkClickEventArgs.Link to check if open Form
        /// </summary>
        /// <param name="link"></param>
        /// <param name="formType"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool IsToOpenFormLink(string link, out string formType, out int id)
        {
            // Out values are set first, so a false result still returns null and -1.
            formType = null;
            id = -1;
            if (StringHelper.IsBlank(link)) return false;

            if (link.StartsWith("OpenForm?"))
            {
                int ixType = link.IndexOf("Type=");
                int ixID = link.IndexOf("&ID");
                // Because the link starts with "OpenForm?", "Type=" cannot sit at index 0. For
                // "OpenForm?Type=A.B&ID=12", ixType is 9, the type is read from 14 up to ixID (17)
                // as "A.B", and the ID is read from 21 as "12".
                if (ixType > 0 && ixID > 0 && ixID > ixType)
                {
                    formType = link.Substring(ixType + "Type=".Length, ixID - (ixType + "Type=".Length));
                    id = NumericHelper.GetInt(link.Substring(ixID + "&ID=".Length));
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Workflow Task

        public static string CreateTaskFormHref(int taskID, int entityID)
        {
            // If no task has this ID, tsk is null and the title and link text come out empty.
            IDName tsk = L.Get<IWorkflowHelper>().GetTasks().FirstOrDefault(e => e.ID == taskID);
            return $"<a href='OpenTaskForm?TaskID={taskID}&EntityID={entityID}' title={tsk?.Name}>{tsk?.Name}</a>";
        }

        /// <summary>
        /// Parse at given controlLinkClickEventArgs.Link to check if open Task Form
        /// </summary>
        /// <param name="link"></param>
        /// <param name="taskID"></param>
        /// <param name="entityID"></param>
        /// <returns></returns>
        public static bool IsToOpenTaskFormLink(string link, out int taskID, out int entityID)
        {
            taskID = -1;
            entityID = -1;
            if (StringHelper.IsBlank(link)) return false;

            if (link.StartsWith("OpenTaskForm?"))
            {
                int ixTask = link.IndexOf("TaskID=");
                int ixEntity = link.IndexOf("&EntityID");
                // For "OpenTaskForm?TaskID=5&EntityID=7", ixTask is 13 and ixEntity is 21, so
                // taskID is read from 20 to 21 as "5" and entityID is read from 31 as "7".
                if (ixTask > 0 && ixEntity > 0 && ixEntity > ixTask)
                {
                    taskID = NumericHelper.GetInt(link.Substring(ixTask + "TaskID=".Length, ixEntity - (ixTask + "TaskID=".Length)));
                    entityID = NumericHelper.GetInt(link.Substring(ixEntity + "&EntityID=".Length));
                    return true;
                }
            }

            return false;
        }

        #endregion
    }
}
