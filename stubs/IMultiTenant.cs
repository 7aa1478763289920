// Stand-in for Volo.Abp.MultiTenancy.Abstractions, which NuGet does not serve here.
using System;

namespace Volo.Abp.MultiTenancy
{
    /// <summary>
    /// An entity that belongs to a tenant, or to the host where TenantId is null.
    /// </summary>
    public interface IMultiTenant
    {
        /// <summary>
        /// The tenant's id.
        /// </summary>
        Guid? TenantId { get; }
    }
}
