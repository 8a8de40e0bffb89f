// Super bills: the visit's diagnosis and procedure codes and which diagnoses each procedure is billed for.
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using MelriRel.DataAccess.Entities;
using WinApp;
using WinApp.Objects;

namespace MelriRel.DataAccess.Entities
{
    [Table(Name = "dbo.SuperBillMain")]
    public partial class SuperBillMain : IIDEntity, IRecordHistory, IModifiedDateEntity
    {
        private EntityRef<Patient> _Patient;
        private EntitySet<SuperBillDiagnosisCode> _SuperBillDiagnosisCodes;
        private EntitySet<SuperBillProcedureCode> _SuperBillProcedureCodes;

        public SuperBillMain()
        {
            // The two EntitySet callbacks run when a code row is added to or removed from the set.
            // They set the row's SuperBillMain to this bill or to null, so both sides of the
            // association stay in step. The child's setter returns early when it already points at
            // this bill, which keeps the two setters from calling each other forever.
            _SuperBillDiagnosisCodes = new EntitySet<SuperBillDiagnosisCode>(x => x.SuperBillMain = this, x => x.SuperBillMain = null);
            _SuperBillProcedureCodes = new EntitySet<SuperBillProcedureCode>(x => x.SuperBillMain = this, x => x.SuperBillMain = null);
            // A new bill is for today's visit.
            DateOfService = DateTime.Today;
            // Both stamps get the same instant. DateOfService is DateTime.Today, so it is the date
            // at midnight with no time part.
            CreatedDate = ModifiedDate = DateTime.Now;
        }

