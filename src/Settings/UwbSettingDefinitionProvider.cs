/*
 * Plugs into ABP settings through a provider whose Define adds nothing, so no Uwb settings are
 * registered.
 */
using Volo.Abp.Settings;

namespace Zalvotia.Ics.Uwb.Settings
{
    public class UwbSettingDefinitionProvider : SettingDefinitionProvider
    {
        /// <summary>
        /// 定义公司配置
        /// </summary>
        /// <param name="context"></param>
        public override void Define(ISettingDefinitionContext context)
        {
        }
    }
}
