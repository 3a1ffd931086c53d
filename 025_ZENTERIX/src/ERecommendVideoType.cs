/*
 * Recommended video kinds numbered 0 to 4; the exclusive variants sit at 1 and 4.
 */
namespace ZENTERIX
{
    //视频类型
    public enum ERecommendVideoType {
    	ERecommendVideoType_RECOMMED = 0, //推荐视频
    	ERecommendVideoType_EXCLUDE_RECOMMED = 1, //排他推荐视频
    	ERecommendVideoType_HOTRECOMMED = 2, //最热推荐视频
    	ERecommendVideoType_PRESENTER = 3, //精彩录屏
    	ERecommendVideoType_EXCLUDE_PRESENTER = 4, //排他精彩录屏

    };
}
