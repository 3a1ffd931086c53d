namespace Zenterix.GameCenter.Model
{
    public enum AppEngineUpgradeType
    {
        None,
        Have
    }
}
