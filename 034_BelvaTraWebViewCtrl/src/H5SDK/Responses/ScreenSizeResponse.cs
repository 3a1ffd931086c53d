/*
 * Screen dimensions that getScreenSize returns, as assigned to H5CommonSdk.ScreenSize beforehand.
 */
namespace BelvaTra.WebViewCtrl.H5SDK.Responses
{
    public class ScreenSizeResponse : InvokeResponse
    {
        public int screenWidth { get; set; }
        
        public int screenHeight { get; set; }
    }
}
