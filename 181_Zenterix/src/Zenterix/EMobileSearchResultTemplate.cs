/*
 * Search result templates numbered 0 to 5; SEARCH_RESULT_OTHER is 0 and therefore the default
 * value.
 */
namespace ZENTERIX {
    public enum EMobileSearchResultTemplate
    {
        SEARCH_RESULT_OTHER = 0,
        SEARCH_RESULT_MATCH = 1,
        SEARCH_RESULT_PRESENTER = 2,
        SEARCH_RESULT_GAME = 3,
        SEARCH_RESULT_VIDEOALBUM = 4,
        SEARCH_RESULT_HERO = 5
    }
}
