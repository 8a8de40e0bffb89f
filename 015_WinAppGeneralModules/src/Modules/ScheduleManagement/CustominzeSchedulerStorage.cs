/*
 * Configures a DevExpress SchedulerStorage so that appointments and resources bind to the
 * application's entities by property name. The constructor runs Initialize, which enables resource
 * sharing and stores resource colors as Color values. It then registers the custom appointment
 * fields, maps the resource properties, loads the active resources and maps the standard
 * appointment properties. Resources are read once, when the storage is constructed.
 */
using DevExpress.XtraScheduler;
using System;
using System.Linq;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules.ScheduleManagement
{
    public class CustominzeSchedulerStorage : SchedulerStorage
    {
        public CustominzeSchedulerStorage(System.ComponentModel.IContainer components) : base(components)
        {
            Initialize();
        }

        private void Initialize()
        {
            // With sharing on, one appointment can belong to several resources, so the ResourceId
            // member mapped in SetAppointmentsMapping holds a set of resource ids rather than one
            // id.
            Appointments.ResourceSharing = true;
            // The mapped Color member is read and written as a Color value rather than as an
            // integer.
            Resources.ColorSaving = ColorSavingType.Color;
            AddCustomFieldsMapping();
            SetResourcesMapping();
            InitResources();
            SetAppointmentsMapping();
        }

        /// <summary>
        /// Each mapping links a custom field to a data member of the same name; the FieldValueType
        /// tells the storage how to convert values, and Object passes ClinicalEncounter through
        /// unconverted.
        /// </summary>
        private void AddCustomFieldsMapping()
        {
            AppointmentCustomFieldMapping mapping = new AppointmentCustomFieldMapping("ID",
                "ID", FieldValueType.Integer);
            Appointments.CustomFieldMappings.Add(mapping);

            mapping = new AppointmentCustomFieldMapping("CustomFieldEntityID", "CustomFieldEntityID",
                FieldValueType.Integer);
            Appointments.CustomFieldMappings.Add(mapping);

            mapping = new AppointmentCustomFieldMapping("CustomFieldReasonID", "CustomFieldReasonID",
                FieldValueType.Integer);
            Appointments.CustomFieldMappings.Add(mapping);

            mapping = new AppointmentCustomFieldMapping("CustomFieldStatusID", "CustomFieldStatusID",
                FieldValueType.Integer);
            Appointments.CustomFieldMappings.Add(mapping);

            mapping = new AppointmentCustomFieldMapping("CustomFieldWorkflowInstanceIDs", "CustomFieldWorkflowInstanceIDs",
               FieldValueType.Integer);
            Appointments.CustomFieldMappings.Add(mapping);

            mapping = new AppointmentCustomFieldMapping("CustomFieldProviderID", "CustomFieldProviderID",
                FieldValueType.Integer);
            Appointments.CustomFieldMappings.Add(mapping);

            mapping = new AppointmentCustomFieldMapping("CustomFieldRoomID", "CustomFieldRoomID",
                FieldValueType.Integer); 
            Appointments.CustomFieldMappings.Add(mapping);

            mapping = new AppointmentCustomFieldMapping("CustomFieldValue", "CustomFieldValue",
                 FieldValueType.String);
            Appointments.CustomFieldMappings.Add(mapping);

            mapping = new AppointmentCustomFieldMapping("ClinicalEncounter", "ClinicalEncounter",
                 FieldValueType.Object);
            Appointments.CustomFieldMappings.Add(mapping);
        }

        private void SetResourcesMapping()
        {
            // Resource objects in the data source must expose members named ID, Name and Color,
            // because these strings are matched against them.
            ResourceMappingInfo mappings = Resources.Mappings;
            mappings.Id = "ID";
            mappings.Caption = "Name";
            mappings.Color = "Color";
        }

        private void InitResources()
        {
            // Gets a data context from the factory returned by L.Get, then loads only active
            // resources; ToList turns the query into a fixed list before binding.
            IGMDataContextWrapper dc = L.Get<IGMDataContextWrapperFactory>().Create(false);
            Resources.DataSource = ScheduleResourceDAO.GetActiveList(dc).ToList();
        }

        private void SetAppointmentsMapping()
        {
            // The storage reads and writes every appointment through these member names, so
            // renaming an entity property means changing the matching string here.
            AppointmentMappingInfo mappings = Appointments.Mappings;
            mappings.Start = "StartTime";
            mappings.End = "EndTime";
            mappings.Subject = "Subject";
            mappings.AllDay = "IsAllDayEvent";
            mappings.Description = "Description";
            mappings.Label = "LabelID";
            mappings.Location = "Location";
            mappings.RecurrenceInfo = "RecurrenceInfo";
            mappings.ReminderInfo = "ReminderInfo";
            mappings.ResourceId = "ResourceId";
            mappings.Status = "StatusID";
            mappings.Type = "EventTypeID";
        }
    }
}
