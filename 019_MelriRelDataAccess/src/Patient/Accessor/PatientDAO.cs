// Reads and writes of the patient: look-ups by name, code and birthday, the responsible party, soft delete and restore.
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Text;
using Doddle.Linq.Audit;
using Doddle.Linq.Audit.LinqToSql;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using WinApp;
using WinApp.Objects;

namespace MelriRel.DataAccess.Accessor.Dictionaries
{
    public partial class PatientDAO
    {
        /// <summary>
        /// A single shared instance, created when the class is first used.
        /// </summary>
        public static readonly PatientDAO Instance = new PatientDAO();

        // With toLock the row is read again from the database, so the caller works on its current values.
        public static Patient GetSingle(IGetSequenceNumber dc, int id, bool toLock = false)
        {
            Patient patient = DAOHelper.GetSingle<Patient>(dc, id);
            // With toLock, a context that is an IWinAppDataContextWrapper refreshes the patient
            // with OverwriteCurrentValues, which drops unsaved changes on it in favour of the
            // stored values. Other contexts return the patient as first loaded, and a missing
            // patient returns null.
            if (toLock && patient != null)
            {
                (dc as IWinAppDataContextWrapper)?.Refresh(RefreshMode.OverwriteCurrentValues, patient);
            }
            return patient;
        }

        public static IQueryable<Patient> GetList(IGetSequenceNumber dc)
        {
            // Soft-deleted patients are excluded; the query runs when it is enumerated.
            return dc.GetEntities<Patient>().Where(x => !x.IsDeleted);
        }

        public static List<Patient> GetListByDeleted(IGetSequenceNumber dc, bool isDeleted)
        {
            return dc.GetEntities<Patient>().Where(x => x.IsDeleted == isDeleted).ToList();
        }

        // Patients matching every criterion given (blank ones are ignored); names and e-mail match from their start.
        public static List<Patient> GetList(IGetSequenceNumber dc, string firstName, string lastName, string SSN, DateTime? birthday, string phone, string email, string gender)
        {
            // An inner join to PersOrg, which holds the names, phones and e-mails. A patient whose
            // PersOrgID has no PersOrg row never matches.
            var query = from p in dc.GetEntities<Patient>()
                        join o in dc.GetEntities<PersOrg>() on p.PersOrgID equals o.ID
                        where !p.IsDeleted
                        select new { p, o };
            // Each filter narrows the query with AND. StartsWith becomes an SQL prefix match on
            // the trimmed input, so "Jo" matches both "John" and "Jones".
            if (!string.IsNullOrWhiteSpace(firstName)) query = query.Where(x => x.o.FirstName.StartsWith(firstName.Trim()));
            if (!string.IsNullOrWhiteSpace(lastName)) query = query.Where(x => x.o.LastName.StartsWith(lastName.Trim()));
            // SSN and phone need an exact match of the trimmed input; a phone matches any of the
            // home, mobile or office numbers.
            if (!string.IsNullOrWhiteSpace(SSN)) query = query.Where(x => x.p.SSN == SSN.Trim());
            // The time of day of the given birthday is dropped, and the date is compared with the
            // stored birthday as it is.
            if (birthday.HasValue) query = query.Where(x => x.p.Birthday == birthday.Value.Date);
            if (!string.IsNullOrWhiteSpace(phone)) query = query.Where(x => x.o.HomePhone == phone.Trim() || x.o.MobilePhone == phone.Trim() || x.o.OfficePhone == phone.Trim());
            if (!string.IsNullOrWhiteSpace(email)) query = query.Where(x => x.o.HomeEmail.StartsWith(email.Trim()) || x.o.WorkEmail.StartsWith(email.Trim()));
            // The gender name is turned into its sex ID through SexEntity.GetByName before it is
            // compared with Sex.
            if (!string.IsNullOrWhiteSpace(gender)) { var sex = (byte?)SexEntity.GetByName(gender)?.ID; query = query.Where(x => x.p.Sex == sex); }
            return query.Select(x => x.p).ToList();
        }

