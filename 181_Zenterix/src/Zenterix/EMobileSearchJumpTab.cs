/*
 * Search jump tabs numbered 0 to 5: 0 is all, then user, game, live, video and article.
 */
namespace ZENTERIX {
    public enum EMobileSearchJumpTab
    {
        SEARCH_JUMP_TYPE_ALL = 0,
        SEARCH_JUMP_TYPE_USER = 1,
        SEARCH_JUMP_TYPE_GAME = 2,
        SEARCH_JUMP_TYPE_LIVE = 3,
        SEARCH_JUMP_TYPE_VIDEO = 4,
        SEARCH_JUMP_TYPE_ARTICLE = 5
    }
}
