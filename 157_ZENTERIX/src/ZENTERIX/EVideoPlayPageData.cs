/*
 * Eleven play-page data keys numbered 0 to 10 with no gaps, so each value fits an index into an
 * eleven-slot array; the presenter activity key is 0 and the default.
 */
namespace ZENTERIX {
    public enum EVideoPlayPageData {
        E_PRESENTER_ACTIVITY = 0,
        E_ACTIVITIES = 1,
        E_RELATE_MATCH_VIDEO = 2,
        E_RELATE_VIDEO = 3,
        E_MATCH_BANNER = 4,
        E_USER_TYPE = 5,
        E_RELATE_ALBUM = 6,
        E_RANK_INFO = 7,
        E_PRESENTER_INFO = 8,
        E_IMMERSION_MATCH_INFO = 9,
        E_PLAY_PAGE_EXT_INFO = 10
    }
}