        // Patients matching one of the (first name, last name, birthday) triples given at the same position.
        public static List<IDNameCodeDate> GetPatients(IGetSequenceNumber dc, List<string> liFirstName, List<string> liLastName, List<DateTime> liBirthDay)
        {
            // Triples are formed only from the first count positions, where count is the length of
            // the shortest list. For example, 3 first names, 2 last names and 2 birthdays give 2
            // triples. A null or empty list gives an empty result without a query.
            int count = new[] { liFirstName?.Count ?? 0, liLastName?.Count ?? 0, liBirthDay?.Count ?? 0 }.Min();
            var result = new List<IDNameCodeDate>();
            if (count == 0)
            {
                return result;
            }
            var lastNames = liLastName.Take(count).ToList();
            // One query fetches every live patient whose last name is among the given ones; the
            // exact triple test then runs in memory.
            var candidates = (from p in dc.GetEntities<Patient>()
                              join o in dc.GetEntities<PersOrg>() on p.PersOrgID equals o.ID
                              where !p.IsDeleted && lastNames.Contains(o.LastName)
                              select new { p.ID, o.FirstName, o.LastName, o.Name, o.Code, p.Birthday }).ToList();
            for (int i = 0; i < count; i++)
            {
                // Names are compared through Same, which trims and ignores case, and birthdays by
                // date only. A patient with no birthday never matches.
                foreach (var c in candidates.Where(c => Same(c.FirstName, liFirstName[i]) && Same(c.LastName, liLastName[i]) && c.Birthday?.Date == liBirthDay[i].Date))
                {
                    // A patient matching several triples is added only once, in the order of the
                    // first triple it matched.
                    if (result.All(r => r.ID != c.ID))
                    {
                        result.Add(new IDNameCodeDate { ID = c.ID, Name = c.Name, Code = c.Code, Date = c.Birthday });
                    }
                }
            }
            return result;
        }

        // Patients matching one of the (first name, last name, chart number) triples given at the same position.
        public static List<IDNameCodeDate> GetPatientList(IGetSequenceNumber dc, List<string> liFirstName, List<string> liLastName, List<string> liChartNumber)
        {
            int count = new[] { liFirstName?.Count ?? 0, liLastName?.Count ?? 0, liChartNumber?.Count ?? 0 }.Min();
            var result = new List<IDNameCodeDate>();
            if (count == 0)
            {
                return result;
            }
            // Here the chart number (PersOrg.Code) narrows the query, and the in-memory test also
            // compares it through Same.
            var codes = liChartNumber.Take(count).ToList();
            var candidates = (from p in dc.GetEntities<Patient>()
                              join o in dc.GetEntities<PersOrg>() on p.PersOrgID equals o.ID
                              where !p.IsDeleted && codes.Contains(o.Code)
                              select new { p.ID, o.FirstName, o.LastName, o.Name, o.Code, p.Birthday }).ToList();
            for (int i = 0; i < count; i++)
            {
                foreach (var c in candidates.Where(c => Same(c.FirstName, liFirstName[i]) && Same(c.LastName, liLastName[i]) && Same(c.Code, liChartNumber[i])))
                {
                    if (result.All(r => r.ID != c.ID))
                    {
                        result.Add(new IDNameCodeDate { ID = c.ID, Name = c.Name, Code = c.Code, Date = c.Birthday });
                    }
                }
            }
            return result;
        }

