// Stand-in for Volo.Abp.EntityFrameworkCore, which NuGet does not serve here.
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities;

namespace Volo.Abp.Domain.Repositories.EntityFrameworkCore
{
    /// <summary>
    /// A repository that hands on to an EF Core context.
    /// </summary>
    public class EfCoreRepository<TDbContext, TEntity, TKey> : IRepository<TEntity, TKey>, ITransientDependency
        where TDbContext : DbContext
        where TEntity : Entity<TKey>
    {
        /// <summary>
        /// The context that the entities are stored through.
        /// </summary>
        protected TDbContext DbContext { get; }

        /// <summary>
        /// The context's set of <typeparamref name="TEntity"/>.
        /// </summary>
        protected DbSet<TEntity> DbSet => DbContext.Set<TEntity>();

        /// <summary>
        /// Creates the repository over the context.
        /// </summary>
        public EfCoreRepository(TDbContext dbContext)
        {
            DbContext = dbContext;
        }

        /// <inheritdoc />
        public async Task<TEntity> InsertAsync(TEntity entity, bool autoSave = false, CancellationToken cancellationToken = default)
        {
            await DbSet.AddAsync(entity, cancellationToken);
            await SaveAsync(autoSave, cancellationToken);
            return entity;
        }

        /// <inheritdoc />
        public async Task<TEntity> UpdateAsync(TEntity entity, bool autoSave = false, CancellationToken cancellationToken = default)
        {
            DbSet.Update(entity);
            await SaveAsync(autoSave, cancellationToken);
            return entity;
        }

        /// <inheritdoc />
        public async Task DeleteAsync(TEntity entity, bool autoSave = false, CancellationToken cancellationToken = default)
        {
            if (entity is ISoftDelete)
            {
                DbContext.Entry(entity).Property(nameof(ISoftDelete.IsDeleted)).CurrentValue = true;
                DbSet.Update(entity);
            }
            else
            {
                DbSet.Remove(entity);
            }

            await SaveAsync(autoSave, cancellationToken);
        }

        /// <inheritdoc />
        public Task<List<TEntity>> GetListAsync(CancellationToken cancellationToken = default)
        {
            return DbSet.ToListAsync(cancellationToken);
        }

        /// <summary>
        /// Saves the context's changes where <paramref name="autoSave"/> is set.
        /// </summary>
        protected async Task SaveAsync(bool autoSave, CancellationToken cancellationToken)
        {
            if (autoSave)
            {
                await DbContext.SaveChangesAsync(cancellationToken);
            }
        }
    }
}
