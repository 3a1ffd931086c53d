/*
 * Auditor list actions: 1 adds an entry, 2 revokes it.
 */
namespace ZENTERIX
{
    public enum EAuditorAction
    {
        EAA_ADD = 1,//添加
        EAA_REVOKE = 2//撤销
    }
}
