// Stand-in for Volo.Abp.Ddd.Domain, which NuGet does not serve here.
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Volo.Abp.Domain.Entities;

namespace Volo.Abp.Domain.Repositories
{
    /// <summary>
    /// Stores and reads entities of one type. Where autoSave is false, the change waits for the
    /// next save.
    /// </summary>
    public interface IRepository<TEntity, TKey>
        where TEntity : Entity<TKey>
    {
        /// <summary>
        /// Adds the entity.
        /// </summary>
        Task<TEntity> InsertAsync(TEntity entity, bool autoSave = false, CancellationToken cancellationToken = default);

        /// <summary>
        /// Writes the entity's changes.
        /// </summary>
        Task<TEntity> UpdateAsync(TEntity entity, bool autoSave = false, CancellationToken cancellationToken = default);

        /// <summary>
        /// Deletes the entity; a soft-deletable one is marked deleted and its row stays.
        /// </summary>
        Task DeleteAsync(TEntity entity, bool autoSave = false, CancellationToken cancellationToken = default);

        /// <summary>
        /// Every entity that is not deleted.
        /// </summary>
        Task<List<TEntity>> GetListAsync(CancellationToken cancellationToken = default);
    }
}
