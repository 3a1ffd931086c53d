/*
 * Holds a rectangular area as four public, mutable double fields, with no validation.
 */
using ZENTERIX;

namespace Zenterix.Association.Layout
{
    public class RectangleAreaModel
    {
        // 坐标点
        public double x;
        public double y;
        // 区域范围
        public double width;
        public double height;
    }
}
