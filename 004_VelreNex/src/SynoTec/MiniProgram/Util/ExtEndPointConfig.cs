using System;
using BelvaTra;
using Newtonsoft.Json;
using SynoTec.MiniProgram.Ext;

namespace SynoTec.MiniProgram.Util
{
    /// <summary>
    /// The window size a mini program's endpoint asks for: the JSON of its extConfig (Width,
    /// Height), else 375x600.
    /// </summary>
    internal class ExtEndPointConfig
    {
        public ExtConfig CurrentExtConfig { get; set; }

        public static ExtEndPointConfig MakeConfigFrom(ExtMainTypeInfo extMainTypeInfo)
        {
            var config = new ExtEndPointConfig { CurrentExtConfig = new ExtConfig { Width = 375, Height = 600 } };
            var content = extMainTypeInfo?.ExtEndpoint?.extConfig;
            if (string.IsNullOrEmpty(content))
            {
                return config;
            }
            try
            {
                config.CurrentExtConfig = JsonConvert.DeserializeObject<ExtConfig>(content) ?? config.CurrentExtConfig;
            }
            catch (Exception e)
            {
                LogHelper.LogError($"Load Config From ExtMain Failed! extUuid=>{extMainTypeInfo.ExtMain?.extUuid}, exception=>{e}");
            }
            return config;
        }
    }
}
