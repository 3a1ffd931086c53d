/*
 * Screen dimensions, returned unchanged by getScreenSize along with the inherited status fields.
 */
namespace Zenterix.UiComponent.H5SDK.Responses
{
    class ScreenSizeResponse : InvokeResponse
    {
        public int screenWidth { get; set; }

        public int screenHeight { get; set; }
    }
}
