using System;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Zalvotia.Ics.Uwb.Clients;

namespace Zalvotia.Ics.Uwb.EntityFrameworkCore
{
    /// <summary>
    /// Stores areas through UwbDbContext.
    /// </summary>
    public class EfCoreUwbClientRepository : EfCoreRepository<UwbDbContext, UwbClient, Guid>, IUwbClientRepository
    {
        /// <summary>
        /// Creates the repository over the context.
        /// </summary>
        public EfCoreUwbClientRepository(UwbDbContext dbContext)
            : base(dbContext)
        {
        }

        /// <inheritdoc />
        public Task<UwbClient> GetAsync(string code)
        {
            return DbSet.FirstOrDefaultAsync(e => e.Code == code);
        }
    }
}
