/*
 * Layout anchors numbered 1 to 6: the top row left, middle and right, then the bottom row in the
 * same order.
 */
namespace ZENTERIX
{
    public enum LayoutType
    {
        TOP_LEFT_CORNER = 1,
        TOP_LINE_MIDPOINT = 2,
        TOP_RIGHT_CORNER = 3,
        BOTTOM_LEFT_CORNER = 4,
        BOTTOM_LINE_MIDPOINT = 5,
        BOTTOM_RIGHT_CORNER = 6,
    }
}
