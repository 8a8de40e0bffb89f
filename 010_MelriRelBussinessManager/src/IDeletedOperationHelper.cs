/*
 * Generic delete lifecycle for entities addressed by an int ID: delete with a reason and an
 * isWrong flag, restore, or delete permanently.
 */
using WinApp.DataAccess;
using WinApp.DataAccess.Interfaces;
using WinApp.Objects;

namespace MelriRel.BussinessManager
{
    public interface IDeletedOperationHelper
    {
        /// <summary>
        /// Only Delete also requires IEntity on top of the other two constraints.
        /// </summary>
        void Delete<TEntity>(int id, string deleteReason, bool isWrong) where TEntity : class, IDeletableEntity, IIDEntity, IEntity;

        void Restore<TEntity>(int ID) where TEntity : class, IDeletableEntity, IIDEntity;

        void PermanentlyDelete<TEntity>(int ID) where TEntity : class, IDeletableEntity, IIDEntity;
    }
}
