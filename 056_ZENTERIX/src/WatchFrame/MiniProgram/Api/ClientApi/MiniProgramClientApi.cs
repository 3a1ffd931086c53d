/*
 * Builds the full client API group: when base initialization succeeds it adds twelve APIs in a
 * fixed order and reports success; otherwise it returns false without adding any.
 */
using System.Windows;
using Zenterix.WatchFrame.MiniProgram.Api.Manager;

namespace Zenterix.WatchFrame.MiniProgram.Api.ClientApi
{
    class MiniProgramClientApi: GroupApi
    {
        
        public override bool Initialize(IApiManager apiManager)
        {
            if (!base.Initialize(apiManager)) return false;
            AddApi(new LogApi());
            AddApi(new BarrageApi());
            AddApi(new PropertyApi());
            AddApi(new SubscribeApi());
            AddApi(new UiApi());
            AddApi(new UserInfoApi());
            AddApi(new LivingInfoApi());
            AddApi(new FileSystemApi());
            AddApi(new WupApi());
            AddApi(new EnvironmentApi());
            AddApi(new ReporterApi());
            AddApi(new OrderApi());
            return true;
        }
    }
}
