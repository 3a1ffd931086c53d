namespace Zenterix.AngleLive.Module.Chat.Model
{
    /// <summary>A chat line's data; its plain text is what the right-click menu copies.</summary>
    public class BaseMsgItem
    {
        public string RealContent { get; set; } = "";
    }
}
