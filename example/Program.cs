/*
 * Runs a console walk-through of the module against a freshly recreated database. It registers two
 * areas and binds tag T1 twice in one area and once in the other. It then looks nodes up by area
 * code and reloads a node to show its model type was stored. Last, it writes a record and a
 * simulated node, reads them back and soft-deletes an area.
 */
using System;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.Uwb.Clients;
using Zalvotia.Ics.Uwb.EntityFrameworkCore;
using Zalvotia.Ics.Uwb.Enums;
using Zalvotia.Ics.Uwb.Example;
using Zalvotia.Ics.Uwb.Records;

// The base path points configuration at the executable's folder, where UwbExampleModule reads its
// connection string.
using var application = await AbpApplicationFactory.CreateAsync<UwbExampleModule>(options => options.Configuration.BasePath = AppContext.BaseDirectory);
await application.InitializeAsync();
// Everything below runs in this one scope, so the repositories and this context share one
// UwbDbContext instance.
var services = application.ServiceProvider.CreateScope().ServiceProvider;
var context = services.GetRequiredService<UwbDbContext>();
// Dropping and recreating the schema makes every run start empty, which the Single calls further
// down rely on.
context.Database.EnsureDeleted();
context.Database.EnsureCreated();

var clients = services.GetRequiredService<IUwbClientRepository>();
var nodes = services.GetRequiredService<IUwbClientNodeRepository>();
var east = await clients.InsertAsync(new UwbClient(Guid.NewGuid(), null, "D1", "East tunnel", null, null), true);
var west = await clients.InsertAsync(new UwbClient(Guid.NewGuid(), null, "D2", "West tunnel", null, null), true);
Console.WriteLine($"Areas: {string.Join(", ", (await clients.GetListAsync()).Select(c => $"{c.Code} {c.Name}"))}");

// The second call finds the D1/T1 node and only replaces its employee, so the line prints True.
var first = await nodes.InsertOrUpdateAsync(east.Id, "T1", Guid.NewGuid(), true);
var tag = await nodes.InsertOrUpdateAsync(east.Id, "T1", Guid.NewGuid(), true);
Console.WriteLine($"T1 in D1 bound twice: same node {first.Id == tag.Id}, employee {tag.EmployeeId}");
// The same tag code in another area is a separate node, so the count printed is 2.
await nodes.InsertOrUpdateAsync(west.Id, "T1", null, true);
Console.WriteLine($"Nodes after T1 in D2: {(await nodes.GetListAsync()).Count}");
foreach (var code in new[] { "D1", "D2", "D9" })
{
    // D9 has no area, so both lookups return null and print "none".
    Console.WriteLine($"Area {code}: {(await clients.GetAsync(code))?.Name ?? "none"}, its node T1: {(await nodes.GetAsync(code, "T1"))?.Id.ToString() ?? "none"}");
}

tag.ModelType = UwbClientNodeModelType.Helmet;
await nodes.UpdateAsync(tag, true);
// Without clearing, the query would hand back the tracked instance instead of what the database
// holds.
context.ChangeTracker.Clear();
Console.WriteLine($"T1 in D1 model type after reload: {(await nodes.GetAsync("D1", "T1")).ModelType}");

var records = services.GetRequiredService<IRepository<UwbRecord, Guid>>();
var now = DateTime.Now;
await records.InsertAsync(new UwbRecord(Guid.NewGuid(), null, "D1", "T1", 0, 85, 120, 40, now, now, now, east.Id, tag.Id, tag.EmployeeId), true);
var simulates = services.GetRequiredService<IRepository<UwbClientNodeSimulate, Guid>>();
await simulates.InsertAsync(new UwbClientNodeSimulate(Guid.NewGuid(), "Simulated T2", "D2", 2, 5, 2, 0, 0, false, 100, 100, null, true), true);
var record = (await records.GetListAsync()).Single();
var simulate = (await simulates.GetListAsync()).Single();
Console.WriteLine($"Record: device {record.DeviceNo}, tag {record.Tag} at ({record.X}, {record.Y}), power {record.Power}%");
Console.WriteLine($"Simulated node: {simulate.Name}, device {simulate.DeviceNo}, node {simulate.Node}");

// UwbClient is soft-deleted, and its query filter hides the row from GetAsync, which then prints
// "none".
await clients.DeleteAsync(west, true);
Console.WriteLine($"Area D2 after delete: {(await clients.GetAsync("D2"))?.Name ?? "none"}");
await application.ShutdownAsync();
