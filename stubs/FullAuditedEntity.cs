// Stand-in for Volo.Abp.Ddd.Domain, which NuGet does not serve here.
namespace Volo.Abp.Domain.Entities.Auditing
{
    /// <summary>
    /// A soft-deletable entity.
    /// </summary>
    public abstract class FullAuditedEntity<TKey> : Entity<TKey>, ISoftDelete
    {
        /// <summary>
        /// Whether the entity is deleted; a deleted entity's row stays.
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// For the ORM.
        /// </summary>
        protected FullAuditedEntity()
        {
        }

        /// <summary>
        /// Creates the entity with its key.
        /// </summary>
        protected FullAuditedEntity(TKey id)
            : base(id)
        {
        }
    }
}
