namespace Zenterix.MiniProgram.Api.Model
{
    /// <summary>
    /// Size of a layout panel, sent to the page that listens for layout changes.
    /// </summary>
    class LayoutChangeInfo
    {
        public int screenWidth { get; set; }

        public int screenHeight { get; set; }
    }
}
