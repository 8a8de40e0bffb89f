using System.Collections.ObjectModel;
using System.Linq;
using WinApp.DataAccess.Interfaces;

namespace MelriRel.HL7Connector.Core
{
    /// <summary>
    /// Presents the result from parsing core method.
    /// </summary>
    public struct ParseCoreResult
    {
        #region Member Fields
        private readonly HL7EntityCollection _entities;
        #endregion

        #region Properties

        /// <summary>
        /// Gets all entities created by parsing core method.
        /// </summary>
        public ReadOnlyCollection<IEntity> Entities
        {
            get 
            {
                // Builds a new filtered list on every read, leaving out null entities; the stored
                // collection is not changed.
                return this._entities.Where(e => e != null).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Indicates whether the relative segment has been written into DB.
        /// </summary>
        public bool Written { get; }

        #endregion

        public ParseCoreResult(HL7EntityCollection entities, bool written)
        {
            // A null collection is rejected here, but default(ParseCoreResult) still has a null
            // collection and throws when Entities is read.
            this._entities = entities ?? throw new System.ArgumentNullException("entities");
            this.Written = written;
        }


        /// <summary>
        /// Gets all entities created by parsing core method that are typed by the specified entity type.
        /// </summary>
        /// <typeparam name="TEntity">The specified entity type.</typeparam>
        /// <returns>A collection that are typed by the specified entity type.</returns>
        public ReadOnlyCollection<TEntity> GetEntities<TEntity>() where TEntity : IEntity
        {
            // Returns only non-null entities of the given type, in a new list on each call.
            return this.Entities.OfType<TEntity>().ToList().AsReadOnly();
        }
    }
}
