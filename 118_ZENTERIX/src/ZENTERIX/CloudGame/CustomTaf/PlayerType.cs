namespace Zenterix.CloudGame.CustomTaf
{
    /// <summary>
    /// The player's role in a cloud-game room; the code gives no numbers, so they run from 0.
    /// </summary>
    public enum PlayerType
    {
        Owner = 0,
        Audience = 1,
    }
}
