/*
 * ABP domain module that depends on the DDD domain and shared modules.
 */
using Volo.Abp.Domain;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.Uwb;

[DependsOn(
    typeof(AbpDddDomainModule),
    typeof(UwbDomainSharedModule)
)]
public class UwbDomainModule : AbpModule
{

}
