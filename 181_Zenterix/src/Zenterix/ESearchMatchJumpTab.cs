/*
 * Search match jump tabs numbered 1 to 6, from chat to VIP; 0 has no member.
 */
namespace ZENTERIX {
    public enum ESearchMatchJumpTab
    {
        SEARCH_MATCH_JUMP_CHAT = 1,
        SEARCH_MATCH_JUMP_VIDEO = 2,
        SEARCH_MATCH_JUMP_MATCHROUND = 3,
        SEARCH_MATCH_JUMP_PRESENTER = 4,
        SEARCH_MATCH_JUMP_RANK = 5,
        SEARCH_MATCH_JUMP_VIP = 6
    }
}