        /// <summary>
        /// The database generates ID, so it is 0 until the row is submitted. GetSingleForCopy
        /// resets it to 0 to get a fresh insert, and the collections' AddInsertedItems treat ID
        /// &lt;= 0 as unsaved.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        [Column] public DateTime DateOfService { get; set; }
        [Column] public int? ProviderID { get; set; }
        [Column] public string Notes { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        [Association(Name = "Patient_SuperBillMain_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            // Assigning a patient also copies its ID into PatientID. Assigning null clears only
            // the reference, and PatientID keeps its old value.
            set { _Patient.Entity = value; if (value != null) PatientID = value.ID; }
        }

        [Association(Name = "SuperBillMain_SuperBillDiagnosisCode_MainID", Storage = "_SuperBillDiagnosisCodes", ThisKey = "ID", OtherKey = "MainID")]
        public EntitySet<SuperBillDiagnosisCode> SuperBillDiagnosisCodes
        {
            get { return _SuperBillDiagnosisCodes; }
            // Assign replaces the contents of the existing set instead of swapping in a new
            // EntitySet, so the add and remove callbacks from the constructor stay attached.
            set { _SuperBillDiagnosisCodes.Assign(value); }
        }

        [Association(Name = "SuperBillMain_SuperBillProcedureCode_MainID", Storage = "_SuperBillProcedureCodes", ThisKey = "ID", OtherKey = "MainID")]
        public EntitySet<SuperBillProcedureCode> SuperBillProcedureCodes
        {
            get { return _SuperBillProcedureCodes; }
            set { _SuperBillProcedureCodes.Assign(value); }
        }

        // Copies the bill's own columns; the codes are saved on their own.
        public void Map(SuperBillMain target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// LINQ to SQL calls a private OnValidate(ChangeAction) during SubmitChanges for each row
        /// being inserted, updated or deleted. Here the action is passed on to EntityMapper.Stamp.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.SuperBillDiagnosisCode")]
    public partial class SuperBillDiagnosisCode : IIDEntity
    {
        private EntityRef<SuperBillMain> _SuperBillMain;
        private EntityRef<DiagnosisCode> _DiagnosisCode;

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int MainID { get; set; }
        [Column] public int DiagnosisCodeID { get; set; }
        [Column] public int? PatientProblemID { get; set; }

        [Association(Name = "SuperBillMain_SuperBillDiagnosisCode_MainID", Storage = "_SuperBillMain", ThisKey = "MainID", OtherKey = "ID", IsForeignKey = true)]
        public SuperBillMain SuperBillMain
        {
            get { return _SuperBillMain.Entity; }
            set
            {
                // Example of moving a row from bill B to bill A. The reference is nulled first,
                // and then B.Remove fires B's callback, which sets this property to null; that
                // call returns at the guard because the value is already null. Then A.Add fires
                // A's callback with A, which also returns at the guard.
                SuperBillMain previous = _SuperBillMain.Entity;
                // HasLoadedOrAssignedValue is false on a fresh row, so a first assignment of null
                // still runs through instead of returning.
                if (previous == value && _SuperBillMain.HasLoadedOrAssignedValue) return;
                if (previous != null) { _SuperBillMain.Entity = null; previous.SuperBillDiagnosisCodes.Remove(this); }
                _SuperBillMain.Entity = value;
                // MainID takes the bill's current ID, which is 0 while the bill is unsaved.
                if (value != null) { value.SuperBillDiagnosisCodes.Add(this); MainID = value.ID; }
            }
        }

        [Association(Name = "DiagnosisCode_SuperBillDiagnosisCode_DiagnosisCodeID", Storage = "_DiagnosisCode", ThisKey = "DiagnosisCodeID", OtherKey = "ID", IsForeignKey = true)]
        public DiagnosisCode DiagnosisCode
        {
            get { return _DiagnosisCode.Entity; }
            // This setter works like Patient: a non-null code sets DiagnosisCodeID, and null
            // leaves the id unchanged.
            set { _DiagnosisCode.Entity = value; if (value != null) DiagnosisCodeID = value.ID; }
        }
    }

    [Table(Name = "dbo.SuperBillProcedureCode")]
    public partial class SuperBillProcedureCode : IIDEntity
    {
        private EntityRef<SuperBillMain> _SuperBillMain;
        private EntityRef<ProcedureCode> _ProcedureCode;

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int MainID { get; set; }
        [Column] public int CPTCodeID { get; set; }
        [Column] public string M1 { get; set; }
        [Column] public string M2 { get; set; }
        [Column] public string M3 { get; set; }
        [Column] public string M4 { get; set; }
        [Column] public int Unit { get; set; }
        [Column] public int OrderID { get; set; }
        [Column] public int? PatientProblemID { get; set; }

        [Association(Name = "SuperBillMain_SuperBillProcedureCode_MainID", Storage = "_SuperBillMain", ThisKey = "MainID", OtherKey = "ID", IsForeignKey = true)]
        public SuperBillMain SuperBillMain
        {
            get { return _SuperBillMain.Entity; }
            set
            {
                // This setter keeps the bill's SuperBillProcedureCodes set in step, in the same
                // way as the diagnosis code setter.
                SuperBillMain previous = _SuperBillMain.Entity;
                if (previous == value && _SuperBillMain.HasLoadedOrAssignedValue) return;
                if (previous != null) { _SuperBillMain.Entity = null; previous.SuperBillProcedureCodes.Remove(this); }
                _SuperBillMain.Entity = value;
                if (value != null) { value.SuperBillProcedureCodes.Add(this); MainID = value.ID; }
            }
        }

        [Association(Name = "ProcedureCode_SuperBillProcedureCode_CPTCodeID", Storage = "_ProcedureCode", ThisKey = "CPTCodeID", OtherKey = "ID", IsForeignKey = true)]
        public ProcedureCode ProcedureCode
        {
            get { return _ProcedureCode.Entity; }
            set { _ProcedureCode.Entity = value; if (value != null) CPTCodeID = value.ID; }
        }

        // Copies the code's own columns (code, modifiers, units, order); the bill link stays.
        public void Map(SuperBillProcedureCode target, IGetSequenceNumber dc)
        {
            // MainID is saved before EntityMapper.Copy and restored after it, so the target keeps
            // its own bill link whatever Copy writes into that column.
            int mainID = target.MainID;
            EntityMapper.Copy(this, target);
            target.MainID = mainID;
        }
    }

    [Table(Name = "dbo.SuperBillSelection")]
    public partial class SuperBillSelection : IIDEntity
    {
        private EntityRef<SuperBillDiagnosisCode> _SuperBillDiagnosisCode;
        private EntityRef<SuperBillProcedureCode> _SuperBillProcedureCode;

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int? SuperBillDiagnosisCodeID { get; set; }
        [Column] public int? SuperBillProcedureCodeID { get; set; }
        [Column] public bool IsSelected { get; set; }
        [Column] public int SortOrder { get; set; }

        [Association(Name = "SuperBillDiagnosisCode_SuperBillSelection", Storage = "_SuperBillDiagnosisCode", ThisKey = "SuperBillDiagnosisCodeID", OtherKey = "ID", IsForeignKey = true)]
        public SuperBillDiagnosisCode SuperBillDiagnosisCode
        {
            get { return _SuperBillDiagnosisCode.Entity; }
            // Because this foreign key is nullable, assigning null also clears
            // SuperBillDiagnosisCodeID, unlike the non-nullable links above.
            set { _SuperBillDiagnosisCode.Entity = value; SuperBillDiagnosisCodeID = value?.ID; }
        }

        [Association(Name = "SuperBillProcedureCode_SuperBillSelection", Storage = "_SuperBillProcedureCode", ThisKey = "SuperBillProcedureCodeID", OtherKey = "ID", IsForeignKey = true)]
        public SuperBillProcedureCode SuperBillProcedureCode
        {
            get { return _SuperBillProcedureCode.Entity; }
            set { _SuperBillProcedureCode.Entity = value; SuperBillProcedureCodeID = value?.ID; }
        }

        // The diagnosis code id and CPT code id that identify a selection within its bill.
        public int? DiagnosisCodeKey => SuperBillDiagnosisCode?.DiagnosisCodeID;

        /// <summary>
        /// CPTCodeKey is null when no procedure code row is linked.
        /// </summary>
        public int? CPTCodeKey => SuperBillProcedureCode?.CPTCodeID;

        // Copies the choice and links the target to the bill's own code rows with the same codes.
        public void Map(SuperBillSelection target, IGetSequenceNumber dc, SuperBillMain superBill)
        {
            target.IsSelected = IsSelected;
            target.SortOrder = SortOrder;
            // Rows are matched by dictionary code id, and the first match wins. Example: the
            // source selection's diagnosis row has DiagnosisCodeID 7, so the target links to the
            // bill's first row with 7, or to null if the bill has none. A null key never equals an
            // int, so it also gives null.
            target.SuperBillDiagnosisCode = superBill.SuperBillDiagnosisCodes.FirstOrDefault(x => x.DiagnosisCodeID == DiagnosisCodeKey);
            target.SuperBillProcedureCode = superBill.SuperBillProcedureCodes.FirstOrDefault(x => x.CPTCodeID == CPTCodeKey);
        }
    }

    // View dbo.vSuperBillSelection: selections with their codes, for the printed bill.
    [Table(Name = "dbo.vSuperBillSelection")]
    public partial class vSuperBillSelection
    {
        [Column(IsPrimaryKey = true)] public int ID { get; set; }
        [Column] public int? SuperBillProcedureCodeID { get; set; }
        [Column] public int? SuperBillDiagnosisCodeID { get; set; }
        [Column] public string CPTCode { get; set; }
        [Column] public string ICDCode10 { get; set; }
        [Column] public bool IsSelected { get; set; }
        [Column] public int SortOrder { get; set; }
    }
}

namespace MelriRel.DataAccess.BizEntities
{
    public class SuperBillDiagnosisCodeCollection : List<SuperBillDiagnosisCode>
    {
        // Drops codes whose diagnosis no longer exists in the dictionary.
        public void RemoveInvalidItems(IDataContextWrapper dc)
        {
            // The ids are made distinct and sent in one query, since Contains becomes a SQL IN
            // list. Example: ids {3, 5, 5} become {3, 5}; if only 3 exists, every entry with 5 is
            // removed.
            var ids = this.Select(x => x.DiagnosisCodeID).Distinct().ToList();
            var valid = dc.GetEntities<DiagnosisCode>().Where(x => ids.Contains(x.ID)).Select(x => x.ID).ToList();
            RemoveAll(x => !valid.Contains(x.DiagnosisCodeID));
        }

        // Unsaved entries are replaced by the rows inserted for the same diagnosis.
        public void AddInsertedItems(IList<SuperBillDiagnosisCode> inserted)
        {
            // A null list counts as nothing inserted.
            foreach (var item in inserted ?? new List<SuperBillDiagnosisCode>())
            {
                // This removes only unsaved entries (ID <= 0) for the same diagnosis, and saved
                // rows stay. The inserted row is appended even when nothing was removed.
                RemoveAll(x => x.ID <= 0 && x.DiagnosisCodeID == item.DiagnosisCodeID);
                Add(item);
            }
        }
    }

    public class SuperBillProcedureCodeCollection : List<SuperBillProcedureCode>
    {
        // Drops codes whose procedure no longer exists in the dictionary.
        public void RemoveInvalidItems(IDataContextWrapper dc)
        {
            var ids = this.Select(x => x.CPTCodeID).Distinct().ToList();
            var valid = dc.GetEntities<ProcedureCode>().Where(x => ids.Contains(x.ID)).Select(x => x.ID).ToList();
            RemoveAll(x => !valid.Contains(x.CPTCodeID));
        }

        // Unsaved entries are replaced by the rows inserted for the same procedure.
        public void AddInsertedItems(IList<SuperBillProcedureCode> inserted)
        {
            foreach (var item in inserted ?? new List<SuperBillProcedureCode>())
            {
                // This matches by CPTCodeID; only unsaved entries are replaced, and each inserted
                // row is appended.
                RemoveAll(x => x.ID <= 0 && x.CPTCodeID == item.CPTCodeID);
                Add(item);
            }
        }
    }

    public class SuperBillSelectionCollection : List<SuperBillSelection>
    {
        // The stored selection for the same diagnosis and procedure codes, or null.
        public SuperBillSelection FirstOrDefault(SuperBillSelection entity)
        {
            // Selections match on both keys. Two null keys compare equal for int?, so two
            // selections that both lack a diagnosis row match each other when their procedure keys
            // agree.
            return this.FirstOrDefault(x => x.DiagnosisCodeKey == entity.DiagnosisCodeKey && x.CPTCodeKey == entity.CPTCodeKey);
        }

        // Items of this collection whose codes are absent from current.
        public IList<SuperBillSelection> GetDeletables(SuperBillSelectionCollection current)
        {
            // When current is null, every item in this collection is returned as deletable.
            return this.Where(x => current == null || current.FirstOrDefault(x) == null).ToList();
        }

        public void AddInsertedItems(IList<SuperBillSelection> inserted)
        {
            foreach (var item in inserted ?? new List<SuperBillSelection>())
            {
                // An unsaved selection is identified by its pair of codes, so each inserted row
                // replaces the unsaved entries that have the same diagnosis and CPT keys.
                RemoveAll(x => x.ID <= 0 && x.DiagnosisCodeKey == item.DiagnosisCodeKey && x.CPTCodeKey == item.CPTCodeKey);
                Add(item);
            }
        }
    }

    public static class SuperBillCollectionExtensions
    {
        public static SuperBillSelectionCollection ToCollection(this IEnumerable<SuperBillSelection> items)
        {
            var collection = new SuperBillSelectionCollection();
            // The items are copied into a new collection, so later changes to the collection don't
            // touch the source sequence.
            collection.AddRange(items);
            return collection;
        }
    }
}

namespace MelriRel.DataAccess
{
    public partial interface IDataContextWrapper
    {
        IQueryable<SuperBillMain> SuperBillMains { get; }
        IQueryable<SuperBillProcedureCode> SuperBillProcedureCodes { get; }
    }

    public partial class DataContextWrapper
    {
        /// <summary>
        /// Each read of these properties calls GetEntities again and returns a new query.
        /// </summary>
        public IQueryable<SuperBillMain> SuperBillMains => GetEntities<SuperBillMain>();
        public IQueryable<SuperBillProcedureCode> SuperBillProcedureCodes => GetEntities<SuperBillProcedureCode>();
    }
}

namespace MelriRel.DataAccess.Accessor.Tools
{
    public static class SuperBillMainDAO
    {
        public static SuperBillMain GetSingle(IDataContextWrapper dc, int id)
        {
            // Returns null when no bill has this id.
            return dc.SuperBillMains.FirstOrDefault(x => x.ID == id);
        }

        // A new, unsaved bill with the same date, provider, notes and codes.
        public static SuperBillMain GetSingleForCopy(int id)
        {
            // The source's code sets are loaded when they are enumerated below, through this same
            // context.
            var source = GetSingle(new DataContextWrapper(false), id);
            if (source == null)
                return null;
            var copy = new SuperBillMain();
            source.Map(copy, null);
            // ID is reset so the copy is inserted as a new bill instead of matching the source's
            // key.
            copy.ID = 0;
            foreach (var code in source.SuperBillDiagnosisCodes)
            {
                // New diagnosis rows take only the code and the problem link. Adding them to the
                // set fires its callback, which points each row at the copy.
                copy.SuperBillDiagnosisCodes.Add(new SuperBillDiagnosisCode { DiagnosisCodeID = code.DiagnosisCodeID, PatientProblemID = code.PatientProblemID });
            }
            foreach (var code in source.SuperBillProcedureCodes)
            {
                var newCode = new SuperBillProcedureCode();
                code.Map(newCode, null);
                // MainID is forced to 0 because the new row belongs to the unsaved copy. The set's
                // callback then assigns the copy, whose ID is also 0.
                newCode.MainID = 0;
                copy.SuperBillProcedureCodes.Add(newCode);
            }
            return copy;
        }

        public static void Delete(IDataContextWrapper dc, SuperBillMain entity)
        {
            // The row is only marked here, and it is deleted when the context's SubmitChanges
            // runs.
            dc.DeleteOnSubmit(entity);
        }
    }

    public static class SuperBillDiagnosisCodeDAO
    {
        public static void Delete(IDataContextWrapper dc, SuperBillDiagnosisCode entity)
        {
            dc.DeleteOnSubmit(entity);
        }
    }

    public static class SuperBillProcedureCodeDAO
    {
        public static void Delete(IDataContextWrapper dc, SuperBillProcedureCode entity)
        {
            dc.DeleteOnSubmit(entity);
        }
    }

    public static class SuperBillSelectionDAO
    {
        public static void Delete(IDataContextWrapper dc, SuperBillSelection entity)
        {
            dc.DeleteOnSubmit(entity);
        }
    }
}
