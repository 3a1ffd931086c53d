namespace CP.MsgMgr.UIWork
{
    // The menu items of the title bar that send it; numbered from 0.
    public enum SettingsOperateType
    {
        Settings = 0,
        About,
    }
}
