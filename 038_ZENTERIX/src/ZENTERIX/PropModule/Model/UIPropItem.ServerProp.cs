namespace Zenterix.PropModule.Model
{
    public partial class UIPropItem
    {
        /// <summary>The server's prop behind the item, which the send window sends.</summary>
        public ZENTERIX.PropsItem propertyItem { get; set; }
    }
}