        private static bool Same(string a, string b)
        {
            // Null counts as empty, and both sides are trimmed and compared ordinally, ignoring
            // case: " smith " equals "SMITH", and null equals "".
            return string.Equals((a ?? string.Empty).Trim(), (b ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase);
        }

        public static Patient GetSingleByCode(IGetSequenceNumber dc, string code)
        {
            // There is no IsDeleted filter, so a soft-deleted patient's code is found too, and
            // ExistsByCode reports that code as taken.
            return (from p in dc.GetEntities<Patient>()
                    join o in dc.GetEntities<PersOrg>() on p.PersOrgID equals o.ID
                    where o.Code == code
                    select p).FirstOrDefault();
        }

        public static bool ExistsByCode(IGetSequenceNumber dc, string code)
        {
            return GetSingleByCode(dc, code) != null;
        }

        public static Patient GetSingleForCopy(IGetSequenceNumber dc, int id)
        {
            // Returns a detached copy through DAOHelper.GetCopy, or null when the patient is
            // missing.
            return DAOHelper.GetCopy(GetSingle(dc, id));
        }

        // Points the patient's responsible party at the guarantor or family member (a new member is added to the patient).
        public static PatientResponsibleParty AddOrUpdateResponsibleParty(IDataContextWrapper dc, Patient patient, PatientResponsiblePartyTypes type,
            int? rPGuarantorID, PatientFamilyMember familyMember, bool submit)
        {
            if (patient == null)
            {
                throw new ArgumentNullException(nameof(patient));
            }
            // Only the first responsible party is used. It is reused if present; otherwise a new
            // one is created and attached to the patient.
            PatientResponsibleParty party = patient.PatientResponsibleParties.FirstOrDefault();
            if (party == null)
            {
                party = new PatientResponsibleParty();
                patient.PatientResponsibleParties.Add(party);
            }
            party.TypeID = (int)type;
            if (type == PatientResponsiblePartyTypes.FamilyMember)
            {
                // A family member without a key (ID <= 0) is added to the patient so that the
                // submit inserts it. One already in the collection is not added twice.
                if (familyMember != null && familyMember.ID <= 0 && !patient.PatientFamilyMembers.Contains(familyMember))
                {
                    patient.PatientFamilyMembers.Add(familyMember);
                }
                party.GuarantorID = null;
                // A new member has no key yet, so FamilyMemberID stays null until after the
                // submit.
                party.FamilyMemberID = familyMember != null && familyMember.ID > 0 ? familyMember.ID : (int?)null;
            }
            else
            {
                // Any other type points at the guarantor and clears the family member; the branch
                // above does the reverse, so at most one of the two is set.
                party.GuarantorID = rPGuarantorID;
                party.FamilyMemberID = null;
            }
            // When submit is false nothing is saved here, and for a new family member
            // FamilyMemberID is left null for the caller to set after its own submit.
            if (submit)
            {
                dc.SubmitChanges();
                // The first submit gives a new member its key, for example ID 0 before and 57
                // after. FamilyMemberID is still null, which differs from 57, so a second submit
                // stores 57.
                if (type == PatientResponsiblePartyTypes.FamilyMember && familyMember != null && party.FamilyMemberID != familyMember.ID)
                {
                    party.FamilyMemberID = familyMember.ID;
                    dc.SubmitChanges();
                }
            }
            return party;
        }

        public static string GetPatientName(IGetSequenceNumber dc, int id)
        {
            // Returns null when no patient has the id; soft-deleted patients are included.
            return (from p in dc.GetEntities<Patient>()
                    join o in dc.GetEntities<PersOrg>() on p.PersOrgID equals o.ID
                    where p.ID == id
                    select o.Name).FirstOrDefault();
        }

        public static PersonNameCode GetPersonName(IGetSequenceNumber dc, int id)
        {
            return (from p in dc.GetEntities<Patient>()
                    join o in dc.GetEntities<PersOrg>() on p.PersOrgID equals o.ID
                    where p.ID == id
                    select new PersonNameCode { ID = p.ID, FirstName = o.FirstName, LastName = o.LastName, Code = o.Code }).FirstOrDefault();
        }

        public static List<IDName> GetPatientListName(List<int> ids)
        {
            if (ids == null || ids.Count == 0)
            {
                return new List<IDName>();
            }
            var dc = new DataContextWrapper(false);
            // Reads through the Patients and PersOrgs properties of a new
            // DataContextWrapper(false). Ids with no patient are missing from the result.
            return (from p in dc.Patients
                    join o in dc.PersOrgs on p.PersOrgID equals o.ID
                    where ids.Contains(p.ID)
                    select new IDName { ID = p.ID, Name = o.Name }).ToList();
        }

        // The patient's summary (name, chart number, birthday, age, sex, phones) as HTML.
        public static FilePathHtml GetPatientDetailHTMLInfo(int id)
        {
            var dc = new DataContextWrapper(false);
            Patient patient = GetSingle(dc, id);
            if (patient == null)
            {
                // A missing patient gives an empty FilePathHtml rather than null.
                return new FilePathHtml();
            }
            // When the patient has no PersOrg, the rows still appear with empty values.
            PersOrg o = patient.PersOrg;
            var html = new StringBuilder("<html><body><table>");
            AppendRow(html, "Name", o?.Name);
            AppendRow(html, "Chart #", o?.Code);
            AppendRow(html, "DOB/Age/Sex", CombineDOBAgeSex(patient));
            AppendRow(html, "Home Phone", o?.HomePhone);
            AppendRow(html, "Mobile Phone", o?.MobilePhone);
            html.Append("</table></body></html>");
            return new FilePathHtml { Html = html.ToString() };
        }

        private static void AppendRow(StringBuilder html, string caption, string value)
        {
            // Caption and value are HTML-encoded, so a name such as "A & B <x>" cannot break the
            // table markup.
            html.Append("<tr><td><b>").Append(System.Net.WebUtility.HtmlEncode(caption)).Append("</b></td><td>")
                .Append(System.Net.WebUtility.HtmlEncode(value ?? string.Empty)).Append("</td></tr>");
        }

        // "MM/dd/yyyy, 42 yrs, F": the parts that are known.
        public static string CombineDOBAgeSex(Patient patient)
        {
            if (patient == null)
            {
                return string.Empty;
            }
            var parts = new List<string>();
            if (patient.Birthday.HasValue)
            {
                DateTime dob = patient.Birthday.Value.Date;
                // The age starts as the year difference and drops by one when this year's birthday
                // is still ahead. For example, someone born in June and checked in March gives a
                // difference of 24, dob is later than today minus 24 years, so the age is 23.
                int age = DateTime.Today.Year - dob.Year;
                if (dob > DateTime.Today.AddYears(-age))
                {
                    age--;
                }
                parts.Add(dob.ToString("MM/dd/yyyy"));
                parts.Add(age + " yrs");
            }
            if (patient.Sex != null)
            {
                // Sex is shown by its SexName only when it is set. An unknown birthday leaves out
                // both date and age, and if no part is known the result is an empty string.
                parts.Add(patient.SexName);
            }
            return string.Join(", ", parts);
        }

        // Soft-deletes the patient; DrFirst hears of it unless DrFirst itself asked for the delete.
        public static void Delete(IDataContextWrapper dc, int id, bool uploadDrFirst, bool isDeletedByDrFirst)
        {
            Patient patient = GetSingle(dc, id);
            if (patient == null)
            {
                // A missing patient is left alone: nothing is saved or published.
                return;
            }
            // Soft delete: the row stays, with IsDeleted and DeleteDate set, and is audited as
            // AuditAction.Delete.
            patient.IsDeleted = true;
            patient.DeleteDate = DateTime.Now;
            dc.MainAuditedTable = MainAuditedTable.CreateInstance(patient, AuditAction.Delete);
            dc.SubmitChanges();
            // The event is published only after SubmitChanges, so it carries the saved state and
            // the uploadDrFirst flag. When isDeletedByDrFirst is true, the publish is skipped.
            if (!isDeletedByDrFirst)
            {
                DrFirstEventBus.Instance.Publish(new PatientUpdatedEvent(dc.ConnectionString, patient, uploadDrFirst));
            }
        }

        public static void Restore(int id, bool uploadDrFirst)
        {
            // Works in its own DataContextWrapper(true) and submits it.
            var dc = new DataContextWrapper(true);
            Patient patient = GetSingle(dc, id);
            // A missing patient, or one that is not deleted, is left untouched and no event is
            // published.
            if (patient == null || !patient.IsDeleted)
            {
                return;
            }
            patient.IsDeleted = false;
            patient.DeleteDate = null;
            // DeleteReason is also cleared, although Delete never sets it.
            patient.DeleteReason = null;
            dc.MainAuditedTable = MainAuditedTable.CreateInstance(patient, AuditAction.Update);
            dc.SubmitChanges();
            // The event is always published here; there is no flag to skip it.
            DrFirstEventBus.Instance.Publish(new PatientUpdatedEvent(dc.ConnectionString, patient, uploadDrFirst));
        }
    }
}
