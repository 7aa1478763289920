using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Data;
using Zalvotia.Ics.Uwb.Clients;
using Zalvotia.Ics.Uwb.Records;

namespace Zalvotia.Ics.Uwb.EntityFrameworkCore
{
    /// <summary>
    /// The module's EF Core context; the host gives it its provider and connection string.
    /// </summary>
    public class UwbDbContext : DbContext
    {
        /// <summary>
        /// 区域
        /// </summary>
        public DbSet<UwbClient> UwbClients { get; set; }

        /// <summary>
        /// 节点
        /// </summary>
        public DbSet<UwbClientNode> UwbClientNodes { get; set; }

        /// <summary>
        /// 模拟节点
        /// </summary>
        public DbSet<UwbClientNodeSimulate> UwbClientNodeSimulates { get; set; }

        /// <summary>
        /// 定位器记录
        /// </summary>
        public DbSet<UwbRecord> UwbRecords { get; set; }

        /// <summary>
        /// Creates the context with the host's options.
        /// </summary>
        public UwbDbContext(DbContextOptions<UwbDbContext> options)
            : base(options)
        {
        }

        /// <summary>
        /// Names each table from UwbDbProperties, hides deleted rows and stores a node's
        /// ExtraProperties as JSON text.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            foreach (var type in new[] { typeof(UwbClient), typeof(UwbClientNode), typeof(UwbClientNodeSimulate), typeof(UwbRecord) })
            {
                modelBuilder.Entity(type).ToTable(UwbDbProperties.DbTablePrefix + type.Name, UwbDbProperties.DbSchema);
            }

            modelBuilder.Entity<UwbClient>().HasQueryFilter(e => !e.IsDeleted);
            modelBuilder.Entity<UwbClientNodeSimulate>().HasQueryFilter(e => !e.IsDeleted);
            modelBuilder.Entity<UwbClientNode>(b =>
            {
                b.HasQueryFilter(e => !e.IsDeleted);
                b.Property(e => e.ExtraProperties).HasConversion(
                    v => JsonSerializer.Serialize(v, (JsonSerializerOptions)null),
                    v => JsonSerializer.Deserialize<ExtraPropertyDictionary>(v, (JsonSerializerOptions)null));
            });
        }
    }
}
