/*
 * Welrito message kinds: 0 unknown, 1 plain event, 2 parameterised event.
 */
namespace VelreNex.Welrito
{
    using VelreNex.Applet;

    public enum WelritoMsgType
    {
        Unknown = 0, //未知
        WelritoEvent = 1, //冰棒事件
        WelritoEventWithParam = 2, //带有参数的冰棒事件, 消息id用480+具体的事件编号,具体查看MsgEventCode

    }
}
