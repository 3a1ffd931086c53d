/*
 * Toast kinds; None is zero, so an unset value means None.
 */
namespace BelvaTra.MsgBox
{
    public enum ToastType
    {
        None,
        Success,
        Warning,
        Error,
        Busy
    }
}
