/*
 * Kinds of anchor promotion; TypeNone, value 0, is the default.
 */
namespace ShareGameCenterMsg
{
    public enum AnchorPromoteType
    {
        TypeNone,

        TypeSmallHandle,

        TypePopupWnd,

        TypeSmallWindmill
    }
}
