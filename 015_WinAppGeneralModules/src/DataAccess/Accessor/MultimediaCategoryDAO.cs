using System.Linq;
using Doddle.Linq.Audit.LinqToSql;
using WinApp.DataAccess;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.UICommon;

namespace WinApp.GeneralModules.DataAccess.Accessor
{
    /// <summary>
    /// The data access object class for the <see cref="MultimediaCategory"/> entity.
    /// </summary>
    public class MultimediaCategoryDAO : BaseDAO
    {
        /// <summary>
        /// Shared instance. The methods hold no state, so one object serves every caller.
        /// </summary>
        public static readonly MultimediaCategoryDAO Instance = new MultimediaCategoryDAO();
        /// <summary>
        /// Get the list.
        /// </summary>
        /// <returns>Returns the list of <see cref="MultimediaCategory"/>.</returns>
        public IQueryable<MultimediaCategory> GetList()
        {
            // The context is not disposed because the returned query is lazy and needs it alive
            // while it is enumerated.
            IGMDataContextWrapper dc = L.Get<IGMDataContextWrapperFactory>().Create();
            return this.GetList(dc);
        }

        /// <summary>
        /// Get the list.
        /// </summary>
        /// <param name="dc">the wrapped data context</param>
        /// <returns>Returns the list of <see cref="MultimediaCategory"/>.</returns>
        public IQueryable<MultimediaCategory> GetList(IGMDataContextWrapper dc)
        {
            // A null context gives null instead of throwing, so callers must check the result.
            if (dc == null)
                return null;

            return dc.MultimediaCategories;
        }

        /// <summary>
        /// Gets the single record based on id.
        /// </summary>
        /// <param name="id">Unique identifier.</param>
        /// <returns>returns the <see cref="MultimediaCategory"/>.</returns>
        public MultimediaCategory GetSingle(IGMDataContextWrapper dc, int? id)
        {
            // A null ID gives null without querying the database.
            if (!id.HasValue)
                return null;
                      
            return dc.MultimediaCategories.FirstOrDefault(entity => entity.ID == id);
        }

        /// <summary>
        /// The audit must be recorded before SubmitChanges so that it sees the pending changes on
        /// MultimediaCategory.
        /// </summary>
        public void SaveOrUpdate(GMDataContextWrapper dc)
        {
            //audit
            this.Audit<MultimediaCategory>(dc);

            dc.GMDataContext.SubmitChanges();
        }
    }
}
