// Stand-in for Volo.Abp.ObjectExtending, which NuGet does not serve here.
using System.Collections.Generic;

namespace Volo.Abp.Data
{
    /// <summary>
    /// Extra property values by name.
    /// </summary>
    public class ExtraPropertyDictionary : Dictionary<string, object>
    {
    }
}
