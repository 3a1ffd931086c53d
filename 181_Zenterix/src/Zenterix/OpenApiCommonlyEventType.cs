/*
 * Open API event kinds; the single member is 20000.
 */
namespace ZENTERIX {
    public enum OpenApiCommonlyEventType
    {
        kHighGradeUserSessionBeginEventType = 20000
    }
}
