using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Modularity;
using Zalvotia.Ics.Uwb.EntityFrameworkCore;

namespace Zalvotia.Ics.Uwb.Tests;

/// <summary>
/// A host for the tests: UwbDbContext on one open in-memory SQLite connection, schema created.
/// </summary>
[DependsOn(typeof(UwbEntityFrameworkCoreModule))]
public class UwbTestModule : AbpModule
{
    private readonly SqliteConnection _connection = new("Data Source=:memory:");

    /// <summary>
    /// Registers UwbDbContext on the open connection.
    /// </summary>
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        _connection.Open();
        context.Services.AddDbContext<UwbDbContext>(options => options.UseSqlite(_connection));
    }

    /// <summary>
    /// Creates the schema.
    /// </summary>
    public override void OnApplicationInitialization(ApplicationInitializationContext context)
    {
        using var scope = context.ServiceProvider.CreateScope();
        scope.ServiceProvider.GetRequiredService<UwbDbContext>().Database.EnsureCreated();
    }

    /// <summary>
    /// Closes the connection, which drops the database.
    /// </summary>
    public override void OnApplicationShutdown(ApplicationShutdownContext context)
    {
        _connection.Dispose();
    }
}
