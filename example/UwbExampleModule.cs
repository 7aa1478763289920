using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Modularity;
using Zalvotia.Ics.Uwb.EntityFrameworkCore;

namespace Zalvotia.Ics.Uwb.Example;

/// <summary>
/// The example host: UwbDbContext on SQLite, its connection string from configuration.
/// </summary>
[DependsOn(typeof(UwbEntityFrameworkCoreModule))]
public class UwbExampleModule : AbpModule
{
    /// <summary>
    /// Registers UwbDbContext with the "Uwb" connection string.
    /// </summary>
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        var connectionString = context.Services.GetConfiguration().GetConnectionString(UwbDbProperties.ConnectionStringName);
        context.Services.AddDbContext<UwbDbContext>(options => options.UseSqlite(connectionString));
    }
}
