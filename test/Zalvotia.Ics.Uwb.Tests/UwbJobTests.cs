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
/// One test a job of the module, each on a fresh application and database. The tests of one class
/// run one at a time, which the table-name test needs.
/// </summary>
public class UwbJobTests : IAsyncLifetime
{
    private IAbpApplicationWithInternalServiceProvider _application;

    /// <summary>
    /// Starts the application.
    /// </summary>
    public async Task InitializeAsync()
    {
        _application = await AbpApplicationFactory.CreateAsync<UwbTestModule>(options =>
            options.Configuration.CommandLineArgs = new[] { "--Abp:Telemetry:IsEnabled=false" });
        await _application.InitializeAsync();
    }

    /// <summary>
    /// Stops the application.
    /// </summary>
    public async Task DisposeAsync()
    {
        await _application.ShutdownAsync();
        _application.Dispose();
    }

    private T Get<T>(IServiceScope scope) => scope.ServiceProvider.GetRequiredService<T>();

    private async Task<UwbClient> InsertClientAsync(string code, Guid? tenantId = null)
    {
        using var scope = _application.ServiceProvider.CreateScope();
        return await Get<IUwbClientRepository>(scope).InsertAsync(new UwbClient(Guid.NewGuid(), tenantId, code, code, null, null), true);
    }

    [Fact]
    public void Module_loads_with_its_dependencies_and_hands_out_the_repositories()
    {
        var modules = _application.Modules.Select(m => m.Type).ToList();
        Assert.Contains(typeof(UwbDomainModule), modules);
        Assert.Contains(typeof(UwbDomainSharedModule), modules);
        Assert.Contains(typeof(AbpDddDomainModule), modules);

        using var scope = _application.ServiceProvider.CreateScope();
        Assert.IsType<EfCoreUwbClientRepository>(Get<IUwbClientRepository>(scope));
        Assert.IsType<EfCoreUwbClientNodeRepository>(Get<IUwbClientNodeRepository>(scope));
    }

    [Fact]
    public async Task Area_is_found_by_code_until_deleted_and_its_row_stays()
    {
        var area = await InsertClientAsync("D1");
        await InsertClientAsync("D2");

        using var scope = _application.ServiceProvider.CreateScope();
        var repository = Get<IUwbClientRepository>(scope);
        Assert.Equal(area.Id, (await repository.GetAsync("D1")).Id);
        Assert.Null(await repository.GetAsync("unknown"));

        await repository.DeleteAsync(await repository.GetAsync("D1"), true);

        Assert.Null(await repository.GetAsync("D1"));
        Assert.Equal("D2", Assert.Single(await repository.GetListAsync()).Code);
        Assert.True(Get<UwbDbContext>(scope).UwbClients.IgnoreQueryFilters().Single(e => e.Code == "D1").IsDeleted);
    }

    [Fact]
    public async Task Binding_a_tag_twice_updates_the_same_node()
    {
        var tenantId = Guid.NewGuid();
        var area = await InsertClientAsync("D1", tenantId);
        var firstEmployee = Guid.NewGuid();
        var secondEmployee = Guid.NewGuid();

        using (var scope = _application.ServiceProvider.CreateScope())
        {
            await Get<IUwbClientNodeRepository>(scope).InsertOrUpdateAsync(area.Id, "T1", firstEmployee, true);
        }

        using (var scope = _application.ServiceProvider.CreateScope())
        {
            await Get<IUwbClientNodeRepository>(scope).InsertOrUpdateAsync(area.Id, "T1", secondEmployee, true);
        }

        using (var scope = _application.ServiceProvider.CreateScope())
        {
            var node = Assert.Single(await Get<IUwbClientNodeRepository>(scope).GetListAsync());
            Assert.Equal((area.Id, "T1", secondEmployee, tenantId), (node.ClientId, node.Code, node.EmployeeId, node.TenantId));
        }
    }

