/*
 * Reads and saves telehealth call records for patients, together with their notes, attachments and
 * participants, through an IDataContextWrapper. SaveOrUpdate finds a stored call by its
 * UpdoxCallID. If one exists, it maps the incoming entity onto it and syncs the child collections.
 * Each child sync uses a SequenceCalculator built from stored keys and incoming keys. Attachments
 * are matched by AttachmentID, and participants by a Category_ParticipantID key. The static
 * queries list attachments whose content is still empty, fetch one attachment, or project
 * attachment metadata. Every write path sets dc.MainAuditedTable before calling SubmitChanges.
 */
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using WinApp.DataAccess;
using WinApp.DataHelpers;
using System.Xml.Linq;
using System;
using System.Data.Linq;

namespace MelriRel.BussinessManager.Dictionaries
{
    public class PatientTeleHealthMgr : BasePatientMgr
    {
        private PatientTeleHealthMgr() { }

        /// <summary>
        /// Each read of this property creates a new instance, because the private constructor
        /// leaves this as the only way to get one.
        /// </summary>
        public static PatientTeleHealthMgr Instance
        {
            get
            {
                return new PatientTeleHealthMgr();
            }
        }


        /// <summary>
        /// Joins calls to their attachments and keeps those of the given call whose Content is null
        /// or zero-length. For example, if a call has three attachments and one already holds
        /// bytes, two AttachmentIDs come back.
        /// </summary>
        public static IList<string> GetUpdoxAttachmentIDs(IDataContextWrapper dc, string callID)
        {
            return dc.GetEntities<PatientTeleHealth>()
                .Join(dc.GetEntities<PatientTeleHealthAttachment>(), teleHealth => teleHealth.ID, attachment => attachment.PatientTeleHealthID, (teleHealth, attachment) => new { teleHealth, attachment })
                .Where(x => x.teleHealth.UpdoxCallID == callID && (x.attachment.Content == null || x.attachment.Content.Length == 0))
                .Select(x => x.attachment.AttachmentID)
                .ToList();
        }

        /// <summary>
        /// Returns the first attachment with this AttachmentID, or null if there is none.
        /// </summary>
        public static PatientTeleHealthAttachment GetTeleHealthAttachment(IDataContextWrapper dc, string updoxAttachemntID)
        {
            return dc.GetEntities<PatientTeleHealthAttachment>().FirstOrDefault(x => x.AttachmentID == updoxAttachemntID);
        }

        /// <summary>
        /// Copies only metadata fields into the data objects, so attachment Content is never read
        /// by this query.
        /// </summary>
        public static IList<PatientTeleHealthAttachmentData> GetTeleHealthAttachmentDatas(IDataContextWrapper dc, int teleHealthID)
        {
            return dc.GetEntities<PatientTeleHealthAttachment>().Where(x => x.PatientTeleHealthID == teleHealthID)
                .Select(x => new PatientTeleHealthAttachmentData()
                {
                    AttachmentID = x.AttachmentID,
                    CreatedBy = x.CreatedBy,
                    CreatedDate = x.CreatedDate,
                    FileName = x.FileName,
                    ID = x.ID,
                    MimeType = x.MimeType,
                    ModifiedBy = x.ModifiedBy,
                    ModifiedDate = x.ModifiedDate,
                    PatientTeleHealthID = x.PatientTeleHealthID
                }).ToList();
        }

        public PatientTeleHealth GetSingle(IDataContextWrapper dc, int id)
        {
            return PatientTeleHealthDAO.GetSingle(dc, id);
        }

        public IList<vPatientTeleHealth> GetList(IDataContextWrapper dc, int patientID, bool isDeleted)
        {
            return PatientTeleHealthDAO.GetList(dc, patientID, isDeleted);
        }

