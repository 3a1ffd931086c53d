/*
 * Extension status codes; ReadyToGo is zero, so it is the default value.
 */
namespace SynoTec.MiniProgram.Ext
{
    internal enum ExtStatus
    {
        ReadyToGo = 0,
        DeletedByAuthor =1,
        OrderViolation=2,

    }
}
