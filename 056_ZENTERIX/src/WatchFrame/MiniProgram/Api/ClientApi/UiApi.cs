using System;
using Newtonsoft.Json;
using Zenterix.WatchFrame.MiniProgram.Api.ClientApi.Parameters;
using Zenterix.WatchFrame.MiniProgram.Api.Model;
using Zenterix.WatchFrame.MiniProgram.Api.Util;
using Zenterix.WatchFrame.MiniProgram.Util;

namespace Zenterix.WatchFrame.MiniProgram.Api.ClientApi
{
    /// <summary>
    /// A page's toast (a ToastMessage in req), checked by the server before it shows.
    /// </summary>
    internal class UiApi : ClientBaseApi
    {
        // Shown 3 s, at most one each 3 s (the code gives no values).
        private readonly ToastDisplayManager _toastDisplayManager = new ToastDisplayManager(TimeSpan.FromSeconds(3), TimeSpan.FromSeconds(3));

        public void showToast(ApiProperty apiProperty)
        {
            ToastMessage toastMessage = null;
            try
            {
                toastMessage = JsonConvert.DeserializeObject<ToastMessage>(apiProperty.TafReq ?? "");
            }
            catch (Exception e)
            {
                OnExecuteError(apiProperty, ApiErrorCode.ParsingFailed, $"参数解析失败! exception=>{e.Message}");
                return;
            }

            if (toastMessage == null)
            {
                OnExecuteError(apiProperty, ApiErrorCode.InvalidParameters, "无效参数");
                return;
            }

            _toastDisplayManager.TryShowToast(apiProperty.ExtMain, toastMessage, new ClientBaseApiErrorHandler(this, apiProperty));
        }
    }
}
