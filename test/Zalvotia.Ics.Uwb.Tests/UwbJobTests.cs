/*
 * Tests the module's jobs end to end: module loading, area and node storage, node lookups, the
 * stored model type, records, simulated nodes and table naming. xUnit builds a new instance for
 * each test, so each test gets its own application on UwbTestModule's in-memory SQLite database.
 * Get opens a new scope per call, so every read uses a new context and shows only what was saved.
 * The table-name test changes static UwbDbProperties values and restores them.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Data;
using Volo.Abp.Domain;
using Volo.Abp.Domain.Repositories;
using Xunit;
using Zalvotia.Ics.Uwb.Clients;
using Zalvotia.Ics.Uwb.EntityFrameworkCore;
using Zalvotia.Ics.Uwb.Enums;
using Zalvotia.Ics.Uwb.Records;

namespace Zalvotia.Ics.Uwb.Tests;

/// <summary>
/// One test a job, each on a fresh application and database; they run one at a time, which the
/// table-name test needs.
/// </summary>
public class UwbJobTests : IDisposable
{
    /// <summary>
    /// The command-line argument sets the configuration key Abp:Telemetry:IsEnabled to false for
    /// this application.
    /// </summary>
    private readonly IAbpApplicationWithInternalServiceProvider _application =
        AbpApplicationFactory.Create<UwbTestModule>(options => options.Configuration.CommandLineArgs = new[] { "--Abp:Telemetry:IsEnabled=false" });

    /// <summary>
    /// Starts the application; Dispose stops it.
    /// </summary>
    public UwbJobTests() => _application.Initialize();

    /// <inheritdoc />
    public void Dispose() => _application.Shutdown();

    /// <summary>
    /// Each call resolves from a new scope, so every repository or context gets its own
    /// UwbDbContext.
    /// </summary>
    private T Get<T>() => _application.ServiceProvider.CreateScope().ServiceProvider.GetRequiredService<T>();

    /// <summary>
    /// The code also serves as the name. Saving at once matters because later calls read through
    /// other contexts.
    /// </summary>
    private Task<UwbClient> InsertClientAsync(string code, Guid? tenantId = null) =>
        Get<IUwbClientRepository>().InsertAsync(new UwbClient(Guid.NewGuid(), tenantId, code, code, null, null), true);

    /// <summary>
    /// The area id is random and matches no area, so nodes made here are reachable only through
    /// GetListAsync.
    /// </summary>
    private static UwbClientNode NewNode(string code) =>
        new(Guid.NewGuid(), null, code, null, null, null, Guid.NewGuid(), null, UwbClientNodeType.Employee, Guid.Empty, UwbClientNodeModelType.Helmet, null);

    [Fact]
    public void Module_loads_with_its_dependencies_and_hands_out_the_repositories()
    {
        // The list holds the modules reached through DependsOn from UwbTestModule, not just the
        // ones it names.
        var modules = _application.Modules.Select(m => m.Type).ToList();
        Assert.Contains(typeof(UwbDomainModule), modules);
        Assert.Contains(typeof(UwbDomainSharedModule), modules);
        Assert.Contains(typeof(AbpDddDomainModule), modules);
        Assert.IsType<EfCoreUwbClientRepository>(Get<IUwbClientRepository>());
        Assert.IsType<EfCoreUwbClientNodeRepository>(Get<IUwbClientNodeRepository>());
    }

    [Fact]
    public async Task Area_is_found_by_code_until_deleted_and_its_row_stays()
    {
        var area = await InsertClientAsync("D1");
        await InsertClientAsync("D2");
        Assert.Equal(area.Id, (await Get<IUwbClientRepository>().GetAsync("D1")).Id);
        Assert.Null(await Get<IUwbClientRepository>().GetAsync("unknown"));

        // This deletes through a different context from the one that inserted the area, so the
        // entity is attached by the update.
        await Get<IUwbClientRepository>().DeleteAsync(area, true);

        Assert.Null(await Get<IUwbClientRepository>().GetAsync("D1"));
        Assert.Equal("D2", Assert.Single(await Get<IUwbClientRepository>().GetListAsync()).Code);
        // IgnoreQueryFilters reaches the row that the soft-delete filter hides from the
        // repository.
        Assert.True(Get<UwbDbContext>().UwbClients.IgnoreQueryFilters().Single(e => e.Code == "D1").IsDeleted);
    }

    [Fact]
    public async Task Binding_a_tag_twice_updates_the_same_node()
    {
        var tenantId = Guid.NewGuid();
        var area = await InsertClientAsync("D1", tenantId);
        var employeeId = Guid.NewGuid();
        await Get<IUwbClientNodeRepository>().InsertOrUpdateAsync(area.Id, "T1", Guid.NewGuid(), true);
        // This call finds the node made by the first call and only swaps the employee, so one node
        // remains.
        await Get<IUwbClientNodeRepository>().InsertOrUpdateAsync(area.Id, "T1", employeeId, true);

        var node = Assert.Single(await Get<IUwbClientNodeRepository>().GetListAsync());
        // The tenant is taken from the area when the node is inserted and is kept by the update.
        Assert.Equal((area.Id, "T1", employeeId, tenantId), (node.ClientId, node.Code, node.EmployeeId, node.TenantId));
    }

    [Fact]
    public async Task Node_is_found_by_device_number_and_code_in_its_own_area_only()
    {
        var repository = Get<IUwbClientNodeRepository>();
        var first = await repository.InsertOrUpdateAsync((await InsertClientAsync("D1")).Id, "T1", null, true);
        var second = await repository.InsertOrUpdateAsync((await InsertClientAsync("D2")).Id, "T1", null, true);

        Assert.Equal(first.Id, (await repository.GetAsync("D1", "T1")).Id);
        Assert.Equal(second.Id, (await repository.GetAsync("D2", "T1")).Id);
        // D3 has no area, so the join matches nothing.
        Assert.Null(await repository.GetAsync("D3", "T1"));
        // D1 exists but has no T2 node.
        Assert.Null(await repository.GetAsync("D1", "T2"));
    }

    [Fact]
    public async Task Model_type_survives_a_reload_and_defaults_to_the_zero_member()
    {
        var unset = NewNode("T2");
        // An empty dictionary leaves the model type unstored, so it reads back as the zero member,
        // Card.
        unset.ExtraProperties = new ExtraPropertyDictionary();
        await Get<IUwbClientNodeRepository>().InsertAsync(NewNode("T1"), true);
        await Get<IUwbClientNodeRepository>().InsertAsync(unset, true);

        // The nodes are read through a new context, so the model types come back through the JSON
        // conversion, not from memory.
        var nodes = (await Get<IUwbClientNodeRepository>().GetListAsync()).ToDictionary(n => n.Code);
        Assert.Equal(UwbClientNodeModelType.Helmet, nodes["T1"].ModelType);
        Assert.Equal(UwbClientNodeModelType.Card, nodes["T2"].ModelType);
    }

    [Fact]
    public async Task Records_and_simulated_nodes_are_stored_and_read_back()
    {
        var time = new DateTime(2026, 12, 13, 8, 0, 0);
        await Get<IRepository<UwbRecord, Guid>>().InsertAsync(new UwbRecord(Guid.NewGuid(), null, "D1", "T1", 2, 80, 10, 20, time, time, time, Guid.NewGuid(), Guid.NewGuid(), null), true);
        await Get<IRepository<UwbClientNodeSimulate, Guid>>().InsertAsync(new UwbClientNodeSimulate(Guid.NewGuid(), "S1", "D1", 3, 5, 1, 10, 20, true, 100, 120, null, true), true);

        var record = Assert.Single(await Get<IRepository<UwbRecord, Guid>>().GetListAsync());
        // The byte cast makes the expected Power match the property's type. Otherwise the tuples
        // would differ in type and fail.
        Assert.Equal(("D1", "T1", (byte)80, 20, time), (record.DeviceNo, record.Tag, record.Power, record.Y, record.RecordTime));
        var simulate = Assert.Single(await Get<IRepository<UwbClientNodeSimulate, Guid>>().GetListAsync());
        Assert.Equal(("D1", (byte)3, 120, true), (simulate.DeviceNo, simulate.Node, simulate.CurrentPile, simulate.IsReverse));
    }

    [Fact]
    public void Table_names_come_from_the_prefix_and_schema()
    {
        (UwbDbProperties.DbTablePrefix, UwbDbProperties.DbSchema) = ("Test", "uwb");
        try
        {
            // OnModelCreating reads the static values when the model is built. Disabling service
            // provider caching forces a new model rather than one cached with the usual names.
            using var context = new UwbDbContext(new DbContextOptionsBuilder<UwbDbContext>().UseSqlite("Data Source=:memory:").EnableServiceProviderCaching(false).Options);
            var entity = context.Model.FindEntityType(typeof(UwbRecord));
            Assert.Equal(("TestUwbRecord", "uwb"), (entity.GetTableName(), entity.GetSchema()));
        }
        finally
        {
            (UwbDbProperties.DbTablePrefix, UwbDbProperties.DbSchema) = ("Ics", null);
        }
    }
}
