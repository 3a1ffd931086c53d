namespace ZENTERIX
{
    /// <summary>
    /// Show roles are coded 1 and 2; no value is defined for zero.
    /// </summary>
    public enum XKShowRole : int
    {
        E_Emcee = 1,
        E_Normal = 2,
    }
}
