namespace Zenterix.ReCharge.ViewModel
{
    /// <summary>
    /// The guard page's "type": NORMAL (1, the page's default) for a viewer who is no guard yet,
    /// HIGH for one whose guard level is above 0.
    /// </summary>
    internal enum GuardType
    {
        NORMAL = 1,
        HIGH = 2,
    }
}
