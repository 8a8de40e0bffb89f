// Reads and writes of the clinical guides: assessments, review-of-systems guides, note and letter templates, order templates, lab categories.
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.Entities;
using WinApp;

namespace MelriRel.DataAccess.Accessor.Guides
{
    public partial class ClinicalAssessmentDAO
    {
        /// <summary>
        /// Returns an unexecuted query over every ClinicalAssessment on a new
        /// DataContextWrapper(false); no filter is applied.
        /// </summary>
        public static IQueryable<ClinicalAssessment> GetList()
        {
            return new DataContextWrapper(false).GetEntities<ClinicalAssessment>();
        }

        public static ClinicalAssessment GetSingle(IGetSequenceNumber dc, int id)
        {
            // Returns null when no row has the id.
            return DAOHelper.GetSingle<ClinicalAssessment>(dc, id);
        }

        public static ClinicalAssessment GetSingleByCode(string code)
        {
            // Code is matched exactly in SQL on a fresh context. If several rows share a code,
            // FirstOrDefault with no ordering returns any one of them.
            return DAOHelper.GetSingleBy<ClinicalAssessment>(new DataContextWrapper(false), "Code", code);
        }

        public static ClinicalAssessment GetSingleForCopy(int id)
        {
            // Returns a detached copy with Code cleared, ready to be saved through Add as a new
            // row.
            return DAOHelper.GetSingleForCopy<ClinicalAssessment>(id);
        }

        public static void Delete(int id)
        {
            // Goes through DAOHelper.Remove, so the row is hard-deleted in its own context and
            // submitted at once.
            DAOHelper.Remove<ClinicalAssessment>(id);
        }
    }

    public partial class ClinicalAssessmentSystemDAO
    {
        public static IQueryable<ClinicalAssessmentSystem> GetList()
        {
            return new DataContextWrapper(false).GetEntities<ClinicalAssessmentSystem>();
        }

        public static ClinicalAssessmentSystem GetSingle(IGetSequenceNumber dc, int id)
        {
            return DAOHelper.GetSingle<ClinicalAssessmentSystem>(dc, id);
        }

        public static ClinicalAssessmentSystem GetSingleByCode(IGetSequenceNumber dc, string code)
        {
            // Reads in the caller's context, so the row comes back tracked by that context and can
            // be changed and saved there.
            return DAOHelper.GetSingleBy<ClinicalAssessmentSystem>(dc, "Code", code);
        }

        public static ClinicalAssessmentSystem GetSingleForCopy(int id)
        {
            return DAOHelper.GetSingleForCopy<ClinicalAssessmentSystem>(id);
        }

        public static void Delete(int id)
        {
            // Hard delete, as for the other guides.
            DAOHelper.Remove<ClinicalAssessmentSystem>(id);
        }
    }

    public partial class RosGuideDAO
    {
        public static IQueryable<RosGuide> GetList()
        {
            return new DataContextWrapper(false).GetEntities<RosGuide>();
        }

        public static RosGuide GetSingle(IGetSequenceNumber dc, int id)
        {
            return DAOHelper.GetSingle<RosGuide>(dc, id);
        }

        public static RosGuide GetSingleByCode(string code)
        {
            return DAOHelper.GetSingleBy<RosGuide>(new DataContextWrapper(false), "Code", code);
        }

        public static RosGuide GetSingleForCopy(int id)
        {
            return DAOHelper.GetSingleForCopy<RosGuide>(id);
        }

        public static void Delete(int id)
        {
            DAOHelper.Remove<RosGuide>(id);
        }
    }

    public partial class NoteDAO
    {
        public static Note GetSingle(IGetSequenceNumber dc, int id)
        {
            return DAOHelper.GetSingle<Note>(dc, id);
        }

        public static List<Note> GetList(IGetSequenceNumber dc, int[] ids)
        {
            // Null or empty ids return an empty list without running a query. Otherwise Contains
            // becomes an SQL IN over the ids, and ids with no row are simply absent from the
            // result.
            if (ids == null || ids.Length == 0)
            {
                return new List<Note>();
            }
            return dc.GetEntities<Note>().Where(x => ids.Contains(x.ID)).ToList();
        }

