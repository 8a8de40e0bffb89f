/*
 * Static layer for order templates. Reads and deletes go straight to OrderTemplateDAO, and
 * SaveOrUpdate chooses between add and update by ID. An update loads the stored template into a
 * new context and maps the incoming one onto it, so the DAO gets the instance loaded from that
 * context.
 */
using System;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Accessor.Guides;
using MelriRel.DataAccess;

namespace MelriRel.BussinessManager.Guides
{
    public static  class OrderTemplateMgr
    {
        public static OrderTemplate GetSingle(IDataContextWrapper dc, int id)
        {
            return OrderTemplateDAO.GetSingle(dc, id);
        }
        
        public static OrderTemplate GetSingleByCode(string code)
        {
           return  OrderTemplateDAO.GetSingleByCode(code);
        }

        /// <summary>
        /// A null entity throws ArgumentNullException. Only ID 0 is added, and any other ID,
        /// including a negative one, takes the update path.
        /// </summary>
        public static int SaveOrUpdate(OrderTemplate entity)
        {
            if (entity == null)
                throw new ArgumentNullException("entity");

            var dc = new DataContextWrapper(true);
            
            if (entity.ID == 0)
                return OrderTemplateDAO.Add(dc, entity);

            var currentEntity = OrderTemplateDAO.GetSingle(dc, entity.ID);
            entity.Map(currentEntity, dc);

            return OrderTemplateDAO.Update(dc, currentEntity);
        }

        public static void Delete(int id)
        {
            OrderTemplateDAO.Delete(id);
        }
    }
}
