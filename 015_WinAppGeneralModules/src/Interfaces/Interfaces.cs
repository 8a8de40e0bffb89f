/*
 * Declares the contracts the general modules call for lookups and services: entities, users,
 * providers, locations, workflows, custom fields, messages, upgrades, media import, printing,
 * dashboards and table names. Most lookups take an IGetSequenceNumber or IGMDataContextWrapper
 * from the caller as their data context. Alongside the interfaces sit a few plain types: the
 * UpgradeType outcome, two int-carrying event delegates, the UIListData list row and the
 * member-less DashboardData with its shared Empty instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Modules.CustomFieldManagement;
using WinApp.GeneralModules.Modules.MessageManagement;
using WinApp.Objects;

namespace WinApp.GeneralModules.Interfaces
{
    // The host application's entity (for MelriRel the patient) that messages, tasks and schedules link to.
    public interface IEntityDetailHelper
    {
        string EntityTypeName { get; }
        /// <summary>
        /// This is a factory delegate rather than a control, so callers invoke it to obtain the
        /// picker.
        /// </summary>
        Func<WinApp.Editors.Controls.BaseButtonEdit> EntityButtonEdit { get; }
        /// <summary>
        /// Takes a list of entity IDs and returns their ID-name pairs.
        /// </summary>
        Func<IList<int>, IList<IDName>> GetEntityList { get; }
        Form CreateEntityDetailForm(int entityID, Form ownerForm);
        Form GetApplicationMainForm();
        string GetEntityName(int entityID);
        IList<IDNameCode> GetEntityNames(IGetSequenceNumber dc);
        IList<IDNameCode> GetEntityNamesWithoutInactive(IGetSequenceNumber dc);
        IEnumerable<IDNameCode> GetPatientDirect(IGetSequenceNumber dc);
    }

    /// <summary>
    /// Exposes user lookups as delegates: user names with their inactive state, user names by group
    /// ID, the groups themselves, and the user Guids of a group.
    /// </summary>
    public interface IUserDataHelper
    {
        Func<IGetSequenceNumber, List<InactiveGuidName>> GetUserNames { get; }
        Func<int, List<string>> GetUsersInGroup { get; }
        Func<IGetSequenceNumber, List<IDName>> GetUserGroups { get; }
        Func<IGetSequenceNumber, int, List<Guid>> GetUserGuidsInGroup { get; }
    }

    /// <summary>
    /// Only GetProviderNames takes a data context; the two direct-email lists take none.
    /// </summary>
    public interface IProviderHelper
    {
        List<IDName> GetProviderNames(IGetSequenceNumber dc);
        List<IDName> GetDirectEmailProviderNames();
        List<IDName> GetDirectEmailReferringPhysicianNames();
    }

    public interface ILocationHelper
    {
        IList<IDName> GetLocations(IGetSequenceNumber dc);
        string GetLocationName(IGetSequenceNumber dc, int locationID);
    }

    // Bound by the host application (MelriRel's BussinessManagerNinjectModule); no member is called yet.
    public interface IMultimediaHasAttached
    {
    }

    // Told when an appointment is created or changed, so the host can react (HL7 messages, reminders).
    public interface IApptListener
    {
        /// <summary>
        /// Each call receives the data context and the ID of the schedule row concerned.
        /// </summary>
        void OnCreated(IGMDataContextWrapper dc, int scheduleID);
        void OnUpdated(IGMDataContextWrapper dc, int scheduleID);
    }

    public interface IWorkflowHelper
    {
        List<IDName> GetTasks();
        Form GetTaskForm(int entityID, int taskID);
    }

    public interface IScheduleCustomEntityControlFactory
    {
        Control CreateControl();
    }

    // The host's entity picker placed on the appointment and task screens.
    public interface IScheduleCustomEntityControl
    {
        /// <summary>
        /// The picked entity is held as a nullable ID. SetEditValue takes the same nullable form,
        /// so null is a valid value to set.
        /// </summary>
        int? NullableEntityID { get; }
        void SetEditValue(int? entityID);
    }

    /// <summary>
    /// Appointment values are exposed to custom fields, and every one of them is nullable. The
    /// workflow instance IDs are held together in one string.
    /// </summary>
    public interface ISchedule
    {
        int? CustomFieldEntityID { get; set; }
        int? CustomFieldProviderID { get; set; }
        int? CustomFieldRoomID { get; set; }
        int? CustomFieldReasonID { get; set; }
        int? CustomFieldStatusID { get; set; }
        decimal? CustomFieldValue { get; set; }
        string CustomFieldWorkflowInstanceIDs { get; set; }
    }

    /// <summary>
    /// The message text is exposed read-only: sender, recipients, subject and body, each as a
    /// single string.
    /// </summary>
    public interface IMessage
    {
        string CreatedBy { get; }
        string To { get; }
        string Cc { get; }
        string Subject { get; }
        string Content { get; }
    }

    // An entity that other rows may still refer to, so it cannot be removed.
    public interface IHasAttachedEntity
    {
        /// <summary>
        /// The implementation decides, through the given data context, whether other rows still
        /// refer to the entity.
        /// </summary>
        bool HasAttached(IGMDataContextWrapper dc);
    }

    public interface ICustomFieldService
    {
        IList<string> ForbiddenCustomTabNames { get; }
        int[] RefedIDDataTypeIDs { get; }
        IList<int> UniqueNameCustomEntityTypes { get; }
        string GetEntityTypeName(int entityTypeID);
        /// <summary>
        /// A property descriptor can be found either from a stored data type ID here or from an
        /// editor control's type with GetPropertyByControlType.
        /// </summary>
        CustomFieldPropBase GetPropertyByDataType(int dataTypeID);
        IList<CustomFieldPropBase> FindProperties();
        CustomFieldPropBase GetPropertyByControlType(Type controlType);
        /// <summary>
        /// SetEditValue and GetEditValue move a field's value between a control and its string
        /// form. Only the read takes a data context.
        /// </summary>
        void SetEditValue(Control control, string editValue);
        string GetEditValue(IGMDataContextWrapper dc, Control control);
        /// <summary>
        /// CustomFieldGrid.CreateColumns uses this as the in-cell editor of each grid column;
        /// CreateControl instead builds a standalone control for the field.
        /// </summary>
        RepositoryItem Create_RI_Editor(SlimCustomTabField field);
        Control CreateControl(SlimCustomTabField field);
        DataTypeMenuBase CreateDataTypeMenu(IContainer container, BarManager barManager, bool isSystemReview);
        DataTypeMenuBase CreateDataTypeMenu(IContainer container, BarManager barManager);
        bool IsCustomFieldAttached(IGMDataContextWrapper dc, int fieldID);
        IReadOnlyList<Func<CustomFieldPropBase>> FindCustomFieldFactories();
    }

    public interface IMessageService
    {
        NewMessageDialog CreateNewMessageDialog();
        NewMessageDialog CreateNewMessageDialog(int messageID, MessageOperationType operationType);
        NewMessageDialog CreateNewMessageDialog(bool isPermissionAndAudit, string to);
        ViewMessageDialog CreateViewMessageDialog(SimpleMessage message, Func<SimpleMessage, bool> onDeleted);
        MessageControl CreateMessageControl();
        void RefreshMessage(bool includeMessageListForm);
        MessageTemplateDataBase GetGuide(IGMDataContextWrapper dc, int guideID);
    }

    public interface IBatchScriptUpdator
    {
        ScriptResult ApplyDBUpdate(Form frm, ScriptCallback callback, ScriptData scriptData);
    }

    /// <summary>
    /// Each method picks an UpgradeType for one way database scripts arrive: embedded in the MSP
    /// patch, not embedded, or run as a manual update.
    /// </summary>
    public interface IUpgradeStrategy
    {
        UpgradeType GetUpgradeTypeWhenDBScriptEmbeddedInMsp(Form owner);
        UpgradeType GetUpgradeTypeWhenDBScriptNotEmbeddedInMsp(Form owner);
        UpgradeType GetUpgradeTypeWhenUpdateManually(Form owner);
    }

    /// <summary>
    /// The outcome of an upgrade decision: nothing new, upgrade, skip, or failure.
    /// </summary>
    public enum UpgradeType
    {
        NoNewVersion,
        Upgrade,
        SkipUpgrade,
        Error
    }

    /// <summary>
    /// The dialog is disposable. After ShowDialog, the caller reads the chosen file name and
    /// category from SafeFileName and CategoryID.
    /// </summary>
    public interface IImportOrEditMediaDialog : IDisposable
    {
        string SafeFileName { get; }
        int? CategoryID { get; }
        DialogResult ShowDialog(IWin32Window owner);
    }

    public interface IGMFormFactory
    {
        /// <summary>
        /// Takes the same file name and optional category that the created dialog exposes.
        /// </summary>
        IImportOrEditMediaDialog CreateImportOrEditMediaDialog(string safeFileName, int? categoryID);
    }

    public interface IDashboardContainer
    {
        event EventHandler LayoutUpdated;
        /// <summary>
        /// GetLayout and LoadDraggableLayout exchange the layout as XML, so an XElement taken from
        /// one can be passed to the other.
        /// </summary>
        System.Xml.Linq.XElement GetLayout();
        void LoadDraggableLayout(System.Xml.Linq.XElement layoutXml);
    }

    // The modules a dashboard can hold (ID and Name), and the control of each.
    public interface IDashboardHelper
    {
        IList<IDName> GetModules();
        Control CreateModuleControl(int moduleID);
    }

    public interface ITableHelper
    {
        /// <summary>
        /// GetTableNameWithoutSchema is the form of the table name without the schema prefix.
        /// </summary>
        string GetTableName(Type entityType);
        string GetTableNameWithoutSchema(Type entityType);
    }
}

namespace WinApp.GeneralModules.Modules.MultimediaManagement
{
    public interface IMultimediaPersister
    {
        /// <summary>
        /// Only the data context, file path and multimedia type are required; multimediaType takes
        /// an int such as MultimediaType.ID. showName defaults to empty and isSubmit defaults to
        /// true.
        /// </summary>
        MultimediaWrapper Save(IGMDataContextWrapper dc, string localFileFullPath, int multimediaType,
            int? categoryID = null, int? entityID = null, int? toBeDeletedMultimediaID = null, string showName = "", bool isSubmit = true);
    }
}

namespace WinApp.GeneralModules
{
    public interface IPrinterHelper
    {
        IList<NameCode> GetInstalledPrinters(Form parent, bool showErrorMsg);
    }

    /// <summary>
    /// Both delegates carry one int: a general value, or the ID of a deleted file.
    /// </summary>
    public delegate void IntEventHandler(object sender, int value);

    public delegate void FileDeletedEventHandler(object sender, int fileID);
}

namespace WinApp.GeneralModules.Helpers
{
    public interface IPrintReportHelper
    {
        Action AfterPrintAction { get; set; }
        /// <summary>
        /// Each PrintReport overload adds a parameter to the one before: first the type recorded
        /// for auditing, then a table name for a virtual audited table. ExportReport writes to
        /// pathPDF instead of printing.
        /// </summary>
        void PrintReport<T>(Form parentForm, PrintLayoutType type, IList<T> reportEntities) where T : class;
        void PrintReport<T>(Form parentForm, PrintLayoutType type, IList<T> reportEntities, Type auditedType) where T : class;
        void PrintSingleReport<T>(Form parentForm, T reportEntity, PrintLayout printLayout) where T : class;
        void PrintReport<T>(Form parentForm, PrintLayoutType type, IList<T> reportEntities, Type auditedType, string virtualAuditedTableName) where T : class;
        void ExportReport<T>(PrintLayoutType type, IList<T> reportEntities, Type auditedType, string pathPDF) where T : class;
    }
}

namespace WinApp.GeneralModules.Modules
{
    // A row of a list screen: the listed entity's ID, name, code and whether it is inactive.
    public class UIListData
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public bool Inactive { get; set; }
    }

    // What a dashboard module is told to show again; Empty means "reload your own data".
    public class DashboardData
    {
        /// <summary>
        /// DashboardData has no members, so Empty differs from a new instance only by reference.
        /// </summary>
        public static readonly DashboardData Empty = new DashboardData();
    }
}

namespace WinApp.GeneralModules.Modules.ScheduleManagement
{
    // A status entry of the appointment menu, with the room it applies when it has one.
    public interface IStatusMenuItem
    {
        ScheduleStatus Status { get; }
        ScheduleRoom Room { get; }
    }
}
