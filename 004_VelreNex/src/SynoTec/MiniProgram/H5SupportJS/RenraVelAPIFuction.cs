using System;
using BelvaTra.WebViewProxy.H5SDK;
using BelvaTra.WebViewProxy.H5SDK.Parameters;

namespace SynoTec.MiniProgram.H5SupportJS
{
    /// <summary>
    /// The H5 SDK calls of the mini program pages that act on their window: close it, or change
    /// its size. H5SupportSDK calls them by name.
    /// </summary>
    public class RenraVelAPIFuction
    {
        public class SizeParams : InvokeParameter
        {
            public int width { get; set; }
            public int height { get; set; }
        }

        public event Action<object> jsCloseEvent;
        public event Action<int, int> jsChangeSizeEvent;

        public void close(H5SdkApi api)
        {
            jsCloseEvent?.Invoke(null);
            api.Finish();
        }

        public void setSize(H5SdkApi api, SizeParams param)
        {
            jsChangeSizeEvent?.Invoke(param.width, param.height);
            api.Finish();
        }
    }
}
