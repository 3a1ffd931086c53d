namespace DaldeVio.Enum
{
    // The saved skin as UnityHelper.UpdateSkin takes it: 0 dark, 1 light.
    public enum ESkinTheme
    {
        Dark = 0,
        Light = 1
    }
}
