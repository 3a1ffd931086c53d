using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Zenterix.MsgBus.NetProxy
{
    /// <summary>
    /// The "model" parts' dynamic config request (145's nav layout): the keys of condition are
    /// fetched through the config service and the answer goes to callBack.
    /// </summary>
    public static class NetProxy
    {
        public static void GetDynamicConfig(ReqDynamicConfig req)
        {
            var vCfg = req.condition.Select(kv => System.Tuple.Create(kv.Key, kv.Value)).ToList();
            Task.Run(async () =>
            {
                var configs = await BelvaTra.Config.DynanicService.FetchDynamicConfigAsync(vCfg);
                req.callBack?.Invoke(configs);
            });
        }
    }
}
