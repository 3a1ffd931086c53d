namespace Zenterix.JiaoYouOrder.ViewModel
{
    /// <summary>
    /// The filter group of a small check item in the companion list (GuruListVM.AddSmallCheckItem).
    /// </summary>
    public enum SmallCheckItemType
    {
        GenderType,
        PriceType,
        SkillLevelType,
        SkillType,
    }
}
