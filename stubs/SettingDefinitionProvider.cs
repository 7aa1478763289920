// Stand-in for Volo.Abp.Settings, which NuGet does not serve here.
namespace Volo.Abp.Settings
{
    /// <summary>
    /// Defines a module's settings.
    /// </summary>
    public abstract class SettingDefinitionProvider
    {
        /// <summary>
        /// Adds the module's setting definitions to the context.
        /// </summary>
        public abstract void Define(ISettingDefinitionContext context);
    }
}
