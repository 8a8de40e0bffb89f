/*
 * Builds the CCDA author block (name, provider id and visit dates) from a user record and the
 * patient's first listed clinical encounter. GetPatientNoteAuthor finds the note's creator by
 * name, delegates to GetAuthor, then replaces the visit dates with the note date.
 */
using System;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using BelneTor.CCDA;
using WinApp;
using WinApp.DataHelpers;
using SettingMgr = MelriRel.BussinessManager.Configuration.BelneTorSettingMgr;
using UserMgr = MelriRel.BussinessManager.Configuration.UserMgr;

namespace MelriRel.DataExchange.CCDADataExchanger
{
    public static class AuthorUtil
    {
        public static Author GetPatientNoteAuthor(IDataContextWrapper dc, PatientNote patientNote)
        {
            // Matches CreatedBy to a user name ignoring case; with no match the null Guid makes
            // GetAuthor fall back to App.UserGID.
            var user = UserMgr.GetUserNames(dc).FirstOrDefault(x => x.Name.EqualsIgnoreCase(patientNote.CreatedBy));
            var author = GetAuthor(dc, user?.Guid, patientNote.Patient);
            //overwrite by Authored DateTime
            author.visitDate = patientNote.NoteDate?.ToString("yyyyMMdd");
            author.visitDateWithTimeZone = "";

            return author;
        }
        public static Author GetAuthor(IDataContextWrapper dc, Guid? currentUserID, Patient patient)
        {
            var user = UserMgr.GetSingle(dc, currentUserID ?? App.UserGID);
            var author = new Author();
            if (user != null)
            {
                author.familyName = user.LastName;
                author.givenName = user.FirstName;
                if (user.Provider != null)
                {
                    // Joins patient code and provider ID, so patient code P7 with provider 12
                    // yields P7_12.
                    author.providerid = $"{patient.Code}_{user.Provider.ID.ToString()}";
                }
            }
            else
            {
                author.familyName = "admin";
                author.givenName = "admin";
            }

            var pce = MelriRel.BussinessManager.Dictionaries.PatientClinicalEncounterMgr.Instance.GetList(dc, patient.ID)
                .FirstOrDefault();
            if (pce != null && pce.ClinicalEncounterDateFrom.HasValue)
            {
                author.visitDate = pce.ClinicalEncounterDateFrom.Value.ToString("yyyyMMdd");
                author.visitDateWithTimeZone = pce.ClinicalEncounterDateFrom.Value.ToString("yyyyMMddHHmm") + "-0500";
            }
            else
            {
                // Without a dated encounter both fields hold the current local time as
                // yyyyMMddHHmm plus the fixed -0500 suffix, longer than the yyyyMMdd form above.
                author.visitDate = DateTime.Now.ToString("yyyyMMddHHmm") + "-0500";
                author.visitDateWithTimeZone = author.visitDate;
            }
            return author;
        }

    }
}
