/*
 * Whole-body is 1 and half-body is 2; 0 names neither.
 */
namespace ZENTERIX {
    public enum EVirtualResourceBodyType {
        EVirtualResourceWholeBody = 1,
        EVirtualResourceHalfBody = 2
    }
}
