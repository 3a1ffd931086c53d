namespace SeldaNo.Advertisement.ViewModel
{
    /// <summary>
    /// The state of the treasure box award request. Its values are not in the code; numbered from 0,
    /// InfoReceiving (the start value) first.
    /// </summary>
    public enum TreasureBoxRewardType
    {
        InfoReceiving = 0,
        AwardFail = 1,
    }
}
