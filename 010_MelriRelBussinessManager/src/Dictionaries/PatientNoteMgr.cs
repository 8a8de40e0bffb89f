namespace MelriRel.BussinessManager.Dictionaries
{
    using DevExpress.XtraRichEdit.API.Native;
    using Doddle.Linq.Audit;
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using MelriRel.DataAccess;
    using Entities = MelriRel.DataAccess.Entities;
    using WinApp.Editors.DXUtil;
    using DataAccess.Interfaces;
    using WinApp.GeneralModules.DataAccess;
    using DataAccess.Accessor.Dictionaries;
    using WinApp;
    using DataAccess.Extensions;

    /// <summary>
    /// Defines the <see cref="PatientNoteMgr" />.
    /// </summary>
    public class PatientNoteMgr : BasePatientMgr
    {
        #region Fields

        /// <summary>
        /// Defines the Instance.
        /// </summary>
        public static readonly PatientNoteMgr Instance = new PatientNoteMgr();

        #endregion

        #region Methods
        #region Codes:1778,1779,1780
        /// <summary>
        /// Gets the patient note list.
        /// </summary>
        /// <param name="dc">The dc<see cref="IDataContextWrapper"/>.</param>
        /// <param name="patientID">The patientID<see cref="int"/>.</param>
        /// <param name="isNote">The isNote<see cref="bool"/>.</param>
        /// <returns>The <see cref="IList{Entities.PatientNote}"/>.</returns>
        public IList<Entities.PatientNote> GetList(IDataContextWrapper dc, int patientID, bool isNote)
        {
            return PatientNoteDAO.GetList(dc, patientID, isNote);
        }

        /// <summary>
        /// Gets the patient note list.
        /// </summary>
        /// <param name="dc">The dc<see cref="IDataContextWrapper"/>.</param>
        /// <param name="patientID">The patientID<see cref="int"/>.</param>
        /// <param name="isNote">The isNote<see cref="bool"/>.</param>
        /// <returns>The <see cref="IQueryable{Entities.vPatientNote}"/>.</returns>
        public IQueryable<Entities.vPatientNote> GetPatientNotes(IDataContextWrapper dc, int patientID, bool isNote)
        {
            // Returns a deferred query that leaves out deleted notes; nothing runs until it is
            // enumerated.
            return dc.GetEntities<Entities.vPatientNote>().Where(p => p.PatientID == patientID && p.IsDeleted == false && p.IsNote == isNote);
        }

        /// <summary>
        /// Creates the or update.
        /// </summary>
        /// <param name="dc">The dc.</param>
        /// <param name="patient">The patient.</param>
        /// <param name="currentNote">The current note.</param>
        /// <returns></returns>
        public int SaveOrUpdate(IDataContextWrapper dc, Entities.Patient patient, Entities.PatientNote currentNote)
        {
            var patientNote = GetMappedDBPatientNote(dc, currentNote, patient.ID);

            // This replaces the patient loaded during mapping with the caller's instance.
            patientNote.Patient = patient;
            // A fresh Session is generated on every save, so the audit procedure below only links
            // rows written by this call.
            patientNote.Session = Guid.NewGuid();
            // Compression has to run before the audited table is built and the changes are
            // submitted, so the stored and audited note both hold the compressed form.
            patientNote.ForceCompressNotes();

            var mainAuditedTable = PatientNoteDAO.CreateMainAuditedTable(patientNote, false);
            // Assigned before SubmitChanges so the context writes the audit record in the same
            // submit as the note.
            dc.MainAuditedTable = mainAuditedTable;
            dc.SubmitChanges();

            // The procedure runs only when exactly one audit record came back with a
            // database-assigned ID; otherwise the save still succeeds without linking the session.
            if (mainAuditedTable?.AuditRecords != null &&
                mainAuditedTable.AuditRecords.Count == 1 &&
                mainAuditedTable.AuditRecords[0].ID > 0)
            {
                dc.spAuditPatientNote(patientNote.Session, mainAuditedTable.AuditRecords[0].ID);
            }
            // Read after SubmitChanges, so a new note returns its generated ID rather than zero.
            return patientNote.ID;
        }

        /// <summary>
        /// Gets the single.
        /// </summary>
        /// <param name="dc">The dc.</param>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public static Entities.PatientNote GetSingle(IDataContextWrapper dc, int id)
        {
            return PatientNoteDAO.GetSingle(dc, id);
        }

        /// <summary>
        /// Gets the patient note audit list.
        /// </summary>
        /// <param name="patientNoteID">The patient note identifier.</param>
        /// <returns></returns>
        public static IList<Entities.PatientNoteAudit> GetNoteAuditList(int patientNoteID)
        {
            // Opens its own data context instead of taking one from the caller.
            return PatientNoteAuditDAO.GetList(new DataContextWrapper(false), patientNoteID);
        }
        #endregion
        #region Codes:1781
        /// <summary>
        /// Inserts the header and footer into the document of a new note.
        /// </summary>
        /// <param name="headerFooter">The headerFooter<see cref="Entities.UserPreferenceHeaderFooter"/>.</param>
        /// <param name="patientNote">The patientNote<see cref="Entities.PatientNote"/>.</param>
        /// <param name="document">The document<see cref="Document"/>.</param>
        public void InsertHeaderFooter(Entities.UserPreferenceHeaderFooter headerFooter, Entities.PatientNote patientNote, Document document)
        {
            // Headers and footers are added only to unsaved notes (ID zero or below), so reopening
            // a saved note never adds them again. Nothing happens for a null note or preference,
            // or when both header and footer are off.
            if (patientNote == null ||
                patientNote.ID > 0 ||
                headerFooter == null ||
                (headerFooter.HasFooter == false && headerFooter.HasHeader == false))
            {
                return;
            }

            // Only the first section is set up; the document is assumed to have at least one.
            var firstSection = document.Sections[0];
            firstSection.DifferentFirstPage = headerFooter.IsDifferenctFirstPage;
            document.DifferentOddAndEvenPages = headerFooter.IsDifferentOddEvenPage;

            if (headerFooter.HasHeader)
            {
                InsertHeader(headerFooter, firstSection);
            }

            if (headerFooter.HasFooter)
            {
                InsertFooter(headerFooter, firstSection);
            }
        }

        /// <summary>
        /// Inserts the headers.
        /// </summary>
        /// <param name="headerFooter">The headerFooter<see cref="Entities.UserPreferenceHeaderFooter"/>.</param>
        /// <param name="firstSection">The firstSection<see cref="Section"/>.</param>
        private static void InsertHeader(Entities.UserPreferenceHeaderFooter headerFooter, Section firstSection)
        {
            //Neither (first OR odd/even page),
            if (!headerFooter.IsDifferenctFirstPage && !headerFooter.IsDifferentOddEvenPage)
            {
                InsertHeaderCore(firstSection, HeaderFooterType.Primary, headerFooter.FirstPageHeader);
            }

            if (headerFooter.IsDifferenctFirstPage)
            {
                InsertHeaderCore(firstSection, HeaderFooterType.FirstPage, headerFooter.FirstPageHeader);
                if (!headerFooter.IsDifferentOddEvenPage) InsertHeaderCore(firstSection, HeaderFooterType.Primary, headerFooter.OddPageHeader);
            }

            if (headerFooter.IsDifferentOddEvenPage)
            {
                InsertHeaderCore(firstSection, HeaderFooterType.Primary, headerFooter.OddPageHeader);
                InsertHeaderCore(firstSection, HeaderFooterType.Even, headerFooter.EvenPageHeader);
            }
        }

        /// <summary>
        /// Inserts a header of the given type.
        /// </summary>
        /// <param name="firstSection">The firstSection<see cref="Section"/>.</param>
        /// <param name="headerFooter">The headerFooter<see cref="HeaderFooterType"/>.</param>
        /// <param name="rtf">The rtf<see cref="string"/>.</param>
        private static void InsertHeaderCore(Section firstSection, HeaderFooterType headerFooter, string rtf)
        {
            // Empty RTF is skipped, so a blank preference leaves that header type untouched.
            if (!DXHelper.IsEmptyRtf(rtf))
            {
                SubDocument header = firstSection.BeginUpdateHeader(headerFooter);
                // The RTF goes in at position 0, ahead of these two spaces, so the spaces end up
                // after the inserted content.
                header.InsertText(header.Range.Start, "  ");
                header.InsertRtfText(header.CreatePosition(0), rtf);
                // Every BeginUpdateHeader must be paired with EndUpdateHeader on the same section.
                firstSection.EndUpdateHeader(header);
            }
        }

        /// <summary>
        /// Inserts the footers.
        /// </summary>
        /// <param name="headerFooter">The headerFooter<see cref="Entities.UserPreferenceHeaderFooter"/>.</param>
        /// <param name="firstSection">The firstSection<see cref="Section"/>.</param>
        private static void InsertFooter(Entities.UserPreferenceHeaderFooter headerFooter, Section firstSection)
        {
            //Neither (first OR odd/even page),
            if (!headerFooter.IsDifferenctFirstPage && !headerFooter.IsDifferentOddEvenPage)
            {
                InsertFooterCore(firstSection, HeaderFooterType.Primary, headerFooter.FirstPageFooter);
            }

            if (headerFooter.IsDifferenctFirstPage)
            {
                InsertFooterCore(firstSection, HeaderFooterType.FirstPage, headerFooter.FirstPageFooter);
                if (!headerFooter.IsDifferentOddEvenPage) InsertFooterCore(firstSection, HeaderFooterType.Primary, headerFooter.OddPageFooter);
            }

            if (headerFooter.IsDifferentOddEvenPage)
            {
                InsertFooterCore(firstSection, HeaderFooterType.Primary, headerFooter.OddPageFooter);
                InsertFooterCore(firstSection, HeaderFooterType.Even, headerFooter.EvenPageFooter);
            }
        }

        /// <summary>
        /// Inserts a footer of the given type.
        /// </summary>
        /// <param name="firstSection">The firstSection<see cref="Section"/>.</param>
        /// <param name="headerFooter">The headerFooter<see cref="HeaderFooterType"/>.</param>
        /// <param name="rtf">The rtf<see cref="string"/>.</param>
        private static void InsertFooterCore(Section firstSection, HeaderFooterType headerFooter, string rtf)
        {
            if (!DXHelper.IsEmptyRtf(rtf))
            {
                SubDocument footerFirst = firstSection.BeginUpdateFooter(headerFooter);
                footerFirst.InsertText(footerFirst.Range.Start, "  ");
                footerFirst.InsertRtfText(footerFirst.CreatePosition(0), rtf);
                // Every BeginUpdateFooter must be paired with EndUpdateFooter on the same section.
                firstSection.EndUpdateFooter(footerFirst);
            }
        }
        #endregion
        #region private methods

        /// <summary>
        /// Gets the mapped patient note.
        /// </summary>
        /// <param name="dc">The dc.</param>
        /// <param name="source">The source.</param>
        /// <param name="patientID">The patient identifier.</param>
        /// <returns></returns>
        private Entities.PatientNote GetMappedDBPatientNote(IDataContextWrapper dc, Entities.PatientNote source, int patientID)
        {
            // An ID of zero or below means a new note; any other ID loads the stored row, and the
            // caller's values are mapped onto it.
            var entity = source.ID <= 0 ? new Entities.PatientNote() : PatientNoteDAO.GetSingle(dc, source.ID);
            source.Map(entity, dc);
            entity.Patient = PatientDAO.GetSingle(dc, patientID, false);
            return entity;
        }
        #endregion

        #region Method:AddSignature
        /// <summary>
        /// Deletes the patient note.
        /// </summary>
        /// <param name="id">The patient note identifier.</param>
        /// <param name="deleteReason">The delete reason.</param>
        /// <param name="isWrong">if set to <c>true</c> [is wrong].</param>
        public void Delete(int id, string deleteReason, bool isWrong)
        {
            this.Delete<Entities.PatientNote>(id, deleteReason, isWrong);

        }

        /// <summary>
        /// Inserts the signature.
        /// </summary>
        /// <param name="dc">The dc.</param>
        /// <param name="patientNoteID">The patient note identifier.</param>
        /// <param name="isCosign">if set to <c>true</c> [is cosign].</param>
        /// <param name="signProviderID">The sign provider identifier.</param>
        public void AddSignature(IDataContextWrapper dc, int patientNoteID, bool isCosign, int signProviderID, bool? isSignRequired = null, int? cosignProviderID = null)
        {
            // isSignRequired is stored as IsCosignRequired; both optional values stay null when
            // omitted.
            dc.InsertOnSubmit(new Entities.PatientNoteSignature()
            {
                IsCosign = isCosign,
                PatientNoteID = patientNoteID,
                SignProviderID = signProviderID,
                IsCosignRequired = isSignRequired,
                CosignProviderID = cosignProviderID
            });
            // Submits at once, so the signature is saved along with any other pending changes on
            // this context.
            dc.SubmitChanges();
        }
        #endregion

        #endregion
    }
}
