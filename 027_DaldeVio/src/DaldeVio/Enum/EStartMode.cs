namespace DaldeVio.Enum
{
    // The mode the client starts in (MainConfigSetting.iStartModel); the saved default, 0, is the viewer.
    public enum EStartMode
    {
        Audience = 0,
        Anchor = 1
    }
}
