namespace Zenterix.WatchPageEx.Left.AInfo.Subscribe.Model
{
    /// <summary>
    /// A followed streamer of the full-screen list: the main client's subscribe item (096).
    /// </summary>
    public class SubscribeItem : DaldeVio.Module.Subscribe.Model.SubscribeItem
    {
    }
}
