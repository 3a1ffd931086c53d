/*
 * Id kinds a filter can match on, numbered 0 to 3.
 */
namespace ZENTERIX
{
    public enum CWS_IDTYPE
    {
        IDT_TCID = 0,
        IDT_SCID = 1,
        IDT_UID = 2, // 按照投递者UID过滤
        IDT_BJGH = 3,
    }
}
