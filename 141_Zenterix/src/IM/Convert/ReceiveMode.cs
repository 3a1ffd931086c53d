/*
 * Lists the two receive modes as int values, visible only inside this assembly.
 */
namespace Zenterix.IM.Convert
{
    internal enum ReceiveMode : int
    {
        RM_All = 1,
        RM_Subscribed = 2,
    }
}
