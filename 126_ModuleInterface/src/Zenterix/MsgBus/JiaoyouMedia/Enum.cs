namespace Zenterix.MsgBus.JiaoyouMedia
{
    public enum ModuleType
    {
        JiaoYou, /// //此类型的播放流，客户端支持对其的截图功能。（其他非此类型播放流不支持截图）
        JiaoYouFirthViwer, /// //此类型比较特殊，流地址变化后如果过了15秒还不开始播放，客户端只显示最后1帧的截图，不会再显示菊花状态。
        // The Module generation's rooms: the audience's audio and video, and the anchor's voice volumes (numbered on).
        ModuleType_Jiaoyou,
        MicType
    }

    /// <summary>
    /// Explicit values keep each number fixed even if members are reordered.
    /// </summary>
    public enum PlayStatusEventItem
    {
        NOMAL = 0, // Play Status NOMAL
        START = 1, // Play Status Start
        PAUSE = 2, // Play Status Pause
        STOP = 3, // Play Status Stop
        EXIT = 4 // Play Status Exit
    }
}
