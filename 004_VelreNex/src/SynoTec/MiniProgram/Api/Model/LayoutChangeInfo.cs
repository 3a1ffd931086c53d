namespace SynoTec.MiniProgram.Api.Model
{
    /// <summary>
    /// Size of a layout panel, sent as JSON to the page that listens for layout changes.
    /// </summary>
    public class LayoutChangeInfo
    {
        public int screenWidth { get; set; }

        public int screenHeight { get; set; }
    }
}
