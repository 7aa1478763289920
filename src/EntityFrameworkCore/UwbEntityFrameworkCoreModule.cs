using System;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.Modularity;
using Zalvotia.Ics.Uwb.Clients;
using Zalvotia.Ics.Uwb.Records;

namespace Zalvotia.Ics.Uwb.EntityFrameworkCore;

/// <summary>
/// Stores the module's entities through UwbDbContext, which the host registers with its provider.
/// </summary>
[DependsOn(typeof(UwbDomainModule))]
public class UwbEntityFrameworkCoreModule : AbpModule
{
    /// <summary>
    /// Registers the repositories of the entities that have no repository of their own.
    /// </summary>
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddTransient<IRepository<UwbRecord, Guid>, EfCoreRepository<UwbDbContext, UwbRecord, Guid>>();
        context.Services.AddTransient<IRepository<UwbClientNodeSimulate, Guid>, EfCoreRepository<UwbDbContext, UwbClientNodeSimulate, Guid>>();
    }
}
