/*
 * Implicit values run from UnKnown at 0 to AutoStart at 3.
 */
namespace DaldeVio
{
    internal enum ShrinkToTrayFrom
    {
        UnKnown,
        CloseBtn,
        MinimizeBtn,
        AutoStart
    }
}
