/*
 * Group of Jce-based APIs. After its own initialization succeeds, it registers the EBS routing and
 * storage APIs, which share this group's manager.
 */
using Zenterix.WatchFrame.MiniProgram.Api.Manager;

namespace Zenterix.WatchFrame.MiniProgram.Api.TafApi
{
    /// <summary>
    /// Taf相关Api注册表
    /// </summary>
    internal class MiniProgramTafApi : GroupApi
    {
        public override bool Initialize(IApiManager apiManager)
        {
            if (!base.Initialize(apiManager)) return false;
            AddApi(new RouteEbsApi());
            AddApi(new StorageApi());
            return true;
        }
    }
}
