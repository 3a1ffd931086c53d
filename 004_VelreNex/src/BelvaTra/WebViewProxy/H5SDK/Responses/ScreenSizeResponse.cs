/*
 * InvokeResponse subclass adding integer screenWidth and screenHeight fields.
 */
namespace BelvaTra.WebViewProxy.H5SDK.Responses
{
    public class ScreenSizeResponse :InvokeResponse
    {
        public int screenWidth { get; set; }
        public int screenHeight { get; set; }
    }
}