        /// <summary>
        /// Copies only ProviderID and Description onto the stored row. First throws if no row has
        /// entity.ID. The audit entry is set before SubmitChanges so that the change is recorded as
        /// an update.
        /// </summary>
        public static void Update(IDataContextWrapper dc, PatientTeleHealth entity)
        {
            var dbTeleHealth = dc.PatientTeleHealths.First(x => x.ID == entity.ID);
            dbTeleHealth.ProviderID = entity.ProviderID;
            dbTeleHealth.Description = entity.Description;
            dc.MainAuditedTable = new Doddle.Linq.Audit.LinqToSql.MainAuditedTable() { TableType = typeof(PatientTeleHealth), Action = Doddle.Linq.Audit.AuditAction.Update, Entity = dbTeleHealth };

            dc.SubmitChanges();
        }

        public void SaveOrUpdate(IDataContextWrapper dc, PatientTeleHealth entity,int patientID)
        {
            // Rejects an entity that carries a Patient but has no positive ID.
            if (entity.Patient != null && entity.ID <= 0)
            {
                throw new ArgumentException("entity");
            }
            
            // Nothing is saved when the call ID is blank or patientID is not positive.
            if (!StringHelper.IsBlank(entity.UpdoxCallID) && patientID>0)
            {
                var dbTeleHealth = dc.GetEntities<PatientTeleHealth>().FirstOrDefault(x => x.UpdoxCallID == entity.UpdoxCallID);

                if (dbTeleHealth != null)
                {
                    // Fields are mapped before the child collections are synced. Each child sync
                    // then compares the stored collections against the incoming ones.
                    entity.Map(dbTeleHealth, dc);

                    SaveTeleHealthNotes(entity, dbTeleHealth);
                    SaveTeleHealthAttachment(dc, entity, dbTeleHealth);
                    SaveTeleHealthParticipates(dc, entity, dbTeleHealth);
                    dc.MainAuditedTable = new Doddle.Linq.Audit.LinqToSql.MainAuditedTable() { TableType = typeof(PatientTeleHealth), Action = Doddle.Linq.Audit.AuditAction.Update, Entity = dbTeleHealth };
                }
                else
                {
                    // No stored call has this UpdoxCallID, so the incoming entity is given the
                    // patient loaded by patientID, and its audit entry is created from it.
                    entity.Patient = PatientDAO.GetSingle(dc, patientID, false);
                    dc.MainAuditedTable = Doddle.Linq.Audit.LinqToSql.MainAuditedTable.CreateInstance(entity);
                }
                dc.SubmitChanges();
            }
        }

        /// <summary>
        /// Keeps at most one note. An existing first note is overwritten with the first incoming
        /// note's text, or with null when nothing comes in. A note is added only when none is
        /// stored and at least one arrives.
        /// </summary>
        private static void SaveTeleHealthNotes(PatientTeleHealth entity, PatientTeleHealth dbTeleHealth)
        {
            if (dbTeleHealth.PatientTeleHealthNotes.Count > 0)
            {
                dbTeleHealth.PatientTeleHealthNotes[0].Notes = entity.PatientTeleHealthNotes.FirstOrDefault()?.Notes;
            }
            else if (entity.PatientTeleHealthNotes.Count > 0)
            {
                dbTeleHealth.PatientTeleHealthNotes.Add(new PatientTeleHealthNote() { Notes = entity.PatientTeleHealthNotes.FirstOrDefault()?.Notes });
            }
        }

