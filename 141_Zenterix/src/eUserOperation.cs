namespace ZENTERIX
{
    /// <summary>
    /// User operations are coded 1 to 3: in, out and move.
    /// </summary>
    public enum eUserOperation : int
    {
        USER_IN = 1,
        USER_OUT = 2,
        USER_MOVE = 3,
    }
}
