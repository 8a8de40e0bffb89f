/*
 * Adds behaviour to the mapped entity classes through partial classes. This covers validation into
 * a ModelStateDictionary keyed by field name, HasAttached checks that tell whether other rows
 * still refer to a row, and copy or map steps that move values onto another instance with
 * AutoMapper. Most validations start from Rules.Required and add further errors to the same
 * dictionary. Several members query the data context passed in, and some map steps also schedule
 * deletes, inserts or related-row lookups in it, which take effect only when that context is
 * submitted. Messages, workflows and tasks also get builders that assemble new child rows in
 * memory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AutoMapper;
using WinApp.DataAccess;
using WinApp.DataAccess.Interfaces;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Email;
using WinApp.GeneralModules.Interfaces;
using WinApp.GeneralModules.Modules.MessageManagement;
using WinApp.Objects;
using WinApp.UICommon;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    // Rules of the mapped rows: copying onto a tracked row, validation, what still refers to a row.
    internal static class Rules
    {
        /// <summary>
        /// Returns a new dictionary that is empty when the value is not blank, so callers can add
        /// more errors to it. A blank Name gives the error "Name is required." under the key
        /// "Name".
        /// </summary>
        public static ModelStateDictionary Required(string value, string field)
        {
            var result = new ModelStateDictionary();
            if (StringHelper.IsBlank(value))
                result.AddModelError(field, field + " is required.");
            return result;
        }
    }

    public partial class CustomTab : IHasAttachedEntity, INameCodeEntity
    {
        /// <summary>
        /// Goes through SlimCustomTab.Create, so the copy's fields come out ordered by Sequence.
        /// </summary>
        public SlimCustomTab ToSlim() => SlimCustomTab.Create(this);

        // A detached copy with copies of its fields (read from dc when none are loaded), for previews.
        public CustomTab CopyTo(IGMDataContextWrapper dc)
        {
            var copy = new CustomTab();
            Mapper.Map(this, copy);
            // Uses the fields in memory when some are loaded or the tab is new (ID of 0 or below),
            // and otherwise reads this tab's fields from dc. A saved tab whose set is empty
            // therefore still gets its stored fields.
            var fields = CustomTabFields.Count > 0 || ID <= 0 ? CustomTabFields.ToList() : dc.CustomTabFields.Where(f => f.TabID == ID).ToList();
            foreach (var field in fields)
                copy.CustomTabFields.Add(field.CopyTo(true));
            return copy;
        }

        /// <summary>
        /// Only the name is checked.
        /// </summary>
        public ModelStateDictionary Validate(IGetSequenceNumber dc) => Rules.Required(Name, "Name");

        /// <summary>
        /// dc is not used; only the column values are copied.
        /// </summary>
        public void Map(CustomTab target, IGMDataContextWrapper dc) => Mapper.Map(this, target);

        // A tab holding entered data cannot be removed.
        public bool HasAttached(IGMDataContextWrapper dc) => dc.CustomFieldDatas.Any(d => d.TabID == ID);
    }

    public partial class CustomTabField : IHasAttachedEntity, IIDNameEntity, IValidateEntity
    {
        /// <summary>
        /// List values "Red" and "Blue" give "Red,Blue".
        /// </summary>
        public string JoinedListDataNames => string.Join(",", CustomFieldListDatas.Select(x => x.Name));

        // Shown in the designer grid: the data type's name and the list values as typed.
        public string DataType { get; set; }
        /// <summary>
        /// ListNames holds the typed list, as the comment above says.
        /// </summary>
        public string ListNames { get; set; }

        /// <summary>
        /// Goes through SlimCustomTabField.Create, which also copies the list values.
        /// </summary>
        public SlimCustomTabField ToSlim() => SlimCustomTabField.Create(this);

        // A detached copy with its list values; keepID false makes it a new field.
        public CustomTabField CopyTo(bool keepID)
        {
            var copy = new CustomTabField();
            Mapper.Map(this, copy);
            // These three are set again after Mapper.Map, so the copy has them whatever the
            // mapping does with them.
            copy.TabID = TabID;
            copy.DataType = DataType;
            copy.ListNames = ListNames;
            // With ID 0 the copy is treated as a new field on insert; its list values below get ID
            // 0 as well.
            if (!keepID) copy.ID = 0;
            foreach (var data in CustomFieldListDatas)
                copy.CustomFieldListDatas.Add(new CustomFieldListData { ID = keepID ? data.ID : 0, Name = data.Name, IsPrivate = data.IsPrivate, Sequence = data.Sequence });
            return copy;
        }

        // The field's columns and its list values: new ones are added, kept ones take the typed name, removed ones are deleted.
        public void Map(CustomTabField target, IGMDataContextWrapper dc)
        {
            Mapper.Map(this, target);
            // Target values with a stored ID that no longer appears among this field's values are
            // collected into a list first, then scheduled for deletion in dc. Values with ID 0 are
            // never deleted here.
            foreach (var gone in target.CustomFieldListDatas.Where(t => t.ID > 0 && CustomFieldListDatas.All(d => d.ID != t.ID)).ToList())
                dc.DeleteOnSubmit(gone);
            foreach (var data in CustomFieldListDatas)
            {
                // A value with ID 0, or one whose ID the target lacks, gets a new row. If the
                // target has IDs 1 and 2 and this field has 2 and a new value, 1 is deleted, 2 is
                // renamed and one row is added.
                var to = data.ID > 0 ? target.CustomFieldListDatas.FirstOrDefault(t => t.ID == data.ID) : null;
                if (to == null) target.CustomFieldListDatas.Add(to = new CustomFieldListData());
                to.Name = data.Name; to.IsPrivate = data.IsPrivate; to.Sequence = data.Sequence;
            }
        }

        /// <summary>
        /// A field is in use when data rows were entered for it or the custom field service reports
        /// it attached.
        /// </summary>
        public bool HasAttached(IGMDataContextWrapper dc) => dc.CustomFieldDatas.Any(d => d.FieldID == ID) || L.Get<ICustomFieldService>().IsCustomFieldAttached(dc, ID);

        public ModelStateDictionary Validate(IGetSequenceNumber dc)
        {
            var result = Rules.Required(Name, "Name");
            // The range is compared only when both ends parse as decimals. "10" to "5" is an
            // error, while "abc" to "5", or a missing end, is not checked.
            if (decimal.TryParse(RangeStart, out var start) && decimal.TryParse(RangeEnd, out var end) && start > end)
                result.AddModelError("RangeStart", "The range start must not be greater than the range end.");
            // A missing length is allowed; only a negative one is an error.
            if (Length.HasValue && Length < 0)
                result.AddModelError("Length", "The length must not be negative.");
            return result;
        }
    }

    public partial class CustomFieldListData : IHasAttachedEntity, IIDNameEntity, IValidateEntity
    {
        // The list value is stored in the data rows by its ID.
        public bool HasAttached(IGMDataContextWrapper dc)
        {
            // ID 12 matches data rows of the same field whose Data is exactly "12".
            var id = ID.ToString();
            return dc.CustomFieldDatas.Any(d => d.FieldID == FieldID && d.Data == id);
        }

        public ModelStateDictionary Validate(IGetSequenceNumber dc)
        {
            var result = Rules.Required(Name, "Name");
            // Names must be unique within one field; the row's own ID is excluded, so re-saving an
            // unchanged value passes. The duplicate check runs only when the name is not blank, so
            // a blank name gets only the required error.
            if (!StringHelper.IsBlank(Name) && dc.GetEntities<CustomFieldListData>().Any(x => x.FieldID == FieldID && x.ID != ID && x.Name == Name))
                result.AddModelError("Name", "The name already exists.");
            return result;
        }
    }

    public partial class CustomFieldData : INestAuditEntity
    {
        /// <summary>
        /// A plain column copy with no related rows.
        /// </summary>
        public void Map(CustomFieldData target) => Mapper.Map(this, target);
    }

    public partial class Schedule : ISchedule, IValidateEntity, IIDEntity
    {
        // The reason is set through its row of the target's context, so the mapping leaves the key alone.
        public void Map(Schedule target, IGMDataContextWrapper dc)
        {
            Mapper.Map(this, target);
            // With no reason ID, the target's reason becomes null. An ID that dc does not know
            // also gives null.
            target.ScheduleReason = CustomFieldReasonID.HasValue ? dc.ScheduleReasons.FirstOrDefault(r => r.ID == CustomFieldReasonID.Value) : null;
            // Clears the key as well when there is no reason.
            if (!CustomFieldReasonID.HasValue) target.CustomFieldReasonID = null;
        }

        // The resources an appointment is booked on: the resource set's IDs, else its single resource.
        public IList<int> ResourceIDs
        {
            get
            {
                var ids = new List<int>();
                if (ResourceSet != null)
                {
                    // Each child element whose last attribute parses as an integer adds that
                    // integer. For example, an element whose last attribute is "7" adds 7, and
                    // elements without a numeric last attribute are skipped.
                    foreach (var element in ResourceSet.Elements())
                    {
                        if (element.LastAttribute != null && int.TryParse(element.LastAttribute.Value, out var id)) ids.Add(id);
                    }
                }
                // ResourceId is used only when the set gives no IDs, so a schedule with both
                // returns the set's IDs alone.
                if (ids.Count == 0 && ResourceId.HasValue) ids.Add(ResourceId.Value);
                return ids;
            }
        }

        /// <summary>
        /// Writes the audit values into four controls. A missing date shows as an empty text, and
        /// the names are shown as they are.
        /// </summary>
        public void UpdateControls(System.Windows.Forms.Control createdBy, System.Windows.Forms.Control createdDate, System.Windows.Forms.Control modifiedBy, System.Windows.Forms.Control modifiedDate)
        {
            createdBy.Text = CreatedBy;
            createdDate.Text = CreatedDate.HasValue ? DateTimeHelper.FormatDateTime(CreatedDate.Value) : string.Empty;
            modifiedBy.Text = ModifiedBy;
            modifiedDate.Text = ModifiedDate.HasValue ? DateTimeHelper.FormatDateTime(ModifiedDate.Value) : string.Empty;
        }

        // Set while a parser fills the schedule, so the end time it read is kept.
        public bool PreventCalculateEndTime { get; set; }

        // The end time from the start and the duration ("H" hours, "M" minutes), unless prevented.
        public void CalculateEndTime()
        {
            // An unknown unit code gives null, which leaves EndTime unchanged, as does a missing
            // duration.
            var unit = Enums.DurationUnit.FromCode(DurationUnit);
            if (PreventCalculateEndTime || !Duration.HasValue || unit == null) return;
            EndTime = StartTime + new BizEntities.DurationValue(Duration, unit).Interval;
        }

        // The scheduler's reminder data for an alert 15 minutes before the start.
        public static string GetReminderInfo(DateTime startTime)
        {
            // A start of 10:00 gives an AlertTime of 09:45 in the invariant "MM/dd/yyyy HH:mm:ss"
            // format and a TimeBeforeStart of "00:15:00". The XML is written without indentation.
            var before = TimeSpan.FromMinutes(15);
            return new System.Xml.Linq.XElement("Reminders", new System.Xml.Linq.XElement("Reminder",
                new System.Xml.Linq.XAttribute("AlertTime", (startTime - before).ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)),
                new System.Xml.Linq.XAttribute("TimeBeforeStart", before.ToString()))).ToString(System.Xml.Linq.SaveOptions.DisableFormatting);
        }

        // Puts this copy's values back onto the stored schedule.
        public void CopyTo(ref Schedule target) => Mapper.Map(this, target);

        public ModelStateDictionary Validate(IGetSequenceNumber dc)
        {
            var result = new ModelStateDictionary();
            // Equal start and end times pass; only an end before the start is an error.
            if (EndTime < StartTime)
                result.AddModelError("EndTime", "The end time must not be earlier than the start time.");
            return result;
        }
    }

    public partial class ScheduleReason : IValidateEntity, IIDNameEntity, IHasAttachedEntity
    {
        // Colours too dark for the appointment text to be read on.
        public static IList<System.Drawing.Color> GetDarkColors() => new[]
        {
            System.Drawing.Color.Black, System.Drawing.Color.Navy, System.Drawing.Color.DarkBlue, System.Drawing.Color.MidnightBlue,
            System.Drawing.Color.Maroon, System.Drawing.Color.DarkGreen, System.Drawing.Color.Indigo, System.Drawing.Color.DarkSlateGray
        };

        /// <summary>
        /// The stored text is read as an HTML colour such as "#FF0000" or a colour name; an empty
        /// value gives Color.Empty.
        /// </summary>
        public System.Drawing.Color GetColor() => string.IsNullOrEmpty(Color) ? System.Drawing.Color.Empty : System.Drawing.ColorTranslator.FromHtml(Color);

        /// <summary>
        /// True only for a positive duration with a unit code that DurationUnit.FromCode
        /// recognises.
        /// </summary>
        public bool HasDuration() => Duration > 0 && DurationUnit != null && Enums.DurationUnit.FromCode(DurationUnit) != null;

        // The end of an appointment of this reason starting at start; "H" counts hours, "M" minutes.
        public DateTime AddDuration(DateTime start)
        {
            // Without a usable duration the appointment ends when it starts.
            if (!HasDuration()) return start;
            return start + new BizEntities.DurationValue(Duration, Enums.DurationUnit.FromCode(DurationUnit)).Interval;
        }

        /// <summary>
        /// A reason still chosen on any schedule counts as attached.
        /// </summary>
        public bool HasAttached(IGMDataContextWrapper dc) => dc.Schedules.Any(x => x.CustomFieldReasonID == ID);

        public ModelStateDictionary Validate(IGetSequenceNumber dc)
        {
            var result = Rules.Required(Name, "Name");
            // Zero and a missing duration are allowed; only negative values are errors.
            if (Duration.HasValue && Duration < 0)
                result.AddModelError("Duration", "The duration must not be negative.");
            // Reason names must be unique across all reasons, excluding this row's own ID.
            if (!StringHelper.IsBlank(Name) && dc.GetEntities<ScheduleReason>().Any(x => x.ID != ID && x.Name == Name))
                result.AddModelError("Name", "The name already exists.");
            return result;
        }
    }

    public partial class ScheduleRoom : IHasAttachedEntity { public bool HasAttached(IGMDataContextWrapper dc) => dc.Schedules.Any(x => x.CustomFieldRoomID == ID); }

    public partial class ScheduleStatus : IHasAttachedEntity
    {
        /// <summary>
        /// Reads the stored colour the same way as ScheduleReason.GetColor.
        /// </summary>
        public System.Drawing.Color GetColor() => string.IsNullOrEmpty(Color) ? System.Drawing.Color.Empty : System.Drawing.ColorTranslator.FromHtml(Color);

        /// <summary>
        /// A status still set on any schedule counts as attached.
        /// </summary>
        public bool HasAttached(IGMDataContextWrapper dc) => dc.Schedules.Any(x => x.CustomFieldStatusID == ID);
    }

    public partial class ScheduleResource : IHasAttachedEntity, IIDNameEntity { public bool HasAttached(IGMDataContextWrapper dc) => dc.funIsScheduleResourceExist(ID) == true; }

    public partial class ScheduleReasonWorkflowMapping
    {
        // What the mapping grid checks before a row is kept: a status and at least one workflow.
        public ModelStateDictionary ValidateOnUI(IGetSequenceNumber dc)
        {
            var result = new ModelStateDictionary();
            // Both checks are made, so a row missing both the status and the workflows gets two
            // errors.
            if (!ScheduleStatusID.HasValue)
                result.AddModelError("ScheduleStatusID", "Please select a status.");
            if (StringHelper.IsBlank(WorkflowIDs))
                result.AddModelError("WorkflowIDs", "Please select at least one workflow.");
            return result;
        }
    }

    public partial class ScheduleRoom : IEntity { public ModelStateDictionary Validate(IGetSequenceNumber dc) => Rules.Required(Name, "Name"); }

    public partial class ScheduleStatus : IEntity { public ModelStateDictionary Validate(IGetSequenceNumber dc) => Rules.Required(Name, "Name"); }

    public partial class ScheduleResource : IEntity { public ModelStateDictionary Validate(IGetSequenceNumber dc) => Rules.Required(Name, "Name"); }

    public partial class MultimediaCategory : IEntity { public ModelStateDictionary Validate(IGetSequenceNumber dc) => Rules.Required(Name, "Name"); }

    public partial class ScheduleReasonWorkflowMapping : IEntity { public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary(); }

    public partial class ScheduleReason : IEntity { }

    public partial class Multimedia : IHasAttachedEntity, IValidateEntity
    {
        /// <summary>
        /// The disk name is the file name with its extension and the shown name is the same without
        /// it. A path ending in "scan.pdf" gives "scan.pdf" and "scan".
        /// </summary>
        public static Multimedia CreateInstance(int multimediaType, int? categoryID, int? entityID, string internalName)
        {
            return new Multimedia
            {
                TypeID = multimediaType,
                CategoryID = categoryID,
                EntityID = entityID,
                NameInDisk = Path.GetFileName(internalName),
                ShowName = Path.GetFileNameWithoutExtension(internalName),
                CreatedDate = DateTime.Now,
                CreatedBy = App.UserName
            };
        }

        // The stored bytes, uncompressed; null when the content is kept outside the database.
        public byte[] GetContent(IGMDataContextWrapper dc)
        {
            // Reads the content row from dc. SaveContentToDisk instead uses the content already
            // reached through the association.
            var content = dc.MultimediaContents.FirstOrDefault(c => c.MultimediaID == ID);
            if (content?.Content == null) return null;
            var bytes = content.Content.ToArray();
            // Stored bytes marked as compressed are decompressed before they are returned.
            return content.IsCompressed ? bytes.Decompress() : bytes;
        }

        /// <summary>
        /// Returns false and writes nothing when there are no stored bytes. Otherwise it creates
        /// the target folder, writes the uncompressed bytes and overwrites any existing file.
        /// </summary>
        public bool SaveContentToDisk(string filePath)
        {
            var content = MultimediaContent;
            if (content?.Content == null) return false;
            var bytes = content.Content.ToArray();
            IOHelper.CreateDirectory(Path.GetDirectoryName(filePath));
            File.WriteAllBytes(filePath, content.IsCompressed ? bytes.Decompress() : bytes);
            return true;
        }

        // A file attached to a message or chosen in a custom field cannot be removed.
        public bool HasAttached(IGMDataContextWrapper dc)
        {
            var id = ID.ToString();
            // A custom field value points to the file when its Data is the file's ID as text and
            // its field is of the multimedia data type.
            return dc.MessageAttachments.Any(a => a.FileID == ID)
                || dc.CustomFieldDatas.Any(d => d.Data == id && dc.CustomTabFields.Any(f => f.ID == d.FieldID && f.DataTypeID == CustomFieldDataTypeID.Multimedia.ID));
        }

        public ModelStateDictionary Validate(IGetSequenceNumber dc)
        {
            // The required error for the disk name is reported under "File".
            var result = Rules.Required(NameInDisk, "File");
            // A missing shown name is allowed; one of 201 characters or more is an error.
            if (ShowName != null && ShowName.Length > 200)
                result.AddModelError("ShowName", "The name must not be longer than 200 characters.");
            return result;
        }
    }

    public partial class PrintLayout : IHasAttachedEntity, INameCodeEntity
    {
        // The layout as a new stream for the report designer; the caller disposes it.
        public MemoryStream PrintMemoryContent => PrintContent == null ? null : new MemoryStream(System.Text.Encoding.UTF8.GetBytes(PrintContent));

        // Built-in layouts stay.
        public bool HasAttached(IGMDataContextWrapper dc) => IsSystem;

        /// <summary>
        /// Type must be the exact name of a PrintLayoutType member, because Enum.IsDefined compares
        /// names of a string value with case.
        /// </summary>
        public ModelStateDictionary Validate(IGetSequenceNumber dc)
        {
            var result = Rules.Required(Name, "Name");
            if (StringHelper.IsBlank(Type) || !Enum.IsDefined(typeof(PrintLayoutType), Type))
                result.AddModelError("Type", "The layout type is unknown.");
            if (StringHelper.IsBlank(PrintContent))
                result.AddModelError("PrintContent", "The layout is empty.");
            return result;
        }
    }

    public partial class MessageAttachment
    {
        /// <summary>
        /// Null when no multimedia row has this attachment's file ID.
        /// </summary>
        public Multimedia GetMultimedia(IGetSequenceNumber dc) => dc.GetEntities<Multimedia>().FirstOrDefault(m => m.ID == FileID);
    }

    public partial class MessageTemplate : INameCodeEntity
    {
        // A new, unsaved template with this one's content, tracked by the given context.
        public MessageTemplate Copy(IGMDataContextWrapper dc)
        {
            // ID 0 and a null TimeStamp make the copy a new row with a fresh rowversion, and the
            // audit columns are set for the current user.
            var copy = Mapper.Map<MessageTemplate>(this);
            copy.ID = 0;
            copy.TimeStamp = null;
            copy.CreatedDate = DateTime.Now;
            copy.CreatedBy = App.UserName;
            copy.ModifiedDate = DateTime.Now;
            copy.ModifiedBy = App.UserName;
            // The insert happens only when dc is submitted.
            dc.InsertOnSubmit(copy);
            return copy;
        }

        public ModelStateDictionary Validate(IGetSequenceNumber dc)
        {
            var result = Rules.Required(Name, "Name");
            // The code must be unique only among templates not marked deleted, so a deleted
            // template's code can be reused.
            if (!StringHelper.IsBlank(Code) && dc.GetEntities<MessageTemplate>().Any(x => x.ID != ID && x.Code == Code && !x.IsDeleted))
                result.AddModelError("Code", "The code already exists.");
            return result;
        }
    }

    // A multimedia row with a check box, for pick lists.
    public class vCheckedMultimedia
    {
        public int ID { get; set; }
        public int TypeID { get; set; }
        public int? CategoryID { get; set; }
        public int? EntityID { get; set; }
        public string ShowName { get; set; }
        public string NameInDisk { get; set; }
        public DateTime CreatedDate { get; set; }
        public bool Checked { get; set; }
    }

    public partial class Message : IMessage
    {
        // The files chosen for the message; those not stored yet carry IDs of zero and below.
        public List<AttachmentFileInfo> AttachmentFiles { get; } = new List<AttachmentFileInfo>();

        /// <summary>
        /// New files get IDs below every ID in use, as GetNewFileID works out.
        /// </summary>
        public void AddAttachmentFile(string name, string path) => AttachmentFiles.Add(new AttachmentFileInfo(GetNewFileID(), name, path));

        // Fills a reply or forward from the source message: recipients, subject, attachments and the quoted text.
        public void AssignToCCSubjectAttaches(IGMDataContextWrapper dc, MessageOperationType operationType, Message source, IList<InactiveGuidName> users)
        {
            if (source == null) return;
            // A null producer means this operation type fills nothing, and the message stays
            // unchanged.
            var producer = MessageForwardReplyProducer.CreateInstance(operationType, source);
            if (producer == null) return;
            // Each part is overwritten only when the producer supplies it, so values already set
            // stay otherwise. Attachments are added to any files already chosen.
            if (producer.TryGetTo(users, out var to)) To = to;
            if (producer.TryGetCc(out var cc)) Cc = cc;
            if (producer.TryGetSubject(out var subject)) Subject = subject;
            if (producer.TryGetAttachments(dc, out var files)) AttachmentFiles.AddRange(files);
            // The quoted text always replaces the content, and priority and entity are always
            // taken from the source.
            Content = MessageHelper.CreateIncludedMessage(source);
            PriorityID = source.PriorityID;
            EntityID = source.EntityID;
        }

        // Takes subject, content, priority and recipients from a message guide.
        public void CopyFromGuide(IGMDataContextWrapper dc, int guideID)
        {
            var guide = dc.MessageTemplates.FirstOrDefault(t => t.ID == guideID);
            // An unknown guide ID leaves the message unchanged.
            if (guide != null) Mapper.Map(guide, this);
        }

        // An Outlook mail for the e-mail addresses among the recipients; null when there are none.
        public OutlookMail CreateOutlookMail()
        {
            var to = Recipient.GetEmailRecipients(To);
            var cc = Recipient.GetEmailRecipients(Cc);
            var bcc = Recipient.GetEmailRecipients(Bcc);
            // Only e-mail recipients count; a message addressed only to users gives null.
            if (to.Count + cc.Count + bcc.Count == 0) return null;
            // Addresses are joined with ";". Only attachments that have a local path are passed,
            // and the priority ID is cast directly to the e-mail priority enum.
            return new OutlookMail(Subject, string.Join(";", to), string.Join(";", cc), string.Join(";", bcc), Content,
                AttachmentFiles.Where(f => !string.IsNullOrEmpty(f.Path)).ToList(), null, (WinApp.Email.EmailPriorities)PriorityID);
        }

        /// <summary>
        /// With no files this gives -1. With files of IDs -1 and -3 it gives -4. With a single
        /// stored file of ID 5, Math.Min caps at 0 and it gives -1.
        /// </summary>
        public int GetNewFileID() => Math.Min(0, AttachmentFiles.Count == 0 ? 0 : AttachmentFiles.Min(f => f.MediaID)) - 1;

        // Each user named in To, Cc or Bcc gets the message once, unread, in the inbox.
        public void AddUserMessagesForToCcBcc(List<InactiveGuidName> users)
        {
            var recipients = Recipient.GetUserRecipients(users, To)
                .Concat(Recipient.GetUserRecipients(users, Cc))
                .Concat(Recipient.GetUserRecipients(users, Bcc));
            // Distinct means a user named in both To and Cc gets a single row.
            foreach (var userID in recipients.Select(r => r.Guid).Distinct())
            {
                // A user who already has an inbox row for this message is skipped, so calling this
                // again adds no duplicates.
                if (UserMessages.Any(um => um.UserID == userID && um.BoxTypeID == (int)MessageBoxType.Inbox)) continue;
                UserMessages.Add(new UserMessage { UserID = userID, BoxTypeID = (int)MessageBoxType.Inbox, IsRead = false, ModifiedDate = DateTime.Now });
            }
        }
    }

    public partial class Workflow : INameCodeEntity
    {
        public ModelStateDictionary Validate(IGetSequenceNumber dc)
        {
            var result = Rules.Required(Name, "Name");
            // A blank code is allowed; a non-blank code must be unique among the other workflows.
            if (!StringHelper.IsBlank(Code) && dc.GetEntities<Workflow>().Any(x => x.ID != ID && x.Code == Code))
                result.AddModelError("Code", "The code already exists.");
            return result;
        }

        public WorkflowInstance CreateNotStartedWorkflowInstance(int? relatedEntityID)
        {
            // An instance tied to this workflow, with not-started copies of all its steps; nothing
            // is saved here.
            var instance = new WorkflowInstance
            {
                WorkflowID = ID,
                WorkFlowName = Name,
                RelatedEntityID = relatedEntityID,
                StatusID = (int)WorkflowStatus.NotStarted,
                CreatedDate = DateTime.Now,
                CreatedBy = App.UserName
            };
            instance.WorkflowInstanceTasks.AddRange(CreateNotStartedWorkflowInstanceTasks());
            return instance;
        }

        // One instance step per workflow step, in order.
        public IList<WorkflowInstanceTask> CreateNotStartedWorkflowInstanceTasks()
        {
            // Steps are sorted by Sequence and numbered from 0 in OrderNo, while Sequence itself
            // is kept. Sequences 10, 20 and 30 give OrderNo 0, 1 and 2.
            return WorkflowTasks.OrderBy(t => t.Sequence).Select((t, i) => new WorkflowInstanceTask
            {
                TaskID = t.TaskID,
                Sequence = t.Sequence,
                OrderNo = i,
                AssignedToUserGroupID = t.AssignedToUserGroupID,
                AssignedToUserID = t.AssignedToUserID,
                DueInDays = t.DueInDays,
                Description = t.Description,
                StatusID = (int)TaskStatus.NotStarted
            }).ToList();
        }
    }

    public partial class WorkflowInstance
    {
        /// <summary>
        /// A plain cast of the stored status ID.
        /// </summary>
        public WorkflowStatus Status => (WorkflowStatus)StatusID;

        /// <summary>
        /// Unlike Workflow.CreateNotStartedWorkflowInstance, this sets no WorkflowID and adds no
        /// steps.
        /// </summary>
        public static WorkflowInstance CreateNotStartedWorkflowInstance(string workflowName, int entityID)
        {
            return new WorkflowInstance
            {
                WorkFlowName = workflowName,
                RelatedEntityID = entityID,
                StatusID = (int)WorkflowStatus.NotStarted,
                CreatedDate = DateTime.Now,
                CreatedBy = App.UserName
            };
        }
    }

    public partial class WorkflowInstanceTask
    {
        // The assignee can still be changed while the step has not given a task.
        public bool EditableAssignedUser => Tasks.Count == 0;

        /// <summary>
        /// True only when neither a user nor a group is set.
        /// </summary>
        public bool NotAssignedToUserOrUserGroup => !AssignedToUserGroupID.HasValue && !AssignedToUserID.HasValue;

        // The task a started workflow step gives: named after the step and the entity, for the assigned user or every user of the group.
        public Task CreateTask(IGMDataContextWrapper dc, IList<IDName> tasks, WorkflowInstance workflowInstance, string entityTypeName, string entityName)
        {
            // The step's Description is used as the task name when tasks is null or has no entry
            // for TaskID.
            var taskName = tasks?.FirstOrDefault(t => t.ID == TaskID)?.Name ?? Description;
            var task = new Task
            {
                Subject = taskName + " - " + entityTypeName + ": " + entityName,
                Description = Description,
                EntityID = workflowInstance.RelatedEntityID,
                StatusID = (int)TaskStatus.NotStarted,
                PriorityID = (int)TaskPriority.Normal,
                PercentCompleted = 0,
                StartDate = DateTime.Today,
                DueDate = DueInDays.HasValue ? DateTime.Today.AddDays(DueInDays.Value) : (DateTime?)null,
                CreatorID = App.UserGID,
                CreatedDate = DateTime.Now,
                ModifiedBy = App.UserName,
                ModifiedDate = DateTime.Now
            };
            var userIDs = new List<Guid>();
            // A directly assigned user takes precedence over the group. With neither, the task has
            // no users.
            if (AssignedToUserID.HasValue)
                userIDs.Add(AssignedToUserID.Value);
            else if (AssignedToUserGroupID.HasValue)
                userIDs.AddRange(L.Get<IUserDataHelper>().GetUserGuidsInGroup(dc, AssignedToUserGroupID.Value));
            // Distinct keeps a user who appears more than once in the group from getting two task
            // rows.
            foreach (var id in userIDs.Distinct())
                task.TaskUsers.Add(new TaskUser { UserID = id });
            return task;
        }
    }

    public partial class Task : IValidateEntity
    {
        /// <summary>
        /// Filled by callers for display; it is not set anywhere here.
        /// </summary>
        public string EntityName { get; set; }

        public string GetTaskUserNames(IList<InactiveGuidName> users)
        {
            if (users == null) return string.Empty;
            // Users not found in the list are left out, and the rest are sorted by name. A null
            // list gives an empty string.
            return string.Join(", ", TaskUsers.Select(tu => users.FirstOrDefault(u => u.Guid == tu.UserID)?.Name).Where(n => n != null).OrderBy(n => n));
        }

        /// <summary>
        /// Sorted by Guid value, so the result does not depend on the order in which the task users
        /// were added.
        /// </summary>
        public IList<Guid> GetOrderedTaskUserIDCollection() => TaskUsers.Select(u => u.UserID).OrderBy(u => u).ToList();

        public ModelStateDictionary Validate(IGetSequenceNumber dc)
        {
            var result = Rules.Required(Subject, "Subject");
            // Compared only when both dates are set; a due date equal to the start date passes.
            if (StartDate.HasValue && DueDate.HasValue && DueDate < StartDate)
                result.AddModelError("DueDate", "The due date must not be earlier than the start date.");
            // The bounds are inclusive: 0 and 100 pass, while -1 and 101 are errors.
            if (PercentCompleted < 0 || PercentCompleted > 100)
                result.AddModelError("PercentCompleted", "The percent completed must be between 0 and 100.");
            return result;
        }
    }
}
