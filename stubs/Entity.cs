// Stand-in for Volo.Abp.Ddd.Domain, which NuGet does not serve here.
namespace Volo.Abp.Domain.Entities
{
    /// <summary>
    /// An entity with a key of type <typeparamref name="TKey"/>.
    /// </summary>
    public abstract class Entity<TKey>
    {
        /// <summary>
        /// The entity's key.
        /// </summary>
        public TKey Id { get; protected set; }

        /// <summary>
        /// For the ORM.
        /// </summary>
        protected Entity()
        {
        }

        /// <summary>
        /// Creates the entity with its key.
        /// </summary>
        protected Entity(TKey id)
        {
            Id = id;
        }
    }
}
