/*
 * Maps the JSON of a finished video call onto a new PatientTeleHealth record with its
 * participants, host notes and attachments. CreatePatientTeleHealth first finds the patient
 * through the participant list, then copies the call status and times. The host object fills in
 * the host fields, notes and attachments, and one participant row is added per non-null
 * participant. The nested response classes each convert themselves into their matching entity,
 * with every timestamp parsed by UpdoxDateTimeHelper.ParseTimestamp. Nothing is added to the data
 * context here.
 */
using System.Collections.Generic;
using System.Linq;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using WinApp.DataHelpers;

namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class UpdoxVideoCallDetailResponse
    {
        public string status { get; set; }
        public string startedAt { get; set; }
        public string endedAt { get; set; }
        public long durationInSeconds { get; set; }

        public List<VideoDetailParticipantResponse> participants { get; set; }
        public VideoDetailHostResponse host { get; set; }

        /// <summary>
        /// Returns null with patientID 0 when no patient is found, so callers must check both;
        /// otherwise patientID holds the found patient's ID.
        /// </summary>
        internal PatientTeleHealth CreatePatientTeleHealth(IDataContextWrapper dc, string updoxCallID, out int patientID)
        {
            patientID = 0;

            Patient patient = GetPatient(dc);

            if (patient == null)
            {
                return null;
            }

            patientID = patient.ID;
            var teleHealth = new PatientTeleHealth();
            teleHealth.UpdoxCallID = updoxCallID;
            teleHealth.Status = this.status;
            teleHealth.CallTimeFrom = UpdoxDateTimeHelper.ParseTimestamp(this.startedAt);
            teleHealth.CallTimeTo = UpdoxDateTimeHelper.ParseTimestamp(this.endedAt);
            // ProviderID stays null when the patient has no association.
            teleHealth.ProviderID = patient.PatientAssociation?.ProviderID;

            // Host data is optional; with no host, the host fields, notes and attachments stay at
            // their defaults.
            this.host?.SetPatientTeleHealth(teleHealth);

            if (this.participants != null)
            {
                // Null entries are skipped. The participant that identified the patient is added
                // here like any other.
                foreach (var participant in this.participants.Where(x=>x!=null))
                {
                    teleHealth.PatientTeleHealthParticipants.Add(participant.CreateParticipant());
                }
            }

            return teleHealth;
        }

        /// <summary>
        /// Takes the first non-null participant whose category is exactly "patient" and whose id
        /// NumericHelper.GetInt turns into a number above zero. It returns whatever
        /// PatientMgr.GetSingle gives for that id, without trying later patient participants, even
        /// when that result is null.
        /// </summary>
        private Patient GetPatient(IDataContextWrapper dc)
        {
            if (this.participants != null)
            {
                foreach (var participant in this.participants.Where(x => x != null))
                {
                    if (participant.category == "patient" && NumericHelper.GetInt(participant.id) > 0)
                    {
                        return PatientMgr.GetSingle(dc, NumericHelper.GetInt(participant.id) , false);
                    }
                }
            }

            return null;
        }

    }

    public class VideoDetailInviteResponse
    {
        public string method { get; set; }
        public string destination { get; set; }
    }

    public class VideoDetailParticipantResponse
    {
        public string id { get; set; }
        public string category { get; set; }
        public string joinedAt { get; set; }
        public VideoDetailInviteResponse invite { get; set; }


        /// <summary>
        /// Builds one participant row per response entry; the invite destination and method stay
        /// null when the entry has no invite.
        /// </summary>
        public PatientTeleHealthParticipant CreateParticipant()
        {
            return new PatientTeleHealthParticipant()
            {
                Category = this.category,
                ParticipantID = this.id,
                JoinAt = UpdoxDateTimeHelper.ParseTimestamp(this.joinedAt),
                InviteDestination = this.invite?.destination,
                InviteMethod = this.invite?.method
            };
        }
    }

    public class VideoDetailHostResponse
    {
        public string userId { get; set; }
        public string joinedAt { get; set; }
        public string hostLabel { get; set; }

        public List<string> notes { get; set; }
        public List<VideoDetailAttachmentDetailResponse> attachments { get; set; }

        /// <summary>
        /// Each note string becomes its own PatientTeleHealthNote, in list order. A missing notes
        /// or attachments list adds nothing.
        /// </summary>
        public void SetPatientTeleHealth(PatientTeleHealth teleHealth)
        {
            teleHealth.HostUserID = this.userId;
            teleHealth.HostJoinAt = UpdoxDateTimeHelper.ParseTimestamp(this.joinedAt);
            teleHealth.HostLabel = this.hostLabel;

            if (this.notes != null)
            {
                foreach (var note in this.notes)
                {
                    teleHealth.PatientTeleHealthNotes.Add(new PatientTeleHealthNote()
                    {
                        Notes = note
                    });
                }
            }

            if (this.attachments != null)
            {
                foreach (var attachment in this.attachments)
                {
                    teleHealth.PatientTeleHealthAttachments.Add(attachment.CreateTeleHealthAttachment());
                }
            }
        }
    }

    public class VideoDetailAttachmentDetailResponse
    {
        public string id { get; set; }
        public string mimeType { get; set; }
        public string filename { get; set; }


        /// <summary>
        /// Copies only the attachment's id, MIME type and file name onto the new entity.
        /// </summary>
        public PatientTeleHealthAttachment CreateTeleHealthAttachment()
        {
            return new PatientTeleHealthAttachment()
            {
                AttachmentID = this.id,
                MimeType = this.mimeType,
                FileName = this.filename
            };
        }
    }
}
