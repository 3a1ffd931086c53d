namespace VelreNex.DraroRia
{
    /// <summary>
    /// Only update changes the url before showing. show reuses whatever page is current.
    /// </summary>
    public enum ShowOrderDetailEnum
    {
        hide = 0,
        show = 1, // show At currently page
        update = 2, // modify url, and then show
    }
}
