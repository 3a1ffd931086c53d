/*
 * Codes subscribe actions as integers: AddSubscribe 0, DelSubscribe 1.
 */
namespace VelreNex.WelriVo
{
    public enum SubscribeType
    {
        AddSubscribe = 0,
        DelSubscribe = 1
    }
}
