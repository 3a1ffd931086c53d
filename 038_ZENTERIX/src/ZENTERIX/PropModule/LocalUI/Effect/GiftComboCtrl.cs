namespace Zenterix.PropModule.LocalUI.Effect
{
    /// <summary>
    /// The combo counter as the effect controls' XAML sets it up.
    /// </summary>
    public class GiftComboCtrl : LocalUI.GiftComboCtrl
    {
        public bool IsShowFlash { get; set; }

        public bool IsActivityBanner { get; set; }

        public bool IsDirectCreateCombo { get; set; }
    }
}
