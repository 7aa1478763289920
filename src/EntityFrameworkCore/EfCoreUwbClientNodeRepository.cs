/*
 * Keeps at most one live node per area id and tag code, creating it on first binding and rebinding
 * its employee afterwards. It also finds a node from its area's code. Both queries go through the
 * context's soft-delete filters, so deleted nodes and deleted areas are never matched.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Zalvotia.Ics.Uwb.Clients;

namespace Zalvotia.Ics.Uwb.EntityFrameworkCore
{
    /// <summary>
    /// Stores nodes through UwbDbContext.
    /// </summary>
    public class EfCoreUwbClientNodeRepository : EfCoreRepository<UwbDbContext, UwbClientNode, Guid>, IUwbClientNodeRepository
    {
        /// <summary>
        /// Creates the repository over the context.
        /// </summary>
        public EfCoreUwbClientNodeRepository(UwbDbContext dbContext)
            : base(dbContext)
        {
        }

        /// <inheritdoc />
        public async Task<UwbClientNode> InsertOrUpdateAsync(Guid clientId, string code, Guid? employeeId, bool autoSave = false, CancellationToken cancellationToken = default)
        {
            // A soft-deleted node with the same area and code is filtered out here, so a new node
            // is inserted beside it.
            var node = await DbSet.FirstOrDefaultAsync(e => e.ClientId == clientId && e.Code == code, cancellationToken);
            if (node == null)
            {
                // The area is loaded only to copy its tenant. A missing or deleted area gives a
                // null tenant, and the node is still created.
                var client = await DbContext.UwbClients.FindAsync(new object[] { clientId }, cancellationToken);
                node = new UwbClientNode(Guid.NewGuid(), client?.TenantId, code, null, null, null, clientId, employeeId, default, default, default, null);
                return await InsertAsync(node, autoSave, cancellationToken);
            }

            // Only the employee changes on an existing node; UpdateAsync still marks the whole
            // entity modified.
            node.EmployeeId = employeeId;
            return await UpdateAsync(node, autoSave, cancellationToken);
        }

        /// <inheritdoc />
        public Task<UwbClientNode> GetAsync(string deviceNo, string code)
        {
            // The join also applies the area filter, so a node whose area is deleted is not found.
            // With no ordering, duplicate matches return an arbitrary one.
            return (from node in DbSet
                    join client in DbContext.UwbClients on node.ClientId equals client.Id
                    where client.Code == deviceNo && node.Code == code
                    select node).FirstOrDefaultAsync();
        }
    }
}
