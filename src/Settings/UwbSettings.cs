/*
 * Holds the "Uwb" group name shared by this module's settings.
 */
namespace Zalvotia.Ics.Uwb.Settings
{
    public static class UwbSettings
    {
        public const string GroupName = "Uwb";
    }
}
