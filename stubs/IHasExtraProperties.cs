// Stand-in for Volo.Abp.ObjectExtending, which NuGet does not serve here.
namespace Volo.Abp.Data
{
    /// <summary>
    /// An object with a dictionary of extra properties.
    /// </summary>
    public interface IHasExtraProperties
    {
        /// <summary>
        /// The extra properties by name.
        /// </summary>
        ExtraPropertyDictionary ExtraProperties { get; }
    }
}
