namespace ZENTERIX
{
    /// <summary>
    /// Business-center result codes; 905 is the "not living" code that 149's VideoView1 tests by number.
    /// </summary>
    public enum BusinessCenterRetCode
    {
        BusinessCenterRetCode_NotLiving = 905,
    }
}
