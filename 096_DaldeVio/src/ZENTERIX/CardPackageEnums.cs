namespace ZENTERIX
{
    /// <summary>Template of the card package asked for (GetUserCardPackageReq.eTempleteType).</summary>
    public enum ETempleteType
    {
        ETempleteTypeHyIcon,
    }

    /// <summary>Client that asks for the card package (GetUserCardPackageReq.eSource).</summary>
    public enum EUserCardItemSource
    {
        EUserCardItemSourcePC,
    }

    /// <summary>Kind of a card package entry (CardItemCountInfo.iItemType).</summary>
    public enum EItemType
    {
        EItemTypeGiftRedPacket,
    }
}
