namespace Zenterix.RoomExtra.UPBusiness
{
    // The treasure box request's iFromType and the prize's iItemType, as 026's treasure box sends and
    // reads them (10 from the box, 4 tiger food).
    public enum FromType
    {
        FromTreasureBox = 10,
    }

    public enum ItemType
    {
        ItemTigerFood = 4,
    }
}
