namespace Zenterix.ChatView.Module.ToolBar.BulletFilter
{
    /// <summary>
    /// What a BulletFilterList filters (its iType): keywords, or the users it names.
    /// </summary>
    public enum BulletFilterType
    {
        Keyword = 0,
        UserName = 1,
    }
}
