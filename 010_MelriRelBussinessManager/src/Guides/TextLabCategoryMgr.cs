/*
 * Manages text lab categories. The private constructor makes Instance the only way to get an
 * object from outside, and Instance audits and submits changes through BaseSimpleMgr. Static
 * members read categories by ID, as lists, or by a name compared without whitespace.
 */
using System.Linq;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Accessor.Guides;
using MelriRel.DataAccess;

namespace MelriRel.BussinessManager.Guides
{
    public class TextLabCategoryMgr : BaseSimpleMgr
    {
        private static readonly TextLabCategoryMgr s_instance = new TextLabCategoryMgr();

        public static TextLabCategoryMgr Instance
        {
            get { return s_instance; }
        }

        private TextLabCategoryMgr()
            : base()
        {
        }
   
        /// <summary>
        /// Returns null when no category has this ID.
        /// </summary>
        public static TextLabCategory GetSingle(IDataContextWrapper dc, int id)
        {
            return dc.TextLabCategories.FirstOrDefault(c => c.ID == id);
        }

        public static IQueryable<TextLabCategory> GetList()
        {
            return TextLabCategoryDAO.GetList();
        }

        public static IQueryable<TextLabCategory> GetList(IDataContextWrapper dc)
        {
            return TextLabCategoryDAO.GetList(dc);
        }

        /// <summary>
        /// Audit runs first for TextLabCategory, then SubmitChanges writes whatever dc is holding.
        /// </summary>
        public  void SaveOrUpdate(IDataContextWrapper dc)
        {
            Audit<TextLabCategory>(dc);
            dc.SubmitChanges(); 
        }

        public static TextLabCategory GetSingleByWhiteSpaceInsensitiveName(IDataContextWrapper dc, string name)
        {
            return TextLabCategoryDAO.GetSingleByWhiteSpaceInsensitiveName(dc, name);
        }
    }
}
