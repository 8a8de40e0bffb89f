using System.Linq;
using System.Web;

using WinApp;
using WinApp.Enums;
using WinApp.Objects;

using Doddle.Linq.Audit.Combs;
using Doddle.Linq.Audit.ExceptionMgr;

using MelriRel.BussinessManager.ListData;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.Adapter;
using MelriRel.DataAccess.ReportEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;

namespace MelriRel.BussinessManager.Dictionaries
{
    /// <summary>
    /// The constructor is private, so Instance is the only object. SaveOrUpdate and Add are
    /// instance methods, while the readers are static.
    /// </summary>
    public class DiagnosisCategoriesMgr : BaseSimpleMgr
    {
        #region Singleton

        public static readonly DiagnosisCategoriesMgr Instance = new DiagnosisCategoriesMgr();

        private DiagnosisCategoriesMgr()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <param name="dc">The dc.</param>
        /// <returns></returns>
        public static IQueryable<DiagnosisCategories> GetList(IDataContextWrapper dc)
        {
            return DiagnosisCategoriesDAO.GetList(dc);
        }
        /// <summary>
        /// Gets the single.
        /// </summary>
        /// <param name="dc">The dc.</param>
        /// <param name="id">The ID.</param>
        /// <returns></returns>
        public static DiagnosisCategories GetSingle(DataContextWrapper dc, int id)
        {
            return DiagnosisCategoriesDAO.GetSingle(dc, id);
        }

        /// <summary>
        /// Retrieves a an entity based on name.
        /// </summary>
        /// <param name="dc">The dc.</param>
        /// <param name="name">The name.</param>
        public static DiagnosisCategories GetSingleByName(DataContextWrapper dc, string name)
        {
            return DiagnosisCategoriesDAO.GetSingleByName(dc, name);
        }

        /// <summary>
        /// Audits the pending changes and submits them.
        /// </summary>
        /// <param name="dc">The dc.</param>
        public void SaveOrUpdate(IDataContextWrapper dc)
        {
            // Auditing runs before SubmitChanges so that it still sees the pending category
            // changes. Changes to other entity types are submitted without this audit.
            Audit<DiagnosisCategories>(dc);
            dc.SubmitChanges();
        }
        /// <summary>
        /// Adds the specified dc.
        /// </summary>
        /// <param name="dc">The dc.</param>
        /// <param name="entity">The entity.</param>
        /// <returns>Returns the newly added ID</returns>
        public int Add(DataContextWrapper dc, DiagnosisCategories entity)
        {
            // Goes straight to the DAO and returns the new ID. No audit step runs here, unlike
            // SaveOrUpdate.
            return DiagnosisCategoriesDAO.Add(dc, entity);
        }

        #endregion
    }
}
