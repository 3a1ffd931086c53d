namespace Zenterix.Association.Model
{
    /// <summary>
    /// How the invitation letter was opened; its values are local only.
    /// </summary>
    public enum InvitetionMode
    {
        INVITETIONMODE_NOMARL,
        INVITETIONMODE_HEADMODE,
        INVITETIONMODE_RECORDMODE,
        INVITETIONMODE_RECRUITMODE,
    }

    /// <summary>
    /// The shared revenue list to export; sent as ExportChannelMonthDetailReq.iType, whose server
    /// values are not in the code (taken in the order of the data pages).
    /// </summary>
    public enum ExportDataType
    {
        EXPORTDATATYPE_GIFT = 1,
        EXPORTDATATYPE_NOBLE = 2,
        EXPORTDATATYPE_GUARD = 3,
    }
}
