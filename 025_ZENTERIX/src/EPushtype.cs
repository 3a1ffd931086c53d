/*
 * Popup push targets implicitly numbered 0 to 4, from all to recommendations.
 */
namespace ZENTERIX
{
    public enum EPushtype
    {
        PopupAll = 0,
        PopupPC,
        PopupPhone,
        PopupBox,
        PopupRecomm
    };
}
