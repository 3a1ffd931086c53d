namespace Zenterix.OrderModule.Recommend.Model
{
    /// <summary>
    /// The provider's state on a card; RecommendCardVm sets Living over Online when both flags are on.
    /// </summary>
    public enum UserStatus
    {
        None,
        Online,
        Living
    }

    /// <summary>
    /// How the centre tag of a card is drawn: not at all, with an icon, or as text only.
    /// </summary>
    public enum CenterTagType
    {
        CenterTagType_None,
        CenterTagType_Normal,
        CenterTagType_Text
    }
}
