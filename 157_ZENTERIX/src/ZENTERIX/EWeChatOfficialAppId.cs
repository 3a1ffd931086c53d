/*
 * Two app ids: 1, and a separate test entry at 1001.
 */
namespace ZENTERIX {
    public enum EWeChatOfficialAppId {
        E_HYGAME_WECHAT_OFFICIAL = 1,
        E_TEST_HYGAME_WECHAT_OFFICIAL = 1001
    }
}
