namespace Zenterix.RoomInteractive.Convert
{
    /// <summary>
    /// A row of the fans support list that ListToIndex numbers (parameter 1); no list of it is
    /// bound in this version.
    /// </summary>
    public class FansSupportItem
    {
    }
}
