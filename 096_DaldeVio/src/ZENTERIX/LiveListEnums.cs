namespace ZENTERIX
{
    /// <summary>View of a recommended live list item and of an attached ad card.</summary>
    public enum ViewType
    {
        VIEW_TYPE_UbarM,
        VIEW_TYPE_ADVERTICE,
    }

    /// <summary>Kind of an MCard.</summary>
    public enum MCardType
    {
        MCARD_TYPE_ADVERTICE,
    }

    /// <summary>How an intervened category is limited in time; EType_Range uses lStartTime/lEndTime.</summary>
    public enum EInterveneCateByTimeType
    {
        EType_Range,
    }
}
