/*
 * Room audit config groups; only the speak switch group, 600, exists.
 */
namespace ZENTERIX
{
    public enum ERoomAuditConfGroup
    {
        EGroup_SpeakSwitchConf = 600
    }
}
