/*
 * Message display modes numbered 0 to 2: default, public screen, bullet only.
 */
namespace ZENTERIX
{
    public enum EMessageShowMode {
    	kMessageShowModeDefault = 0, //oem设置成默认类型时的value
    	kMessageShowModePubScreenOnly, //公屏模式
        kMessageShowModeBulletScreenOnly, //屏蔽滚屏，只显示边飞弹幕
    };
}
