namespace Zenterix.ChatView.Module.GameHall.Model
{
    /// <summary>
    /// How a game hall card is drawn; a card starts as a recommendation.
    /// </summary>
    public enum GameCardUIType
    {
        Recommend
    }

    /// <summary>
    /// Where a card's game came from; sent as a number in the card's click report.
    /// </summary>
    public enum GameCardSourceType
    {
    }

    /// <summary>
    /// The kind of data a card holds.
    /// </summary>
    public enum MixGameDataType
    {
    }
}
