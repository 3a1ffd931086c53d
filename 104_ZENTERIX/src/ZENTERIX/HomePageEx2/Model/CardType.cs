namespace Zenterix.HomePageEx2.Model
{
    // The code gives no numbers: counted from 0 in the order README names them.
    public enum CardType
    {
        kNone,
        kUnknown,
        kInvalid,
        kLive,
        kAdvCard,
        kEmulatorCard,
        kVideoCard,
        kPromotion,
        kPadding,
    }
}
