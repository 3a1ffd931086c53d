/*
 * Phone push setting: 0 turns notifications on, 1 off.
 */
namespace ZENTERIX
{
    /*
    * 手机推送Switch
     */
    public enum EPushSwitch {
        kNotifyOpen = 0,
        kNotifyClose
    };
}
