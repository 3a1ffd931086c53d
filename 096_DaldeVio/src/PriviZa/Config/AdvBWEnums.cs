namespace PriviZa.Config
{
    /// <summary>Dimension of a black/white list entry (AdvBWList.iDemision).</summary>
    public enum Demision
    {
        Dm_Pid,
        Dm_Yy_App,
    }

    /// <summary>Kind of a black/white list entry (AdvBWList.iType) and the id it is matched on.</summary>
    public enum Code
    {
        Pid,
        Game,
    }
}
