namespace Zenterix.PropModule.Model.BarrageAdd
{
    /// <summary>A banner offering a chat line to send again.</summary>
    public class BarrageAddItem
    {
        public string sContent { get; set; } = "";
        public string sIconUrl { get; set; } = "";
    }
}
