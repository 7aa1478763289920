using Volo.Abp.Modularity;

namespace Zalvotia.Ics.Uwb;

/// <summary>
/// The module's shared part, which the domain module depends on.
/// </summary>
public class UwbDomainSharedModule : AbpModule
{

}
