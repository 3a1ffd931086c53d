namespace Zenterix.LiveInfoContainer.ViewModel
{
    /// <summary>
    /// One live room of the guild list; its images load as LivingItem's do.
    /// </summary>
    public class AssoItem : Model.LivingItem
    {
        public string sGameName { get; set; } = "";
    }
}
