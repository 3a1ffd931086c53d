/*
 * Ten anchor positions, 1 to 10: corners and edge midpoints first, then AUTO_MIDPOINT and
 * FULL_SCREEN; no member is 0.
 */
namespace ZENTERIX {
    public enum LayoutType {
        TOP_LEFT_CORNER = 1,
        TOP_LINE_MIDPOINT = 2,
        TOP_RIGHT_CORNER = 3,
        BOTTOM_LEFT_CORNER = 4,
        BOTTOM_LINE_MIDPOINT = 5,
        BOTTOM_RIGHT_CORNER = 6,
        LEFT_LINE_MIDPOINT = 7,
        RIGHT_LINE_MIDPOINT = 8,
        AUTO_MIDPOINT = 9,
        FULL_SCREEN = 10
    }
}
