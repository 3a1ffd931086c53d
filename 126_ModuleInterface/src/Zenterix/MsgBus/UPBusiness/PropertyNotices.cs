namespace Zenterix.MsgBus.UPBusiness
{
    /// <summary>A gift was sent: the send animation flies PropCount of PropId from (X, Y).</summary>
    public class PropFlyNotice
    {
        public int PropId { get; set; }
        public int PropCount { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
    }

    /// <summary>The free-gift (tiger food) count changed by changeCount.</summary>
    public class UpdateTigerFood
    {
        public int changeCount { get; set; }
    }
}
