// Stand-in for Volo.Abp.Settings, which NuGet does not serve here.
namespace Volo.Abp.Settings
{
    /// <summary>
    /// What setting definitions are added to.
    /// </summary>
    public interface ISettingDefinitionContext
    {
    }
}
