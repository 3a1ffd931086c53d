/*
 * Values are set explicitly, with end (200) below start (300), so keep each number.
 */
namespace PriviZa
{
    public enum ECurrentProcessType
    {
        start = 300,
        end = 200,
        click360 = 1000,
        close360 = 2000,
    }
}
