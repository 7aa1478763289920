/*
 * Database naming defaults: a fixed connection string name, a settable table prefix and a schema.
 */
namespace Zalvotia.Ics.Uwb
{
    public static class UwbDbProperties
    {
        public const string ConnectionStringName = "Uwb";
        public static string DbTablePrefix { get; set; } = "Ics";

        public static string DbSchema { get; set; } = null;
    }
    
}
