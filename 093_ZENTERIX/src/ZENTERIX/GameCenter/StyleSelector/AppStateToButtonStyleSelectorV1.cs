namespace Zenterix.GameCenter.StyleSelector
{
    /// <summary>The code gives no other mapping for the first style version (as in 002).</summary>
    public class AppStateToButtonStyleSelectorV1 : AppStateToButtonStyleSelectorV2
    {
    }
}
