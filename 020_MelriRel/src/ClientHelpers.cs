// What the general modules (015) ask of the client: its folders, its patients, locations and dashboard modules.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.DataAccess.Entities;
using WinApp;
using WinApp.Editors;
using WinApp.Editors.Controls;
using WinApp.GeneralModules;
using WinApp.GeneralModules.Interfaces;
using WinApp.GeneralModules.Modules;
using WinApp.Objects;

namespace MelriRel
{
    public class DBBackupSetting : IDBBackupSetting
    {
        public string GetDBBackupXmlFilePath() => App.GetFileInAppdata("DBBackupSetting.xml");
    }

    public class LocationHelper : ILocationHelper
    {
        public IList<IDName> GetLocations(IGetSequenceNumber dc)
        {
            return dc.GetEntities<Location>().Where(l => !l.Inactive).OrderBy(l => l.Name).Select(l => new IDName { ID = l.ID, Name = l.Name }).ToList();
        }

        public string GetLocationName(IGetSequenceNumber dc, int locationID)
        {
            return dc.GetEntities<Location>().Where(l => l.ID == locationID).Select(l => l.Name).FirstOrDefault();
        }
    }

    // The dashboard offers the modules whose controls 015 holds: the schedule and the tasks (no message module control exists).
    public class DashboardHelper : IDashboardHelper
    {
        public IList<IDName> GetModules() => new List<IDName> { new IDName(DashboardModuleType.Schedule.ID, "Schedule"), new IDName(DashboardModuleType.Task.ID, "Task") };

        public Control CreateModuleControl(int moduleID)
        {
            if (moduleID == DashboardModuleType.Schedule.ID) return new WinApp.GeneralModules.Modules.ScheduleManagement.BaseScheduleDashboardControl();
            if (moduleID == DashboardModuleType.Task.ID) return new WinApp.GeneralModules.Modules.TaskManagement.TaskDashboardControl();
            return null;
        }
    }

    // The patient picker of the appointment and task screens: 004's PatientButtonEdit.
    public class ScheduleCustomEntityControlFactory : IScheduleCustomEntityControlFactory
    {
        public Control CreateControl() => new MelriRel.DataControls.PatientButtonEdit();
    }

    // The quick-add forms the pickers (004) open from their find dialogs: the repository holds none yet, so the
    // find dialogs show no Quick Add button.
    public class QuickAddHelper : WinApp.UICommon.IQuickAddHelper
    {
        public IDictionary<Type, Func<Form>> GetQuickAddForms() => new Dictionary<Type, Func<Form>>();
    }

    // The client's entity is the patient; its detail screen is not in the repository yet.
    public class PatientDetailHelper : IEntityDetailHelper
    {
        private readonly Form _mainForm;

        public PatientDetailHelper(Form mainForm)
        {
            _mainForm = mainForm;
        }

        public string EntityTypeName => "Patient";
        public Func<BaseButtonEdit> EntityButtonEdit => () => new BaseButtonEdit();
        public Func<IList<int>, IList<IDName>> GetEntityList => ids => PatientMgr.GetPatientListName(ids.ToList());
        public Form CreateEntityDetailForm(int entityID, Form ownerForm) => null;
        public Form GetApplicationMainForm() => _mainForm;
        public string GetEntityName(int entityID) => PatientMgr.GetPatientName(entityID);

        public IList<IDNameCode> GetEntityNames(IGetSequenceNumber dc) => GetNames(dc, false);
        public IList<IDNameCode> GetEntityNamesWithoutInactive(IGetSequenceNumber dc) => GetNames(dc, true);
        public IEnumerable<IDNameCode> GetPatientDirect(IGetSequenceNumber dc) => GetNames(dc, true);

        private static IList<IDNameCode> GetNames(IGetSequenceNumber dc, bool activeOnly)
        {
            return (from p in dc.GetEntities<Patient>()
                    join o in dc.GetEntities<PersOrg>() on p.PersOrgID equals o.ID
                    where !p.IsDeleted && (!activeOnly || !p.IsArchived)
                    orderby o.Name
                    select new IDNameCodeEntity(p.ID, o.Name, o.Code)).ToList<IDNameCode>();
        }
    }

    // The client's workflow task screens are not in the repository: a task is named by the description of the first step giving it, and opens no screen.
    public class WorkflowHelper : IWorkflowHelper
    {
        public List<IDName> GetTasks()
        {
            using (var dc = new WinApp.GeneralModules.DataAccess.GMDataContext())
                return dc.WorkflowTasks.OrderBy(t => t.ID).AsEnumerable().GroupBy(t => t.TaskID).Select(g => new IDName(g.Key, g.First().Description)).ToList();
        }
        public Form GetTaskForm(int entityID, int taskID) => null;
    }
}