        /// <summary>
        /// Stored AttachmentIDs are passed first and incoming ones second. Each of the three loops
        /// then looks entries up by AttachmentID and skips any ID it cannot find.
        /// </summary>
        private static void SaveTeleHealthAttachment(IDataContextWrapper dc, PatientTeleHealth entity, PatientTeleHealth dbTeleHealth)
        {
            SequenceCalculator<string> attachementIDSeq = new SequenceCalculator<string>(dbTeleHealth.PatientTeleHealthAttachments.Select(x => x.AttachmentID).ToList(),
                entity.PatientTeleHealthAttachments.Select(x => x.AttachmentID).ToList());

            // Each ID in this sequence gets a fresh attachment row, filled from the incoming
            // attachment and added to the stored call.
            foreach (var attachmentID in attachementIDSeq.ToBeInsertedSequence)
            {
                var attachment = entity.PatientTeleHealthAttachments.FirstOrDefault(x => x.AttachmentID == attachmentID);
                if (attachment != null)
                {
                    var dbAttachment = new PatientTeleHealthAttachment();
                    attachment.Map(dbAttachment, dc);
                    dbTeleHealth.PatientTeleHealthAttachments.Add(dbAttachment);
                }
            }

            // Incoming values are mapped onto the stored attachment with the same ID.
            foreach (var attachmentID in attachementIDSeq.ToBeUpdatedSequence)
            {
                //first is db attachment
                var dbAttachment = dbTeleHealth.PatientTeleHealthAttachments.FirstOrDefault(x => x.AttachmentID == attachmentID);
                if (dbAttachment != null)
                {
                    var attachment = entity.PatientTeleHealthAttachments.FirstOrDefault(x => x.AttachmentID == attachmentID);
                    attachment?.Map(dbAttachment, dc);
                }
            }

            // Stored attachments listed here are removed from the call's collection.
            foreach (var attachmentID in attachementIDSeq.ToBeDeletedSequence)
            {
                var dbAttachment = dbTeleHealth.PatientTeleHealthAttachments.FirstOrDefault(x => x.AttachmentID == attachmentID);
                if (dbAttachment != null)
                {
                    dbTeleHealth.PatientTeleHealthAttachments.Remove(dbAttachment);
                }
            }
        }

        /// <summary>
        /// Same insert, update and delete pattern as the attachment sync, but keyed by the combined
        /// participant key.
        /// </summary>
        private static void SaveTeleHealthParticipates(IDataContextWrapper dc, PatientTeleHealth entity, PatientTeleHealth dbTeleHealth)
        {
            SequenceCalculator<string> participantSeq = new SequenceCalculator<string>(dbTeleHealth.PatientTeleHealthParticipants.Select(x => GetParticipantID(x)).ToList(),
                entity.PatientTeleHealthParticipants.Select(x => GetParticipantID(x)).ToList());

            foreach (var participate in participantSeq.ToBeInsertedSequence)
            {
                var participant = entity.PatientTeleHealthParticipants.ToList().FirstOrDefault(x => GetParticipantID(x) == participate);
                if (participant != null)
                {
                    var dbParticipant = new PatientTeleHealthParticipant();
                    participant.Map(dbParticipant, dc);
                    dbTeleHealth.PatientTeleHealthParticipants.Add(dbParticipant);
                }
            }

            foreach (var participate in participantSeq.ToBeUpdatedSequence)
            {
                // Builds the same key inline as GetParticipantID, so both sides match on identical
                // strings.
                var dbParticipant = dbTeleHealth.PatientTeleHealthParticipants.ToList().FirstOrDefault(x => x.Category + "_" + x.ParticipantID == participate);
                if (dbParticipant != null)
                {
                    var participant = entity.PatientTeleHealthParticipants.ToList().FirstOrDefault(x => GetParticipantID(x) == participate);
                    participant?.Map(dbParticipant, dc);
                }
            }

            foreach (var participate in participantSeq.ToBeDeletedSequence)
            {
                var dbParticipant = dbTeleHealth.PatientTeleHealthParticipants.ToList().FirstOrDefault(x => GetParticipantID(x) == participate);
                if (dbParticipant != null)
                {
                    dbTeleHealth.PatientTeleHealthParticipants.Remove(dbParticipant);
                }
            }
        }

        /// <summary>
        /// Joins Category and ParticipantID with an underscore. For example, Category 2 with
        /// ParticipantID 15 gives "2_15". This lets the same participant ID appear under different
        /// categories without clashing.
        /// </summary>
        private static string GetParticipantID(PatientTeleHealthParticipant x)
        {
            return x.Category + "_" + x.ParticipantID;
        }

        /// <summary>
        /// rowID is a zero-based position among non-deleted calls, ordered newest first by
        /// CallTimeFrom. For example, 0 gives the latest call, and a rowID at or past the count
        /// gives null.
        /// </summary>
        public static PatientTeleHealth GetEntity(Patient patient, int rowID)
        {
            return patient.PatientTeleHealths.Where(x => !x.IsDeleted).OrderByDescending(v => v.CallTimeFrom).Skip(rowID).FirstOrDefault();
        }
    }
}
