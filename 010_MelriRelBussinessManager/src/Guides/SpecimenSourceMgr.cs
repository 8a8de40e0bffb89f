/*
 * Manages specimen sources through a shared Instance whose SaveOrUpdate runs the BaseSimpleMgr
 * audit for SpecimenSource on the given context and then submits it. Reads are by list or by ID.
 */
using System.Linq;
using WinApp.GeneralModules.DataAccess.Entities;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Guides;
using MelriRel.DataAccess.Entities;
using WinApp;

namespace MelriRel.BussinessManager.Guides
{
    public class SpecimenSourceMgr: BaseSimpleMgr
    {
        public static readonly SpecimenSourceMgr Instance = new SpecimenSourceMgr();

        public static IQueryable<SpecimenSource> GetList(IDataContextWrapper dc)
        {
            return SpecimenSourceDAO.GetList(dc);
        }
        
        /// <summary>
        /// Returns null when no specimen source has this ID.
        /// </summary>
        public SpecimenSource GetSingle(IDataContextWrapper dc, int id)
        {
            return dc.SpecimenSources.FirstOrDefault(x => x.ID == id);
        }

        public void SaveOrUpdate(IDataContextWrapper dc)
        {
            Audit<SpecimenSource>(dc);
            dc.SubmitChanges();
        }
    }
}
