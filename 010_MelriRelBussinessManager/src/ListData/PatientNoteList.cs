/*
 * Reads patient note rows from the vPatientNote view and turns them into flat, read-only list
 * items for display. Three static queries each open a data context, narrow the view with their own
 * filters, and hand the still-unrun query to Convert. Convert copies every column into a new item
 * and runs the query while the context is still open. Two values are not stored as text: State is
 * looked up from the hidden StateID, and SignStatusName comes from the numeric SignStatus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WinApp.Objects;
using WinApp.DataAccess.Interfaces;
using WinApp.DataHelpers;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Enums;
using WinApp.UICommon;
using WinApp.Editors;
using WinApp;
using System.Reflection.Emit;

namespace MelriRel.BussinessManager.ListData
{
    public sealed class PatientNoteList
        : IEntity
        , IRecordHistory
        , IModifiedDateEntity
        , IIDEntity
        , IValidateEntity
    {
        public int PatientID { get; private set; }
        public string PatientName { get; private set; }

        public string PatientCode { get; private set; }

        public string Address { get; private set; }

        public string City { get; private set; }

        public string State
        {
            // Worked out each time it is read from the private StateID, which only Convert fills.
            get => US_State.GetStateName(StateID);
        }

        public string ZipCode { get; private set; }

        public byte? Sex { get; private set; }

        public DateTime? DOB { get; private set; }

        public int TypeID { get; private set; }

        public DateTime NoteDate { get; private set; }
        public string Name { get; private set; }

        public int? ChiefComplaintID { get; private set; }

        public string ProviderName { get; private set; }

        public string CCName { get; private set; }

        /// <summary>
        /// Filled from the view's SignProviderID, not from a ProviderID column; being private, it
        /// can only be set inside this class, as Convert does.
        /// </summary>
        private int? ProviderID { get; set; }

        private int? StateID { get; set; }

        public bool IsSign { get; set; }

        public int? NoteID { get; private set; }

        public bool IsNote { get; private set; }

        public bool IsDeleted { get; private set; }

        public string SignStatusName
        {
            // Casts the stored number to PatientNoteSignStatus; a number with no matching enum
            // member prints as its digits.
            get => ((PatientNoteSignStatus)SignStatus).ToString();
        }

        #region IEntity Members
        public System.Data.Linq.Binary TimeStamp { get; set; }
        public DateTime CreatedDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime ModifiedDate { get; set; }
        public string ModifiedBy { get; set; }
        public int ID { get; set; }

        public bool IsCosigned { get; set; }

        public bool IsCosignRequired { get; set; }
        public DateTime? CosignDate { get; set; }
        public string CosignName { get; set; }
        public int? CosignProviderID { get; set; }
        public string CosignProviderName { get; set; }

        public int SignStatus { get; set; }



        #endregion

        /// <summary>
        /// Returns one patient's notes that are not deleted, with IsNote equal to isNote; a null
        /// typeID keeps every type.
        /// </summary>
        public static IList<PatientNoteList> GetList(int patientID, int? typeID, bool isNote)
        {
            using (var dc = L.Get<IDataContextWrapperFactory>().Create(false))
            {
                var query = dc.GetEntities<vPatientNote>()
                                            .Where(c => c.PatientID == patientID);
                // The filter is an Expression so the query provider can translate it; with typeID
                // 3 and isNote true, only rows with TypeID 3, IsNote true and IsDeleted false
                // remain.
                System.Linq.Expressions.Expression<Func<vPatientNote, bool>> noteWhereClause = typeID.HasValue == false
                                            ? c => c.IsNote == isNote && c.IsDeleted == false
                                            : c => c.TypeID == typeID.Value && c.IsNote == isNote && c.IsDeleted == false;
                query = query.Where(noteWhereClause);

                return Convert(query);
            }
        }

        /// <summary>
        /// Same patient and IsNote filter as GetList, but keeps only deleted rows and ignores the
        /// type.
        /// </summary>
        public static IList<PatientNoteList> GetDeletedList(int patientID, bool isNote)
        {
            using (var dc = L.Get<IDataContextWrapperFactory>().Create(false))
            {
                var query = dc.GetEntities<vPatientNote>()
                                            .Where(c => c.PatientID == patientID)
                                            .Where(c => c.IsNote == isNote)
                                            .Where(c => c.IsDeleted == true);
                return Convert(query);
            }
        }

        /// <summary>
        /// Has no patient filter, so it spans every patient: each row that is not deleted, matches
        /// isNote and has any SignStatus other than Signed.
        /// </summary>
        public static IList<PatientNoteList> GetUnSignedOrCoSigned(bool isNote)
        {
            using (var dc = L.Get<IDataContextWrapperFactory>().Create(false))
            {
                var q = dc.GetEntities<vPatientNote>()
                    .Where(c => c.IsDeleted == false && c.IsNote == isNote)
                    .Where(c => c.SignStatus != (int)PatientNoteSignStatus.Signed);


                return Convert(q);
            }
        }

        /// <summary>
        /// Must be called inside the caller's using block, because ToList at the end runs the query
        /// while the data context is still open.
        /// </summary>
        static IList<PatientNoteList> Convert(IQueryable<vPatientNote> notes)
        {
            // The projection sits inside this class, which lets it set the private setters and the
            // private ProviderID and StateID.
            var query = notes.Select(note => new PatientNoteList
            {
                ChiefComplaintID = note.ChiefComplaintID,
                CreatedDate = note.CreatedDate,
                ID = note.ID,
                ModifiedDate = note.ModifiedDate,
                Name = note.Name,
                NoteDate = note.NoteDate,
                NoteID = note.NoteID,
                PatientID = note.PatientID,
                PatientCode = note.PatientCode,
                PatientName = note.PatientName,
                Address = note.Address,
                City = note.City,
                StateID = note.StateID,
                Sex = note.Sex,
                ZipCode = note.ZipCode,
                DOB = note.DOB,
                ProviderID = note.SignProviderID,
                IsSign = note.IsSign,
                TypeID = note.TypeID,
                IsNote = note.IsNote,
                ModifiedBy = note.ModifiedBy,
                CreatedBy = note.CreatedBy,
                IsDeleted = note.IsDeleted,
                ProviderName = note.ProviderName,
                CCName = note.CCName,
                IsCosigned = note.IsCosigned,
                CosignDate = note.CosignDate,
                CosignName = note.CosignName,
                CosignProviderID = note.CosignProviderID,
                CosignProviderName = note.CosignProviderName,
                IsCosignRequired = note.IsCosignRequired,
                SignStatus = note.SignStatus,
            });
            return query.ToList();
        }
        /// <summary>
        /// Adds no checks, so the returned dictionary is always empty.
        /// </summary>
        public ModelStateDictionary Validate(IGetSequenceNumber dc)
        {
            var ms = new ModelStateDictionary();

            return ms;
        }
    }
}
