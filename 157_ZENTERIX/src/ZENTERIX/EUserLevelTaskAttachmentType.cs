/*
 * Two attachment kinds, 1 and 2; an unset field reads 0, which matches neither.
 */
namespace ZENTERIX {
    public enum EUserLevelTaskAttachmentType {
        EUSER_LEVEL_TASK_ATTACHMENT_SLOTAD = 1,
        EUSER_LEVEL_TASK_ATTACHMENT_ADTASKINFO = 2
    }
}