    [Fact]
    public async Task Node_is_found_by_device_number_and_code_in_its_own_area_only()
    {
        var first = await InsertClientAsync("D1");
        var second = await InsertClientAsync("D2");

        using var scope = _application.ServiceProvider.CreateScope();
        var repository = Get<IUwbClientNodeRepository>(scope);
        var firstNode = await repository.InsertOrUpdateAsync(first.Id, "T1", null, true);
        var secondNode = await repository.InsertOrUpdateAsync(second.Id, "T1", null, true);

        Assert.Equal(firstNode.Id, (await repository.GetAsync("D1", "T1")).Id);
        Assert.Equal(secondNode.Id, (await repository.GetAsync("D2", "T1")).Id);
        Assert.Null(await repository.GetAsync("D3", "T1"));
        Assert.Null(await repository.GetAsync("D1", "T2"));
    }

    [Fact]
    public async Task Model_type_survives_a_reload_and_defaults_to_the_zero_member()
    {
        var helmet = new UwbClientNode(Guid.NewGuid(), null, "T1", null, null, null, Guid.NewGuid(), null, UwbClientNodeType.Employee, Guid.Empty, UwbClientNodeModelType.Helmet, null);
        var unset = new UwbClientNode(Guid.NewGuid(), null, "T2", null, null, null, Guid.NewGuid(), null, UwbClientNodeType.Employee, Guid.Empty, UwbClientNodeModelType.Helmet, null);
        unset.ExtraProperties = new ExtraPropertyDictionary();

        using (var scope = _application.ServiceProvider.CreateScope())
        {
            await Get<IUwbClientNodeRepository>(scope).InsertAsync(helmet, true);
            await Get<IUwbClientNodeRepository>(scope).InsertAsync(unset, true);
        }

        using (var scope = _application.ServiceProvider.CreateScope())
        {
            var nodes = (await Get<IUwbClientNodeRepository>(scope).GetListAsync()).ToDictionary(n => n.Code);
            Assert.Equal(UwbClientNodeModelType.Helmet, nodes["T1"].ModelType);
            Assert.Equal(UwbClientNodeModelType.Card, nodes["T2"].ModelType);
        }
    }

    [Fact]
    public async Task Records_and_simulated_nodes_are_stored_and_read_back()
    {
        var time = new DateTime(2026, 12, 13, 8, 0, 0);
        using (var scope = _application.ServiceProvider.CreateScope())
        {
            await Get<IRepository<UwbRecord, Guid>>(scope).InsertAsync(new UwbRecord(Guid.NewGuid(), null, "D1", "T1", 2, 80, 10, 20, time, time, time, Guid.NewGuid(), Guid.NewGuid(), null), true);
            await Get<IRepository<UwbClientNodeSimulate, Guid>>(scope).InsertAsync(new UwbClientNodeSimulate(Guid.NewGuid(), "S1", "D1", 3, 5, 1, 10, 20, true, 100, 120, null, true), true);
        }

        using (var scope = _application.ServiceProvider.CreateScope())
        {
            var record = Assert.Single(await Get<IRepository<UwbRecord, Guid>>(scope).GetListAsync());
            Assert.Equal(("D1", "T1", (byte)80, 20, time), (record.DeviceNo, record.Tag, record.Power, record.Y, record.RecordTime));
            var simulate = Assert.Single(await Get<IRepository<UwbClientNodeSimulate, Guid>>(scope).GetListAsync());
            Assert.Equal(("D1", (byte)3, 120, true), (simulate.DeviceNo, simulate.Node, simulate.CurrentPile, simulate.IsReverse));
        }
    }

    [Fact]
    public void Table_names_come_from_the_prefix_and_schema()
    {
        UwbDbProperties.DbTablePrefix = "Test";
        UwbDbProperties.DbSchema = "uwb";
        try
        {
            var options = new DbContextOptionsBuilder<UwbDbContext>().UseSqlite("Data Source=:memory:").EnableServiceProviderCaching(false).Options;
            using var context = new UwbDbContext(options);
            var entity = context.Model.FindEntityType(typeof(UwbRecord));
            Assert.Equal(("TestUwbRecord", "uwb"), (entity.GetTableName(), entity.GetSchema()));
        }
        finally
        {
            UwbDbProperties.DbTablePrefix = "Ics";
            UwbDbProperties.DbSchema = null;
        }
    }
}
