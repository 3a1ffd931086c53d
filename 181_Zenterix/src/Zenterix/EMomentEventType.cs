/*
 * Moment event codes 0 to 23 with no gaps: 0 is none, 1 to 13 cover posting, deleting, favor and
 * comment changes, edits and sharing, and 14 to 23 are audit results.
 */
namespace ZENTERIX
{
    public enum EMomentEventType
    {
        E_MOMENTEVENT_NONE = 0,
        E_MOMENTEVENT_POST = 1,
        E_MOMENTEVENT_DEL = 2,
        E_MOMENTEVENT_FAVOR_DEL = 3,
        E_MOMENTEVENT_FAVOR_ADD = 4,
        E_MOMENTEVENT_COMMENT_DEL = 5,
        E_MOMENTEVENT_COMMENT_ADD = 6,
        E_MOMENTEVENT_COMMENT_MOD = 7,
        E_MOMENTEVENT_COMMENT_FAVOR_DEL = 8,
        E_MOMENTEVENT_COMMENT_FAVOR_ADD = 9,
        E_MOMENTEVENT_CONTENT_MOD = 10,
        E_MOMENTEVENT_TITLE_MOD = 11,
        E_MOMENTEVENT_VIDEO_TAG_MOD = 12,
        E_MOMENTEVENT_SHARE = 13,
        E_MOMENTEVENT_AUDIT_PASS = 14,
        E_MOMENTEVENT_AUDIT_AUDITING = 15,
        E_MOMENTEVENT_AUDIT_FAIL = 16,
        E_MOMENTEVENT_AUDIT_LOCK = 17,
        E_MOMENTEVENT_AUDIT_REPORT = 18,
        /// <summary>
        /// The comment audit codes repeat the five moment audit results in the same order, each
        /// five higher: AUDIT_FAIL at 16 pairs with AUDIT_COMMENT_FAIL at 21.
        /// </summary>
        E_MOMENTEVENT_AUDIT_COMMENT_PASS = 19,
        E_MOMENTEVENT_AUDIT_COMMENT_AUDITING = 20,
        E_MOMENTEVENT_AUDIT_COMMENT_FAIL = 21,
        E_MOMENTEVENT_AUDIT_COMMENT_LOCK = 22,
        E_MOMENTEVENT_AUDIT_COMMENT_REPORT = 23,
    }
}