        public static Note GetSingleByCode(IGetSequenceNumber dc, string code, bool isNote)
        {
            // Notes and letters share this table, and the code is looked up only among rows of the
            // requested kind. A letter with the same code is therefore never returned for a note
            // look-up.
            return dc.GetEntities<Note>().FirstOrDefault(x => x.Code == code && x.IsNote == isNote);
        }

        public static Note GetSingleForCopy(int id)
        {
            return DAOHelper.GetSingleForCopy<Note>(id);
        }

        public static int Add(IDataContextWrapper dc, Note entity, bool isCopy)
        {
            // When isCopy is true the save is recorded as AuditAction.Copy, for example when
            // saving a GetSingleForCopy result.
            return DAOHelper.Add(dc, entity, isCopy);
        }

        public static int Update(IDataContextWrapper dc, Note entity)
        {
            return DAOHelper.Update(dc, entity);
        }

        public static void Delete(int id)
        {
            // Hard delete through DAOHelper.Remove.
            DAOHelper.Remove<Note>(id);
        }
    }

    public partial class NoteLetterTypeDAO
    {
        public static int Add(IDataContextWrapper dc, NoteLetterType entity)
        {
            return DAOHelper.Add(dc, entity, false);
        }

        public static IQueryable<NoteLetterType> GetList(IGetSequenceNumber dc, bool isNote)
        {
            // Returns an unexecuted query of the types for notes (isNote true) or letters (isNote
            // false).
            return dc.GetEntities<NoteLetterType>().Where(x => x.IsNote == isNote);
        }
    }

    public partial class OrderTemplateDAO
    {
        public static OrderTemplate GetSingle(IGetSequenceNumber dc, int id)
        {
            return DAOHelper.GetSingle<OrderTemplate>(dc, id);
        }

        public static OrderTemplate GetSingleByCode(string code)
        {
            // Exact Code match on a fresh context; if the code repeats, any one of the rows is
            // returned.
            return DAOHelper.GetSingleBy<OrderTemplate>(new DataContextWrapper(false), "Code", code);
        }

        public static int Add(IDataContextWrapper dc, OrderTemplate entity)
        {
            return DAOHelper.Add(dc, entity, false);
        }

        public static int Update(IDataContextWrapper dc, OrderTemplate entity)
        {
            return DAOHelper.Update(dc, entity);
        }

        public static void Delete(int id)
        {
            // Hard delete through DAOHelper.Remove.
            DAOHelper.Remove<OrderTemplate>(id);
        }
    }

    public partial class SpecimenSourceDAO
    {
        public static IQueryable<SpecimenSource> GetList(IGetSequenceNumber dc)
        {
            // Returns the whole table as an unexecuted query in the caller's context.
            return dc.GetEntities<SpecimenSource>();
        }
    }

    public partial class TextLabCategoryDAO
    {
        public static IQueryable<TextLabCategory> GetList()
        {
            // Same as the overload below, on a new DataContextWrapper(false).
            return GetList(new DataContextWrapper(false));
        }

        public static IQueryable<TextLabCategory> GetList(IGetSequenceNumber dc)
        {
            return dc.GetEntities<TextLabCategory>();
        }

        public static TextLabCategory GetSingle(IGetSequenceNumber dc, int id)
        {
            return DAOHelper.GetSingle<TextLabCategory>(dc, id);
        }

        public static TextLabCategory GetSingleByWhiteSpaceInsensitiveName(IGetSequenceNumber dc, string name)
        {
            // Matches Name with spaces removed on both sides, so "Urine Tests" finds "UrineTests".
            // A blank name returns null, and unlike GetCachedSingleByWhiteSpaceInsensitive the
            // result is not cached.
            return DAOHelper.GetSingleByWhiteSpaceInsensitive<TextLabCategory>(dc, "Name", name);
        }
    }
}
